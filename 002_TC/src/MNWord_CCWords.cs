using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
  /// <summary>
  /// Generated code for content class MNWord_CCWords<br/>
  /// Overview of all aliases:<br/>
  /// <ul><li>formal name (used in a file marked up with MNWord_CCWords): SpamWordList; schemaname SpamWordList; used directly as property name in this class. It defines a reference to an object of class WordList</li>
  /// <li>formal name (used in a file marked up with MNWord_CCWords): WordCrit; schemaname WordCrit; used directly as property name in this class. It defines a reference to an object of class SpamCCWords</li>
  /// <li>formal name SpamWordList; property name SpamWordList_RefID; This is the RefID of the referenced WordList object</li>
  /// <li>formal name WordCrit; property name WordCrit_RefID; This is the RefID of the referenced SpamCCWords object</li></ul>
  /// </summary>
  public class MNWord_CCWords : SellenorDBEntityTCMN 
  {
    #region Fields
        /// <summary>
        /// Holds the RefID of the linked spam WordList; 0 means none is linked.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refSpamWordList;
        /// <summary>
        /// Holds the RefID of the linked SpamCCWords criterion; 0 means none is linked.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refWordCrit;
    #endregion Fields

    #region Initialization
    /// <summary>
    /// Shared by all instances. It stays null until InitSchema first runs.
    /// </summary>
    static private SellenorRFLSchema _schema;

    /// <summary>
    /// Initializes the class once, including parent classes, additional references and tags
    /// </summary>
    /// <param name="ignoreInitialization">if <c>true</c> only the class definition is retrieved again from the application basis</param>
    static void InitSchema(Boolean ignoreInitialization)
    {
      // The schema object is created on the first call whatever the flag is, so a call with true
      // still returns a non-null schema.
      if (_schema == null)
        _schema = SellenorRFLSchema.CreateMN(new SellenorRFLSchema.GeminiFactory(CreateRFL), 
                                        "wordsccw", "MNWord_CCWords",
                                        "urn:schemas:group-ag:content-classes:mnword_ccwords",
                                        "MNWord_CCWords", typeof(MNWord_CCWords).Namespace);

      // add all tags, references, and properties that only can be added at runtime and not at generation
      if ((!ignoreInitialization) && (!_schema.Complete))
      {
        // The parent schema is taken with false, so the base class is completed first.
        _schema.Parent = SellenorDBEntityTCMN.GetRFLClassSchema(false);

        _schema.Tags["classkey"] = "wordsccw";
        
        _schema.Tags["gemini::generated"] = "true";

        

        // create references
          MemberSchema.SpamWordList = _schema.AddRelationSchemaElement(typeof(WordList), "SpamWordList_RefID", WordList.GetRFLClassSchema(true), "WordCrits");
            // Both ends are marked as many, which makes this class a link table between WordList
            // and SpamCCWords.
            MemberSchema.SpamWordList.Tags["gemini::reversereftype"] = "multi";
            MemberSchema.SpamWordList.Tags["gemini::reftype"] = "mn";
      
          // "SpamWordLists" names the reverse collection on SpamCCWords.
          MemberSchema.WordCrit = _schema.AddRelationSchemaElement(typeof(SpamCCWords), "WordCrit_RefID", SpamCCWords.GetRFLClassSchema(true), "SpamWordLists");
            MemberSchema.WordCrit.Tags["gemini::reversereftype"] = "multi";
            MemberSchema.WordCrit.Tags["gemini::reftype"] = "mn";
      

        // Set only after both relations are added. If an earlier step throws, a later call with
        // false repeats the block.
        _schema.Complete = true;


      }
    } //InitSchema
    #endregion Initialization
    #region Properties

        /// <summary>
        /// Get or sets the referenced object of type WordList<br/> according to the ID SpamWordList_RefID
        /// </summary>
        public WordList SpamWordList
        {
          // The object is resolved through DBContext on every read.
          get { return (WordList)(Contexts.GetInstance<WordList>(DBContext, m_refSpamWordList)); }
          // SetChanged has to see the old ID, so it runs before the assignment.
          set { long objID = Contexts.GetObjectID(value); SetChanged(MNWord_CCWords.MemberSchema.SpamWordList, m_refSpamWordList, objID); m_refSpamWordList = objID; }
        }


        /// <summary>
        /// Get or sets the spelling ID in SpamWordList directive MNWord_CCWords verbatim.<br/>Normally, do not use this property directly. Use the<br/> referenced object property SpamWordList instead
        /// </summary>
        public long SpamWordList_RefID
        {
          get { return m_refSpamWordList;  }
          // Writes the ID without loading the object, but records the change under the same
          // element as SpamWordList.
          set { SetChanged(MNWord_CCWords.MemberSchema.SpamWordList, m_refSpamWordList, value); m_refSpamWordList = value; }
        }

    #region RFL
    /// <summary>
    /// The elements are null until InitSchema has run with false.
    /// </summary>
    public class MemberSchema : SellenorDBEntity.MemberSchema
    {
        static public SellenorRFLSchemaElement SpamWordList { get; internal set; }
        static public SellenorRFLSchemaElement WordCrit { get; internal set; }
    } //MemberSchema
    #endregion RFL

        /// <summary>
        /// Get or sets the referenced object of type SpamCCWords<br/> according to the ID WordCrit_RefID
        /// </summary>
        public SpamCCWords WordCrit
        {
          get { return (SpamCCWords)(Contexts.GetInstance<SpamCCWords>(DBContext, m_refWordCrit)); }
          // SetChanged must run before the field is assigned, so that it still sees the previous
          // ID.
          set { long objID = Contexts.GetObjectID(value); SetChanged(MNWord_CCWords.MemberSchema.WordCrit, m_refWordCrit, objID); m_refWordCrit = objID; }
        }


        /// <summary>
        /// Get or sets the spelling ID in WordCrit directive MNWord_CCWords verbatim.<br/>Normally, do not use this property directly. Use the<br/> referenced object property WordCrit instead
        /// </summary>
        public long WordCrit_RefID
        {
          get { return m_refWordCrit;  }
          // The change is recorded under the same element as WordCrit.
          set { SetChanged(MNWord_CCWords.MemberSchema.WordCrit, m_refWordCrit, value); m_refWordCrit = value; }
        }

    #endregion Properties
    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="MNWord_CCWords">MNWord_CCWords</see> class
    /// </summary>
    public MNWord_CCWords()
      : base()
    {
      // An ID of 0 marks the reference as unset.
      m_refSpamWordList = 0;
      m_refWordCrit = 0;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MNWord_CCWords">MNWord_CCWords</see> class
    /// </summary>
    /// <param name="other">The MNWord_CCWords to be cloned</param>
    public MNWord_CCWords(MNWord_CCWords other)
      : base(other)
    { }
    #endregion Construction

    #region Schema

    /// <summary>
    /// Gets instance class schema currently present in the application basis
    /// </summary>
    public static SellenorRFLSchema ClassSchema { get { return (GetRFLClassSchema(false)); } }


    /// <summary>
    /// Gets the class schema of MNWord_CCWords which is present in the application basis.<br/>This schema is used to create and compare any class instance
    /// </summary>
    /// <param name="ignoreInitialization">If true, the schema currently present in the application basis is not modified. Otherwise it is updated.</param>
    /// <returns>the class schema of MNWord_CCWords</returns>
    public static SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization)
    {
      // Calling with false completes the schema before it is returned.
      InitSchema(ignoreInitialization);
      return (_schema);
    } //GetRFLClassSchema


    /// <summary>
    /// Gets reflection schema for this object instance<br/>The returned class schema of MNWord_CCWords is equal to the result of GetRFLClassSchema(false)
    /// </summary>
    public override SellenorRFLSchema Schema { get { return (_schema); } }
    #endregion Schema

    #region CTOR
    public MNWord_CCWords Clone()
    {
      // The cast holds because CloneRFL always builds an MNWord_CCWords.
      return ((MNWord_CCWords) CloneRFL());
    } //Clone


    /// <summary>
    /// Gets a reflection proxy instance
    /// </summary>
    /// <returns>A reflection proxy instance</returns>
    public override SellenorReflection CloneRFL()
    {
      return new MNWord_CCWords(this);
    } //CloneRFL
    /// <summary>
    /// Creates an instance of this class without any additional initialization
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
      // Used as the schema factory, so it must not depend on any other initialization.
      return new MNWord_CCWords(); //Reflection
    }
    #endregion CTOR
  } //class MNWord_CCWords
} //namespace TC
