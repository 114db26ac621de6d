/*
 * Registers a schema for a manageable access-right type with no members of its own. The schema is
 * tagged with a deprecated message matching its Obsolete attribute and is parented to
 * AccessRightManageable's schema. The schema is built lazily by InitSchema through ClassSchema or
 * GetRFLClassSchema, and instances copy through the base copy constructor. The attribute's false
 * argument makes uses compile with a warning.
 */
using System;

using MelvoRa.Gemini;

namespace ObjAccess
{
	///<summary>
	/// hase never been used
	///</summary>
	[System.Obsolete("hase never been used", false)]
	public class @AR_TrailerDocumentCategory : AccessRightManageable
	{
		#region Implement shadow schema
		/// <summary>
		/// Starts null; set on the first InitSchema call.
		/// </summary>
		private static SellenorRFLSchema _schema;

		///<summary>
		/// hase never been used
		///</summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "artrdocct", "AR_TrailerDocumentCategory", "urn:schemas:group-ag:content-classes:ar_trailerdocumentcategory", "AR_TrailerDocumentCategory", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Namespace);
			// Skipping still leaves a non-null schema, which lacks its parent and both tags until
			// a call with false.
			if (ignoreInitialization || _schema.Complete)
				return;
			_schema.Parent = AccessRightManageable.ClassSchema;
			_schema.Tags["classkey"] = "artrdocct";
			// The tag repeats the Obsolete text so it can also be found through the schema.
			_schema.Tags["deprecated"] = "hase never been used";
			// Set last, so the parent and both tags are written once.
			_schema.Complete = true;
		}
		#endregion
		#region Implement constructors
		public AR_TrailerDocumentCategory()
		{
		}

		public AR_TrailerDocumentCategory(AR_TrailerDocumentCategory other) : base(other)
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
		/// Reads the field only; nothing here initializes it.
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
		public new @AR_TrailerDocumentCategory Clone()
		{
			// The cast succeeds because CloneRFL builds this type.
			return (@AR_TrailerDocumentCategory)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new @AR_TrailerDocumentCategory(this);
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
			return new @AR_TrailerDocumentCategory();
		}
		#endregion
	}
}
