using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
  /// <summary>
  /// Generated code for content class MNWord_DCWords<br/>
  /// Overview of all aliases:<br/>
  /// <ul><li>formal name (used in a file marked up with MNWord_DCWords): PassWordCrit; schemaname PassWordCrit; used directly as property name in this class. It defines a reference to an object of class SpamDCPassWords</li>
  /// <li>formal name (used in a file marked up with MNWord_DCWords): PassWordList; schemaname PassWordList; used directly as property name in this class. It defines a reference to an object of class WordList</li>
  /// <li>formal name PassWordCrit; property name PassWordCrit_RefID; This is the RefID of the referenced SpamDCPassWords object</li>
  /// <li>formal name PassWordList; property name PassWordList_RefID; This is the RefID of the referenced WordList object</li></ul>
  /// </summary>
  public class MNWord_DCWords : SellenorDBEntityTCMN 
  {
    #region Fields
        /// <summary>
        /// Holds the RefID of the linked SpamDCPassWords; 0 means none is linked.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refPassWordCrit;
        /// <summary>
        /// Holds the RefID of the linked WordList; 0 means none is linked.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refPassWordList;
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
                                        "wordsdcw", "MNWord_DCWords",
                                        "urn:schemas:group-ag:content-classes:mnword_dcwords",
                                        "MNWord_DCWords", typeof(MNWord_DCWords).Namespace);

      // add all tags, references, and properties that only can be added at runtime and not at generation
      if ((!ignoreInitialization) && (!_schema.Complete))
      {
        // The parent schema is taken with false, so the base class is completed first.
        _schema.Parent = SellenorDBEntityTCMN.GetRFLClassSchema(false);

        _schema.Tags["classkey"] = "wordsdcw";
        
        _schema.Tags["gemini::generated"] = "true";

        

        // create references
          MemberSchema.PassWordCrit = _schema.AddRelationSchemaElement(typeof(SpamDCPassWords), "PassWordCrit_RefID", SpamDCPassWords.GetRFLClassSchema(true), "PassWordLists");
            // Both ends are marked as many, which makes this class a link table between
            // SpamDCPassWords and WordList.
            MemberSchema.PassWordCrit.Tags["gemini::reversereftype"] = "multi";
            MemberSchema.PassWordCrit.Tags["gemini::reftype"] = "mn";
      
          // "PassWordCrits" names the reverse collection on WordList.
          MemberSchema.PassWordList = _schema.AddRelationSchemaElement(typeof(WordList), "PassWordList_RefID", WordList.GetRFLClassSchema(true), "PassWordCrits");
            MemberSchema.PassWordList.Tags["gemini::reversereftype"] = "multi";
            MemberSchema.PassWordList.Tags["gemini::reftype"] = "mn";
      

        // Set only after both relations are added. If an earlier step throws, a later call with
        // false repeats the block.
        _schema.Complete = true;


      }
    } //InitSchema
    #endregion Initialization
    #region Properties

        /// <summary>
        /// Get or sets the referenced object of type SpamDCPassWords<br/> according to the ID PassWordCrit_RefID
        /// </summary>
        public SpamDCPassWords PassWordCrit
        {
          // The object is resolved through DBContext on every read.
          get { return (SpamDCPassWords)(Contexts.GetInstance<SpamDCPassWords>(DBContext, m_refPassWordCrit)); }
          // SetChanged has to see the old ID, so it runs before the assignment.
          set { long objID = Contexts.GetObjectID(value); SetChanged(MNWord_DCWords.MemberSchema.PassWordCrit, m_refPassWordCrit, objID); m_refPassWordCrit = objID; }
        }


        /// <summary>
        /// Get or sets the spelling ID in PassWordCrit directive MNWord_DCWords verbatim.<br/>Normally, do not use this property directly. Use the<br/> referenced object property PassWordCrit instead
        /// </summary>
        public long PassWordCrit_RefID
        {
          get { return m_refPassWordCrit;  }
          // Writes the ID directly, but records the change under the same element as PassWordCrit.
          set { SetChanged(MNWord_DCWords.MemberSchema.PassWordCrit, m_refPassWordCrit, value); m_refPassWordCrit = value; }
        }

    #region RFL
    /// <summary>
    /// The elements are null until InitSchema has run with false.
    /// </summary>
    public class MemberSchema : SellenorDBEntity.MemberSchema
    {
        static public SellenorRFLSchemaElement PassWordCrit { get; internal set; }
        static public SellenorRFLSchemaElement PassWordList { get; internal set; }
    } //MemberSchema
    #endregion RFL

        /// <summary>
        /// Get or sets the referenced object of type WordList<br/> according to the ID PassWordList_RefID
        /// </summary>
        public WordList PassWordList
        {
          get { return (WordList)(Contexts.GetInstance<WordList>(DBContext, m_refPassWordList)); }
          // SetChanged must run before the field is assigned, so that it still sees the previous
          // ID.
          set { long objID = Contexts.GetObjectID(value); SetChanged(MNWord_DCWords.MemberSchema.PassWordList, m_refPassWordList, objID); m_refPassWordList = objID; }
        }


        /// <summary>
        /// Get or sets the spelling ID in PassWordList directive MNWord_DCWords verbatim.<br/>Normally, do not use this property directly. Use the<br/> referenced object property PassWordList instead
        /// </summary>
        public long PassWordList_RefID
        {
          get { return m_refPassWordList;  }
          // The change is recorded under the same element as PassWordList.
          set { SetChanged(MNWord_DCWords.MemberSchema.PassWordList, m_refPassWordList, value); m_refPassWordList = value; }
        }

    #endregion Properties
    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="MNWord_DCWords">MNWord_DCWords</see> class
    /// </summary>
    public MNWord_DCWords()
      : base()
    {
      // An ID of 0 marks the reference as unset.
      m_refPassWordCrit = 0;
      m_refPassWordList = 0;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MNWord_DCWords">MNWord_DCWords</see> class
    /// </summary>
    /// <param name="other">The MNWord_DCWords to be cloned</param>
    public MNWord_DCWords(MNWord_DCWords other)
      : base(other)
    { }
    #endregion Construction

    #region Schema

    /// <summary>
    /// Gets instance class schema currently present in the application basis
    /// </summary>
    public static SellenorRFLSchema ClassSchema { get { return (GetRFLClassSchema(false)); } }


    /// <summary>
    /// Gets the class schema of MNWord_DCWords which is present in the application basis.<br/>This schema is used to create and compare any class instance
    /// </summary>
    /// <param name="ignoreInitialization">If true, the schema currently present in the application basis is not modified. Otherwise it is updated.</param>
    /// <returns>the class schema of MNWord_DCWords</returns>
    public static SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization)
    {
      // Calling with false completes the schema before it is returned.
      InitSchema(ignoreInitialization);
      return (_schema);
    } //GetRFLClassSchema


    /// <summary>
    /// Gets reflection schema for this object instance<br/>The returned class schema of MNWord_DCWords is equal to the result of GetRFLClassSchema(false)
    /// </summary>
    public override SellenorRFLSchema Schema { get { return (_schema); } }
    #endregion Schema

    #region CTOR
    public MNWord_DCWords Clone()
    {
      // The cast holds because CloneRFL always builds an MNWord_DCWords.
      return ((MNWord_DCWords) CloneRFL());
    } //Clone


    /// <summary>
    /// Gets a reflection proxy instance
    /// </summary>
    /// <returns>A reflection proxy instance</returns>
    public override SellenorReflection CloneRFL()
    {
      return new MNWord_DCWords(this);
    } //CloneRFL
    /// <summary>
    /// Creates an instance of this class without any additional initialization
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
      // Used as the schema factory, so it must not depend on any other initialization.
      return new MNWord_DCWords(); //Reflection
    }
    #endregion CTOR
  } //class MNWord_DCWords
} //namespace TC
