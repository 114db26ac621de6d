/*
 * Extends the virus job with one single reference, SandboxAttachmentFilter, to a
 * FPSlamaAttaWDSandbox object stored as an id. It derives from JobWDVirus directly, not from
 * JobWDVirusFP, so it does not have AttachmentFilter. InitSchema creates the schema, then, on a
 * full request, sets the JobWDVirus schema as parent and adds one relation element whose opposite
 * reference name is WDVirusSandboxJob. The setters pass that element to SetChanged. The object
 * property looks up the stored id through Contexts on each read.
 */
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{
    public class JobWDVirusSandbox : JobWDVirus
    {

        #region _Definitions_

        /// <summary>
        /// Holds the id of the sandbox attachment filter; the default constructor sets it to 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refSandboxAttachmentFilter;

        #endregion

        #region Schema

        private static SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL)
                    , "jowdvssb"
                    , "JobWDVirusSandbox"
                    , "urn:schemas:group-ag:content-classes:jobwdvirussandbox"
                    , "JobWDVirusSandbox"
                    , typeof(JobWDVirusSandbox).Namespace
                );
            }
            if (ignoreInitialization || _schema.Complete)
                return;

            // The parent is requested with false, so the JobWDVirus and JobBase elements exist
            // before this class adds its own.
            _schema.Parent = JobWDVirus.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "jowdvssb";

            {
                // FPSlamaAttaWDSandbox's schema is requested with true, so building this schema
                // does not ask for that one to be fully built.
                MemberSchema.SandboxAttachmentFilter = _schema.AddRelationSchemaElement(typeof(FPSlamaAttaWDSandbox), "SandboxAttachmentFilter_RefID", FPSlamaAttaWDSandbox.GetRFLClassSchema(true) , "WDVirusSandboxJob");
                MemberSchema.SandboxAttachmentFilter.Tags["oppositereferencename"] = "WDVirusSandboxJob";
                MemberSchema.SandboxAttachmentFilter.Tags["LNDEmbedded"] = "true";
                MemberSchema.SandboxAttachmentFilter.Tags["gemini::containment"] = "true";
                MemberSchema.SandboxAttachmentFilter.Tags["gemini::reftype"] = "single";
                MemberSchema.SandboxAttachmentFilter.Tags["gemini::reversereftype"] = "single";
            }

            _schema.Complete = true;
        }

        #endregion

        #region Member

        #region SandboxAttachmentFilter
        public FPSlamaAttaWDSandbox SandboxAttachmentFilter
        {
            get
            {
                return Contexts.GetInstance<FPSlamaAttaWDSandbox>(DBContext, m_refSandboxAttachmentFilter);
            }
            set
            {
                // The object is converted to its id before change tracking, so this property and
                // SandboxAttachmentFilter_RefID record changes under the same element and write
                // the same field.
                long id = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.SandboxAttachmentFilter, m_refSandboxAttachmentFilter, id);
                m_refSandboxAttachmentFilter = id;
            }
        }
        public long SandboxAttachmentFilter_RefID
        {
            get
            {
                return m_refSandboxAttachmentFilter;
            }
            set
            {
                // SetChanged receives the old id before the field changes; for example, setting 7
                // over 0 passes the element, 0 and 7.
                SetChanged(MemberSchema.SandboxAttachmentFilter, m_refSandboxAttachmentFilter, value);
                m_refSandboxAttachmentFilter = value;
            }
        }
        #endregion


        #endregion


        #region construction

        public JobWDVirusSandbox() : base()
        {
            // The copy constructor below adds nothing to base(other), so a copy has a
            // SandboxAttachmentFilter id of 0.
            m_refSandboxAttachmentFilter = 0;

        }

        /// <summary>
        /// Copy Constructor </summary>
        /// <param name="other"> </param>
        public JobWDVirusSandbox(JobWDVirusSandbox other) : base(other)
        {
        }

        #region Class Schema

        public new static SellenorRFLSchema ClassSchema
        {
            get { return JobWDVirusSandbox.GetRFLClassSchema(false); }
        }

        public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            JobWDVirusSandbox.InitSchema(ignoreInitialization);
            return _schema;
        }

        public override SellenorRFLSchema Schema
        {
            get { return _schema; }
        }

        #endregion

        #region Necessary Implementations

        public new JobWDVirusSandbox Clone()
        {
            return (JobWDVirusSandbox)CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            // Building this type keeps the cast in Clone valid, including when Clone is called
            // through a JobWDVirus variable.
            return new JobWDVirusSandbox(this);
        }

        #endregion

        #region factory method

        private static SellenorReflection CreateRFL()
        {
            return new JobWDVirusSandbox();
        }

        #endregion

        #endregion

        #region MemberSchema

        /// <summary>
        /// Inherits JobWDVirus.MemberSchema, so this nested type exposes the base elements as well
        /// as the one added here.
        /// </summary>
        public new class MemberSchema : JobWDVirus.MemberSchema
        {
            public static SellenorRFLSchemaElement SandboxAttachmentFilter { get; internal set; }

        }

        #endregion
    }
}
