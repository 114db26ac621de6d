/*
 * Holds the field values of one tenant and exposes them through properties whose setters pass the
 * member's schema element, the old value and the new value to SetChanged before storing. Scalars
 * live in typed fields. Single references are kept as Int64 object IDs and resolved through
 * Contexts against DBContext on each read. The two collections are not stored here at all; they
 * are looked up on the related class by this tenant's ObjectID. The static schema is created
 * lazily through GetRFLClassSchema, and its full initialization fills the MemberSchema elements
 * that the setters depend on. New instances get defaults from the constructor, and cloning goes
 * through the copy constructor.
 */
using System;
using System.Collections.Generic;

using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TNT
{
	#region Tenant

	public partial class Tenant : SellenorDBEntityTenant
	{
		#region Member declarations

		/// <summary>
		/// There is one backing field for each scalar schema member. The prefix shows the stored
		/// type: bln for Boolean, warr for string array, wstr for String, dat for date, lng for
		/// Int64.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Boolean m_blnActivateUserLicencing;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private SellenorWStringArray m_warrAdministrators;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private String m_wstrAllAccessPassword;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private SellenorDateTime m_datAppliedMasterConfigDate;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private SellenorWStringArray m_warrAssignedDomains;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private String m_wstrComment;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private SellenorDateTime m_datCreationDate;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private String m_wstrDisplayName;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private SellenorDateTime m_datExpiringDate;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private String m_wstrIdentifier;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Boolean m_blnIsVersionLicensed;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private String m_wstrLockedConfigBy;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private SellenorWStringArray m_warrLoginDomains;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private String m_wstrNotificationReplyTo;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private String m_wstrNotificationSender;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Int64 m_lngProcHistMaxCount;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Int64 m_lngProcHistMaxHours;
		/// <summary>
		/// State is stored as Int64. The schema tags it with the TenantState type name, but no
		/// conversion happens in this class.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Int64 m_enuState;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private String m_wstrUniqueLogName;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Boolean m_blnUseAssignedDomainsForLogin;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Boolean m_blnUseRelay;
		/// <summary>
		/// The m_ref fields hold object IDs rather than objects, and the object-typed properties
		/// resolve them on each read. KeymanagerTenants and ServerStates have no field here,
		/// because their link lives on the other class.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Int64 m_refAppliedMasterConfig;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Int64 m_refConfigLimits;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Int64 m_refDatabase;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Int64 m_refDedicatedServer;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Int64 m_refDirectoryAD;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Int64 m_refDirectoryAzure;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Int64 m_refDirectoryLDIF;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Int64 m_refMasterConfig;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Int64 m_refRelay;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Int64 m_refUserRequestSettings;

		#endregion

		#region Factory support

		/// <summary>
		/// The static elements here are set by InitSchema and read by the property setters and the
		/// collection methods. Derived from the base MemberSchema, so base members stay reachable
		/// through this class name.
		/// </summary>
		public class MemberSchema : SellenorDBEntityTenant.MemberSchema
		{
			#region Member properties

			/// <summary>
			/// Each property is null until InitSchema runs with ignoreInitialization false. The
			/// internal setter keeps assignment inside this assembly.
			/// </summary>
			public static SellenorRFLSchemaElement ActivateUserLicencing { get; internal set; }
			public static SellenorRFLSchemaElement Administrators { get; internal set; }
			public static SellenorRFLSchemaElement AllAccessPassword { get; internal set; }
			public static SellenorRFLSchemaElement AppliedMasterConfigDate { get; internal set; }
			public static SellenorRFLSchemaElement AssignedDomains { get; internal set; }
			public static SellenorRFLSchemaElement Comment { get; internal set; }
			public static SellenorRFLSchemaElement CreationDate { get; internal set; }
			public static SellenorRFLSchemaElement DisplayName { get; internal set; }
			public static SellenorRFLSchemaElement ExpiringDate { get; internal set; }
			public static SellenorRFLSchemaElement Identifier { get; internal set; }
			public static SellenorRFLSchemaElement IsVersionLicensed { get; internal set; }
			public static SellenorRFLSchemaElement LockedConfigBy { get; internal set; }
			public static SellenorRFLSchemaElement LoginDomains { get; internal set; }
			public static SellenorRFLSchemaElement NotificationReplyTo { get; internal set; }
			public static SellenorRFLSchemaElement NotificationSender { get; internal set; }
			public static SellenorRFLSchemaElement ProcHistMaxCount { get; internal set; }
			public static SellenorRFLSchemaElement ProcHistMaxHours { get; internal set; }
			public static SellenorRFLSchemaElement State { get; internal set; }
			public static SellenorRFLSchemaElement UniqueLogName { get; internal set; }
			public static SellenorRFLSchemaElement UseAssignedDomainsForLogin { get; internal set; }
			public static SellenorRFLSchemaElement UseRelay { get; internal set; }
			public static SellenorRFLSchemaElement AppliedMasterConfig { get; internal set; }
			public static SellenorRFLSchemaElement ConfigLimits { get; internal set; }
			public static SellenorRFLSchemaElement Database { get; internal set; }
			public static SellenorRFLSchemaElement DedicatedServer { get; internal set; }
			public static SellenorRFLSchemaElement DirectoryAD { get; internal set; }
			public static SellenorRFLSchemaElement DirectoryAzure { get; internal set; }
			public static SellenorRFLSchemaElement DirectoryLDIF { get; internal set; }
			public static SellenorRFLSchemaElement KeymanagerTenants { get; internal set; }
			public static SellenorRFLSchemaElement MasterConfig { get; internal set; }
			public static SellenorRFLSchemaElement Relay { get; internal set; }
			public static SellenorRFLSchemaElement ServerStates { get; internal set; }
			public static SellenorRFLSchemaElement UserRequestSettings { get; internal set; }

			#endregion
		}
		#endregion

		#region Schema Tags

		/// <summary>
		/// This single schema is shared by all Tenant instances. It stays null until
		/// GetRFLClassSchema or ClassSchema is first called.
		/// </summary>
		private static SellenorRFLSchema _schema;
		#endregion
		#region Factory Properties

		/// <summary>
		/// Always asks for full initialization, so after this call every MemberSchema element is
		/// set.
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

				#endregion
		#region Member Properties

		public Boolean ActivateUserLicencing
		{
			get { return m_blnActivateUserLicencing; }
 			// SetChanged receives the old field value, so it must run before the assignment;
 			// swapping the two statements would report the new value as the old one. It is called
 			// even when value equals the current value. The same pattern holds for every scalar
 			// setter below.
 			set { SetChanged(MemberSchema.ActivateUserLicencing, m_blnActivateUserLicencing, value); m_blnActivateUserLicencing = value; } 
		}
		public SellenorWStringArray Administrators
		{
			get { return m_warrAdministrators; }
 			set { SetChanged(MemberSchema.Administrators, m_warrAdministrators, value); m_warrAdministrators = value; } 
		}
		public String AllAccessPassword
		{
			get { return m_wstrAllAccessPassword; }
 			set { SetChanged(MemberSchema.AllAccessPassword, m_wstrAllAccessPassword, value); m_wstrAllAccessPassword = value; } 
		}
		public SellenorDateTime AppliedMasterConfigDate
		{
			get { return m_datAppliedMasterConfigDate; }
 			set { SetChanged(MemberSchema.AppliedMasterConfigDate, m_datAppliedMasterConfigDate, value); m_datAppliedMasterConfigDate = value; } 
		}
		public SellenorWStringArray AssignedDomains
		{
			get { return m_warrAssignedDomains; }
 			set { SetChanged(MemberSchema.AssignedDomains, m_warrAssignedDomains, value); m_warrAssignedDomains = value; } 
		}
		public String Comment
		{
			get { return m_wstrComment; }
 			set { SetChanged(MemberSchema.Comment, m_wstrComment, value); m_wstrComment = value; } 
		}
		public SellenorDateTime CreationDate
		{
			get { return m_datCreationDate; }
 			set { SetChanged(MemberSchema.CreationDate, m_datCreationDate, value); m_datCreationDate = value; } 
		}
		public String DisplayName
		{
			get { return m_wstrDisplayName; }
 			set { SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value); m_wstrDisplayName = value; } 
		}
		public SellenorDateTime ExpiringDate
		{
			get { return m_datExpiringDate; }
 			set { SetChanged(MemberSchema.ExpiringDate, m_datExpiringDate, value); m_datExpiringDate = value; } 
		}
		public String Identifier
		{
			get { return m_wstrIdentifier; }
 			set { SetChanged(MemberSchema.Identifier, m_wstrIdentifier, value); m_wstrIdentifier = value; } 
		}
		public Boolean IsVersionLicensed
		{
			get { return m_blnIsVersionLicensed; }
 			set { SetChanged(MemberSchema.IsVersionLicensed, m_blnIsVersionLicensed, value); m_blnIsVersionLicensed = value; } 
		}
		public String LockedConfigBy
		{
			get { return m_wstrLockedConfigBy; }
 			set { SetChanged(MemberSchema.LockedConfigBy, m_wstrLockedConfigBy, value); m_wstrLockedConfigBy = value; } 
		}
		public SellenorWStringArray LoginDomains
		{
			get { return m_warrLoginDomains; }
 			set { SetChanged(MemberSchema.LoginDomains, m_warrLoginDomains, value); m_warrLoginDomains = value; } 
		}
		public String NotificationReplyTo
		{
			get { return m_wstrNotificationReplyTo; }
 			set { SetChanged(MemberSchema.NotificationReplyTo, m_wstrNotificationReplyTo, value); m_wstrNotificationReplyTo = value; } 
		}
		public String NotificationSender
		{
			get { return m_wstrNotificationSender; }
 			set { SetChanged(MemberSchema.NotificationSender, m_wstrNotificationSender, value); m_wstrNotificationSender = value; } 
		}
		public Int64 ProcHistMaxCount
		{
			get { return m_lngProcHistMaxCount; }
 			set { SetChanged(MemberSchema.ProcHistMaxCount, m_lngProcHistMaxCount, value); m_lngProcHistMaxCount = value; } 
		}
		public Int64 ProcHistMaxHours
		{
			get { return m_lngProcHistMaxHours; }
 			set { SetChanged(MemberSchema.ProcHistMaxHours, m_lngProcHistMaxHours, value); m_lngProcHistMaxHours = value; } 
		}
		public Int64 State
		{
			get { return m_enuState; }
 			set { SetChanged(MemberSchema.State, m_enuState, value); m_enuState = value; } 
		}
		public String UniqueLogName
		{
			get { return m_wstrUniqueLogName; }
 			set { SetChanged(MemberSchema.UniqueLogName, m_wstrUniqueLogName, value); m_wstrUniqueLogName = value; } 
		}
		public Boolean UseAssignedDomainsForLogin
		{
			get { return m_blnUseAssignedDomainsForLogin; }
 			set { SetChanged(MemberSchema.UseAssignedDomainsForLogin, m_blnUseAssignedDomainsForLogin, value); m_blnUseAssignedDomainsForLogin = value; } 
		}
		public Boolean UseRelay
		{
			get { return m_blnUseRelay; }
 			set { SetChanged(MemberSchema.UseRelay, m_blnUseRelay, value); m_blnUseRelay = value; } 
		}
		public MasterConfig AppliedMasterConfig
		{
			// The object is fetched on each read from DBContext by the stored ID, so nothing is
			// cached on the tenant. A different DBContext can return a different instance for the
			// same ID.
			get { return Contexts.GetInstance<MasterConfig>(DBContext, m_refAppliedMasterConfig); }
			// The object is reduced to its ID with Contexts.GetObjectID before change tracking, so
			// SetChanged sees two IDs rather than two objects. Only the ID is kept.
			set { long refInstance = Contexts.GetObjectID(value); SetChanged(MemberSchema.AppliedMasterConfig, m_refAppliedMasterConfig, refInstance); m_refAppliedMasterConfig = refInstance; }
		}
		/// <summary>
		/// This raw ID view shares both the field and the schema element with AppliedMasterConfig.
		/// Setting either one changes what the other returns, and change tracking sees both as the
		/// same member. The same pairing holds for each _RefID property below.
		/// </summary>
		public Int64 AppliedMasterConfig_RefID
		{
			get { return m_refAppliedMasterConfig; }
			set { SetChanged(MemberSchema.AppliedMasterConfig, m_refAppliedMasterConfig, value); m_refAppliedMasterConfig = value; }
		}
		public ConfigLimits ConfigLimits
		{
			// ConfigLimits is marked as contained in the schema, but the getter here works like
			// the plain references: a lookup by ID.
			get { return Contexts.GetInstance<ConfigLimits>(DBContext, m_refConfigLimits); }
			set { long refInstance = Contexts.GetObjectID(value); SetChanged(MemberSchema.ConfigLimits, m_refConfigLimits, refInstance); m_refConfigLimits = refInstance; }
		}
		public Int64 ConfigLimits_RefID
		{
			get { return m_refConfigLimits; }
			set { SetChanged(MemberSchema.ConfigLimits, m_refConfigLimits, value); m_refConfigLimits = value; }
		}
		public DatabaseConnectionTenant Database
		{
			get { return Contexts.GetInstance<DatabaseConnectionTenant>(DBContext, m_refDatabase); }
			set { long refInstance = Contexts.GetObjectID(value); SetChanged(MemberSchema.Database, m_refDatabase, refInstance); m_refDatabase = refInstance; }
		}
		public Int64 Database_RefID
		{
			get { return m_refDatabase; }
			set { SetChanged(MemberSchema.Database, m_refDatabase, value); m_refDatabase = value; }
		}
		public Server DedicatedServer
		{
			get { return Contexts.GetInstance<Server>(DBContext, m_refDedicatedServer); }
			set { long refInstance = Contexts.GetObjectID(value); SetChanged(MemberSchema.DedicatedServer, m_refDedicatedServer, refInstance); m_refDedicatedServer = refInstance; }
		}
		public Int64 DedicatedServer_RefID
		{
			get { return m_refDedicatedServer; }
			set { SetChanged(MemberSchema.DedicatedServer, m_refDedicatedServer, value); m_refDedicatedServer = value; }
		}
		public DirectoryConnectionAD DirectoryAD
		{
			get { return Contexts.GetInstance<DirectoryConnectionAD>(DBContext, m_refDirectoryAD); }
			set { long refInstance = Contexts.GetObjectID(value); SetChanged(MemberSchema.DirectoryAD, m_refDirectoryAD, refInstance); m_refDirectoryAD = refInstance; }
		}
		public Int64 DirectoryAD_RefID
		{
			get { return m_refDirectoryAD; }
			set { SetChanged(MemberSchema.DirectoryAD, m_refDirectoryAD, value); m_refDirectoryAD = value; }
		}
		public DirectoryConnectionAzure DirectoryAzure
		{
			get { return Contexts.GetInstance<DirectoryConnectionAzure>(DBContext, m_refDirectoryAzure); }
			set { long refInstance = Contexts.GetObjectID(value); SetChanged(MemberSchema.DirectoryAzure, m_refDirectoryAzure, refInstance); m_refDirectoryAzure = refInstance; }
		}
		public Int64 DirectoryAzure_RefID
		{
			get { return m_refDirectoryAzure; }
			set { SetChanged(MemberSchema.DirectoryAzure, m_refDirectoryAzure, value); m_refDirectoryAzure = value; }
		}
		public DirectoryConnectionLDIF DirectoryLDIF
		{
			get { return Contexts.GetInstance<DirectoryConnectionLDIF>(DBContext, m_refDirectoryLDIF); }
			set { long refInstance = Contexts.GetObjectID(value); SetChanged(MemberSchema.DirectoryLDIF, m_refDirectoryLDIF, refInstance); m_refDirectoryLDIF = refInstance; }
		}
		public Int64 DirectoryLDIF_RefID
		{
			get { return m_refDirectoryLDIF; }
			set { SetChanged(MemberSchema.DirectoryLDIF, m_refDirectoryLDIF, value); m_refDirectoryLDIF = value; }
		}
		public SellenorDBCollection<KMSTenant> KeymanagerTenants
		{
			// There is no backing field; each read calls GetInstances for the KMSTenant objects
			// whose RealTenant member matches this tenant's ObjectID. Edits made to the returned
			// collection are not stored by this property; only the setter and the Add and Remove
			// methods pass changes on.
			get { return Contexts.GetInstances<KMSTenant>(DBContext, TNT.KMSTenant.MemberSchema.RealTenant, ObjectID); }
			// Set mode passes the given collection to MaintainInstances as the full new contents.
			// The work happens through KMSTenant's RealTenant member, not through any field of
			// this tenant.
			set { Contexts.MaintainInstances<KMSTenant>(DBContext, value, TNT.KMSTenant.GetRFLClassSchema(true), TNT.KMSTenant.MemberSchema.RealTenant, ObjectID, Contexts.MaintenanceMode.Set); }
		}
		/// <summary>
		/// Uses the same arguments as the setter but with Add mode, so the given KMSTenant objects
		/// are added to the relation.
		/// </summary>
		public void KeymanagerTenantsAdd(SellenorDBCollection<KMSTenant> others)
		{
			Contexts.MaintainInstances<KMSTenant>(DBContext, others, TNT.KMSTenant.GetRFLClassSchema(true), TNT.KMSTenant.MemberSchema.RealTenant, ObjectID, Contexts.MaintenanceMode.Add);
		}
		/// <summary>
		/// Same call in Remove mode, for the given objects only.
		/// </summary>
		public void KeymanagerTenantsRemove(SellenorDBCollection<KMSTenant> others)
		{
			Contexts.MaintainInstances<KMSTenant>(DBContext, others, TNT.KMSTenant.GetRFLClassSchema(true), TNT.KMSTenant.MemberSchema.RealTenant, ObjectID, Contexts.MaintenanceMode.Remove);
		}
		public MasterConfig MasterConfig
		{
			get { return Contexts.GetInstance<MasterConfig>(DBContext, m_refMasterConfig); }
			set { long refInstance = Contexts.GetObjectID(value); SetChanged(MemberSchema.MasterConfig, m_refMasterConfig, refInstance); m_refMasterConfig = refInstance; }
		}
		public Int64 MasterConfig_RefID
		{
			get { return m_refMasterConfig; }
			set { SetChanged(MemberSchema.MasterConfig, m_refMasterConfig, value); m_refMasterConfig = value; }
		}
		public SmtpConnection Relay
		{
			get { return Contexts.GetInstance<SmtpConnection>(DBContext, m_refRelay); }
			set { long refInstance = Contexts.GetObjectID(value); SetChanged(MemberSchema.Relay, m_refRelay, refInstance); m_refRelay = refInstance; }
		}
		public Int64 Relay_RefID
		{
			get { return m_refRelay; }
			set { SetChanged(MemberSchema.Relay, m_refRelay, value); m_refRelay = value; }
		}
		public SellenorDBCollection<ServerDeploymentState> ServerStates
		{
			// Same lookup as KeymanagerTenants, but matched on ServerDeploymentState's Tenant
			// member against this tenant's ObjectID.
			get { return Contexts.GetInstances<ServerDeploymentState>(DBContext, TNT.ServerDeploymentState.MemberSchema.Tenant, ObjectID); }
			// Set mode makes the given collection the new contents of the relation on
			// ServerDeploymentState's side.
			set { Contexts.MaintainInstances<ServerDeploymentState>(DBContext, value, TNT.ServerDeploymentState.GetRFLClassSchema(true), TNT.ServerDeploymentState.MemberSchema.Tenant, ObjectID, Contexts.MaintenanceMode.Set); }
		}
		/// <summary>
		/// Add mode; the arguments match the setter except for the mode.
		/// </summary>
		public void ServerStatesAdd(SellenorDBCollection<ServerDeploymentState> others)
		{
			Contexts.MaintainInstances<ServerDeploymentState>(DBContext, others, TNT.ServerDeploymentState.GetRFLClassSchema(true), TNT.ServerDeploymentState.MemberSchema.Tenant, ObjectID, Contexts.MaintenanceMode.Add);
		}
		/// <summary>
		/// Remove mode; the arguments match the setter except for the mode.
		/// </summary>
		public void ServerStatesRemove(SellenorDBCollection<ServerDeploymentState> others)
		{
			Contexts.MaintainInstances<ServerDeploymentState>(DBContext, others, TNT.ServerDeploymentState.GetRFLClassSchema(true), TNT.ServerDeploymentState.MemberSchema.Tenant, ObjectID, Contexts.MaintenanceMode.Remove);
		}
		public UserRequestSettings UserRequestSettings
		{
			get { return Contexts.GetInstance<UserRequestSettings>(DBContext, m_refUserRequestSettings); }
			set { long refInstance = Contexts.GetObjectID(value); SetChanged(MemberSchema.UserRequestSettings, m_refUserRequestSettings, refInstance); m_refUserRequestSettings = refInstance; }
		}
		public Int64 UserRequestSettings_RefID
		{
			get { return m_refUserRequestSettings; }
			set { SetChanged(MemberSchema.UserRequestSettings, m_refUserRequestSettings, value); m_refUserRequestSettings = value; }
		}
		#endregion
		#region Constructor

		public Tenant()
		{
			// Every text field starts as an empty string rather than null, every string array as
			// SellenorWStringArray.Empty, and every date as SellenorDateTime.InvalidDateTime. Code that
			// reads a fresh tenant can therefore test for these values instead of null.
			m_blnActivateUserLicencing = false;
			m_warrAdministrators = SellenorWStringArray.Empty;
			m_wstrAllAccessPassword = "";
			m_datAppliedMasterConfigDate = SellenorDateTime.InvalidDateTime;
			m_warrAssignedDomains = SellenorWStringArray.Empty;
			m_wstrComment = "";
			m_datCreationDate = SellenorDateTime.InvalidDateTime;
			m_wstrDisplayName = "";
			m_datExpiringDate = SellenorDateTime.InvalidDateTime;
			m_wstrIdentifier = "";
			m_blnIsVersionLicensed = false;
			m_wstrLockedConfigBy = "";
			m_warrLoginDomains = SellenorWStringArray.Empty;
			m_wstrNotificationReplyTo = "";
			m_wstrNotificationSender = "";
			m_lngProcHistMaxCount = 0;
			m_lngProcHistMaxHours = 0;
			// State starts at 0 as a plain Int64, with no TenantState value applied here.
			m_enuState = 0;
			m_wstrUniqueLogName = "";
			m_blnUseAssignedDomainsForLogin = false;
			m_blnUseRelay = false;
			// Every reference ID starts at 0 until an object or ID is assigned.
			m_refAppliedMasterConfig = 0;
			m_refConfigLimits = 0;
			m_refDatabase = 0;
			m_refDedicatedServer = 0;
			m_refDirectoryAD = 0;
			m_refDirectoryAzure = 0;
			m_refDirectoryLDIF = 0;
			m_refMasterConfig = 0;
			m_refRelay = 0;
			m_refUserRequestSettings = 0;
			// These assignments come after the zeros set above, so a new tenant keeps 1000 and 72.
			// Moving them above the zeroing lines would leave both history limits at 0.
			m_lngProcHistMaxCount = 1000;
			m_lngProcHistMaxHours = 72;

		}

		/// <summary>
		/// Copies the base state and each scalar and array field from the other tenant. The array
		/// fields take the same SellenorWStringArray references as the source, not new copies.
		/// </summary>
		public Tenant(Tenant other) : base((SellenorDBEntityTenant) other)
		{
			// Values are copied straight into the fields and not through the properties, so
			// SetChanged is not called for the copy. The m_ref fields are not copied and keep 0,
			// so the copy's _RefID properties read 0 whatever the source held.
			m_blnActivateUserLicencing = other.m_blnActivateUserLicencing;
			m_warrAdministrators = other.m_warrAdministrators;
			m_wstrAllAccessPassword = other.m_wstrAllAccessPassword;
			m_datAppliedMasterConfigDate = other.m_datAppliedMasterConfigDate;
			m_warrAssignedDomains = other.m_warrAssignedDomains;
			m_wstrComment = other.m_wstrComment;
			m_datCreationDate = other.m_datCreationDate;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_datExpiringDate = other.m_datExpiringDate;
			m_wstrIdentifier = other.m_wstrIdentifier;
			m_blnIsVersionLicensed = other.m_blnIsVersionLicensed;
			m_wstrLockedConfigBy = other.m_wstrLockedConfigBy;
			m_warrLoginDomains = other.m_warrLoginDomains;
			m_wstrNotificationReplyTo = other.m_wstrNotificationReplyTo;
			m_wstrNotificationSender = other.m_wstrNotificationSender;
			m_lngProcHistMaxCount = other.m_lngProcHistMaxCount;
			m_lngProcHistMaxHours = other.m_lngProcHistMaxHours;
			m_enuState = other.m_enuState;
			m_wstrUniqueLogName = other.m_wstrUniqueLogName;
			m_blnUseAssignedDomainsForLogin = other.m_blnUseAssignedDomainsForLogin;
			m_blnUseRelay = other.m_blnUseRelay;
		}

		/// <summary>
		/// The schema is initialized before it is returned. With true the caller may get a schema
		/// whose members and MemberSchema elements are still missing; with false it is fully built.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the shared static schema without starting initialization, so it is null if no
		/// GetRFLClassSchema or ClassSchema call has happened yet.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}
		public Tenant Clone()
		{
			// The cast holds because CloneRFL here returns a Tenant built by the copy constructor.
			return (Tenant) CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			// The copy gets the base state and the scalar and array fields of this tenant, but no
			// reference IDs.
			return new Tenant(this);
		}
		/// <summary>
		/// This is the factory passed to SellenorRFLSchema.Create. It returns a tenant with constructor
		/// defaults, such as 1000 and 72 for the history limits.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Tenant();
		}
		#endregion
	}
	#endregion
}
