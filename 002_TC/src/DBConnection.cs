/*
 * Describes a persisted database connection entity: scalar settings such as server, database,
 * user, password, type code and command timeout, plus links to other entities. A static schema,
 * built lazily by InitSchema, records each member's type, name and tags. Every scalar setter
 * reports the old and new value to SetChanged against that member's schema element before storing.
 * Only the admin server link keeps an ID in this object; each other link has no field here and is
 * found by querying the related class for instances whose back-reference member equals this
 * object's ObjectID. The MemberSchema handles stay null until a call with ignoreInitialization
 * false has populated the schema.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// Its schema takes SellenorDBEntityTC's schema as parent during population, so inherited
	/// members come from there.
	/// </summary>
	public class DBConnection : SellenorDBEntityTC
	{
		#region Schema
		/// <summary>
		/// Holds one static handle per persisted member, assigned only inside InitSchema; `new`
		/// hides the parent's nested class of the same name, and these handles are what the setters
		/// pass to SetChanged.
		/// </summary>
		new public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			/// <summary>
			/// The thirteen handles from here through User are scalar members added with
			/// AddSchemaElement; the group after the blank line are relations.
			/// </summary>
			public static SellenorRFLSchemaElement ADOCommandTimeout { get; internal set; }
			public static SellenorRFLSchemaElement ADOString { get; internal set; }
			public static SellenorRFLSchemaElement Comment { get; internal set; }
			public static SellenorRFLSchemaElement DBType { get; internal set; }
			public static SellenorRFLSchemaElement Database { get; internal set; }
			public static SellenorRFLSchemaElement DisplayName { get; internal set; }
			public static SellenorRFLSchemaElement IsTemplate { get; internal set; }
			public static SellenorRFLSchemaElement Password { get; internal set; }
			public static SellenorRFLSchemaElement Server { get; internal set; }
			public static SellenorRFLSchemaElement Sever { get; internal set; }
			public static SellenorRFLSchemaElement UseDynamicDatabase { get; internal set; }
			public static SellenorRFLSchemaElement UseDynamicServer { get; internal set; }
			public static SellenorRFLSchemaElement User { get; internal set; }

			/// <summary>
			/// AdminServer is the one relation backed by a stored ID in this class; the others are
			/// pure relations whose link value lives on the other class.
			/// </summary>
			public static SellenorRFLSchemaElement AdminServer { get; internal set; }
			public static SellenorRFLSchemaElement ClerkDomain { get; internal set; }
			public static SellenorRFLSchemaElement Collector { get; internal set; }
			public static SellenorRFLSchemaElement DLPCollectConfigs { get; internal set; }
			public static SellenorRFLSchemaElement DsDatabase { get; internal set; }
			public static SellenorRFLSchemaElement GlobalSummary { get; internal set; }
			public static SellenorRFLSchemaElement LicensingDomain { get; internal set; }
			public static SellenorRFLSchemaElement Locations { get; internal set; }
			public static SellenorRFLSchemaElement MailDataLocations { get; internal set; }
			public static SellenorRFLSchemaElement PasswordManagementConfigs { get; internal set; }
			public static SellenorRFLSchemaElement StatisticsDomain { get; internal set; }
			public static SellenorRFLSchemaElement Tenant { get; internal set; }
			public static SellenorRFLSchemaElement WhitelistDomain { get; internal set; }
		}
		/// <summary>
		/// Shared by every instance through the Schema property; null until the first InitSchema
		/// call.
		/// </summary>
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// Works in two phases: the schema object is created on any call, but members are added
		/// only when ignoreInitialization is false and Complete is not yet set. Related classes are
		/// fetched here with true, which returns their schema object without forcing their
		/// population. Example: GetRFLClassSchema(true) first creates only; a later ClassSchema
		/// read populates and sets Complete; calls after that change nothing.
		/// </summary>
		static private void InitSchema(bool ignoreInitialization)
		{
			// CreateRFL is handed over as the factory, so instances built from this schema come
			// from the parameterless constructor.
			if (_schema == null)
			{
				// Create the schema.
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "dbcon", "DBConnection", "urn:schemas:group-ag:content-classes:dbconnection", "DBConnection", typeof(DBConnection).Namespace);
			}

			// Complete is set only at the end of this block, which keeps the members from being
			// added twice.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Inherit from our parent class, as appropriate.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

				// Assign tags to the class.
				_schema.Tags["classkey"] = "dbcon";
				_schema.Tags["language"] = "lss";

				// Create the members that will belong to this schema, and associate
				// them with it.
				MemberSchema.ADOCommandTimeout = _schema.AddSchemaElement(typeof(long), "ADOCommandTimeout", 0);
				MemberSchema.ADOString = _schema.AddSchemaElement(typeof(string), "ADOString", 0);
				MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment", 0);
				MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
				MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";
				// DBType is stored as a long; its enumtypename tag names the enum its numbers
				// belong to.
				MemberSchema.DBType = _schema.AddSchemaElement(typeof(long), "DBType", 0);
				MemberSchema.DBType.Tags["gemini::enumtypename"] = "DatabaseType";
				MemberSchema.Database = _schema.AddSchemaElement(typeof(string), "Database", 0);
				MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);
				MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
				MemberSchema.IsTemplate = _schema.AddSchemaElement(typeof(bool), "IsTemplate", 0);
				MemberSchema.Password = _schema.AddSchemaElement(typeof(string), "Password", 0);
				MemberSchema.Password.Tags["DBEncrypt"] = "true";
				MemberSchema.Server = _schema.AddSchemaElement(typeof(string), "Server", 0);
				// The deprecated tag text matches the Obsolete attribute on the Sever property;
				// the member is still registered and persisted like the others.
				MemberSchema.Sever = _schema.AddSchemaElement(typeof(string), "Sever", 0);
				MemberSchema.Sever.Tags["deprecated"] = "Version 14.0; UNUSED";
				MemberSchema.UseDynamicDatabase = _schema.AddSchemaElement(typeof(bool), "UseDynamicDatabase", 0);
				MemberSchema.UseDynamicServer = _schema.AddSchemaElement(typeof(bool), "UseDynamicServer", 0);
				MemberSchema.User = _schema.AddSchemaElement(typeof(string), "User", 0);
				// Adds a stored column named AdminServer_RefID that points at a ToolServer, with
				// AdministeredDBs as the member on the ToolServer side; single here and multi in
				// reverse means one ToolServer can be linked from many DBConnections.
				MemberSchema.AdminServer = _schema.AddRelationSchemaElement(typeof(ToolServer), "AdminServer_RefID", ToolServer.GetRFLClassSchema(true /* ignore initialization */), "AdministeredDBs");
				MemberSchema.AdminServer.Tags["aggregate"] = "aggregate";
				MemberSchema.AdminServer.Tags["gemini::reftype"] = "single";
				MemberSchema.AdminServer.Tags["gemini::reversereftype"] = "multi";
				// For pure relations the third argument names the member on the target class that
				// holds the link, the same member the matching property below queries, here
				// ToolDomain.MemberSchema.ClerkConfiguration for ClerkDomain.
				MemberSchema.ClerkDomain = _schema.AddPureRelationElement("ClerkDomain", ToolDomain.GetRFLClassSchema(true /* ignore initialization */), "ClerkConfiguration", "");
				MemberSchema.ClerkDomain.Tags["gemini::generated"] = "true";
				MemberSchema.ClerkDomain.Tags["gemini::reftype"] = "single";
				MemberSchema.ClerkDomain.Tags["gemini::reversereftype"] = "single";
				// Multi here and single in reverse: many CollectorInfoBase instances can point at
				// one DBConnection through their Database member.
				MemberSchema.Collector = _schema.AddPureRelationElement("Collector", CollectorInfoBase.GetRFLClassSchema(true /* ignore initialization */), "Database", "");
				MemberSchema.Collector.Tags["gemini::reftype"] = "multi";
				MemberSchema.Collector.Tags["gemini::reversereftype"] = "single";
				MemberSchema.DLPCollectConfigs = _schema.AddPureRelationElement("DLPCollectConfigs", DLPCollectConfig.GetRFLClassSchema(true /* ignore initialization */), "Database", "");
				MemberSchema.DLPCollectConfigs.Tags["gemini::generated"] = "true";
				MemberSchema.DLPCollectConfigs.Tags["gemini::reftype"] = "multi";
				MemberSchema.DLPCollectConfigs.Tags["gemini::reversereftype"] = "single";
				MemberSchema.DsDatabase = _schema.AddPureRelationElement("DsDatabase", TrailerDataSource.GetRFLClassSchema(true /* ignore initialization */), "Database", "");
				MemberSchema.DsDatabase.Tags["gemini::generated"] = "true";
				MemberSchema.DsDatabase.Tags["gemini::reftype"] = "multi";
				MemberSchema.DsDatabase.Tags["gemini::reversereftype"] = "single";
				// Qualified with TC because, inside MemberSchema, the bare name GlobalSummary is
				// this nested class's SellenorRFLSchemaElement property, not the GlobalSummary
				// class.
				MemberSchema.GlobalSummary = _schema.AddPureRelationElement("GlobalSummary", TC.GlobalSummary.GetRFLClassSchema(true /* ignore initialization */), "ComputeTokenDB", "");
				MemberSchema.GlobalSummary.Tags["gemini::generated"] = "true";
				MemberSchema.GlobalSummary.Tags["gemini::reftype"] = "single";
				MemberSchema.GlobalSummary.Tags["gemini::reversereftype"] = "single";
				MemberSchema.LicensingDomain = _schema.AddPureRelationElement("LicensingDomain", ToolDomain.GetRFLClassSchema(true /* ignore initialization */), "Licensing", "");
				MemberSchema.LicensingDomain.Tags["gemini::generated"] = "true";
				MemberSchema.LicensingDomain.Tags["gemini::reftype"] = "single";
				MemberSchema.LicensingDomain.Tags["gemini::reversereftype"] = "single";
				// Locations and MailDataLocations both target FileSystemLocation but through
				// different members, ExternalDB and MailDataDB, so a location is linked to a
				// connection in one role or the other.
				MemberSchema.Locations = _schema.AddPureRelationElement("Locations", FileSystemLocation.GetRFLClassSchema(true /* ignore initialization */), "ExternalDB", "");
				MemberSchema.Locations.Tags["gemini::reftype"] = "multi";
				MemberSchema.Locations.Tags["gemini::reversereftype"] = "single";
				MemberSchema.MailDataLocations = _schema.AddPureRelationElement("MailDataLocations", FileSystemLocation.GetRFLClassSchema(true /* ignore initialization */), "MailDataDB", "");
				MemberSchema.MailDataLocations.Tags["gemini::generated"] = "true";
				MemberSchema.MailDataLocations.Tags["gemini::reftype"] = "multi";
				MemberSchema.MailDataLocations.Tags["gemini::reversereftype"] = "single";
				MemberSchema.PasswordManagementConfigs = _schema.AddPureRelationElement("PasswordManagementConfigs", PwdMgmt.GetRFLClassSchema(true /* ignore initialization */), "Database", "");
				MemberSchema.PasswordManagementConfigs.Tags["gemini::generated"] = "true";
				MemberSchema.PasswordManagementConfigs.Tags["gemini::reftype"] = "multi";
				MemberSchema.PasswordManagementConfigs.Tags["gemini::reversereftype"] = "single";
				MemberSchema.StatisticsDomain = _schema.AddPureRelationElement("StatisticsDomain", ToolDomain.GetRFLClassSchema(true /* ignore initialization */), "StatisticsDB", "");
				MemberSchema.StatisticsDomain.Tags["gemini::generated"] = "true";
				MemberSchema.StatisticsDomain.Tags["gemini::reftype"] = "single";
				MemberSchema.StatisticsDomain.Tags["gemini::reversereftype"] = "single";
				MemberSchema.Tenant = _schema.AddPureRelationElement("Tenant", TenantProvisioned.GetRFLClassSchema(true /* ignore initialization */), "Database", "");
				MemberSchema.Tenant.Tags["gemini::generated"] = "true";
				MemberSchema.Tenant.Tags["gemini::reftype"] = "single";
				MemberSchema.Tenant.Tags["gemini::reversereftype"] = "single";
				MemberSchema.WhitelistDomain = _schema.AddPureRelationElement("WhitelistDomain", ToolDomain.GetRFLClassSchema(true /* ignore initialization */), "WhitelistDB", "");
				MemberSchema.WhitelistDomain.Tags["gemini::reftype"] = "single";
				MemberSchema.WhitelistDomain.Tags["gemini::reversereftype"] = "single";

				// Set last, after every member and tag is in place, so later calls skip the
				// population block.
				_schema.Complete = true;
			}
		}
		#endregion

		#region Members
		/// <summary>
		/// Backing fields, hidden from the debugger view; they are written by the properties, the
		/// constructors and, per the constructor note, by the framework when reading from the
		/// database.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long			m_lngADOCommandTimeout;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string		m_strADOString;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string		m_wstrComment;
		/// <summary>
		/// Holds the DBType value as a plain long even though its schema tag names an enum type.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long			m_enuDBType;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string		m_wstrDatabase;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string		m_wstrDisplayName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool			m_blnIsTemplate;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string		m_wstrPassword;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string		m_wstrServer;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string		m_wstrSever;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool			m_blnUseDynamicDatabase;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool			m_blnUseDynamicServer;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string		m_wstrUser;

		/// <summary>
		/// Holds the ObjectID of the linked ToolServer; both AdminServer and AdminServer_RefID read
		/// and write this one field.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long			m_refAdminServer;
		#endregion

		#region Properties

		/// <summary>
		/// SetChanged gets the old value before the field is overwritten; swapping the two
		/// statements would report the new value as both old and new. Every scalar property below
		/// follows the same order.
		/// </summary>
		public long ADOCommandTimeout
		{ get { return m_lngADOCommandTimeout; } set { SetChanged(MemberSchema.ADOCommandTimeout, m_lngADOCommandTimeout, value); m_lngADOCommandTimeout = value; } }

		public string ADOString
		{ get { return m_strADOString; } set { SetChanged(MemberSchema.ADOString, m_strADOString, value); m_strADOString = value; } }

		public string Comment
		{ get { return m_wstrComment; } set { SetChanged(MemberSchema.Comment, m_wstrComment, value); m_wstrComment = value; } }

		public long DBType
		{ get { return m_enuDBType; } set { SetChanged(MemberSchema.DBType, m_enuDBType, value); m_enuDBType = value; } }

		public string Database
		{ get { return m_wstrDatabase; } set { SetChanged(MemberSchema.Database, m_wstrDatabase, value); m_wstrDatabase = value; } }

		public string DisplayName
		{ get { return m_wstrDisplayName; } set { SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value); m_wstrDisplayName = value; } }

		public bool IsTemplate
		{ get { return m_blnIsTemplate; } set { SetChanged(MemberSchema.IsTemplate, m_blnIsTemplate, value); m_blnIsTemplate = value; } }

		public string Password
		{ get { return m_wstrPassword; } set { SetChanged(MemberSchema.Password, m_wstrPassword, value); m_wstrPassword = value; } }

		public string Server
		{ get { return m_wstrServer; } set { SetChanged(MemberSchema.Server, m_wstrServer, value); m_wstrServer = value; } }

		/// <summary>
		/// Obsolete with false makes use of Sever a compiler warning rather than an error, and the
		/// setter still records changes like the others.
		/// </summary>
		[Obsolete("Version 14.0; UNUSED", false)]
		public string Sever
		{ get { return m_wstrSever; } set { SetChanged(MemberSchema.Sever, m_wstrSever, value); m_wstrSever = value; } }

		public bool UseDynamicDatabase
		{ get { return m_blnUseDynamicDatabase; } set { SetChanged(MemberSchema.UseDynamicDatabase, m_blnUseDynamicDatabase, value); m_blnUseDynamicDatabase = value; } }

		public bool UseDynamicServer
		{ get { return m_blnUseDynamicServer; } set { SetChanged(MemberSchema.UseDynamicServer, m_blnUseDynamicServer, value); m_blnUseDynamicServer = value; } }

		public string User
		{ get { return m_wstrUser; } set { SetChanged(MemberSchema.User, m_wstrUser, value); m_wstrUser = value; } }

		/// <summary>
		/// The getter resolves the stored ID through DBContext on each read, so it reflects the
		/// current ID in m_refAdminServer.
		/// </summary>
		public ToolServer AdminServer
		{ get { return Contexts.GetInstance<ToolServer>(DBContext, m_refAdminServer); }
			// Only the ID from GetObjectID is stored; AdminServer_RefID writes the same field
			// under the same schema element, so both paths record the same change.
			set { long id = Contexts.GetObjectID(value);
			SetChanged(MemberSchema.AdminServer, m_refAdminServer, id); m_refAdminServer = id; } }

		public long AdminServer_RefID
		{ get { return m_refAdminServer; } set { SetChanged(MemberSchema.AdminServer, m_refAdminServer, value); m_refAdminServer = value; } }

		/// <summary>
		/// No field backs this link: the getter finds the ToolDomain whose ClerkConfiguration
		/// points at this ObjectID. The setter edits the other side. Example: with A linked,
		/// setting B runs A.ClerkConfiguration = null and then B.ClerkConfiguration = this; setting
		/// null only clears A; setting A again skips the clearing and reassigns A. GlobalSummary,
		/// LicensingDomain, StatisticsDomain, Tenant and WhitelistDomain use the same shape.
		/// </summary>
		public ToolDomain ClerkDomain { get { return Contexts.GetInstanceFrom<ToolDomain>(DBContext, ToolDomain.MemberSchema.ClerkConfiguration, ObjectID); } set { ToolDomain old = ClerkDomain; if ((old != value) && (old != null)) { old.ClerkConfiguration = null; } if (value != null) { value.ClerkConfiguration = this; } } }

		/// <summary>
		/// The getter returns the CollectorInfoBase instances whose Database member equals this
		/// ObjectID. The setter, CollectorAdd and CollectorRemove pass identical arguments to
		/// MaintainInstances and differ only in the MaintenanceMode: Set, Add or Remove.
		/// </summary>
		public SellenorDBCollection<CollectorInfoBase> Collector { get { return Contexts.GetInstances<CollectorInfoBase>(DBContext, CollectorInfoBase.MemberSchema.Database, this.ObjectID); } set { Contexts.MaintainInstances<CollectorInfoBase>(DBContext, value, CollectorInfoBase.GetRFLClassSchema(true), CollectorInfoBase.MemberSchema.Database, this.ObjectID, Contexts.MaintenanceMode.Set); } }
		public void CollectorAdd(SellenorDBCollection<CollectorInfoBase> others) { Contexts.MaintainInstances<CollectorInfoBase>(DBContext, others, CollectorInfoBase.GetRFLClassSchema(true), CollectorInfoBase.MemberSchema.Database, this.ObjectID, Contexts.MaintenanceMode.Add); }
		public void CollectorRemove(SellenorDBCollection<CollectorInfoBase> others) { Contexts.MaintainInstances<CollectorInfoBase>(DBContext, others, CollectorInfoBase.GetRFLClassSchema(true), CollectorInfoBase.MemberSchema.Database, this.ObjectID, Contexts.MaintenanceMode.Remove); }

		/// <summary>
		/// Same pattern as Collector, linked through DLPCollectConfig's Database member.
		/// </summary>
		public SellenorDBCollection<DLPCollectConfig> DLPCollectConfigs { get { return Contexts.GetInstances<DLPCollectConfig>(DBContext, DLPCollectConfig.MemberSchema.Database, this.ObjectID); } set { Contexts.MaintainInstances<DLPCollectConfig>(DBContext, value, DLPCollectConfig.GetRFLClassSchema(true), DLPCollectConfig.MemberSchema.Database, this.ObjectID, Contexts.MaintenanceMode.Set); } }
		public void DLPCollectConfigsAdd(SellenorDBCollection<DLPCollectConfig> others) { Contexts.MaintainInstances<DLPCollectConfig>(DBContext, others, DLPCollectConfig.GetRFLClassSchema(true), DLPCollectConfig.MemberSchema.Database, this.ObjectID, Contexts.MaintenanceMode.Add); }
		public void DLPCollectConfigsRemove(SellenorDBCollection<DLPCollectConfig> others) { Contexts.MaintainInstances<DLPCollectConfig>(DBContext, others, DLPCollectConfig.GetRFLClassSchema(true), DLPCollectConfig.MemberSchema.Database, this.ObjectID, Contexts.MaintenanceMode.Remove); }

		/// <summary>
		/// Same pattern, linked through TrailerDataSource's Database member.
		/// </summary>
		public SellenorDBCollection<TrailerDataSource> DsDatabase { get { return Contexts.GetInstances<TrailerDataSource>(DBContext, TrailerDataSource.MemberSchema.Database, this.ObjectID); } set { Contexts.MaintainInstances<TrailerDataSource>(DBContext, value, TrailerDataSource.GetRFLClassSchema(true), TrailerDataSource.MemberSchema.Database, this.ObjectID, Contexts.MaintenanceMode.Set); } }
		public void DsDatabaseAdd(SellenorDBCollection<TrailerDataSource> others) { Contexts.MaintainInstances<TrailerDataSource>(DBContext, others, TrailerDataSource.GetRFLClassSchema(true), TrailerDataSource.MemberSchema.Database, this.ObjectID, Contexts.MaintenanceMode.Add); }
		public void DsDatabaseRemove(SellenorDBCollection<TrailerDataSource> others) { Contexts.MaintainInstances<TrailerDataSource>(DBContext, others, TrailerDataSource.GetRFLClassSchema(true), TrailerDataSource.MemberSchema.Database, this.ObjectID, Contexts.MaintenanceMode.Remove); }

		/// <summary>
		/// Same one-to-one shape as ClerkDomain; the link value lives in GlobalSummary's
		/// ComputeTokenDB member.
		/// </summary>
		public GlobalSummary GlobalSummary { get { return Contexts.GetInstanceFrom<GlobalSummary>(DBContext, TC.GlobalSummary.MemberSchema.ComputeTokenDB, ObjectID); } set { GlobalSummary old = GlobalSummary; if ((old != value) && (old != null)) { old.ComputeTokenDB = null; } if (value != null) { value.ComputeTokenDB = this; } } }

		public ToolDomain LicensingDomain { get { return Contexts.GetInstanceFrom<ToolDomain>(DBContext, ToolDomain.MemberSchema.Licensing, ObjectID); } set { ToolDomain old = LicensingDomain; if ((old != value) && (old != null)) { old.Licensing = null; } if (value != null) { value.Licensing = this; } } }

		/// <summary>
		/// Same collection pattern, linked through FileSystemLocation's ExternalDB member.
		/// </summary>
		public SellenorDBCollection<FileSystemLocation> Locations { get { return Contexts.GetInstances<FileSystemLocation>(DBContext, FileSystemLocation.MemberSchema.ExternalDB, this.ObjectID); } set { Contexts.MaintainInstances<FileSystemLocation>(DBContext, value, FileSystemLocation.GetRFLClassSchema(true), FileSystemLocation.MemberSchema.ExternalDB, this.ObjectID, Contexts.MaintenanceMode.Set); } }
		public void LocationsAdd(SellenorDBCollection<FileSystemLocation> others) { Contexts.MaintainInstances<FileSystemLocation>(DBContext, others, FileSystemLocation.GetRFLClassSchema(true), FileSystemLocation.MemberSchema.ExternalDB, this.ObjectID, Contexts.MaintenanceMode.Add); }
		public void LocationsRemove(SellenorDBCollection<FileSystemLocation> others) { Contexts.MaintainInstances<FileSystemLocation>(DBContext, others, FileSystemLocation.GetRFLClassSchema(true), FileSystemLocation.MemberSchema.ExternalDB, this.ObjectID, Contexts.MaintenanceMode.Remove); }

		/// <summary>
		/// Same collection pattern on FileSystemLocation, but through MailDataDB, so this set is
		/// separate from Locations.
		/// </summary>
		public SellenorDBCollection<FileSystemLocation> MailDataLocations { get { return Contexts.GetInstances<FileSystemLocation>(DBContext, FileSystemLocation.MemberSchema.MailDataDB, this.ObjectID); } set { Contexts.MaintainInstances<FileSystemLocation>(DBContext, value, FileSystemLocation.GetRFLClassSchema(true), FileSystemLocation.MemberSchema.MailDataDB, this.ObjectID, Contexts.MaintenanceMode.Set); } }
		public void MailDataLocationsAdd(SellenorDBCollection<FileSystemLocation> others) { Contexts.MaintainInstances<FileSystemLocation>(DBContext, others, FileSystemLocation.GetRFLClassSchema(true), FileSystemLocation.MemberSchema.MailDataDB, this.ObjectID, Contexts.MaintenanceMode.Add); }
		public void MailDataLocationsRemove(SellenorDBCollection<FileSystemLocation> others) { Contexts.MaintainInstances<FileSystemLocation>(DBContext, others, FileSystemLocation.GetRFLClassSchema(true), FileSystemLocation.MemberSchema.MailDataDB, this.ObjectID, Contexts.MaintenanceMode.Remove); }

		/// <summary>
		/// Same collection pattern, linked through PwdMgmt's Database member.
		/// </summary>
		public SellenorDBCollection<PwdMgmt> PasswordManagementConfigs { get { return Contexts.GetInstances<PwdMgmt>(DBContext, PwdMgmt.MemberSchema.Database, this.ObjectID); } set { Contexts.MaintainInstances<PwdMgmt>(DBContext, value, PwdMgmt.GetRFLClassSchema(true), PwdMgmt.MemberSchema.Database, this.ObjectID, Contexts.MaintenanceMode.Set); } }
		public void PasswordManagementConfigsAdd(SellenorDBCollection<PwdMgmt> others) { Contexts.MaintainInstances<PwdMgmt>(DBContext, others, PwdMgmt.GetRFLClassSchema(true), PwdMgmt.MemberSchema.Database, this.ObjectID, Contexts.MaintenanceMode.Add); }
		public void PasswordManagementConfigsRemove(SellenorDBCollection<PwdMgmt> others) { Contexts.MaintainInstances<PwdMgmt>(DBContext, others, PwdMgmt.GetRFLClassSchema(true), PwdMgmt.MemberSchema.Database, this.ObjectID, Contexts.MaintenanceMode.Remove); }

		public ToolDomain StatisticsDomain { get { return Contexts.GetInstanceFrom<ToolDomain>(DBContext, ToolDomain.MemberSchema.StatisticsDB, ObjectID); } set { ToolDomain old = StatisticsDomain; if ((old != value) && (old != null)) { old.StatisticsDB = null; } if (value != null) { value.StatisticsDB = this; } } }

		/// <summary>
		/// Same one-to-one shape; the link value lives in TenantProvisioned's Database member.
		/// </summary>
		public TenantProvisioned Tenant { get { return Contexts.GetInstanceFrom<TenantProvisioned>(DBContext, TenantProvisioned.MemberSchema.Database, ObjectID); } set { TenantProvisioned old = Tenant; if ((old != value) && (old != null)) { old.Database = null; } if (value != null) { value.Database = this; } } }

		public ToolDomain WhitelistDomain { get { return Contexts.GetInstanceFrom<ToolDomain>(DBContext, ToolDomain.MemberSchema.WhitelistDB, ObjectID); } set { ToolDomain old = WhitelistDomain; if ((old != value) && (old != null)) { old.WhitelistDB = null; } if (value != null) { value.WhitelistDB = this; } } }
		#endregion

		#region Construction
		/// <summary>
		/// Starts strings as empty rather than null, numbers at 0 and flags false, then raises the
		/// timeout; for example, new DBConnection().ADOCommandTimeout reads 60, not 0.
		/// </summary>
		public DBConnection()
		{
			m_lngADOCommandTimeout = 0;
			m_strADOString = @"";
			m_wstrComment = @"";
			m_enuDBType = 0;
			m_wstrDatabase = @"";
			m_wstrDisplayName = @"";
			m_blnIsTemplate = false;
			m_wstrPassword = @"";
			m_wstrServer = @"";
			m_wstrSever = @"";
			m_blnUseDynamicDatabase = false;
			m_blnUseDynamicServer = false;
			m_wstrUser = @"";
			m_refAdminServer = 0;

			// NOTE: If the constructor is invoked by the framework when reading
			//       from the database, any values assigned will be overwritten
			//       by that later update.
			m_lngADOCommandTimeout = 60;
		}
		/// <summary>
		/// Runs the base copy first, then copies the thirteen scalar fields listed; strings are
		/// shared references, which is harmless since strings are immutable.
		/// </summary>
		public DBConnection(DBConnection other) : base(other)
		{
			m_lngADOCommandTimeout = other.m_lngADOCommandTimeout;
			m_strADOString = other.m_strADOString;
			m_wstrComment = other.m_wstrComment;
			m_enuDBType = other.m_enuDBType;
			m_wstrDatabase = other.m_wstrDatabase;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_blnIsTemplate = other.m_blnIsTemplate;
			m_wstrPassword = other.m_wstrPassword;
			m_wstrServer = other.m_wstrServer;
			m_wstrSever = other.m_wstrSever;
			m_blnUseDynamicDatabase = other.m_blnUseDynamicDatabase;
			m_blnUseDynamicServer = other.m_blnUseDynamicServer;
			m_wstrUser = other.m_wstrUser;
		}
		#endregion

		#region Inherited Functions
		/// <summary>
		/// Asks for full population, so the schema returned here has its members and tags added.
		/// </summary>
		static public SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		/// <summary>
		/// `new` hides the parent's static method of the same signature, so callers get this
		/// class's schema only through DBConnection.GetRFLClassSchema; the parent's version returns
		/// the parent's.
		/// </summary>
		static new public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
		/// <summary>
		/// Returns the shared field without calling InitSchema, so it reflects whatever state
		/// earlier schema calls left.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }
		/// <summary>
		/// Routes through CloneRFL, so copying always goes through the copy constructor; the cast
		/// holds because CloneRFL here builds a DBConnection.
		/// </summary>
		public DBConnection Clone() { return (DBConnection)CloneRFL(); }
		public override MelvoRa.Gemini.SellenorReflection CloneRFL() { return new DBConnection(this); }
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create. It uses the parameterless constructor, so the
		/// framework overwrites the default field values when it loads a record.
		/// </summary>
		static private SellenorReflection CreateRFL() { return new DBConnection(); }
		#endregion
	}
}
