using System;

using MelvoRa.Gemini;

namespace TC
{
    /// <summary>
    /// Content class Comparison criterion: Trailer words
    /// </summary>
    public class SpamCCTrailerWords : TC.SpamComCritBase
    {
        /// <summary>The RFL class schema</summary>
        private static SellenorRFLSchema _schema;
        /// <summary>Initializes the RFL schema for SpamCCTrailerWords</summary>
        /// <param name="ignoreInitialization">"ignoreInitialization==TRUE" causes that only the 'parent' schemata will be initialized but not 
        /// the element list for the schema itself.
        /// "ignoreInitialization==FALSE" initializes all schemata. Used for the standard client/server constructor SpamCCTrailerWords(srv).
        /// May not be used for client/client SpamCCTrailerWords(byte [],0) because may include erroneous element positions.</param>    
        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created once per type and then shared by every instance; later
            // calls reuse it.
            if (_schema == null)
            {
                // CreateRFL is handed to the schema as its factory, so the schema can build empty
                // SpamCCTrailerWords instances.
                _schema = SellenorRFLSchema.Create(CreateRFL, "spcctw", "SpamCCTrailerWords", "urn:schemas:group-ag:content-classes:spamcctrailerwords", "SpamCCTrailerWords", typeof(SpamCCTrailerWords).Namespace);

            }

            // With ignoreInitialization true, the parent link is left unset. The Complete flag
            // keeps the completion step from running twice.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Passing false completes the SpamComCritBase schema first, so the inherited
                // elements are in place.
                _schema.Parent = TC.SpamComCritBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "spcctw";

                // This must stay the last step. Once it is set, later calls skip the whole block.
                _schema.Complete = true;
            }
        }
        /// <summary>Initializes a new instance of the <see cref="SpamCCTrailerWords" /> class</summary>
        public SpamCCTrailerWords()
            : base()
        {
        }
        /// <summary>Initializes a new instance of the <see cref="SpamCCTrailerWords" /> class</summary>
        /// <param name="other"><see cref="SpamCCTrailerWords"/> instance to copy from</param>
        public SpamCCTrailerWords(SpamCCTrailerWords other)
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
        public SpamCCTrailerWords Clone()
        {
            // The cast holds because CloneRFL below builds a SpamCCTrailerWords.
            return (SpamCCTrailerWords)CloneRFL();
        }
        /// <summary>Returns deep copy of current instance. RFL runtime type</summary>
        /// <returns>New complete copy</returns>
        public override SellenorReflection CloneRFL()
        {
            // Only the base-class state is copied, because this class adds no fields.
            return new SpamCCTrailerWords(this);
        }
        /// <summary>GeminiFactory method for SpamCCTrailerWords entities</summary>
        /// <returns>Instance of type SpamCCTrailerWords</returns>
        private static SellenorReflection CreateRFL()
        {
            // This is the factory registered with the schema in InitSchema.
            return new SpamCCTrailerWords();
        }

        /// <summary>Class SpamCCTrailerWords.MemberSchema</summary>
        public class MemberSchema : TC.SpamComCritBase.MemberSchema
        {
            public MemberSchema()
                : base()
            {
            }

        }
    }

}
