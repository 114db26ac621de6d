//! --------------------------------------------------------------------------------------------
//! 
//! Client Sided Business Logic Class
//! 
//!  -----------------------------------
//! 
//!  Container     : JobConvertToPDF
//!  POSE Container:  
//! 
//!  Generation-Date     :  2024/11/27 11:47:33
//! 
//! --------------------------------------------------------------------------------------------

using System;
using System.Diagnostics;

using MelvoRa.Gemini;


#region Type Description "JobConvertToPDF"

namespace TC
{
    /// <summary>
    /// class TC.JobConvertToPDF
    /// </summary>
    public partial class JobConvertToPDF : TC.JobConvertBase
    {
        #region MemberSchema

        /// <summary>
        /// class TC.JobConvertToPDF.MemberSchema
        /// </summary>
        public new class MemberSchema : TC.JobConvertBase.MemberSchema
        {
            /// <summary>
            /// Relation 'TC.JobConvertToPDF.Options'
            /// </summary>
            public static SellenorRFLSchemaElement Options { get; internal set; }
        }

        #endregion

        #region Standard Implementation

        /// <value>
        /// PDF conversion options object
        /// </value>
        public ConvPDFOptions Options { get { return Contexts.GetInstance<ConvPDFOptions>(DBContext, m_refOptions); } set { long id = Contexts.GetObjectID(value); SetChanged(MemberSchema.Options, m_refOptions, id); m_refOptions = id; } }

        /// <value>
        /// Raw reference ID member of Options property
        /// </value>
        public Int64 Options_RefID { get { return m_refOptions; } set { SetChanged(MemberSchema.Options, m_refOptions, value); m_refOptions = value; } }


        /// <summary>
        /// Constructor for creating new objects.
        /// </summary>
        public JobConvertToPDF() : base()
        {
            // A new PDF job starts without an options object, because reference id 0 is stored.
            m_refOptions = (Int64)(0);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">The object to copy from.</param>
        public JobConvertToPDF(JobConvertToPDF other) : base(other)
        {
        }

        /// <summary>
        /// Default class schema without initialization.
        /// </summary>
        public static new SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

        /// <summary>
        /// Returns the Schema for class JobConvertToPDF.
        /// </summary>
        /// <param name="ignoreInitialization">If 'false' a default initialization implemetation is
        /// called. If this is not a desired behavior set 'ignoreInitialization' to 'true'.</param>
        /// <returns>The default Schema for the JobConvertToPDF class.</returns>
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // Completes this schema and, through Parent, the JobConvertBase and JobBase chain.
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
        public new JobConvertToPDF Clone()
        {
            // The cast holds because CloneRFL below always returns a JobConvertToPDF.
            return (JobConvertToPDF) CloneRFL();
        }

        /// <summary>
        /// Creates a copy of itself.
        /// </summary>
        /// <returns>A copy.</returns>
        public override SellenorReflection CloneRFL()
        {
            return new JobConvertToPDF(this);
        }

        /// <summary>
        /// Factory passed to SellenorRFLSchema.Create for building empty JobConvertToPDF instances.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new JobConvertToPDF();
        }
        

#region Private Members

        // Relation Options : PDF conversion options object
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_refOptions;

        private static SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema is created on first use, even when ignoreInitialization is true.
            if (_schema == null)
                _schema = SellenorRFLSchema.Create(CreateRFL, "jobconvopdf", "JobConvertToPDF", "urn:schemas:group-ag:content-classes:jobconverttopdf", "JobConvertToPDF", typeof(JobConvertToPDF).Namespace);

            // Initialize only once and ignore wether a schema is set or not while this class is in database initialization
            if (!ignoreInitialization && _schema.Complete == false)
            {
                // The parent is completed first so that the inherited conversion members exist
                // before Options is added.
                _schema.Parent = TC.JobConvertBase.GetRFLClassSchema(false);

                _schema.Tags["classkey"] = "jobconvopdf";
                _schema.Tags["language"] = "lss";

                // Additional class meta data
                MemberSchema.Options = _schema.AddRelationSchemaElement(typeof(ConvPDFOptions), "Options_RefID", ConvPDFOptions.GetRFLClassSchema(true), "JobConv");
                // The opposite reference name repeats the "JobConv" name passed when the relation
                // was added.
                MemberSchema.Options.Tags["oppositereferencename"] = "JobConv";
                MemberSchema.Options.Tags["LNDEmbedded"] = "true";
                MemberSchema.Options.Tags["gemini::containment"] = "true";
                MemberSchema.Options.Tags["gemini::reftype"] = "single";
                MemberSchema.Options.Tags["gemini::reversereftype"] = "single";

                // Marked complete last, so the block above runs only once.
                _schema.Complete = true;
            }
        }

#endregion

#endregion
    }
}

#endregion
