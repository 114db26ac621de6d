using System;

using MelvoRa.Gemini;

namespace TC
{
    /// <summary>
    /// Content class Comparison criterion: Syntax words
    /// </summary>
    public class SpamCCSyntaxWords : TC.SpamCCWords
    {
        /// <summary>The RFL class schema</summary>
        private static SellenorRFLSchema _schema;
        /// <summary>Initializes the RFL schema for SpamCCSyntaxWords</summary>
        /// <param name="ignoreInitialization">"ignoreInitialization==TRUE" causes that only the 'parent' schemata will be initialized but not 
        /// the element list for the schema itself.
        /// "ignoreInitialization==FALSE" initializes all schemata. Used for the standard client/server constructor SpamCCSyntaxWords(srv).
        /// May not be used for client/client SpamCCSyntaxWords(byte [],0) because may include erroneous element positions.</param>    
        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created once per type and then shared by every instance; later
            // calls reuse it.
            if (_schema == null)
            {
                // CreateRFL is handed to the schema as its factory, so the schema can build empty
                // SpamCCSyntaxWords instances.
                _schema = SellenorRFLSchema.Create(CreateRFL, "spccsyw", "SpamCCSyntaxWords", "urn:schemas:group-ag:content-classes:spamccsyntaxwords", "SpamCCSyntaxWords", typeof(SpamCCSyntaxWords).Namespace);

            }

            // With ignoreInitialization true, the parent link is left unset. The Complete flag
            // keeps the completion step from running twice.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Passing false completes the SpamCCWords schema chain first, so the inherited
                // elements are in place.
                _schema.Parent = TC.SpamCCWords.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "spccsyw";

                // This must stay the last step. Once it is set, later calls skip the whole block.
                _schema.Complete = true;
            }
        }
        /// <summary>Initializes a new instance of the <see cref="SpamCCSyntaxWords" /> class</summary>
        public SpamCCSyntaxWords()
            : base()
        {
        }
        /// <summary>Initializes a new instance of the <see cref="SpamCCSyntaxWords" /> class</summary>
        /// <param name="other"><see cref="SpamCCSyntaxWords"/> instance to copy from</param>
        public SpamCCSyntaxWords(SpamCCSyntaxWords other)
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
        public SpamCCSyntaxWords Clone()
        {
            // The cast holds because CloneRFL below builds a SpamCCSyntaxWords.
            return (SpamCCSyntaxWords)CloneRFL();
        }
        /// <summary>Returns deep copy of current instance. RFL runtime type</summary>
        /// <returns>New complete copy</returns>
        public override SellenorReflection CloneRFL()
        {
            // The copy goes through the SpamCCWords copy constructor, so the scale values come
            // along.
            return new SpamCCSyntaxWords(this);
        }
        /// <summary>GeminiFactory method for SpamCCSyntaxWords entities</summary>
        /// <returns>Instance of type SpamCCSyntaxWords</returns>
        private static SellenorReflection CreateRFL()
        {
            // This is the factory registered with the schema in InitSchema.
            return new SpamCCSyntaxWords();
        }

        /// <summary>Class SpamCCSyntaxWords.MemberSchema</summary>
        public class MemberSchema : TC.SpamCCWords.MemberSchema
        {
            public MemberSchema()
                : base()
            {
            }

        }
    }

}
