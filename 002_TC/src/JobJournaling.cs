using System.IO;
using System.Linq;
using MelvoRa.Gemini;
#pragma warning disable 618,1573
namespace TC {
    /// <summary>
    /// This job carries the journaling mode, the envelope recipient header settings and a reference
    /// to the journal recipient list.
    /// </summary>
    public class JobJournaling: JobBase
    {
        /// <summary>
        /// The nested schema hides JobBase.MemberSchema, and its properties stay null until
        /// InitSchema has run.
        /// </summary>
        new public class MemberSchema: JobBase.MemberSchema {
            #region Member properties
            /// <summary>
            /// X-Header MIME section that contain envelope recipients for journaling. If not set, default from HUB will be used.
            /// </summary>
            public static SellenorRFLSchemaElement EnvelopeRecXHeaderName { get; internal set; }

            /// <summary>
            /// Defines how and if journaling should be performed
            /// </summary>
            public static SellenorRFLSchemaElement JournalingType { get; internal set; }

            /// <summary>
            /// Defines whether to use X-Header Envelope Recipient
            /// </summary>
            public static SellenorRFLSchemaElement UseXHeaderRec { get; internal set; }

            /// <summary>
            /// Journal recipient list. Address same will be overwritten in rewiring.
            /// </summary>
            public static SellenorRFLSchemaElement RecipientList { get; internal set; }
            #endregion Member properties

        }

        #region Private members
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string          m_wstrEnvelopeRecXHeaderName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long            m_enuJournalingType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool            m_blnUseXHeaderRec;
        /// <summary>
        /// This is the object ID of the recipient AddressList, and it is resolved through DBContext
        /// on each get.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long            m_refRecipientList;
        #endregion Private members

        #region Schema
        /// <summary>
        /// This is created once and shared by all JobJournaling instances.
        /// </summary>
        private static SellenorRFLSchema _schema;
        private static void InitSchema(bool ignoreInitialization) {
            // Creation is split from population so a caller passing true gets the bare schema for
            // cross-references.
            if(_schema == null) {
                _schema = SellenorRFLSchema.Create(CreateRFL, "jojour", "JobJournaling", "urn:schemas:group-ag:content-classes:jobjournaling", "JobJournaling", typeof(JobJournaling).Namespace);
            }
            // Complete is set last, so the elements are added exactly once after a successful run.
            if(!(ignoreInitialization || _schema.Complete)) {
                // The JobBase schema is initialised first so inherited elements exist before this
                // class's elements are added.
                _schema.Parent = JobBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = @"jojour";
                MemberSchema.EnvelopeRecXHeaderName = _schema.AddSchemaElement(typeof(string), "EnvelopeRecXHeaderName");
                MemberSchema.JournalingType = _schema.AddSchemaElement(typeof(long), "JournalingType");
                MemberSchema.JournalingType.Tags["gemini::enumtypename"] = @"JournalingType";
                MemberSchema.UseXHeaderRec = _schema.AddSchemaElement(typeof(bool), "UseXHeaderRec");
                // JournalAddressList is the reverse reference name on AddressList.
                MemberSchema.RecipientList = _schema.AddRelationSchemaElement(typeof(AddressList), "RecipientList_RefID", AddressList.GetRFLClassSchema(true), "JournalAddressList");
                MemberSchema.RecipientList.Tags["aggregate"] = @"aggregate";
                MemberSchema.RecipientList.Tags["gemini::reftype"] = @"single";
                // The list is aggregated but not contained, and one AddressList may be referenced
                // by many journaling jobs.
                MemberSchema.RecipientList.Tags["gemini::reversereftype"] = @"multi";
                _schema.Complete = true;
            }
        }
        #endregion Schema

        #region Property access
        /// <summary>
        /// X-Header MIME section that contain envelope recipients for journaling. If not set, default from HUB will be used.
        /// </summary>
        public string EnvelopeRecXHeaderName { get { return m_wstrEnvelopeRecXHeaderName; }
            // The old value is passed to SetChanged before assignment, so the statement order
            // matters.
            set { SetChanged(MemberSchema.EnvelopeRecXHeaderName, m_wstrEnvelopeRecXHeaderName, value); m_wstrEnvelopeRecXHeaderName = value; }
        }

