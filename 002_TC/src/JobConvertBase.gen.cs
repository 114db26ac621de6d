//! --------------------------------------------------------------------------------------------
//! 
//! Client Sided Business Logic Class
//! 
//!  -----------------------------------
//! 
//!  Container     : JobConvertBase
//!  POSE Container:  
//! 
//!  Generation-Date     :  2024/11/27 11:47:33
//! 
//! --------------------------------------------------------------------------------------------

using System;
using System.Diagnostics;

using MelvoRa.Gemini;


#region Type Description "JobConvertBase"

namespace TC
{
    /// <summary>
    /// class TC.JobConvertBase
    /// </summary>
    public partial class JobConvertBase : TC.JobBase
    {
        #region MemberSchema

        /// <summary>
        /// class TC.JobConvertBase.MemberSchema
        /// </summary>
        public new class MemberSchema : TC.JobBase.MemberSchema
        {
            /// <summary>
            /// Member 'TC.JobConvertBase.AttachmentSizeMax'
            /// </summary>
            public static SellenorRFLSchemaElement AttachmentSizeMax { get; internal set; }

            /// <summary>
            /// Member 'TC.JobConvertBase.AttachmentSizeMin'
            /// </summary>
            public static SellenorRFLSchemaElement AttachmentSizeMin { get; internal set; }

            /// <summary>
            /// Member 'TC.JobConvertBase.CallTimeout'
            /// </summary>
            public static SellenorRFLSchemaElement CallTimeout { get; internal set; }

            /// <summary>
            /// Member 'TC.JobConvertBase.IncludeLinkedAttas'
            /// </summary>
            public static SellenorRFLSchemaElement IncludeLinkedAttas { get; internal set; }

            /// <summary>
            /// Member 'TC.JobConvertBase.KeepOriginal'
            /// </summary>
            public static SellenorRFLSchemaElement KeepOriginal { get; internal set; }

            /// <summary>
            /// Member 'TC.JobConvertBase.MaxSizeRatio'
            /// </summary>
            public static SellenorRFLSchemaElement MaxSizeRatio { get; internal set; }

            /// <summary>
            /// Member 'TC.JobConvertBase.RemoveOriginalExt'
            /// </summary>
            public static SellenorRFLSchemaElement RemoveOriginalExt { get; internal set; }

            /// <summary>
            /// Member 'TC.JobConvertBase.SingleConversionFailProducesError'
            /// </summary>
            public static SellenorRFLSchemaElement SingleConversionFailProducesError { get; internal set; }

            /// <summary>
            /// Member 'TC.JobConvertBase.SingleOutputFile'
            /// </summary>
            public static SellenorRFLSchemaElement SingleOutputFile { get; internal set; }

            /// <summary>
            /// Member 'TC.JobConvertBase.SingleOutputFileName'
            /// </summary>
            public static SellenorRFLSchemaElement SingleOutputFileName { get; internal set; }

            /// <summary>
            /// Member 'TC.JobConvertBase.UseAttachmentMaxSize'
            /// </summary>
            public static SellenorRFLSchemaElement UseAttachmentMaxSize { get; internal set; }

            /// <summary>
            /// Member 'TC.JobConvertBase.UseAttachmentMinSize'
            /// </summary>
            public static SellenorRFLSchemaElement UseAttachmentMinSize { get; internal set; }

            /// <summary>
            /// Member 'TC.JobConvertBase.UseCallTimeout'
            /// </summary>
            public static SellenorRFLSchemaElement UseCallTimeout { get; internal set; }

            /// <summary>
            /// Member 'TC.JobConvertBase.UseFileType'
            /// </summary>
            public static SellenorRFLSchemaElement UseFileType { get; internal set; }

            /// <summary>
            /// Member 'TC.JobConvertBase.UseMaxSizeRatio'
            /// </summary>
            public static SellenorRFLSchemaElement UseMaxSizeRatio { get; internal set; }

            /// <summary>
            /// Relation 'TC.JobConvertBase.ASConvertError'
            /// </summary>
            public static SellenorRFLSchemaElement ASConvertError { get; internal set; }

            /// <summary>
            /// Relation 'TC.JobConvertBase.ASConvertSuccess'
            /// </summary>
            public static SellenorRFLSchemaElement ASConvertSuccess { get; internal set; }

            /// <summary>
            /// Relation 'TC.JobConvertBase.FileType'
            /// </summary>
            public static SellenorRFLSchemaElement FileType { get; internal set; }
        }

