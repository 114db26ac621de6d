/*
 * Describes a persisted job holding five switches, four single references kept as numeric object
 * IDs, and six regular-expression child collections that live only in the data context and are
 * looked up by this job's ObjectID. A static schema object is built in two stages by InitSchema.
 * It is created on the first call and filled with one element per member, tagged for containment
 * and cardinality, on the first call that does not skip initialization. The MemberSchema
 * properties keep those elements so that each property setter can report its change through
 * SetChanged before the field is overwritten. Reference getters turn a stored ID back into an
 * object through DBContext, while collection accessors pass the work to Contexts with a Set, Add
 * or Remove mode.
 */
namespace TC {
    /// <summary>
    /// This class represents the simple job action
    /// </summary>
    public class JobSimpleAction : TC.JobBase {
        #region Member
        /// <summary>
        /// Hides the raw backing fields from the debugger's variable views, so inspection shows the
        /// properties instead; the same attribute is repeated on every field below.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnAddSMTPRegExRecips;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnExcerptAttachments;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnExcerptBody;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnIgnoreLinkedAttachments;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnMatchesAsFiles;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refASDone;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refAttaSelector;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refCallback;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refStellentExcerpter;
        #endregion
        #region Schema handling
        /// <summary>
        /// Shared by all instances; it can exist before it is populated, with Complete still false,
        /// because creation and population are separate steps in InitSchema.
        /// </summary>
        private static global::MelvoRa.Gemini.SellenorRFLSchema _schema;

