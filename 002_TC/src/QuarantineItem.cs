/*
 * Defines the persisted entity for a quarantined item: one typed field per attribute, public
 * properties over those fields, and a lazily built static schema that describes each attribute by
 * name and type, with string tags. Each property setter calls SetChanged with the member's schema
 * element and the old and new values, then stores the value. The schema elements are only created
 * when InitSchema runs with ignoreInitialization false. Until then, the MemberSchema properties
 * that the setters pass in are null. The copy constructor, CloneRFL and the private CreateRFL
 * factory give the schema and callers a way to make fresh or copied instances of the exact runtime
 * type.
 */
using System.Diagnostics;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;


namespace TC
{
    /// <summary>
    /// This class is automatically generated from IDM model by the C# code generator
    /// </summary>
    public class QuarantineItem : SellenorDBEntityTC
    {
        /// <summary>
        /// Hides the base MemberSchema and derives from it, so the base entity's elements stay
        /// reachable through this nested type alongside the ones declared here.
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            /// <summary>
            /// Each element property is null until InitSchema(false) fills it in. The internal
            /// setter keeps assignment within this assembly, and inside this class only InitSchema
            /// assigns these properties.
            /// </summary>
            static public SellenorRFLSchemaElement AttachmentCount { get; internal set; }
            static public SellenorRFLSchemaElement AttachmentNames { get; internal set; }
            static public SellenorRFLSchemaElement Direction { get; internal set; }
            static public SellenorRFLSchemaElement InsertDate { get; internal set; }
            static public SellenorRFLSchemaElement ItemKey { get; internal set; }
            static public SellenorRFLSchemaElement ItemType { get; internal set; }
            static public SellenorRFLSchemaElement JobDisplayName { get; internal set; }
            static public SellenorRFLSchemaElement JobType { get; internal set; }
            static public SellenorRFLSchemaElement Label { get; internal set; }
            static public SellenorRFLSchemaElement LastRequestDate { get; internal set; }
            static public SellenorRFLSchemaElement LocationKey { get; internal set; }
            static public SellenorRFLSchemaElement LocationName { get; internal set; }
            static public SellenorRFLSchemaElement LocationType { get; internal set; }
            static public SellenorRFLSchemaElement MailSender { get; internal set; }
            static public SellenorRFLSchemaElement NumberOfItems { get; internal set; }
            static public SellenorRFLSchemaElement RecipientId { get; internal set; }
            static public SellenorRFLSchemaElement Recipients { get; internal set; }
            static public SellenorRFLSchemaElement ReviewStatus { get; internal set; }
            static public SellenorRFLSchemaElement Sender { get; internal set; }
            static public SellenorRFLSchemaElement ServerName { get; internal set; }
            static public SellenorRFLSchemaElement Subject { get; internal set; }
            // Constructor
            public MemberSchema() {}
        }


        /* private member variables */
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long      m_lngAttachmentCount;
        /// <summary>
        /// Every field is hidden from the debugger, so a watch window shows the public properties
        /// rather than showing each value twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string    m_wstrAttachmentNames;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long      m_lngDirection;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private SellenorDateTime m_datInsertDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string    m_strItemKey;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long      m_lngItemType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string    m_wstrJobDisplayName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long      m_lngJobType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string    m_wstrLabel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private SellenorDateTime m_datLastRequestDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string    m_strLocationKey;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string    m_wstrLocationName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long      m_lngLocationType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string    m_wstrMailSender;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long      m_lngNumberOfItems;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string    m_wstrRecipientId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string    m_wstrRecipients;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long      m_lngReviewStatus;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string    m_wstrSender;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string    m_wstrServerName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string    m_wstrSubject;


