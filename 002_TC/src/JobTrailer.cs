/*
 * Defines a persisted job type derived from JobBase that carries trailer settings: several flags,
 * a string array, three enum-coded long values, one reference to an ActionSequence and three
 * collections of related objects. Every scalar and reference setter reports the change through
 * SetChanged with the member's schema element before it stores the new value, so JobBase can
 * record edits. Relation properties keep or look up object IDs and resolve them through DBContext
 * on each read, while the collections are read and written via the Rfl.Contexts helpers in Set,
 * Add or Remove mode. A static schema, created lazily and filled once in InitSchema, describes the
 * members and is shared by all instances.
 */
using Rfl = MelvoRa.Gemini;

namespace TC
{

    /// <summary>Class JobTrailer</summary>
    public class JobTrailer : JobBase
    {
        /// <summary>
        /// Each backing field is hidden from the debugger, so watch windows show the public
        /// properties instead of a second copy of the same value.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnAppendTrailersOnError;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnFindPatterns;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnFindPlaceholder;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnForceConversion;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnIgnoreMissingHtmlbody;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnIgnoreSignedMails;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MelvoRa.Cymerel.SellenorWStringArray m_warrInlineVariable;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_enuPlaceholderDelimiter;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_enuPlaceholderReplace;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_enuTextPosition;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnUseAlternativeSelector;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refASTrailerSuccess;
        /// <summary>
        /// Shared by every instance; null until the first InitSchema call creates it, after which
        /// its member elements are added once.
        /// </summary>
        private static Rfl.SellenorRFLSchema _schema;

        /// <summary>Property &quot;AppendTrailersOnError&quot;</summary>
        public bool AppendTrailersOnError
        {
            get { return m_blnAppendTrailersOnError; }
            // SetChanged receives both the old and the new value, so it has to run before the
            // field is overwritten; every setter in this class keeps that order.
            set { SetChanged(MemberSchema.AppendTrailersOnError, m_blnAppendTrailersOnError, value); m_blnAppendTrailersOnError = value;}
        }

        /// <summary>Property &quot;FindPatterns&quot;</summary>
        public bool FindPatterns
        {
            get { return m_blnFindPatterns; }
            set { SetChanged(MemberSchema.FindPatterns, m_blnFindPatterns, value); m_blnFindPatterns = value;}
        }

        /// <summary>Property &quot;FindPlaceholder&quot;</summary>
        public bool FindPlaceholder
        {
            get { return m_blnFindPlaceholder; }
            set { SetChanged(MemberSchema.FindPlaceholder, m_blnFindPlaceholder, value); m_blnFindPlaceholder = value;}
        }

        /// <summary>Property &quot;ForceConversion&quot;</summary>
        public bool ForceConversion
        {
            get { return m_blnForceConversion; }
            set { SetChanged(MemberSchema.ForceConversion, m_blnForceConversion, value); m_blnForceConversion = value;}
        }

        /// <summary>Property &quot;IgnoreMissingHtmlbody&quot;</summary>
        public bool IgnoreMissingHtmlbody
        {
            get { return m_blnIgnoreMissingHtmlbody; }
            set { SetChanged(MemberSchema.IgnoreMissingHtmlbody, m_blnIgnoreMissingHtmlbody, value); m_blnIgnoreMissingHtmlbody = value;}
        }

        /// <summary>Property &quot;IgnoreSignedMails&quot;</summary>
        public bool IgnoreSignedMails
        {
            get { return m_blnIgnoreSignedMails; }
            set { SetChanged(MemberSchema.IgnoreSignedMails, m_blnIgnoreSignedMails, value); m_blnIgnoreSignedMails = value;}
        }

        /// <summary>Property &quot;InlineVariable&quot;</summary>
        public MelvoRa.Cymerel.SellenorWStringArray InlineVariable
        {
            get { return m_warrInlineVariable; }
            set { SetChanged(MemberSchema.InlineVariable, m_warrInlineVariable, value); m_warrInlineVariable = value;}
        }

