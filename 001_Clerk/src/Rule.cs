/*
 * Defines the Rule entity: plain members, each written through a setter that hands the old and the
 * new value to SetChanged before storing it, plus two single references held as object ids.
 * InitSchema builds its schema lazily in two stages. The schema object is created once with
 * CreateRFL as its factory, and its elements are added only when a caller asks for full
 * initialisation. In this class the MemberSchema handles are assigned only in that stage and are
 * then read by the setters. Enumerated members are stored as long and tagged with the name of
 * their enum in Root.
 */
namespace Clerk
{
    // Rule object modules
    public class Rule : Clerk.SellenorDBEntityClerk
    {
        // members
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_enuCheckContentOf;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrDisplayName;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnForAllSender;

        /// <summary>
        /// Holds a WorkingMode number; 0 is NoForward.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_enuMode;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnNoSenderNotification;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MelvoRa.Cymerel.SellenorWStringArray m_warrPattern;

        /// <summary>
        /// Holds a ContentPatternType number; 0 is PlainString.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_enuPatternType;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngPriority;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MelvoRa.Cymerel.SellenorWStringArray m_warrSenderAddress;

        /// <summary>
        /// Object id of the referenced Absence, shared by the Absence and Absence_RefID properties;
        /// the default constructor sets 0.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refAbsence;

        /// <summary>
        /// Object id of the referenced NotificationRecipientUser, shared by Recipient and
        /// Recipient_RefID.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refRecipient;

        // schema
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;

        /// <summary>
        /// Passing true only makes sure the schema object exists. Passing false also adds the
        /// elements, once, because Complete is set after the last element. This class requests its
        /// relation targets with true, which hands out a schema object without requiring its
        /// elements to be built.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // Create takes CreateRFL as the factory together with the class key rul and the
                // type's names and namespace. It runs once, since _schema is not reset anywhere in
                // this class.
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "rul", "Rule", "urn:schemas:group-ag:content-classes:rule", "Rule", typeof(Rule).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
                // Requesting the parent with false completes the base class schema before this one
                // is attached to it.
                _schema.Parent = Clerk.SellenorDBEntityClerk.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "rul";

                // schema elements
                MemberSchema.CheckContentOf = _schema.AddSchemaElement(typeof(long), "CheckContentOf", 0);
                // The tag names the Root enum whose values this long holds, so the default 0 reads
                // as MailPart.None.
                MemberSchema.CheckContentOf.Tags["gemini::enumtypename"] = "MailPart";

                MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);

                MemberSchema.ForAllSender = _schema.AddSchemaElement(typeof(bool), "ForAllSender", 0);

                MemberSchema.Mode = _schema.AddSchemaElement(typeof(long), "Mode", 0);
                MemberSchema.Mode.Tags["gemini::enumtypename"] = "WorkingMode";

                MemberSchema.NoSenderNotification = _schema.AddSchemaElement(typeof(bool), "NoSenderNotification", 0);