        /// <summary>
        /// Defines how and if journaling should be performed
        /// </summary>
        public long JournalingType { get { return m_enuJournalingType; }
            set { SetChanged(MemberSchema.JournalingType, m_enuJournalingType, value); m_enuJournalingType = value; }
        }

        /// <summary>
        /// Defines whether to use X-Header Envelope Recipient
        /// </summary>
        public bool UseXHeaderRec { get { return m_blnUseXHeaderRec; }
            set { SetChanged(MemberSchema.UseXHeaderRec, m_blnUseXHeaderRec, value); m_blnUseXHeaderRec = value; }
        }

        /// <summary>
        /// Journal recipient list. Address same will be overwritten in rewiring.
        /// </summary>
        public AddressList RecipientList { get { return MelvoRa.Gemini.Contexts.GetInstance<AddressList>(DBContext, m_refRecipientList); }
            // The object is reduced to its ID, which uses the same member schema as
            // RecipientList_RefID.
            set { long id = Contexts.GetObjectID(value); SetChanged(MemberSchema.RecipientList, m_refRecipientList, id); m_refRecipientList = id; }
        }

        /// <summary>
        /// Journal recipient list. Address same will be overwritten in rewiring.
        /// </summary>
        public long RecipientList_RefID { get { return m_refRecipientList; }
            // The raw ID is stored as given, without checking that an AddressList with that ID
            // exists.
            set { SetChanged(MemberSchema.RecipientList, m_refRecipientList, value); m_refRecipientList = value; }
        }

        /// <summary>
        /// Creates a new, empty JobJournaling object, using default values.
        /// </summary>
        public JobJournaling() {
            // The header name starts as an empty string rather than null.
            m_wstrEnvelopeRecXHeaderName = "";
            m_enuJournalingType = default(long);
            m_blnUseXHeaderRec = default(bool);
            m_refRecipientList = default(long);
            // Some defaults require to run code; therefore, do not change order or condense lines!
            m_enuJournalingType = 0L;
            m_blnUseXHeaderRec = true;
        }

        /// <summary>
        /// Clone constructor. Use method Clone to create a copy or CloneRFL
        /// if a <see cref="MelvoRa.Gemini.SellenorReflection"/> is required
        /// </summary>
        public JobJournaling(JobJournaling other): base(other) {
            m_wstrEnvelopeRecXHeaderName = other.m_wstrEnvelopeRecXHeaderName;
            m_enuJournalingType = other.m_enuJournalingType;
            m_blnUseXHeaderRec = other.m_blnUseXHeaderRec;
        }

        /// <summary>
        /// Get the R.F.L. schema this class is based on.
        /// </summary>
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

        /// <summary>
        /// Get the R.F.L. schema this class is based on.
        /// The DEPRECATED parameter ignoreInitialization is ignored.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
            // The argument is forwarded, so true can return a schema without its elements.
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Get the R.F.L. schema this class is based on.
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }
        
        /// <summary>
        /// Clones itself and creates a new JobJournaling object
        /// </summary>
        public JobJournaling Clone() {
            // The cast always succeeds because CloneRFL here constructs a JobJournaling.
            return (JobJournaling)CloneRFL();
        }

        /// <summary>
        /// Clones itself and creates a new JobJournaling object.
        /// This implements the interface  <see cref="MelvoRa.Gemini.SellenorReflection.CloneRFL"/>
        /// </summary>
        public override SellenorReflection CloneRFL() {
            return new JobJournaling(this);
        }

        /// <summary>
        /// This is the factory given to SellenorRFLSchema.Create, and it must return a
        /// default-constructed instance.
        /// </summary>
        private static SellenorReflection CreateRFL() {
            return new JobJournaling();
        }

        #endregion Property access


    }
}