        /// <summary>Property &quot;PlaceholderDelimiter&quot;</summary>
        public long PlaceholderDelimiter
        {
            get { return m_enuPlaceholderDelimiter; }
            // Any long is accepted here; nothing in the setter limits the value to the codes of
            // the enum type named in the schema tag.
            set { SetChanged(MemberSchema.PlaceholderDelimiter, m_enuPlaceholderDelimiter, value); m_enuPlaceholderDelimiter = value;}
        }

        /// <summary>Property &quot;PlaceholderReplace&quot;</summary>
        public long PlaceholderReplace
        {
            get { return m_enuPlaceholderReplace; }
            set { SetChanged(MemberSchema.PlaceholderReplace, m_enuPlaceholderReplace, value); m_enuPlaceholderReplace = value;}
        }

        /// <summary>Property &quot;TextPosition&quot;</summary>
        public long TextPosition
        {
            get { return m_enuTextPosition; }
            set { SetChanged(MemberSchema.TextPosition, m_enuTextPosition, value); m_enuTextPosition = value;}
        }

        /// <summary>Property &quot;UseAlternativeSelector&quot;</summary>
        public bool UseAlternativeSelector
        {
            get { return m_blnUseAlternativeSelector; }
            set { SetChanged(MemberSchema.UseAlternativeSelector, m_blnUseAlternativeSelector, value); m_blnUseAlternativeSelector = value;}
        }

        /// <summary>Property &quot;ASTrailerSuccess&quot;</summary>
        public ActionSequence ASTrailerSuccess
        {
            // The object is looked up in DBContext by the stored ID on every read, so this class
            // keeps no ActionSequence instance of its own.
            get { return Rfl.Contexts.GetInstance<ActionSequence>(DBContext, m_refASTrailerSuccess); }
            set {
                // Only the ID of the assigned object is kept; the typed object is not stored
                // anywhere in this class.
                var lngID = Rfl.Contexts.GetObjectID(value);
                // Change tracking uses the ASTrailerSuccess element with ID values, just like the
                // _RefID setter, so both paths mark the same member.
                SetChanged(MemberSchema.ASTrailerSuccess, m_refASTrailerSuccess, lngID);
                m_refASTrailerSuccess= lngID;
            }
        }

        /// <summary>Property &quot;ASTrailerSuccess_RefID&quot;</summary>
        public long ASTrailerSuccess_RefID
        {
            // Exposes the raw ID, so callers can read or set the link without loading the
            // ActionSequence.
            get { return m_refASTrailerSuccess; }
            set { SetChanged(MemberSchema.ASTrailerSuccess, m_refASTrailerSuccess, value); m_refASTrailerSuccess=value; }
        }

        /// <summary>Property &quot;Attachments&quot;</summary>
        public MelvoRa.Gemini.SellenorDBCollection<TrailerAtta> Attachments {
            // Reads through the link class MNTrJob_TrAtta: rows whose TrJob column equals this
            // job's ObjectID are followed through their TrAtta column to the TrailerAtta objects.
            get { return Rfl.Contexts.GetInstancesMN<TrailerAtta, MNTrJob_TrAtta>(DBContext, MNTrJob_TrAtta.GetRFLClassSchema(true), MNTrJob_TrAtta.MemberSchema.TrJob, ObjectID, MNTrJob_TrAtta.MemberSchema.TrAtta); }
            // Assigning uses Set mode, so the new collection takes the place of the whole
            // linked set rather than merging with it.
            set { Rfl.Contexts.MaintainInstancesMN<TrailerAtta>(DBContext, value, MNTrJob_TrAtta.GetRFLClassSchema(true), MNTrJob_TrAtta.MemberSchema.TrJob, ObjectID, MNTrJob_TrAtta.MemberSchema.TrAtta, Rfl.Contexts.MaintenanceMode.Set); }
        }

        /// <summary>Appends a given set of &quot;Attachments&quot;</summary>
        public void AttachmentsAdd(MelvoRa.Gemini.SellenorDBCollection<TrailerAtta> others) {
            // Add mode links the given attachments on top of the existing ones instead of
            // replacing them; it uses the same link class and columns as the Attachments property,
            // so both see the same links.
            Rfl.Contexts.MaintainInstancesMN<TrailerAtta>(DBContext, others, MNTrJob_TrAtta.GetRFLClassSchema(true), MNTrJob_TrAtta.MemberSchema.TrJob, ObjectID, MNTrJob_TrAtta.MemberSchema.TrAtta, Rfl.Contexts.MaintenanceMode.Add);
        }