        /* public properties */
        public long        AttachmentCount { get { return m_lngAttachmentCount; } set { SetChanged(QuarantineItem.MemberSchema.AttachmentCount, m_lngAttachmentCount, value); m_lngAttachmentCount = value; } }
        /// <summary>
        /// Every setter follows the same order: SetChanged receives the current field value as the
        /// old value, and only then is the field overwritten. Swapping the two statements would
        /// pass the new value as both old and new. No equality check happens here, so SetChanged is
        /// called even when the value is unchanged.
        /// </summary>
        public string      AttachmentNames { get { return m_wstrAttachmentNames; } set { SetChanged(QuarantineItem.MemberSchema.AttachmentNames, m_wstrAttachmentNames, value); m_wstrAttachmentNames = value; } }
        public long        Direction { get { return m_lngDirection; } set { SetChanged(QuarantineItem.MemberSchema.Direction, m_lngDirection, value); m_lngDirection = value; } }
        /// <summary>
        /// SellenorDateTime fields default to SellenorDateTime.InvalidDateTime, not to a real date, so
        /// callers should test against that value rather than for null.
        /// </summary>
        public SellenorDateTime InsertDate { get { return m_datInsertDate; } set { SetChanged(QuarantineItem.MemberSchema.InsertDate, m_datInsertDate, value); m_datInsertDate = value; } }
        public string      ItemKey { get { return m_strItemKey; } set { SetChanged(QuarantineItem.MemberSchema.ItemKey, m_strItemKey, value); m_strItemKey = value; } }
        public long        ItemType { get { return m_lngItemType; } set { SetChanged(QuarantineItem.MemberSchema.ItemType, m_lngItemType, value); m_lngItemType = value; } }
        public string      JobDisplayName { get { return m_wstrJobDisplayName; } set { SetChanged(QuarantineItem.MemberSchema.JobDisplayName, m_wstrJobDisplayName, value); m_wstrJobDisplayName = value; } }
        public long        JobType { get { return m_lngJobType; } set { SetChanged(QuarantineItem.MemberSchema.JobType, m_lngJobType, value); m_lngJobType = value; } }
        public string      Label { get { return m_wstrLabel; } set { SetChanged(QuarantineItem.MemberSchema.Label, m_wstrLabel, value); m_wstrLabel = value; } }
        public SellenorDateTime LastRequestDate { get { return m_datLastRequestDate; } set { SetChanged(QuarantineItem.MemberSchema.LastRequestDate, m_datLastRequestDate, value); m_datLastRequestDate = value; } }
        public string      LocationKey { get { return m_strLocationKey; } set { SetChanged(QuarantineItem.MemberSchema.LocationKey, m_strLocationKey, value); m_strLocationKey = value; } }
        public string      LocationName { get { return m_wstrLocationName; } set { SetChanged(QuarantineItem.MemberSchema.LocationName, m_wstrLocationName, value); m_wstrLocationName = value; } }
        public long        LocationType { get { return m_lngLocationType; } set { SetChanged(QuarantineItem.MemberSchema.LocationType, m_lngLocationType, value); m_lngLocationType = value; } }
        public string      MailSender { get { return m_wstrMailSender; } set { SetChanged(QuarantineItem.MemberSchema.MailSender, m_wstrMailSender, value); m_wstrMailSender = value; } }
        public long        NumberOfItems { get { return m_lngNumberOfItems; } set { SetChanged(QuarantineItem.MemberSchema.NumberOfItems, m_lngNumberOfItems, value); m_lngNumberOfItems = value; } }
        public string      RecipientId { get { return m_wstrRecipientId; } set { SetChanged(QuarantineItem.MemberSchema.RecipientId, m_wstrRecipientId, value); m_wstrRecipientId = value; } }
        public string      Recipients { get { return m_wstrRecipients; } set { SetChanged(QuarantineItem.MemberSchema.Recipients, m_wstrRecipients, value); m_wstrRecipients = value; } }
        public long        ReviewStatus { get { return m_lngReviewStatus; } set { SetChanged(QuarantineItem.MemberSchema.ReviewStatus, m_lngReviewStatus, value); m_lngReviewStatus = value; } }
        public string      Sender { get { return m_wstrSender; } set { SetChanged(QuarantineItem.MemberSchema.Sender, m_wstrSender, value); m_wstrSender = value; } }
        public string      ServerName { get { return m_wstrServerName; } set { SetChanged(QuarantineItem.MemberSchema.ServerName, m_wstrServerName, value); m_wstrServerName = value; } }
        public string      Subject { get { return m_wstrSubject; } set { SetChanged(QuarantineItem.MemberSchema.Subject, m_wstrSubject, value); m_wstrSubject = value; } }

