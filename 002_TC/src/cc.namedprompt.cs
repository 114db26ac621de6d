/*
 * Extends KeyValueMap with two navigation properties that keep no field of their own. The links
 * are stored on the other side, in EPAiClassifier.DefaultPrompt and JobDlpAi.UsedPrompt, and each
 * getter asks the context for the owner whose reference equals this object's ObjectID. Each setter
 * moves the link by clearing the old owner's reference and then pointing the new owner at this
 * prompt. The schema follows the same two-stage lazy setup, with relation elements tagged single
 * on both ends.
 */
using MelvoRa.Gemini;

namespace TC
{
    public class NamedPrompt : KeyValueMap
    {
        #region Schema
        private static SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization)
        {
            if (null == _schema)
                _schema = SellenorRFLSchema.Create(CreateRFL, "namedprompt", "NamedPrompt", "urn:schemas:group-ag:content-classes:namedprompt", "NamedPrompt", typeof(NamedPrompt).Namespace);
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = KeyValueMap.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "namedprompt"; // for cc-generator
                // These are pure relation elements: the schema records the link, while the
                // reference value itself lives on the owning class.
                NamedPrompt.MemberSchema.AiClassifier = _schema.AddPureRelationElement("AiClassifier", EPAiClassifier.GetRFLClassSchema(true), "DefaultPrompt", string.Empty);
                NamedPrompt.MemberSchema.AiClassifier.Tags["gemini::reftype"] = "single";
                NamedPrompt.MemberSchema.AiClassifier.Tags["gemini::reversereftype"] = "single";
                // The type name is written as TC.JobDlpAi because inside this class the bare name
                // JobDlpAi refers to the property.
                NamedPrompt.MemberSchema.JobDlpAi = _schema.AddPureRelationElement("JobDlpAi", TC.JobDlpAi.GetRFLClassSchema(true), "UsedPrompt", string.Empty);
                NamedPrompt.MemberSchema.JobDlpAi.Tags["gemini::reftype"] = "single";
                NamedPrompt.MemberSchema.JobDlpAi.Tags["gemini::reversereftype"] = "single";
                _schema.Complete = true;
            }
        }
        #endregion

        #region Members
        /// <summary>The back reference from the parent EPAiClassifier</summary>
        public EPAiClassifier AiClassifier
        {
            get
            {
                // Searches the context for an EPAiClassifier whose DefaultPrompt element holds
                // this.ObjectID.
                return (EPAiClassifier)Contexts.GetInstanceFrom<EPAiClassifier>(this.DBContext, EPAiClassifier.MemberSchema.DefaultPrompt, this.ObjectID);
            }
            set
            {
                // Example: classifier A points here and value is B, so A.DefaultPrompt becomes
                // null and then B.DefaultPrompt becomes this. Assigning null only clears A, and
                // assigning A again skips the clearing and just sets A once more.
                EPAiClassifier oldvalue = AiClassifier;
                if (!object.ReferenceEquals(oldvalue, value) && oldvalue != null)
                    oldvalue.DefaultPrompt = null;
                if (value != null)
                    value.DefaultPrompt = this;
            }
        }
        /// <summary>The back reference from the parent TC.JobDlpAi</summary>
        public JobDlpAi JobDlpAi
        {
            get
            {
                // Works the same way as AiClassifier, matching on the UsedPrompt element of
                // JobDlpAi.
                return (JobDlpAi)Contexts.GetInstanceFrom<JobDlpAi>(this.DBContext, TC.JobDlpAi.MemberSchema.UsedPrompt, this.ObjectID);
            }
            set
            {
                // The this. prefix makes the property read explicit, since it shares its name with
                // its type.
                JobDlpAi oldvalue = this.JobDlpAi;
                if (!object.ReferenceEquals(oldvalue, value) && oldvalue != null)
                    oldvalue.UsedPrompt = null;
                if (value != null)
                    value.UsedPrompt = this;
            }
        }
        #endregion

        #region Construction
        /// <summary>
        /// The class has no fields, so both constructors leave all work to the base class.
        /// </summary>
        public NamedPrompt()
        {
        }

        public NamedPrompt(NamedPrompt other)
            : base(other)
        {
        }
        #endregion

        #region overrides of persistent class
        public static new SellenorRFLSchema ClassSchema
        {
            get
            {
                return NamedPrompt.GetRFLClassSchema(false);
            }
        }

        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            NamedPrompt.InitSchema(ignoreInitialization);
            return _schema;
        }

        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }

        /// <summary>
        /// Hides the base Clone so callers get a NamedPrompt back without casting.
        /// </summary>
        public new NamedPrompt Clone()
        {
            return (NamedPrompt)CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            return new NamedPrompt(this);
        }
        #endregion

        #region static create method for reflection

        /// <summary>
        /// Reflection factory method to get an instance of the type
        /// </summary>
        /// <returns>a new instance of the type NamedPrompt</returns>
        private static SellenorReflection CreateRFL()
        {
	        return new NamedPrompt();
        }
        #endregion

        #region Static member schema
        public class MemberSchema : KeyValueMap.MemberSchema
        {
            public static SellenorRFLSchemaElement AiClassifier { get; internal set; }
            public static SellenorRFLSchemaElement JobDlpAi { get; internal set; }
        }
        #endregion
    }
}
