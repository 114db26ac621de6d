/*
 * Registers a removable access right with no fields beyond AccessRightRemovable's, under its own
 * class key in a schema linked to the base schema. The schema is created on first use and
 * completed once through ClassSchema or GetRFLClassSchema. Clone and CloneRFL copy through the
 * base copy constructor.
 */
using MelvoRa.Gemini;

namespace ObjAccess
{
	public class @AR_WordList : AccessRightRemovable
	{
		#region Implement shadow schema
		/// <summary>
		/// Lazily created and shared by all instances.
		/// </summary>
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "arwl", "AR_WordList", "urn:schemas:group-ag:content-classes:ar_wordlist", "AR_WordList", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Namespace);
			// Returns early when skipping or already complete, so the parent and tag are set once.
			if (ignoreInitialization || _schema.Complete)
				return;
			// The parent comes from reading the base ClassSchema.
			_schema.Parent = AccessRightRemovable.ClassSchema;
			_schema.Tags["classkey"] = "arwl";
			_schema.Complete = true;
		}
		#endregion
		#region Implement constructors
		public AR_WordList()
		{
		}

		public AR_WordList(AR_WordList other) : base(other)
		{
		}
		#pragma warning disable 0628
		public static new SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		#pragma warning restore 0628
		/// <summary>
		/// Not initialized here; null until a static schema accessor runs.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}
		#endregion
		#region Implement RFL support operations
		public new @AR_WordList Clone()
		{
			// The cast holds because CloneRFL constructs an AR_WordList.
			return (@AR_WordList)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new @AR_WordList(this);
		}
		#endregion
		#region Implement class level members
		#pragma warning disable 0628
		new public class MemberSchema : AccessRightRemovable.MemberSchema
		{
		}
		#pragma warning restore 0628
		#endregion
		#region Implement internal and private services
		private static SellenorReflection CreateRFL()
		{
			return new @AR_WordList();
		}
		#endregion
	}
}
