/*
 * Defines a persistent entity that carries a summary configuration: flags, enum-coded numbers,
 * text, a start timer and links to related entities stored as object IDs. Every property setter
 * passes the member's schema element, the old value and the new value to SetChanged before it
 * stores the new value, so the inherited change tracking sees each edit. The schema is one static
 * object, built on first request in two stages: it is created first, and then its elements are
 * added and it is marked Complete. Reference properties keep only a long ID and resolve it through
 * Contexts with this entity's DBContext on every read. Collector is the exception: it is found
 * from the collector's side.
 */
using MelvoRa.Gemini;
using System;
using System.Diagnostics;
namespace TC
{
    public class LocationSummary : SellenorDBEntityTC
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool m_blnAllowExternal;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_enuCollect;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string m_wstrColums;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string m_wstrComment;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string m_wstrDisplayName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_enuInjectTo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_lngOlderThan;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool m_blnPaused;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_enuRecipientsType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        MelvoRa.Cymerel.Timer.SellenorTimer m_timStartTimes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string m_wstrSummaryDetails;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string m_wstrSummaryEntry;

        /// <summary>
        /// Object ID of the linked AddressList; new instances start at 0, and both AddressList and
        /// AddressList_RefID read and write this one field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refAddressList;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refAddressListE;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refBlacklistSummary;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refLocation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refTemplate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refWhitelistSummary;

        /// <summary>
        /// Shared by every instance and every caller of GetRFLClassSchema; it stays null until the
        /// first InitSchema call.
        /// </summary>
        static SellenorRFLSchema _schema = null;

