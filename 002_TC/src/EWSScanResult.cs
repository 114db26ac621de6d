/*
 * Defines a stored record of one scan run: counters, job identity, timing, scanner identity, one
 * linked configuration, and two child collections of engines and servers. A lazily built static
 * schema describes every stored member and relation. InitSchema fills that schema once, and each
 * property setter reports its change to the base class through SetChanged with the matching schema
 * element, so the schema must be complete before any setter runs. Scalar values live in private
 * fields, and the configuration is held only as an object ID that is resolved on read. The engine
 * and server collections are never stored here; they are queried from the database context by
 * their back-reference to this object's ID.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Xml.Serialization;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using GdbParam = System.Collections.Generic.KeyValuePair<System.Object, System.Type>;
using RSParameters = System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Object, System.Type>>;


namespace TC
{
	/// <summary>
	/// Takes its database identity, DBContext, ObjectID and change tracking from
	/// SellenorDBEntityTC, and adds only the scan-result members and their schema.
	/// </summary>
	public class EWSScanResult : SellenorDBEntityTC
	{
		//  --------------------------------------------------
		//  ----- field definitions
		//  --------------------------------------------------

		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_lngAffectedCount;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_lngDatabaseCount;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_lngDatabaseRemainingCount;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_lngErrorCount;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnIsManualScan;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_lngJobID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrJobName;
		/// <summary>
		/// The start and end times begin as SellenorDateTime.InvalidDateTime rather than any real
		/// time, while the duration begins as SellenorDuration.Zero.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private SellenorDuration m_durScanDuration;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private SellenorDateTime m_datScanEndTime;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private SellenorDateTime m_datScanStartTime;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnScanStopForced;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrScannerHash;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrScannerTag;

		/// <summary>
		/// Holds the configuration only as its object ID. Configuration and Configuration_RefID
		/// both read and write this one field, and the constructor starts it at 0.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refConfiguration;

		//  --------------------------------------------------
		//  ----- rfl schema
		//  --------------------------------------------------

		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Runs in two stages. The schema object is created on the first call whatever the flag.
		/// Its parent, tags and member elements are added only when ignoreInitialization is false
		/// and the schema is not yet Complete. For example, GetRFLClassSchema(true) on a fresh
		/// class yields an empty schema, and a later GetRFLClassSchema(false) fills it exactly
		/// once.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// Passing the CreateRFL delegate lets the schema build blank instances through the
				// default constructor.
				_schema = SellenorRFLSchema.Create(CreateRFL, "ewsscnres", "EWSScanResult", "urn:schemas:group-ag:content-classes:ewsscanresult",
					"EWSScanResult", typeof(EWSScanResult).Namespace);
			}

			if ((!ignoreInitialization) && (! _schema.Complete))
			{
				// The base schema is requested with the flag false, so it is completed before this
				// schema is filled on top of it.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "ewsscnres";

				// Each call stores its element in MemberSchema. The setters pass these elements to
				// SetChanged, so until this block has run they hand it null.
				MemberSchema.AffectedCount = _schema.AddSchemaElement(typeof(long), "AffectedCount", 0L);
				MemberSchema.DatabaseCount = _schema.AddSchemaElement(typeof(long), "DatabaseCount", 0L);
				MemberSchema.DatabaseRemainingCount = _schema.AddSchemaElement(typeof(long), "DatabaseRemainingCount", 0L);
				MemberSchema.ErrorCount = _schema.AddSchemaElement(typeof(long), "ErrorCount", 0L);
				MemberSchema.IsManualScan = _schema.AddSchemaElement(typeof(bool), "IsManualScan", 0L);
				MemberSchema.JobID = _schema.AddSchemaElement(typeof(long), "JobID", 0L);
				MemberSchema.JobName = _schema.AddSchemaElement(typeof(string), "JobName", 0L);
				MemberSchema.ScanDuration = _schema.AddSchemaElement(typeof(SellenorDuration), "ScanDuration", 0L);
				MemberSchema.ScanEndTime = _schema.AddSchemaElement(typeof(SellenorDateTime), "ScanEndTime", 0L);
				MemberSchema.ScanStartTime = _schema.AddSchemaElement(typeof(SellenorDateTime), "ScanStartTime", 0L);
				MemberSchema.ScanStopForced = _schema.AddSchemaElement(typeof(bool), "ScanStopForced", 0L);
				MemberSchema.ScannerHash = _schema.AddSchemaElement(typeof(string), "ScannerHash", 0L);
				MemberSchema.ScannerTag = _schema.AddSchemaElement(typeof(string), "ScannerTag", 0L);

				// The configuration relation is backed by the stored Configuration_RefID column.
				// The related schema is requested with the flag true, which in this class's own
				// GetRFLClassSchema only creates the schema object without filling it.
				MemberSchema.Configuration = _schema.AddRelationSchemaElement(typeof(EWSScanConfiguration), "Configuration_RefID",
				                             EWSScanConfiguration.GetRFLClassSchema(true), "EWSScanResult");
				// Configuration is tagged single in both directions, while Engines and Servers
				// below are tagged multi on this side and single on the child side.
				MemberSchema.Configuration.Tags["oppositereferencename"] = "EWSScanResult";
				MemberSchema.Configuration.Tags["gemini::containment"] = "true";
				MemberSchema.Configuration.Tags["gemini::reftype"] = "single";
				MemberSchema.Configuration.Tags["gemini::reversereftype"] = "single";

				// Engines and Servers are pure relation elements with no column or field in this
				// class; the children carry the reference named EWSScanResult back to this object.
				MemberSchema.Engines = _schema.AddPureRelationElement("Engines", StatusEngine.GetRFLClassSchema(true), "EWSScanResult", string.Empty);
				MemberSchema.Engines.Tags["oppositereferencename"] = "EWSScanResult";
				MemberSchema.Engines.Tags["gemini::containment"] = "true";
				MemberSchema.Engines.Tags["gemini::reftype"] = "multi";
				MemberSchema.Engines.Tags["gemini::reversereftype"] = "single";

				MemberSchema.Servers = _schema.AddPureRelationElement("Servers", EWSScanResultServer.GetRFLClassSchema(true), "EWSScanResult", string.Empty);
				MemberSchema.Servers.Tags["oppositereferencename"] = "EWSScanResult";
				MemberSchema.Servers.Tags["gemini::containment"] = "true";
				MemberSchema.Servers.Tags["gemini::reftype"] = "multi";
				MemberSchema.Servers.Tags["gemini::reversereftype"] = "single";

				// Setting Complete last makes every later call with the flag false skip the whole
				// block, so no element is added twice.
				_schema.Complete = true;
			}
		}

		//  --------------------------------------------------
		//  ------ specifics
		//  --------------------------------------------------

		#region member fields accessors
		public long AffectedCount
		{
			get { return m_lngAffectedCount; }
			// SetChanged receives the old value before the field is overwritten. Swapping these
			// two statements would hand it the new value twice. Every setter below keeps this
			// order.
			set { this.SetChanged(MemberSchema.AffectedCount, m_lngAffectedCount, value); m_lngAffectedCount = value; }
		}

		public long DatabaseCount
		{
			get { return m_lngDatabaseCount; }
			set { this.SetChanged(MemberSchema.DatabaseCount, m_lngDatabaseCount, value); m_lngDatabaseCount = value; }
		}

		public long DatabaseRemainingCount
		{
			get { return m_lngDatabaseRemainingCount; }
			set { this.SetChanged(MemberSchema.DatabaseRemainingCount, m_lngDatabaseRemainingCount, value); m_lngDatabaseRemainingCount = value; }
		}

		public long ErrorCount
		{
			get { return m_lngErrorCount; }
			set { this.SetChanged(MemberSchema.ErrorCount, m_lngErrorCount, value); m_lngErrorCount = value; }
		}

		public bool IsManualScan
		{
			get { return m_blnIsManualScan; }
			set { this.SetChanged(MemberSchema.IsManualScan, m_blnIsManualScan, value); m_blnIsManualScan = value; }
		}

		public long JobID
		{
			get { return m_lngJobID; }
			set { this.SetChanged(MemberSchema.JobID, m_lngJobID, value); m_lngJobID = value; }
		}

		public string JobName
		{
			get { return m_wstrJobName; }
			set { this.SetChanged(MemberSchema.JobName, m_wstrJobName, value); m_wstrJobName = value; }
		}

		public SellenorDuration ScanDuration
		{
			get { return m_durScanDuration; }
			set { this.SetChanged(MemberSchema.ScanDuration, m_durScanDuration, value); m_durScanDuration = value; }
		}

		public SellenorDateTime ScanEndTime
		{
			get { return m_datScanEndTime; }
			set { this.SetChanged(MemberSchema.ScanEndTime, m_datScanEndTime, value); m_datScanEndTime = value; }
		}

		public SellenorDateTime ScanStartTime
		{
			get { return m_datScanStartTime; }
			set { this.SetChanged(MemberSchema.ScanStartTime, m_datScanStartTime, value); m_datScanStartTime = value; }
		}

		public bool ScanStopForced
		{
			get { return m_blnScanStopForced; }
			set { this.SetChanged(MemberSchema.ScanStopForced, m_blnScanStopForced, value); m_blnScanStopForced = value; }
		}

		public string ScannerHash
		{
			get { return m_wstrScannerHash; }
			set { this.SetChanged(MemberSchema.ScannerHash, m_wstrScannerHash, value); m_wstrScannerHash = value; }
		}

		public string ScannerTag
		{
			get { return m_wstrScannerTag; }
			set { this.SetChanged(MemberSchema.ScannerTag, m_wstrScannerTag, value); m_wstrScannerTag = value; }
		}

		public EWSScanConfiguration Configuration
		{
			// Resolves the stored ID against this object's DBContext on every read instead of
			// caching an instance.
			get { return Contexts.GetInstance<EWSScanConfiguration>(DBContext, m_refConfiguration); }
			// Converts the assigned object to its ID first, then records the change under the
			// Configuration element. Configuration_RefID uses that same element, so both paths
			// mark one member as changed.
			set { var id = Contexts.GetObjectID(value); this.SetChanged(MemberSchema.Configuration, m_refConfiguration, id); m_refConfiguration = id; }
		}

		public long Configuration_RefID
		{
			get { return m_refConfiguration; }
			// Sets the raw ID directly, without loading the configuration object through Contexts.
			set { this.SetChanged(MemberSchema.Configuration, m_refConfiguration, value); m_refConfiguration = value; }
		}
		#endregion

		#region member relation accessors
		public SellenorDBCollection<StatusEngine> Engines
		{
			get
			{
				// Queries the engines whose EWSScanResult element equals this ObjectID, so the
				// result reflects the database context at call time and is not held by this
				// object.
				return Contexts.GetInstances<StatusEngine>(DBContext, StatusEngine.MemberSchema.EWSScanResult, this.ObjectID);
			}
			set
			{
				// Uses MaintenanceMode.Set. EnginesAdd and EnginesRemove pass the same arguments
				// with Add and Remove instead.
				Contexts.MaintainInstances(DBContext, value, StatusEngine.GetRFLClassSchema(true),
				                           StatusEngine.MemberSchema.EWSScanResult, this.ObjectID, Contexts.MaintenanceMode.Set);
			}
		}

		public void EnginesAdd(SellenorDBCollection<StatusEngine> others)
		{
			Contexts.MaintainInstances(DBContext, others, StatusEngine.GetRFLClassSchema(true),
			                           StatusEngine.MemberSchema.EWSScanResult, this.ObjectID, Contexts.MaintenanceMode.Add);
		}

		public void EnginesRemove(SellenorDBCollection<StatusEngine> others)
		{
			Contexts.MaintainInstances(DBContext, others, StatusEngine.GetRFLClassSchema(true),
			                           StatusEngine.MemberSchema.EWSScanResult, this.ObjectID, Contexts.MaintenanceMode.Remove);
		}

		public SellenorDBCollection<EWSScanResultServer> Servers
		{
			get
			{
				// Follows the same pattern as Engines, matching EWSScanResultServer children on
				// their EWSScanResult element against this ObjectID.
				return Contexts.GetInstances<EWSScanResultServer>(DBContext, EWSScanResultServer.MemberSchema.EWSScanResult, this.ObjectID);
			}
			set
			{
				// Uses MaintenanceMode.Set. ServersAdd and ServersRemove differ only in passing
				// Add and Remove.
				Contexts.MaintainInstances(DBContext, value, EWSScanResultServer.GetRFLClassSchema(true),
				                           EWSScanResultServer.MemberSchema.EWSScanResult, this.ObjectID, Contexts.MaintenanceMode.Set);
			}
		}

		public void ServersAdd(SellenorDBCollection<EWSScanResultServer> others)
		{
			Contexts.MaintainInstances(DBContext, others, EWSScanResultServer.GetRFLClassSchema(true),
			                           EWSScanResultServer.MemberSchema.EWSScanResult, this.ObjectID, Contexts.MaintenanceMode.Add);
		}

		public void ServersRemove(SellenorDBCollection<EWSScanResultServer> others)
		{
			Contexts.MaintainInstances(DBContext, others, EWSScanResultServer.GetRFLClassSchema(true),
			                           EWSScanResultServer.MemberSchema.EWSScanResult, this.ObjectID, Contexts.MaintenanceMode.Remove);
		}

		#endregion

		//  --------------------------------------------------
		//  ----- constructors
		//  --------------------------------------------------

		public EWSScanResult() :
		base()
		{
			// Gives a new instance a known state: counts 0, flags false, strings empty rather than
			// null, duration Zero and both times InvalidDateTime.
			m_lngAffectedCount = (long)0;
			m_lngDatabaseCount = (long)0;
			m_lngDatabaseRemainingCount = (long)0;
			m_lngErrorCount = (long)0;
			m_blnIsManualScan = (bool)false;
			m_lngJobID = (long)0;
			m_wstrJobName = "";
			m_durScanDuration = SellenorDuration.Zero;
			m_datScanEndTime = SellenorDateTime.InvalidDateTime;
			m_datScanStartTime = SellenorDateTime.InvalidDateTime;
			m_blnScanStopForced = (bool)false;
			m_wstrScannerHash = "";
			m_wstrScannerTag = "";
			m_refConfiguration = 0;
		}

		/// <summary>
		/// Copies the base state through base(other), then the scalar fields one by one. A null
		/// other fails with an exception because its fields are read directly.
		/// </summary>
		public EWSScanResult(EWSScanResult other) :
		base(other)
		{
			m_lngAffectedCount = other.m_lngAffectedCount;
			m_lngDatabaseCount = other.m_lngDatabaseCount;
			m_lngDatabaseRemainingCount = other.m_lngDatabaseRemainingCount;
			m_lngErrorCount = other.m_lngErrorCount;
			m_blnIsManualScan = other.m_blnIsManualScan;
			m_lngJobID = other.m_lngJobID;
			m_wstrJobName = other.m_wstrJobName;
			m_durScanDuration = other.m_durScanDuration;
			m_datScanEndTime = other.m_datScanEndTime;
			m_datScanStartTime = other.m_datScanStartTime;
			m_blnScanStopForced = other.m_blnScanStopForced;
			m_wstrScannerHash = other.m_wstrScannerHash;
			m_wstrScannerTag = other.m_wstrScannerTag;
		}

		//  --------------------------------------------------
		//  ----- rfl definitions
		//  --------------------------------------------------

		/// <summary>
		/// Returns the schema belonging to the class.
		/// </summary>
		public static new SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Returns the schema belonging to the class.
		/// </summary>
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			// Every public schema request passes through InitSchema. ClassSchema always passes
			// false, so reading it completes the schema on first use.
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the schema belonging to the current instance
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }

		/// <summary>
		/// Returns a clone of the instance.
		/// </summary>
		public new EWSScanResult Clone()
		{
			// Cloning goes through CloneRFL, so callers that hold only the SellenorReflection base type
			// get the same copy.
			return (EWSScanResult)this.CloneRFL();
		}

		/// <summary>
		/// Returns a clone of the instance. This method is called Clone in the class
		/// and is an virtual base class implementation.
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			// The copy constructor does the work, so both CloneRFL and Clone return a new
			// EWSScanResult carrying the copied values.
			return new EWSScanResult(this);
		}


		/// <summary>
		/// Creator method of the class which is used in the RFL.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			// The schema created in InitSchema calls this to make blank instances carrying the
			// default-constructor values.
			return new EWSScanResult();
		}


		/// <summary>
		/// Class holding the static member infos of the class
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			/// <summary>
			/// Static member info
			/// </summary>
			public static SellenorRFLSchemaElement AffectedCount { get; internal set; }
			/// <summary>
			/// Static member info
			/// </summary>
			public static SellenorRFLSchemaElement DatabaseCount { get; internal set; }
			/// <summary>
			/// Static member info
			/// </summary>
			public static SellenorRFLSchemaElement DatabaseRemainingCount { get; internal set; }
			/// <summary>
			/// Static member info
			/// </summary>
			public static SellenorRFLSchemaElement ErrorCount { get; internal set; }
			/// <summary>
			/// Static member info
			/// </summary>
			public static SellenorRFLSchemaElement IsManualScan { get; internal set; }
			/// <summary>
			/// Static member info
			/// </summary>
			public static SellenorRFLSchemaElement JobID { get; internal set; }
			/// <summary>
			/// Static member info
			/// </summary>
			public static SellenorRFLSchemaElement JobName { get; internal set; }
			/// <summary>
			/// Static member info
			/// </summary>
			public static SellenorRFLSchemaElement ScanDuration { get; internal set; }
			/// <summary>
			/// Static member info
			/// </summary>
			public static SellenorRFLSchemaElement ScanEndTime { get; internal set; }
			/// <summary>
			/// Static member info
			/// </summary>
			public static SellenorRFLSchemaElement ScanStartTime { get; internal set; }
			/// <summary>
			/// Static member info
			/// </summary>
			public static SellenorRFLSchemaElement ScanStopForced { get; internal set; }
			/// <summary>
			/// Static member info
			/// </summary>
			public static SellenorRFLSchemaElement ScannerHash { get; internal set; }
			/// <summary>
			/// Static member info
			/// </summary>
			public static SellenorRFLSchemaElement ScannerTag { get; internal set; }

			/// <summary>
			/// Static member info
			/// </summary>
			public static SellenorRFLSchemaElement Configuration { get; internal set; }
			/// <summary>
			/// Static member info
			/// </summary>
			public static SellenorRFLSchemaElement Engines { get; internal set; }
			/// <summary>
			/// Static member info
			/// </summary>
			public static SellenorRFLSchemaElement Servers { get; internal set; }
		}
	}
}
