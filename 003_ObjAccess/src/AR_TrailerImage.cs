/*
 * Declares a removable access right for trailer images with no extra fields, registered under a
 * class key in a schema chained to AccessRightRemovable's. The schema is built on the first
 * ClassSchema or GetRFLClassSchema call and completed once. Copies and clones pass the source to
 * the base copy constructor.
 */
using MelvoRa.Gemini;

namespace ObjAccess
{
	///<summary>
	/// the right to access trailer images
	///</summary>
	public class @AR_TrailerImage : AccessRightRemovable
	{
		#region Implement shadow schema
		/// <summary>
		/// Class-wide, created lazily, and reused by every instance.
		/// </summary>
		private static SellenorRFLSchema _schema;

		///<summary>
		/// the right to access trailer images
		///</summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "artrimg", "AR_TrailerImage", "urn:schemas:group-ag:content-classes:ar_trailerimage", "AR_TrailerImage", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Namespace);
			// A call with true stops after creation, and a later call with false completes the
			// same object.
			if (ignoreInitialization || _schema.Complete)
				return;
			// Parent assignment reads the base ClassSchema, linking the two schemas.
			_schema.Parent = AccessRightRemovable.ClassSchema;
			_schema.Tags["classkey"] = "artrimg";
			_schema.Complete = true;
		}
		#endregion
		#region Implement constructors
		public AR_TrailerImage()
		{
		}

		public AR_TrailerImage(AR_TrailerImage other) : base(other)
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
		/// Null until the static accessors have been used once.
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
		public new @AR_TrailerImage Clone()
		{
			// Safe because CloneRFL constructs an AR_TrailerImage.
			return (@AR_TrailerImage)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new @AR_TrailerImage(this);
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
			return new @AR_TrailerImage();
		}
		#endregion
	}
}
