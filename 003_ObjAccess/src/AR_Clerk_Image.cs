/*
 * Defines an access right with no members of its own on AccessRightRemovable. It only registers a
 * schema keyed "arclimg" whose parent is the base right's schema. Its constructors, cloning and
 * empty MemberSchema pass everything through to the base type.
 */
using MelvoRa.Gemini;

namespace ObjAccess {
/// <summary>
/// Das Bildschirmdialog-Recht.
/// </summary>

	public class AR_Clerk_Image: AccessRightRemovable
	{
		private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "arclimg","AR_Clerk_Image","urn:schemas:group-ag:content-classes:ar_clerk_image","AR_Clerk_Image", typeof(AR_Clerk_Image).Namespace);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				// The parent schema is fully initialized first, because of false, so the parent
				// link is never a bare schema.
				_schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arclimg";
				_schema.Complete = true;
			}
		}


/// <summary>
/// Constructor for a new object
/// </summary>
		public AR_Clerk_Image()
		{
		}

/// <summary>
/// Constructor to copy from another object
/// </summary>
		public AR_Clerk_Image(AR_Clerk_Image other):base(other)
		{
		}

		public static SellenorRFLSchema ClassSchema
		{ 
			get{
				// Unlike Schema, this getter runs initialization, so it never returns null.
				return GetRFLClassSchema(false);
			} 
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{ 
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema
		{ 
			get{
				return _schema;
			} 
		}

		public new AR_Clerk_Image Clone()
		{
			return (AR_Clerk_Image)this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			// Uses the copy constructor, so the clone carries only the state that the base copy
			// constructor copies.
			return new AR_Clerk_Image(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new AR_Clerk_Image();
		}

		///<summary>
		/// The class containing the schema for the members
		///</summary>
		public new class MemberSchema: AccessRightRemovable.MemberSchema
		{
		}
	}
}
