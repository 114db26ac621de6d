//! --------------------------------------------------------------------------------------------
//! 
//! Client Sided Business Logic Class
//! 
//!  -----------------------------------
//! 
//!  Container     : JobConvertCmdline
//!  POSE Container:  
//! 
//!  Generation-Date     :  2024/11/27 11:47:33
//! 
//! --------------------------------------------------------------------------------------------

using System;
using System.Diagnostics;

using MelvoRa.Gemini;


#region Type Description "JobConvertCmdline"

namespace TC
{
    /// <summary>
    /// class TC.JobConvertCmdline
    /// </summary>
    public partial class JobConvertCmdline : TC.JobConvertBase
    {
        #region MemberSchema

        /// <summary>
        /// class TC.JobConvertCmdline.MemberSchema
        /// </summary>
        public new class MemberSchema : TC.JobConvertBase.MemberSchema
        {
            /// <summary>
            /// Member 'TC.JobConvertCmdline.FileExtension'
            /// </summary>
            public static SellenorRFLSchemaElement FileExtension { get; internal set; }

            /// <summary>
            /// Relation 'TC.JobConvertCmdline.RunApplication'
            /// </summary>
            public static SellenorRFLSchemaElement RunApplication { get; internal set; }
        }

        #endregion

        #region Standard Implementation

        /// <value>
        /// use these file extensions only
        /// </value>
        public String FileExtension { get { return m_wstrFileExtension; } set { SetChanged(MemberSchema.FileExtension, m_wstrFileExtension, value); m_wstrFileExtension = value; } }

        /// <value>
        /// from EP_RUN, you define the external app
        /// </value>
        public EPRun RunApplication { get { return Contexts.GetInstance<EPRun>(DBContext, m_refRunApplication); } set { long id = Contexts.GetObjectID(value); SetChanged(MemberSchema.RunApplication, m_refRunApplication, id); m_refRunApplication = id; } }

        /// <value>
        /// Raw reference ID member of RunApplication property
        /// </value>
        public Int64 RunApplication_RefID { get { return m_refRunApplication; } set { SetChanged(MemberSchema.RunApplication, m_refRunApplication, value); m_refRunApplication = value; } }


        /// <summary>
        /// Constructor for creating new objects.
        /// </summary>
        public JobConvertCmdline() : base()
        {
            // New command-line jobs start with no extension filter and no external application
            // (reference id 0).
            m_wstrFileExtension = "";
            m_refRunApplication = (Int64)(0);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">The object to copy from.</param>
        public JobConvertCmdline(JobConvertCmdline other) : base(other)
        {
            // The inherited JobConvertBase fields are copied by the base copy constructor. Only
            // the extension string is copied here.
            m_wstrFileExtension = other.m_wstrFileExtension;
        }

        /// <summary>
        /// Default class schema without initialization.
        /// </summary>
        public static new SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

        /// <summary>
        /// Returns the Schema for class JobConvertCmdline.
        /// </summary>
        /// <param name="ignoreInitialization">If 'false' a default initialization implemetation is
        /// called. If this is not a desired behavior set 'ignoreInitialization' to 'true'.</param>
        /// <returns>The default Schema for the JobConvertCmdline class.</returns>
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // Completes this schema and, through Parent, the JobConvertBase and JobBase schemas
            // above it.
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
        public new JobConvertCmdline Clone()
        {
            // The cast holds because CloneRFL below always returns a JobConvertCmdline.
            return (JobConvertCmdline) CloneRFL();
        }

        /// <summary>
        /// Creates a copy of itself.
        /// </summary>
        /// <returns>A copy.</returns>
        public override SellenorReflection CloneRFL()
        {
            return new JobConvertCmdline(this);
        }

        /// <summary>
        /// Factory passed to SellenorRFLSchema.Create for building empty JobConvertCmdline instances.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new JobConvertCmdline();
        }
        

#region Private Members

        // Attribute FileExtension : use these file extensions only
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrFileExtension;
        
        // Relation RunApplication : from EP_RUN, you define the external app
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_refRunApplication;

        private static SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema is created on first use, whatever the value of ignoreInitialization.
            if (_schema == null)
                _schema = SellenorRFLSchema.Create(CreateRFL, "jobconvocmd", "JobConvertCmdline", "urn:schemas:group-ag:content-classes:jobconvertcmdline", "JobConvertCmdline", typeof(JobConvertCmdline).Namespace);

            // Initialize only once and ignore wether a schema is set or not while this class is in database initialization
            if (!ignoreInitialization && _schema.Complete == false)
            {
                // The parent must be completed first so that the inherited conversion members
                // exist before the command-line members are added.
                _schema.Parent = TC.JobConvertBase.GetRFLClassSchema(false);

                _schema.Tags["classkey"] = "jobconvocmd";
                _schema.Tags["language"] = "lss";

                // Additional class meta data
                MemberSchema.FileExtension = _schema.AddSchemaElement(typeof(string), "FileExtension", 0);
                // EPRun's schema is fetched without completing it, so initialization does not
                // cascade into the related class.
                MemberSchema.RunApplication = _schema.AddRelationSchemaElement(typeof(EPRun), "RunApplication_RefID", EPRun.GetRFLClassSchema(true), "JobConvert");
                MemberSchema.RunApplication.Tags["LNDEmbedded"] = "true";
                MemberSchema.RunApplication.Tags["gemini::containment"] = "true";
                MemberSchema.RunApplication.Tags["gemini::reftype"] = "single";
                MemberSchema.RunApplication.Tags["gemini::reversereftype"] = "single";

                // Marked complete last, so the block above runs only once.
                _schema.Complete = true;
            }
        }

#endregion

#endregion
    }
}

#endregion
