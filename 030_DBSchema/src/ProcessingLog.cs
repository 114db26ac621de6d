/*
 * Defines persisted entity classes, each with a lazily built schema description, and a Root class
 * that validates raw numbers against its enums and hands every listed schema to a
 * SellenorRFLSchemaSet. Each entity keeps one static schema. InitSchema creates that schema on the
 * first request and adds the member elements, tags and parent link only when a complete schema is
 * asked for. The nested MemberSchema class then exposes those elements so property setters can
 * pass them to SetChanged. The relation properties on RPBEAction, RPBEAnalyse and RPBEJob read and
 * maintain RPSAction, RPSAnalyse and RPSJob instances through Contexts, keyed by this entity's
 * ObjectID.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization.Json;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

#pragma warning disable 1591

#pragma warning disable 162

namespace DBSchema
{
    /// <summary>
    /// Holds eight persisted members: six strings and two SellenorDateTime values. Every setter
    /// reports the member's schema element, its old value and its new value to SetChanged before
    /// storing the new value.
    /// </summary>
    public class ProcessingLog : SellenorDBEntity
    {

        // Info: App.Builder: Class Connector: Using <<grprfl>> class by yourself
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorDateTime m_datEndTime;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrMessageId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrProcessingHistory;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrRecipients;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrSender;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrServerName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorDateTime m_datStartTime;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrSubject;
		/// <summary>
		/// Shared by all instances. It is null until InitSchema first runs. If it was only
		/// requested with ignoreInitialization true, it exists but has no members yet.
		/// </summary>
		private static SellenorRFLSchema _schema;
        /// <summary>
        /// Works in two stages. The first call creates the schema object with CreateRFL as its
        /// factory. Members, tags and the parent link are added only when ignoreInitialization is
        /// false and Complete is not yet set. Example: GetRFLClassSchema(true) followed by
        /// ClassSchema creates the object on the first call and populates it on the second; a third
        /// call finds Complete true and does nothing.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create((SellenorRFLSchema.GeminiFactory) CreateRFL, "proclog", "ProcessingLog", "urn:schemas:group-ag:content-classes:processinglog", "ProcessingLog", typeof (ProcessingLog).Namespace);
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Setting the parent asks the base class for its complete schema, so the base is
				// initialized before this class adds its own members.
				_schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "proclog";
				// Each AddSchemaElement result is stored in MemberSchema so the setters can pass
				// it to SetChanged. Until this block runs, those static properties are null.
				MemberSchema.EndTime = _schema.AddSchemaElement(typeof (SellenorDateTime), "EndTime", 0L);
				MemberSchema.MessageId = _schema.AddSchemaElement(typeof (string), "MessageId", 0L);
				// MessageId, Sender, ServerName and Subject get both DBSize and DBSizeEnforce.
				// Recipients gets only a DBSize of 1024. ProcessingHistory and the two date
				// members get no size tag at all.
				MemberSchema.MessageId.Tags["DBSize"] = "1024";
				MemberSchema.MessageId.Tags["DBSizeEnforce"] = "true";
				MemberSchema.ProcessingHistory = _schema.AddSchemaElement(typeof (string), "ProcessingHistory", 0L);
				MemberSchema.Recipients = _schema.AddSchemaElement(typeof (string), "Recipients", 0L);
				MemberSchema.Recipients.Tags["DBSize"] = "1024";
				MemberSchema.Sender = _schema.AddSchemaElement(typeof (string), "Sender", 0L);
				MemberSchema.Sender.Tags["DBSize"] = "320";
				MemberSchema.Sender.Tags["DBSizeEnforce"] = "true";
				MemberSchema.ServerName = _schema.AddSchemaElement(typeof (string), "ServerName", 0L);
				MemberSchema.ServerName.Tags["DBSize"] = "64";
				MemberSchema.ServerName.Tags["DBSizeEnforce"] = "true";
				MemberSchema.StartTime = _schema.AddSchemaElement(typeof (SellenorDateTime), "StartTime", 0L);
				MemberSchema.Subject = _schema.AddSchemaElement(typeof (string), "Subject", 0L);
				MemberSchema.Subject.Tags["DBSize"] = "1024";
				MemberSchema.Subject.Tags["DBSizeEnforce"] = "true";
				// Set only after every element has been added, so a later call skips this block
				// instead of adding the elements a second time.
				_schema.Complete = true;
			}
		}

		public SellenorDateTime EndTime
		{
			get {
				return m_datEndTime;
			}
			set
			{
				// SetChanged receives the current field value before the assignment overwrites it.
				// Swapping these two lines would report the new value as both old and new; every
				// setter in this document follows the same order.
				SetChanged(MemberSchema.EndTime, m_datEndTime, value);
				m_datEndTime = value;
			}
		}
		public string MessageId
		{
			get {
				return m_wstrMessageId;
			}
			set
			{
				SetChanged(MemberSchema.MessageId, m_wstrMessageId, value);
				m_wstrMessageId = value;
			}
		}
		public string ProcessingHistory
		{
			get {
				return m_wstrProcessingHistory;
			}
			set
			{
				SetChanged(MemberSchema.ProcessingHistory, m_wstrProcessingHistory, value);
				m_wstrProcessingHistory = value;
			}
		}
		public string Recipients
		{
			get {
				return m_wstrRecipients;
			}
			set
			{
				SetChanged(MemberSchema.Recipients, m_wstrRecipients, value);
				m_wstrRecipients = value;
			}
		}
		public string Sender
		{
			get {
				return m_wstrSender;
			}
			set
			{
				SetChanged(MemberSchema.Sender, m_wstrSender, value);
				m_wstrSender = value;
			}
		}
		public string ServerName
		{
			get {
				return m_wstrServerName;
			}
			set
			{
				SetChanged(MemberSchema.ServerName, m_wstrServerName, value);
				m_wstrServerName = value;
			}
		}
		public SellenorDateTime StartTime
		{
			get {
				return m_datStartTime;
			}
			set
			{
				SetChanged(MemberSchema.StartTime, m_datStartTime, value);
				m_datStartTime = value;
			}
		}
		public string Subject
		{
			get {
				return m_wstrSubject;
			}
			set
			{
				SetChanged(MemberSchema.Subject, m_wstrSubject, value);
				m_wstrSubject = value;
			}
		}

        /// <summary>
        /// Strings start empty rather than null, and both times start as
        /// SellenorDateTime.InvalidDateTime, so a fresh instance has no null members.
        /// </summary>
        public ProcessingLog()
		{
			m_datEndTime = SellenorDateTime.InvalidDateTime;
			m_wstrMessageId = "";
			m_wstrProcessingHistory = "";
			m_wstrRecipients = "";
			m_wstrSender = "";
			m_wstrServerName = "";
			m_datStartTime = SellenorDateTime.InvalidDateTime;
			m_wstrSubject = "";
		}
        /// <summary>
        /// Copies each field directly instead of going through the setters, so no SetChanged calls
        /// are made. Inherited state goes through the base copy constructor. Sharing string
        /// references is harmless because strings are immutable.
        /// </summary>
        public ProcessingLog(ProcessingLog other): 
			base(other)
		{
			m_datEndTime = other.m_datEndTime;
			m_wstrMessageId = other.m_wstrMessageId;
			m_wstrProcessingHistory = other.m_wstrProcessingHistory;
			m_wstrRecipients = other.m_wstrRecipients;
			m_wstrSender = other.m_wstrSender;
			m_wstrServerName = other.m_wstrServerName;
			m_datStartTime = other.m_datStartTime;
			m_wstrSubject = other.m_wstrSubject;
		}
        /// <summary>
        /// Static holders for this class's schema elements, filled by InitSchema. Because it
        /// derives from the base MemberSchema, base elements can also be reached through this
        /// nested type.
        /// </summary>
        public class MemberSchema : SellenorDBEntity.MemberSchema
		{
			public static SellenorRFLSchemaElement EndTime { get; internal set; }
			public static SellenorRFLSchemaElement MessageId { get; internal set; }
			public static SellenorRFLSchemaElement ProcessingHistory { get; internal set; }
			public static SellenorRFLSchemaElement Recipients { get; internal set; }
			public static SellenorRFLSchemaElement Sender { get; internal set; }
			public static SellenorRFLSchemaElement ServerName { get; internal set; }
			public static SellenorRFLSchemaElement StartTime { get; internal set; }
			public static SellenorRFLSchemaElement Subject { get; internal set; }
		}
        /// <summary>
        /// Always requests the fully populated schema, so reading it runs InitSchema's second stage
        /// if that stage has not run yet.
        /// </summary>
        public static SellenorRFLSchema ClassSchema
		{
			get {
				return GetRFLClassSchema(false);
			}
		}
        /// <summary>
        /// Passing true returns the schema object even if its members have not been added yet.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		/// <summary>
		/// Reads the static field directly without calling InitSchema, so it returns the schema in
		/// whatever state it has reached.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get {
				return _schema;
			}
		}
        /// <summary>
        /// The cast holds because CloneRFL here builds a ProcessingLog through the copy
        /// constructor.
        /// </summary>
        public ProcessingLog Clone()
		{
			return (ProcessingLog) CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new ProcessingLog(this);
		}
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create for building empty instances. It uses the default
		/// constructor, so fields start at their defaults.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new ProcessingLog();
		}
	}

	/// <summary>
	/// Groups the enum validators, the enums they check, and the registration list covering every
	/// entity schema in the namespace.
	/// </summary>
	public class Root
    {
		/// <summary>
		/// Rejects values outside the int range first, because the (int) cast would otherwise wrap.
		/// For example, 4294967297 would become 1 and pass as EncryptSMIME. Within range,
		/// Enum.IsDefined accepts only declared numbers, so 5 and -1 both return false.
		/// </summary>
		public static bool ValidateKMBillingOperations(long value)
		{
			if (2147483647L < value || -2147483648L > value)
				return false;
			return System.Enum.IsDefined(typeof (KMBillingOperations), (int) value);
		}

		/// <summary>
		/// Uses the same two checks against RPQScale, whose declared values run from 0 to 4.
		/// </summary>
		public static bool ValidateRPQScale(long value)
		{
			if (2147483647L < value || -2147483648L > value)
				return false;
			return System.Enum.IsDefined(typeof (RPQScale), (int) value);
		}

		/// <summary>
		/// TaskState has a gap: 0 through 3 and 999 are valid, so 4 and 998 both return false.
		/// </summary>
		public static bool ValidateTaskState(long value)
		{
			if (2147483647L < value || -2147483648L > value)
				return false;
			return System.Enum.IsDefined(typeof (TaskState), (int) value);
		}

		/// <summary>
		/// Accepts 0 through 10. Zero is declared as Invalid yet still passes, because only
		/// membership is checked.
		/// </summary>
		public static bool ValidateTaskType(long value)
		{
			if (2147483647L < value || -2147483648L > value)
				return false;
			return System.Enum.IsDefined(typeof (TaskType), (int) value);
		}

		/// <summary>
		/// UserlistTagValue starts at 1, so 0, the default of an unset int, returns false.
		/// </summary>
		public static bool ValidateUserlistTagValue(long value)
		{
			if (2147483647L < value || -2147483648L > value)
				return false;
			return System.Enum.IsDefined(typeof (UserlistTagValue), (int) value);
		}
		/// <summary>
		/// Private lock object shared by every call to RegisterSchema.
		/// </summary>
		private static readonly object RegisterSchemaLock = new object();

        // This method does not exist in the database setup. It is used to register schemas for RFL use.
        public static void RegisterSchema(SellenorRFLSchemaSet schemaSet)
		{
			// Serializes concurrent registrations. Each ClassSchema read below runs that class's
			// full InitSchema, so two threads calling RegisterSchema do not populate schemas at
			// the same time through this method.
			lock (RegisterSchemaLock)
			{
				// Reading ClassSchema completes each class's schema before the set receives it.
				// The list covers forty classes.
				schemaSet.RegisterSchema(Blacklist.ClassSchema);
				schemaSet.RegisterSchema(DLPBaseline.ClassSchema);
				schemaSet.RegisterSchema(DLPBaselineAtta.ClassSchema);
				schemaSet.RegisterSchema(DLPBaselineAttaView.ClassSchema);
				schemaSet.RegisterSchema(DLPCollect.ClassSchema);
				schemaSet.RegisterSchema(DLPCollectAtta.ClassSchema);
				schemaSet.RegisterSchema(DLPCollectAttaView.ClassSchema);
				schemaSet.RegisterSchema(DLPLive.ClassSchema);
				schemaSet.RegisterSchema(DLPLiveAtta.ClassSchema);
				schemaSet.RegisterSchema(DLPLiveAttaView.ClassSchema);
				schemaSet.RegisterSchema(KMBillingBase.ClassSchema);
				schemaSet.RegisterSchema(KMBillingRecord.ClassSchema);
				schemaSet.RegisterSchema(LicenseData.ClassSchema);
				schemaSet.RegisterSchema(LoggedInUser.ClassSchema);
				schemaSet.RegisterSchema(PerUserLicense.ClassSchema);
				schemaSet.RegisterSchema(ProcessingLog.ClassSchema);
				schemaSet.RegisterSchema(RPBEAction.ClassSchema);
				schemaSet.RegisterSchema(RPBEAnalyse.ClassSchema);
				schemaSet.RegisterSchema(RPBEJob.ClassSchema);
				schemaSet.RegisterSchema(RPBETag.ClassSchema);
				schemaSet.RegisterSchema(RPQAction.ClassSchema);
				schemaSet.RegisterSchema(RPQAnalyse.ClassSchema);
				schemaSet.RegisterSchema(RPQBase.ClassSchema);
				schemaSet.RegisterSchema(RPQItem.ClassSchema);
				schemaSet.RegisterSchema(RPQThroughput.ClassSchema);
				schemaSet.RegisterSchema(RPQTop10Virus.ClassSchema);
				schemaSet.RegisterSchema(RPQuery.ClassSchema);
				schemaSet.RegisterSchema(RPSAction.ClassSchema);
				schemaSet.RegisterSchema(RPSAnalyse.ClassSchema);
				schemaSet.RegisterSchema(RPSJob.ClassSchema);
				schemaSet.RegisterSchema(RPSSummary.ClassSchema);
				schemaSet.RegisterSchema(Task.ClassSchema);
				schemaSet.RegisterSchema(UserSpecificData.ClassSchema);
				schemaSet.RegisterSchema(Userlist.ClassSchema);
				schemaSet.RegisterSchema(UserlistEntry.ClassSchema);
				schemaSet.RegisterSchema(UserlistOwner.ClassSchema);
				schemaSet.RegisterSchema(UserlistRestrictedSender.ClassSchema);
				schemaSet.RegisterSchema(UserlistTag.ClassSchema);
				schemaSet.RegisterSchema(Whitelist.ClassSchema);
				schemaSet.RegisterSchema(XX_TestTable.ClassSchema);
			}
		}

		/// <summary>
		/// Backed by int, which matches the (int) cast in ValidateKMBillingOperations.
		/// </summary>
		public enum KMBillingOperations : int
		{
			Other = 0,
			EncryptSMIME = 1,
			SignSMIME = 2,
			EncryptPGP = 3,
			SignPGP = 4,
		}

		public enum RPQScale : int
		{
			None = 0,
			Hourly = 1,
			Daily = 2,
			Weekly = 3,
			Monthly = 4,
		}

		/// <summary>
		/// Failed is 999 rather than 4.
		/// </summary>
		public enum TaskState : int
		{
			Created = 0,
			InProcess = 1,
			Finished = 2,
			Cancelled = 3,
			Failed = 999,
		}

		public enum TaskType : int
		{
			Invalid = 0,
			Clerk_ApplyPolicy = 1,
			TNT_ApplyMasterConfig = 2,
			TNT_DeployServer = 3,
			TNT_UpdateConfig = 4,
			License_ImportFromCsv = 5,
			TNT_DeployConfiguration = 6,
			TNT_SupportCollector = 7,
			Clerk_ConfigCleanup = 8,
			ReleaseQuarantine = 9,
			ReleaseToMailbox = 10,
		}

		public enum UserlistTagValue : int
		{
			Version = 1,
			LastMaintenance = 2,
			VersionData = 3,
		}
    }

    /// <summary>
    /// Wraps Root.RegisterSchema as an extension method on the schema set.
    /// </summary>
    public static class SellenorRFLSchemaSetExtensions
    {
        // This method is missing in generated classes, instead one must call DBSchema.Root.RegisterSchema by him/herself.
        public static SellenorRFLSchemaSet RegisterSchemaForDBSchema(this SellenorRFLSchemaSet schemaSet)
        {
            // Returns the same instance it received, so registration can be written inline after
            // creating a set.
            Root.RegisterSchema(schemaSet);
            return schemaSet;
        }
    }

    /// <summary>
    /// Holds a single Name and a one-to-many relation to RPSAction. Each RPSAction refers back to
    /// this entity through its BEAction member.
    /// </summary>
    public class RPBEAction : SellenorDBEntity
    {

        // Info: App.Builder: Class Connector: Using <<grprfl>> class by yourself
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrName;
		private static SellenorRFLSchema _schema;
        private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create((SellenorRFLSchema.GeminiFactory) CreateRFL, "rpbequ", "RPBEAction", "urn:schemas:group-ag:content-classes:rpbeaction", "RPBEAction", typeof (RPBEAction).Namespace);
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Besides the parent link and class key, this class sets stereotype and dbbased
				// tags, which ProcessingLog does not set.
				_schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
				_schema.Tags["stereotype"] = "baseentity";
				_schema.Tags["classkey"] = "rpbequ";
				_schema.Tags["dbbased"] = "reporting";
				MemberSchema.Name = _schema.AddSchemaElement(typeof (string), "Name", 0L);
				// Name is tagged Indexed as noduplicates with a DBSize of 200, but gets no
				// DBSizeEnforce tag.
				MemberSchema.Name.Tags["Indexed"] = "noduplicates";
				MemberSchema.Name.Tags["DBSize"] = "200";
				// The relation target is fetched with GetRFLClassSchema(true). That only creates
				// RPSAction's schema object and does not run RPSAction's member setup from inside
				// this initialization. The tags mark this side as multi and the reverse side as
				// single.
				MemberSchema.Actions = _schema.AddPureRelationElement("Actions", RPSAction.GetRFLClassSchema(true), "BEAction", string.Empty);
				MemberSchema.Actions.Tags["gemini::reftype"] = "multi";
				MemberSchema.Actions.Tags["gemini::reversereftype"] = "single";
				_schema.Complete = true;
			}
		}

		public string Name
		{
			get {
				return m_wstrName;
			}
			set
			{
				SetChanged(MemberSchema.Name, m_wstrName, value);
				m_wstrName = value;
			}
		}

		#region Actions BEAction
		/// <summary>
		/// No field backs this property. Each get asks Contexts for the RPSAction instances in
		/// DBContext whose BEAction matches this ObjectID, so the result is fetched anew on every
		/// read rather than cached here.
		/// </summary>
		public SellenorDBCollection<DBSchema.RPSAction> Actions
		{
			get {
				return Contexts.GetInstances<DBSchema.RPSAction>(DBContext, RPSAction.MemberSchema.BEAction, ObjectID);
			}
			// Passes the whole collection with MaintenanceMode.Set. ActionsAdd and ActionsRemove
			// make the same call with Add and Remove, so all three go through one maintenance
			// method keyed on BEAction and ObjectID.
			set
			{
				Contexts.MaintainInstances(DBContext, value, DBSchema.RPSAction.GetRFLClassSchema(true), RPSAction.MemberSchema.BEAction, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}
		public void ActionsAdd(SellenorDBCollection<DBSchema.RPSAction> others)
		{
			Contexts.MaintainInstances(DBContext, others, DBSchema.RPSAction.GetRFLClassSchema(true), RPSAction.MemberSchema.BEAction, ObjectID, Contexts.MaintenanceMode.Add);
		}
		public void ActionsRemove(SellenorDBCollection<DBSchema.RPSAction> others)
		{
			Contexts.MaintainInstances(DBContext, others, DBSchema.RPSAction.GetRFLClassSchema(true), RPSAction.MemberSchema.BEAction, ObjectID, Contexts.MaintenanceMode.Remove);
		}
		#endregion

        /// <summary>
        /// Name starts empty, not null.
        /// </summary>
        public RPBEAction()
		{
			m_wstrName = "";
		}
        /// <summary>
        /// Copies Name directly, bypassing SetChanged. Related RPSAction instances are not copied,
        /// because Actions is not held in a field.
        /// </summary>
        public RPBEAction(RPBEAction other): 
			base(other)
		{
			m_wstrName = other.m_wstrName;
		}
        /// <summary>
        /// Actions is a relation element rather than a stored value. The Actions property uses
        /// RPSAction.MemberSchema.BEAction, not this element.
        /// </summary>
        public class MemberSchema : SellenorDBEntity.MemberSchema
		{
			public static SellenorRFLSchemaElement Name { get; internal set; }
			public static SellenorRFLSchemaElement Actions { get; internal set; }
		}
        public static SellenorRFLSchema ClassSchema
		{
			get {
				return GetRFLClassSchema(false);
			}
		}
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		public override SellenorRFLSchema Schema
		{
			get {
				return _schema;
			}
		}
        public RPBEAction Clone()
		{
			return (RPBEAction) CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new RPBEAction(this);
		}
		/// <summary>
		/// Factory that InitSchema hands to SellenorRFLSchema.Create.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new RPBEAction();
		}
	}

    /// <summary>
    /// Has the same shape as RPBEAction, but relates to RPSAnalyse through RPSAnalyse's BEAnalyse
    /// member.
    /// </summary>
    public class RPBEAnalyse : SellenorDBEntity
    {

        // Info: App.Builder: Class Connector: Using <<grprfl>> class by yourself
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrName;
		private static SellenorRFLSchema _schema;
        private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create((SellenorRFLSchema.GeminiFactory) CreateRFL, "rpbevi", "RPBEAnalyse", "urn:schemas:group-ag:content-classes:rpbeanalyse", "RPBEAnalyse", typeof (RPBEAnalyse).Namespace);
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
				_schema.Tags["stereotype"] = "baseentity";
				_schema.Tags["classkey"] = "rpbevi";
				_schema.Tags["dbbased"] = "reporting";
				MemberSchema.Name = _schema.AddSchemaElement(typeof (string), "Name", 0L);
				MemberSchema.Name.Tags["Indexed"] = "noduplicates";
				MemberSchema.Name.Tags["DBSize"] = "200";
				// RPSAnalyse's schema is requested without population, following the same pattern
				// as RPSAction. The reftype tags again mark this side multi and the reverse side
				// single.
				MemberSchema.Analyse = _schema.AddPureRelationElement("Analyse", RPSAnalyse.GetRFLClassSchema(true), "BEAnalyse", string.Empty);
				MemberSchema.Analyse.Tags["gemini::reftype"] = "multi";
				MemberSchema.Analyse.Tags["gemini::reversereftype"] = "single";
				_schema.Complete = true;
			}
		}

		public string Name
		{
			get {
				return m_wstrName;
			}
			set
			{
				SetChanged(MemberSchema.Name, m_wstrName, value);
				m_wstrName = value;
			}
		}

		#region Analyse BEAnalyse
		/// <summary>
		/// Each read asks Contexts for the RPSAnalyse instances in DBContext whose BEAnalyse
		/// matches this ObjectID.
		/// </summary>
		public SellenorDBCollection<DBSchema.RPSAnalyse> Analyse
		{
			get {
				return Contexts.GetInstances<DBSchema.RPSAnalyse>(DBContext, RPSAnalyse.MemberSchema.BEAnalyse, ObjectID);
			}
			set
			{
				Contexts.MaintainInstances(DBContext, value, DBSchema.RPSAnalyse.GetRFLClassSchema(true), RPSAnalyse.MemberSchema.BEAnalyse, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}
		/// <summary>
		/// AnalyseAdd and AnalyseRemove differ from the Analyse setter only in the MaintenanceMode
		/// they pass.
		/// </summary>
		public void AnalyseAdd(SellenorDBCollection<DBSchema.RPSAnalyse> others)
		{
			Contexts.MaintainInstances(DBContext, others, DBSchema.RPSAnalyse.GetRFLClassSchema(true), RPSAnalyse.MemberSchema.BEAnalyse, ObjectID, Contexts.MaintenanceMode.Add);
		}
		public void AnalyseRemove(SellenorDBCollection<DBSchema.RPSAnalyse> others)
		{
			Contexts.MaintainInstances(DBContext, others, DBSchema.RPSAnalyse.GetRFLClassSchema(true), RPSAnalyse.MemberSchema.BEAnalyse, ObjectID, Contexts.MaintenanceMode.Remove);
		}
		#endregion

        public RPBEAnalyse()
		{
			m_wstrName = "";
		}
        /// <summary>
        /// Copies only Name; the related RPSAnalyse instances stay with the database context and
        /// are not duplicated.
        /// </summary>
        public RPBEAnalyse(RPBEAnalyse other): 
			base(other)
		{
			m_wstrName = other.m_wstrName;
		}
        public class MemberSchema : SellenorDBEntity.MemberSchema
		{
			public static SellenorRFLSchemaElement Name { get; internal set; }
			public static SellenorRFLSchemaElement Analyse { get; internal set; }
		}
        public static SellenorRFLSchema ClassSchema
		{
			get {
				return GetRFLClassSchema(false);
			}
		}
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		public override SellenorRFLSchema Schema
		{
			get {
				return _schema;
			}
		}
        public RPBEAnalyse Clone()
		{
			return (RPBEAnalyse) CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new RPBEAnalyse(this);
		}
		private static SellenorReflection CreateRFL()
		{
			return new RPBEAnalyse();
		}
	}

    /// <summary>
    /// Has the same shape again, relating to RPSJob through RPSJob's BEJob member.
    /// </summary>
    public class RPBEJob : SellenorDBEntity
    {

        // Info: App.Builder: Class Connector: Using <<grprfl>> class by yourself
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrName;
		private static SellenorRFLSchema _schema;
        private static void InitSchema(bool ignoreInitialization)
		{
			// Creation passes the factory, the class key, the names, the content-class URN and
			// this type's namespace. The members are added only by a later call with
			// ignoreInitialization false.
			if (_schema == null)
				_schema = SellenorRFLSchema.Create((SellenorRFLSchema.GeminiFactory) CreateRFL, "rpbejb", "RPBEJob", "urn:schemas:group-ag:content-classes:rpbejob", "RPBEJob", typeof (RPBEJob).Namespace);
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
				_schema.Tags["stereotype"] = "baseentity";
				_schema.Tags["classkey"] = "rpbejb";
				_schema.Tags["dbbased"] = "reporting";
				MemberSchema.Name = _schema.AddSchemaElement(typeof (string), "Name", 0L);
				MemberSchema.Name.Tags["Indexed"] = "noduplicates";
				MemberSchema.Name.Tags["DBSize"] = "200";
				// Job is declared multi on this side, so the property below returns a collection
				// even though its name is singular.
				MemberSchema.Job = _schema.AddPureRelationElement("Job", RPSJob.GetRFLClassSchema(true), "BEJob", string.Empty);
				MemberSchema.Job.Tags["gemini::reftype"] = "multi";
				MemberSchema.Job.Tags["gemini::reversereftype"] = "single";
				_schema.Complete = true;
			}
		}

		public string Name
		{
			get {
				return m_wstrName;
			}
			set
			{
				SetChanged(MemberSchema.Name, m_wstrName, value);
				m_wstrName = value;
			}
		}

		#region Job BEJob
		/// <summary>
		/// Returns a collection fetched from DBContext on each read, keyed on
		/// RPSJob.MemberSchema.BEJob and this ObjectID.
		/// </summary>
		public SellenorDBCollection<DBSchema.RPSJob> Job
		{
			get {
				return Contexts.GetInstances<DBSchema.RPSJob>(DBContext, RPSJob.MemberSchema.BEJob, ObjectID);
			}
			set
			{
				Contexts.MaintainInstances(DBContext, value, DBSchema.RPSJob.GetRFLClassSchema(true), RPSJob.MemberSchema.BEJob, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}
		/// <summary>
		/// Same maintenance call as the Job setter, with MaintenanceMode.Add.
		/// </summary>
		public void JobAdd(SellenorDBCollection<DBSchema.RPSJob> others)
		{
			Contexts.MaintainInstances(DBContext, others, DBSchema.RPSJob.GetRFLClassSchema(true), RPSJob.MemberSchema.BEJob, ObjectID, Contexts.MaintenanceMode.Add);
		}
		/// <summary>
		/// Same maintenance call as the Job setter, with MaintenanceMode.Remove.
		/// </summary>
		public void JobRemove(SellenorDBCollection<DBSchema.RPSJob> others)
		{
			Contexts.MaintainInstances(DBContext, others, DBSchema.RPSJob.GetRFLClassSchema(true), RPSJob.MemberSchema.BEJob, ObjectID, Contexts.MaintenanceMode.Remove);
		}
		#endregion

        public RPBEJob()
		{
			m_wstrName = "";
		}
        public RPBEJob(RPBEJob other): 
			base(other)
		{
			m_wstrName = other.m_wstrName;
		}
        public class MemberSchema : SellenorDBEntity.MemberSchema
		{
			public static SellenorRFLSchemaElement Name { get; internal set; }
			public static SellenorRFLSchemaElement Job { get; internal set; }
		}
        public static SellenorRFLSchema ClassSchema
		{
			get {
				return GetRFLClassSchema(false);
			}
		}
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		public override SellenorRFLSchema Schema
		{
			get {
				return _schema;
			}
		}
        /// <summary>
        /// The cast holds because CloneRFL below builds an RPBEJob through the copy constructor.
        /// </summary>
        public RPBEJob Clone()
		{
			return (RPBEJob) CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new RPBEJob(this);
		}
		/// <summary>
		/// Factory registered in InitSchema; it uses the default constructor, so Name starts empty.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new RPBEJob();
		}
	}
}
