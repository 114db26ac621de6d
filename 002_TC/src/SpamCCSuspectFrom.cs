using System;

using MelvoRa.Gemini;

namespace TC
{
    /// <summary>
    /// Content class Comparison criterion: suspect email address (see From:)
    /// </summary>
    public class SpamCCSuspectFrom : TC.SpamComCritBase
    {
        /// <summary>The RFL class schema</summary>
        private static SellenorRFLSchema _schema;
        /// <summary>Initializes the RFL schema for SpamCCSuspectFrom</summary>
        /// <param name="ignoreInitialization">"ignoreInitialization==TRUE" causes that only the 'parent' schemata will be initialized but not 
        /// the element list for the schema itself.
        /// "ignoreInitialization==FALSE" initializes all schemata. Used for the standard client/server constructor SpamCCSuspectFrom(srv).
        /// May not be used for client/client SpamCCSuspectFrom(byte [],0) because may include erroneous element positions.</param>    
        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created once per type and then shared by every instance; later
            // calls reuse it.
            if (_schema == null)
            {
                // CreateRFL is handed to the schema as its factory, so the schema can build empty
                // SpamCCSuspectFrom instances.
                _schema = SellenorRFLSchema.Create(CreateRFL, "spccsf", "SpamCCSuspectFrom", "urn:schemas:group-ag:content-classes:spamccsuspectfrom", "SpamCCSuspectFrom", typeof(SpamCCSuspectFrom).Namespace);

            }

            // With ignoreInitialization true, the parent link is left unset. The Complete flag
            // keeps the completion step from running twice.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Passing false completes the SpamComCritBase schema first, so the inherited
                // elements are in place.
                _schema.Parent = TC.SpamComCritBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "spccsf";

                // This must stay the last step. Once it is set, later calls skip the whole block.
                _schema.Complete = true;
            }
        }
        /// <summary>Initializes a new instance of the <see cref="SpamCCSuspectFrom" /> class</summary>
        public SpamCCSuspectFrom()
            : base()
        {
        }
        /// <summary>Initializes a new instance of the <see cref="SpamCCSuspectFrom" /> class</summary>
        /// <param name="other"><see cref="SpamCCSuspectFrom"/> instance to copy from</param>
        public SpamCCSuspectFrom(SpamCCSuspectFrom other)
            : base(other)
        {
        }

        /// <summary>Gets the RFL schemata class</summary> 
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                // This always asks for a fully completed schema, parent chain included.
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
        public SpamCCSuspectFrom Clone()
        {
            // The cast holds because CloneRFL below builds a SpamCCSuspectFrom.
            return (SpamCCSuspectFrom)CloneRFL();
        }
        /// <summary>Returns deep copy of current instance. RFL runtime type</summary>
        /// <returns>New complete copy</returns>
        public override SellenorReflection CloneRFL()
        {
            return new SpamCCSuspectFrom(this);
        }
        /// <summary>GeminiFactory method for SpamCCSuspectFrom entities</summary>
        /// <returns>Instance of type SpamCCSuspectFrom</returns>
        private static SellenorReflection CreateRFL()
        {
            // This is the factory registered with the schema in InitSchema.
            return new SpamCCSuspectFrom();
        }

        /// <summary>Class SpamCCSuspectFrom.MemberSchema</summary>
        public class MemberSchema : TC.SpamComCritBase.MemberSchema
        {
            public MemberSchema()
                : base()
            {
            }

        }
    }

}
