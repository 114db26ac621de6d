/*
 * Adds a job type with no members of its own beyond JobWDVirusFP, so what it adds is its own
 * schema identity and class key. InitSchema creates the schema with CreateRFL as the factory,
 * then, on a full request, sets the JobWDVirusFP schema as its parent and marks itself complete.
 * Copying goes straight to the base constructors, and CloneRFL returns this type, so the cast in
 * Clone holds.
 */
using MelvoRa.Gemini;

namespace TC
{
    public class JobWDVirusAdvanced: JobWDVirusFP
    {

        #region _Definitions_

        #endregion

        #region Schema

        private static SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL)
                    , "jowdvsadv"
                    , "JobWDVirusAdvanced"
                    , "urn:schemas:group-ag:content-classes:jobwdvirusadvanced"
                    , "JobWDVirusAdvanced"
                    , typeof(JobWDVirusAdvanced).Namespace
                );
            }
            if (ignoreInitialization || _schema.Complete)
                return;

            // Requested with false, so the FP schema, and through it the JobWDVirus and JobBase
            // schemas, are fully built before this one is marked complete.
            _schema.Parent = JobWDVirusFP.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "jowdvsadv";

            _schema.Complete = true;
        }

        #endregion

        #region Member

        #endregion


        #region construction

        public JobWDVirusAdvanced() : base()
        {
        }

        /// <summary>
        /// Copy Constructor </summary>
        /// <param name="other"> </param>
        public JobWDVirusAdvanced(JobWDVirusAdvanced other)
            : base(other)
        {
        }

        #region Class Schema

        public new static SellenorRFLSchema ClassSchema
        {
            get { return JobWDVirusAdvanced.GetRFLClassSchema(false); }
        }

        public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            JobWDVirusAdvanced.InitSchema(ignoreInitialization);
            return _schema;
        }

        public override SellenorRFLSchema Schema
        {
            get { return _schema; }
        }

        #endregion

        #region Necessary Implementations

        public new JobWDVirusAdvanced Clone()
        {
            return (JobWDVirusAdvanced)CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            return new JobWDVirusAdvanced(this);
        }

        #endregion

        #region factory method

        private static SellenorReflection CreateRFL()
        {
            return new JobWDVirusAdvanced();
        }

        #endregion

        #endregion

        #region MemberSchema

        /// <summary>
        /// Empty, so every element is the one inherited from the FP and JobWDVirus member schemas.
        /// </summary>
        public new class MemberSchema : JobWDVirusFP.MemberSchema
        {

        }

        #endregion
    }
}