        #endregion

        #region Standard Implementation

        /// <value>
        /// maximal allowed size in bytes for an attachment (if set to 0 it will be ignored)
        /// </value>
        public Int64 AttachmentSizeMax { get { return m_lngAttachmentSizeMax; } set { SetChanged(MemberSchema.AttachmentSizeMax, m_lngAttachmentSizeMax, value); m_lngAttachmentSizeMax = value; } }

        /// <value>
        /// minimal required size in bytes for an attachment (if set to 0 it will be ignored)
        /// </value>
        public Int64 AttachmentSizeMin { get { return m_lngAttachmentSizeMin; } set { SetChanged(MemberSchema.AttachmentSizeMin, m_lngAttachmentSizeMin, value); m_lngAttachmentSizeMin = value; } }

        /// <value>
        /// timeout in seconds
        /// </value>
        public Int64 CallTimeout { get { return m_lngCallTimeout; } set { SetChanged(MemberSchema.CallTimeout, m_lngCallTimeout, value); m_lngCallTimeout = value; } }

        /// <value>
        /// include linked attachments in conversion
        /// </value>
        public bool IncludeLinkedAttas { get { return m_blnIncludeLinkedAttas; } set { SetChanged(MemberSchema.IncludeLinkedAttas, m_blnIncludeLinkedAttas, value); m_blnIncludeLinkedAttas = value; } }

        /// <value>
        /// keep the original data
        /// </value>
        public bool KeepOriginal { get { return m_blnKeepOriginal; } set { SetChanged(MemberSchema.KeepOriginal, m_blnKeepOriginal, value); m_blnKeepOriginal = value; } }

        /// <value>
        /// maximal size in percent of the used lifetime (this attribute is only used when 'TC.JobConvert.UseMaxSizeRatio' is set to 'true')
        /// </value>
        public Int64 MaxSizeRatio { get { return m_lngMaxSizeRatio; } set { SetChanged(MemberSchema.MaxSizeRatio, m_lngMaxSizeRatio, value); m_lngMaxSizeRatio = value; } }

        /// <value>
        /// remove original extension
        /// </value>
        public bool RemoveOriginalExt { get { return m_blnRemoveOriginalExt; } set { SetChanged(MemberSchema.RemoveOriginalExt, m_blnRemoveOriginalExt, value); m_blnRemoveOriginalExt = value; } }

        /// <value>
        /// Sets whether conversion of a single failed file should report an error even if other file conversion attempts were successful or not
        /// </value>
        public bool SingleConversionFailProducesError { get { return m_blnSingleConversionFailProducesError; } set { SetChanged(MemberSchema.SingleConversionFailProducesError, m_blnSingleConversionFailProducesError, value); m_blnSingleConversionFailProducesError = value; } }

        /// <value>
        /// if true, output will be one file
        /// </value>
        public bool SingleOutputFile { get { return m_blnSingleOutputFile; } set { SetChanged(MemberSchema.SingleOutputFile, m_blnSingleOutputFile, value); m_blnSingleOutputFile = value; } }

        /// <value>
        /// name for single output file
        /// </value>
        public String SingleOutputFileName { get { return m_wstrSingleOutputFileName; } set { SetChanged(MemberSchema.SingleOutputFileName, m_wstrSingleOutputFileName, value); m_wstrSingleOutputFileName = value; } }

        /// <value>
        /// set attachment maximum size using 'TC.JobConvert.AttachmentSizeMax'
        /// </value>
        public bool UseAttachmentMaxSize { get { return m_blnUseAttachmentMaxSize; } set { SetChanged(MemberSchema.UseAttachmentMaxSize, m_blnUseAttachmentMaxSize, value); m_blnUseAttachmentMaxSize = value; } }

        /// <value>
        /// set attachment minimum size using 'TC.JobConvert.AttachmentSizeMin'
        /// </value>
        public bool UseAttachmentMinSize { get { return m_blnUseAttachmentMinSize; } set { SetChanged(MemberSchema.UseAttachmentMinSize, m_blnUseAttachmentMinSize, value); m_blnUseAttachmentMinSize = value; } }

