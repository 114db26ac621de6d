/*
 * Declares a RegExAttachment subtype that adds one link to a JobSimpleAction, stored as a numeric
 * object ID. InitSchema first makes sure the RegExAttachment schema, and through it RegEx's, is
 * complete, then registers the link element in the nested MemberSchema. The property setters pass
 * that element's handle to SetChanged. The link is exposed twice over one field: an object
 * property resolved through Contexts and the DBContext, and a _RefID property for the raw ID.
 */
namespace TC {
    using System.Diagnostics;
    
    public class RegExAttachmentContent : RegExAttachment {
        
        /// <summary>
        /// ID of the linked JobSimpleAction; the object and _RefID properties both read and write
        /// it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refJobSAAttaContent;
        
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization) {
            if ((_schema == null)) {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "regxac", "RegExAttachmentContent", "urn:schemas:group-ag:content-classes:regexattachmentcontent", "RegExAttachmentContent", typeof(RegExAttachmentContent).Namespace);
            }
            if (((ignoreInitialization == false) 
                        && (_schema.Complete == false))) {
                // The parent must be fully built before this schema links to it, hence false.
                _schema.Parent = RegExAttachment.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "regxac";
                // The target schema is requested with true, so only its schema object is created
                // here; RegExAttaContent names the member on the JobSimpleAction side.
                RegExAttachmentContent.MemberSchema.JobSAAttaContent = _schema.AddRelationSchemaElement(typeof(JobSimpleAction), "JobSAAttaContent_RefID", JobSimpleAction.GetRFLClassSchema(true), "RegExAttaContent");
                RegExAttachmentContent.MemberSchema.JobSAAttaContent.Tags["gemini::generated"] = "true";
                RegExAttachmentContent.MemberSchema.JobSAAttaContent.Tags["gemini::reftype"] = "single";
                RegExAttachmentContent.MemberSchema.JobSAAttaContent.Tags["gemini::reversereftype"] = "multi";
                // Marked complete only after the link element exists, so later calls skip this
                // block.
                _schema.Complete = true;
            }
        }
        
        public JobSimpleAction JobSAAttaContent {
            get {
                return MelvoRa.Gemini.Contexts.GetInstance<JobSimpleAction>(this.DBContext, m_refJobSAAttaContent);
            }
            set {
                long id = MelvoRa.Gemini.Contexts.GetObjectID(value);
                // The old ID goes to SetChanged before the field changes; setting an object whose
                // ID is 7 over a stored 3 records the change from 3 to 7.
                this.SetChanged(RegExAttachmentContent.MemberSchema.JobSAAttaContent, m_refJobSAAttaContent, id);
                m_refJobSAAttaContent = id;
            }
        }
        
        public long JobSAAttaContent_RefID {
            get {
                return m_refJobSAAttaContent;
            }
            set {
                this.SetChanged(RegExAttachmentContent.MemberSchema.JobSAAttaContent, m_refJobSAAttaContent, value);
                m_refJobSAAttaContent = value;
            }
        }
        
        /// <summary>
        /// Only this class's link ID is set here; the implicitly called base constructors set the
        /// inherited fields.
        /// </summary>
        public RegExAttachmentContent() {
            m_refJobSAAttaContent = 0;
        }
        
        public RegExAttachmentContent(RegExAttachmentContent other) : 
                base(other) {
        }
        
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
            get {
                return GetRFLClassSchema(false);
            }
        }

        public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        public override MelvoRa.Gemini.SellenorRFLSchema Schema {
            get {
                return _schema;
            }
        }

        public RegExAttachmentContent Clone() {
            return ((RegExAttachmentContent)(CloneRFL()));
        }
        
        public override MelvoRa.Gemini.SellenorReflection CloneRFL() {
            return new RegExAttachmentContent(this);
        }

        private static MelvoRa.Gemini.SellenorReflection CreateRFL() {
            return new RegExAttachmentContent();
        }

        public class MemberSchema : RegExAttachment.MemberSchema {

            public static MelvoRa.Gemini.SellenorRFLSchemaElement JobSAAttaContent {
                get;
                internal set;
            }
        }
    }
}
