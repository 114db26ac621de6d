/*
 * Declares a RegExAttachment subtype that adds one link to a JobSimpleAction, parallel to
 * RegExAttachmentContent but with its own ID field, schema element and reverse member name. The
 * schema object is made on the first call to InitSchema. A call with ignoreInitialization false
 * then completes RegExAttachment's schema first, adds the link element and marks this schema
 * complete. The JobSAAttaName object property and JobSAAttaName_RefID both write the one ID field
 * and report changes under the same element.
 */
namespace TC {
    using System.Diagnostics;
    
    public class RegExAttachmentName : RegExAttachment {
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refJobSAAttaName;
        
        /// <summary>
        /// Private per class, so it does not collide with the schema fields in RegEx or
        /// RegExAttachment.
        /// </summary>
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization) {
            if ((_schema == null)) {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "regxan", "RegExAttachmentName", "urn:schemas:group-ag:content-classes:regexattachmentname", "RegExAttachmentName", typeof(RegExAttachmentName).Namespace);
            }
            if (((ignoreInitialization == false) 
                        && (_schema.Complete == false))) {
                _schema.Parent = RegExAttachment.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "regxan";
                // Creates the target schema without completing it and records RegExAttaName as the
                // member on the JobSimpleAction side.
                RegExAttachmentName.MemberSchema.JobSAAttaName = _schema.AddRelationSchemaElement(typeof(JobSimpleAction), "JobSAAttaName_RefID", JobSimpleAction.GetRFLClassSchema(true), "RegExAttaName");
                RegExAttachmentName.MemberSchema.JobSAAttaName.Tags["gemini::generated"] = "true";
                RegExAttachmentName.MemberSchema.JobSAAttaName.Tags["gemini::reftype"] = "single";
                RegExAttachmentName.MemberSchema.JobSAAttaName.Tags["gemini::reversereftype"] = "multi";
                _schema.Complete = true;
            }
        }
        
        /// <summary>
        /// The getter looks the ID up in this object's DBContext; the setter turns the object into
        /// its ID with GetObjectID before tracking the change.
        /// </summary>
        public JobSimpleAction JobSAAttaName {
            get {
                return MelvoRa.Gemini.Contexts.GetInstance<JobSimpleAction>(this.DBContext, m_refJobSAAttaName);
            }
            set {
                long id = MelvoRa.Gemini.Contexts.GetObjectID(value);
                this.SetChanged(RegExAttachmentName.MemberSchema.JobSAAttaName, m_refJobSAAttaName, id);
                m_refJobSAAttaName = id;
            }
        }
        
        public long JobSAAttaName_RefID {
            get {
                return m_refJobSAAttaName;
            }
            set {
                // Needs JobSAAttaName's element to be set, which happens only after the schema has
                // been completed via ClassSchema or GetRFLClassSchema(false).
                this.SetChanged(RegExAttachmentName.MemberSchema.JobSAAttaName, m_refJobSAAttaName, value);
                m_refJobSAAttaName = value;
            }
        }
        
        public RegExAttachmentName() {
            m_refJobSAAttaName = 0;
        }
        
        public RegExAttachmentName(RegExAttachmentName other) : 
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

        /// <summary>
        /// Typed wrapper over the virtual CloneRFL, which builds the copy through the copy
        /// constructor.
        /// </summary>
        public RegExAttachmentName Clone() {
            return ((RegExAttachmentName)(CloneRFL()));
        }
        
        public override MelvoRa.Gemini.SellenorReflection CloneRFL() {
            return new RegExAttachmentName(this);
        }

        private static MelvoRa.Gemini.SellenorReflection CreateRFL() {
            return new RegExAttachmentName();
        }

        public class MemberSchema : RegExAttachment.MemberSchema {

            public static MelvoRa.Gemini.SellenorRFLSchemaElement JobSAAttaName {
                get;
                internal set;
            }
        }
    }
}
