/*
 * A persisted entity for a file system location: it holds scalar settings and the links to other
 * entities, and it describes both to a shared schema. InitSchema builds one static schema in two
 * steps. It first creates the bare schema object. On the first call with ignoreInitialization
 * false it fills in the parent schema, the scalar elements and the relation elements. Scalar
 * setters, and the setters for the two locally stored database links, report the old and new value
 * to SetChanged through the MemberSchema elements. Those elements are assigned only by that full
 * step. The other relations keep no field here: each access queries the related class by its
 * back-reference to this ObjectID.
 */
using MelvoRa.Gemini;
using System.Collections.Generic;
using System.Diagnostics;

namespace TC
{
	public class FileSystemLocation : LocationBase
	{
		#region Private/protected member variables
		
	/// <summary>
	/// Backing fields for the properties, hidden from the debugger. The two m_ref fields hold the
	/// object IDs of the linked DBConnection records rather than the objects; both start at 0 in
	/// the default constructor.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool m_blnAddProcessingHistory;	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_lngBodyExcerptSize;	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool m_blnHasSummaries;	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool m_blnMissionCritical;	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string m_wstrPath;	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool m_blnSkipReportDetails;	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool m_blnUseSqlite;	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_refExternalDB;	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_refMailDataDB;		
		#endregion
		/// <summary>
		/// One schema shared by every instance of the class. It stays null until InitSchema runs
		/// for the first time.
		/// </summary>
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// With ignoreInitialization true, only the bare schema object is created, with no members.
		/// With false, members are also registered, and only the first time, because the Complete
		/// flag guards that step.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// CreateRFL is handed to the schema as its factory, so the schema can build new
				// default instances of this class.
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "lofs", "FileSystemLocation", "urn:schemas:group-ag:content-classes:filesystemlocation", "FileSystemLocation", typeof(FileSystemLocation).Namespace);
			}
			if (!ignoreInitialization)
			{
				if (!_schema.Complete)
				{
					// The parent is the base class schema fetched with full initialization, so
					// inherited members are in place before this class adds its own.
					_schema.Parent = LocationBase.GetRFLClassSchema(false);
					_schema.Tags["classkey"] = "lofs";
					FileSystemLocation.MemberSchema.AddProcessingHistory = _schema.AddSchemaElement(typeof(bool), "AddProcessingHistory", 0);
					FileSystemLocation.MemberSchema.BodyExcerptSize = _schema.AddSchemaElement(typeof(long), "BodyExcerptSize", 0);
					// HasSummaries is the only element registered with 1 instead of 0 as the last
					// argument, and it alone carries the "runtime" stereotype tag.
					FileSystemLocation.MemberSchema.HasSummaries = _schema.AddSchemaElement(typeof(bool), "HasSummaries", 1);
					FileSystemLocation.MemberSchema.HasSummaries.Tags["stereotype"] = "runtime";
					FileSystemLocation.MemberSchema.MissionCritical = _schema.AddSchemaElement(typeof(bool), "MissionCritical", 0);
					FileSystemLocation.MemberSchema.Path = _schema.AddSchemaElement(typeof(string), "Path", 0);
					FileSystemLocation.MemberSchema.SkipReportDetails = _schema.AddSchemaElement(typeof(bool), "SkipReportDetails", 0);
					FileSystemLocation.MemberSchema.UseSqlite = _schema.AddSchemaElement(typeof(bool), "UseSqlite", 0);
					// A pure relation element has no field in this class: the link is the
					// "Location" member on BridgeConfiguration, which is the member the
					// BridgeConfiguration getter queries. Related schemas are fetched with true,
					// the same flag that here skips member registration.
					FileSystemLocation.MemberSchema.BridgeConfiguration = _schema.AddPureRelationElement("BridgeConfiguration", TC.BridgeConfiguration.GetRFLClassSchema(true), "Location", string.Empty);
					FileSystemLocation.MemberSchema.BridgeConfiguration.Tags["gemini::reftype"] = "single";
					FileSystemLocation.MemberSchema.BridgeConfiguration.Tags["gemini::reversereftype"] = "single";
					FileSystemLocation.MemberSchema.Classificator = _schema.AddPureRelationElement("Classificator", ClassificatorLocation.GetRFLClassSchema(true), "Location", string.Empty);
					FileSystemLocation.MemberSchema.Classificator.Tags["gemini::reftype"] = "single";
					FileSystemLocation.MemberSchema.Classificator.Tags["gemini::reversereftype"] = "single";
					// Domain and Server both point at a member named BadmailLocation on their
					// classes. RelayDomain and Tenant both point at RelayQueue.
					FileSystemLocation.MemberSchema.Domain = _schema.AddPureRelationElement("Domain", TC.ToolDomain.GetRFLClassSchema(true), "BadmailLocation", string.Empty);
					FileSystemLocation.MemberSchema.Domain.Tags["gemini::reftype"] = "single";
					FileSystemLocation.MemberSchema.Domain.Tags["gemini::reversereftype"] = "single";
					// ExternalDB is stored here under ExternalDB_RefID, with "Locations" as the
					// reverse name on DBConnection. It is the only relation tagged as an
					// aggregate.
					FileSystemLocation.MemberSchema.ExternalDB = _schema.AddRelationSchemaElement(typeof(DBConnection), "ExternalDB_RefID", TC.DBConnection.GetRFLClassSchema(true), "Locations");
					FileSystemLocation.MemberSchema.ExternalDB.Tags["aggregate"] = "aggregate";
					FileSystemLocation.MemberSchema.ExternalDB.Tags["gemini::reftype"] = "single";
					FileSystemLocation.MemberSchema.ExternalDB.Tags["gemini::reversereftype"] = "multi";
					FileSystemLocation.MemberSchema.LocationSummaries = _schema.AddPureRelationElement("LocationSummaries", LocationSummary.GetRFLClassSchema(true), "Location", string.Empty);
					FileSystemLocation.MemberSchema.LocationSummaries.Tags["gemini::reftype"] = "multi";
					FileSystemLocation.MemberSchema.LocationSummaries.Tags["gemini::reversereftype"] = "single";
					// MailDataDB uses its own reverse name, "MailDataLocations", so that it stays
					// apart from ExternalDB even though both target DBConnection. The name is
					// repeated in the oppositereferencename tag.
					FileSystemLocation.MemberSchema.MailDataDB = _schema.AddRelationSchemaElement(typeof(DBConnection), "MailDataDB_RefID", TC.DBConnection.GetRFLClassSchema(true), "MailDataLocations");
					FileSystemLocation.MemberSchema.MailDataDB.Tags["oppositereferencename"] = "MailDataLocations";
					FileSystemLocation.MemberSchema.MailDataDB.Tags["gemini::reftype"] = "single";
					FileSystemLocation.MemberSchema.MailDataDB.Tags["gemini::reversereftype"] = "multi";
					FileSystemLocation.MemberSchema.RelayDomain = _schema.AddPureRelationElement("RelayDomain", ToolDomain.GetRFLClassSchema(true), "RelayQueue", string.Empty);
					FileSystemLocation.MemberSchema.RelayDomain.Tags["gemini::generated"] = "true";
					FileSystemLocation.MemberSchema.RelayDomain.Tags["gemini::reftype"] = "single";
					FileSystemLocation.MemberSchema.RelayDomain.Tags["gemini::reversereftype"] = "single";
					FileSystemLocation.MemberSchema.Server = _schema.AddPureRelationElement("Server", ToolServer.GetRFLClassSchema(true), "BadmailLocation", string.Empty);
					FileSystemLocation.MemberSchema.Server.Tags["gemini::reftype"] = "single";
					FileSystemLocation.MemberSchema.Server.Tags["gemini::reversereftype"] = "single";
					FileSystemLocation.MemberSchema.Tenant = _schema.AddPureRelationElement("Tenant", TC.TenantProvisioned.GetRFLClassSchema(true), "RelayQueue", string.Empty);
					FileSystemLocation.MemberSchema.Tenant.Tags["gemini::generated"] = "true";
					FileSystemLocation.MemberSchema.Tenant.Tags["gemini::reftype"] = "multi";
					FileSystemLocation.MemberSchema.Tenant.Tags["gemini::reversereftype"] = "single";
					// Complete is set only after every element is registered, so later calls with
					// false skip this block.
					_schema.Complete = true;
				}
			}
		}
		#region Properties AddProcessingHistory BodyExcerptSize HasSummaries MissionCritical Path SkipReportDetails UseSqlite

		public bool AddProcessingHistory
		{
			#region Getter
			get
			{
				// property code
				return m_blnAddProcessingHistory;
			}
			#endregion
			#region Setter
			set
			{
				// SetChanged gets the old value before the field is overwritten. Reversing these
				// two lines would hand it the new value twice.
				SetChanged(MemberSchema.AddProcessingHistory, m_blnAddProcessingHistory, value);
				m_blnAddProcessingHistory = value;
			}
			#endregion
		}
		
		public long BodyExcerptSize
		{
			#region Getter
			get
			{
				// property code
				return m_lngBodyExcerptSize;
			}
			#endregion
			#region Setter
			set
			{
				// Same change-tracking pattern. The default constructor leaves this value at 256.
				SetChanged(MemberSchema.BodyExcerptSize, m_lngBodyExcerptSize, value);
				m_lngBodyExcerptSize = value;
			}
			#endregion
		}
		
		public bool HasSummaries
		{
			#region Getter
			get
			{
				// property code
				return m_blnHasSummaries;
			}
			#endregion
			#region Setter
			set
			{
				// HasSummaries goes through the same change tracking despite its runtime
				// stereotype in the schema.
				SetChanged(MemberSchema.HasSummaries, m_blnHasSummaries, value);
				m_blnHasSummaries = value;
			}
			#endregion
		}
		
		public bool MissionCritical
		{
			#region Getter
			get
			{
				// property code
				return m_blnMissionCritical;
			}
			#endregion
			#region Setter
			set
			{
				SetChanged(MemberSchema.MissionCritical, m_blnMissionCritical, value);
				m_blnMissionCritical = value;
			}
			#endregion
		}
		
		public string Path
		{
			#region Getter
			get
			{
				// property code
				return m_wstrPath;
			}
			#endregion
			#region Setter
			set
			{
				// Path starts as an empty string, not null. Assigning null is passed through to
				// SetChanged and stored as given.
				SetChanged(MemberSchema.Path, m_wstrPath, value);
				m_wstrPath = value;
			}
			#endregion
		}
		
		public bool SkipReportDetails
		{
			#region Getter
			get
			{
				// property code
				return m_blnSkipReportDetails;
			}
			#endregion
			#region Setter
			set
			{
				SetChanged(MemberSchema.SkipReportDetails, m_blnSkipReportDetails, value);
				m_blnSkipReportDetails = value;
			}
			#endregion
		}
		
		public bool UseSqlite
		{
			#region Getter
			get
			{
				// property code
				return m_blnUseSqlite;
			}
			#endregion
			#region Setter
			set
			{
				SetChanged(MemberSchema.UseSqlite, m_blnUseSqlite, value);
				m_blnUseSqlite = value;
			}
			#endregion
		}


		#endregion
		// Relationship BridgeConfiguration
		// (Association to BridgeConfiguration)
		#region Relationship BridgeConfiguration
  
		#region Forwards methods for 'class FileSystemLocation' 
		public TC.BridgeConfiguration BridgeConfiguration
		{
			#region Getter
			get
			{
				// No reference is cached. Each read looks up the BridgeConfiguration whose
				// Location member equals this ObjectID, so the result reflects the other side's
				// current state.
				return Contexts.GetInstanceFrom<BridgeConfiguration>(DBContext, TC.BridgeConfiguration.MemberSchema.Location, ObjectID);
			}
			#endregion
			#region Setter
			set
			{
				// Setter for single relation.

            
      
			BridgeConfiguration others = BridgeConfiguration;  
			// Switching partners detaches the old one first. Example: with A linked, setting B
			// clears A.Location and then sets B.Location to this. Assigning the current partner
			// skips the clearing but sets its Location again.
			if (others != value)
			{
				if (others != null)
				{
					others.Location = null;
				}
			}
			// Setting null only detaches the old partner; nothing is linked in its place.
			if (value != null)
			{
				// Assigning self and the other one (bidirectional)
				value.Location = this; 
			}
   
			}
			#endregion
		}
		#endregion

		#endregion

		// Relationship Classificator
		// (Association to ClassificatorLocation)
		#region Relationship Classificator
  
		#region Forwards methods for 'class FileSystemLocation' 
		public TC.ClassificatorLocation Classificator
		{
			#region Getter
			get
			{
				// Same lookup as BridgeConfiguration, using ClassificatorLocation's Location
				// member.
				return Contexts.GetInstanceFrom<ClassificatorLocation>(DBContext, ClassificatorLocation.MemberSchema.Location, ObjectID);
			}
			#endregion
			#region Setter
			set
			{
				// Setter for single relation.

            
      
			ClassificatorLocation others = Classificator;  
			if (others != value)
			{
				if (others != null)
				{
					// The old classifier loses its Location before the new one gets it.
					others.Location = null;
				}
			}
			if (value != null)
			{
				// Assigning self and the other one (bidirectional)
				value.Location = this; 
			}
   
			}
			#endregion
		}
		#endregion

		#endregion

		// Relationship Domain
		// (Association to ToolDomain)
		#region Relationship Domain
  
		#region Forwards methods for 'class FileSystemLocation' 
		public TC.ToolDomain Domain
		{
			#region Getter
			get
			{
				// Domain is found by the ToolDomain whose BadmailLocation holds this ObjectID.
				return Contexts.GetInstanceFrom<ToolDomain>(DBContext, ToolDomain.MemberSchema.BadmailLocation, ObjectID);
			}
			#endregion
			#region Setter
			set
			{
				// Setter for single relation.

            
      
			ToolDomain others = Domain;  
			if (others != value)
			{
				if (others != null)
				{
					// Clearing BadmailLocation on the old domain releases it before the new value
					// is linked.
					others.BadmailLocation = null;
				}
			}
			if (value != null)
			{
				// Assigning self and the other one (bidirectional)
				value.BadmailLocation = this; 
			}
   
			}
			#endregion
		}
		#endregion

		#endregion

		// Relationship ExternalDB
		// (Association to DBConnection)
		#region Relationship ExternalDB
  
		#region Forwards methods for 'class FileSystemLocation' 
		public TC.DBConnection ExternalDB
		{
			#region Getter
			get
			{
				// This link is stored locally as an ID and resolved on each read through
				// GetInstance.
				return Contexts.GetInstance<DBConnection>(DBContext, m_refExternalDB);
			}
			#endregion
			#region Setter
			set
			{
				// Setter for single relation.

            
      
			long blnIgnoreOperation = Contexts.GetObjectID(value); 
			// The object is reduced to its object ID before change tracking. The local variable
			// holds that ID despite its name.
			SetChanged(MemberSchema.ExternalDB, m_refExternalDB, blnIgnoreOperation);
			m_refExternalDB = blnIgnoreOperation;
    
			}
			#endregion
		}
		#endregion

		#region Forwards methods for 'class FileSystemLocation' on ID of ExternalDB 'Long Integer'
		/// <summary>
		/// Raw access to the same stored ID. Both this setter and ExternalDB's report to
		/// MemberSchema.ExternalDB, so either path marks the same element changed.
		/// </summary>
		public long ExternalDB_RefID {
			#region Getter
			get
			{
				return m_refExternalDB;
			}
			#endregion
			#region Setter
			set
			{

				SetChanged(MemberSchema.ExternalDB, m_refExternalDB, value);
				
				m_refExternalDB = value;
			}
			#endregion
		}
		#endregion

		#endregion

		// Relationship LocationSummaries
		// (Aggregation to LocationSummary)
		#region Relationship LocationSummaries
  
		#region Forwards methods for 'class FileSystemLocation' 
		public SellenorDBCollection<LocationSummary> LocationSummaries {
			get {
				// Builds the collection by querying LocationSummary records whose Location equals
				// this ObjectID.
				return Contexts.GetInstances<LocationSummary>(DBContext, LocationSummary.MemberSchema.Location, ObjectID);
			}
			// Set mode passes the whole collection for this location to MaintainInstances under
			// the Location back-reference. The Add and Remove methods below use the same call with
			// the other modes.
			set {
				Contexts.MaintainInstances<LocationSummary>(DBContext, value, LocationSummary.GetRFLClassSchema(true), LocationSummary.MemberSchema.Location, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}
		public void LocationSummariesAdd(SellenorDBCollection<LocationSummary> others)
		{
			// The schema is fetched with true, so adding summaries does not trigger member
			// registration for LocationSummary.
			Contexts.MaintainInstances<LocationSummary>(DBContext, others, LocationSummary.GetRFLClassSchema(true), LocationSummary.MemberSchema.Location, ObjectID, Contexts.MaintenanceMode.Add);
		}
		public void LocationSummariesRemove(SellenorDBCollection<LocationSummary> others)
		{
			Contexts.MaintainInstances<LocationSummary>(DBContext, others, LocationSummary.GetRFLClassSchema(true), LocationSummary.MemberSchema.Location, ObjectID, Contexts.MaintenanceMode.Remove);
		}
		#endregion

		#endregion

		// Relationship MailDataDB
		// (Association to DBConnection)
		#region Relationship MailDataDB
  
		#region Forwards methods for 'class FileSystemLocation' 
		public TC.DBConnection MailDataDB
		{
			#region Getter
			get
			{
				// Resolved from the stored ID each time, like ExternalDB.
				return Contexts.GetInstance<DBConnection>(DBContext, m_refMailDataDB);
			}
			#endregion
			#region Setter
			set
			{
				// Setter for single relation.

            
      
			long blnIgnoreOperation = Contexts.GetObjectID(value); 
			// The stored ID comes from GetObjectID on the assigned object, then goes through
			// change tracking under MailDataDB.
			SetChanged(MemberSchema.MailDataDB, m_refMailDataDB, blnIgnoreOperation);
			m_refMailDataDB = blnIgnoreOperation;
    
			}
			#endregion
		}
		#endregion

		#region Forwards methods for 'class FileSystemLocation' on ID of MailDataDB 'Long Integer'
		/// <summary>
		/// Raw ID access, sharing the MailDataDB schema element with the object-typed property.
		/// </summary>
		public long MailDataDB_RefID {
			#region Getter
			get
			{
				return m_refMailDataDB;
			}
			#endregion
			#region Setter
			set
			{

				SetChanged(MemberSchema.MailDataDB, m_refMailDataDB, value);
				
				m_refMailDataDB = value;
			}
			#endregion
		}
		#endregion

		#endregion

		// Relationship RelayDomain
		// (Composition to ToolDomain)
		#region Relationship RelayDomain
  
		#region Forwards methods for 'class FileSystemLocation' 
		public TC.ToolDomain RelayDomain
		{
			#region Getter
			get
			{
				// RelayDomain reads the ToolDomain's RelayQueue member, not BadmailLocation, so
				// one ToolDomain can link to two different locations through Domain and
				// RelayDomain.
				return Contexts.GetInstanceFrom<ToolDomain>(DBContext, ToolDomain.MemberSchema.RelayQueue, ObjectID);
			}
			#endregion
			#region Setter
			set
			{
				// Setter for single relation.

            
      
			ToolDomain others = RelayDomain;  
			if (others != value)
			{
				if (others != null)
				{
					// The previous relay domain has its RelayQueue cleared before the new value is
					// linked.
					others.RelayQueue = null;
				}
			}
			if (value != null)
			{
				// Assigning self and the other one (bidirectional)
				value.RelayQueue = this; 
			}
   
			}
			#endregion
		}
		#endregion

		#endregion

		// Relationship Server
		// (Association to ToolServer)
		#region Relationship Server
  
		#region Forwards methods for 'class FileSystemLocation' 
		public TC.ToolServer Server
		{
			#region Getter
			get
			{
				// The server is found through ToolServer's BadmailLocation member, which matches
				// this ObjectID.
				return Contexts.GetInstanceFrom<ToolServer>(DBContext, ToolServer.MemberSchema.BadmailLocation, ObjectID);
			}
			#endregion
			#region Setter
			set
			{
				// Setter for single relation.

            
      
			ToolServer others = Server;  
			if (others != value)
			{
				if (others != null)
				{
					// Detaches the old server so that its BadmailLocation no longer refers here.
					others.BadmailLocation = null;
				}
			}
			if (value != null)
			{
				// Assigning self and the other one (bidirectional)
				value.BadmailLocation = this; 
			}
   
			}
			#endregion
		}
		#endregion

		#endregion

		// Relationship Tenant
		// (Composition to TenantProvisioned)
		#region Relationship Tenant
  
		#region Forwards methods for 'class FileSystemLocation' 
		public SellenorDBCollection<TenantProvisioned> Tenant {
			get {
				// Tenant is a collection queried through TenantProvisioned's RelayQueue member,
				// the same back-reference name RelayDomain uses on ToolDomain.
				return Contexts.GetInstances<TenantProvisioned>(DBContext, TenantProvisioned.MemberSchema.RelayQueue, ObjectID);
			}
			set {
				// Set mode passes the whole tenant collection to MaintainInstances under the
				// RelayQueue back-reference.
				Contexts.MaintainInstances<TenantProvisioned>(DBContext, value, TenantProvisioned.GetRFLClassSchema(true), TenantProvisioned.MemberSchema.RelayQueue, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}
		public void TenantAdd(SellenorDBCollection<TenantProvisioned> others)
		{
			// Add mode with the same back-reference and schema as the setter.
			Contexts.MaintainInstances<TenantProvisioned>(DBContext, others, TenantProvisioned.GetRFLClassSchema(true), TenantProvisioned.MemberSchema.RelayQueue, ObjectID, Contexts.MaintenanceMode.Add);
		}
		public void TenantRemove(SellenorDBCollection<TenantProvisioned> others)
		{
			// Remove mode; it uses the same arguments as TenantAdd apart from the mode.
			Contexts.MaintainInstances<TenantProvisioned>(DBContext, others, TenantProvisioned.GetRFLClassSchema(true), TenantProvisioned.MemberSchema.RelayQueue, ObjectID, Contexts.MaintenanceMode.Remove);
		}
		#endregion

		#endregion

	/// <summary>
	/// Several fields are assigned twice. The final state is: flags false, BodyExcerptSize 256,
	/// Path empty, and both reference IDs 0.
	/// </summary>
	public FileSystemLocation() : base()
	{
		m_blnAddProcessingHistory = false;
		m_lngBodyExcerptSize = 0;
		m_blnHasSummaries = false;
		m_blnMissionCritical = false;
		m_wstrPath = "";
		m_blnSkipReportDetails = false;
		m_blnUseSqlite = false;
		m_refExternalDB = 0;
		m_refMailDataDB = 0;
		m_blnAddProcessingHistory = false;
		m_lngBodyExcerptSize = 256;
		m_blnMissionCritical = false;
		m_blnSkipReportDetails = false;
	}
	/// <summary>
	/// Copies the seven scalar fields only. m_refExternalDB and m_refMailDataDB are not copied, so
	/// a copy starts with both IDs at 0. Relations found by back-reference are resolved from the
	/// copy's own ObjectID.
	/// </summary>
	public FileSystemLocation(FileSystemLocation other) : base((LocationBase)other)
	{
		m_blnAddProcessingHistory = other.m_blnAddProcessingHistory;
		m_lngBodyExcerptSize = other.m_lngBodyExcerptSize;
		m_blnHasSummaries = other.m_blnHasSummaries;
		m_blnMissionCritical = other.m_blnMissionCritical;
		m_wstrPath = other.m_wstrPath;
		m_blnSkipReportDetails = other.m_blnSkipReportDetails;
		m_blnUseSqlite = other.m_blnUseSqlite;
	}
	/// <summary>
	/// Static handles to the schema elements, used by the setters and by other classes' lookups.
	/// Each is null until InitSchema runs with false, and only this assembly can assign them.
	/// </summary>
	public class MemberSchema : LocationBase.MemberSchema
	{
	
		#region 'Properties'
		public static SellenorRFLSchemaElement AddProcessingHistory { get; internal set; }
		public static SellenorRFLSchemaElement BodyExcerptSize { get; internal set; }
		public static SellenorRFLSchemaElement HasSummaries { get; internal set; }
		public static SellenorRFLSchemaElement MissionCritical { get; internal set; }
		public static SellenorRFLSchemaElement Path { get; internal set; }
		public static SellenorRFLSchemaElement SkipReportDetails { get; internal set; }
		public static SellenorRFLSchemaElement UseSqlite { get; internal set; }
		#endregion
		#region 'Relationships'
		public static SellenorRFLSchemaElement BridgeConfiguration { get; internal set; }
		public static SellenorRFLSchemaElement Classificator { get; internal set; }
		public static SellenorRFLSchemaElement Domain { get; internal set; }
		public static SellenorRFLSchemaElement ExternalDB { get; internal set; }
		public static SellenorRFLSchemaElement LocationSummaries { get; internal set; }
		public static SellenorRFLSchemaElement MailDataDB { get; internal set; }
		public static SellenorRFLSchemaElement RelayDomain { get; internal set; }
		public static SellenorRFLSchemaElement Server { get; internal set; }
		public static SellenorRFLSchemaElement Tenant { get; internal set; }
		#endregion
	}

		public static SellenorRFLSchema ClassSchema
		{
			// Reading ClassSchema runs the full initialization.
			get { return GetRFLClassSchema(false); }
		}
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // Creation and member registration both happen here before the shared schema is
            // returned.
            InitSchema(ignoreInitialization);
            return _schema;
        }
        public override SellenorRFLSchema Schema
        {
            get
            {
                // Returns the static field as it stands, without calling InitSchema.
                return _schema;
            }
        }
		public new FileSystemLocation Clone()
		{
			// Goes through CloneRFL, so cloning uses the copy constructor; `new` hides the base
			// Clone with a typed result.
			return (FileSystemLocation) this.CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new FileSystemLocation(this);
		}
		private static SellenorReflection CreateRFL()
		{
			// The factory given to the schema. It uses the default constructor, so new instances
			// start with its defaults.
			return new FileSystemLocation();
		}
	}
}