                MemberSchema.Pattern = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorWStringArray), "Pattern", 0);
                // Both string arrays, Pattern and SenderAddress, carry the same newline split
                // character and multiline edit hint tags.
                MemberSchema.Pattern.Tags["splitchar"] = "\n";
                MemberSchema.Pattern.Tags["EditHint"] = "MULTILINE";

                MemberSchema.PatternType = _schema.AddSchemaElement(typeof(long), "PatternType", 0);
                MemberSchema.PatternType.Tags["gemini::enumtypename"] = "ContentPatternType";

                MemberSchema.Priority = _schema.AddSchemaElement(typeof(long), "Priority", 0);

                MemberSchema.SenderAddress = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorWStringArray), "SenderAddress", 0);
                MemberSchema.SenderAddress.Tags["splitchar"] = "\n";
                MemberSchema.SenderAddress.Tags["EditHint"] = "MULTILINE";

                // The relation is named Absence_RefID, and its reverse name on Absence is Rules.
                // Reftype single with reverse multi means each Rule points at one Absence, while
                // an Absence can be pointed at by many Rules.
                MemberSchema.Absence = _schema.AddRelationSchemaElement(typeof(Clerk.Absence), "Absence_RefID", Clerk.Absence.GetRFLClassSchema(true), "Rules");
                MemberSchema.Absence.Tags["gemini::generated"] = "true";
                MemberSchema.Absence.Tags["gemini::reftype"] = "single";
                MemberSchema.Absence.Tags["gemini::reversereftype"] = "multi";

                // This has the same shape as the Absence relation, but it carries an
                // oppositereferencename tag naming Rules in place of the generated tag.
                MemberSchema.Recipient = _schema.AddRelationSchemaElement(typeof(Clerk.NotificationRecipientUser), "Recipient_RefID", Clerk.NotificationRecipientUser.GetRFLClassSchema(true), "Rules");
                MemberSchema.Recipient.Tags["oppositereferencename"] = "Rules";
                MemberSchema.Recipient.Tags["gemini::reftype"] = "single";
                MemberSchema.Recipient.Tags["gemini::reversereftype"] = "multi";

                // all defined
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Static handles to this class's schema elements. Deriving from the base MemberSchema lets
        /// Rule.MemberSchema also reach the base class's static handles by name. Each handle is
        /// assigned in InitSchema and is passed to SetChanged by the matching setter.
        /// </summary>
        public class MemberSchema : Clerk.SellenorDBEntityClerk.MemberSchema
        {
            public static MelvoRa.Gemini.SellenorRFLSchemaElement CheckContentOf { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement DisplayName { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement ForAllSender { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement Mode { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement NoSenderNotification { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement Pattern { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement PatternType { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement Priority { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement SenderAddress { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement Absence { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement Recipient { get; internal set; }
        }

        public long CheckContentOf
        {
            get { return m_enuCheckContentOf; }
            set
            {
                // SetChanged is called before the field is overwritten so that it receives the
                // previous value; assigning first would pass the new value twice. Every setter in
                // this class keeps this order. No range check happens here, so a value such as 7
                // is stored as is; Root.ValidateMailPart is the separate check.
                SetChanged(MemberSchema.CheckContentOf, m_enuCheckContentOf, value);
                m_enuCheckContentOf = value;
            }
        }

        public string DisplayName
        {
            get { return m_wstrDisplayName; }
            set
            {
                SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
                m_wstrDisplayName = value;
            }
        }

        public bool ForAllSender
        {
            get { return m_blnForAllSender; }
            set
            {
                SetChanged(MemberSchema.ForAllSender, m_blnForAllSender, value);
                m_blnForAllSender = value;
            }
        }

        public long Mode
        {
            get { return m_enuMode; }
            set
            {
                SetChanged(MemberSchema.Mode, m_enuMode, value);
                m_enuMode = value;
            }
        }

        public bool NoSenderNotification
        {
            get { return m_blnNoSenderNotification; }
            set
            {
                SetChanged(MemberSchema.NoSenderNotification, m_blnNoSenderNotification, value);
                m_blnNoSenderNotification = value;
            }
        }

        public MelvoRa.Cymerel.SellenorWStringArray Pattern
        {
            get { return m_warrPattern; }
            set
            {
                SetChanged(MemberSchema.Pattern, m_warrPattern, value);
                m_warrPattern = value;
            }
        }

        public long PatternType
        {
            get { return m_enuPatternType; }
            set
            {
                SetChanged(MemberSchema.PatternType, m_enuPatternType, value);
                m_enuPatternType = value;
            }
        }

        public long Priority
        {
            get { return m_lngPriority; }
            set
            {
                SetChanged(MemberSchema.Priority, m_lngPriority, value);
                m_lngPriority = value;
            }
        }

        public MelvoRa.Cymerel.SellenorWStringArray SenderAddress
        {
            get { return m_warrSenderAddress; }
            set
            {
                SetChanged(MemberSchema.SenderAddress, m_warrSenderAddress, value);
                m_warrSenderAddress = value;
            }
        }

        public Clerk.Absence Absence
        {
            // Resolves the stored id through this instance's DBContext on every read; no object is
            // kept in a field.
            get { return MelvoRa.Gemini.Contexts.GetInstance<Clerk.Absence>(DBContext, m_refAbsence); }
            set
            {
                // Converts the object to its id first. Absence and Absence_RefID write the same
                // field under the same schema element, so setting either one changes the one
                // relation.
                long id = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Absence, m_refAbsence, id);
                m_refAbsence = id;
            }
        }

        public long Absence_RefID
        {
            get { return m_refAbsence; }
            set
            {
                SetChanged(MemberSchema.Absence, m_refAbsence, value);
                m_refAbsence = value;
            }
        }

        public Clerk.NotificationRecipientUser Recipient
        {
            // Uses the same id-based handling as Absence, here for the NotificationRecipientUser
            // reference.
            get { return MelvoRa.Gemini.Contexts.GetInstance<Clerk.NotificationRecipientUser>(DBContext, m_refRecipient); }
            set
            {
                long id = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Recipient, m_refRecipient, id);
                m_refRecipient = id;
            }
        }

        public long Recipient_RefID
        {
            get { return m_refRecipient; }
            set
            {
                SetChanged(MemberSchema.Recipient, m_refRecipient, value);
                m_refRecipient = value;
            }
        }

        // constructors
        public Rule()
            : base()
        {
            // init simple properties
            m_enuCheckContentOf = 0;
            // Strings start empty and arrays start as SellenorWStringArray.Empty rather than null.
            // Enumerated longs start at 0, the first member of their enum: MailPart.None,
            // WorkingMode.NoForward and ContentPatternType.PlainString. Reference ids start at 0.
            m_wstrDisplayName = "";
            m_blnForAllSender = false;
            m_enuMode = 0;
            m_blnNoSenderNotification = false;
            m_warrPattern = MelvoRa.Cymerel.SellenorWStringArray.Empty;
            m_enuPatternType = 0;
            m_lngPriority = 0;
            m_warrSenderAddress = MelvoRa.Cymerel.SellenorWStringArray.Empty;
            m_refAbsence = 0;
            m_refRecipient = 0;
        }

        /// <summary>
        /// CloneRFL uses this constructor; the base copy constructor runs before the fields below
        /// are copied.
        /// </summary>
        public Rule(Rule other)
            : base(other)
        {
            // copy other's properties
            m_enuCheckContentOf = other.m_enuCheckContentOf;
            m_wstrDisplayName = other.m_wstrDisplayName;
            m_blnForAllSender = other.m_blnForAllSender;
            m_enuMode = other.m_enuMode;
            m_blnNoSenderNotification = other.m_blnNoSenderNotification;
            m_warrPattern = other.m_warrPattern;
            m_enuPatternType = other.m_enuPatternType;
            m_lngPriority = other.m_lngPriority;
            m_warrSenderAddress = other.m_warrSenderAddress;
        }

        /// <summary>
        /// Asks for the fully initialised schema, so the first access builds all elements.
        /// </summary>
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
        {
            get { return GetRFLClassSchema(false); }
        }

        public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the static field without calling InitSchema, so it holds whatever the last
        /// ClassSchema or GetRFLClassSchema call left, which is null if neither has run yet.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            get { return _schema; }
        }

        /// <summary>
        /// Hides the base Clone with a typed version; the cast holds because CloneRFL here builds a
        /// Rule.
        /// </summary>
        public new Rule Clone()
        {
            return (Rule)this.CloneRFL();
        }

        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new Rule(this);
        }

        // factory method.
        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            // Passed to SellenorRFLSchema.Create as the GeminiFactory, so the schema can create
            // Rule objects that carry the constructor defaults above.
            return new Clerk.Rule();
        }
    }
}
