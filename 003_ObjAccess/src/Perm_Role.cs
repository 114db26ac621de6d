using System;
using System.Diagnostics;

namespace ObjAccess
{
	/// <summary>
	/// Content class: Perm_Role
	/// </summary>
	public class Perm_Role : PermissionCreateable
	{
		#region Fields
		/// <summary>
		/// Mirrors the single SeeForOthers schema element; keep the two in step.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		private Int64 m_enuSeeForOthers;
		#endregion

		#region Schema
		/// <summary>
		/// Created once on first use; Schema returns it directly, so it is null until ClassSchema
		/// or GetRFLClassSchema has run.
		/// </summary>
		private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
		private static void InitSchema (bool ignoreInitialization)
		{
			// Creation is separate from completion, so passing true gives a schema without the
			// SeeForOthers element.
			if (_schema == null)
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create (CreateRFL, @"prmadmro", @"Perm_Role", @"urn:schemas:group-ag:content-classes:perm_role", @"Perm_Role", typeof (Perm_Role).Namespace);

			if (!ignoreInitialization && ! _schema.Complete) {
				// The parent schema is completed before the element is added.
				_schema.Parent = PermissionCreateable.GetRFLClassSchema (false);
				_schema.Tags ["classkey"] = "prmadmro";
				// MemberSchema.SeeForOthers is assigned only here; its default 0 matches the
				// constructor.
				MemberSchema.SeeForOthers = _schema. AddSchemaElement (typeof (Int64), "SeeForOthers", (Int64) 0);

				// Stored in the "Permissions" sql field and typed by the "Access" enum name, as in
				// the other permission classes.
				MemberSchema.SeeForOthers.Tags ["sqlfield"] = "Permissions";
				MemberSchema.SeeForOthers.Tags ["gemini::enumtypename"] = "Access";

				// Set last, so the element is added only once.
				_schema.Complete = true;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Create a new Perm_Role object.
		/// </summary>
		public Perm_Role ()
			: base ()
		{
			//SetChanged has not to be called in constructor but in property setter only!
			m_enuSeeForOthers = 0;
		}

		/// <summary>
		/// Create a new Perm_Role object as clone of another object.
		/// </summary>
		/// <param name="other">object to clone</param>
		public Perm_Role (Perm_Role other)
			: base (other)
		{
			//SetChanged has not to be called in constructor but in property setter only!
			m_enuSeeForOthers = other.m_enuSeeForOthers;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
			// Always returns the completed schema.
			get { return GetRFLClassSchema (false); }
		}

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization)
		{
			// With true the element may not be registered yet.
			InitSchema (ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema {
			// Returns the static field without initialising it.
			get { return _schema; }
		}
		/// <summary>
		/// Permission to see users object of other users.
		/// </summary>
		public Int64 SeeForOthers {
			get { return m_enuSeeForOthers; }
			// The old value goes to SetChanged before the field is replaced.
			set { SetChanged (MemberSchema.SeeForOthers, m_enuSeeForOthers, value); m_enuSeeForOthers = value; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public new Perm_Role Clone () { return (Perm_Role) CloneRFL (); }

		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL ()
		{
			// Call the constructor directy: Clone is also called by the Factory for RFL 
			// and now we already know the exact type of this object.
			return new Perm_Role (this);
		}
		#endregion


		#region Factory
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create.
		/// </summary>
		private static MelvoRa.Gemini.SellenorReflection CreateRFL ()
		{
			return new Perm_Role ();
		}
		#endregion

		#region Class MemberSchema
		/// <summary>
		/// SeeForOthers stays null until InitSchema completes the schema.
		/// </summary>
		public new class MemberSchema : PermissionCreateable.MemberSchema
		{
			/// <summary>
			/// Permission to see users object of other users.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement SeeForOthers { get; internal set; }
		}
		#endregion
	}
}
