/*
 * Defines three persistent entity classes, StatusSync, StatusSyncServer and StatusTest, on top of
 * SellenorDBEntityTC. Each class describes itself through a lazily built static SellenorRFLSchema.
 * InitSchema creates the schema object on first access. It adds the parent, tags and elements only
 * when a caller asks for full initialization, and keeps each element in the nested MemberSchema so
 * property setters can report changes against it. StatusSync keeps no reference fields: its server
 * links are found by querying the instances that point at its ObjectID. StatusSyncServer and
 * StatusTest store the IDs of the objects they reference in long fields. Clone goes through
 * CloneRFL to a copy constructor, and CreateRFL gives the schema factory blank instances.
 */
using System.Diagnostics;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;


namespace TC
{
	public class StatusSync: SellenorDBEntityTC
	{
		/// <summary>
		/// Shared by all StatusSync instances; null until the first InitSchema call, then filled in
		/// the two phases described at InitSchema.
		/// </summary>
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// Works in two phases. The first call in either mode creates the empty schema object. A
		/// later call with ignoreInitialization false adds the parent, tags and elements once.
		/// Other classes pass true when they only need this schema as a relation target.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				// Runs even when ignoreInitialization is true, so a relation target always gets a
				// schema object, though it may have no elements yet.
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "statsnc", "StatusSync", "urn:schemas:group-ag:content-classes:statussync", "StatusSync", typeof(StatusSync).Namespace);
			}
			// Complete is set only at the end of this block. A call with false made while the
			// block is still running would enter it again, which is why the cross-class lookups
			// below pass true.
			if(!ignoreInitialization && !_schema.Complete)
			{
				// The parent is fully initialized (false), so its inherited elements exist before
				// this class adds its own.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "statsnc";

				MemberSchema.LastCheck = _schema.AddSchemaElement(typeof(SellenorDateTime), "LastCheck", 0L);
				MemberSchema.LastSync = _schema.AddSchemaElement(typeof(SellenorDateTime), "LastSync", 0L);
				MemberSchema.MasterServer = _schema.AddSchemaElement(typeof(string), "MasterServer", 0L);
				// Status is stored as a long; the enumtypename tag names the enum type the value
				// is meant to be read as.
				MemberSchema.Status = _schema.AddSchemaElement(typeof(long), "Status", 0L);
				MemberSchema.Status.Tags["gemini::enumtypename"] = "SyncStatusType";

				// A pure relation: the link is held by StatusServer's ConfigSyncStatus member, not
				// by a field on this class. StatusServer's schema is fetched with true, so its
				// full setup is not started from here.
				MemberSchema.ConfigServer = _schema.AddPureRelationElement("ConfigServer", TC.StatusServer.GetRFLClassSchema(true), "ConfigSyncStatus", string.Empty);
				MemberSchema.ConfigServer.Tags["gemini::generated"] = "true";
				MemberSchema.ConfigServer.Tags["gemini::reftype"] = "single";
				MemberSchema.ConfigServer.Tags["gemini::reversereftype"] = "single";
				MemberSchema.LDIFServer = _schema.AddPureRelationElement("LDIFServer", TC.StatusServer.GetRFLClassSchema(true), "LDIFSyncStatus", string.Empty);
				MemberSchema.LDIFServer.Tags["gemini::generated"] = "true";
				MemberSchema.LDIFServer.Tags["gemini::reftype"] = "single";
				MemberSchema.LDIFServer.Tags["gemini::reversereftype"] = "single";
				MemberSchema.LicenseServer = _schema.AddPureRelationElement("LicenseServer", TC.StatusServer.GetRFLClassSchema(true), "LicenseSyncStatus", string.Empty);
				MemberSchema.LicenseServer.Tags["gemini::generated"] = "true";
				MemberSchema.LicenseServer.Tags["gemini::reftype"] = "single";
				MemberSchema.LicenseServer.Tags["gemini::reversereftype"] = "single";
				// Like the single links above but multi: many StatusSyncServer records point back
				// through their OutOfSync reference. The containment tag marks them as owned by
				// this StatusSync.
				MemberSchema.OutOfSyncServers = _schema.AddPureRelationElement("OutOfSyncServers", TC.StatusSyncServer.GetRFLClassSchema(true), "OutOfSync", string.Empty);
				MemberSchema.OutOfSyncServers.Tags["oppositereferencename"] = "OutOfSync";
				MemberSchema.OutOfSyncServers.Tags["gemini::containment"] = "true";
				MemberSchema.OutOfSyncServers.Tags["gemini::reftype"] = "multi";
				MemberSchema.OutOfSyncServers.Tags["gemini::reversereftype"] = "single";
				// Kept apart from OutOfSyncServers because it is read through the separate
				// Rejected reference on StatusSyncServer.
				MemberSchema.RejectedServers = _schema.AddPureRelationElement("RejectedServers", TC.StatusSyncServer.GetRFLClassSchema(true), "Rejected", string.Empty);
				MemberSchema.RejectedServers.Tags["oppositereferencename"] = "Rejected";
				MemberSchema.RejectedServers.Tags["gemini::containment"] = "true";
				MemberSchema.RejectedServers.Tags["gemini::reftype"] = "multi";
				MemberSchema.RejectedServers.Tags["gemini::reversereftype"] = "single";

				// From now on, calls with false skip the block.
				_schema.Complete = true;
			}
		}
		
		#region member schema accessors

		/// <summary>
		/// Element handles filled by InitSchema; each stays null until full initialization has run.
		/// The property setters pass them to SetChanged.
		/// </summary>
		new public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static SellenorRFLSchemaElement LastCheck { get; internal set; }
			public static SellenorRFLSchemaElement LastSync { get; internal set; }
			public static SellenorRFLSchemaElement MasterServer { get; internal set; }
			public static SellenorRFLSchemaElement Status { get; internal set; }
			public static SellenorRFLSchemaElement ConfigServer { get; internal set; }
			public static SellenorRFLSchemaElement LDIFServer { get; internal set; }
			public static SellenorRFLSchemaElement LicenseServer { get; internal set; }
			public static SellenorRFLSchemaElement OutOfSyncServers { get; internal set; }
			public static SellenorRFLSchemaElement RejectedServers { get; internal set; }
		}
		#endregion

		#region Properties

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorDateTime m_datLastCheck;
		public SellenorDateTime LastCheck
		{
			get { return m_datLastCheck; }
			// SetChanged reads the old value from the field before it is overwritten, so the
			// assignment must stay after the call.
			set { SetChanged(StatusSync.MemberSchema.LastCheck, m_datLastCheck, value); m_datLastCheck = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorDateTime m_datLastSync;
		public SellenorDateTime LastSync
		{
			get { return m_datLastSync; }
			set { SetChanged(StatusSync.MemberSchema.LastSync, m_datLastSync, value); m_datLastSync = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrMasterServer;
		public string MasterServer
		{
			get { return m_wstrMasterServer; }
			set { SetChanged(StatusSync.MemberSchema.MasterServer, m_wstrMasterServer, value); m_wstrMasterServer = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuStatus;
		public long Status
		{
			get { return m_enuStatus; }
			set { SetChanged(StatusSync.MemberSchema.Status, m_enuStatus, value); m_enuStatus = value; }
		}

		/// <summary>
		/// Read from the StatusServer side: the getter looks up the StatusServer whose
		/// ConfigSyncStatus holds this ObjectID.
		/// </summary>
		public TC.StatusServer ConfigServer
		{
			get { return Contexts.GetInstanceFrom<TC.StatusServer>(DBContext, TC.StatusServer.MemberSchema.ConfigSyncStatus, ObjectID); }
			// Setting null clears the current server's link. Setting a different server first
			// clears the old server's link, then points the new one here. Assigning the current
			// server again skips the clear and only reassigns its link.
			set
			{
				TC.StatusServer current = ConfigServer;
				if(current != value && current != null)
					current.ConfigSyncStatus = null;
				if(value != null)
					value.ConfigSyncStatus = this;
			}
		}

		/// <summary>
		/// Same pattern as ConfigServer, using the LDIFSyncStatus member on StatusServer.
		/// </summary>
		public TC.StatusServer LDIFServer
		{
			get { return Contexts.GetInstanceFrom<TC.StatusServer>(DBContext, TC.StatusServer.MemberSchema.LDIFSyncStatus, ObjectID); }
			set
			{
				TC.StatusServer current = LDIFServer;
				if(current != value && current != null)
					current.LDIFSyncStatus = null;
				if(value != null)
					value.LDIFSyncStatus = this;
			}
		}

		/// <summary>
		/// Same pattern as ConfigServer, using the LicenseSyncStatus member on StatusServer.
		/// </summary>
		public TC.StatusServer LicenseServer
		{
			get { return Contexts.GetInstanceFrom<TC.StatusServer>(DBContext, TC.StatusServer.MemberSchema.LicenseSyncStatus, ObjectID); }
			set
			{
				TC.StatusServer current = LicenseServer;
				if(current != value && current != null)
					current.LicenseSyncStatus = null;
				if(value != null)
					value.LicenseSyncStatus = this;
			}
		}

		/// <summary>
		/// Returns the servers that are out of sync (containment)
		/// </summary>
		/// <value>A list containing 0...n TC.StatusSyncServer instances</value>
		public SellenorDBCollection<TC.StatusSyncServer> OutOfSyncServers
		{
			// Queries the StatusSyncServer instances whose OutOfSync reference equals this
			// ObjectID, so the list always reflects the IDs stored on the children.
			get { return Contexts.GetInstances<TC.StatusSyncServer>(DBContext, TC.StatusSyncServer.MemberSchema.OutOfSync, ObjectID); }
			// Assigning a collection uses Set mode on the children's OutOfSync reference. Add
			// and Remove below change only the given instances.
			set { Contexts.MaintainInstances(DBContext, value, TC.StatusSyncServer.GetRFLClassSchema(true), TC.StatusSyncServer.MemberSchema.OutOfSync, ObjectID, Contexts.MaintenanceMode.Set); }
		}
		
		/// <summary>
		/// Adds the list of TC.StatusSyncServer instances to the existing list.
		/// </summary>
		/// <param name="others">TC.StatusSyncServer instances to add</param>
		public void OutOfSyncServersAdd(SellenorDBCollection<TC.StatusSyncServer> others)
		{
			Contexts.MaintainInstances(DBContext, others, TC.StatusSyncServer.GetRFLClassSchema(true), TC.StatusSyncServer.MemberSchema.OutOfSync, ObjectID, Contexts.MaintenanceMode.Add);
		}

		/// <summary>
		/// Removes the list of TC.StatusSyncServer instances from the existing list.
		/// </summary>
		/// <param name="others">TC.StatusSyncServer instances to remove</param>
		public void OutOfSyncServersRemove(SellenorDBCollection<TC.StatusSyncServer> others)
		{
			Contexts.MaintainInstances(DBContext, others, TC.StatusSyncServer.GetRFLClassSchema(true), TC.StatusSyncServer.MemberSchema.OutOfSync, ObjectID, Contexts.MaintenanceMode.Remove);
		}

		/// <summary>
		/// Returns the rejected servers (containment)
		/// </summary>
		/// <value>A list containing 0...n TC.StatusSyncServer instances</value>
		public SellenorDBCollection<TC.StatusSyncServer> RejectedServers
		{
			// Built the same way as OutOfSyncServers, but through each child's Rejected reference;
			// the setter replaces the whole list in Set mode.
			get { return Contexts.GetInstances<TC.StatusSyncServer>(DBContext, TC.StatusSyncServer.MemberSchema.Rejected, ObjectID); }
			set { Contexts.MaintainInstances(DBContext, value, TC.StatusSyncServer.GetRFLClassSchema(true), TC.StatusSyncServer.MemberSchema.Rejected, ObjectID, Contexts.MaintenanceMode.Set); }
		}
		
		/// <summary>
		/// Adds the list of TC.StatusSyncServer instances to the existing list.
		/// </summary>
		/// <param name="others">TC.StatusSyncServer instances to add</param>
		public void RejectedServersAdd(SellenorDBCollection<TC.StatusSyncServer> others)
		{
			Contexts.MaintainInstances(DBContext, others, TC.StatusSyncServer.GetRFLClassSchema(true), TC.StatusSyncServer.MemberSchema.Rejected, ObjectID, Contexts.MaintenanceMode.Add);
		}

		/// <summary>
		/// Removes the list of TC.StatusSyncServer instances from the existing list.
		/// </summary>
		/// <param name="others">TC.StatusSyncServer instances to remove</param>
		public void RejectedServersRemove(SellenorDBCollection<TC.StatusSyncServer> others)
		{
			Contexts.MaintainInstances(DBContext, others, TC.StatusSyncServer.GetRFLClassSchema(true), TC.StatusSyncServer.MemberSchema.Rejected, ObjectID, Contexts.MaintenanceMode.Remove);
		}

		#endregion

		#region Initializers
	
		/// <summary>
		/// New instances start with both dates at SellenorDateTime.InvalidDateTime, an empty master
		/// server name and Status 0. The constructor does not run InitSchema.
		/// </summary>
		public StatusSync()
		{
			m_datLastCheck = SellenorDateTime.InvalidDateTime;
			m_datLastSync = SellenorDateTime.InvalidDateTime;
			m_wstrMasterServer = "";
			m_enuStatus = 0;
		}

		/// <summary>
		/// After the base copy, only the four scalar fields are copied; the server links live on
		/// the referencing side and are not copied here.
		/// </summary>
		public StatusSync(StatusSync other) : base(other)
		{
			m_datLastCheck = other.m_datLastCheck;
			m_datLastSync = other.m_datLastSync;
			m_wstrMasterServer = other.m_wstrMasterServer;
			m_enuStatus = other.m_enuStatus;
		}

		#endregion

		#region Schema accessors

		/// <summary>
		/// ClassSchema always requests full initialization, whereas GetRFLClassSchema(true) may
		/// return a schema that has no elements yet.
		/// </summary>
		new public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		new public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
		/// <summary>
		/// Returns the static field without running InitSchema, so it is null until a static schema
		/// accessor has been called.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }

		#endregion

		#region Clone Methods

		/// <summary>
		/// Clone goes through the virtual CloneRFL and the copy constructor, so the result is a new
		/// StatusSync carrying the same scalar values.
		/// </summary>
		new public StatusSync Clone() { return (StatusSync)CloneRFL(); }
		public override SellenorReflection CloneRFL() { return new StatusSync(this); }
		/// <summary>
		/// Given to the schema factory in InitSchema to create blank instances.
		/// </summary>
		new private static SellenorReflection CreateRFL() { return new StatusSync(); }

		#endregion
	}
}

namespace TC
{
	public class StatusSyncServer: SellenorDBEntityTC
	{
		/// <summary>
		/// Built in the same two phases as StatusSync's schema.
		/// </summary>
		private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "statsysvr", "StatusSyncServer", "urn:schemas:group-ag:content-classes:statussyncserver", "StatusSyncServer", typeof(StatusSyncServer).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "statsysvr";

				MemberSchema.IsGood = _schema.AddSchemaElement(typeof(bool), "IsGood", 0L);
				MemberSchema.ServerName = _schema.AddSchemaElement(typeof(string), "ServerName", 0L);
				MemberSchema.StatusDetails = _schema.AddSchemaElement(typeof(string), "StatusDetails", 0L);

				// Relation element backed by the OutOfSync_RefID field; it is the reverse side of
				// StatusSync.OutOfSyncServers. StatusSync's schema is requested with true so its
				// setup is not re-entered.
				MemberSchema.OutOfSync = _schema.AddRelationSchemaElement(typeof(TC.StatusSync), "OutOfSync_RefID", TC.StatusSync.GetRFLClassSchema(true), "OutOfSyncServers");
				MemberSchema.OutOfSync.Tags["gemini::generated"] = "true";
				MemberSchema.OutOfSync.Tags["gemini::reftype"] = "single";
				MemberSchema.OutOfSync.Tags["gemini::reversereftype"] = "multi";
				// A second, independent reference to StatusSync, backing RejectedServers; its ID
				// lives in its own field.
				MemberSchema.Rejected = _schema.AddRelationSchemaElement(typeof(TC.StatusSync), "Rejected_RefID", TC.StatusSync.GetRFLClassSchema(true), "RejectedServers");
				MemberSchema.Rejected.Tags["gemini::generated"] = "true";
				MemberSchema.Rejected.Tags["gemini::reftype"] = "single";
				MemberSchema.Rejected.Tags["gemini::reversereftype"] = "multi";

				_schema.Complete = true;
			}
		}
		
		#region member schema accessors

		new public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static SellenorRFLSchemaElement IsGood { get; internal set; }
			public static SellenorRFLSchemaElement ServerName { get; internal set; }
			public static SellenorRFLSchemaElement StatusDetails { get; internal set; }
			public static SellenorRFLSchemaElement OutOfSync { get; internal set; }
			public static SellenorRFLSchemaElement Rejected { get; internal set; }
		}
		#endregion

		#region Properties

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnIsGood;
		public bool IsGood
		{
			get { return m_blnIsGood; }
			set { SetChanged(StatusSyncServer.MemberSchema.IsGood, m_blnIsGood, value); m_blnIsGood = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrServerName;
		public string ServerName
		{
			get { return m_wstrServerName; }
			set { SetChanged(StatusSyncServer.MemberSchema.ServerName, m_wstrServerName, value); m_wstrServerName = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrStatusDetails;
		public string StatusDetails
		{
			get { return m_wstrStatusDetails; }
			set { SetChanged(StatusSyncServer.MemberSchema.StatusDetails, m_wstrStatusDetails, value); m_wstrStatusDetails = value; }
		}

		/// <summary>
		/// Resolves the StatusSync whose object ID is stored in m_refOutOfSync. The setter turns
		/// the object into its ID and records the change under the same element OutOfSync_RefID
		/// uses.
		/// </summary>
		public TC.StatusSync OutOfSync
		{
			get { return Contexts.GetInstance<TC.StatusSync>(DBContext, m_refOutOfSync); }
			set
			{
				long objectID = Contexts.GetObjectID(value);
				SetChanged(StatusSyncServer.MemberSchema.OutOfSync, m_refOutOfSync, objectID);
				m_refOutOfSync = objectID;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refOutOfSync;

		/// <summary>
		/// Writes the raw ID without looking up an object. Since this and OutOfSync share one field
		/// and one element, both ways of setting it report the same change.
		/// </summary>
		public long OutOfSync_RefID
		{
			get { return m_refOutOfSync; }
			set { SetChanged(StatusSyncServer.MemberSchema.OutOfSync, m_refOutOfSync, value); m_refOutOfSync = value; }
		}

		/// <summary>
		/// Same as OutOfSync, for the Rejected reference and m_refRejected.
		/// </summary>
		public TC.StatusSync Rejected
		{
			get { return Contexts.GetInstance<TC.StatusSync>(DBContext, m_refRejected); }
			set
			{
				long objectID = Contexts.GetObjectID(value);
				SetChanged(StatusSyncServer.MemberSchema.Rejected, m_refRejected, objectID);
				m_refRejected = objectID;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refRejected;

		/// <summary>
		/// Raw-ID counterpart of Rejected, sharing its field and schema element.
		/// </summary>
		public long Rejected_RefID
		{
			get { return m_refRejected; }
			set { SetChanged(StatusSyncServer.MemberSchema.Rejected, m_refRejected, value); m_refRejected = value; }
		}
		#endregion

		#region Initializers
	
		/// <summary>
		/// IsGood starts false, both strings empty and both reference IDs at 0.
		/// </summary>
		public StatusSyncServer()
		{
			m_blnIsGood = false;
			m_wstrServerName = "";
			m_wstrStatusDetails = "";
			m_refOutOfSync = 0;
			m_refRejected = 0;
		}

		/// <summary>
		/// Copies IsGood and the two strings only; m_refOutOfSync and m_refRejected keep their
		/// default 0, so a clone holds no reference ID until one is assigned.
		/// </summary>
		public StatusSyncServer(StatusSyncServer other) : base(other)
		{
			m_blnIsGood = other.m_blnIsGood;
			m_wstrServerName = other.m_wstrServerName;
			m_wstrStatusDetails = other.m_wstrStatusDetails;
		}

		#endregion

		#region Schema accessors

		new public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		new public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
		/// <summary>
		/// Like StatusSync.Schema, this returns the static field as is, without initializing it.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }

		#endregion

		#region Clone Methods

		/// <summary>
		/// Clones through CloneRFL and the copy constructor, so the reference IDs are not carried
		/// over.
		/// </summary>
		new public StatusSyncServer Clone() { return (StatusSyncServer)CloneRFL(); }
		public override SellenorReflection CloneRFL() { return new StatusSyncServer(this); }
		new private static SellenorReflection CreateRFL() { return new StatusSyncServer(); }

		#endregion
	}
}

namespace TC
{
	public class StatusTest: SellenorDBEntityTC
	{
		/// <summary>
		/// Built in the same two phases as the other schemas in this file.
		/// </summary>
		private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "stattst", "StatusTest", "urn:schemas:group-ag:content-classes:statustest", "StatusTest", typeof(StatusTest).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "stattst";

				// Four independent bool flags, each tracked by its own element; nothing here keeps
				// them mutually exclusive.
				MemberSchema.TestFailed = _schema.AddSchemaElement(typeof(bool), "TestFailed", 0L);
				MemberSchema.Unavailable = _schema.AddSchemaElement(typeof(bool), "Unavailable", 0L);
				MemberSchema.UpdateFailed = _schema.AddSchemaElement(typeof(bool), "UpdateFailed", 0L);
				MemberSchema.Updated = _schema.AddSchemaElement(typeof(bool), "Updated", 0L);

				// StatusTest stores the StatusEngine ID in EngineStatus_RefID. The opposite
				// reference is named StatusTest and is tagged single on both sides, and the link
				// is tagged as containment.
				MemberSchema.EngineStatus = _schema.AddRelationSchemaElement(typeof(TC.StatusEngine), "EngineStatus_RefID", TC.StatusEngine.GetRFLClassSchema(true), "StatusTest");
				MemberSchema.EngineStatus.Tags["oppositereferencename"] = "StatusTest";
				MemberSchema.EngineStatus.Tags["gemini::containment"] = "true";
				MemberSchema.EngineStatus.Tags["gemini::reftype"] = "single";
				MemberSchema.EngineStatus.Tags["gemini::reversereftype"] = "single";

				_schema.Complete = true;
			}
		}
		
		#region member schema accessors

		new public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static SellenorRFLSchemaElement TestFailed { get; internal set; }
			public static SellenorRFLSchemaElement Unavailable { get; internal set; }
			public static SellenorRFLSchemaElement UpdateFailed { get; internal set; }
			public static SellenorRFLSchemaElement Updated { get; internal set; }
			public static SellenorRFLSchemaElement EngineStatus { get; internal set; }
		}
		#endregion

		#region Properties

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnTestFailed;
		public bool TestFailed
		{
			get { return m_blnTestFailed; }
			set { SetChanged(StatusTest.MemberSchema.TestFailed, m_blnTestFailed, value); m_blnTestFailed = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUnavailable;
		public bool Unavailable
		{
			get { return m_blnUnavailable; }
			set { SetChanged(StatusTest.MemberSchema.Unavailable, m_blnUnavailable, value); m_blnUnavailable = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUpdateFailed;
		public bool UpdateFailed
		{
			get { return m_blnUpdateFailed; }
			set { SetChanged(StatusTest.MemberSchema.UpdateFailed, m_blnUpdateFailed, value); m_blnUpdateFailed = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUpdated;
		public bool Updated
		{
			get { return m_blnUpdated; }
			set { SetChanged(StatusTest.MemberSchema.Updated, m_blnUpdated, value); m_blnUpdated = value; }
		}

		/// <summary>
		/// Object form of the EngineStatus_RefID field. Setting it stores the engine's object ID
		/// and records the change under the same element as EngineStatus_RefID.
		/// </summary>
		public TC.StatusEngine EngineStatus
		{
			get { return Contexts.GetInstance<TC.StatusEngine>(DBContext, m_refEngineStatus); }
			set
			{
				long objectID = Contexts.GetObjectID(value);
				SetChanged(StatusTest.MemberSchema.EngineStatus, m_refEngineStatus, objectID);
				m_refEngineStatus = objectID;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refEngineStatus;

		/// <summary>
		/// Raw-ID access to the same field and element as EngineStatus, without an object lookup.
		/// </summary>
		public long EngineStatus_RefID
		{
			get { return m_refEngineStatus; }
			set { SetChanged(StatusTest.MemberSchema.EngineStatus, m_refEngineStatus, value); m_refEngineStatus = value; }
		}
		#endregion

		#region Initializers
	
		/// <summary>
		/// All four flags start false and the engine reference ID at 0.
		/// </summary>
		public StatusTest()
		{
			m_blnTestFailed = false;
			m_blnUnavailable = false;
			m_blnUpdateFailed = false;
			m_blnUpdated = false;
			m_refEngineStatus = 0;
		}

		/// <summary>
		/// The engine reference ID is not copied, so a clone starts with EngineStatus_RefID at 0.
		/// </summary>
		public StatusTest(StatusTest other) : base(other)
		{
			m_blnTestFailed = other.m_blnTestFailed;
			m_blnUnavailable = other.m_blnUnavailable;
			m_blnUpdateFailed = other.m_blnUpdateFailed;
			m_blnUpdated = other.m_blnUpdated;
		}

		#endregion

		#region Schema accessors

		new public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		new public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
		public override SellenorRFLSchema Schema { get { return _schema; } }

		#endregion

		#region Clone Methods

		/// <summary>
		/// Clones through CloneRFL and the copy constructor, carrying over only the four flags.
		/// </summary>
		new public StatusTest Clone() { return (StatusTest)CloneRFL(); }
		public override SellenorReflection CloneRFL() { return new StatusTest(this); }
		new private static SellenorReflection CreateRFL() { return new StatusTest(); }

		#endregion
	}
}
