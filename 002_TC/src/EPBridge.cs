/*
 * Describes a database-backed ExternalProgram record that holds archive credentials, configuration
 * text, a data path, bool write flags and Int64 mode values, and links it to many
 * JobBridgeGenericEP records. A static schema is built on the first GetRFLClassSchema(false) call.
 * It chains to the ExternalProgram schema, registers one element per property plus the Job
 * relation, and fills the static MemberSchema handles. Each setter passes its MemberSchema
 * element, the old value and the new value to SetChanged before storing, so the schema must be
 * initialized before any setter runs. The copy constructor backs Clone and CloneRFL.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
    public class EPBridge : ExternalProgram
    {
        /// <summary>
        /// Every field carries DebuggerBrowsable(Never), which hides it from debugger variable
        /// windows; its value stays reachable through the matching public property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String m_wstrArchivePassword;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String m_wstrArchiveUser;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String m_wstrConfiguration;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String m_wstrDataPath;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Boolean m_blnUseBinDir;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String m_wstrUserLabels;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Boolean m_blnWriteAttachments;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int64 m_enuWriteBody;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int64 m_enuWriteBodyExcerpt;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Boolean m_blnWriteMail;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int64 m_enuWriteTnefMail;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Boolean m_blnWriteTnefXml;
        #region RFL Class Schema static methods
        /// <summary>
        /// Per-class static schema, separate from the base class's own field, shared by every
        /// EPBridge instance and null until InitSchema first runs.
        /// </summary>
        static SellenorRFLSchema _schema = null;

        /// <summary>
        /// Two-phase setup: with ignoreInitialization true it only creates the schema object, so
        /// another class can get the reference without triggering population; with false it also
        /// adds parent, tags and elements once, guarded by Complete.
        /// </summary>
        static void InitSchema(bool ignoreInitialization)
        {
            // Create receives CreateRFL as its factory, so the schema can construct blank EPBridge
            // objects carrying the constructor defaults.
            if (_schema == null) _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), @"epbg", @"EPBridge", @"urn:schemas:group-ag:content-classes:epbridge", @"EPBridge", typeof(EPBridge).Namespace);
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Requesting the base schema with false fills in the ExternalProgram schema first,
                // so the inherited elements are complete before this class adds its own.
                _schema.Parent = ExternalProgram.GetRFLClassSchema(false);

                _schema.Tags["classkey"] = "epbg";
                // Each AddSchemaElement call records a property name and CLR type and returns the
                // element that the matching setter later hands to SetChanged; the names match the
                // property names one for one.
                MemberSchema.ArchivePassword = _schema.AddSchemaElement(typeof(System.String), @"ArchivePassword", 0);
                // Among the elements of this class, only ArchivePassword carries the DBEncrypt
                // tag.
                MemberSchema.ArchivePassword.Tags["DBEncrypt"] = "true";
                MemberSchema.ArchiveUser = _schema.AddSchemaElement(typeof(System.String), @"ArchiveUser", 0);
                MemberSchema.Configuration = _schema.AddSchemaElement(typeof(System.String), @"Configuration", 0);
                // EditHint MULTILINE is set on Configuration and UserLabels only; it is a tag on
                // the element and does not change what the property accepts.
                MemberSchema.Configuration.Tags["EditHint"] = "MULTILINE";
                MemberSchema.DataPath = _schema.AddSchemaElement(typeof(System.String), @"DataPath", 0);
                MemberSchema.UseBinDir = _schema.AddSchemaElement(typeof(System.Boolean), @"UseBinDir", 0);
                MemberSchema.UserLabels = _schema.AddSchemaElement(typeof(System.String), @"UserLabels", 0);
                MemberSchema.UserLabels.Tags["EditHint"] = "MULTILINE";
                MemberSchema.WriteAttachments = _schema.AddSchemaElement(typeof(System.Boolean), @"WriteAttachments", 0);
                MemberSchema.WriteBody = _schema.AddSchemaElement(typeof(System.Int64), @"WriteBody", 0);
                // The three Int64 mode elements each name their enum type through this tag, while
                // the backing fields stay Int64.
                MemberSchema.WriteBody.Tags["gemini::enumtypename"] = "BridgeWriteBody";
                MemberSchema.WriteBodyExcerpt = _schema.AddSchemaElement(typeof(System.Int64), @"WriteBodyExcerpt", 0);
                MemberSchema.WriteBodyExcerpt.Tags["gemini::enumtypename"] = "BridgeWriteBodyExcerpt";
                MemberSchema.WriteMail = _schema.AddSchemaElement(typeof(System.Boolean), @"WriteMail", 0);
                MemberSchema.WriteTnefMail = _schema.AddSchemaElement(typeof(System.Int64), @"WriteTnefMail", 0);
                MemberSchema.WriteTnefMail.Tags["gemini::enumtypename"] = "BridgeWriteTnefMail";
                MemberSchema.WriteTnefXml = _schema.AddSchemaElement(typeof(System.Boolean), @"WriteTnefXml", 0);

                // The related schema is requested with true, which in this pattern only creates it
                // and skips its population; BridgeEngine names the member on JobBridgeGenericEP
                // that points back to this object.
                MemberSchema.Job = _schema.AddPureRelationElement(@"Job", JobBridgeGenericEP.GetRFLClassSchema(true), @"BridgeEngine", string.Empty);
                // The reftype tags mark one EPBridge to many jobs, and one bridge per job on the
                // reverse side.
                MemberSchema.Job.Tags["gemini::reftype"] = "multi";
                MemberSchema.Job.Tags["gemini::reversereftype"] = "single";
                
                // Set last, so a later call with false skips this block; a call with true never
                // enters it.
                _schema.Complete = true;
            }
        }
        #endregion
        #region RFL Class Property assessors
        public System.String ArchivePassword
        {
            get
            {
                return m_wstrArchivePassword;
            }
            set
            {
                // SetChanged runs before the assignment so it still receives the old value;
                // MemberSchema.ArchivePassword is null until InitSchema(false) has run.
                SetChanged(MemberSchema.ArchivePassword, m_wstrArchivePassword, value);
                m_wstrArchivePassword = value;
            }
        }
        public System.String ArchiveUser
        {
            get
            {
                return m_wstrArchiveUser;
            }
            set
            {
                SetChanged(MemberSchema.ArchiveUser, m_wstrArchiveUser, value);
                m_wstrArchiveUser = value;
            }
        }
        public System.String Configuration
        {
            get
            {
                return m_wstrConfiguration;
            }
            set
            {
                SetChanged(MemberSchema.Configuration, m_wstrConfiguration, value);
                m_wstrConfiguration = value;
            }
        }
        public System.String DataPath
        {
            get
            {
                return m_wstrDataPath;
            }
            set
            {
                SetChanged(MemberSchema.DataPath, m_wstrDataPath, value);
                m_wstrDataPath = value;
            }
        }
        public System.Boolean UseBinDir
        {
            get
            {
                return m_blnUseBinDir;
            }
            set
            {
                SetChanged(MemberSchema.UseBinDir, m_blnUseBinDir, value);
                m_blnUseBinDir = value;
            }
        }
        public System.String UserLabels
        {
            get
            {
                return m_wstrUserLabels;
            }
            set
            {
                SetChanged(MemberSchema.UserLabels, m_wstrUserLabels, value);
                m_wstrUserLabels = value;
            }
        }
        public System.Boolean WriteAttachments
        {
            get
            {
                return m_blnWriteAttachments;
            }
            set
            {
                SetChanged(MemberSchema.WriteAttachments, m_blnWriteAttachments, value);
                m_blnWriteAttachments = value;
            }
        }
        public System.Int64 WriteBody
        {
            get
            {
                return m_enuWriteBody;
            }
            set
            {
                SetChanged(MemberSchema.WriteBody, m_enuWriteBody, value);
                m_enuWriteBody = value;
            }
        }
        public System.Int64 WriteBodyExcerpt
        {
            get
            {
                return m_enuWriteBodyExcerpt;
            }
            set
            {
                SetChanged(MemberSchema.WriteBodyExcerpt, m_enuWriteBodyExcerpt, value);
                m_enuWriteBodyExcerpt = value;
            }
        }
        public System.Boolean WriteMail
        {
            get
            {
                return m_blnWriteMail;
            }
            set
            {
                SetChanged(MemberSchema.WriteMail, m_blnWriteMail, value);
                m_blnWriteMail = value;
            }
        }
        public System.Int64 WriteTnefMail
        {
            get
            {
                return m_enuWriteTnefMail;
            }
            set
            {
                SetChanged(MemberSchema.WriteTnefMail, m_enuWriteTnefMail, value);
                m_enuWriteTnefMail = value;
            }
        }
        public System.Boolean WriteTnefXml
        {
            get
            {
                return m_blnWriteTnefXml;
            }
            set
            {
                SetChanged(MemberSchema.WriteTnefXml, m_blnWriteTnefXml, value);
                m_blnWriteTnefXml = value;
            }
        }
        public SellenorDBCollection<JobBridgeGenericEP> Job
        {
            get
            {
                // Looks up, in this object's DBContext, the JobBridgeGenericEP records whose
                // BridgeEngine matches this ObjectID; each read calls GetInstances anew and no
                // collection is kept in a field.
                return Contexts.GetInstances<JobBridgeGenericEP>(DBContext, JobBridgeGenericEP.MemberSchema.BridgeEngine, ObjectID);
            }
            set
            {
                // Assigning Job hands the collection to MaintainInstances in Set mode; JobAdd and
                // JobRemove make the same call and pass Add or Remove instead.
                Contexts.MaintainInstances<JobBridgeGenericEP>(DBContext, value, JobBridgeGenericEP.GetRFLClassSchema(true), JobBridgeGenericEP.MemberSchema.BridgeEngine, ObjectID, Contexts.MaintenanceMode.Set);
            }
        }
        public void JobAdd(SellenorDBCollection<JobBridgeGenericEP> others)
        {
            Contexts.MaintainInstances<JobBridgeGenericEP>(DBContext, others, JobBridgeGenericEP.GetRFLClassSchema(true), JobBridgeGenericEP.MemberSchema.BridgeEngine, ObjectID, Contexts.MaintenanceMode.Add);
        }
        public void JobRemove(SellenorDBCollection<JobBridgeGenericEP> others)
        {
            Contexts.MaintainInstances<JobBridgeGenericEP>(DBContext, others, JobBridgeGenericEP.GetRFLClassSchema(true), JobBridgeGenericEP.MemberSchema.BridgeEngine, ObjectID, Contexts.MaintenanceMode.Remove);
        }
        #endregion
        #region RFL Class Constructors
        /// <summary>
        /// Runs the base constructor first, then sets the defaults; CreateRFL uses this
        /// constructor, so objects made by the schema get the same values.
        /// </summary>
        public EPBridge()
            : base()
        {
            m_wstrArchivePassword = "";
            m_wstrArchiveUser = "";
            m_wstrConfiguration = "";
            m_wstrDataPath = "";
            m_blnUseBinDir = false;
            m_wstrUserLabels = "";
            m_blnWriteAttachments = false;
            m_enuWriteBody = 0;
            m_enuWriteBodyExcerpt = 0;
            m_blnWriteMail = false;
            m_enuWriteTnefMail = 0;
            m_blnWriteTnefXml = false;

            // These assignments come after the block above and decide the starting values. A new
            // EPBridge has UseBinDir false, WriteAttachments, WriteMail and WriteTnefXml true,
            // WriteBody 2, WriteBodyExcerpt 1, WriteTnefMail 0, and every string empty.
            m_blnUseBinDir = false;
            m_blnWriteAttachments = true;
            m_enuWriteBody = 2;
            m_enuWriteBodyExcerpt = 1;
            m_blnWriteMail = true;
            m_enuWriteTnefMail = 0;
            m_blnWriteTnefXml = true;
         }

        /// <summary>
        /// Copies all twelve fields after the base copy. It assigns the fields directly rather than
        /// through the setters, so SetChanged records nothing. Strings are immutable, so sharing
        /// their references does not tie the two objects' later edits together.
        /// </summary>
        public EPBridge(EPBridge other)
            : base(other)
        {
            m_wstrArchivePassword = other.m_wstrArchivePassword;
            m_wstrArchiveUser = other.m_wstrArchiveUser;
            m_wstrConfiguration = other.m_wstrConfiguration;
            m_wstrDataPath = other.m_wstrDataPath;
            m_blnUseBinDir = other.m_blnUseBinDir;
            m_wstrUserLabels = other.m_wstrUserLabels;
            m_blnWriteAttachments = other.m_blnWriteAttachments;
            m_enuWriteBody = other.m_enuWriteBody;
            m_enuWriteBodyExcerpt = other.m_enuWriteBodyExcerpt;
            m_blnWriteMail = other.m_blnWriteMail;
            m_enuWriteTnefMail = other.m_enuWriteTnefMail;
            m_blnWriteTnefXml = other.m_blnWriteTnefXml;

         }
        #endregion
        #region RFL Class - Generic Reflection 
        /// <summary>
        /// Static members cannot be overridden, so new hides ExternalProgram.ClassSchema;
        /// EPBridge.ClassSchema and ExternalProgram.ClassSchema return different schemas depending
        /// on the type name used.
        /// </summary>
        new public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }
        new public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Returns the static field without calling InitSchema, so it depends on the schema having
        /// been created earlier; the override lets code holding an ExternalProgram reference reach
        /// this class's schema.
        /// </summary>
        override public SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }

        /// <summary>
        /// CloneRFL is virtual, so on an EPBridgeAzureBlob held as EPBridge it returns an
        /// EPBridgeAzureBlob, and the cast to EPBridge still succeeds.
        /// </summary>
        new public EPBridge Clone()
        {
            return (EPBridge)CloneRFL();
        }
        override public SellenorReflection CloneRFL()
        {
            return new EPBridge(this);
        }
        /// <summary>
        /// Passed to SellenorRFLSchema.Create as the factory; being private, it is reachable
        /// outside this class only through that delegate.
        /// </summary>
        static SellenorReflection CreateRFL()
        {
            return new EPBridge();
        }
        #endregion
        #region RFL Class - MemberSchema
        /// <summary>
        /// Holds one static element handle per property, assigned only in InitSchema through the
        /// internal setters; inheriting ExternalProgram.MemberSchema also exposes the base elements
        /// under this name.
        /// </summary>
        new public class MemberSchema : ExternalProgram.MemberSchema
        {
            public static SellenorRFLSchemaElement ArchivePassword
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement ArchiveUser
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement Configuration
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement DataPath
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement UseBinDir
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement UserLabels
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement WriteAttachments
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement WriteBody
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement WriteBodyExcerpt
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement WriteMail
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement WriteTnefMail
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement WriteTnefXml
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement Job
            {
                get;
                internal set;
            }
        }
        #endregion
    }
}
