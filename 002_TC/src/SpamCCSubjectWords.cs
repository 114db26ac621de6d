using System;

using MelvoRa.Gemini;

namespace TC
{
    /// <summary>
    /// Content class Comparison criterion: Subject words
    /// </summary>
    public class SpamCCSubjectWords : TC.SpamCCWords
    {
        /// <summary>The RFL class schema</summary>
        private static SellenorRFLSchema _schema;
        /// <summary>Initializes the RFL schema for SpamCCSubjectWords</summary>
        /// <param name="ignoreInitialization">"ignoreInitialization==TRUE" causes that only the 'parent' schemata will be initialized but not 
        /// the element list for the schema itself.
        /// "ignoreInitialization==FALSE" initializes all schemata. Used for the standard client/server constructor SpamCCSubjectWords(srv).
        /// May not be used for client/client SpamCCSubjectWords(byte [],0) because may include erroneous element positions.</param>    
        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created once per type and then shared by every instance; later
            // calls reuse it.
            if (_schema == null)
            {
                // CreateRFL is handed to the schema as its factory, so the schema can build empty
                // SpamCCSubjectWords instances itself.
                _schema = SellenorRFLSchema.Create(CreateRFL, "spccsw", "SpamCCSubjectWords", "urn:schemas:group-ag:content-classes:spamccsubjectwords", "SpamCCSubjectWords", typeof(SpamCCSubjectWords).Namespace);

            }

            // With ignoreInitialization true, only the bare schema exists and the parent link is
            // left unset. The Complete flag keeps the completion step from running twice.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Passing false completes the SpamCCWords schema chain before this schema is
                // marked complete, so the inherited elements are in place first.
                _schema.Parent = TC.SpamCCWords.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "spccsw";

                // This must stay the last step. Once it is set, later calls skip the whole block.
                _schema.Complete = true;
            }
        }
        /// <summary>Initializes a new instance of the <see cref="SpamCCSubjectWords" /> class</summary>
        public SpamCCSubjectWords()
            : base()
        {
        }
        /// <summary>Initializes a new instance of the <see cref="SpamCCSubjectWords" /> class</summary>
        /// <param name="other"><see cref="SpamCCSubjectWords"/> instance to copy from</param>
        public SpamCCSubjectWords(SpamCCSubjectWords other)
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
            // The schema is initialized on demand before it is returned, so static callers never
            // get an uninitialized field.
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>Gets the schema for the current instance</summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                // This returns the static field directly without initializing it, so it is null
                // until InitSchema has run at least once for this type.
                return _schema;
            }
        }
        /// <summary>Returns deep copy of current instance. RFL runtime type</summary>
        /// <returns>New complete copy</returns>
        public SpamCCSubjectWords Clone()
        {
            // The cast holds because CloneRFL below is overridden to build a SpamCCSubjectWords.
            return (SpamCCSubjectWords)CloneRFL();
        }
        /// <summary>Returns deep copy of current instance. RFL runtime type</summary>
        /// <returns>New complete copy</returns>
        public override SellenorReflection CloneRFL()
        {
            // The copy constructor copies through SpamCCWords, so the scale values come along.
            return new SpamCCSubjectWords(this);
        }
        /// <summary>GeminiFactory method for SpamCCSubjectWords entities</summary>
        /// <returns>Instance of type SpamCCSubjectWords</returns>
        private static SellenorReflection CreateRFL()
        {
            // This is the factory registered with the schema in InitSchema.
            return new SpamCCSubjectWords();
        }

        /// <summary>Class SpamCCSubjectWords.MemberSchema</summary>
        public class MemberSchema : TC.SpamCCWords.MemberSchema
        {
            public MemberSchema()
                : base()
            {
            }

        }
    }

}
