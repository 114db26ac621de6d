using System;

using MelvoRa.Gemini;

namespace TC
{
    /// <summary>
    /// Content class Comparison criterion: Mailer used by the sender
    /// </summary>
    public class SpamCCXMailer : TC.SpamCCWords
    {
        /// <summary>The RFL class schema</summary>
        private static SellenorRFLSchema _schema;
        /// <summary>Initializes the RFL schema for SpamCCXMailer</summary>
        /// <param name="ignoreInitialization">"ignoreInitialization==TRUE" causes that only the 'parent' schemata will be initialized but not 
        /// the element list for the schema itself.
        /// "ignoreInitialization==FALSE" initializes all schemata. Used for the standard client/server constructor SpamCCXMailer(srv).
        /// May not be used for client/client SpamCCXMailer(byte [],0) because may include erroneous element positions.</param>    
        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created once per type and then shared by every instance; later
            // calls reuse it.
            if (_schema == null)
            {
                // CreateRFL is handed to the schema as its factory, so the schema can build empty
                // SpamCCXMailer instances.
                _schema = SellenorRFLSchema.Create(CreateRFL, "spccxm", "SpamCCXMailer", "urn:schemas:group-ag:content-classes:spamccxmailer", "SpamCCXMailer", typeof(SpamCCXMailer).Namespace);

            }

            // With ignoreInitialization true, the parent link is left unset. The Complete flag
            // keeps the completion step from running twice.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Passing false completes the SpamCCWords schema chain first, so the inherited
                // elements are in place.
                _schema.Parent = TC.SpamCCWords.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "spccxm";

                // This must stay the last step. Once it is set, later calls skip the whole block.
                _schema.Complete = true;
            }
        }
        /// <summary>Initializes a new instance of the <see cref="SpamCCXMailer" /> class</summary>
        public SpamCCXMailer()
            : base()
        {
        }
        /// <summary>Initializes a new instance of the <see cref="SpamCCXMailer" /> class</summary>
        /// <param name="other"><see cref="SpamCCXMailer"/> instance to copy from</param>
        public SpamCCXMailer(SpamCCXMailer other)
            : base(other)
        {
        }

        /// <summary>Gets the RFL schemata class</summary> 
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                // This always asks for a fully completed schema.
                return GetRFLClassSchema(false);
            }
        }
        /// <summary>Gets the RFL schemata class</summary>   
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // The schema is initialized on demand before it is returned.
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>Gets the schema for the current instance</summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                // This returns the static field directly, so it is null until InitSchema has run
                // at least once for this type.
                return _schema;
            }
        }
        /// <summary>Returns deep copy of current instance. RFL runtime type</summary>
        /// <returns>New complete copy</returns>
        public SpamCCXMailer Clone()
        {
            // The cast holds because CloneRFL below builds a SpamCCXMailer.
            return (SpamCCXMailer)CloneRFL();
        }
        /// <summary>Returns deep copy of current instance. RFL runtime type</summary>
        /// <returns>New complete copy</returns>
        public override SellenorReflection CloneRFL()
        {
            return new SpamCCXMailer(this);
        }
        /// <summary>GeminiFactory method for SpamCCXMailer entities</summary>
        /// <returns>Instance of type SpamCCXMailer</returns>
        private static SellenorReflection CreateRFL()
        {
            // This is the factory registered with the schema in InitSchema.
            return new SpamCCXMailer();
        }

        /// <summary>Class SpamCCXMailer.MemberSchema</summary>
        public class MemberSchema : TC.SpamCCWords.MemberSchema
        {
            public MemberSchema()
                : base()
            {
            }

        }
    }


}
