using System;
using System.Collections.Generic;
using System.Diagnostics;

using MelvoRa.Gemini;

namespace TC
{
    /// <summary>
    /// Content class Comparison criterion: Words (all types)
    /// </summary>
    public class SpamCCWords : TC.SpamComCritBase
    {
        /// <summary>matching points for full criterion coverage</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngFullScale;
        /// <summary>matching points below a certain filter accuracy</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngNullScale;
        /// <summary>The RFL class schema</summary>
        private static SellenorRFLSchema _schema;
        /// <summary>Initializes the RFL schema for SpamCCWords</summary>
        /// <param name="ignoreInitialization">"ignoreInitialization==TRUE" causes that only the 'parent' schemata will be initialized but not 
        /// the element list for the schema itself.
        /// "ignoreInitialization==FALSE" initializes all schemata. Used for the standard client/server constructor SpamCCWords(srv).
        /// May not be used for client/client SpamCCWords(byte [],0) because may include erroneous element positions.</param>    
        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created once per type and then shared by every instance; later
            // calls reuse it.
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "spccwo", "SpamCCWords", "urn:schemas:group-ag:content-classes:spamccwords", "SpamCCWords", typeof(SpamCCWords).Namespace);

            }

            // Elements are added only once. Without the Complete check, a second full call would
            // register FullScale, NullScale and SpamWordLists again.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Passing false completes the SpamComCritBase schema before this schema's own
                // elements are added.
                _schema.Parent = TC.SpamComCritBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "spccwo";

                // Each static MemberSchema entry is filled here. Until a full initialization has
                // run, these entries are unset and the setters pass them as such to SetChanged.
                MemberSchema.FullScale = _schema.AddSchemaElement(typeof(long), "FullScale", 0L);
                MemberSchema.NullScale = _schema.AddSchemaElement(typeof(long), "NullScale", 0L);
                // The link schema is fetched with true, so it is created but not completed here.
                // WordCrit and SpamWordList name the two ends of the link.
                MemberSchema.SpamWordLists = _schema.AddPureRelationElement("SpamWordLists", TC.MNWord_CCWords.GetRFLClassSchema(true), "WordCrit", "SpamWordList");
                MemberSchema.SpamWordLists.Tags["mnreferencename"] = "WordCrit";
                // These tags mark the member as multi-valued, with a many-to-many reverse side.
                MemberSchema.SpamWordLists.Tags["gemini::reftype"] = "multi";
                MemberSchema.SpamWordLists.Tags["gemini::reversereftype"] = "mn";

                // finalize schema
                _schema.Complete = true;
            }
        }
        /// <summary>Gets or sets - matching points for full criterion coverage</summary>
        public long FullScale
        {
            get
            {
                return m_lngFullScale;
            }
            set
            {
                // SetChanged runs before the field is overwritten, so it still receives the old
                // value together with the new one.
                SetChanged(MemberSchema.FullScale, m_lngFullScale, value);
                m_lngFullScale = value;
            }
        }

        /// <summary>Gets or sets - matching points below a certain filter accuracy</summary>
        public long NullScale
        {
            get
            {
                return m_lngNullScale;
            }
            set
            {
                // The change is recorded before assignment so the old value is still available.
                SetChanged(MemberSchema.NullScale, m_lngNullScale, value);
                m_lngNullScale = value;
            }
        }

        /// <summary>Gets word list of spam criterion - creates also the MN instance</summary>
        public SellenorDBCollection<TC.WordList> SpamWordLists
        {
            get
            {
                // Each read asks the link table again through the DB context, keyed by this
                // object's ObjectID. The list is not cached in the instance.
                return Contexts.GetInstancesMN<TC.WordList, TC.MNWord_CCWords>(this.DBContext, TC.MNWord_CCWords.GetRFLClassSchema(true), TC.MNWord_CCWords.MemberSchema.WordCrit, this.ObjectID, TC.MNWord_CCWords.MemberSchema.SpamWordList);
            }
            set
            {
                // Set mode makes the stored links match the given collection. Add and Remove below
                // change only the given entries.
                Contexts.MaintainInstancesMN<TC.WordList>(this.DBContext, value, TC.MNWord_CCWords.GetRFLClassSchema(true), TC.MNWord_CCWords.MemberSchema.WordCrit, this.ObjectID, TC.MNWord_CCWords.MemberSchema.SpamWordList, Contexts.MaintenanceMode.Set);
            }
        }


        /// <summary>Adds Spam word lists to the current instance - updates also the MN instance</summary>
        public void SpamWordListsAdd(SellenorDBCollection<TC.WordList> others)
        {
           // Only the given word lists are linked to this criterion; existing links are kept.
           Contexts.MaintainInstancesMN<TC.WordList>(this.DBContext, others, TC.MNWord_CCWords.GetRFLClassSchema(true), TC.MNWord_CCWords.MemberSchema.WordCrit, this.ObjectID, TC.MNWord_CCWords.MemberSchema.SpamWordList, Contexts.MaintenanceMode.Add);
        }

        /// <summary>Removes Spam word lists from the current instance - updates also the MN instance</summary>
        public void SpamWordListsRemove(SellenorDBCollection<TC.WordList> others)
        {
            // Only the given word lists are unlinked from this criterion.
            Contexts.MaintainInstancesMN<TC.WordList>(this.DBContext, others, TC.MNWord_CCWords.GetRFLClassSchema(true), TC.MNWord_CCWords.MemberSchema.WordCrit, this.ObjectID, TC.MNWord_CCWords.MemberSchema.SpamWordList, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>Initializes a new instance of the <see cref="SpamCCWords" /> class</summary>
        public SpamCCWords()
            : base()
        {

            // Both scales start at 0 for a new criterion.
            m_lngFullScale = 0L;
            m_lngNullScale = 0L;
        }
        /// <summary>Initializes a new instance of the <see cref="SpamCCWords" /> class</summary>
        /// <param name="other"><see cref="SpamCCWords"/> instance to copy from</param>
        public SpamCCWords(SpamCCWords other)
            : base(other)
        {

            // Only the two scale fields are copied here. The word-list links are not stored in the
            // instance; they are looked up through ObjectID whenever they are read.
            m_lngFullScale = other.m_lngFullScale;
            m_lngNullScale = other.m_lngNullScale;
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
        public SpamCCWords Clone()
        {
            // The cast holds because CloneRFL is overridden to build a SpamCCWords. Subclasses
            // override it again for their own type.
            return (SpamCCWords)CloneRFL();
        }
        /// <summary>Returns deep copy of current instance. RFL runtime type</summary>
        /// <returns>New complete copy</returns>
        public override SellenorReflection CloneRFL()
        {
            return new SpamCCWords(this);
        }
        /// <summary>GeminiFactory method for SpamCCWords entities</summary>
        /// <returns>Instance of type SpamCCWords</returns>
        private static SellenorReflection CreateRFL()
        {
            // This is the factory registered with the schema in InitSchema.
            return new SpamCCWords();
        }

        /// <summary>Class SpamCCWords.MemberSchema</summary>
        public class MemberSchema : TC.SpamComCritBase.MemberSchema
        {
            // static SellenorRFLSchemaElement delegates
            /// <summary>matching points for full criterion coverage</summary>
            public static SellenorRFLSchemaElement FullScale { get; internal set; }
            /// <summary>matching points below a certain filter accuracy</summary>
            public static SellenorRFLSchemaElement NullScale { get; internal set; }
            /// <summary>word list of spam criterion</summary>
            public static SellenorRFLSchemaElement SpamWordLists { get; internal set; }
            public MemberSchema()
                : base()
            {
            }

        }
    }
}