        /// <value>
        /// set conversion timeout using 'TC.JobConvert.CallTimeout'
        /// </value>
        public bool UseCallTimeout { get { return m_blnUseCallTimeout; } set { SetChanged(MemberSchema.UseCallTimeout, m_blnUseCallTimeout, value); m_blnUseCallTimeout = value; } }

        /// <value>
        /// check file types using 'TC.JobConvert.FileType'
        /// </value>
        public bool UseFileType { get { return m_blnUseFileType; } set { SetChanged(MemberSchema.UseFileType, m_blnUseFileType, value); m_blnUseFileType = value; } }

        /// <value>
        /// set maximum size ratio using 'TC.JobConvert.MaxSizeRatio'
        /// </value>
        public bool UseMaxSizeRatio { get { return m_blnUseMaxSizeRatio; } set { SetChanged(MemberSchema.UseMaxSizeRatio, m_blnUseMaxSizeRatio, value); m_blnUseMaxSizeRatio = value; } }

        /// <value>
        /// Action sequence to be executed to log conversion problems (e.g. unexpected command line output) for this object. For an explanation of the parameters see page Execution of action sequences
        /// </value>
        public ActionSequence ASConvertError { get { return Contexts.GetInstance<ActionSequence>(DBContext, m_refASConvertError); } set { long id = Contexts.GetObjectID(value); SetChanged(MemberSchema.ASConvertError, m_refASConvertError, id); m_refASConvertError = id; } }

        /// <value>
        /// Raw reference ID member of ASConvertError property
        /// </value>
        public Int64 ASConvertError_RefID { get { return m_refASConvertError; } set { SetChanged(MemberSchema.ASConvertError, m_refASConvertError, value); m_refASConvertError = value; } }

        /// <value>
        /// Action sequence to be executed to log the successful creation of the resultant file for this object. For an explanation of the parameters see page Execution of action sequences
        /// </value>
        public ActionSequence ASConvertSuccess { get { return Contexts.GetInstance<ActionSequence>(DBContext, m_refASConvertSuccess); } set { long id = Contexts.GetObjectID(value); SetChanged(MemberSchema.ASConvertSuccess, m_refASConvertSuccess, id); m_refASConvertSuccess = id; } }

        /// <value>
        /// Raw reference ID member of ASConvertSuccess property
        /// </value>
        public Int64 ASConvertSuccess_RefID { get { return m_refASConvertSuccess; } set { SetChanged(MemberSchema.ASConvertSuccess, m_refASConvertSuccess, value); m_refASConvertSuccess = value; } }

        /// <value>
        /// filter file types
        /// </value>
        public FPSlama FileType { get { return Contexts.GetInstance<FPSlama>(DBContext, m_refFileType); } set { long id = Contexts.GetObjectID(value); SetChanged(MemberSchema.FileType, m_refFileType, id); m_refFileType = id; } }

        /// <value>
        /// Raw reference ID member of FileType property
        /// </value>
        public Int64 FileType_RefID { get { return m_refFileType; } set { SetChanged(MemberSchema.FileType, m_refFileType, value); m_refFileType = value; } }


