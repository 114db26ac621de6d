/*
 * Extends the virus job with one single reference, AttachmentFilter, to a FPSlamaAttaWDVirus
 * object kept as an id. Its schema has the JobWDVirus schema as parent and adds one relation
 * element whose opposite reference name is WDVirusFP. That element is stored in
 * MemberSchema.AttachmentFilter for the setters' SetChanged calls. The object property looks up
 * the id through Contexts on each read, and both properties write the same field.
 */
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{
    public class JobWDVirusFP : JobWDVirus
    {

        #region _Definitions_

        /// <summary>
        /// Holds the id of the attachment filter, not the object; the default constructor sets it
        /// to 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refAttachmentFilter;

        #endregion

        #region Schema

        private static SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL)
                    , "jowdvsfp"
                    , "JobWDVirusFP"
                    , "urn:schemas:group-ag:content-classes:jobwdvirusfp"
                    , "JobWDVirusFP"
                    , typeof(JobWDVirusFP).Namespace
                );
            }
            if (ignoreInitialization || _schema.Complete)
                return;

            // The parent is built fully first, so the inherited elements exist before this class
            // adds its own.
            _schema.Parent = JobWDVirus.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "jowdvsfp";

            {
                // FPSlamaAttaWDVirus's schema is requested with true, so this call does not ask
                // for that schema to be fully built.
                MemberSchema.AttachmentFilter = _schema.AddRelationSchemaElement(typeof(FPSlamaAttaWDVirus), "AttachmentFilter_RefID", FPSlamaAttaWDVirus.GetRFLClassSchema(true) , "WDVirusFP");
                MemberSchema.AttachmentFilter.Tags["oppositereferencename"] = "WDVirusFP";
                MemberSchema.AttachmentFilter.Tags["LNDEmbedded"] = "true";
                MemberSchema.AttachmentFilter.Tags["gemini::containment"] = "true";
                MemberSchema.AttachmentFilter.Tags["gemini::reftype"] = "single";
                MemberSchema.AttachmentFilter.Tags["gemini::reversereftype"] = "single";
            }

            _schema.Complete = true;
        }

        #endregion

        #region Member

        #region AttachmentFilter
        public FPSlamaAttaWDVirus AttachmentFilter
        {
            get
            {
                return Contexts.GetInstance<FPSlamaAttaWDVirus>(DBContext, m_refAttachmentFilter);
            }
            set
            {
                // The object is converted to its id before change tracking, so this setter and
                // AttachmentFilter_RefID record changes under the same element.
                long id = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.AttachmentFilter, m_refAttachmentFilter, id);
                m_refAttachmentFilter = id;
            }
        }
        public long AttachmentFilter_RefID
        {
            get
            {
                return m_refAttachmentFilter;
            }
            set
            {
                SetChanged(MemberSchema.AttachmentFilter, m_refAttachmentFilter, value);
                m_refAttachmentFilter = value;
            }
        }
        #endregion


        #endregion


        #region construction

        public JobWDVirusFP() : base()
        {
            // The copy constructor below adds nothing to base(other), so a copy has an
            // AttachmentFilter id of 0, and it also gets none of the ActionSequence ids from
            // JobWDVirus.
            m_refAttachmentFilter = 0;

        }

        /// <summary>
        /// Copy Constructor </summary>
        /// <param name="other"> </param>
        public JobWDVirusFP(JobWDVirusFP other) : base(other)
        {
        }

        #region Class Schema

        public new static SellenorRFLSchema ClassSchema
        {
            get { return JobWDVirusFP.GetRFLClassSchema(false); }
        }

        public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            JobWDVirusFP.InitSchema(ignoreInitialization);
            return _schema;
        }

        public override SellenorRFLSchema Schema
        {
            get { return _schema; }
        }

        #endregion

        #region Necessary Implementations

        public new JobWDVirusFP Clone()
        {
            return (JobWDVirusFP)CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            // Returning this type matters for inherited Clone calls too, since JobWDVirus.Clone
            // casts whatever CloneRFL builds.
            return new JobWDVirusFP(this);
        }

        #endregion

        #region factory method

        private static SellenorReflection CreateRFL()
        {
            return new JobWDVirusFP();
        }

        #endregion

        #endregion

        #region MemberSchema

        /// <summary>
        /// Inherits JobWDVirus.MemberSchema, so elements such as CleanVirus can also be reached as
        /// JobWDVirusFP.MemberSchema.CleanVirus.
        /// </summary>
        public new class MemberSchema : JobWDVirus.MemberSchema
        {
            public static SellenorRFLSchemaElement AttachmentFilter { get; internal set; }

        }

        #endregion
    }
}