        /// <summary>
        /// With ignoreInitialization true, only the empty schema object is created; with false, the
        /// elements are also added once. Related classes below are asked for their schema with
        /// true, so filling this schema only needs their schema objects to exist, not to be
        /// complete.
        /// </summary>
        static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // Registers CreateRFL as the factory and "losu" as the class key, and takes the
                // namespace from the type itself, so it follows any move of the class.
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL),
                                              "losu",
                                              "LocationSummary",
                                              "urn:schemas:group-ag:content-classes:locationsummary",
                                              "LocationSummary",
                                              typeof(LocationSummary).Namespace);
            }

            // Complete makes the fill run at most once: a second call with false finds Complete
            // set and skips it. A first call with true leaves filling for a later call with false.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Passing false fully builds the base entity's schema before this one is linked
                // under it as Parent.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "losu";
                // Each returned element is stored in MemberSchema because the property setters
                // hand exactly that element to SetChanged. A setter that runs before this fill
                // passes a null element.
                MemberSchema.AllowExternal = _schema.AddSchemaElement(typeof(System.Boolean), "AllowExternal", 0);
                // Stored as Int64; the tag names the enum type whose values the long holds, so the
                // property itself stays a plain long.
                MemberSchema.Collect = _schema.AddSchemaElement(typeof(System.Int64), "Collect", 0);
                { MemberSchema.Collect.Tags["gemini::enumtypename"] = "LocSumCollectType"; }
                MemberSchema.Colums = _schema.AddSchemaElement(typeof(System.String), "Colums", 0);
                MemberSchema.Comment = _schema.AddSchemaElement(typeof(System.String), "Comment", 0);
                MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(System.String), "DisplayName", 0);
                MemberSchema.InjectTo = _schema.AddSchemaElement(typeof(System.Int64), "InjectTo", 0);
                { MemberSchema.InjectTo.Tags["gemini::enumtypename"] = "InjectionTarget"; }
                MemberSchema.OlderThan = _schema.AddSchemaElement(typeof(System.Int64), "OlderThan", 0);
                MemberSchema.Paused = _schema.AddSchemaElement(typeof(System.Boolean), "Paused", 0);
                MemberSchema.RecipientsType = _schema.AddSchemaElement(typeof(System.Int64), "RecipientsType", 0);
                { MemberSchema.RecipientsType.Tags["gemini::enumtypename"] = "NotificationRecipient"; }
                // The timer is registered with its own type rather than a primitive, matching the
                // StartTimes field.
                MemberSchema.StartTimes = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.Timer.SellenorTimer), "StartTimes", 0);
                // The MULTILINE edit hint is metadata only; the property below is an ordinary
                // string.
                MemberSchema.SummaryDetails = _schema.AddSchemaElement(typeof(System.String), "SummaryDetails", 0);
                { MemberSchema.SummaryDetails.Tags["EditHint"] = "MULTILINE"; }
                MemberSchema.SummaryEntry = _schema.AddSchemaElement(typeof(System.String), "SummaryEntry", 0);
                { MemberSchema.SummaryEntry.Tags["EditHint"] = "MULTILINE"; }
                // The column name "AddressList_RefID" matches the ID property of the same name,
                // and "Summary" names the member on AddressList that links back. Both directions
                // are single references.
                MemberSchema.AddressList = _schema.AddRelationSchemaElement(typeof(TC.AddressList), "AddressList_RefID", TC.AddressList.GetRFLClassSchema(true), "Summary");
                { MemberSchema.AddressList.Tags["aggregate"] = "aggregate"; }
                { MemberSchema.AddressList.Tags["gemini::reftype"] = "single"; }
                { MemberSchema.AddressList.Tags["gemini::reversereftype"] = "single"; }
                // Points to the same target type as AddressList but through its own column and the
                // back-reference "LocationSummary", and it is tagged as containment instead of
                // aggregate.
                MemberSchema.AddressListE = _schema.AddRelationSchemaElement(typeof(TC.AddressList), "AddressListE_RefID", TC.AddressList.GetRFLClassSchema(true), "LocationSummary");
                { MemberSchema.AddressListE.Tags["oppositereferencename"] = "LocationSummary"; }
                { MemberSchema.AddressListE.Tags["gemini::containment"] = "true"; }
                { MemberSchema.AddressListE.Tags["gemini::reftype"] = "single"; }
                { MemberSchema.AddressListE.Tags["gemini::reversereftype"] = "single"; }
                // BlacklistSummary and WhitelistSummary both target UserlistSummary but use
                // different back-reference names, so a UserlistSummary can tell which of the two
                // links it is.
                MemberSchema.BlacklistSummary = _schema.AddRelationSchemaElement(typeof(TC.UserlistSummary), "BlacklistSummary_RefID", TC.UserlistSummary.GetRFLClassSchema(true), "LocationSummaryBlack");
                { MemberSchema.BlacklistSummary.Tags["aggregate"] = "aggregate"; }
                { MemberSchema.BlacklistSummary.Tags["gemini::reftype"] = "single"; }
                { MemberSchema.BlacklistSummary.Tags["gemini::reversereftype"] = "single"; }
                // A pure relation element adds no column or field here, because the link is stored
                // on the CollectorInfoBase side in its Summary member; this matches the Collector
                // property, which has no backing field.
                MemberSchema.Collector = _schema.AddPureRelationElement("Collector", TC.CollectorInfoBase.GetRFLClassSchema(true), "Summary", string.Empty);
                { MemberSchema.Collector.Tags["gemini::reftype"] = "single"; }
                { MemberSchema.Collector.Tags["gemini::reversereftype"] = "single"; }
                // The reverse reference type "multi" lets one FileSystemLocation be linked by many
                // summaries through "LocationSummaries", while each summary holds one location.
                MemberSchema.Location = _schema.AddRelationSchemaElement(typeof(TC.FileSystemLocation), "Location_RefID", TC.FileSystemLocation.GetRFLClassSchema(true), "LocationSummaries");
                { MemberSchema.Location.Tags["aggregate"] = "aggregate"; }
                { MemberSchema.Location.Tags["gemini::reftype"] = "single"; }
                { MemberSchema.Location.Tags["gemini::reversereftype"] = "multi"; }
                // The reverse side is also "multi", so one notification template can be shared by
                // many summaries.
                MemberSchema.Template = _schema.AddRelationSchemaElement(typeof(TC.NotificationTPL), "Template_RefID", TC.NotificationTPL.GetRFLClassSchema(true), "LocationSummary");
                { MemberSchema.Template.Tags["aggregate"] = "aggregate"; }
                { MemberSchema.Template.Tags["gemini::reftype"] = "single"; }
                { MemberSchema.Template.Tags["gemini::reversereftype"] = "multi"; }
                MemberSchema.WhitelistSummary = _schema.AddRelationSchemaElement(typeof(TC.UserlistSummary), "WhitelistSummary_RefID", TC.UserlistSummary.GetRFLClassSchema(true), "LocationSummary");
                { MemberSchema.WhitelistSummary.Tags["aggregate"] = "aggregate"; }
                { MemberSchema.WhitelistSummary.Tags["gemini::reftype"] = "single"; }
                { MemberSchema.WhitelistSummary.Tags["gemini::reversereftype"] = "single"; }

                // Set only after every element has been added, so that later calls with false skip
                // the whole fill block.
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Inherits the base MemberSchema, so base and derived elements can both be reached through
        /// this name. The setters are internal so that InitSchema can assign them, and every
        /// property is null until that fill has run.
        /// </summary>
        public class MemberSchema : TC.SellenorDBEntityTC.MemberSchema
        {
            public static SellenorRFLSchemaElement AllowExternal
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement Collect
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement Colums
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement Comment
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement DisplayName
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement InjectTo
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement OlderThan
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement Paused
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement RecipientsType
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement StartTimes
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement SummaryDetails
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement SummaryEntry
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement AddressList
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement AddressListE
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement BlacklistSummary
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement Collector
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement Location
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement Template
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement WhitelistSummary
            {
                get;
                internal set;
            }
        }

        /// <summary>
        /// Every scalar setter follows this order: SetChanged first, while the field still holds
        /// the old value, then the assignment. Swapping the two lines would pass the new value as
        /// both old and new.
        /// </summary>
        public bool AllowExternal
        {
            get
            {
                return m_blnAllowExternal;
            }
            set
            {
                SetChanged(MemberSchema.AllowExternal, m_blnAllowExternal, value);
                m_blnAllowExternal = value;
            }
        }

        /// <summary>
        /// Holds a value of the enum type tagged as LocSumCollectType in the schema; a new instance
        /// starts at 0.
        /// </summary>
        public long Collect
        {
            get
            {
                return m_enuCollect;
            }
            set
            {
                SetChanged(MemberSchema.Collect, m_enuCollect, value);
                m_enuCollect = value;
            }
        }

        public string Colums
        {
            get
            {
                return m_wstrColums;
            }
            set
            {
                SetChanged(MemberSchema.Colums, m_wstrColums, value);
                m_wstrColums = value;
            }
        }

        public string Comment
        {
            get
            {
                return m_wstrComment;
            }
            set
            {
                SetChanged(MemberSchema.Comment, m_wstrComment, value);
                m_wstrComment = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return m_wstrDisplayName;
            }
            set
            {
                SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
                m_wstrDisplayName = value;
            }
        }

        /// <summary>
        /// Holds an InjectionTarget enum value, per the schema tag, kept as a long; the default is
        /// 0.
        /// </summary>
        public long InjectTo
        {
            get
            {
                return m_enuInjectTo;
            }
            set
            {
                SetChanged(MemberSchema.InjectTo, m_enuInjectTo, value);
                m_enuInjectTo = value;
            }
        }

        /// <summary>
        /// A plain long with no enum tag in the schema; a new instance starts at 0.
        /// </summary>
        public long OlderThan
        {
            get
            {
                return m_lngOlderThan;
            }
            set
            {
                SetChanged(MemberSchema.OlderThan, m_lngOlderThan, value);
                m_lngOlderThan = value;
            }
        }

        public bool Paused
        {
            get
            {
                return m_blnPaused;
            }
            set
            {
                SetChanged(MemberSchema.Paused, m_blnPaused, value);
                m_blnPaused = value;
            }
        }

        /// <summary>
        /// Holds a NotificationRecipient enum value per the schema tag; a new instance starts at 1,
        /// because of the last assignment in the constructor.
        /// </summary>
        public long RecipientsType
        {
            get
            {
                return m_enuRecipientsType;
            }
            set
            {
                SetChanged(MemberSchema.RecipientsType, m_enuRecipientsType, value);
                m_enuRecipientsType = value;
            }
        }

        /// <summary>
        /// The timer is stored and compared as given; new instances start with SellenorTimer.Empty.
        /// </summary>
        public MelvoRa.Cymerel.Timer.SellenorTimer StartTimes
        {
            get
            {
                return m_timStartTimes;
            }
            set
            {
                SetChanged(MemberSchema.StartTimes, m_timStartTimes, value);
                m_timStartTimes = value;
            }
        }

        public string SummaryDetails
        {
            get
            {
                return m_wstrSummaryDetails;
            }
            set
            {
                SetChanged(MemberSchema.SummaryDetails, m_wstrSummaryDetails, value);
                m_wstrSummaryDetails = value;
            }
        }

        public string SummaryEntry
        {
            get
            {
                return m_wstrSummaryEntry;
            }
            set
            {
                SetChanged(MemberSchema.SummaryEntry, m_wstrSummaryEntry, value);
                m_wstrSummaryEntry = value;
            }
        }

        /// <summary>
        /// The getter looks up the object by ID on every read, in this entity's DBContext. The
        /// setter turns the object back into its ID with GetObjectID, so only the ID is kept and
        /// tracked.
        /// </summary>
        public TC.AddressList AddressList
        {
            get
            {
                return Contexts.GetInstance<TC.AddressList>(DBContext, m_refAddressList);
            }
            set
            {
                long lngNewObjectID = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.AddressList, m_refAddressList, lngNewObjectID);
                m_refAddressList = lngNewObjectID;
            }
        }

        /// <summary>
        /// Lets callers read or set the link by ID without loading the object. It shares the field
        /// and schema element with AddressList, so an edit through either is tracked the same way.
        /// </summary>
        public long AddressList_RefID
        {
            get
            {
                return m_refAddressList;
            }
            set
            {
                SetChanged(MemberSchema.AddressList, m_refAddressList, value);
                m_refAddressList = value;
            }
        }

        /// <summary>
        /// Same pattern as AddressList, using its own field and the containment element.
        /// </summary>
        public TC.AddressList AddressListE
        {
            get
            {
                return Contexts.GetInstance<TC.AddressList>(DBContext, m_refAddressListE);
            }
            set
            {
                long lngNewObjectID = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.AddressListE, m_refAddressListE, lngNewObjectID);
                m_refAddressListE = lngNewObjectID;
            }
        }

        public long AddressListE_RefID
        {
            get
            {
                return m_refAddressListE;
            }
            set
            {
                SetChanged(MemberSchema.AddressListE, m_refAddressListE, value);
                m_refAddressListE = value;
            }
        }

        /// <summary>
        /// Resolved from m_refBlacklistSummary in the same way as the other ID-backed links.
        /// </summary>
        public TC.UserlistSummary BlacklistSummary
        {
            get
            {
                return Contexts.GetInstance<TC.UserlistSummary>(DBContext, m_refBlacklistSummary);
            }
            set
            {
                long lngNewObjectID = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.BlacklistSummary, m_refBlacklistSummary, lngNewObjectID);
                m_refBlacklistSummary = lngNewObjectID;
            }
        }

        public long BlacklistSummary_RefID
        {
            get
            {
                return m_refBlacklistSummary;
            }
            set
            {
                SetChanged(MemberSchema.BlacklistSummary, m_refBlacklistSummary, value);
                m_refBlacklistSummary = value;
            }
        }

        /// <summary>
        /// No field backs this property. The getter searches for the CollectorInfoBase whose
        /// Summary member holds this entity's ObjectID.
        /// </summary>
        public TC.CollectorInfoBase Collector
        {
            get
            {
                return Contexts.GetInstanceFrom<CollectorInfoBase>(DBContext, CollectorInfoBase.MemberSchema.Summary, ObjectID);
            }
            set
            {
                // The current collector is read first so that it can be detached before another
                // one is attached.
                TC.CollectorInfoBase tmpOld = Collector;
                // The old collector is cleared only when it is a different instance. Example:
                // current A, assigned B, so A.Summary becomes null and then B.Summary becomes
                // this. Assigning A again changes nothing on A, and assigning null only detaches
                // A.
                if (!ReferenceEquals(tmpOld, value) && tmpOld != null)
                {
                    tmpOld.Summary = null;
                }
                if (value != null)
                {
                    // This entity calls no SetChanged for the link; the change is made through the
                    // collector's own Summary property.
                    value.Summary = this;
                }
            }
        }

        /// <summary>
        /// Several summaries may reference the same location, because the reverse side is "multi".
        /// </summary>
        public TC.FileSystemLocation Location
        {
            get
            {
                return Contexts.GetInstance<TC.FileSystemLocation>(DBContext, m_refLocation);
            }
            set
            {
                long lngNewObjectID = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Location, m_refLocation, lngNewObjectID);
                m_refLocation = lngNewObjectID;
            }
        }

        public long Location_RefID
        {
            get
            {
                return m_refLocation;
            }
            set
            {
                SetChanged(MemberSchema.Location, m_refLocation, value);
                m_refLocation = value;
            }
        }

        /// <summary>
        /// Resolves m_refTemplate against the DBContext on each read, like the other references.
        /// </summary>
        public TC.NotificationTPL Template
        {
            get
            {
                return Contexts.GetInstance<TC.NotificationTPL>(DBContext, m_refTemplate);
            }
            set
            {
                long lngNewObjectID = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Template, m_refTemplate, lngNewObjectID);
                m_refTemplate = lngNewObjectID;
            }
        }

        public long Template_RefID
        {
            get
            {
                return m_refTemplate;
            }
            set
            {
                SetChanged(MemberSchema.Template, m_refTemplate, value);
                m_refTemplate = value;
            }
        }

        /// <summary>
        /// Uses a different back-reference than BlacklistSummary, though it targets the same
        /// UserlistSummary type.
        /// </summary>
        public TC.UserlistSummary WhitelistSummary
        {
            get
            {
                return Contexts.GetInstance<TC.UserlistSummary>(DBContext, m_refWhitelistSummary);
            }
            set
            {
                long lngNewObjectID = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.WhitelistSummary, m_refWhitelistSummary, lngNewObjectID);
                m_refWhitelistSummary = lngNewObjectID;
            }
        }

        public long WhitelistSummary_RefID
        {
            get
            {
                return m_refWhitelistSummary;
            }
            set
            {
                SetChanged(MemberSchema.WhitelistSummary, m_refWhitelistSummary, value);
                m_refWhitelistSummary = value;
            }
        }

        /// <summary>
        /// Sets every field to its starting value: false, 0, empty strings, SellenorTimer.Empty and
        /// ID 0. The schema is not built here.
        /// </summary>
        public LocationSummary()
        {
            m_blnAllowExternal = false;
            m_enuCollect = 0;
            m_wstrColums = "";
            m_wstrComment = "";
            m_wstrDisplayName = "";
            m_enuInjectTo = 0;
            m_lngOlderThan = 0;
            m_blnPaused = false;
            m_enuRecipientsType = 0;
            // Starts with the timer's Empty value, so StartTimes does not return null on a new
            // instance.
            m_timStartTimes = MelvoRa.Cymerel.Timer.SellenorTimer.Empty;
            m_wstrSummaryDetails = "";
            m_wstrSummaryEntry = "";
            m_refAddressList = 0;
            m_refAddressListE = 0;
            m_refBlacklistSummary = 0;
            m_refLocation = 0;
            m_refTemplate = 0;
            m_refWhitelistSummary = 0;
            // The second assignment to m_enuRecipientsType wins, so new instances start with
            // RecipientsType 1, not 0.
            m_enuRecipientsType = 1;
        }

        /// <summary>
        /// Copies flags, enum values, text and the timer from other, but assigns none of the m_ref
        /// fields, so those keep the long default of 0 on the copy. The base constructor handles
        /// the inherited state.
        /// </summary>
        public LocationSummary(LocationSummary other) : base(other)
        {
            m_blnAllowExternal = other.m_blnAllowExternal;
            m_enuCollect = other.m_enuCollect;
            m_wstrColums = other.m_wstrColums;
            m_wstrComment = other.m_wstrComment;
            m_wstrDisplayName = other.m_wstrDisplayName;
            m_enuInjectTo = other.m_enuInjectTo;
            m_lngOlderThan = other.m_lngOlderThan;
            m_blnPaused = other.m_blnPaused;
            m_enuRecipientsType = other.m_enuRecipientsType;
            m_timStartTimes = other.m_timStartTimes;
            m_wstrSummaryDetails = other.m_wstrSummaryDetails;
            m_wstrSummaryEntry = other.m_wstrSummaryEntry;
        }

        /// <summary>
        /// A shortcut for GetRFLClassSchema(false), which always returns the fully filled schema.
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Runs InitSchema before returning, so the result is at least created, and it is filled
        /// unless ignoreInitialization is true.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the static field without calling InitSchema, so it stays null until some
        /// GetRFLClassSchema or ClassSchema call has run.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }

        /// <summary>
        /// A typed wrapper; the cast holds because CloneRFL below builds a LocationSummary.
        /// </summary>
        public LocationSummary Clone()
        {
            return (LocationSummary)CloneRFL();
        }

        /// <summary>
        /// Builds the copy with the copy constructor, so the same fields are copied and the
        /// reference IDs are left at 0.
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new LocationSummary(this);
        }

        /// <summary>
        /// This is the factory handed to SellenorRFLSchema.Create; it builds instances with the
        /// constructor defaults, including RecipientsType 1.
        /// </summary>
        static SellenorReflection CreateRFL()
        {
            return new LocationSummary();
        }
    } // end of class LocationSummary
} // end of namespace