        /// <summary>Removes a given set of &quot;Attachments&quot;</summary>
        public void AttachmentsRemove(MelvoRa.Gemini.SellenorDBCollection<TrailerAtta> others) {
            // Remove mode drops the links for the given attachments only; other attachments linked
            // to this job stay.
            Rfl.Contexts.MaintainInstancesMN<TrailerAtta>(DBContext, others, MNTrJob_TrAtta.GetRFLClassSchema(true), MNTrJob_TrAtta.MemberSchema.TrJob, ObjectID, MNTrJob_TrAtta.MemberSchema.TrAtta, Rfl.Contexts.MaintenanceMode.Remove);
        }

        /// <summary>Property &quot;Footers&quot;</summary>
        public MelvoRa.Gemini.SellenorDBCollection<TrailerDocument> Footers {
            // Follows the same many-to-many pattern as Attachments, but over MNFtr_Trailer, with
            // Job holding this job's ID and Footer pointing at the TrailerDocument.
            get { return Rfl.Contexts.GetInstancesMN<TrailerDocument, MNFtr_Trailer>(DBContext, MNFtr_Trailer.GetRFLClassSchema(true), MNFtr_Trailer.MemberSchema.Job, ObjectID, MNFtr_Trailer.MemberSchema.Footer); }
            // Set mode makes the assigned collection the complete footer set for this job.
            set { Rfl.Contexts.MaintainInstancesMN<TrailerDocument>(DBContext, value, MNFtr_Trailer.GetRFLClassSchema(true), MNFtr_Trailer.MemberSchema.Job, ObjectID, MNFtr_Trailer.MemberSchema.Footer, Rfl.Contexts.MaintenanceMode.Set); }
        }

        /// <summary>Appends a given set of &quot;Footers&quot;</summary>
        public void FootersAdd(MelvoRa.Gemini.SellenorDBCollection<TrailerDocument> others) {
            // Adds footer links beside the existing ones rather than replacing them.
            Rfl.Contexts.MaintainInstancesMN<TrailerDocument>(DBContext, others, MNFtr_Trailer.GetRFLClassSchema(true), MNFtr_Trailer.MemberSchema.Job, ObjectID, MNFtr_Trailer.MemberSchema.Footer, Rfl.Contexts.MaintenanceMode.Add);
        }

        /// <summary>Removes a given set of &quot;Footers&quot;</summary>
        public void FootersRemove(MelvoRa.Gemini.SellenorDBCollection<TrailerDocument> others) {
            Rfl.Contexts.MaintainInstancesMN<TrailerDocument>(DBContext, others, MNFtr_Trailer.GetRFLClassSchema(true), MNFtr_Trailer.MemberSchema.Job, ObjectID, MNFtr_Trailer.MemberSchema.Footer, Rfl.Contexts.MaintenanceMode.Remove);
        }

        /// <summary>Property &quot;Selectors&quot;</summary>
        public MelvoRa.Gemini.SellenorDBCollection<RegExHeaderTrailer> Selectors {
            // Selectors need no link class: the RegExHeaderTrailer objects whose TrailerJob member
            // equals this job's ObjectID are returned directly.
            get { return Rfl.Contexts.GetInstances<RegExHeaderTrailer>(DBContext, RegExHeaderTrailer.MemberSchema.TrailerJob, ObjectID); }
            // Set mode swaps the whole set of selectors that point at this job.
            set { Rfl.Contexts.MaintainInstances<RegExHeaderTrailer>(DBContext, value, RegExHeaderTrailer.GetRFLClassSchema(true), RegExHeaderTrailer.MemberSchema.TrailerJob, ObjectID, Rfl.Contexts.MaintenanceMode.Set); }
        }

