/*
 * Extends the EPBridge record with one more relation, JobAzureBlob, which links it to many
 * JobBridgeAzureBlob records through their Engine member. The class adds no fields, so
 * construction and copying only run the EPBridge constructors and keep their defaults. Its own
 * static schema chains to the fully populated EPBridge schema, so the inherited properties and the
 * Job relation stay available alongside the new relation.
 */
using MelvoRa.Gemini;

namespace TC
{
    public class EPBridgeAzureBlob : EPBridge
    {
        #region RFL Class Schema static methods
        /// <summary>
        /// Separate from the private schema field in EPBridge; each class in the chain keeps and
        /// initializes its own.
        /// </summary>
        static SellenorRFLSchema _schema = null;

        static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null) _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), @"epbgab", @"EPBridgeAzureBlob", @"urn:schemas:group-ag:content-classes:epbridgeazureblob", @"EPBridgeAzureBlob", typeof(EPBridgeAzureBlob).Namespace);
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Requesting the EPBridge schema with false populates EPBridge, and through it
                // ExternalProgram, before this schema is marked complete.
                _schema.Parent = EPBridge.GetRFLClassSchema(false);

                _schema.Tags["classkey"] = "epbgab";

                // Unlike EPBridge.Job, which points back through BridgeEngine, this relation
                // points back through the Engine member of JobBridgeAzureBlob.
                MemberSchema.JobAzureBlob = _schema.AddPureRelationElement(@"JobAzureBlob", JobBridgeAzureBlob.GetRFLClassSchema(true), @"Engine", string.Empty);
                MemberSchema.JobAzureBlob.Tags["gemini::reftype"] = "multi";
                MemberSchema.JobAzureBlob.Tags["gemini::reversereftype"] = "single";
                
                _schema.Complete = true;
            }
        }
        #endregion
        #region RFL Class Property assessors
        public SellenorDBCollection<JobBridgeAzureBlob> JobAzureBlob
        {
            get
            {
                // Reads the JobBridgeAzureBlob records whose Engine matches this ObjectID; the
                // inherited Job property separately reads JobBridgeGenericEP records.
                return Contexts.GetInstances<JobBridgeAzureBlob>(DBContext, JobBridgeAzureBlob.MemberSchema.Engine, ObjectID);
            }
            set
            {
                Contexts.MaintainInstances<JobBridgeAzureBlob>(DBContext, value, JobBridgeAzureBlob.GetRFLClassSchema(true), JobBridgeAzureBlob.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Set);
            }
        }
        public void JobAzureBlobAdd(SellenorDBCollection<JobBridgeAzureBlob> others)
        {
            // Same call as the setter but in Add mode; JobAzureBlobRemove below passes Remove.
            Contexts.MaintainInstances<JobBridgeAzureBlob>(DBContext, others, JobBridgeAzureBlob.GetRFLClassSchema(true), JobBridgeAzureBlob.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Add);
        }
        public void JobAzureBlobRemove(SellenorDBCollection<JobBridgeAzureBlob> others)
        {
            Contexts.MaintainInstances<JobBridgeAzureBlob>(DBContext, others, JobBridgeAzureBlob.GetRFLClassSchema(true), JobBridgeAzureBlob.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Remove);
        }
        #endregion
        #region RFL Class Constructors
        /// <summary>
        /// The empty body leaves the EPBridge defaults in place, for example WriteBody 2 and
        /// WriteMail true.
        /// </summary>
        public EPBridgeAzureBlob()
            : base()
        {
         }

        public EPBridgeAzureBlob(EPBridgeAzureBlob other)
            : base(other)
        {
         }
        #endregion
        #region RFL Class - Generic Reflection 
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
        override public SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }

        new public EPBridgeAzureBlob Clone()
        {
            return (EPBridgeAzureBlob)CloneRFL();
        }
        /// <summary>
        /// Overrides EPBridge.CloneRFL, so cloning through an EPBridge reference still yields this
        /// type, with every inherited field copied.
        /// </summary>
        override public SellenorReflection CloneRFL()
        {
            return new EPBridgeAzureBlob(this);
        }
        static SellenorReflection CreateRFL()
        {
            return new EPBridgeAzureBlob();
        }
        #endregion
        #region RFL Class - MemberSchema
        /// <summary>
        /// Inheriting EPBridge.MemberSchema lets EPBridgeAzureBlob.MemberSchema.WriteBody and the
        /// other inherited handles resolve to the EPBridge elements.
        /// </summary>
        new public class MemberSchema : EPBridge.MemberSchema
        {
            public static SellenorRFLSchemaElement JobAzureBlob
            {
                get;
                internal set;
            }
        }
        #endregion
    }
}
