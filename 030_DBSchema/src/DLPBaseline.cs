/*
 * Defines a database entity holding mail statistics as minimum, mean, maximum and per-day values:
 * attachment counts, body and mail sizes, recipient counts and mails per day. It also holds a
 * collection config ID, a creation date, sender and report text, and a contained collection of
 * DLPBaselineAtta children. InitSchema builds one static schema lazily in two phases: first the
 * bare schema object, then, unless initialization is skipped, its parent, tags, member elements
 * and the Attachments relation. Each property setter passes the old and new value to SetChanged
 * before storing, using the element handles that MemberSchema exposes.
 */
using System.Diagnostics;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace DBSchema
{
    public class DLPBaseline: SellenorDBEntity
    {
        /// <summary>
        /// Backing fields are hidden from the debugger so variable views show the public properties
        /// instead; the m_gfs fields back the size properties, the m_lng fields the counts and the
        /// m_wstr fields the strings.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_lngAttachmentCountMax;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_lngAttachmentCountMean;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_lngAttachmentCountMin;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_lngAttachmentCountPerDay;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_gfsBodySizeMax;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_gfsBodySizeMean;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_gfsBodySizeMin;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_gfsBodySizePerDay;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private string m_wstrCollectConfigID;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private SellenorDateTime m_datCreationDate;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_gfsMailSizeMax;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_gfsMailSizeMean;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_gfsMailSizeMin;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_gfsMailSizePerDay;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_lngMailsPerDay;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_lngRecipientCountMax;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_lngRecipientCountMean;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_lngRecipientCountMin;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private long m_lngRecipientCountPerDay;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private string m_wstrReport;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] private string m_wstrSender;
        /// <summary>
        /// One schema instance is shared by every DLPBaseline; it is null until the first
        /// InitSchema call and only partly built while its Complete flag is false.
        /// </summary>
        private static SellenorRFLSchema _schema;
        /// <summary>
        /// Builds the schema in two independent steps. The first runs only while _schema is null
        /// and creates the empty schema with its keys, content-class URN and the CreateRFL factory.
        /// The second runs when ignoreInitialization is false and the schema is not yet Complete;
        /// it links the parent schema, sets class tags and registers every member. Passing true
        /// therefore yields a schema object that can be referenced before any of its members exist.
        /// </summary>
        static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                {
                    _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "dlpbasel", "DLPBaseline", "urn:schemas:group-ag:content-classes:dlpbaseline", "DLPBaseline", typeof(DLPBaseline).Namespace);
                }
            }

            // Complete is set only as the last step, so every call with false re-enters this block
            // until a pass reaches the end; the parent is requested with false, so the
            // SellenorDBEntity schema is fully built before this one.
            if (!ignoreInitialization && !_schema.Complete)
            {
                {
                    _schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
                    // Tags are string key-value pairs on the schema; classkey repeats the short
                    // key given to Create above.
                    _schema.Tags["dbbased"] = "dlp";
                    _schema.Tags["classkey"] = "dlpbasel";
                    // Each AddSchemaElement result is stored in the matching MemberSchema handle,
                    // which the property setters later pass to SetChanged; until this block runs,
                    // those static handles are null.
                    MemberSchema.AttachmentCountMax = _schema.AddSchemaElement(typeof(long), "AttachmentCountMax", 0L);
                    MemberSchema.AttachmentCountMean = _schema.AddSchemaElement(typeof(long), "AttachmentCountMean", 0L);
                    MemberSchema.AttachmentCountMin = _schema.AddSchemaElement(typeof(long), "AttachmentCountMin", 0L);
                    MemberSchema.AttachmentCountPerDay = _schema.AddSchemaElement(typeof(long), "AttachmentCountPerDay", 0L);
                    MemberSchema.BodySizeMax = _schema.AddSchemaElement(typeof(long), "BodySizeMax", 0L);
                    MemberSchema.BodySizeMean = _schema.AddSchemaElement(typeof(long), "BodySizeMean", 0L);
                    MemberSchema.BodySizeMin = _schema.AddSchemaElement(typeof(long), "BodySizeMin", 0L);
                    MemberSchema.BodySizePerDay = _schema.AddSchemaElement(typeof(long), "BodySizePerDay", 0L);
                    MemberSchema.CollectConfigID = _schema.AddSchemaElement(typeof(string), "CollectConfigID", 0L);
                    // String members get a DBSize tag as text: CollectConfigID uses 50, Sender 150
                    // and Report 1024, and only Report also gets the MULTILINE EditHint.
                    MemberSchema.CollectConfigID.Tags["DBSize"] = "50";
                    MemberSchema.CreationDate = _schema.AddSchemaElement(typeof(SellenorDateTime), "CreationDate", 0L);
                    MemberSchema.MailSizeMax = _schema.AddSchemaElement(typeof(long), "MailSizeMax", 0L);
                    MemberSchema.MailSizeMean = _schema.AddSchemaElement(typeof(long), "MailSizeMean", 0L);
                    MemberSchema.MailSizeMin = _schema.AddSchemaElement(typeof(long), "MailSizeMin", 0L);
                    MemberSchema.MailSizePerDay = _schema.AddSchemaElement(typeof(long), "MailSizePerDay", 0L);
                    MemberSchema.MailsPerDay = _schema.AddSchemaElement(typeof(long), "MailsPerDay", 0L);
                    MemberSchema.RecipientCountMax = _schema.AddSchemaElement(typeof(long), "RecipientCountMax", 0L);
                    MemberSchema.RecipientCountMean = _schema.AddSchemaElement(typeof(long), "RecipientCountMean", 0L);
                    MemberSchema.RecipientCountMin = _schema.AddSchemaElement(typeof(long), "RecipientCountMin", 0L);
                    MemberSchema.RecipientCountPerDay = _schema.AddSchemaElement(typeof(long), "RecipientCountPerDay", 0L);
                    MemberSchema.Report = _schema.AddSchemaElement(typeof(string), "Report", 0L);
                    MemberSchema.Report.Tags["DBSize"] = "1024";
                    MemberSchema.Report.Tags["EditHint"] = "MULTILINE";
                    MemberSchema.Sender = _schema.AddSchemaElement(typeof(string), "Sender", 0L);
                    MemberSchema.Sender.Tags["DBSize"] = "150";
                    // Attachments is a relation element, not a stored value: it points at the
                    // DLPBaselineAtta schema, requested with ignoreInitialization set to true, and
                    // names ParentEntry as the member on the child side. The tags mark it as
                    // containment, with many children on this side and a single reference back.
                    MemberSchema.Attachments = _schema.AddPureRelationElement("Attachments", DLPBaselineAtta.GetRFLClassSchema(true), "ParentEntry", string.Empty);
                    MemberSchema.Attachments.Tags["oppositereferencename"] = "ParentEntry";
                    MemberSchema.Attachments.Tags["gemini::containment"] = "true";
                    MemberSchema.Attachments.Tags["gemini::reftype"] = "multi";
                    MemberSchema.Attachments.Tags["gemini::reversereftype"] = "single";
                    // Because this is the last step, a schema seen as Complete has every element
                    // above registered.
                    _schema.Complete = true;
                }
            }
        }
        public long AttachmentCountMax {
            get { return m_lngAttachmentCountMax; }
            // Every setter calls SetChanged with the member handle, the current field value and
            // the new value before assigning, so the old value is still available to that call;
            // swapping the two statements would pass the new value twice. No setter checks or
            // limits its input.
            set { SetChanged(MemberSchema.AttachmentCountMax, m_lngAttachmentCountMax, value); m_lngAttachmentCountMax = value; }
        }

        public long AttachmentCountMean {
            get { return m_lngAttachmentCountMean; }
            set { SetChanged(MemberSchema.AttachmentCountMean, m_lngAttachmentCountMean, value); m_lngAttachmentCountMean = value; }
        }

        public long AttachmentCountMin {
            get { return m_lngAttachmentCountMin; }
            set { SetChanged(MemberSchema.AttachmentCountMin, m_lngAttachmentCountMin, value); m_lngAttachmentCountMin = value; }
        }

        public long AttachmentCountPerDay {
            get { return m_lngAttachmentCountPerDay; }
            set { SetChanged(MemberSchema.AttachmentCountPerDay, m_lngAttachmentCountPerDay, value); m_lngAttachmentCountPerDay = value; }
        }

        public long BodySizeMax {
            get { return m_gfsBodySizeMax; }
            set { SetChanged(MemberSchema.BodySizeMax, m_gfsBodySizeMax, value); m_gfsBodySizeMax = value; }
        }

        public long BodySizeMean {
            get { return m_gfsBodySizeMean; }
            set { SetChanged(MemberSchema.BodySizeMean, m_gfsBodySizeMean, value); m_gfsBodySizeMean = value; }
        }

        public long BodySizeMin {
            get { return m_gfsBodySizeMin; }
            set { SetChanged(MemberSchema.BodySizeMin, m_gfsBodySizeMin, value); m_gfsBodySizeMin = value; }
        }

        public long BodySizePerDay {
            get { return m_gfsBodySizePerDay; }
            set { SetChanged(MemberSchema.BodySizePerDay, m_gfsBodySizePerDay, value); m_gfsBodySizePerDay = value; }
        }

        /// <summary>
        /// String setters store whatever they are given, null included, while the constructor
        /// starts them as empty strings.
        /// </summary>
        public string CollectConfigID {
            get { return m_wstrCollectConfigID; }
            set { SetChanged(MemberSchema.CollectConfigID, m_wstrCollectConfigID, value); m_wstrCollectConfigID = value; }
        }

        /// <summary>
        /// CreationDate starts as SellenorDateTime.InvalidDateTime rather than a real date until a
        /// caller sets it.
        /// </summary>
        public SellenorDateTime CreationDate {
            get { return m_datCreationDate; }
            set { SetChanged(MemberSchema.CreationDate, m_datCreationDate, value); m_datCreationDate = value; }
        }

        public long MailSizeMax {
            get { return m_gfsMailSizeMax; }
            set { SetChanged(MemberSchema.MailSizeMax, m_gfsMailSizeMax, value); m_gfsMailSizeMax = value; }
        }

        public long MailSizeMean {
            get { return m_gfsMailSizeMean; }
            set { SetChanged(MemberSchema.MailSizeMean, m_gfsMailSizeMean, value); m_gfsMailSizeMean = value; }
        }

        public long MailSizeMin {
            get { return m_gfsMailSizeMin; }
            set { SetChanged(MemberSchema.MailSizeMin, m_gfsMailSizeMin, value); m_gfsMailSizeMin = value; }
        }

        public long MailSizePerDay {
            get { return m_gfsMailSizePerDay; }
            set { SetChanged(MemberSchema.MailSizePerDay, m_gfsMailSizePerDay, value); m_gfsMailSizePerDay = value; }
        }

        public long MailsPerDay {
            get { return m_lngMailsPerDay; }
            set { SetChanged(MemberSchema.MailsPerDay, m_lngMailsPerDay, value); m_lngMailsPerDay = value; }
        }

        public long RecipientCountMax {
            get { return m_lngRecipientCountMax; }
            set { SetChanged(MemberSchema.RecipientCountMax, m_lngRecipientCountMax, value); m_lngRecipientCountMax = value; }
        }

        public long RecipientCountMean {
            get { return m_lngRecipientCountMean; }
            set { SetChanged(MemberSchema.RecipientCountMean, m_lngRecipientCountMean, value); m_lngRecipientCountMean = value; }
        }

        public long RecipientCountMin {
            get { return m_lngRecipientCountMin; }
            set { SetChanged(MemberSchema.RecipientCountMin, m_lngRecipientCountMin, value); m_lngRecipientCountMin = value; }
        }

        public long RecipientCountPerDay {
            get { return m_lngRecipientCountPerDay; }
            set { SetChanged(MemberSchema.RecipientCountPerDay, m_lngRecipientCountPerDay, value); m_lngRecipientCountPerDay = value; }
        }

        public string Report {
            get { return m_wstrReport; }
            set { SetChanged(MemberSchema.Report, m_wstrReport, value); m_wstrReport = value; }
        }

        public string Sender {
            get { return m_wstrSender; }
            set { SetChanged(MemberSchema.Sender, m_wstrSender, value); m_wstrSender = value; }
        }

        /// <summary>
        /// Attachments has no backing field: each get asks Contexts for DLPBaselineAtta instances
        /// in this entity's DBContext, keyed by the ParentEntry member and this ObjectID. The
        /// setter hands the given collection to MaintainInstances in Set mode.
        /// </summary>
        public SellenorDBCollection<DLPBaselineAtta> Attachments {
            get { return Contexts.GetInstances<DLPBaselineAtta>(DBContext, DLPBaselineAtta.MemberSchema.ParentEntry, ObjectID); }
            set { Contexts.MaintainInstances<DLPBaselineAtta>(DBContext, value, DLPBaselineAtta.GetRFLClassSchema(true), DLPBaselineAtta.MemberSchema.ParentEntry, ObjectID, Contexts.MaintenanceMode.Set); }
        }
        /// <summary>
        /// AttachmentsAdd and AttachmentsRemove pass the same arguments as the setter but use Add
        /// and Remove mode; unlike the scalar setters, none of these relation changes goes through
        /// SetChanged.
        /// </summary>
        public void AttachmentsAdd(SellenorDBCollection<DLPBaselineAtta> others) { Contexts.MaintainInstances<DLPBaselineAtta>(DBContext, others, DLPBaselineAtta.GetRFLClassSchema(true), DLPBaselineAtta.MemberSchema.ParentEntry, ObjectID, Contexts.MaintenanceMode.Add); }
        public void AttachmentsRemove(SellenorDBCollection<DLPBaselineAtta> others) { Contexts.MaintainInstances<DLPBaselineAtta>(DBContext, others, DLPBaselineAtta.GetRFLClassSchema(true), DLPBaselineAtta.MemberSchema.ParentEntry, ObjectID, Contexts.MaintenanceMode.Remove); }
        /// <summary>
        /// Sets counts and sizes to 0, strings to empty and the date to InvalidDateTime, writing
        /// the fields directly so no SetChanged call is made.
        /// </summary>
        public DLPBaseline() : base()
        {
            m_lngAttachmentCountMax = 0L;
            m_lngAttachmentCountMean = 0L;
            m_lngAttachmentCountMin = 0L;
            m_lngAttachmentCountPerDay = 0L;
            m_gfsBodySizeMax = 0L;
            m_gfsBodySizeMean = 0L;
            m_gfsBodySizeMin = 0L;
            m_gfsBodySizePerDay = 0L;
            m_wstrCollectConfigID = "";
            m_datCreationDate = SellenorDateTime.InvalidDateTime;
            m_gfsMailSizeMax = 0L;
            m_gfsMailSizeMean = 0L;
            m_gfsMailSizeMin = 0L;
            m_gfsMailSizePerDay = 0L;
            m_lngMailsPerDay = 0L;
            m_lngRecipientCountMax = 0L;
            m_lngRecipientCountMean = 0L;
            m_lngRecipientCountMin = 0L;
            m_lngRecipientCountPerDay = 0L;
            m_wstrReport = "";
            m_wstrSender = "";
        }
        /// <summary>
        /// Copies each field value from other by plain assignment, bypassing the setters so no
        /// SetChanged call happens; Attachments has no field and is therefore not copied.
        /// </summary>
        public DLPBaseline(DLPBaseline other) : base(other)
        {
            m_lngAttachmentCountMax = other.m_lngAttachmentCountMax;
            m_lngAttachmentCountMean = other.m_lngAttachmentCountMean;
            m_lngAttachmentCountMin = other.m_lngAttachmentCountMin;
            m_lngAttachmentCountPerDay = other.m_lngAttachmentCountPerDay;
            m_gfsBodySizeMax = other.m_gfsBodySizeMax;
            m_gfsBodySizeMean = other.m_gfsBodySizeMean;
            m_gfsBodySizeMin = other.m_gfsBodySizeMin;
            m_gfsBodySizePerDay = other.m_gfsBodySizePerDay;
            m_wstrCollectConfigID = other.m_wstrCollectConfigID;
            m_datCreationDate = other.m_datCreationDate;
            m_gfsMailSizeMax = other.m_gfsMailSizeMax;
            m_gfsMailSizeMean = other.m_gfsMailSizeMean;
            m_gfsMailSizeMin = other.m_gfsMailSizeMin;
            m_gfsMailSizePerDay = other.m_gfsMailSizePerDay;
            m_lngMailsPerDay = other.m_lngMailsPerDay;
            m_lngRecipientCountMax = other.m_lngRecipientCountMax;
            m_lngRecipientCountMean = other.m_lngRecipientCountMean;
            m_lngRecipientCountMin = other.m_lngRecipientCountMin;
            m_lngRecipientCountPerDay = other.m_lngRecipientCountPerDay;
            m_wstrReport = other.m_wstrReport;
            m_wstrSender = other.m_wstrSender;
        }

        /// <summary>
        /// ClassSchema always passes false, so callers get the fully built schema.
        /// </summary>
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Schema returns the static field without calling InitSchema, so it is only populated once
        /// GetRFLClassSchema or ClassSchema has run.
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }

        /// <summary>
        /// Clone goes through the virtual CloneRFL, which uses the copy constructor; the cast
        /// relies on CloneRFL returning a DLPBaseline.
        /// </summary>
        public DLPBaseline Clone() { return (DLPBaseline) CloneRFL(); }
        public override SellenorReflection CloneRFL() { return new DLPBaseline(this); }
        /// <summary>
        /// CreateRFL is the factory handed to SellenorRFLSchema.Create, producing
        /// default-constructed instances.
        /// </summary>
        private static SellenorReflection CreateRFL() { return new DLPBaseline(); }
        /// <summary>
        /// Static handles to this class's schema elements, inheriting those of
        /// SellenorDBEntity.MemberSchema; their setters are internal and assigned only in
        /// InitSchema, so the handles stay null until GetRFLClassSchema(false) or ClassSchema has
        /// run once.
        /// </summary>
        public class MemberSchema : SellenorDBEntity.MemberSchema
        {
            public static SellenorRFLSchemaElement AttachmentCountMax { get; internal set; }
            public static SellenorRFLSchemaElement AttachmentCountMean { get; internal set; }
            public static SellenorRFLSchemaElement AttachmentCountMin { get; internal set; }
            public static SellenorRFLSchemaElement AttachmentCountPerDay { get; internal set; }
            public static SellenorRFLSchemaElement BodySizeMax { get; internal set; }
            public static SellenorRFLSchemaElement BodySizeMean { get; internal set; }
            public static SellenorRFLSchemaElement BodySizeMin { get; internal set; }
            public static SellenorRFLSchemaElement BodySizePerDay { get; internal set; }
            public static SellenorRFLSchemaElement CollectConfigID { get; internal set; }
            public static SellenorRFLSchemaElement CreationDate { get; internal set; }
            public static SellenorRFLSchemaElement MailSizeMax { get; internal set; }
            public static SellenorRFLSchemaElement MailSizeMean { get; internal set; }
            public static SellenorRFLSchemaElement MailSizeMin { get; internal set; }
            public static SellenorRFLSchemaElement MailSizePerDay { get; internal set; }
            public static SellenorRFLSchemaElement MailsPerDay { get; internal set; }
            public static SellenorRFLSchemaElement RecipientCountMax { get; internal set; }
            public static SellenorRFLSchemaElement RecipientCountMean { get; internal set; }
            public static SellenorRFLSchemaElement RecipientCountMin { get; internal set; }
            public static SellenorRFLSchemaElement RecipientCountPerDay { get; internal set; }
            public static SellenorRFLSchemaElement Report { get; internal set; }
            public static SellenorRFLSchemaElement Sender { get; internal set; }
            public static SellenorRFLSchemaElement Attachments { get; internal set; }
        }
    }
}
