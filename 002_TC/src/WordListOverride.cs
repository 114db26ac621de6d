#pragma warning disable 168

using System.IO;

namespace TC {
  ///<summary>
  ///WordListOverride entity representation: WordListOverride
  ///</summary>
  [MelvoRa.Gemini.RFLType(typeof(WordList))]
  [MelvoRa.Gemini.SellenorDBClass("urn:schemas:group-ag:schema", "WordListOverride")]
  [MelvoRa.Gemini.ItemType("urn:schemas:group-ag:content-classes:wordlistoverride, GAG:exchangeable")]
  [MelvoRa.Gemini.SellenorDBTable("wordov")]
  public class WordListOverride
      : TenantOverride {

    ///<summary>Schema of WordListOverride entity</summary>
    public new class MemberSchema
        : TenantOverride.MemberSchema {

      ///<summary>Schema of entity attribute Patterns</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Patterns { get; internal set; }
            
      ///<summary>Schema of entity attribute UseICURegEx</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement UseICURegEx { get; internal set; }
            
      ///<summary>Schema of entity attribute Weight</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Weight { get; internal set; }
            
      ///<summary>Schema of entity relation Original</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Original { get; internal set; }
          }

    /*
     * Private members with default values
     */
    ///<summary>No description available</summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrPatterns;

    ///<summary>No description available</summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool m_blnUseICURegEx;

    ///<summary>No description available</summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_lngWeight;

    ///<summary>No description available</summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refOriginal;



    #region Schema management

    /*
     * Schema instance field
     */
    private static MelvoRa.Gemini.SellenorRFLSchema _schema;

    /*
     * Schema initializing method
     */
    private static void InitSchema(bool ignoreInitialization)
    {
      
      // This is only the creation step. WordList calls GetRFLClassSchema(true) on this class from
      // inside its own setup, which reaches only this block.
      if (_schema == null) {
        // Create class schema
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create
        (
          new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
          "wordov",
          "WordListOverride",
          "urn:schemas:group-ag:content-classes:wordlistoverride",
          "WordListOverride",
          typeof(WordListOverride).Namespace
        );
      }

      // Members are added on the first full initialization. This block calls
      // WordList.GetRFLClassSchema(true) but never forces WordList's full setup.
      if (!ignoreInitialization && !_schema.Complete) {
        // parent schema assignmement
        _schema.Parent = TenantOverride.GetRFLClassSchema(false);

        /// user tag entries
        _schema.Tags["classkey"] = "wordov";

        // create member schema Patterns
        MemberSchema.Patterns = _schema.AddSchemaElement(typeof(string), "Patterns", 0);

        /// user tag entries
        MemberSchema.Patterns.Tags["EditHint"] = "MULTILINE";

        // create member schema UseICURegEx
        MemberSchema.UseICURegEx = _schema.AddSchemaElement(typeof(bool), "UseICURegEx", 0);


        // create member schema Weight
        MemberSchema.Weight = _schema.AddSchemaElement(typeof(long), "Weight", 0);


        // create member schema Original
        MemberSchema.Original = _schema.AddRelationSchemaElement(typeof(WordList), "Original_RefID", WordList.GetRFLClassSchema(true), "Override");// form urn:schemas:group-ag:entity/WordListOverride/Original in urn:schemas:group-ag:entity/WordList/Override
        /// user tag entries
        MemberSchema.Original.Tags["aggregate"] = "aggregate";
        // Aggregate tag: the override is treated as part of its WordList. Together with
        // single/single, each list has at most one override.
        MemberSchema.Original.Tags["gemini::reftype"] = "single";
        MemberSchema.Original.Tags["gemini::reversereftype"] = "single";
        // Set only after the Original relation and its tags exist.
        _schema.Complete = true;
      }
    }

    ///<summary>
    ///Actual public static RFL class schema
    ///</summary>
    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get {
        return GetRFLClassSchema(false);
      }
    }