        /// <summary>Appends a given set of &quot;Selectors&quot;</summary>
        public void SelectorsAdd(MelvoRa.Gemini.SellenorDBCollection<RegExHeaderTrailer> others) {
            // Add mode ties the given selectors to this job through their TrailerJob member and
            // keeps the selectors already tied to it.
            Rfl.Contexts.MaintainInstances<RegExHeaderTrailer>(DBContext, others, RegExHeaderTrailer.GetRFLClassSchema(true), RegExHeaderTrailer.MemberSchema.TrailerJob, ObjectID, Rfl.Contexts.MaintenanceMode.Add);
        }

        /// <summary>Removes a given set of &quot;Selectors&quot;</summary>
        public void SelectorsRemove(MelvoRa.Gemini.SellenorDBCollection<RegExHeaderTrailer> others) {
            // Remove mode detaches only the given selectors from this job.
            Rfl.Contexts.MaintainInstances<RegExHeaderTrailer>(DBContext, others, RegExHeaderTrailer.GetRFLClassSchema(true), RegExHeaderTrailer.MemberSchema.TrailerJob, ObjectID, Rfl.Contexts.MaintenanceMode.Remove);
        }

        /// <summary>Standard constructor</summary>
        public JobTrailer()
        {
            // Some of these assignments are repeated below, and the last write wins. A new job
            // therefore has IgnoreSignedMails true, every other flag false, all three codes and
            // the reference ID at 0, and InlineVariable empty.
            m_blnAppendTrailersOnError = false;
            m_blnFindPatterns = false;
            m_blnFindPlaceholder = false;
            m_blnForceConversion = false;
            m_blnIgnoreMissingHtmlbody = false;
            m_blnIgnoreSignedMails = false;
            m_warrInlineVariable = MelvoRa.Cymerel.SellenorWStringArray.Empty;
            m_enuPlaceholderDelimiter = 0;
            m_enuPlaceholderReplace = 0;
            m_enuTextPosition = 0;
            m_blnUseAlternativeSelector = false;
            m_refASTrailerSuccess = 0;
            m_blnAppendTrailersOnError = false;
            m_blnFindPatterns = false;
            m_blnFindPlaceholder = false;
            m_blnForceConversion = false;
            // This overrides the false set above, so IgnoreSignedMails defaults to true.
            m_blnIgnoreSignedMails = true;
            m_enuTextPosition = 0;
            }

        /// <summary>Copy constructor</summary> 
        public JobTrailer(JobTrailer other): base(other)
        {
            // Fields are copied directly instead of through the property setters, so nothing is
            // reported to SetChanged; the JobBase copy constructor runs before these lines.
            m_blnAppendTrailersOnError = other.m_blnAppendTrailersOnError;
            m_blnFindPatterns = other.m_blnFindPatterns;
            m_blnFindPlaceholder = other.m_blnFindPlaceholder;
            m_blnForceConversion = other.m_blnForceConversion;
            m_blnIgnoreMissingHtmlbody = other.m_blnIgnoreMissingHtmlbody;
            m_blnIgnoreSignedMails = other.m_blnIgnoreSignedMails;
            m_warrInlineVariable = other.m_warrInlineVariable;
            m_enuPlaceholderDelimiter = other.m_enuPlaceholderDelimiter;
            m_enuPlaceholderReplace = other.m_enuPlaceholderReplace;
            m_enuTextPosition = other.m_enuTextPosition;
            m_blnUseAlternativeSelector = other.m_blnUseAlternativeSelector;
        }

        /// <summary>Class Schema</summary> 
        public static Rfl.SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

        /// <summary>Class Schema object for this particular class </summary> 
        public static Rfl.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // With true, InitSchema only makes sure the schema object exists and does not add
            // member elements that are still missing. ClassSchema passes false and so always
            // returns a completed schema.
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>Type of the Schema object for this particular class</summary>
        public override Rfl.SellenorRFLSchema Schema { get { return _schema; } }

        /// <summary>Explicit typed clone function</summary> 
        public JobTrailer Clone() { return (JobTrailer)CloneRFL(); }

        /// <summary>Implementation of clone</summary>
        public override Rfl.SellenorReflection CloneRFL() { return new JobTrailer(this); }