        /// <summary>
        /// Shared by all instances and created on first use by InitSchema. Each class in this
        /// hierarchy declares its own _schema, so this field belongs only to QuarantineItem.
        /// </summary>
        private static SellenorRFLSchema _schema;


        // ------- private methods -------
        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created the first time InitSchema runs, whatever the flag says.
            // This means GetRFLClassSchema(true) still returns a non-null schema, but one that has
            // no elements yet. CreateRFL is handed over as the factory delegate, so the schema can
            // build default instances of this class.
            if(_schema == null) _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "qitem", "QuarantineItem", "urn:schemas:group-ag:content-classes:quarantineitem", "QuarantineItem", typeof(QuarantineItem).Namespace);
            // The Complete flag makes this block run once. After the first full initialization,
            // later calls, with either flag value, return the same schema without adding the
            // elements again.
            if(!ignoreInitialization && !_schema.Complete) {
                // Requesting the parent with false fully initializes the base entity's schema
                // first, so the parent chain is complete before this class's own elements are
                // added.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                // The classkey tag repeats the short key passed to Create, so it can be read from
                // the Tags collection as well.
                _schema.Tags["classkey"] = "qitem";
                // AddSchemaElement returns the element it creates. That element is stored in
                // MemberSchema so that property setters and callers can refer to it. The element
                // name matches the property name, and the type matches the backing field's type.
                QuarantineItem.MemberSchema.AttachmentCount = _schema.AddSchemaElement(typeof(long), "AttachmentCount", 0);
                QuarantineItem.MemberSchema.AttachmentNames = _schema.AddSchemaElement(typeof(string), "AttachmentNames", 0);
                // Size limits are attached as string tags on the element. AttachmentNames and
                // Recipients carry 1024, and most other text elements carry 255, 100 or 20.
                QuarantineItem.MemberSchema.AttachmentNames.Tags["DBSize"] = "1024";
                QuarantineItem.MemberSchema.AttachmentNames.Tags["DBSizeEnforce"] = "true";
                QuarantineItem.MemberSchema.Direction = _schema.AddSchemaElement(typeof(long), "Direction", 0);
                QuarantineItem.MemberSchema.InsertDate = _schema.AddSchemaElement(typeof(SellenorDateTime), "InsertDate", 0);
                QuarantineItem.MemberSchema.ItemKey = _schema.AddSchemaElement(typeof(string), "ItemKey", 0);
                // ItemKey has a DBSize tag but no DBSizeEnforce tag. LocationKey, RecipientId and
                // ServerName are tagged the same way, while the other sized strings carry both
                // tags.
                QuarantineItem.MemberSchema.ItemKey.Tags["DBSize"] = "20";
                QuarantineItem.MemberSchema.ItemType = _schema.AddSchemaElement(typeof(long), "ItemType", 0);
                QuarantineItem.MemberSchema.JobDisplayName = _schema.AddSchemaElement(typeof(string), "JobDisplayName", 0);
                QuarantineItem.MemberSchema.JobDisplayName.Tags["DBSize"] = "100";
                QuarantineItem.MemberSchema.JobDisplayName.Tags["DBSizeEnforce"] = "true";
                QuarantineItem.MemberSchema.JobType = _schema.AddSchemaElement(typeof(long), "JobType", 0);
                QuarantineItem.MemberSchema.Label = _schema.AddSchemaElement(typeof(string), "Label", 0);
                QuarantineItem.MemberSchema.Label.Tags["DBSize"] = "100";
                QuarantineItem.MemberSchema.Label.Tags["DBSizeEnforce"] = "true";
                QuarantineItem.MemberSchema.LastRequestDate = _schema.AddSchemaElement(typeof(SellenorDateTime), "LastRequestDate", 0);
                QuarantineItem.MemberSchema.LocationKey = _schema.AddSchemaElement(typeof(string), "LocationKey", 0);
                QuarantineItem.MemberSchema.LocationKey.Tags["DBSize"] = "20";
                QuarantineItem.MemberSchema.LocationName = _schema.AddSchemaElement(typeof(string), "LocationName", 0);
                QuarantineItem.MemberSchema.LocationName.Tags["DBSize"] = "255";
                QuarantineItem.MemberSchema.LocationName.Tags["DBSizeEnforce"] = "true";
                // LocationType is the only element added with a third argument of 1 and the only
                // one tagged with the runtime stereotype. Every other element passes 0, except
                // NumberOfItems.
                QuarantineItem.MemberSchema.LocationType = _schema.AddSchemaElement(typeof(long), "LocationType", 1);
                QuarantineItem.MemberSchema.LocationType.Tags["stereotype"] = "runtime";
                QuarantineItem.MemberSchema.MailSender = _schema.AddSchemaElement(typeof(string), "MailSender", 0);
                QuarantineItem.MemberSchema.MailSender.Tags["DBSize"] = "255";
                QuarantineItem.MemberSchema.MailSender.Tags["DBSizeEnforce"] = "true";
                // NumberOfItems is the only element added with 65 as the third argument. Its tags
                // mark it with the aggregate stereotype and record COUNT as the function and
                // ItemKey as the field it works on.
                QuarantineItem.MemberSchema.NumberOfItems = _schema.AddSchemaElement(typeof(long), "NumberOfItems", 65);
                QuarantineItem.MemberSchema.NumberOfItems.Tags["stereotype"] = "aggregate";
                QuarantineItem.MemberSchema.NumberOfItems.Tags["aggregate_function"] = "COUNT";
                QuarantineItem.MemberSchema.NumberOfItems.Tags["aggregate_fields"] = "ItemKey";
                QuarantineItem.MemberSchema.RecipientId = _schema.AddSchemaElement(typeof(string), "RecipientId", 0);
                QuarantineItem.MemberSchema.RecipientId.Tags["DBSize"] = "255";
                QuarantineItem.MemberSchema.Recipients = _schema.AddSchemaElement(typeof(string), "Recipients", 0);
                QuarantineItem.MemberSchema.Recipients.Tags["DBSize"] = "1024";
                QuarantineItem.MemberSchema.Recipients.Tags["DBSizeEnforce"] = "true";
                QuarantineItem.MemberSchema.ReviewStatus = _schema.AddSchemaElement(typeof(long), "ReviewStatus", 0);
                QuarantineItem.MemberSchema.Sender = _schema.AddSchemaElement(typeof(string), "Sender", 0);
                QuarantineItem.MemberSchema.Sender.Tags["DBSize"] = "255";
                QuarantineItem.MemberSchema.Sender.Tags["DBSizeEnforce"] = "true";
                QuarantineItem.MemberSchema.ServerName = _schema.AddSchemaElement(typeof(string), "ServerName", 0);
                QuarantineItem.MemberSchema.ServerName.Tags["DBSize"] = "20";
                QuarantineItem.MemberSchema.Subject = _schema.AddSchemaElement(typeof(string), "Subject", 0);
                QuarantineItem.MemberSchema.Subject.Tags["DBSize"] = "255";
                QuarantineItem.MemberSchema.Subject.Tags["DBSizeEnforce"] = "true";
                // Set last, so Complete only becomes true after every element and tag has been
                // added.
                _schema.Complete = true;
            }
        }


        /* constructors */
        public QuarantineItem()
        {
            // Strings start as empty strings rather than null, and numbers start at zero. This
            // gives a freshly built item concrete values to read before any property is set.
            m_lngAttachmentCount        = 0L;
            m_wstrAttachmentNames        = "";
            m_lngDirection        = 0L;
            // Both date fields start at InvalidDateTime. That value, not a real date, is what
            // marks them as unset.
            m_datInsertDate        = SellenorDateTime.InvalidDateTime;
            m_strItemKey        = "";
            m_lngItemType        = 0L;
            m_wstrJobDisplayName        = "";
            m_lngJobType        = 0L;
            m_wstrLabel        = "";
            m_datLastRequestDate        = SellenorDateTime.InvalidDateTime;
            m_strLocationKey        = "";
            m_wstrLocationName        = "";
            m_lngLocationType        = 0L;
            m_wstrMailSender        = "";
            m_lngNumberOfItems        = 0L;
            m_wstrRecipientId        = "";
            m_wstrRecipients        = "";
            m_lngReviewStatus        = 0L;
            m_wstrSender        = "";
            m_wstrServerName        = "";
            m_wstrSubject        = "";
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public QuarantineItem(QuarantineItem other) : base((SellenorDBEntityTC)other)
        {
            // The base copy constructor runs first. Then each field is assigned straight from the
            // source's private field without going through the setters, so copying never calls
            // SetChanged.
            m_lngAttachmentCount = other.m_lngAttachmentCount;
            m_wstrAttachmentNames = other.m_wstrAttachmentNames;
            m_lngDirection = other.m_lngDirection;
            // Assignment shares the SellenorDateTime value; strings are immutable, so sharing them is
            // harmless.
            m_datInsertDate = other.m_datInsertDate;
            m_strItemKey = other.m_strItemKey;
            m_lngItemType = other.m_lngItemType;
            m_wstrJobDisplayName = other.m_wstrJobDisplayName;
            m_lngJobType = other.m_lngJobType;
            m_wstrLabel = other.m_wstrLabel;
            // Every field declared in this class is copied here. A new field needs its own line in
            // this constructor, and a default in the parameterless constructor, or clones will not
            // carry it.
            m_datLastRequestDate = other.m_datLastRequestDate;
            m_strLocationKey = other.m_strLocationKey;
            m_wstrLocationName = other.m_wstrLocationName;
            m_lngLocationType = other.m_lngLocationType;
            m_wstrMailSender = other.m_wstrMailSender;
            m_lngNumberOfItems = other.m_lngNumberOfItems;
            m_wstrRecipientId = other.m_wstrRecipientId;
            m_wstrRecipients = other.m_wstrRecipients;
            m_lngReviewStatus = other.m_lngReviewStatus;
            m_wstrSender = other.m_wstrSender;
            m_wstrServerName = other.m_wstrServerName;
            m_wstrSubject = other.m_wstrSubject;
        }


        /// <summary>
        /// Always requests full initialization, so reading ClassSchema gives the complete schema,
        /// with its parent chain and element properties filled in.
        /// </summary>
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        /// <summary>
        /// Passing true returns the schema object without adding elements. Passing false builds the
        /// schema on the first call and after that just returns it.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
        /// <summary>
        /// Returns the static field directly without calling InitSchema. It is therefore null until
        /// some call to GetRFLClassSchema or ClassSchema has created the schema. Derived classes
        /// override this property to return their own schema.
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }

        /// <summary>
        /// Hides the base Clone so callers get a QuarantineItem without casting. It goes through
        /// the virtual CloneRFL, so calling it on a derived instance copies that derived type.
        /// </summary>
        public new QuarantineItem Clone() { return (QuarantineItem)CloneRFL(); }
        /// <summary>
        /// Uses the copy constructor, which copies the base entity's state and then every field of
        /// this class into a new instance.
        /// </summary>
        public override SellenorReflection CloneRFL() { return new QuarantineItem(this); }
        /// <summary>
        /// Private factory passed to SellenorRFLSchema.Create in InitSchema. It produces a default
        /// instance with the constructor's initial values.
        /// </summary>
        private static SellenorReflection CreateRFL() { return new QuarantineItem(); }
    }
}
