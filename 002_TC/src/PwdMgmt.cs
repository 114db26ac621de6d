/*
 * Holds one persisted password management configuration: strings, flags, day counts and enum
 * values stored as long, plus links to a complexity record, a database connection, a notification
 * template and a set of jobs. A static schema built lazily by InitSchema registers each member as
 * a tagged element, and the nested MemberSchema class exposes those elements. Every property
 * setter reports its change through SetChanged before storing the new value. Reference properties
 * keep only the related object's ID and resolve it through Contexts on each read, while JobConfigs
 * has no field and is queried from the jobs' side.
 */
using System.Diagnostics;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TC {
#pragma warning disable 1591

	/// <summary>Definition of password management configuration</summary>
	public class PwdMgmt : SellenorDBEntityTC {

		#region field declaration

		/// <summary>
		/// Backing fields for the properties below. Fields prefixed m_enu are long, but their
		/// schema elements carry an enum type name tag. Fields prefixed m_ref hold only the object
		/// ID of a related record.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private string m_wstrAltSenderAddress;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private string m_wstrComment;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private bool m_blnDeleteObsoleteOnly;
		/// <summary>
		/// Persisted as a long; the schema tags this member with the enum type name
		/// PwdMgmtRetention, so that enum supplies its meaningful values.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private long m_enuDeleteOldPasswords;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private bool m_blnDenyAccessForRecipients;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private bool m_blnDenyAccessForSender;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private string m_wstrDisplayName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private SellenorWStringArray m_warrExplicitAccessList;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private string m_wstrIdentifier;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private bool m_blnIgnoreComplexOnManSet;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private string m_wstrLNDReqMailAddress;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private long m_lngMaxAgeDays;
		/// <summary>
		/// Also a long with an enum type name tag in the schema, here PdfCrypt2BodyType.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private long m_enuNotificationType;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private string m_wstrPath;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private bool m_blnPostProcessPwdReq;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private long m_lngRegenerateDays;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private bool m_blnRegeneratePasswords;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private bool m_blnUseAltSenderAddress;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private bool m_blnUseSqlite;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private bool m_blnVerifyRecipient;
		/// <summary>
		/// The three m_ref fields store IDs only; the Complexity, Database and
		/// PasswordNotificationTpl getters turn the ID back into an object on every read, and the
		/// matching _RefID properties expose the raw number.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private long m_refComplexity;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private long m_refDatabase;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private long m_refPasswordNotificationTpl;

		#endregion
		#region schema

		/// <summary>
		/// Shared by all instances and created on the first GetRFLClassSchema call; the Schema
		/// property returns this field as it is, without triggering initialization.
		/// </summary>
		static SellenorRFLSchema _schema;
		/// <summary>
		/// Builds the schema in two stages. The first call creates the bare schema object and hands
		/// it CreateRFL as its instance factory; with ignoreInitialization true it stops there, so
		/// the caller may get a schema whose elements are not yet added. With false it adds parent,
		/// tags and all elements once, then sets Complete so that later calls return at the check
		/// below.
		/// </summary>
		static void InitSchema(bool ignoreInitialization) {
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "pdwmgm", "PwdMgmt", "urn:schemas:group-ag:content-classes:pwdmgmt", "PwdMgmt", typeof(PwdMgmt).Namespace);
			if (ignoreInitialization || _schema.Complete) return;
			// The parent is fetched with false, so the base entity schema is fully built before
			// this class's own elements are registered under it.
			_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false); //DBEntityTC
			_schema.Tags["classkey"] = "pdwmgm";
			_schema.Tags["language"] = "lss";
			// Each AddSchemaElement result goes into the matching MemberSchema property, which the
			// setters pass to SetChanged; these stay null until this code has run with
			// ignoreInitialization false.
			MemberSchema.AltSenderAddress = _schema.AddSchemaElement(typeof(string), "AltSenderAddress", 0);
			MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment", 0);
			// Tags are free-form key/value pairs stored on the element; the same LanguageHint
			// value is also set on DisplayName.
			MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
			MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";
			MemberSchema.DeleteObsoleteOnly = _schema.AddSchemaElement(typeof(bool), "DeleteObsoleteOnly", 0);
			MemberSchema.DeleteOldPasswords = _schema.AddSchemaElement(typeof(long), "DeleteOldPasswords", 0);
				MemberSchema.DeleteOldPasswords.Tags["gemini::enumtypename"] = "PwdMgmtRetention";
			MemberSchema.DenyAccessForRecipients = _schema.AddSchemaElement(typeof(bool), "DenyAccessForRecipients", 0);
			MemberSchema.DenyAccessForSender = _schema.AddSchemaElement(typeof(bool), "DenyAccessForSender", 0);
			MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);
			MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
			MemberSchema.ExplicitAccessList = _schema.AddSchemaElement(typeof(SellenorWStringArray), "ExplicitAccessList", 0);
			MemberSchema.Identifier = _schema.AddSchemaElement(typeof(string), "Identifier", 0);
			MemberSchema.IgnoreComplexOnManSet = _schema.AddSchemaElement(typeof(bool), "IgnoreComplexOnManSet", 0);
			MemberSchema.LNDReqMailAddress = _schema.AddSchemaElement(typeof(string), "LNDReqMailAddress", 0);
			MemberSchema.MaxAgeDays = _schema.AddSchemaElement(typeof(long), "MaxAgeDays", 0);
			MemberSchema.NotificationType = _schema.AddSchemaElement(typeof(long), "NotificationType", 0);
				MemberSchema.NotificationType.Tags["gemini::enumtypename"] = "PdfCrypt2BodyType";
			MemberSchema.Path = _schema.AddSchemaElement(typeof(string), "Path", 0);
			MemberSchema.PostProcessPwdReq = _schema.AddSchemaElement(typeof(bool), "PostProcessPwdReq", 0);
			MemberSchema.RegenerateDays = _schema.AddSchemaElement(typeof(long), "RegenerateDays", 0);
			MemberSchema.RegeneratePasswords = _schema.AddSchemaElement(typeof(bool), "RegeneratePasswords", 0);
			MemberSchema.UseAltSenderAddress = _schema.AddSchemaElement(typeof(bool), "UseAltSenderAddress", 0);
			MemberSchema.UseSqlite = _schema.AddSchemaElement(typeof(bool), "UseSqlite", 0);
			MemberSchema.VerifyRecipient = _schema.AddSchemaElement(typeof(bool), "VerifyRecipient", 0);
			// A relation element takes the property type, its column name ending in _RefID, the
			// target class schema and the name of the opposite member on the target. Related
			// schemas are fetched with true, so only their schema objects are needed here.
			// Complexity is single on both sides and carries the containment tag.
			MemberSchema.Complexity = _schema.AddRelationSchemaElement(typeof(PwdMgmtComplex), "Complexity_RefID", PwdMgmtComplex.GetRFLClassSchema(true), "PasswordManagementConfig");
				MemberSchema.Complexity.Tags["oppositereferencename"] = "PasswordManagementConfig";
				MemberSchema.Complexity.Tags["LNDEmbedded"] = "true";
				MemberSchema.Complexity.Tags["gemini::containment"] = "true";
				MemberSchema.Complexity.Tags["gemini::reftype"] = "single";
				MemberSchema.Complexity.Tags["gemini::reversereftype"] = "single";
			// Database is single here but multi in reverse: many configurations can store the same
			// connection ID in Database_RefID.
			MemberSchema.Database = _schema.AddRelationSchemaElement(typeof(DBConnection), "Database_RefID", DBConnection.GetRFLClassSchema(true), "PasswordManagementConfigs");
				MemberSchema.Database.Tags["oppositereferencename"] = "PasswordManagementConfigs";
				MemberSchema.Database.Tags["LNDEmbedded"] = "true";
				MemberSchema.Database.Tags["gemini::reftype"] = "single";
				MemberSchema.Database.Tags["gemini::reversereftype"] = "multi";
			// Added as a pure relation with no column in this class; the link is the GlobalConfig
			// member on PwdMgmtJob. That is why the JobConfigs property has no backing field and
			// queries by this object's ID.
			MemberSchema.JobConfigs = _schema.AddPureRelationElement("JobConfigs", PwdMgmtJob.GetRFLClassSchema(true), "GlobalConfig", string.Empty);
				MemberSchema.JobConfigs.Tags["gemini::generated"] = "true";
				MemberSchema.JobConfigs.Tags["gemini::reftype"] = "multi";
				MemberSchema.JobConfigs.Tags["gemini::reversereftype"] = "single";
			// Single here and multi in reverse, like Database, but without the LNDEmbedded tag.
			MemberSchema.PasswordNotificationTpl = _schema.AddRelationSchemaElement(typeof(NotificationTPL), "PasswordNotificationTpl_RefID", NotificationTPL.GetRFLClassSchema(true), "PasswordManagementConfigs");
				MemberSchema.PasswordNotificationTpl.Tags["oppositereferencename"] = "PasswordManagementConfigs";
				MemberSchema.PasswordNotificationTpl.Tags["gemini::reftype"] = "single";
				MemberSchema.PasswordNotificationTpl.Tags["gemini::reversereftype"] = "multi";
			// Set only after every element is added, so a run that throws midway leaves Complete
			// false and the next full call starts the setup again.
			_schema.Complete = true;
		}

		/// <summary>
		/// Hides the base MemberSchema with one static element per member of this class, while base
		/// elements stay reachable by inheritance. The internal setters are assigned here only by
		/// InitSchema.
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema {
			public static SellenorRFLSchemaElement AltSenderAddress { get; internal set; }
			public static SellenorRFLSchemaElement Comment { get; internal set; }
			public static SellenorRFLSchemaElement DeleteObsoleteOnly { get; internal set; }
			public static SellenorRFLSchemaElement DeleteOldPasswords { get; internal set; }
			public static SellenorRFLSchemaElement DenyAccessForRecipients { get; internal set; }
			public static SellenorRFLSchemaElement DenyAccessForSender { get; internal set; }
			public static SellenorRFLSchemaElement DisplayName { get; internal set; }
			public static SellenorRFLSchemaElement ExplicitAccessList { get; internal set; }
			public static SellenorRFLSchemaElement Identifier { get; internal set; }
			public static SellenorRFLSchemaElement IgnoreComplexOnManSet { get; internal set; }
			public static SellenorRFLSchemaElement LNDReqMailAddress { get; internal set; }
			public static SellenorRFLSchemaElement MaxAgeDays { get; internal set; }
			public static SellenorRFLSchemaElement NotificationType { get; internal set; }
			public static SellenorRFLSchemaElement Path { get; internal set; }
			public static SellenorRFLSchemaElement PostProcessPwdReq { get; internal set; }
			public static SellenorRFLSchemaElement RegenerateDays { get; internal set; }
			public static SellenorRFLSchemaElement RegeneratePasswords { get; internal set; }
			public static SellenorRFLSchemaElement UseAltSenderAddress { get; internal set; }
			public static SellenorRFLSchemaElement UseSqlite { get; internal set; }
			public static SellenorRFLSchemaElement VerifyRecipient { get; internal set; }
			public static SellenorRFLSchemaElement Complexity { get; internal set; }
			public static SellenorRFLSchemaElement Database { get; internal set; }
			public static SellenorRFLSchemaElement JobConfigs { get; internal set; }
			public static SellenorRFLSchemaElement PasswordNotificationTpl { get; internal set; }
		}

		#endregion

		#region property accessors

		/// <summary>Alternative sender address for notifications.</summary>
		public string AltSenderAddress {
			// Getters return the field directly; a new instance yields the empty string set in the
			// constructor.
			get { return m_wstrAltSenderAddress; }
			// Every setter in this class uses this order: SetChanged runs while the field still
			// holds the old value, so it receives old and new together. Setting Comment from "" to
			// "x" passes "" and "x". Assigning first would pass the new value twice.
			set {
				SetChanged(MemberSchema.AltSenderAddress, m_wstrAltSenderAddress, value);
				m_wstrAltSenderAddress = value;
			}
		}

		/// <summary>Comment for the config.</summary>
		public string Comment {
			get { return m_wstrComment; }
			set {
				SetChanged(MemberSchema.Comment, m_wstrComment, value);
				m_wstrComment = value;
			}
		}

		/// <summary>Determine wether to delete obsolete passwords only or all passwords according to retention time and state.</summary>
		public bool DeleteObsoleteOnly {
			get { return m_blnDeleteObsoleteOnly; }
			set {
				SetChanged(MemberSchema.DeleteObsoleteOnly, m_blnDeleteObsoleteOnly, value);
				m_blnDeleteObsoleteOnly = value;
			}
		}

		/// <summary>Determine the retention for old passwords.</summary>
		public long DeleteOldPasswords {
			// Returned as a raw long; no mapping to the retention enum happens in this class.
			get { return m_enuDeleteOldPasswords; }
			set {
				SetChanged(MemberSchema.DeleteOldPasswords, m_enuDeleteOldPasswords, value);
				m_enuDeleteOldPasswords = value;
			}
		}

		/// <summary>Determine wether the recipient is denied access to view the encrypted message.</summary>
		public bool DenyAccessForRecipients {
			get { return m_blnDenyAccessForRecipients; }
			set {
				SetChanged(MemberSchema.DenyAccessForRecipients, m_blnDenyAccessForRecipients, value);
				m_blnDenyAccessForRecipients = value;
			}
		}

		/// <summary>Determine wether the sender is denied access to view the encrypted message.</summary>
		public bool DenyAccessForSender {
			get { return m_blnDenyAccessForSender; }
			set {
				SetChanged(MemberSchema.DenyAccessForSender, m_blnDenyAccessForSender, value);
				m_blnDenyAccessForSender = value;
			}
		}

		/// <summary>Human readable identifier.</summary>
		public string DisplayName {
			get { return m_wstrDisplayName; }
			set {
				SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
				m_wstrDisplayName = value;
			}
		}

		/// <summary>List of email addresses that are granted permissions.</summary>
		public SellenorWStringArray ExplicitAccessList {
			// Returns whatever was last assigned; on a new instance that is the Empty value from
			// the constructor.
			get { return m_warrExplicitAccessList; }
			set {
				// Only assignment through this setter reports a change to SetChanged; altering the
				// array's contents by other means does not pass through here.
				SetChanged(MemberSchema.ExplicitAccessList, m_warrExplicitAccessList, value);
				m_warrExplicitAccessList = value;
			}
		}

		/// <summary>Gets or sets the identifier.</summary>
		public string Identifier {
			get { return m_wstrIdentifier; }
			set {
				SetChanged(MemberSchema.Identifier, m_wstrIdentifier, value);
				m_wstrIdentifier = value;
			}
		}

		/// <summary>Determine wether complexity requirements are validated if the password has been set manually.</summary>
		public bool IgnoreComplexOnManSet {
			get { return m_blnIgnoreComplexOnManSet; }
			set {
				SetChanged(MemberSchema.IgnoreComplexOnManSet, m_blnIgnoreComplexOnManSet, value);
				m_blnIgnoreComplexOnManSet = value;
			}
		}

		/// <summary>The mail address used for generating requests for password management.</summary>
		public string LNDReqMailAddress {
			get { return m_wstrLNDReqMailAddress; }
			set {
				SetChanged(MemberSchema.LNDReqMailAddress, m_wstrLNDReqMailAddress, value);
				m_wstrLNDReqMailAddress = value;
			}
		}

		/// <summary>Maximum password age in days used in password generation. Outside -> outdated and invalid (if configured).</summary>
		public long MaxAgeDays {
			// No range check is made, so zero or negative day counts are stored exactly as given.
			get { return m_lngMaxAgeDays; }
			set {
				SetChanged(MemberSchema.MaxAgeDays, m_lngMaxAgeDays, value);
				m_lngMaxAgeDays = value;
			}
		}

		/// <summary>Determines the notification type for the configured password policy.</summary>
		public long NotificationType {
			get { return m_enuNotificationType; }
			set {
				SetChanged(MemberSchema.NotificationType, m_enuNotificationType, value);
				m_enuNotificationType = value;
			}
		}

		/// <summary>Determines the path for this configuration for storing encrypted messages.</summary>
		public string Path {
			get { return m_wstrPath; }
			set {
				SetChanged(MemberSchema.Path, m_wstrPath, value);
				m_wstrPath = value;
			}
		}

		/// <summary>Determines wether password request messages are post-processed.</summary>
		public bool PostProcessPwdReq {
			get { return m_blnPostProcessPwdReq; }
			set {
				SetChanged(MemberSchema.PostProcessPwdReq, m_blnPostProcessPwdReq, value);
				m_blnPostProcessPwdReq = value;
			}
		}

		/// <summary>Determine regeneration time for password request messages.</summary>
		public long RegenerateDays {
			// Stored unchecked like MaxAgeDays; this class does not relate it to
			// RegeneratePasswords.
			get { return m_lngRegenerateDays; }
			set {
				SetChanged(MemberSchema.RegenerateDays, m_lngRegenerateDays, value);
				m_lngRegenerateDays = value;
			}
		}

		/// <summary>Determine wether the password message should be regenerated periodically.</summary>
		public bool RegeneratePasswords {
			get { return m_blnRegeneratePasswords; }
			set {
				SetChanged(MemberSchema.RegeneratePasswords, m_blnRegeneratePasswords, value);
				m_blnRegeneratePasswords = value;
			}
		}

		/// <summary>Determine wether the notification messages are sent using an alternate address.</summary>
		public bool UseAltSenderAddress {
			get { return m_blnUseAltSenderAddress; }
			set {
				SetChanged(MemberSchema.UseAltSenderAddress, m_blnUseAltSenderAddress, value);
				m_blnUseAltSenderAddress = value;
			}
		}

		/// <summary>Determine wether internal databases use SQLite to store data.</summary>
		public bool UseSqlite {
			get { return m_blnUseSqlite; }
			set {
				SetChanged(MemberSchema.UseSqlite, m_blnUseSqlite, value);
				m_blnUseSqlite = value;
			}
		}

		/// <summary>Determine wether the recipients email address is verified during generation of requests.</summary>
		public bool VerifyRecipient {
			get { return m_blnVerifyRecipient; }
			set {
				SetChanged(MemberSchema.VerifyRecipient, m_blnVerifyRecipient, value);
				m_blnVerifyRecipient = value;
			}
		}

		/// <summary>Contains the 1..1 relation to PwdMgmtComplex.PasswordManagementConfig</summary>
		public PwdMgmtComplex Complexity {
			// Looks up the stored ID in this entity's DBContext on every read, so the object comes
			// from the context rather than from a reference kept by this instance.
			get { return Contexts.GetInstance<PwdMgmtComplex>(DBContext, m_refComplexity); }
			set {
				// The object is reduced to its ID first, so the change is recorded as old ID
				// against new ID, the same as a write through Complexity_RefID.
				long lngValue = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Complexity, m_refComplexity, lngValue);
				m_refComplexity = lngValue;
			}
		}
		/// <summary>
		/// Raw-ID form of Complexity; it reports through the same MemberSchema.Complexity element,
		/// so either path marks the one relation as changed.
		/// </summary>
		public long Complexity_RefID {
			get { return m_refComplexity; }
			set {
				SetChanged(MemberSchema.Complexity, m_refComplexity, value);
				m_refComplexity = value;
			}
		}

		/// <summary>Contains the n..1 relation to DBConnection.PasswordManagementConfigs</summary>
		public DBConnection Database {
			// Same lookup pattern as Complexity, using the DBConnection type.
			get { return Contexts.GetInstance<DBConnection>(DBContext, m_refDatabase); }
			set {
				// A DBConnection object is reduced to its ID, which is all this side of the
				// many-to-one link stores.
				long lngValue = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Database, m_refDatabase, lngValue);
				m_refDatabase = lngValue;
			}
		}
		/// <summary>
		/// Writes the connection ID directly and reports it under the same Database element as the
		/// object setter.
		/// </summary>
		public long Database_RefID {
			get { return m_refDatabase; }
			set {
				SetChanged(MemberSchema.Database, m_refDatabase, value);
				m_refDatabase = value;
			}
		}

		/// <summary>Contains the 1..n relation to PwdMgmtJob.GlobalConfig</summary>
		public SellenorDBCollection<PwdMgmtJob> JobConfigs {
			// Each read asks Contexts for all PwdMgmtJob instances whose GlobalConfig equals this
			// ObjectID; assigning runs MaintainInstances in Set mode over the same link.
			get { return Contexts.GetInstances<PwdMgmtJob>(DBContext, PwdMgmtJob.MemberSchema.GlobalConfig, ObjectID); }
			set { Contexts.MaintainInstances(DBContext, value, PwdMgmtJob.GetRFLClassSchema(true), PwdMgmtJob.MemberSchema.GlobalConfig, ObjectID, Contexts.MaintenanceMode.Set); }
		}
		/// <summary>
		/// Uses the same call as the setter but in Add mode, so callers can extend the linked jobs
		/// without passing the whole collection.
		/// </summary>
		public void JobConfigsAdd(SellenorDBCollection<PwdMgmtJob> others) {
			Contexts.MaintainInstances(DBContext, others, PwdMgmtJob.GetRFLClassSchema(true), PwdMgmtJob.MemberSchema.GlobalConfig, ObjectID, Contexts.MaintenanceMode.Add);
		}
		/// <summary>
		/// Remove mode of the same call, for detaching only the given jobs from this configuration.
		/// </summary>
		public void JobConfigsRemove(SellenorDBCollection<PwdMgmtJob> others) {
			Contexts.MaintainInstances(DBContext, others, PwdMgmtJob.GetRFLClassSchema(true), PwdMgmtJob.MemberSchema.GlobalConfig, ObjectID, Contexts.MaintenanceMode.Remove);
		}

		/// <summary>Contains the n..1 relation to NotificationTPL.PasswordManagementConfigs</summary>
		public NotificationTPL PasswordNotificationTpl {
			// Resolves the template ID in this entity's DBContext on every read, like Database.
			get { return Contexts.GetInstance<NotificationTPL>(DBContext, m_refPasswordNotificationTpl); }
			set {
				// Reduced to its ID before SetChanged, matching the other reference setters.
				long lngValue = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.PasswordNotificationTpl, m_refPasswordNotificationTpl, lngValue);
				m_refPasswordNotificationTpl = lngValue;
			}
		}
		/// <summary>
		/// Raw-ID form of PasswordNotificationTpl, reporting under the same schema element.
		/// </summary>
		public long PasswordNotificationTpl_RefID {
			get { return m_refPasswordNotificationTpl; }
			set {
				SetChanged(MemberSchema.PasswordNotificationTpl, m_refPasswordNotificationTpl, value);
				m_refPasswordNotificationTpl = value;
			}
		}
		#endregion

		/// <summary>Creates a new TC.PwdMgmt instance</summary>
		public PwdMgmt() {
			// Strings start as empty rather than null, and the access list starts as
			// SellenorWStringArray.Empty. Readers of a new instance can therefore use them without null
			// checks.
			m_wstrAltSenderAddress = "";
			m_wstrComment = "";
			m_blnDeleteObsoleteOnly = false;
			// Enum-valued and day-count fields start at 0L, which is the value the retention and
			// notification settings have until assigned.
			m_enuDeleteOldPasswords = 0L;
			m_blnDenyAccessForRecipients = false;
			m_blnDenyAccessForSender = false;
			m_wstrDisplayName = "";
			m_warrExplicitAccessList = SellenorWStringArray.Empty;
			m_wstrIdentifier = "";
			m_blnIgnoreComplexOnManSet = false;
			m_wstrLNDReqMailAddress = "";
			m_lngMaxAgeDays = 0L;
			m_enuNotificationType = 0L;
			m_wstrPath = "";
			m_blnPostProcessPwdReq = false;
			m_lngRegenerateDays = 0L;
			m_blnRegeneratePasswords = false;
			m_blnUseAltSenderAddress = false;
			m_blnUseSqlite = false;
			m_blnVerifyRecipient = false;
			// Reference IDs start at 0, so the three reference getters look up ID 0 until a link
			// is assigned.
			m_refComplexity = 0;
			m_refDatabase = 0;
			m_refPasswordNotificationTpl = 0;
		}

		/// <summary>Creates a new TC.PwdMgmt instance</summary>
		/// <param name='other'>Source object</param>
		public PwdMgmt(PwdMgmt other)
			 : base(other) {
			// Copies field by field without the property setters, so no SetChanged calls are made
			// for the copied values.
			m_wstrAltSenderAddress = other.m_wstrAltSenderAddress;
			m_wstrComment = other.m_wstrComment;
			m_blnDeleteObsoleteOnly = other.m_blnDeleteObsoleteOnly;
			m_enuDeleteOldPasswords = other.m_enuDeleteOldPasswords;
			m_blnDenyAccessForRecipients = other.m_blnDenyAccessForRecipients;
			m_blnDenyAccessForSender = other.m_blnDenyAccessForSender;
			m_wstrDisplayName = other.m_wstrDisplayName;
			// Takes the source's access list value as it is held in the field.
			m_warrExplicitAccessList = other.m_warrExplicitAccessList;
			m_wstrIdentifier = other.m_wstrIdentifier;
			m_blnIgnoreComplexOnManSet = other.m_blnIgnoreComplexOnManSet;
			m_wstrLNDReqMailAddress = other.m_wstrLNDReqMailAddress;
			m_lngMaxAgeDays = other.m_lngMaxAgeDays;
			m_enuNotificationType = other.m_enuNotificationType;
			m_wstrPath = other.m_wstrPath;
			m_blnPostProcessPwdReq = other.m_blnPostProcessPwdReq;
			m_lngRegenerateDays = other.m_lngRegenerateDays;
			m_blnRegeneratePasswords = other.m_blnRegeneratePasswords;
			m_blnUseAltSenderAddress = other.m_blnUseAltSenderAddress;
			m_blnUseSqlite = other.m_blnUseSqlite;
			m_blnVerifyRecipient = other.m_blnVerifyRecipient;
		}

		#region library members
		/// <summary>Gets the assigned class schema</summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>Gets/initializes the class schema</summary>
		new public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
			// Passing true only ensures the schema object exists; ClassSchema passes false and
			// therefore always gets the fully built schema.
			InitSchema(ignoreInitialization);
			// The same static instance is returned for either flag; only how far it is filled
			// differs.
			return _schema;
		}

		/// <summary>Gets the assigned class schema</summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }

		/// <summary>Creates a clone of the TC.PwdMgmt instance</summary>
		new public PwdMgmt Clone() { return (PwdMgmt)CloneRFL(); }

		/// <summary>Creates a clone of the TC.PwdMgmt instance</summary>
		public override SellenorReflection CloneRFL() { return new PwdMgmt(this); }

		/// <summary>Creates a new instance for the class schema factory.</summary>
		static SellenorReflection CreateRFL() { return new PwdMgmt(); }

		#endregion

	}

#pragma warning restore 1591
}
