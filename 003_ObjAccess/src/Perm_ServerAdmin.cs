using System;
using System.Diagnostics;

namespace ObjAccess
{
	/// <summary>
	/// Content class: Perm_ServerAdmin
	/// </summary>
	public class Perm_ServerAdmin : PermissionViewable
	{
		#region Fields
		/// <summary>
		/// These five fields pair with the five elements registered in InitSchema; change them
		/// together.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		private Int64 m_enuDirInfoEx;

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		private Int64 m_enuEdit;

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		private Int64 m_enuStartTasks;

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		private Int64 m_enuStartUpdate;

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		private Int64 m_enuViewProcessingHistory;
		#endregion

		#region Schema
		/// <summary>
		/// Created once on first use; Schema returns it directly, so it is null until ClassSchema
		/// or GetRFLClassSchema has run.
		/// </summary>
		private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
		private static void InitSchema (bool ignoreInitialization)
		{
			// Creation is separate from completion, so passing true gives a schema without
			// elements.
			if (_schema == null)
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create (CreateRFL, @"prmsvadm", @"Perm_ServerAdmin", @"urn:schemas:group-ag:content-classes:perm_serveradmin", @"Perm_ServerAdmin", typeof (Perm_ServerAdmin).Namespace);

			if (!ignoreInitialization && ! _schema.Complete) {
				// The parent schema is completed first, so inherited elements precede these.
				_schema.Parent = PermissionViewable.GetRFLClassSchema (false);
				_schema.Tags ["classkey"] = "prmsvadm";
				// The MemberSchema statics are assigned only here; each default of 0 matches the
				// constructor.
				MemberSchema.DirInfoEx = _schema. AddSchemaElement (typeof (Int64), "DirInfoEx", (Int64) 0);

				// All five elements map to the "Permissions" sql field with the "Access" enum type
				// name.
				MemberSchema.DirInfoEx.Tags ["sqlfield"] = "Permissions";
				MemberSchema.DirInfoEx.Tags ["gemini::enumtypename"] = "Access";

				MemberSchema.Edit = _schema. AddSchemaElement (typeof (Int64), "Edit", (Int64) 0);

				MemberSchema.Edit.Tags ["sqlfield"] = "Permissions";
				MemberSchema.Edit.Tags ["gemini::enumtypename"] = "Access";

				MemberSchema.StartTasks = _schema. AddSchemaElement (typeof (Int64), "StartTasks", (Int64) 0);

				MemberSchema.StartTasks.Tags ["sqlfield"] = "Permissions";
				MemberSchema.StartTasks.Tags ["gemini::enumtypename"] = "Access";

				MemberSchema.StartUpdate = _schema. AddSchemaElement (typeof (Int64), "StartUpdate", (Int64) 0);

				MemberSchema.StartUpdate.Tags ["sqlfield"] = "Permissions";
				MemberSchema.StartUpdate.Tags ["gemini::enumtypename"] = "Access";

				MemberSchema.ViewProcessingHistory = _schema. AddSchemaElement (typeof (Int64), "ViewProcessingHistory", (Int64) 0);

				MemberSchema.ViewProcessingHistory.Tags ["sqlfield"] = "Permissions";
				MemberSchema.ViewProcessingHistory.Tags ["gemini::enumtypename"] = "Access";

				// Marked last, so the elements are added only once.
				_schema.Complete = true;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Create a new Perm_ServerAdmin object.
		/// </summary>
		public Perm_ServerAdmin ()
			: base ()
		{
			//SetChanged has not to be called in constructor but in property setter only!
			m_enuDirInfoEx = 0;
			// Same 0 as each schema element default.
			m_enuEdit = 0;
			m_enuStartTasks = 0;
			m_enuStartUpdate = 0;
			m_enuViewProcessingHistory = 0;
		}

		/// <summary>
		/// Create a new Perm_ServerAdmin object as clone of another object.
		/// </summary>
		/// <param name="other">object to clone</param>
		public Perm_ServerAdmin (Perm_ServerAdmin other)
			: base (other)
		{
			//SetChanged has not to be called in constructor but in property setter only!
			m_enuDirInfoEx = other.m_enuDirInfoEx;
			// Direct copies bypass the setters, so the clone starts with no recorded changes.
			m_enuEdit = other.m_enuEdit;
			m_enuStartTasks = other.m_enuStartTasks;
			m_enuStartUpdate = other.m_enuStartUpdate;
			m_enuViewProcessingHistory = other.m_enuViewProcessingHistory;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
			get { return GetRFLClassSchema (false); }
		}

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization)
		{
			// Passing true may return the schema before its elements exist.
			InitSchema (ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema {
			// No initialisation; the static field is returned as it stands.
			get { return _schema; }
		}
		/// <summary>
		/// Permission to display extended directory information.
		/// </summary>
		public Int64 DirInfoEx {
			get { return m_enuDirInfoEx; }
			// SetChanged gets the old value, so it must run before the assignment.
			set { SetChanged (MemberSchema.DirInfoEx, m_enuDirInfoEx, value); m_enuDirInfoEx = value; }
		}
		/// <summary>
		/// Permission to edit existing mail accounts and batch processing tasks.
		/// </summary>
		public Int64 Edit {
			get { return m_enuEdit; }
			set { SetChanged (MemberSchema.Edit, m_enuEdit, value); m_enuEdit = value; }
		}
		/// <summary>
		/// Permission to start and stop all batch processing tasks.
		/// </summary>
		public Int64 StartTasks {
			get { return m_enuStartTasks; }
			set { SetChanged (MemberSchema.StartTasks, m_enuStartTasks, value); m_enuStartTasks = value; }
		}
		/// <summary>
		/// Permission to start the background update process.
		/// </summary>
		public Int64 StartUpdate {
			get { return m_enuStartUpdate; }
			set { SetChanged (MemberSchema.StartUpdate, m_enuStartUpdate, value); m_enuStartUpdate = value; }
		}
		/// <summary>
		/// Permission to view all entries in processing history.
		/// </summary>
		public Int64 ViewProcessingHistory {
			get { return m_enuViewProcessingHistory; }
			set { SetChanged (MemberSchema.ViewProcessingHistory, m_enuViewProcessingHistory, value); m_enuViewProcessingHistory = value; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public new Perm_ServerAdmin Clone () { return (Perm_ServerAdmin) CloneRFL (); }

		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL ()
		{
			// Call the constructor directy: Clone is also called by the Factory for RFL 
			// and now we already know the exact type of this object.
			return new Perm_ServerAdmin (this);
		}
		#endregion


		#region Factory
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create; it returns an instance with all permissions at 0.
		/// </summary>
		private static MelvoRa.Gemini.SellenorReflection CreateRFL ()
		{
			return new Perm_ServerAdmin ();
		}
		#endregion

		#region Class MemberSchema
		/// <summary>
		/// The statics stay null until InitSchema completes the schema.
		/// </summary>
		public new class MemberSchema : PermissionViewable.MemberSchema
		{
			/// <summary>
			/// Permission to display extended directory information.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement DirInfoEx { get; internal set; }
			/// <summary>
			/// Permission to edit existing mail accounts and batch processing tasks.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement Edit { get; internal set; }
			/// <summary>
			/// Permission to start and stop all batch processing tasks.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement StartTasks { get; internal set; }
			/// <summary>
			/// Permission to start the background update process.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement StartUpdate { get; internal set; }
			/// <summary>
			/// Permission to view all entries in processing history.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement ViewProcessingHistory { get; internal set; }
		}
		#endregion
	}
}
