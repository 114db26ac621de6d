using System;
using System.Diagnostics;

namespace ObjAccess
{
	/// <summary>
	/// Content class: Perm_TNT_Admin
	/// </summary>
	public class Perm_TNT_Admin : PermissionConfiguration
	{
		#region Fields
		/// <summary>
		/// Pairs with the StartSupportCollector schema element; keep the two in step.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		private Int64 m_enuStartSupportCollector;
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
			// element.
			if (_schema == null)
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create (CreateRFL, @"prmtntadmin", @"Perm_TNT_Admin", @"urn:schemas:group-ag:content-classes:perm_tnt_admin", @"Perm_TNT_Admin", typeof (Perm_TNT_Admin).Namespace);

			if (!ignoreInitialization && ! _schema.Complete) {
				// The parent schema is completed before the element is added.
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema (false);
				_schema.Tags ["classkey"] = "prmtntadmin";
				// MemberSchema.StartSupportCollector is assigned only here; its default 0 matches
				// the constructor.
				MemberSchema.StartSupportCollector = _schema. AddSchemaElement (typeof (Int64), "StartSupportCollector", (Int64) 0);

				// Stored in the shared "Permissions" sql field with the "Access" enum type name.
				MemberSchema.StartSupportCollector.Tags ["sqlfield"] = "Permissions";
				MemberSchema.StartSupportCollector.Tags ["gemini::enumtypename"] = "Access";

				// Set last, so the element is registered once.
				_schema.Complete = true;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Create a new Perm_TNT_Admin object.
		/// </summary>
		public Perm_TNT_Admin ()
			: base ()
		{
			//SetChanged has not to be called in constructor but in property setter only!
			m_enuStartSupportCollector = 0;
		}

		/// <summary>
		/// Create a new Perm_TNT_Admin object as clone of another object.
		/// </summary>
		/// <param name="other">object to clone</param>
		public Perm_TNT_Admin (Perm_TNT_Admin other)
			: base (other)
		{
			//SetChanged has not to be called in constructor but in property setter only!
			m_enuStartSupportCollector = other.m_enuStartSupportCollector;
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
			// With true the element may not exist yet.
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
		/// Permission to start or stop the SupportCollector for a particular user.
		/// </summary>
		public Int64 StartSupportCollector {
			get { return m_enuStartSupportCollector; }
			// The old value reaches SetChanged before the field is overwritten.
			set { SetChanged (MemberSchema.StartSupportCollector, m_enuStartSupportCollector, value); m_enuStartSupportCollector = value; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public new Perm_TNT_Admin Clone () { return (Perm_TNT_Admin) CloneRFL (); }

		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL ()
		{
			// Call the constructor directy: Clone is also called by the Factory for RFL 
			// and now we already know the exact type of this object.
			return new Perm_TNT_Admin (this);
		}
		#endregion


		#region Factory
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create.
		/// </summary>
		private static MelvoRa.Gemini.SellenorReflection CreateRFL ()
		{
			return new Perm_TNT_Admin ();
		}
		#endregion

		#region Class MemberSchema
		/// <summary>
		/// StartSupportCollector stays null until InitSchema completes the schema.
		/// </summary>
		public new class MemberSchema : PermissionConfiguration.MemberSchema
		{
			/// <summary>
			/// Permission to start or stop the SupportCollector for a particular user.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement StartSupportCollector { get; internal set; }
		}
		#endregion
	}
}
