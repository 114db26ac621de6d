/*
 * Defines a persisted job entity whose state is a set of flags, strings, numbers and references to
 * other stored objects, each tracked for changes. A static schema, built lazily by InitSchema and
 * shared by every instance, describes each persisted member and its tags and relations. Every
 * property setter reports the old and new value to SetChanged before storing the new one.
 * Reference properties keep only a long object ID and turn it into an object through Contexts
 * against the instance's DBContext. Related many-to-many and reverse-side links are resolved by
 * queries and are not held in fields. Copies are made through the copy constructor, which both
 * Clone and CloneRFL call.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
namespace TC
{
/// <summary>
/// Each persisted member below has a private backing field, a public property whose setter calls
/// SetChanged, and a matching MemberSchema element registered in InitSchema; a new member needs all
/// three or its changes are not tied to a schema element.
/// </summary>
public class JobBase : SellenorDBEntityTC
	{
#region Constructors

		/// <summary>
		/// Sets every field to an explicit starting value: false for flags, empty strings for text
		/// and 0 for numbers and object references.
		/// </summary>
		public JobBase()
		{
			m_blnActive = false;
			m_blnAudit = false;
			m_wstrComment = "";
			// SellenorDateTime.InvalidDateTime is used rather than a default struct value, so code
			// that checks for "no deactivation time" has to compare against InvalidDateTime.
			this.m_datDeactivationTime = MelvoRa.Cymerel.SellenorDateTime.InvalidDateTime;
			m_wstrDisplayName = "";
			m_blnDontAuditUnprocessed = false;
			m_blnECSplit = false;
			m_wstrEntryCondition = "";
			m_lngErrorCount = 0;
			m_blnIgnoreDomServerProc = false;
			m_blnIgnoreInStatistics = false;
			m_blnIgnoreQuarantineDocs = false;
			m_blnIgnoreSignedEncryptedMails = false;
			m_blnIsTemplate = false;
			// JobType holds the numeric value of the enum named by the JobTypes tag in InitSchema,
			// so 0 is simply the first numeric value of that enum and not a separate "unset"
			// marker.
			m_enuJobType = 0;
			m_blnMissionCriticalEx = false;
			m_lngPriority = 0;
			m_blnProcessNotifications = false;
			m_blnRunsLongterm = false;
			m_wstrSubjExtChecked = "";
			m_enuSubjExtCheckedType = 0;
			m_blnVerbose = false;
			// A reference ID of 0 is the value a new job starts with, before any related object
			// has been assigned through the reference properties.
			m_refASJobError = 0;
			m_refASJobRestricted = 0;
			m_refASJobSuccessful = 0;
			m_refChain = 0;
			m_refCondition = 0;
			m_refECSLAMARec = 0;
			m_refECSLAMASen = 0;
			m_refPasswordManagement = 0;

			m_blnIgnoreSignedEncryptedMails = false;
			m_blnVerbose = false;
		}

		/// <summary>
		/// Copies the base entity state through base(other), then copies the scalar fields of this
		/// class one by one; string fields are assigned by reference, which is harmless because
		/// strings are immutable.
		/// </summary>
		public JobBase(JobBase other) :
			base(other)
		{

			m_blnActive = other.m_blnActive;
			m_blnAudit = other.m_blnAudit;
			m_wstrComment = other.m_wstrComment;
			// The deactivation time is copied as a value, so a copy that still holds
			// InvalidDateTime keeps meaning "no deactivation time".
			this.m_datDeactivationTime = other.m_datDeactivationTime;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_blnDontAuditUnprocessed = other.m_blnDontAuditUnprocessed;
			m_blnECSplit = other.m_blnECSplit;
			m_wstrEntryCondition = other.m_wstrEntryCondition;
			m_lngErrorCount = other.m_lngErrorCount;
			m_blnIgnoreDomServerProc = other.m_blnIgnoreDomServerProc;
			m_blnIgnoreInStatistics = other.m_blnIgnoreInStatistics;
			m_blnIgnoreQuarantineDocs = other.m_blnIgnoreQuarantineDocs;
			m_blnIgnoreSignedEncryptedMails = other.m_blnIgnoreSignedEncryptedMails;
			m_blnIsTemplate = other.m_blnIsTemplate;
			m_enuJobType = other.m_enuJobType;
			m_blnMissionCriticalEx = other.m_blnMissionCriticalEx;
			m_lngPriority = other.m_lngPriority;
			m_blnProcessNotifications = other.m_blnProcessNotifications;
			m_blnRunsLongterm = other.m_blnRunsLongterm;
			m_wstrSubjExtChecked = other.m_wstrSubjExtChecked;
			m_enuSubjExtCheckedType = other.m_enuSubjExtCheckedType;
			m_blnVerbose = other.m_blnVerbose;
		}


		#endregion Constructors

		#region Scheme

		/// <summary>
		/// One schema object is shared by all JobBase instances; it stays null until InitSchema
		/// first runs, and the attribute keeps it out of debugger views.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Static handles to each registered schema element, inheriting the base entity's elements;
		/// they are null until InitSchema runs with ignoreInitialization false, and setters pass
		/// them to SetChanged to say which member changed.
		/// </summary>
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static SellenorRFLSchemaElement Active {get; internal set;}
			public static SellenorRFLSchemaElement Audit {get; internal set;}
			public static SellenorRFLSchemaElement Comment {get; internal set;}
			public static SellenorRFLSchemaElement DisplayName {get; internal set;}
			public static SellenorRFLSchemaElement DontAuditUnprocessed {get; internal set;}
			public static SellenorRFLSchemaElement ECSplit {get; internal set;}
			public static SellenorRFLSchemaElement EntryCondition {get; internal set;}
			public static SellenorRFLSchemaElement IgnoreDomServerProc {get; internal set;}
			public static SellenorRFLSchemaElement IgnoreInStatistics {get; internal set;}
			public static SellenorRFLSchemaElement IgnoreQuarantineDocs {get; internal set;}
			public static SellenorRFLSchemaElement IgnoreSignedEncryptedMails {get; internal set;}
			public static SellenorRFLSchemaElement IsTemplate {get; internal set;}
			public static SellenorRFLSchemaElement JobType {get; internal set;}
			public static SellenorRFLSchemaElement MissionCriticalEx {get; internal set;}
			public static SellenorRFLSchemaElement Priority {get; internal set;}
			public static SellenorRFLSchemaElement ProcessNotifications {get; internal set;}
			public static SellenorRFLSchemaElement RunsLongterm {get; internal set;}
			public static SellenorRFLSchemaElement SubjExtChecked {get; internal set;}
			public static SellenorRFLSchemaElement SubjExtCheckedType {get; internal set;}
			public static SellenorRFLSchemaElement Verbose {get; internal set;}
			public static SellenorRFLSchemaElement ASJobError {get; internal set;}
			public static SellenorRFLSchemaElement ASJobRestricted {get; internal set;}
			public static SellenorRFLSchemaElement ASJobSuccessful {get; internal set;}
			public static SellenorRFLSchemaElement Chain {get; internal set;}
			public static SellenorRFLSchemaElement CndJobExecuted {get; internal set;}
			public static SellenorRFLSchemaElement Condition {get; internal set;}
			public static SellenorRFLSchemaElement ECSLAMARec {get; internal set;}
			public static SellenorRFLSchemaElement ECSLAMASen {get; internal set;}
			public static SellenorRFLSchemaElement ExcludedServers {get; internal set;}
			public static SellenorRFLSchemaElement PasswordManagement {get; internal set;}
		}
			
		/// <summary>
		/// Runs in two stages: the first call creates the empty schema object, and a call with
		/// ignoreInitialization false also fills in parent, tags and members once, guarded by the
		/// Complete flag. Passing true only guarantees the schema object exists, which is how
		/// related classes below obtain each other's schemas without requiring them to be fully
		/// populated.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			// Creating the schema only when the field is null keeps a single schema object however
			// many times this method is called.
			if(_schema == null)
			{
				// CreateRFL is handed to the schema as its factory, so the schema can create empty
				// JobBase instances; the key "joba" also appears as the classkey tag below.
				_schema = SellenorRFLSchema.Create((SellenorRFLSchema.GeminiFactory)CreateRFL, "joba", "JobBase", "urn:schemas:group-ag:content-classes:jobbase", "JobBase", typeof(JobBase).Namespace);
			}
			// Members are registered only once: after the first full pass sets Complete, later
			// calls with false return without touching the schema again.
			if(!ignoreInitialization && !_schema.Complete)
			{
				// The parent schema is requested fully initialized, so the base entity's members
				// are registered before this class's members are added.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "joba";
					_schema.Tags["language"] = "lss";


				// register members

				JobBase.MemberSchema.Active = _schema.AddSchemaElement(typeof(bool), "Active", 0);
				// set tags for this attribute
				{
					// The extended_metadata::name tag gives a second name for a member; here
					// Active is exposed as "Status", as Priority is as "Prio" and DisplayName as
					// "Name" further down.
					JobBase.MemberSchema.Active.Tags["extended_metadata::name"] = "Status";
				}
				JobBase.MemberSchema.Audit = _schema.AddSchemaElement(typeof(bool), "Audit", 0);
				JobBase.MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment", 0);
				// set tags for this attribute
				{
					// Comment and DisplayName carry the EXPORT language hint, and Comment is
					// additionally marked for multiline editing.
					JobBase.MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
					JobBase.MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";
					JobBase.MemberSchema.Comment.Tags["extended_metadata::name"] = "XX_Comment";
				}
				JobBase.MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);
				// set tags for this attribute
				{
					JobBase.MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
					JobBase.MemberSchema.DisplayName.Tags["extended_metadata::name"] = "Name";
				}
				JobBase.MemberSchema.DontAuditUnprocessed = _schema.AddSchemaElement(typeof(bool), "DontAuditUnprocessed", 0);
				JobBase.MemberSchema.ECSplit = _schema.AddSchemaElement(typeof(bool), "ECSplit", 0);
				JobBase.MemberSchema.EntryCondition = _schema.AddSchemaElement(typeof(string), "EntryCondition", 0);
				JobBase.MemberSchema.IgnoreDomServerProc = _schema.AddSchemaElement(typeof(bool), "IgnoreDomServerProc", 0);
				// The third argument is 1 only for IgnoreInStatistics and JobType, and these two
				// are also the only members tagged with the runtime stereotype.
				JobBase.MemberSchema.IgnoreInStatistics = _schema.AddSchemaElement(typeof(bool), "IgnoreInStatistics", 1);
				// set tags for this attribute
				{
					JobBase.MemberSchema.IgnoreInStatistics.Tags["stereotype"] = "runtime";
				}
				JobBase.MemberSchema.IgnoreQuarantineDocs = _schema.AddSchemaElement(typeof(bool), "IgnoreQuarantineDocs", 0);
				JobBase.MemberSchema.IgnoreSignedEncryptedMails = _schema.AddSchemaElement(typeof(bool), "IgnoreSignedEncryptedMails", 0);
				JobBase.MemberSchema.IsTemplate = _schema.AddSchemaElement(typeof(bool), "IsTemplate", 0);
				// JobType is stored as a long but tagged with an enum type name, so the schema
				// links the numeric value to the JobTypes enum; SubjExtCheckedType does the same
				// with ExtensionType.
				JobBase.MemberSchema.JobType = _schema.AddSchemaElement(typeof(long), "JobType", 1);
				// set tags for this attribute
				{
					JobBase.MemberSchema.JobType.Tags["stereotype"] = "runtime";
					JobBase.MemberSchema.JobType.Tags["gemini::enumtypename"] = "JobTypes";
				}
				JobBase.MemberSchema.MissionCriticalEx = _schema.AddSchemaElement(typeof(bool), "MissionCriticalEx", 0);
				JobBase.MemberSchema.Priority = _schema.AddSchemaElement(typeof(long), "Priority", 0);
				// set tags for this attribute
				{
					JobBase.MemberSchema.Priority.Tags["extended_metadata::name"] = "Prio";
				}
				JobBase.MemberSchema.ProcessNotifications = _schema.AddSchemaElement(typeof(bool), "ProcessNotifications", 0);
				// set tags for this attribute
				{
					JobBase.MemberSchema.ProcessNotifications.Tags["extended_metadata::name"] = "ProcessNotifications";
				}
				JobBase.MemberSchema.RunsLongterm = _schema.AddSchemaElement(typeof(bool), "RunsLongterm", 0);
				JobBase.MemberSchema.SubjExtChecked = _schema.AddSchemaElement(typeof(string), "SubjExtChecked", 0);
				JobBase.MemberSchema.SubjExtCheckedType = _schema.AddSchemaElement(typeof(long), "SubjExtCheckedType", 0);
				// set tags for this attribute
				{
					JobBase.MemberSchema.SubjExtCheckedType.Tags["gemini::enumtypename"] = "ExtensionType";
				}
				JobBase.MemberSchema.Verbose = _schema.AddSchemaElement(typeof(bool), "Verbose", 0);
				// Relation elements give the related type, the name of the column holding the
				// referenced ID, the related class's schema and the name of the opposite reference
				// on that class; all three action sequence links point at ActionSequence but with
				// different opposite names.
				JobBase.MemberSchema.ASJobError = _schema.AddRelationSchemaElement(typeof(TC.ActionSequence), "ASJobError_RefID", TC.ActionSequence.GetRFLClassSchema(true), "BaseError");
				// set tags for this attribute
				{
					JobBase.MemberSchema.ASJobError.Tags["aggregate"] = "aggregate";
					JobBase.MemberSchema.ASJobError.Tags["oppositereferencename"] = "BaseError";
					JobBase.MemberSchema.ASJobError.Tags["LNDEmbedded"] = "true";
					JobBase.MemberSchema.ASJobError.Tags["poco"] = "custom_impl";
					JobBase.MemberSchema.ASJobError.Tags["gemini::reftype"] = "single";
					JobBase.MemberSchema.ASJobError.Tags["gemini::reversereftype"] = "single";
				}
				JobBase.MemberSchema.ASJobRestricted = _schema.AddRelationSchemaElement(typeof(TC.ActionSequence), "ASJobRestricted_RefID", TC.ActionSequence.GetRFLClassSchema(true), "BaseRestricted");
				// set tags for this attribute
				{
					JobBase.MemberSchema.ASJobRestricted.Tags["aggregate"] = "aggregate";
					JobBase.MemberSchema.ASJobRestricted.Tags["oppositereferencename"] = "BaseRestricted";
					JobBase.MemberSchema.ASJobRestricted.Tags["LNDEmbedded"] = "true";
					JobBase.MemberSchema.ASJobRestricted.Tags["poco"] = "custom_impl";
					JobBase.MemberSchema.ASJobRestricted.Tags["gemini::reftype"] = "single";
					JobBase.MemberSchema.ASJobRestricted.Tags["gemini::reversereftype"] = "single";
				}
				JobBase.MemberSchema.ASJobSuccessful = _schema.AddRelationSchemaElement(typeof(TC.ActionSequence), "ASJobSuccessful_RefID", TC.ActionSequence.GetRFLClassSchema(true), "BaseSuccess");
				// set tags for this attribute
				{
					JobBase.MemberSchema.ASJobSuccessful.Tags["aggregate"] = "aggregate";
					JobBase.MemberSchema.ASJobSuccessful.Tags["oppositereferencename"] = "BaseSuccess";
					JobBase.MemberSchema.ASJobSuccessful.Tags["LNDEmbedded"] = "true";
					JobBase.MemberSchema.ASJobSuccessful.Tags["poco"] = "custom_impl";
					JobBase.MemberSchema.ASJobSuccessful.Tags["gemini::reftype"] = "single";
					JobBase.MemberSchema.ASJobSuccessful.Tags["gemini::reversereftype"] = "single";
				}
				// Chain is single from this side and multi in reverse, so one chain object can be
				// referenced by many jobs through its Jobs reference.
				JobBase.MemberSchema.Chain = _schema.AddRelationSchemaElement(typeof(TC.ChainBase), "Chain_RefID", TC.ChainBase.GetRFLClassSchema(true), "Jobs");
				// set tags for this attribute
				{
					JobBase.MemberSchema.Chain.Tags["aggregate"] = "aggregate";
					JobBase.MemberSchema.Chain.Tags["gemini::reftype"] = "single";
					JobBase.MemberSchema.Chain.Tags["gemini::reversereftype"] = "multi";
				}
				// A pure relation has no ID field here: the link is stored on the CndJobExecuted
				// side in its Job member, and the CndJobExecuted property below finds it by
				// querying on that member.
				JobBase.MemberSchema.CndJobExecuted = _schema.AddPureRelationElement("CndJobExecuted", TC.CndJobExecuted.GetRFLClassSchema(true), "Job", @"");{
					JobBase.MemberSchema.CndJobExecuted.Tags["gemini::generated"] = "true";
					JobBase.MemberSchema.CndJobExecuted.Tags["gemini::reftype"] = "single";
					JobBase.MemberSchema.CndJobExecuted.Tags["gemini::reversereftype"] = "single";
				}
				JobBase.MemberSchema.Condition = _schema.AddRelationSchemaElement(typeof(TC.CndLogical), "Condition_RefID", TC.CndLogical.GetRFLClassSchema(true), "Job");
				// set tags for this attribute
				{
					JobBase.MemberSchema.Condition.Tags["aggregate"] = "aggregate";
					JobBase.MemberSchema.Condition.Tags["poco"] = "custom_impl";
					JobBase.MemberSchema.Condition.Tags["gemini::reftype"] = "single";
					JobBase.MemberSchema.Condition.Tags["gemini::reversereftype"] = "single";
				}
				// ECSLAMARec and ECSLAMASen both point at SLAMA and differ only in the column name
				// and in the opposite reference name, JobRec versus JobSen.
				JobBase.MemberSchema.ECSLAMARec = _schema.AddRelationSchemaElement(typeof(TC.SLAMA), "ECSLAMARec_RefID", TC.SLAMA.GetRFLClassSchema(true), "JobRec");
				// set tags for this attribute
				{
					JobBase.MemberSchema.ECSLAMARec.Tags["aggregate"] = "aggregate";
					JobBase.MemberSchema.ECSLAMARec.Tags["poco"] = "custom_impl";
					JobBase.MemberSchema.ECSLAMARec.Tags["gemini::reftype"] = "single";
					JobBase.MemberSchema.ECSLAMARec.Tags["gemini::reversereftype"] = "single";
				}
				JobBase.MemberSchema.ECSLAMASen = _schema.AddRelationSchemaElement(typeof(TC.SLAMA), "ECSLAMASen_RefID", TC.SLAMA.GetRFLClassSchema(true), "JobSen");
				// set tags for this attribute
				{
					JobBase.MemberSchema.ECSLAMASen.Tags["aggregate"] = "aggregate";
					JobBase.MemberSchema.ECSLAMASen.Tags["poco"] = "custom_impl";
					JobBase.MemberSchema.ECSLAMASen.Tags["gemini::reftype"] = "single";
					JobBase.MemberSchema.ECSLAMASen.Tags["gemini::reversereftype"] = "single";
				}
				// Excluded servers are held in the many-to-many table MNTS_JB, whose JobBase
				// column refers to this job and whose Server column refers to the server; the tags
				// record the table and reference names used by the ExcludedServers property.
				JobBase.MemberSchema.ExcludedServers = _schema.AddPureRelationElement("ExcludedServers", TC.MNTS_JB.GetRFLClassSchema(true), "JobBase", @"Server");{
					JobBase.MemberSchema.ExcludedServers.Tags["classkey"] = "mnts_jb";
					JobBase.MemberSchema.ExcludedServers.Tags["mntablename"] = "MNTS_JB";
					JobBase.MemberSchema.ExcludedServers.Tags["mnreferencename"] = "JobBase";
					JobBase.MemberSchema.ExcludedServers.Tags["poco"] = "custom_impl";
					JobBase.MemberSchema.ExcludedServers.Tags["gemini::reftype"] = "multi";
					JobBase.MemberSchema.ExcludedServers.Tags["gemini::reversereftype"] = "mn";
				}
				JobBase.MemberSchema.PasswordManagement = _schema.AddRelationSchemaElement(typeof(TC.PwdMgmtJob), "PasswordManagement_RefID", TC.PwdMgmtJob.GetRFLClassSchema(true), "Job");
				// set tags for this attribute
				{
					JobBase.MemberSchema.PasswordManagement.Tags["aggregate"] = "aggregate";
					JobBase.MemberSchema.PasswordManagement.Tags["oppositereferencename"] = "Job";
					JobBase.MemberSchema.PasswordManagement.Tags["LNDEmbedded"] = "true";
					// PasswordManagement is the only relation here also tagged with
					// gemini::containment.
					JobBase.MemberSchema.PasswordManagement.Tags["gemini::containment"] = "true";
					JobBase.MemberSchema.PasswordManagement.Tags["gemini::reftype"] = "single";
					JobBase.MemberSchema.PasswordManagement.Tags["gemini::reversereftype"] = "single";
				}
				// Setting Complete last means members are registered before any caller can see the
				// schema as complete.
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Returns the static field without initializing it, so it is null until GetRFLClassSchema
		/// or ClassSchema has been called at least once.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get {return _schema;}
		}

		/// <summary>
		/// Always requests full initialization, so callers get a schema with every member
		/// registered.
		/// </summary>
		public static SellenorRFLSchema ClassSchema
		{
			get {return GetRFLClassSchema(false);}
		}

		/// <summary>
		/// With true the returned schema may have no members yet; with false all members, tags and
		/// the parent link are in place before it returns.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		#endregion Scheme

		#region Properties

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnActive;
		public bool Active
		{
			get {return m_blnActive;}
			set {
				// SetChanged receives the old value before the field is overwritten, since after
				// the assignment that value would be lost; every setter in this class keeps that
				// order.
				SetChanged(JobBase.MemberSchema.Active, m_blnActive, value);
				m_blnActive = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnAudit;
		public bool Audit
		{
			get {return m_blnAudit;}
			set {
				SetChanged(JobBase.MemberSchema.Audit, m_blnAudit, value);
				m_blnAudit = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrComment;
		public string Comment
		{
			get {return m_wstrComment;}
			set {
				SetChanged(JobBase.MemberSchema.Comment, m_wstrComment, value);
				m_wstrComment = value;
			}
		}


		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private MelvoRa.Cymerel.SellenorDateTime m_datDeactivationTime;
		/// <summary>
		/// This member has no MemberSchema element, so its setter passes null to SetChanged instead
		/// of a schema element.
		/// </summary>
		public MelvoRa.Cymerel.SellenorDateTime DeactivationTime
		{
			get {return m_datDeactivationTime;}
			set {
				SetChanged(null, m_datDeactivationTime, value);
				m_datDeactivationTime = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrDisplayName;
		public string DisplayName
		{
			get {return m_wstrDisplayName;}
			set {
				SetChanged(JobBase.MemberSchema.DisplayName, m_wstrDisplayName, value);
				m_wstrDisplayName = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnDontAuditUnprocessed;
		public bool DontAuditUnprocessed
		{
			get {return m_blnDontAuditUnprocessed;}
			set {
				SetChanged(JobBase.MemberSchema.DontAuditUnprocessed, m_blnDontAuditUnprocessed, value);
				m_blnDontAuditUnprocessed = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnECSplit;
		public bool ECSplit
		{
			get {return m_blnECSplit;}
			set {
				SetChanged(JobBase.MemberSchema.ECSplit, m_blnECSplit, value);
				m_blnECSplit = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrEntryCondition;
		public string EntryCondition
		{
			get {return m_wstrEntryCondition;}
			set {
				SetChanged(JobBase.MemberSchema.EntryCondition, m_wstrEntryCondition, value);
				m_wstrEntryCondition = value;
			}
		}


		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngErrorCount;
		/// <summary>
		/// Like DeactivationTime, ErrorCount is not registered in the schema, and its setter passes
		/// null to SetChanged.
		/// </summary>
		public long ErrorCount
		{
			get {return m_lngErrorCount;}
			set {
				SetChanged(null, m_lngErrorCount, value);
				m_lngErrorCount = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnIgnoreDomServerProc;
		public bool IgnoreDomServerProc
		{
			get {return m_blnIgnoreDomServerProc;}
			set {
				SetChanged(JobBase.MemberSchema.IgnoreDomServerProc, m_blnIgnoreDomServerProc, value);
				m_blnIgnoreDomServerProc = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnIgnoreInStatistics;
		public bool IgnoreInStatistics
		{
			get {return m_blnIgnoreInStatistics;}
			set {
				SetChanged(JobBase.MemberSchema.IgnoreInStatistics, m_blnIgnoreInStatistics, value);
				m_blnIgnoreInStatistics = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnIgnoreQuarantineDocs;
		public bool IgnoreQuarantineDocs
		{
			get {return m_blnIgnoreQuarantineDocs;}
			set {
				SetChanged(JobBase.MemberSchema.IgnoreQuarantineDocs, m_blnIgnoreQuarantineDocs, value);
				m_blnIgnoreQuarantineDocs = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnIgnoreSignedEncryptedMails;
		public bool IgnoreSignedEncryptedMails
		{
			get {return m_blnIgnoreSignedEncryptedMails;}
			set {
				SetChanged(JobBase.MemberSchema.IgnoreSignedEncryptedMails, m_blnIgnoreSignedEncryptedMails, value);
				m_blnIgnoreSignedEncryptedMails = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnIsTemplate;
		public bool IsTemplate
		{
			get {return m_blnIsTemplate;}
			set {
				SetChanged(JobBase.MemberSchema.IsTemplate, m_blnIsTemplate, value);
				m_blnIsTemplate = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuJobType;
		/// <summary>
		/// Holds the numeric value of a JobTypes enum, so any long can be stored here without a
		/// range check.
		/// </summary>
		public long JobType
		{
			get {return m_enuJobType;}
			set {
				SetChanged(JobBase.MemberSchema.JobType, m_enuJobType, value);
				m_enuJobType = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnMissionCriticalEx;
		public bool MissionCriticalEx
		{
			get {return m_blnMissionCriticalEx;}
			set {
				SetChanged(JobBase.MemberSchema.MissionCriticalEx, m_blnMissionCriticalEx, value);
				m_blnMissionCriticalEx = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngPriority;
		public long Priority
		{
			get {return m_lngPriority;}
			set {
				SetChanged(JobBase.MemberSchema.Priority, m_lngPriority, value);
				m_lngPriority = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnProcessNotifications;
		public bool ProcessNotifications
		{
			get {return m_blnProcessNotifications;}
			set {
				SetChanged(JobBase.MemberSchema.ProcessNotifications, m_blnProcessNotifications, value);
				m_blnProcessNotifications = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnRunsLongterm;
		public bool RunsLongterm
		{
			get {return m_blnRunsLongterm;}
			set {
				SetChanged(JobBase.MemberSchema.RunsLongterm, m_blnRunsLongterm, value);
				m_blnRunsLongterm = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrSubjExtChecked;
		public string SubjExtChecked
		{
			get {return m_wstrSubjExtChecked;}
			set {
				SetChanged(JobBase.MemberSchema.SubjExtChecked, m_wstrSubjExtChecked, value);
				m_wstrSubjExtChecked = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuSubjExtCheckedType;
		public long SubjExtCheckedType
		{
			get {return m_enuSubjExtCheckedType;}
			set {
				SetChanged(JobBase.MemberSchema.SubjExtCheckedType, m_enuSubjExtCheckedType, value);
				m_enuSubjExtCheckedType = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnVerbose;
		public bool Verbose
		{
			get {return m_blnVerbose;}
			set {
				SetChanged(JobBase.MemberSchema.Verbose, m_blnVerbose, value);
				m_blnVerbose = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refASJobError;
		/// <summary>
		/// The getter looks the object up by its stored ID in this instance's DBContext on every
		/// read; the setter converts the given object to its ID with GetObjectID and stores only
		/// that ID.
		/// </summary>
		public ActionSequence ASJobError
		{
			get {return  MelvoRa.Gemini.Contexts.GetInstance<ActionSequence>(this.DBContext, m_refASJobError);}
			set {
				long lngRef = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(JobBase.MemberSchema.ASJobError, m_refASJobError, lngRef);
				m_refASJobError = lngRef;
			}
		}
		/// <summary>
		/// Reads or writes the same ID field as ASJobError without resolving the object, and
		/// reports changes under the same schema element, so both properties stay in step.
		/// </summary>
		public long ASJobError_RefID
		{
			get {return m_refASJobError;}
			set {
				SetChanged(JobBase.MemberSchema.ASJobError, m_refASJobError, value);
				m_refASJobError = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refASJobRestricted;
		public ActionSequence ASJobRestricted
		{
			get {return  MelvoRa.Gemini.Contexts.GetInstance<ActionSequence>(this.DBContext, m_refASJobRestricted);}
			set {
				long lngRef = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(JobBase.MemberSchema.ASJobRestricted, m_refASJobRestricted, lngRef);
				m_refASJobRestricted = lngRef;
			}
		}
		public long ASJobRestricted_RefID
		{
			get {return m_refASJobRestricted;}
			set {
				SetChanged(JobBase.MemberSchema.ASJobRestricted, m_refASJobRestricted, value);
				m_refASJobRestricted = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refASJobSuccessful;
		public ActionSequence ASJobSuccessful
		{
			get {return  MelvoRa.Gemini.Contexts.GetInstance<ActionSequence>(this.DBContext, m_refASJobSuccessful);}
			set {
				long lngRef = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(JobBase.MemberSchema.ASJobSuccessful, m_refASJobSuccessful, lngRef);
				m_refASJobSuccessful = lngRef;
			}
		}
		public long ASJobSuccessful_RefID
		{
			get {return m_refASJobSuccessful;}
			set {
				SetChanged(JobBase.MemberSchema.ASJobSuccessful, m_refASJobSuccessful, value);
				m_refASJobSuccessful = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refChain;
		/// <summary>
		/// A job stores the ID of one chain, while the chain's side of the relation is the
		/// multi-valued Jobs reference.
		/// </summary>
		public ChainBase Chain
		{
			get {return  MelvoRa.Gemini.Contexts.GetInstance<ChainBase>(this.DBContext, m_refChain);}
			set {
				long lngRef = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(JobBase.MemberSchema.Chain, m_refChain, lngRef);
				m_refChain = lngRef;
			}
		}
		public long Chain_RefID
		{
			get {return m_refChain;}
			set {
				SetChanged(JobBase.MemberSchema.Chain, m_refChain, value);
				m_refChain = value;
			}
		}

		/// <summary>
		/// Unlike the ID-backed references, nothing is stored on this object: the getter finds the
		/// CndJobExecuted whose Job member equals this job's ObjectID, and the setter changes the
		/// Job member on the condition objects themselves, so no SetChanged call is made here.
		/// </summary>
		public CndJobExecuted CndJobExecuted
		{
			get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<CndJobExecuted>(this.DBContext, TC.CndJobExecuted.MemberSchema.Job, this.ObjectID); }
			set
			{
				// Example: if condition A currently points at this job and condition B is
				// assigned, A.Job is set to null and then B.Job to this job; assigning null only
				// clears A.
				CndJobExecuted old = this.CndJobExecuted;
				// When the same object is assigned again, old equals value and is not cleared, and
				// the branch below just sets its Job to this job once more.
				if (old != value && old != null)
				{
					old.Job = null;
				}
				if (value != null)
				{
					value.Job = this;
				}
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refCondition;
		public CndLogical Condition
		{
			get {return  MelvoRa.Gemini.Contexts.GetInstance<CndLogical>(this.DBContext, m_refCondition);}
			set {
				long lngRef = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(JobBase.MemberSchema.Condition, m_refCondition, lngRef);
				m_refCondition = lngRef;
			}
		}
		public long Condition_RefID
		{
			get {return m_refCondition;}
			set {
				SetChanged(JobBase.MemberSchema.Condition, m_refCondition, value);
				m_refCondition = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refECSLAMARec;
		public SLAMA ECSLAMARec
		{
			get {return  MelvoRa.Gemini.Contexts.GetInstance<SLAMA>(this.DBContext, m_refECSLAMARec);}
			set {
				long lngRef = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(JobBase.MemberSchema.ECSLAMARec, m_refECSLAMARec, lngRef);
				m_refECSLAMARec = lngRef;
			}
		}
		public long ECSLAMARec_RefID
		{
			get {return m_refECSLAMARec;}
			set {
				SetChanged(JobBase.MemberSchema.ECSLAMARec, m_refECSLAMARec, value);
				m_refECSLAMARec = value;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refECSLAMASen;
		public SLAMA ECSLAMASen
		{
			get {return  MelvoRa.Gemini.Contexts.GetInstance<SLAMA>(this.DBContext, m_refECSLAMASen);}
			set {
				long lngRef = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(JobBase.MemberSchema.ECSLAMASen, m_refECSLAMASen, lngRef);
				m_refECSLAMASen = lngRef;
			}
		}
		public long ECSLAMASen_RefID
		{
			get {return m_refECSLAMASen;}
			set {
				SetChanged(JobBase.MemberSchema.ECSLAMASen, m_refECSLAMASen, value);
				m_refECSLAMASen = value;
			}
		}

		/// <summary>
		/// The getter runs a many-to-many lookup through MNTS_JB each time it is read, matching
		/// this job's ObjectID in the JobBase column and returning the servers named in the Server
		/// column.
		/// </summary>
		public MelvoRa.Gemini.SellenorDBCollection<ToolServer> ExcludedServers
		{
			get { 
				return MelvoRa.Gemini.Contexts.GetInstancesMN<ToolServer, MNTS_JB>(this.DBContext, TC.MNTS_JB.GetRFLClassSchema(true), TC.MNTS_JB.MemberSchema.JobBase, this.ObjectID, TC.MNTS_JB.MemberSchema.Server);
			}
			set {
				 // Set mode makes the given collection the new set of excluded servers, whereas
				 // ExcludedServersAdd and ExcludedServersRemove use Add and Remove modes for the
				 // same table and columns.
				 MelvoRa.Gemini.Contexts.MaintainInstancesMN<ToolServer>(this.DBContext, value, TC.MNTS_JB.GetRFLClassSchema(true), TC.MNTS_JB.MemberSchema.JobBase, this.ObjectID, TC.MNTS_JB.MemberSchema.Server, Contexts.MaintenanceMode.Set);
			}
		}

		/// <summary>
		/// Adds links from this job to the given servers in MNTS_JB using Add mode, where the
		/// setter would use Set mode.
		/// </summary>
		public void ExcludedServersAdd(MelvoRa.Gemini.SellenorDBCollection<ToolServer> others)
		{
			Contexts.MaintainInstancesMN<ToolServer>(this.DBContext, others, TC.MNTS_JB.GetRFLClassSchema(true), TC.MNTS_JB.MemberSchema.JobBase, this.ObjectID, TC.MNTS_JB.MemberSchema.Server, Contexts.MaintenanceMode.Add);
		}

		/// <summary>
		/// Removes links between this job and the given servers in MNTS_JB using Remove mode.
		/// </summary>
		public void ExcludedServersRemove(MelvoRa.Gemini.SellenorDBCollection<ToolServer> others)
		{
			Contexts.MaintainInstancesMN<ToolServer>(this.DBContext, others, TC.MNTS_JB.GetRFLClassSchema(true), TC.MNTS_JB.MemberSchema.JobBase, this.ObjectID, TC.MNTS_JB.MemberSchema.Server, Contexts.MaintenanceMode.Remove);
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refPasswordManagement;
		/// <summary>
		/// Same ID-backed pattern as the other references, for a relation the schema marks with
		/// gemini::containment.
		/// </summary>
		public PwdMgmtJob PasswordManagement
		{
			get {return  MelvoRa.Gemini.Contexts.GetInstance<PwdMgmtJob>(this.DBContext, m_refPasswordManagement);}
			set {
				long lngRef = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(JobBase.MemberSchema.PasswordManagement, m_refPasswordManagement, lngRef);
				m_refPasswordManagement = lngRef;
			}
		}
		public long PasswordManagement_RefID
		{
			get {return m_refPasswordManagement;}
			set {
				SetChanged(JobBase.MemberSchema.PasswordManagement, m_refPasswordManagement, value);
				m_refPasswordManagement = value;
			}
		}
		#endregion

		#region Clone

		/// <summary>
		/// Clone current SellenorReflection object
		/// </summary>
		/// <returns>Clone of current SellenorReflection object</returns>
		public JobBase Clone()
		{
			// CloneRFL is virtual, so the cast holds as long as any override returns a JobBase or
			// a subclass of it.
			return (JobBase)CloneRFL();
		}

		public override MelvoRa.Gemini.SellenorReflection CloneRFL()
		{
			// The copy goes through the copy constructor, so the clone receives exactly what that
			// constructor copies.
			return new JobBase(this);
		}

		#endregion Clone

		#region Factory

		/// <summary>
		/// Registered as the factory in InitSchema, so the schema creates blank instances through
		/// the default constructor.
		/// </summary>
		static private MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new JobBase();
		}

		#endregion Factory
	}
}
