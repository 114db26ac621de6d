/*
 * Declares a manageable access right for trailer image categories with no fields of its own. Its
 * schema is parented to AccessRightManageable's schema and tagged with a class key. InitSchema
 * creates the schema on first use and completes it once, and it is reached through ClassSchema.
 * Cloning copies only base state through the copy constructor.
 */
using MelvoRa.Gemini;

namespace ObjAccess
{
	///<summary>
	/// the right to access to trailer image categories
	///</summary>
	public class @AR_TrailerImageCategory : AccessRightManageable
	{
		#region Implement shadow schema
		/// <summary>
		/// Shared across instances and set on first static access.
		/// </summary>
		private static SellenorRFLSchema _schema;

		///<summary>
		/// the right to access to trailer image categories
		///</summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "artrimgct", "AR_TrailerImageCategory", "urn:schemas:group-ag:content-classes:ar_trailerimagecategory", "AR_TrailerImageCategory", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Namespace);
			// Skipping initialization leaves the schema without parent or class key; Complete
			// stays false, so a later full call still finishes it.
			if (ignoreInitialization || _schema.Complete)
				return;
			// The parent is the manageable schema, unlike the image right, which uses the
			// removable one.
			_schema.Parent = AccessRightManageable.ClassSchema;
			_schema.Tags["classkey"] = "artrimgct";
			_schema.Complete = true;
		}
		#endregion
		#region Implement constructors
		public AR_TrailerImageCategory()
		{
		}

		public AR_TrailerImageCategory(AR_TrailerImageCategory other) : base(other)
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
		/// Returns the field as is; it is null before the schema is first requested statically.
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
		public new @AR_TrailerImageCategory Clone()
		{
			// CloneRFL builds this type, so the cast does not throw.
			return (@AR_TrailerImageCategory)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new @AR_TrailerImageCategory(this);
		}
		#endregion
		#region Implement class level members
		#pragma warning disable 0628
		new public class MemberSchema : AccessRightManageable.MemberSchema
		{
		}
		#pragma warning restore 0628
		#endregion
		#region Implement internal and private services
		private static SellenorReflection CreateRFL()
		{
			return new @AR_TrailerImageCategory();
		}
		#endregion
	}
}