        /// <summary>
        /// Constructor for creating new objects.
        /// </summary>
        public JobConvertBase() : base()
        {
            // Every field is first reset to its zero value. The second block below then overrides
            // some of them, so the later assignment is the one that counts.
            m_lngAttachmentSizeMax = (Int64)(0);
            m_lngAttachmentSizeMin = (Int64)(0);
            m_lngCallTimeout = (Int64)(0);
            m_blnIncludeLinkedAttas = false;
            m_blnKeepOriginal = false;
            m_lngMaxSizeRatio = (Int64)(0);
            m_blnRemoveOriginalExt = false;
            m_blnSingleConversionFailProducesError = false;
            m_blnSingleOutputFile = false;
            m_wstrSingleOutputFileName = "";
            m_blnUseAttachmentMaxSize = false;
            m_blnUseAttachmentMinSize = false;
            m_blnUseCallTimeout = false;
            m_blnUseFileType = false;
            m_blnUseMaxSizeRatio = false;
            m_refASConvertError = (Int64)(0);
            m_refASConvertSuccess = (Int64)(0);
            m_refFileType = (Int64)(0);
            // These assignments override the zeros set above. A new job ends up with CallTimeout =
            // 90 seconds and MaxSizeRatio = 90 percent, and everything else at zero, false or
            // empty. Both 90 values have no effect until UseCallTimeout or UseMaxSizeRatio is set
            // to true, because both flags stay false here.
            m_lngAttachmentSizeMax = (Int64)(0);
            m_lngAttachmentSizeMin = (Int64)(0);
            // Timeout unit is seconds, so the default of 90 means a one-and-a-half minute limit
            // per call once UseCallTimeout is enabled.
            m_lngCallTimeout = (Int64)(90);
            m_blnIncludeLinkedAttas = false;
            m_blnKeepOriginal = false;
            // MaxSizeRatio is a percentage. For example, with the default of 90 and
            // UseMaxSizeRatio on, the limit is 90 of 100 percent.
            m_lngMaxSizeRatio = (Int64)(90);
            m_blnUseAttachmentMaxSize = false;
            m_blnUseAttachmentMinSize = false;
            m_blnUseFileType = false;
            m_blnUseMaxSizeRatio = false;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">The object to copy from.</param>
        public JobConvertBase(JobConvertBase other) : base(other)
        {
            // Each scalar attribute is copied field by field after the base copy constructor has
            // copied the inherited JobBase state.
            m_lngAttachmentSizeMax = other.m_lngAttachmentSizeMax;
            m_lngAttachmentSizeMin = other.m_lngAttachmentSizeMin;
            m_lngCallTimeout = other.m_lngCallTimeout;
            m_blnIncludeLinkedAttas = other.m_blnIncludeLinkedAttas;
            m_blnKeepOriginal = other.m_blnKeepOriginal;
            m_lngMaxSizeRatio = other.m_lngMaxSizeRatio;
            m_blnRemoveOriginalExt = other.m_blnRemoveOriginalExt;
            m_blnSingleConversionFailProducesError = other.m_blnSingleConversionFailProducesError;
            m_blnSingleOutputFile = other.m_blnSingleOutputFile;
            m_wstrSingleOutputFileName = other.m_wstrSingleOutputFileName;
            m_blnUseAttachmentMaxSize = other.m_blnUseAttachmentMaxSize;
            m_blnUseAttachmentMinSize = other.m_blnUseAttachmentMinSize;
            m_blnUseCallTimeout = other.m_blnUseCallTimeout;
            m_blnUseFileType = other.m_blnUseFileType;
            m_blnUseMaxSizeRatio = other.m_blnUseMaxSizeRatio;
        }

        /// <summary>
        /// Default class schema without initialization.
        /// </summary>
        public static new SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

        /// <summary>
        /// Returns the Schema for class JobConvertBase.
        /// </summary>
        /// <param name="ignoreInitialization">If 'false' a default initialization implemetation is
        /// called. If this is not a desired behavior set 'ignoreInitialization' to 'true'.</param>
        /// <returns>The default Schema for the JobConvertBase class.</returns>
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // Initialization may fill the static schema and MemberSchema elements, so callers that
            // need MemberSchema entries must come through here with false at least once.
            InitSchema(ignoreInitialization);

            return _schema;
        }

        /// <summary>
        /// Returns the schema definition at runtime.
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }

        /// <summary>
        /// Creates a typed copy of itself.
        /// </summary>
        public new JobConvertBase Clone()
        {
            // The cast holds because CloneRFL is overridden below to build a JobConvertBase
            // through the copy constructor.
            return (JobConvertBase) CloneRFL();
        }

        /// <summary>
        /// Creates a copy of itself.
        /// </summary>
        /// <returns>A copy.</returns>
        public override SellenorReflection CloneRFL()
        {
            return new JobConvertBase(this);
        }

        /// <summary>
        /// Factory handed to SellenorRFLSchema.Create so the schema can build empty instances of this
        /// class. It uses the defaults from the parameterless constructor.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new JobConvertBase();
        }
        