        /// <summary>
        /// When ignoreInitialization is true the schema is only created, not populated; the
        /// relation elements below use exactly that for the other types' schemas, so those are
        /// created here without being filled.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization) {
            if (_schema == null) {
                // CreateRFL is handed over as the factory delegate the schema uses to make new
                // instances, together with the class key, names and content-class URN.
                _schema = global::MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "josac", "JobSimpleAction", "urn:schemas:group-ag:content-classes:jobsimpleaction", "JobSimpleAction", typeof(JobSimpleAction).Namespace);
            }
            // Population needs both conditions: the caller did not pass true and the schema is not
            // yet Complete. Example: GetRFLClassSchema(true) on a fresh class returns a schema
            // with no elements; a later ClassSchema read fills it, and any call after that skips
            // this block.
            if (!(ignoreInitialization || _schema.Complete)) {
                // The parent is fetched with false, so the base class schema is fully populated
                // before this schema is linked to it.
                _schema.Parent = TC.JobBase.GetRFLClassSchema(false);
                // The class key passed to Create is also stored as a tag on the schema.
                _schema.Tags["classkey"] = "josac";
                // Each boolean element is registered with its type, member name and 0L; the
                // returned element is stored in MemberSchema, where the matching property setter
                // picks it up.
                MemberSchema.AddSMTPRegExRecips = _schema.AddSchemaElement(typeof(bool), "AddSMTPRegExRecips", 0L);
                MemberSchema.ExcerptAttachments = _schema.AddSchemaElement(typeof(bool), "ExcerptAttachments", 0L);
                MemberSchema.ExcerptBody = _schema.AddSchemaElement(typeof(bool), "ExcerptBody", 0L);
                MemberSchema.IgnoreLinkedAttachments = _schema.AddSchemaElement(typeof(bool), "IgnoreLinkedAttachments", 0L);
                MemberSchema.MatchesAsFiles = _schema.AddSchemaElement(typeof(bool), "MatchesAsFiles", 0L);
                // Single references use AddRelationSchemaElement with the name of the long _RefID
                // property that stores the ID, the target type's schema fetched with true so it is
                // only created, and the name of the back reference on that type.
                MemberSchema.ASDone = _schema.AddRelationSchemaElement(typeof(global::TC.ActionSequence), "ASDone_RefID", global::TC.ActionSequence.GetRFLClassSchema(true), "JobSimpleActionDone");
                // ASDone is tagged aggregate, contained, custom_impl for poco and single on both
                // ends, and its XOR tag places it in the group ActionSequence_group1.
                MemberSchema.ASDone.Tags["aggregate"] = "aggregate";
                MemberSchema.ASDone.Tags["XOR"] = "ActionSequence_group1";
                MemberSchema.ASDone.Tags["oppositereferencename"] = "JobSimpleActionDone";
                MemberSchema.ASDone.Tags["poco"] = "custom_impl";
                MemberSchema.ASDone.Tags["gemini::containment"] = "true";
                MemberSchema.ASDone.Tags["gemini::reftype"] = "single";
                MemberSchema.ASDone.Tags["gemini::reversereftype"] = "single";
                // AttaSelector carries no containment or oppositereferencename tag, unlike ASDone
                // and Callback, though its relation element still names JobRegEx on the other
                // side.
                MemberSchema.AttaSelector = _schema.AddRelationSchemaElement(typeof(global::TC.FPSlama), "AttaSelector_RefID", global::TC.FPSlama.GetRFLClassSchema(true), "JobRegEx");
                MemberSchema.AttaSelector.Tags["aggregate"] = "aggregate";
                MemberSchema.AttaSelector.Tags["gemini::reftype"] = "single";
                MemberSchema.AttaSelector.Tags["gemini::reversereftype"] = "single";
                // Callback is contained and single on both ends but, unlike ASDone and
                // AttaSelector, has no aggregate tag.
                MemberSchema.Callback = _schema.AddRelationSchemaElement(typeof(global::TC.EPMatchCallback), "Callback_RefID", global::TC.EPMatchCallback.GetRFLClassSchema(true), "JobSimpleAction");
                MemberSchema.Callback.Tags["oppositereferencename"] = "JobSimpleAction";
                MemberSchema.Callback.Tags["gemini::containment"] = "true";
                MemberSchema.Callback.Tags["gemini::reftype"] = "single";
                MemberSchema.Callback.Tags["gemini::reversereftype"] = "single";
                // Collections use AddPureRelationElement: there is no field or _RefID here, the
                // link is held by the child's member named in the third argument, and reftype
                // multi with reversereftype single means many children, each pointing to one job.
                MemberSchema.RegExAttaContent = _schema.AddPureRelationElement("RegExAttaContent", global::TC.RegExAttachmentContent.GetRFLClassSchema(true), "JobSAAttaContent", string.Empty);
                MemberSchema.RegExAttaContent.Tags["oppositereferencename"] = "JobSAAttaContent";
                MemberSchema.RegExAttaContent.Tags["gemini::containment"] = "true";
                MemberSchema.RegExAttaContent.Tags["gemini::reftype"] = "multi";
                MemberSchema.RegExAttaContent.Tags["gemini::reversereftype"] = "single";
                MemberSchema.RegExAttaName = _schema.AddPureRelationElement("RegExAttaName", global::TC.RegExAttachmentName.GetRFLClassSchema(true), "JobSAAttaName", string.Empty);
                MemberSchema.RegExAttaName.Tags["oppositereferencename"] = "JobSAAttaName";
                MemberSchema.RegExAttaName.Tags["gemini::containment"] = "true";
                MemberSchema.RegExAttaName.Tags["gemini::reftype"] = "multi";
                MemberSchema.RegExAttaName.Tags["gemini::reversereftype"] = "single";
                MemberSchema.RegExBodies = _schema.AddPureRelationElement("RegExBodies", global::TC.RegExBody.GetRFLClassSchema(true), "JobSABody", string.Empty);
                MemberSchema.RegExBodies.Tags["oppositereferencename"] = "JobSABody";
                MemberSchema.RegExBodies.Tags["gemini::containment"] = "true";
                MemberSchema.RegExBodies.Tags["gemini::reftype"] = "multi";
                MemberSchema.RegExBodies.Tags["gemini::reversereftype"] = "single";
                MemberSchema.RegExHeaders = _schema.AddPureRelationElement("RegExHeaders", global::TC.RegExHeader.GetRFLClassSchema(true), "JobSAHeader", string.Empty);
                MemberSchema.RegExHeaders.Tags["oppositereferencename"] = "JobSAHeader";
                MemberSchema.RegExHeaders.Tags["gemini::containment"] = "true";
                MemberSchema.RegExHeaders.Tags["gemini::reftype"] = "multi";
                MemberSchema.RegExHeaders.Tags["gemini::reversereftype"] = "single";
                // Recipients and sender both use TC.RegEx and are kept apart only by their back
                // members JobSARecipients and JobSASender, so those two names must stay distinct.
                MemberSchema.RegExRecipients = _schema.AddPureRelationElement("RegExRecipients", global::TC.RegEx.GetRFLClassSchema(true), "JobSARecipients", string.Empty);
                MemberSchema.RegExRecipients.Tags["oppositereferencename"] = "JobSARecipients";
                MemberSchema.RegExRecipients.Tags["gemini::containment"] = "true";
                MemberSchema.RegExRecipients.Tags["gemini::reftype"] = "multi";
                MemberSchema.RegExRecipients.Tags["gemini::reversereftype"] = "single";
                MemberSchema.RegExSender = _schema.AddPureRelationElement("RegExSender", global::TC.RegEx.GetRFLClassSchema(true), "JobSASender", string.Empty);
                MemberSchema.RegExSender.Tags["oppositereferencename"] = "JobSASender";
                MemberSchema.RegExSender.Tags["gemini::containment"] = "true";
                MemberSchema.RegExSender.Tags["gemini::reftype"] = "multi";
                MemberSchema.RegExSender.Tags["gemini::reversereftype"] = "single";
                // StellentExcerpter differs from the other single references: reversereftype is
                // multi, so one excerpter may be referenced by several jobs, and it is not tagged
                // as contained.
                MemberSchema.StellentExcerpter = _schema.AddRelationSchemaElement(typeof(global::TC.EPStellentExcerpter), "StellentExcerpter_RefID", global::TC.EPStellentExcerpter.GetRFLClassSchema(true), "JobsAdvAction");
                MemberSchema.StellentExcerpter.Tags["aggregate"] = "aggregate";
                // This tag text matches the Obsolete attribute on both StellentExcerpter
                // properties; change them together.
                MemberSchema.StellentExcerpter.Tags["deprecated"] = "Version 17.1; use ExcerptAttachments instead";
                MemberSchema.StellentExcerpter.Tags["gemini::reftype"] = "single";
                MemberSchema.StellentExcerpter.Tags["gemini::reversereftype"] = "multi";
                // Complete is set last, so an exception while adding elements leaves it false and
                // the next call with false enters this block again on the same schema object.
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// This class defines the GEMINI schema (wrappers) for each Reflection class member
        /// </summary>
        public new class MemberSchema : TC.JobBase.MemberSchema {
            /// <summary>
            /// Each element stays null until InitSchema has populated the schema; the internal
            /// setters limit assignment to this assembly, and the property setters of the class
            /// pass these elements to SetChanged.
            /// </summary>
            public static global::MelvoRa.Gemini.SellenorRFLSchemaElement AddSMTPRegExRecips { get; internal set; }
            public static global::MelvoRa.Gemini.SellenorRFLSchemaElement ExcerptAttachments { get; internal set; }
            public static global::MelvoRa.Gemini.SellenorRFLSchemaElement ExcerptBody { get; internal set; }
            public static global::MelvoRa.Gemini.SellenorRFLSchemaElement IgnoreLinkedAttachments { get; internal set; }
            public static global::MelvoRa.Gemini.SellenorRFLSchemaElement MatchesAsFiles { get; internal set; }
            public static global::MelvoRa.Gemini.SellenorRFLSchemaElement ASDone { get; internal set; }
            public static global::MelvoRa.Gemini.SellenorRFLSchemaElement AttaSelector { get; internal set; }
            public static global::MelvoRa.Gemini.SellenorRFLSchemaElement Callback { get; internal set; }
            public static global::MelvoRa.Gemini.SellenorRFLSchemaElement RegExAttaContent { get; internal set; }
            public static global::MelvoRa.Gemini.SellenorRFLSchemaElement RegExAttaName { get; internal set; }
            public static global::MelvoRa.Gemini.SellenorRFLSchemaElement RegExBodies { get; internal set; }
            public static global::MelvoRa.Gemini.SellenorRFLSchemaElement RegExHeaders { get; internal set; }
            public static global::MelvoRa.Gemini.SellenorRFLSchemaElement RegExRecipients { get; internal set; }
            public static global::MelvoRa.Gemini.SellenorRFLSchemaElement RegExSender { get; internal set; }
            public static global::MelvoRa.Gemini.SellenorRFLSchemaElement StellentExcerpter { get; internal set; }
        }

        /// <summary>
        /// Provides access to this class's Reflection layer conforming RFL schema
        /// </summary>
        public new static global::MelvoRa.Gemini.SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        /// <summary>
        /// Returns this class's RFL schema, initializing it unless told otherwise
        /// </summary>
        public static global::MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
        /// <summary>
        /// Overwritten to provide access to the type-information-rich schema
        /// </summary>
        public override global::MelvoRa.Gemini.SellenorRFLSchema Schema { get { return _schema; } }
        #endregion
        #region Constructors
        /// <summary>
        /// Sets every flag to false and every reference ID to 0L, the same as the field defaults;
        /// the collections need no setup because they are not held in fields.
        /// </summary>
        public JobSimpleAction() {
            m_blnAddSMTPRegExRecips = false;
            m_blnExcerptAttachments = false;
            m_blnExcerptBody = false;
            m_blnIgnoreLinkedAttachments = false;
            m_blnMatchesAsFiles = false;
            m_refASDone = 0L;
            m_refAttaSelector = 0L;
            m_refCallback = 0L;
            m_refStellentExcerpter = 0L;
        }

        /// <summary>
        /// Copies only the five flags; the four reference ID fields keep their 0L default rather
        /// than the source's IDs, so a copy made through Clone or CloneRFL does not carry over
        /// ASDone, AttaSelector, Callback or StellentExcerpter.
        /// </summary>
        public JobSimpleAction(JobSimpleAction other) : base(other) {
            m_blnAddSMTPRegExRecips = other.m_blnAddSMTPRegExRecips;
            m_blnExcerptAttachments = other.m_blnExcerptAttachments;
            m_blnExcerptBody = other.m_blnExcerptBody;
            m_blnIgnoreLinkedAttachments = other.m_blnIgnoreLinkedAttachments;
            m_blnMatchesAsFiles = other.m_blnMatchesAsFiles;
        }
        #endregion
        #region Properties
        /// <summary>
        /// SetChanged receives the old and new value before the field is assigned; swapping the two
        /// lines would hand it the new value as the old one. Every setter in this class keeps this
        /// order.
        /// </summary>
        public bool AddSMTPRegExRecips {
            get { return m_blnAddSMTPRegExRecips; }
            set {
                SetChanged(MemberSchema.AddSMTPRegExRecips, m_blnAddSMTPRegExRecips, value);
                m_blnAddSMTPRegExRecips = value;
            }
        }

        /// <summary>
        /// Like the other flags, this is a plain stored value with change tracking; nothing in this
        /// class reads it to choose behaviour.
        /// </summary>
        public bool ExcerptAttachments {
            get { return m_blnExcerptAttachments; }
            set {
                SetChanged(MemberSchema.ExcerptAttachments, m_blnExcerptAttachments, value);
                m_blnExcerptAttachments = value;
            }
        }

        public bool ExcerptBody {
            get { return m_blnExcerptBody; }
            set {
                SetChanged(MemberSchema.ExcerptBody, m_blnExcerptBody, value);
                m_blnExcerptBody = value;
            }
        }

        public bool IgnoreLinkedAttachments {
            get { return m_blnIgnoreLinkedAttachments; }
            set {
                SetChanged(MemberSchema.IgnoreLinkedAttachments, m_blnIgnoreLinkedAttachments, value);
                m_blnIgnoreLinkedAttachments = value;
            }
        }

        /// <summary>
        /// Same pattern as the other four flags, each tied to its own MemberSchema element.
        /// </summary>
        public bool MatchesAsFiles {
            get { return m_blnMatchesAsFiles; }
            set {
                SetChanged(MemberSchema.MatchesAsFiles, m_blnMatchesAsFiles, value);
                m_blnMatchesAsFiles = value;
            }
        }

        /// <summary>
        /// Each read asks Contexts for the instance with the stored ID in the current DBContext, so
        /// the result depends on that context and not on an object kept here.
        /// </summary>
        public global::TC.ActionSequence ASDone {
            get { return global::MelvoRa.Gemini.Contexts.GetInstance<global::TC.ActionSequence>(DBContext, m_refASDone); }
            set {
                // The assigned object is reduced to its ID; the object itself is not kept, so
                // later reads go back through DBContext.
                var id = global::MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.ASDone, m_refASDone, id);
                m_refASDone = id;
            }
        }
        /// <summary>
        /// Writes the same field and reports through the same schema element as ASDone, so setting
        /// by ID and setting by object are tracked alike.
        /// </summary>
        public long ASDone_RefID {
            get { return m_refASDone; }
            set {
                SetChanged(MemberSchema.ASDone, m_refASDone, value);
                m_refASDone = value;
            }
        }

