/*
 * Describes a persisted entity that records a processing log, recipient and sender text, a size
 * and a link to one ProcessedEmail kept only as its numeric ID. A static schema is built lazily in
 * two phases: InitSchema always creates the schema object, but registers members, parent and tags
 * only when ignoreInitialization is false and the schema is not yet Complete. Every property
 * setter reports old and new values to SetChanged before storing, so change tracking sees each
 * write. CreateRFL is handed to the schema as the factory, and CloneRFL backs Clone, letting the
 * reflection layer build and copy instances.
 */
using MelvoRa.Gemini;

namespace TC
{
    // This class stores the content-class descriptions that assign the
    // attributes of the object
    public class ProcessedEmailDetails : SellenorDBEntityTC
    {
        #region RFL Schema
        /// <summary>
        /// Each static element is null until InitSchema has run with ignoreInitialization false, so
        /// setters and relation code depend on the schema having been fully initialized first.
        /// </summary>
        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            // Holds the reflection elements for the members of this class
            public static SellenorRFLSchemaElement ProcessingLog { get; internal set; }
            public static SellenorRFLSchemaElement Recipients { get; internal set; }
            public static SellenorRFLSchemaElement Sender { get; internal set; }
            public static SellenorRFLSchemaElement Size { get; internal set; }
            public static SellenorRFLSchemaElement Email { get; internal set; }
        }

        // Holds the schema after initialization
        private static SellenorRFLSchema _schema = null;

        // Helper function to initialize the meta scheme
        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created even when ignoreInitialization is true, so a caller can
            // obtain and reference this schema without triggering member registration.
            if (_schema == null)
            {
                // Create the schema
                _schema = SellenorRFLSchema.Create(CreateRFL, "procemaildet", "ProcessedEmailDetails",
                    "urn:schemas:group-ag:content-classes:processedemaildetails",
                    "ProcessedEmailDetails",
                    typeof(ProcessedEmailDetails).Namespace);
            }
            // Complete is set only at the end of this block, so members, parent and tags are
            // registered on the first full initialization and skipped on every later call.
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "procemaildet";

                // Add all the members of this class to the scheme
                MemberSchema.ProcessingLog = _schema.AddSchemaElement(
                        typeof(string), "ProcessingLog") as SellenorRFLSchemaElement;
                MemberSchema.Recipients = _schema.AddSchemaElement(
                        typeof(string), "Recipients") as SellenorRFLSchemaElement;
                MemberSchema.Recipients.Tags["webclient_name"] = "RecipientList";
                MemberSchema.Sender = _schema.AddSchemaElement(
                        typeof(string), "Sender") as SellenorRFLSchemaElement;
                MemberSchema.Size = _schema.AddSchemaElement(
                        typeof(long), "Size") as SellenorRFLSchemaElement;
                // The relation is stored under the name Email_RefID and named Details from the
                // ProcessedEmail side; the target schema is requested with ignoreInitialization
                // true, so only its schema object is needed here, not its members.
                MemberSchema.Email = _schema.AddRelationSchemaElement(
                        typeof(ProcessedEmail), "Email_RefID", ProcessedEmail.GetRFLClassSchema(true), "Details") as SellenorRFLSchemaElement;
                MemberSchema.Email.Tags["gemini::generated"] = "true";
                // Tags mark this side as a single reference while the reverse side is multi, so
                // one ProcessedEmail can be linked from many details records.
                MemberSchema.Email.Tags["gemini::reftype"] = "single";
                MemberSchema.Email.Tags["gemini::reversereftype"] = "multi";

                _schema.Complete = true;
            }
        }
        #endregion

        #region SellenorReflection members
        #region Members

        #region ProcessingLog
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrProcessingLog;

        public string ProcessingLog
        {
            get { return m_wstrProcessingLog; }
            set
            {
                // SetChanged receives the old value before the field is overwritten; swapping
                // these two lines would report the new value as both old and new.
                SetChanged(MemberSchema.ProcessingLog, m_wstrProcessingLog, value);
                m_wstrProcessingLog = value;
            }
        }
        #endregion

        #region Recipients
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrRecipients;

        public string Recipients
        {
            get { return m_wstrRecipients; }
            set
            {
                SetChanged(MemberSchema.Recipients, m_wstrRecipients, value);
                m_wstrRecipients = value;
            }
        }
        #endregion

        #region Sender
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrSender;

        public string Sender
        {
            get { return m_wstrSender; }
            set
            {
                SetChanged(MemberSchema.Sender, m_wstrSender, value);
                m_wstrSender = value;
            }
        }
        #endregion

        #region Size
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_gfsSize;

        public long Size
        {
            get { return m_gfsSize; }
            set
            {
                SetChanged(MemberSchema.Size, m_gfsSize, value);
                m_gfsSize = value;
            }
        }
        #endregion

        #region Email
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refEmail;

        public ProcessedEmail Email
        {
            // The referenced object is not cached: each read looks up the stored ID through
            // Contexts in this entity's DBContext.
            get { return Contexts.GetInstance<ProcessedEmail>(DBContext, m_refEmail); }
            set
            {
                // Assigning an object stores only its ID, and the change is tracked under the same
                // Email element as Email_RefID.
                long id = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Email, m_refEmail, id);
                m_refEmail = id;
            }
        }

        /// <summary>
        /// Raw ID view of the same field as Email, so writing either property updates and tracks
        /// the one reference.
        /// </summary>
        public long Email_RefID
        {
            get { return m_refEmail; }
            set
            {
                SetChanged(MemberSchema.Email, m_refEmail, value);
                m_refEmail = value;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Strings start as empty rather than null, and the size and reference ID start at zero.
        /// </summary>
        public ProcessedEmailDetails()
        {
            m_wstrProcessingLog = "";
            m_wstrRecipients = "";
            m_wstrSender = "";
            m_gfsSize = 0;
            m_refEmail = 0L;
        }

        // Copy ctor
        public ProcessedEmailDetails(ProcessedEmailDetails other)
            : base(other)
        {
            m_wstrProcessingLog = other.m_wstrProcessingLog;
            m_wstrRecipients = other.m_wstrRecipients;
            m_wstrSender = other.m_wstrSender;
            m_gfsSize = other.m_gfsSize;
        }

        #region Infrastructure

        // Holds the class scheme
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        // Virtual accessor elements: These are necessary to provide an illusion
        // to the RFL functions to turn members of this class into dynamic data
        // that can be addressed via a different mechanism than a variable
        public override SellenorRFLSchema Schema { get { return _schema; } }

        // virtual clone function
        public new ProcessedEmailDetails Clone()
        {
            // The cast holds because CloneRFL is overridden below to build a ProcessedEmailDetails
            // through the copy constructor.
            return (ProcessedEmailDetails)this.CloneRFL();
        }
        public override SellenorReflection CloneRFL()
        {
            return new ProcessedEmailDetails(this);
        }

        // virtual instantiate function
        private static SellenorReflection CreateRFL()
        {
            // This is the factory handed to SellenorRFLSchema.Create, so the persistence layer can
            // build empty instances.
            return new ProcessedEmailDetails();
        }
        #endregion
        #endregion
    }
}