    ///<summary>
    ///Actual public static ignoring RFL class schema
    ///</summary>
    public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    ///<summary>
    ///Actual protected non-static RFL instance schema
    ///</summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      get { return _schema; }
    }

  
    #endregion

    #region Constructors
    /*
     * Default entity contructor with private member initializations
     */
    ///<summary>
    ///Default WordListOverride contructor with private member initializations
    ///</summary>
    public WordListOverride()
        : base() {
        
      // An override holds only Patterns, UseICURegEx and Weight of the list. Other list attributes
      // have no per-tenant value here.
      m_wstrPatterns = "";
      
      m_blnUseICURegEx = false;
      
      m_lngWeight = 0;
      
      // 0 means no linked WordList.
      m_refOriginal = 0;
    }

    ///<summary>
    ///Copy constructor, doing a full copy of all member variables
    ///</summary>
    public WordListOverride(WordListOverride other)
        : base(other) {
      // Copies the three attributes. m_refOriginal is not assigned here and keeps its default
      // value.
      m_wstrPatterns = other.m_wstrPatterns;
      
      m_blnUseICURegEx = other.m_blnUseICURegEx;
      
      m_lngWeight = other.m_lngWeight;
    }
    #endregion

    #region Properties
    ///<summary>
    ///Custom created copy of this instance
    ///</summary>
    public new WordListOverride Clone()
    {
      return (WordListOverride)CloneRFL();
    }
    #endregion

    #region Methods
    /// <summary>
    /// Create an object of WordListOverride, needed for initialization of member schemaitem
    /// </summary>
    private static new MelvoRa.Gemini.SellenorReflection CreateRFL(){
      return new WordListOverride();
    }

    /// <summary>
    /// Create a copy of the implementing class
    /// </summary>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL(){
      return new WordListOverride(this);
    }
    #endregion

    #region Entity properties


    ///<summary>Entity attribute Patterns</summary>
    [MelvoRa.Gemini.RFLType(typeof(string))]
    [MelvoRa.Gemini.SellenorDBColumn(0, "varchar", "Patterns", new string[0])]
    public string Patterns{
      get {
        return m_wstrPatterns;
      }
      set {
        // notifier component handling
        SetChanged(MemberSchema.Patterns, m_wstrPatterns, value);
        m_wstrPatterns = value;
      }
    }

    ///<summary>Entity attribute UseICURegEx</summary>
    [MelvoRa.Gemini.RFLType(typeof(bool))]
    [MelvoRa.Gemini.SellenorDBColumn(0, "bool", "UseICURegEx", new string[0])]
    public bool UseICURegEx{
      get {
        return m_blnUseICURegEx;
      }
      set {
        // notifier component handling
        SetChanged(MemberSchema.UseICURegEx, m_blnUseICURegEx, value);
        m_blnUseICURegEx = value;
      }
    }

    ///<summary>Entity attribute Weight</summary>
    [MelvoRa.Gemini.RFLType(typeof(long))]
    [MelvoRa.Gemini.SellenorDBColumn(0, "int", "Weight", new string[0])]
    public long Weight{
      get {
        return m_lngWeight;
      }
      set {
        // notifier component handling
        SetChanged(MemberSchema.Weight, m_lngWeight, value);
        m_lngWeight = value;
      }
    }

    ///<summary>Entity relation Original</summary>
    [MelvoRa.Gemini.RFLType(null)]
    [MelvoRa.Gemini.SellenorDBRelation(0, "Original", "", null, "Original_RefID")]
    public WordList Original {
      get {
        // Resolves the stored id through the context on every read.
        return MelvoRa.Gemini.Contexts.GetInstance<WordList>(this.DBContext, m_refOriginal);
      }
      set {
        // Stores only the object id of the given list, so the field holds a number and not a
        // reference.
        long newValue = MelvoRa.Gemini.Contexts.GetObjectID(value);
        // Original and Original_RefID report changes under the same schema element, because both
        // write the same field.
        SetChanged(MemberSchema.Original, m_refOriginal, newValue);
        m_refOriginal = newValue;
      }
    }

    ///<summary>Entity attribute Original_RefID, the object id of the related WordList</summary>
    [MelvoRa.Gemini.RFLType(typeof(long))]
    [MelvoRa.Gemini.SellenorDBColumn(0, "int", "Original_RefID", new string[]{"aggregate", "update"})]
    public long Original_RefID {
      get{
        return m_refOriginal;
      }
      set {
        // Setting the raw id bypasses the lookup. The id is stored as given, without checking that
        // a WordList with that id exists.
        SetChanged(MemberSchema.Original, m_refOriginal, value);
        m_refOriginal = value;
      }
    }
    #endregion
  }

}