        public global::TC.FPSlama AttaSelector {
            get { return global::MelvoRa.Gemini.Contexts.GetInstance<global::TC.FPSlama>(DBContext, m_refAttaSelector); }
            set {
                // Same as ASDone: only the ID returned by GetObjectID is stored and tracked.
                var id = global::MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.AttaSelector, m_refAttaSelector, id);
                m_refAttaSelector = id;
            }
        }
        public long AttaSelector_RefID {
            get { return m_refAttaSelector; }
            set {
                SetChanged(MemberSchema.AttaSelector, m_refAttaSelector, value);
                m_refAttaSelector = value;
            }
        }

        public global::TC.EPMatchCallback Callback {
            get { return global::MelvoRa.Gemini.Contexts.GetInstance<global::TC.EPMatchCallback>(DBContext, m_refCallback); }
            set {
                // Same as ASDone: the Callback object is stored only as its ID.
                var id = global::MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Callback, m_refCallback, id);
                m_refCallback = id;
            }
        }
        /// <summary>
        /// Shares the field and schema element with Callback, so either route records the change
        /// the same way.
        /// </summary>
        public long Callback_RefID {
            get { return m_refCallback; }
            set {
                SetChanged(MemberSchema.Callback, m_refCallback, value);
                m_refCallback = value;
            }
        }

        /// <summary>
        /// There is no backing field: each read queries the context for RegExAttachmentContent
        /// instances whose JobSAAttaContent member holds this job's ObjectID, so the result
        /// reflects whatever the context links to this job at that moment.
        /// </summary>
        public global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegExAttachmentContent> RegExAttaContent {
            get { return global::MelvoRa.Gemini.Contexts.GetInstances<global::TC.RegExAttachmentContent>(DBContext, global::TC.RegExAttachmentContent.MemberSchema.JobSAAttaContent, ObjectID); }
            // The setter and the Add and Remove methods make the same MaintainInstances call and
            // differ only in the MaintenanceMode value; the child schema is fetched with true,
            // which creates it without populating it.
            set { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegExAttachmentContent>(DBContext, value, global::TC.RegExAttachmentContent.GetRFLClassSchema(true), global::TC.RegExAttachmentContent.MemberSchema.JobSAAttaContent, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
        }
        public void RegExAttaContentAdd(global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegExAttachmentContent> others) { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegExAttachmentContent>(DBContext, others, global::TC.RegExAttachmentContent.GetRFLClassSchema(true), global::TC.RegExAttachmentContent.MemberSchema.JobSAAttaContent, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Add); }
        public void RegExAttaContentRemove(global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegExAttachmentContent> others) { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegExAttachmentContent>(DBContext, others, global::TC.RegExAttachmentContent.GetRFLClassSchema(true), global::TC.RegExAttachmentContent.MemberSchema.JobSAAttaContent, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Remove); }

        /// <summary>
        /// RegExAttaName, RegExBodies, RegExHeaders and both RegEx collections repeat this pattern,
        /// each with its own child type and back member.
        /// </summary>
        public global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegExAttachmentName> RegExAttaName {
            get { return global::MelvoRa.Gemini.Contexts.GetInstances<global::TC.RegExAttachmentName>(DBContext, global::TC.RegExAttachmentName.MemberSchema.JobSAAttaName, ObjectID); }
            set { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegExAttachmentName>(DBContext, value, global::TC.RegExAttachmentName.GetRFLClassSchema(true), global::TC.RegExAttachmentName.MemberSchema.JobSAAttaName, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
        }
        public void RegExAttaNameAdd(global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegExAttachmentName> others) { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegExAttachmentName>(DBContext, others, global::TC.RegExAttachmentName.GetRFLClassSchema(true), global::TC.RegExAttachmentName.MemberSchema.JobSAAttaName, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Add); }
        public void RegExAttaNameRemove(global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegExAttachmentName> others) { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegExAttachmentName>(DBContext, others, global::TC.RegExAttachmentName.GetRFLClassSchema(true), global::TC.RegExAttachmentName.MemberSchema.JobSAAttaName, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Remove); }

        public global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegExBody> RegExBodies {
            get { return global::MelvoRa.Gemini.Contexts.GetInstances<global::TC.RegExBody>(DBContext, global::TC.RegExBody.MemberSchema.JobSABody, ObjectID); }
            set { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegExBody>(DBContext, value, global::TC.RegExBody.GetRFLClassSchema(true), global::TC.RegExBody.MemberSchema.JobSABody, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
        }
        public void RegExBodiesAdd(global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegExBody> others) { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegExBody>(DBContext, others, global::TC.RegExBody.GetRFLClassSchema(true), global::TC.RegExBody.MemberSchema.JobSABody, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Add); }
        public void RegExBodiesRemove(global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegExBody> others) { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegExBody>(DBContext, others, global::TC.RegExBody.GetRFLClassSchema(true), global::TC.RegExBody.MemberSchema.JobSABody, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Remove); }

        public global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegExHeader> RegExHeaders {
            get { return global::MelvoRa.Gemini.Contexts.GetInstances<global::TC.RegExHeader>(DBContext, global::TC.RegExHeader.MemberSchema.JobSAHeader, ObjectID); }
            set { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegExHeader>(DBContext, value, global::TC.RegExHeader.GetRFLClassSchema(true), global::TC.RegExHeader.MemberSchema.JobSAHeader, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
        }
        public void RegExHeadersAdd(global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegExHeader> others) { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegExHeader>(DBContext, others, global::TC.RegExHeader.GetRFLClassSchema(true), global::TC.RegExHeader.MemberSchema.JobSAHeader, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Add); }
        public void RegExHeadersRemove(global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegExHeader> others) { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegExHeader>(DBContext, others, global::TC.RegExHeader.GetRFLClassSchema(true), global::TC.RegExHeader.MemberSchema.JobSAHeader, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Remove); }

        /// <summary>
        /// Looks up by the JobSARecipients member, so a RegEx linked as a sender does not appear
        /// here even though the type is the same.
        /// </summary>
        public global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegEx> RegExRecipients {
            get { return global::MelvoRa.Gemini.Contexts.GetInstances<global::TC.RegEx>(DBContext, global::TC.RegEx.MemberSchema.JobSARecipients, ObjectID); }
            set { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegEx>(DBContext, value, global::TC.RegEx.GetRFLClassSchema(true), global::TC.RegEx.MemberSchema.JobSARecipients, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
        }
        public void RegExRecipientsAdd(global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegEx> others) { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegEx>(DBContext, others, global::TC.RegEx.GetRFLClassSchema(true), global::TC.RegEx.MemberSchema.JobSARecipients, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Add); }
        public void RegExRecipientsRemove(global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegEx> others) { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegEx>(DBContext, others, global::TC.RegEx.GetRFLClassSchema(true), global::TC.RegEx.MemberSchema.JobSARecipients, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Remove); }

        /// <summary>
        /// Counterpart to RegExRecipients, using the JobSASender member on the same RegEx type.
        /// </summary>
        public global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegEx> RegExSender {
            get { return global::MelvoRa.Gemini.Contexts.GetInstances<global::TC.RegEx>(DBContext, global::TC.RegEx.MemberSchema.JobSASender, ObjectID); }
            set { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegEx>(DBContext, value, global::TC.RegEx.GetRFLClassSchema(true), global::TC.RegEx.MemberSchema.JobSASender, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
        }
        public void RegExSenderAdd(global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegEx> others) { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegEx>(DBContext, others, global::TC.RegEx.GetRFLClassSchema(true), global::TC.RegEx.MemberSchema.JobSASender, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Add); }
        public void RegExSenderRemove(global::MelvoRa.Gemini.SellenorDBCollection<global::TC.RegEx> others) { global::MelvoRa.Gemini.Contexts.MaintainInstances<global::TC.RegEx>(DBContext, others, global::TC.RegEx.GetRFLClassSchema(true), global::TC.RegEx.MemberSchema.JobSASender, ObjectID, global::MelvoRa.Gemini.Contexts.MaintenanceMode.Remove); }

        /// <summary>
        /// Obsolete with false produces a compiler warning, not an error, so existing callers still
        /// build.
        /// </summary>
        [global::System.Obsolete("Version 17.1; use ExcerptAttachments instead", false)]
        public global::TC.EPStellentExcerpter StellentExcerpter {
            get { return global::MelvoRa.Gemini.Contexts.GetInstance<global::TC.EPStellentExcerpter>(DBContext, m_refStellentExcerpter); }
            set {
                var id = global::MelvoRa.Gemini.Contexts.GetObjectID(value);
                // Changes stay tracked through the schema element even though the member is
                // deprecated.
                SetChanged(MemberSchema.StellentExcerpter, m_refStellentExcerpter, id);
                m_refStellentExcerpter = id;
            }
        }
        /// <summary>
        /// The ID route carries the same Obsolete attribute, so using either property gives the
        /// same warning.
        /// </summary>
        [global::System.Obsolete("Version 17.1; use ExcerptAttachments instead", false)]
        public long StellentExcerpter_RefID {
            get { return m_refStellentExcerpter; }
            set {
                SetChanged(MemberSchema.StellentExcerpter, m_refStellentExcerpter, value);
                m_refStellentExcerpter = value;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Clone method. Use this method to clone an existing instance. This method internally calls the copy constructor with this instance as the copy constructor's parameter.
        /// </summary>
        /// <returns>New JobSimpleAction instance</returns>
        public new JobSimpleAction Clone() { return (JobSimpleAction)CloneRFL(); }
        /// <summary>
        /// Implementation of the Reflection clone method
        /// </summary>
        /// <returns>New JobSimpleAction instance</returns>
        public override global::MelvoRa.Gemini.SellenorReflection CloneRFL() { return new JobSimpleAction(this); }
        /// <summary>
        /// Implementation of the static type constructor as delegate. Handed over to the SellenorRFLSchema type schema instance.
        /// </summary>
        /// <returns>A new JobSimpleAction instance</returns>
        private static global::MelvoRa.Gemini.SellenorReflection CreateRFL() { return new JobSimpleAction(); }
        #endregion
    }

}