#region Private Members

        // Attribute AttachmentSizeMax : maximal allowed size in bytes for an attachment (if set to 0 it will be ignored)
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_lngAttachmentSizeMax;
        
        // Attribute AttachmentSizeMin : minimal required size in bytes for an attachment (if set to 0 it will be ignored)
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_lngAttachmentSizeMin;
        
        // Attribute CallTimeout : timeout in seconds
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_lngCallTimeout;
        
        // Attribute IncludeLinkedAttas : include linked attachments in conversion
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnIncludeLinkedAttas;
        
        // Attribute KeepOriginal : keep the original data
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnKeepOriginal;
        
        // Attribute MaxSizeRatio : maximal size in percent of the used lifetime (this attribute is only used when 'TC.JobConvert.UseMaxSizeRatio' is set to 'true')
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_lngMaxSizeRatio;
        
        // Attribute RemoveOriginalExt : remove original extension
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnRemoveOriginalExt;
        
        // Attribute SingleConversionFailProducesError : Sets whether conversion of a single failed file should report an error even if other file conversion attempts were successful or not
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnSingleConversionFailProducesError;
        
        // Attribute SingleOutputFile : if true, output will be one file
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnSingleOutputFile;
        
        // Attribute SingleOutputFileName : name for single output file
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrSingleOutputFileName;
        
        // Attribute UseAttachmentMaxSize : set attachment maximum size using 'TC.JobConvert.AttachmentSizeMax'
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUseAttachmentMaxSize;
        
        // Attribute UseAttachmentMinSize : set attachment minimum size using 'TC.JobConvert.AttachmentSizeMin'
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUseAttachmentMinSize;
        
        // Attribute UseCallTimeout : set conversion timeout using 'TC.JobConvert.CallTimeout'
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUseCallTimeout;
        
        // Attribute UseFileType : check file types using 'TC.JobConvert.FileType'
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUseFileType;
        
        // Attribute UseMaxSizeRatio : set maximum size ratio using 'TC.JobConvert.MaxSizeRatio'
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUseMaxSizeRatio;
        
        // Relation ASConvertError : Action sequence to be executed to log conversion problems (e.g. unexpected command line output) for this object. For an explanation of the parameters see page Execution of action sequences
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_refASConvertError;
        
        // Relation ASConvertSuccess : Action sequence to be executed to log the successful creation of the resultant file for this object. For an explanation of the parameters see page Execution of action sequences
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_refASConvertSuccess;
        
        // Relation FileType : filter file types
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_refFileType;

        /// <summary>
        /// Static schema shared by every JobConvertBase instance. Derived classes keep their own
        /// _schema and point to this one as Parent.
        /// </summary>
        private static SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created on first use, even when ignoreInitialization is true.
            // Related classes rely on this when they fetch this schema without completing it.
            if (_schema == null)
                _schema = SellenorRFLSchema.Create(CreateRFL, "jobcvbase", "JobConvertBase", "urn:schemas:group-ag:content-classes:jobconvertbase", "JobConvertBase", typeof(JobConvertBase).Namespace);

            // Initialize only once and ignore wether a schema is set or not while this class is in database initialization
            if (!ignoreInitialization && _schema.Complete == false)
            {
                // The parent schema is completed first (false), so inherited JobBase elements
                // exist before this class adds its own.
                _schema.Parent = TC.JobBase.GetRFLClassSchema(false);

                // "jobcvbase" must match the key passed to SellenorRFLSchema.Create above, because both
                // identify this class.
                _schema.Tags["classkey"] = "jobcvbase";
                _schema.Tags["language"] = "lss";

                // Additional class meta data
                MemberSchema.AttachmentSizeMax = _schema.AddSchemaElement(typeof(Int64), "AttachmentSizeMax", 0);
                // Each AddSchemaElement result is stored in MemberSchema. The property setters
                // pass these elements to SetChanged, so they stay null until this block has run.
                MemberSchema.AttachmentSizeMin = _schema.AddSchemaElement(typeof(Int64), "AttachmentSizeMin", 0);
                MemberSchema.CallTimeout = _schema.AddSchemaElement(typeof(Int64), "CallTimeout", 0);
                MemberSchema.IncludeLinkedAttas = _schema.AddSchemaElement(typeof(bool), "IncludeLinkedAttas", 0);
                MemberSchema.KeepOriginal = _schema.AddSchemaElement(typeof(bool), "KeepOriginal", 0);
                MemberSchema.MaxSizeRatio = _schema.AddSchemaElement(typeof(Int64), "MaxSizeRatio", 0);
                MemberSchema.RemoveOriginalExt = _schema.AddSchemaElement(typeof(bool), "RemoveOriginalExt", 0);
                MemberSchema.SingleConversionFailProducesError = _schema.AddSchemaElement(typeof(bool), "SingleConversionFailProducesError", 0);
                // Gives this element an alternative name in extended metadata, which is shorter
                // than the member name.
                MemberSchema.SingleConversionFailProducesError.Tags["extended_metadata::name"] = "SingleConvFailProdErr";
                MemberSchema.SingleOutputFile = _schema.AddSchemaElement(typeof(bool), "SingleOutputFile", 0);
                MemberSchema.SingleOutputFileName = _schema.AddSchemaElement(typeof(string), "SingleOutputFileName", 0);
                MemberSchema.UseAttachmentMaxSize = _schema.AddSchemaElement(typeof(bool), "UseAttachmentMaxSize", 0);
                MemberSchema.UseAttachmentMinSize = _schema.AddSchemaElement(typeof(bool), "UseAttachmentMinSize", 0);
                MemberSchema.UseCallTimeout = _schema.AddSchemaElement(typeof(bool), "UseCallTimeout", 0);
                MemberSchema.UseFileType = _schema.AddSchemaElement(typeof(bool), "UseFileType", 0);
                MemberSchema.UseMaxSizeRatio = _schema.AddSchemaElement(typeof(bool), "UseMaxSizeRatio", 0);
                // The target schema is fetched with true, so it is only created and not completed.
                // This keeps the initialization of two related classes from re-entering each
                // other.
                MemberSchema.ASConvertError = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASConvertError_RefID", ActionSequence.GetRFLClassSchema(true), "JobConvertError");
                MemberSchema.ASConvertError.Tags["aggregate"] = "aggregate";
                // ASConvertError and ASConvertSuccess carry the same XOR group value
                // "ActionSequence_group1".
                MemberSchema.ASConvertError.Tags["XOR"] = "ActionSequence_group1";
                MemberSchema.ASConvertError.Tags["oppositereferencename"] = "JobConvertError";
                MemberSchema.ASConvertError.Tags["LNDEmbedded"] = "true";
                MemberSchema.ASConvertError.Tags["poco"] = "custom_impl";
                // Both action-sequence relations are marked as contained single references in both
                // directions.
                MemberSchema.ASConvertError.Tags["gemini::containment"] = "true";
                MemberSchema.ASConvertError.Tags["gemini::reftype"] = "single";
                MemberSchema.ASConvertError.Tags["gemini::reversereftype"] = "single";
                MemberSchema.ASConvertSuccess = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASConvertSuccess_RefID", ActionSequence.GetRFLClassSchema(true), "JobConvertSuccess");
                MemberSchema.ASConvertSuccess.Tags["aggregate"] = "aggregate";
                MemberSchema.ASConvertSuccess.Tags["XOR"] = "ActionSequence_group1";
                MemberSchema.ASConvertSuccess.Tags["oppositereferencename"] = "JobConvertSuccess";
                MemberSchema.ASConvertSuccess.Tags["LNDEmbedded"] = "true";
                MemberSchema.ASConvertSuccess.Tags["poco"] = "custom_impl";
                MemberSchema.ASConvertSuccess.Tags["gemini::containment"] = "true";
                MemberSchema.ASConvertSuccess.Tags["gemini::reftype"] = "single";
                MemberSchema.ASConvertSuccess.Tags["gemini::reversereftype"] = "single";
                // FileType is only consulted when UseFileType is true, and the relation is
                // registered regardless.
                MemberSchema.FileType = _schema.AddRelationSchemaElement(typeof(FPSlama), "FileType_RefID", FPSlama.GetRFLClassSchema(true), "JobConvert");
                MemberSchema.FileType.Tags["gemini::containment"] = "true";
                MemberSchema.FileType.Tags["gemini::reftype"] = "single";
                MemberSchema.FileType.Tags["gemini::reversereftype"] = "single";

                // Set only after every element is added, so this block runs once per process and
                // later calls return the finished schema.
                _schema.Complete = true;
            }
        }

#endregion

#endregion
    }
}

#endregion