        /// <summary>
        /// Factory handed to SellenorRFLSchema.Create so the schema can produce empty JobTrailer
        /// instances; they get the standard constructor's defaults.
        /// </summary>
        private static Rfl.SellenorReflection CreateRFL() { return new JobTrailer(); }

        /// <summary>Class schema implementation</summary> 
        public class MemberSchema: JobBase.MemberSchema
        {

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement AppendTrailersOnError
            {
                // Each element stays null until InitSchema runs with ignoreInitialization false;
                // the internal setters keep assignment inside this assembly.
                get;
                internal set;
            }

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement FindPatterns
            {
                get;
                internal set;
            }

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement FindPlaceholder
            {
                get;
                internal set;
            }

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement ForceConversion
            {
                get;
                internal set;
            }

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement IgnoreMissingHtmlbody
            {
                get;
                internal set;
            }

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement IgnoreSignedMails
            {
                get;
                internal set;
            }

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement InlineVariable
            {
                get;
                internal set;
            }

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement PlaceholderDelimiter
            {
                get;
                internal set;
            }

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement PlaceholderReplace
            {
                get;
                internal set;
            }

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement TextPosition
            {
                get;
                internal set;
            }

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement UseAlternativeSelector
            {
                get;
                internal set;
            }

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement ASTrailerSuccess
            {
                get;
                internal set;
            }

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement Attachments
            {
                get;
                internal set;
            }

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement Footers
            {
                get;
                internal set;
            }

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement Selectors
            {
                get;
                internal set;
            }

            /// <summary>Standard constructor</summary>
            public MemberSchema() { }
        }

