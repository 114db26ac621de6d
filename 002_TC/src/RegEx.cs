/*
 * Defines a stored regular-expression rule entity with plain fields for the expression,
 * replacement, priority and flags, plus five single-valued links to job objects kept as numeric
 * object IDs. InitSchema builds the class schema once, registering one schema element per field in
 * the nested MemberSchema holder. The property setters pass those elements to SetChanged, so each
 * edit is recorded against the right member before the field changes. Each link has two views over
 * one ID field: an object property that resolves or derives the ID through Contexts, and a _RefID
 * property that reads and writes the raw number. The schema must be completed, via ClassSchema or
 * GetRFLClassSchema(false), before the setters are used.
 */
namespace TC {
    using System.Diagnostics;
    
    public class RegEx : SellenorDBEntityTC {
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnActive;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrComment;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrDisplayName;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrExpression;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnIgnoreReplacement;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngPriority;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrReplacement;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refJobADRRecipients;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refJobADRSender;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refJobSARecipients;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refJobSASender;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refJobWDUSUrls;
        
        /// <summary>
        /// Shared by all RegEx instances but separate from the private schema fields of base and
        /// derived classes, so each class in the chain has its own schema object.
        /// </summary>
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;

        /// <summary>
        /// Two-phase setup: the schema object is created on the first call of any kind, while
        /// parent, tags and member elements are added only when ignoreInitialization is false and
        /// the schema is not yet Complete; Complete is set last, so a later call with false skips
        /// the whole block.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization) {
            if ((_schema == null)) {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "regx", "RegEx", "urn:schemas:group-ag:content-classes:regex", "RegEx", typeof(RegEx).Namespace);
            }
            if (((ignoreInitialization == false) 
                        && (_schema.Complete == false))) {
                // Requesting the parent with false makes the base schema fully built before this
                // one is linked to it.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "regx";
                // Each AddSchemaElement result is stored in MemberSchema; the property setters
                // read these handles, so they are null until this block has run.
                RegEx.MemberSchema.Active = _schema.AddSchemaElement(typeof(bool), "Active", 0L);
                RegEx.MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment", 0L);
                // Hint tags are only stored on the element here; nothing in this class reads them.
                RegEx.MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
                RegEx.MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";
                RegEx.MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0L);
                RegEx.MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
                RegEx.MemberSchema.Expression = _schema.AddSchemaElement(typeof(string), "Expression", 0L);
                RegEx.MemberSchema.IgnoreReplacement = _schema.AddSchemaElement(typeof(bool), "IgnoreReplacement", 0L);
                RegEx.MemberSchema.Priority = _schema.AddSchemaElement(typeof(long), "Priority", 0L);
                RegEx.MemberSchema.Replacement = _schema.AddSchemaElement(typeof(string), "Replacement", 0L);
                // Relation elements are keyed by the _RefID name and name the member on the target
                // side; the target schema is fetched with true, so only its schema object is
                // created here and its own member setup is not run by this call.
                RegEx.MemberSchema.JobADRRecipients = _schema.AddRelationSchemaElement(typeof(JobCWAddress), "JobADRRecipients_RefID", JobCWAddress.GetRFLClassSchema(true), "RegExRecipients");
                // Every relation gets the same three tags; only the element, target type and
                // reverse member name differ between the five links.
                RegEx.MemberSchema.JobADRRecipients.Tags["gemini::generated"] = "true";
                RegEx.MemberSchema.JobADRRecipients.Tags["gemini::reftype"] = "single";
                RegEx.MemberSchema.JobADRRecipients.Tags["gemini::reversereftype"] = "multi";
                RegEx.MemberSchema.JobADRSender = _schema.AddRelationSchemaElement(typeof(JobCWAddress), "JobADRSender_RefID", JobCWAddress.GetRFLClassSchema(true), "RegExSender");
                RegEx.MemberSchema.JobADRSender.Tags["gemini::generated"] = "true";
                RegEx.MemberSchema.JobADRSender.Tags["gemini::reftype"] = "single";
                RegEx.MemberSchema.JobADRSender.Tags["gemini::reversereftype"] = "multi";
                RegEx.MemberSchema.JobSARecipients = _schema.AddRelationSchemaElement(typeof(JobSimpleAction), "JobSARecipients_RefID", JobSimpleAction.GetRFLClassSchema(true), "RegExRecipients");
                RegEx.MemberSchema.JobSARecipients.Tags["gemini::generated"] = "true";
                RegEx.MemberSchema.JobSARecipients.Tags["gemini::reftype"] = "single";
                RegEx.MemberSchema.JobSARecipients.Tags["gemini::reversereftype"] = "multi";
                RegEx.MemberSchema.JobSASender = _schema.AddRelationSchemaElement(typeof(JobSimpleAction), "JobSASender_RefID", JobSimpleAction.GetRFLClassSchema(true), "RegExSender");
                RegEx.MemberSchema.JobSASender.Tags["gemini::generated"] = "true";
                RegEx.MemberSchema.JobSASender.Tags["gemini::reftype"] = "single";
                RegEx.MemberSchema.JobSASender.Tags["gemini::reversereftype"] = "multi";
                RegEx.MemberSchema.JobWDUSUrls = _schema.AddRelationSchemaElement(typeof(JobWDUrlScan), "JobWDUSUrls_RefID", JobWDUrlScan.GetRFLClassSchema(true), "UrlRegEx");
                RegEx.MemberSchema.JobWDUSUrls.Tags["gemini::generated"] = "true";
                RegEx.MemberSchema.JobWDUSUrls.Tags["gemini::reftype"] = "single";
                RegEx.MemberSchema.JobWDUSUrls.Tags["gemini::reversereftype"] = "multi";
                // Set only after every element is added, so a schema marked complete has its full
                // member list.
                _schema.Complete = true;
            }
        }
        
        public bool Active {
            get {
                return m_blnActive;
            }
            set {
                // SetChanged receives the old value before the field is overwritten; swapping the
                // two lines would report the new value as both old and new.
                this.SetChanged(RegEx.MemberSchema.Active, m_blnActive, value);
                m_blnActive = value;
            }
        }
        
        public string Comment {
            get {
                return m_wstrComment;
            }
            set {
                this.SetChanged(RegEx.MemberSchema.Comment, m_wstrComment, value);
                m_wstrComment = value;
            }
        }
        
        public string DisplayName {
            get {
                return m_wstrDisplayName;
            }
            set {
                this.SetChanged(RegEx.MemberSchema.DisplayName, m_wstrDisplayName, value);
                m_wstrDisplayName = value;
            }
        }
        
        public string Expression {
            get {
                return m_wstrExpression;
            }
            set {
                this.SetChanged(RegEx.MemberSchema.Expression, m_wstrExpression, value);
                m_wstrExpression = value;
            }
        }
        
        public bool IgnoreReplacement {
            get {
                return m_blnIgnoreReplacement;
            }
            set {
                this.SetChanged(RegEx.MemberSchema.IgnoreReplacement, m_blnIgnoreReplacement, value);
                m_blnIgnoreReplacement = value;
            }
        }
        
        public long Priority {
            get {
                return m_lngPriority;
            }
            set {
                // For example, raising Priority from 0 to 5 calls SetChanged with the Priority
                // element, 0 and 5, and only then stores 5.
                this.SetChanged(RegEx.MemberSchema.Priority, m_lngPriority, value);
                m_lngPriority = value;
            }
        }
        
        public string Replacement {
            get {
                return m_wstrReplacement;
            }
            set {
                this.SetChanged(RegEx.MemberSchema.Replacement, m_wstrReplacement, value);
                m_wstrReplacement = value;
            }
        }
        
        /// <summary>
        /// Object view of the link: the getter looks up the instance for the stored ID in this
        /// object's DBContext, and the setter stores the ID that GetObjectID derives from the given
        /// object.
        /// </summary>
        public JobCWAddress JobADRRecipients {
            get {
                return MelvoRa.Gemini.Contexts.GetInstance<JobCWAddress>(this.DBContext, m_refJobADRRecipients);
            }
            set {
                long id = MelvoRa.Gemini.Contexts.GetObjectID(value);
                // Change tracking uses the same element as JobADRRecipients_RefID, so both
                // properties record edits to one member.
                this.SetChanged(RegEx.MemberSchema.JobADRRecipients, m_refJobADRRecipients, id);
                m_refJobADRRecipients = id;
            }
        }
        
        /// <summary>
        /// Raw ID view of the same field as JobADRRecipients; writing it skips the object lookup,
        /// so a caller can set a link by number alone.
        /// </summary>
        public long JobADRRecipients_RefID {
            get {
                return m_refJobADRRecipients;
            }
            set {
                this.SetChanged(RegEx.MemberSchema.JobADRRecipients, m_refJobADRRecipients, value);
                m_refJobADRRecipients = value;
            }
        }
        
        public JobCWAddress JobADRSender {
            get {
                return MelvoRa.Gemini.Contexts.GetInstance<JobCWAddress>(this.DBContext, m_refJobADRSender);
            }
            set {
                long id = MelvoRa.Gemini.Contexts.GetObjectID(value);
                this.SetChanged(RegEx.MemberSchema.JobADRSender, m_refJobADRSender, id);
                m_refJobADRSender = id;
            }
        }
        
        public long JobADRSender_RefID {
            get {
                return m_refJobADRSender;
            }
            set {
                this.SetChanged(RegEx.MemberSchema.JobADRSender, m_refJobADRSender, value);
                m_refJobADRSender = value;
            }
        }
        
        /// <summary>
        /// JobSARecipients and JobSASender follow the JobCWAddress pattern but resolve
        /// JobSimpleAction instances.
        /// </summary>
        public JobSimpleAction JobSARecipients {
            get {
                return MelvoRa.Gemini.Contexts.GetInstance<JobSimpleAction>(this.DBContext, m_refJobSARecipients);
            }
            set {
                long id = MelvoRa.Gemini.Contexts.GetObjectID(value);
                this.SetChanged(RegEx.MemberSchema.JobSARecipients, m_refJobSARecipients, id);
                m_refJobSARecipients = id;
            }
        }
        
        /// <summary>
        /// As with JobADRRecipients, the raw ID property shares its field and schema element with
        /// the object property.
        /// </summary>
        public long JobSARecipients_RefID {
            get {
                return m_refJobSARecipients;
            }
            set {
                this.SetChanged(RegEx.MemberSchema.JobSARecipients, m_refJobSARecipients, value);
                m_refJobSARecipients = value;
            }
        }
        
        public JobSimpleAction JobSASender {
            get {
                return MelvoRa.Gemini.Contexts.GetInstance<JobSimpleAction>(this.DBContext, m_refJobSASender);
            }
            set {
                long id = MelvoRa.Gemini.Contexts.GetObjectID(value);
                this.SetChanged(RegEx.MemberSchema.JobSASender, m_refJobSASender, id);
                m_refJobSASender = id;
            }
        }
        
        public long JobSASender_RefID {
            get {
                return m_refJobSASender;
            }
            set {
                this.SetChanged(RegEx.MemberSchema.JobSASender, m_refJobSASender, value);
                m_refJobSASender = value;
            }
        }
        
        /// <summary>
        /// Links to a JobWDUrlScan; its schema element names UrlRegEx as the member on the target
        /// side.
        /// </summary>
        public JobWDUrlScan JobWDUSUrls {
            get {
                return MelvoRa.Gemini.Contexts.GetInstance<JobWDUrlScan>(this.DBContext, m_refJobWDUSUrls);
            }
            set {
                long id = MelvoRa.Gemini.Contexts.GetObjectID(value);
                this.SetChanged(RegEx.MemberSchema.JobWDUSUrls, m_refJobWDUSUrls, id);
                m_refJobWDUSUrls = id;
            }
        }
        
        public long JobWDUSUrls_RefID {
            get {
                return m_refJobWDUSUrls;
            }
            set {
                this.SetChanged(RegEx.MemberSchema.JobWDUSUrls, m_refJobWDUSUrls, value);
                m_refJobWDUSUrls = value;
            }
        }
        
        /// <summary>
        /// Gives every field an explicit start value: flags false, priority 0, strings empty rather
        /// than null, and all five link IDs 0.
        /// </summary>
        public RegEx() {
            m_blnActive = false;
            m_wstrComment = "";
            m_wstrDisplayName = "";
            m_wstrExpression = "";
            m_blnIgnoreReplacement = false;
            m_lngPriority = 0;
            m_wstrReplacement = "";
            m_refJobADRRecipients = 0;
            m_refJobADRSender = 0;
            m_refJobSARecipients = 0;
            m_refJobSASender = 0;
            m_refJobWDUSUrls = 0;
        }
        
        /// <summary>
        /// Runs the base copy constructor first, then takes over the plain value fields from other.
        /// </summary>
        public RegEx(RegEx other) : 
                base(other) {
            m_blnActive = other.m_blnActive;
            m_wstrComment = other.m_wstrComment;
            m_wstrDisplayName = other.m_wstrDisplayName;
            m_wstrExpression = other.m_wstrExpression;
            m_blnIgnoreReplacement = other.m_blnIgnoreReplacement;
            m_lngPriority = other.m_lngPriority;
            m_wstrReplacement = other.m_wstrReplacement;
        }
        
        /// <summary>
        /// Returns a fully built schema, since it asks with ignoreInitialization false.
        /// </summary>
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
            get {
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Passing true only makes sure the schema object exists; passing false also completes it,
        /// including the parent link.
        /// </summary>
        public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the static field directly without calling InitSchema, so it reports whatever
        /// schema GetRFLClassSchema has already built; overriding it per class lets an instance
        /// report its most derived schema.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema {
            get {
                return _schema;
            }
        }

        /// <summary>
        /// The cast holds because CloneRFL is virtual: on a RegEx variable that holds a
        /// RegExAttachment it returns a RegExAttachment, which is still a RegEx.
        /// </summary>
        public RegEx Clone() {
            return ((RegEx)(CloneRFL()));
        }
        
        public override MelvoRa.Gemini.SellenorReflection CloneRFL() {
            return new RegEx(this);
        }

        /// <summary>
        /// Handed to SellenorRFLSchema.Create as the GeminiFactory delegate, so the schema can
        /// build new, default-initialized instances.
        /// </summary>
        private static MelvoRa.Gemini.SellenorReflection CreateRFL() {
            return new RegEx();
        }

        /// <summary>
        /// Holds the element handles written by InitSchema; the internal setters keep them writable
        /// only within this assembly, and derived MemberSchema classes inherit these statics.
        /// </summary>
        public class MemberSchema : SellenorDBEntityTC.MemberSchema {

            /// <summary>
            /// Each of these is null until InitSchema has run with ignoreInitialization false.
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Active {
                get;
                internal set;
            }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement Comment {
                get;
                internal set;
            }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement DisplayName {
                get;
                internal set;
            }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement Expression {
                get;
                internal set;
            }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement IgnoreReplacement {
                get;
                internal set;
            }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement Priority {
                get;
                internal set;
            }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement Replacement {
                get;
                internal set;
            }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement JobADRRecipients {
                get;
                internal set;
            }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement JobADRSender {
                get;
                internal set;
            }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement JobSARecipients {
                get;
                internal set;
            }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement JobSASender {
                get;
                internal set;
            }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement JobWDUSUrls {
                get;
                internal set;
            }
        }
    }
}
