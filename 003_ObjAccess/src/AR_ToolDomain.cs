/*
 * Registers a class-wide schema for an editable access-right type with no members of its own. The
 * schema chains to AccessRightEditable's schema and carries a deprecated tag that repeats the
 * Obsolete message. Because the attribute passes false, code using the type builds with a warning,
 * not an error.
 */
using System;

using MelvoRa.Gemini;

namespace ObjAccess
{
	///<summary>
	/// has never been used; we use permission for domain specific settings only
	///</summary>
	[System.Obsolete("has never been used; we use permission for domain specific settings only", false)]
	public class @AR_ToolDomain : AccessRightEditable
	{
		#region Implement shadow schema
		/// <summary>
		/// Created on the first InitSchema call and completed on the first call that does not skip
		/// initialization.
		/// </summary>
		private static SellenorRFLSchema _schema;

		///<summary>
		/// has never been used; we use permission for domain specific settings only
		///</summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "artod", "AR_ToolDomain", "urn:schemas:group-ag:content-classes:ar_tooldomain", "AR_ToolDomain", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Namespace);
			// Once Complete is set, later calls only return, so the parent and tags are written a
			// single time.
			if (ignoreInitialization || _schema.Complete)
				return;
			_schema.Parent = AccessRightEditable.ClassSchema;
			_schema.Tags["classkey"] = "artod";
			// The schema tag carries the same text as the Obsolete attribute, so it can be read
			// from the schema as well as through reflection.
			_schema.Tags["deprecated"] = "has never been used; we use permission for domain specific settings only";
			_schema.Complete = true;
		}
		#endregion
		#region Implement constructors
		public AR_ToolDomain()
		{
		}

		public AR_ToolDomain(AR_ToolDomain other) : base(other)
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
		/// Returns the field without initializing it, so it is null until ClassSchema or
		/// GetRFLClassSchema has run.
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
		public new @AR_ToolDomain Clone()
		{
			// The cast succeeds because CloneRFL builds an AR_ToolDomain through the copy
			// constructor.
			return (@AR_ToolDomain)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new @AR_ToolDomain(this);
		}
		#endregion
		#region Implement class level members
		#pragma warning disable 0628
		new public class MemberSchema : AccessRightEditable.MemberSchema
		{
		}
		#pragma warning restore 0628
		#endregion
		#region Implement internal and private services
		private static SellenorReflection CreateRFL()
		{
			return new @AR_ToolDomain();
		}
		#endregion
	}
}