        /// <summary>Initializing static schema</summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created at most once, with CreateRFL as its factory, class key
            // jotr and a URN for the content class, even on calls that skip adding members.
            if (_schema == null) {
                _schema = Rfl.SellenorRFLSchema.Create(CreateRFL, @"jotr", nameof(JobTrailer), @"urn:schemas:group-ag:content-classes:jobtrailer", nameof(JobTrailer), typeof(JobTrailer).Namespace);
            }
            // Members are added only once: Complete is set at the end of this block, so later
            // calls skip it, and a call with ignoreInitialization true skips it as well and leaves
            // a bare schema.
            if (!ignoreInitialization && !_schema.Complete) {
                // The parent is fetched with false, so JobBase's schema is complete before this
                // one extends it.
                _schema.Parent = TC.JobBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = @"jotr";
                MemberSchema.AppendTrailersOnError = _schema.AddSchemaElement(typeof(bool), @"AppendTrailersOnError");
                MemberSchema.FindPatterns = _schema.AddSchemaElement(typeof(bool), @"FindPatterns");
                MemberSchema.FindPlaceholder = _schema.AddSchemaElement(typeof(bool), @"FindPlaceholder");
                MemberSchema.ForceConversion = _schema.AddSchemaElement(typeof(bool), @"ForceConversion");
                MemberSchema.IgnoreMissingHtmlbody = _schema.AddSchemaElement(typeof(bool), @"IgnoreMissingHtmlbody");
                MemberSchema.IgnoreSignedMails = _schema.AddSchemaElement(typeof(bool), @"IgnoreSignedMails");
                MemberSchema.InlineVariable = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorWStringArray), @"InlineVariable");
                MemberSchema.PlaceholderDelimiter = _schema.AddSchemaElement(typeof(long), @"PlaceholderDelimiter");
                // The enum type name is kept in a tag because the member itself is stored as a
                // plain long.
                MemberSchema.PlaceholderDelimiter.Tags["gemini::enumtypename"] = @"TrailerPlaceholderDelim";
                MemberSchema.PlaceholderReplace = _schema.AddSchemaElement(typeof(long), @"PlaceholderReplace");
                MemberSchema.PlaceholderReplace.Tags["gemini::enumtypename"] = @"TrailerPlaceholderRepl";
                MemberSchema.TextPosition = _schema.AddSchemaElement(typeof(long), @"TextPosition");
                MemberSchema.TextPosition.Tags["gemini::enumtypename"] = @"TrailerPosition";
                MemberSchema.UseAlternativeSelector = _schema.AddSchemaElement(typeof(bool), @"UseAlternativeSelector");
                // Registered under the column name ASTrailerSuccess_RefID, pointing at
                // ActionSequence, with JobTrailerSuccess as the name of the reverse reference; the
                // ActionSequence schema is requested with ignoreInitialization true.
                MemberSchema.ASTrailerSuccess = _schema.AddRelationSchemaElement(typeof(ActionSequence), @"ASTrailerSuccess_RefID", TC.ActionSequence.GetRFLClassSchema(true), @"JobTrailerSuccess");
                MemberSchema.ASTrailerSuccess.Tags["aggregate"] = @"aggregate";
                // The XOR tag value ActionSequence_group1 is the same one set on the
                // ActionSequence relations of JobUserRequest and JobWDChecker.
                MemberSchema.ASTrailerSuccess.Tags["XOR"] = @"ActionSequence_group1";
                MemberSchema.ASTrailerSuccess.Tags["oppositereferencename"] = @"JobTrailerSuccess";
                MemberSchema.ASTrailerSuccess.Tags["poco"] = @"custom_impl";
                // Containment true together with single reftype in both directions tags this as a
                // contained one-to-one link.
                MemberSchema.ASTrailerSuccess.Tags["gemini::containment"] = @"true";
                MemberSchema.ASTrailerSuccess.Tags["gemini::reftype"] = @"single";
                MemberSchema.ASTrailerSuccess.Tags["gemini::reversereftype"] = @"single";
                // Attachments is a pure relation with no column on this class; TrJob and TrAtta
                // name the two sides of the MNTrJob_TrAtta link class, matching the property
                // accessors.
                MemberSchema.Attachments = _schema.AddPureRelationElement(@"Attachments", MNTrJob_TrAtta.GetRFLClassSchema(true), "TrJob", "TrAtta");
                MemberSchema.Attachments.Tags["classkey"] = @"jobattatr";
                MemberSchema.Attachments.Tags["priobased"] = @"priority";
                MemberSchema.Attachments.Tags["mnreferencename"] = @"TrJob";
                MemberSchema.Attachments.Tags["poco"] = @"custom_impl";
                MemberSchema.Attachments.Tags["gemini::reftype"] = @"multi";
                MemberSchema.Attachments.Tags["gemini::reversereftype"] = @"mn";
                // Footers also stores its link table name MNFtr_Trailer in a tag, which the
                // Attachments element does not.
                MemberSchema.Footers = _schema.AddPureRelationElement(@"Footers", MNFtr_Trailer.GetRFLClassSchema(true), "Job", "Footer");
                MemberSchema.Footers.Tags["classkey"] = @"docftrtr";
                MemberSchema.Footers.Tags["mntablename"] = @"MNFtr_Trailer";
                MemberSchema.Footers.Tags["priobased"] = @"priority";
                MemberSchema.Footers.Tags["mnreferencename"] = @"Job";
                MemberSchema.Footers.Tags["poco"] = @"custom_impl";
                MemberSchema.Footers.Tags["gemini::reftype"] = @"multi";
                MemberSchema.Footers.Tags["gemini::reversereftype"] = @"mn";
                // Unlike the many-to-many members, the fourth argument is empty, since the
                // selector relation is resolved through the TrailerJob member of
                // RegExHeaderTrailer alone.
                MemberSchema.Selectors = _schema.AddPureRelationElement(@"Selectors", RegExHeaderTrailer.GetRFLClassSchema(true), "TrailerJob", "");
                MemberSchema.Selectors.Tags["oppositereferencename"] = @"TrailerJob";
                MemberSchema.Selectors.Tags["gemini::containment"] = @"true";
                MemberSchema.Selectors.Tags["gemini::reftype"] = @"multi";
                MemberSchema.Selectors.Tags["gemini::reversereftype"] = @"single";
// Set only after every element has been added, so a caller that sees Complete true can rely on
// every MemberSchema element being assigned.
_schema.Complete = true;
            }
        }
    }
}
