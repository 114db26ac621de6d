#pragma warning disable 168

using System.IO;
using System.Collections.Generic;

namespace TC {
  ///<summary>
  ///WordList entity representation: WordList
  ///</summary>
  [MelvoRa.Gemini.RFLType(null)]
  [MelvoRa.Gemini.SellenorDBClass("urn:schemas:group-ag:schema", "WordList")]
  [MelvoRa.Gemini.ItemType("urn:schemas:group-ag:content-classes:wordlist, GAG:exchangeable")]
  [MelvoRa.Gemini.SellenorDBTable("words")]
  public class WordList
      : SellenorDBEntityTC {

    ///<summary>Schema of WordList entity</summary>
    public new class MemberSchema
        : SellenorDBEntityTC.MemberSchema {

      ///<summary>Schema of entity attribute AllowOverride</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement AllowOverride { get; internal set; }

      ///<summary>Schema of entity attribute Comment</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Comment { get; internal set; }
            
      ///<summary>Schema of entity attribute DisplayName</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement DisplayName { get; internal set; }
            
      ///<summary>Schema of entity attribute IsTemplate</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement IsTemplate { get; internal set; }
            
      ///<summary>Schema of entity attribute Patterns</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Patterns { get; internal set; }
            
      ///<summary>Schema of entity attribute UseICURegEx</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement UseICURegEx { get; internal set; }
            
      ///<summary>Schema of entity attribute Weight</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Weight { get; internal set; }
            
      ///<summary>Schema of entity relation CharsetCrits</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement CharsetCrits { get; internal set; }
            
      ///<summary>Schema of entity relation Override</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Override { get; internal set; }
            
      ///<summary>Schema of entity relation PassWordCrits</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement PassWordCrits { get; internal set; }
            
      ///<summary>Schema of entity relation Walljobs</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Walljobs { get; internal set; }
            
      ///<summary>Schema of entity relation WalljobsAllowed</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement WalljobsAllowed { get; internal set; }
            
      ///<summary>Schema of entity relation WordCrits</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement WordCrits { get; internal set; }
          }

    /*
     * Private members with default values
     */
    ///<summary>No description available</summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool m_blnAllowOverride;

    ///<summary>No description available</summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrComment;

    ///<summary>No description available</summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrDisplayName;

    ///<summary>No description available</summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool m_blnIsTemplate;

    ///<summary>No description available</summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrPatterns;

    ///<summary>No description available</summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool m_blnUseICURegEx;

    ///<summary>No description available</summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_lngWeight;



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
      
      // The schema object is created in a separate step from its members. Related classes call
      // GetRFLClassSchema(true), which reaches only this step, so WordList and WordListOverride
      // can refer to each other's schema without recursing into each other's member setup.
      if (_schema == null) {
        // Create class schema
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create
        (
          new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
          "words",
          "WordList",
          "urn:schemas:group-ag:content-classes:wordlist",
          "WordList",
          typeof(WordList).Namespace
        );
      }

      // Members are added only once, on the first call that does not ask to skip initialization.
      // Complete is set only after the last element, so a call that stops part-way leaves Complete
      // false and a later call runs this whole block again.
      if (!ignoreInitialization && !_schema.Complete) {
        // parent schema assignmement
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

        /// user tag entries
        _schema.Tags["classkey"] = "words";
        // Marks the class as one that can take a tenant override; the matching override entity is
        // WordListOverride, linked through the Override relation below.
        _schema.Tags["overridable"] = "yes";

        // create member schema AllowOverride
        MemberSchema.AllowOverride = _schema.AddSchemaElement(typeof(bool), "AllowOverride", 0);


        // create member schema Comment
        MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment", 0);

        /// user tag entries
        MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
        // Comment and DisplayName carry the EXPORT language hint, while Patterns does not, so only
        // these two texts are tagged for export.
        MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";

        // create member schema DisplayName
        MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);

        /// user tag entries
        MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";

        // create member schema IsTemplate
        MemberSchema.IsTemplate = _schema.AddSchemaElement(typeof(bool), "IsTemplate", 0);


        // create member schema Patterns
        MemberSchema.Patterns = _schema.AddSchemaElement(typeof(string), "Patterns", 0);

        /// user tag entries
        MemberSchema.Patterns.Tags["EditHint"] = "MULTILINE";

        // create member schema UseICURegEx
        MemberSchema.UseICURegEx = _schema.AddSchemaElement(typeof(bool), "UseICURegEx", 0);


        // create member schema Weight
        MemberSchema.Weight = _schema.AddSchemaElement(typeof(long), "Weight", 0);


        // create member schema CharsetCrits
        MemberSchema.CharsetCrits = _schema.AddPureRelationElement("CharsetCrits", MNWord_DCCharsets.GetRFLClassSchema(true), "Charsetlist", "CharsetCrit");
        /// user tag entries
        MemberSchema.CharsetCrits.Tags["mnreferencename"] = "Charsetlist";
        // The reference types mark this as a many-to-many link: many charset criteria per list,
        // stored as rows of the MNWord_DCCharsets link entity.
        MemberSchema.CharsetCrits.Tags["gemini::reftype"] = "multi";
        // Unlike the other link relations, this one sets no mntablename or classkey tag.
        MemberSchema.CharsetCrits.Tags["gemini::reversereftype"] = "mn";


        // create member schema Override
        MemberSchema.Override = _schema.AddPureRelationElement("Override", WordListOverride.GetRFLClassSchema(true), "Original", string.Empty);
        /// user tag entries
        MemberSchema.Override.Tags["gemini::reftype"] = "single";
        // One override per list and one list per override. The link is stored only on the override
        // side, in its Original_RefID column, so this relation adds no column to the words table.
        MemberSchema.Override.Tags["gemini::reversereftype"] = "single";


        // create member schema PassWordCrits
        MemberSchema.PassWordCrits = _schema.AddPureRelationElement("PassWordCrits", MNWord_DCWords.GetRFLClassSchema(true), "PassWordList", "PassWordCrit");
        /// user tag entries
        MemberSchema.PassWordCrits.Tags["classkey"] = "wordsdcw";
        // mnreferencename names the member of the link entity that points back to this list. It
        // must match the member passed as the first member argument in PassWordCrits.
        MemberSchema.PassWordCrits.Tags["mnreferencename"] = "PassWordList";
        MemberSchema.PassWordCrits.Tags["mntablename"] = "MNWord_DCWords";
        MemberSchema.PassWordCrits.Tags["gemini::reftype"] = "multi";
        MemberSchema.PassWordCrits.Tags["gemini::reversereftype"] = "mn";


        // create member schema Walljobs
        MemberSchema.Walljobs = _schema.AddPureRelationElement("Walljobs", MNWord_JobCW.GetRFLClassSchema(true), "ForbiddenWordList", "Walljob");
        /// user tag entries
        MemberSchema.Walljobs.Tags["classkey"] = "cwcowords";
        // Forbidden words and allowed words link to the same job type, JobCWContent, through two
        // separate link tables. Keep the table and reference names distinct, or the two lists
        // would share rows.
        MemberSchema.Walljobs.Tags["mntablename"] = "MNWord_JobCW";
        MemberSchema.Walljobs.Tags["mnreferencename"] = "ForbiddenWordList";
        MemberSchema.Walljobs.Tags["gemini::reftype"] = "multi";
        MemberSchema.Walljobs.Tags["gemini::reversereftype"] = "mn";


        // create member schema WalljobsAllowed
        MemberSchema.WalljobsAllowed = _schema.AddPureRelationElement("WalljobsAllowed", MNWordAllowed_JobCW.GetRFLClassSchema(true), "AllowedWordList", "WalljobAllowed");
        /// user tag entries
        MemberSchema.WalljobsAllowed.Tags["classkey"] = "cwcowordsawd";
        // This is the allowed-word counterpart of Walljobs. It uses its own link table and back
        // reference, AllowedWordList, instead of ForbiddenWordList.
        MemberSchema.WalljobsAllowed.Tags["mntablename"] = "MNWordAllowed_JobCW";
        MemberSchema.WalljobsAllowed.Tags["mnreferencename"] = "AllowedWordList";
        MemberSchema.WalljobsAllowed.Tags["gemini::reftype"] = "multi";
        MemberSchema.WalljobsAllowed.Tags["gemini::reversereftype"] = "mn";


        // create member schema WordCrits
        MemberSchema.WordCrits = _schema.AddPureRelationElement("WordCrits", MNWord_CCWords.GetRFLClassSchema(true), "SpamWordList", "WordCrit");
        /// user tag entries
        MemberSchema.WordCrits.Tags["classkey"] = "wordsccw";
        // Spam word criteria link through MNWord_CCWords, and SpamWordList is the member there
        // that holds this list's id.
        MemberSchema.WordCrits.Tags["mntablename"] = "MNWord_CCWords";
        MemberSchema.WordCrits.Tags["mnreferencename"] = "SpamWordList";
        MemberSchema.WordCrits.Tags["gemini::reftype"] = "multi";
        MemberSchema.WordCrits.Tags["gemini::reversereftype"] = "mn";
        // Set last, so that a schema reads as complete only once every member element and tag
        // above exists.
        _schema.Complete = true;
      }
    }

    ///<summary>
    ///Actual public static RFL class schema
    ///</summary>
    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get {
        // Passing false forces full member initialization, so callers always get a schema with its
        // member elements in place.
        return GetRFLClassSchema(false);
      }
    }

    ///<summary>
    ///Actual public static ignoring RFL class schema
    ///</summary>
    public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      // Passing true only ensures the schema object exists. Its members may still be unset at that
      // point.
      InitSchema(ignoreInitialization);
      return _schema;
    }

    ///<summary>
    ///Actual protected non-static RFL instance schema
    ///</summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      // Returns the static field as it stands, without triggering initialization.
      get { return _schema; }
    }

  
    #endregion

    #region Constructors
    /*
     * Default entity contructor with private member initializations
     */
    ///<summary>
    ///Default WordList contructor with private member initializations
    ///</summary>
    public WordList()
        : base() {
        
      // Defaults are empty strings rather than null, so a new list has no patterns, weight 0,
      // plain (non-ICU) matching and no override allowed.
      m_blnAllowOverride = false;
      
      m_wstrComment = "";
      
      m_wstrDisplayName = "";
      
      m_blnIsTemplate = false;
      
      m_wstrPatterns = "";
      
      m_blnUseICURegEx = false;
      
      m_lngWeight = 0;
    }

    ///<summary>
    ///Copy constructor, doing a full copy of all member variables
    ///</summary>
    public WordList(WordList other)
        : base(other) {
      // Strings are immutable, so sharing the references here copies the values. Relations are not
      // copied, because they are read from the database context by ObjectID.
      m_blnAllowOverride = other.m_blnAllowOverride;
      
      m_wstrComment = other.m_wstrComment;
      
      m_wstrDisplayName = other.m_wstrDisplayName;
      
      m_blnIsTemplate = other.m_blnIsTemplate;
      
      m_wstrPatterns = other.m_wstrPatterns;
      
      m_blnUseICURegEx = other.m_blnUseICURegEx;
      
      m_lngWeight = other.m_lngWeight;
    }
    #endregion

    #region Properties
    ///<summary>
    ///Custom created copy of this instance
    ///</summary>
    public new WordList Clone()
    {
      // Goes through the virtual CloneRFL, so the copy constructor of the runtime type runs.
      return (WordList)CloneRFL();
    }
    #endregion

    #region Methods
    /// <summary>
    /// Create an object of WordList, needed for initialization of member schemaitem
    /// </summary>
    private static new MelvoRa.Gemini.SellenorReflection CreateRFL(){
      // Factory handed to the schema at creation, so the framework can build instances from the
      // schema alone.
      return new WordList();
    }

    /// <summary>
    /// Create a copy of the implementing class
    /// </summary>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL(){
      // Copies attributes only. The base copy constructor handles the members inherited from
      // SellenorDBEntityTC.
      return new WordList(this);
    }
    #endregion

    #region Entity properties


    ///<summary>Entity attribute AllowOverride</summary>
    [MelvoRa.Gemini.RFLType(typeof(bool))]
    [MelvoRa.Gemini.SellenorDBColumn(0, "bool", "AllowOverride", new string[0])]
    public bool AllowOverride{
      get {
        return m_blnAllowOverride;
      }
      set {
        // notifier component handling
        SetChanged(MemberSchema.AllowOverride, m_blnAllowOverride, value);
        m_blnAllowOverride = value;
      }
    }

    ///<summary>Entity attribute Comment</summary>
    [MelvoRa.Gemini.RFLType(typeof(string))]
    [MelvoRa.Gemini.SellenorDBColumn(0, "varchar", "Comment", new string[0])]
    public string Comment{
      get {
        return m_wstrComment;
      }
      set {
        // notifier component handling
        SetChanged(MemberSchema.Comment, m_wstrComment, value);
        m_wstrComment = value;
      }
    }

    ///<summary>Entity attribute DisplayName</summary>
    [MelvoRa.Gemini.RFLType(typeof(string))]
    [MelvoRa.Gemini.SellenorDBColumn(0, "varchar", "DisplayName", new string[0])]
    public string DisplayName{
      get {
        return m_wstrDisplayName;
      }
      set {
        // notifier component handling
        SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
        m_wstrDisplayName = value;
      }
    }

    ///<summary>Entity attribute IsTemplate</summary>
    [MelvoRa.Gemini.RFLType(typeof(bool))]
    [MelvoRa.Gemini.SellenorDBColumn(0, "bool", "IsTemplate", new string[0])]
    public bool IsTemplate{
      get {
        return m_blnIsTemplate;
      }
      set {
        // notifier component handling
        SetChanged(MemberSchema.IsTemplate, m_blnIsTemplate, value);
        m_blnIsTemplate = value;
      }
    }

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

    ///<summary>Entity relation CharsetCrits</summary>
    [MelvoRa.Gemini.RFLType(null)]
    [MelvoRa.Gemini.SellenorDBMNRelation(0, "Charsetlist", "CharsetCrit")]
    public MelvoRa.Gemini.SellenorDBCollection<SpamDCCharset> CharsetCrits {
      get {
        // Not cached. Every read queries the link entity for rows whose Charsetlist equals this
        // ObjectID and returns the CharsetCrit side.
        return MelvoRa.Gemini.Contexts.GetInstancesMN<SpamDCCharset, MNWord_DCCharsets>(this.DBContext, MNWord_DCCharsets.GetRFLClassSchema(true), MNWord_DCCharsets.MemberSchema.Charsetlist, ObjectID, MNWord_DCCharsets.MemberSchema.CharsetCrit);
      }
      set {
        // Assigning the whole collection passes Set mode, unlike CharsetCritsAdd and
        // CharsetCritsRemove, which only add or only remove the given items.
        MelvoRa.Gemini.Contexts.MaintainInstancesMN<SpamDCCharset>(this.DBContext, value, MNWord_DCCharsets.GetRFLClassSchema(true), MNWord_DCCharsets.MemberSchema.Charsetlist, ObjectID, MNWord_DCCharsets.MemberSchema.CharsetCrit, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
      }
    }

    /// <summary>
    /// Adds more elements to the collection of CharsetCrits
    /// </summary>
    public void CharsetCritsAdd(MelvoRa.Gemini.SellenorDBCollection<SpamDCCharset> others)
    {
      // Adds link rows for the given criteria and leaves existing links in place.
      MelvoRa.Gemini.Contexts.MaintainInstancesMN<SpamDCCharset>(this.DBContext, others, MNWord_DCCharsets.GetRFLClassSchema(true), MNWord_DCCharsets.MemberSchema.Charsetlist, ObjectID, MNWord_DCCharsets.MemberSchema.CharsetCrit, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
    }
    /// <summary>
    /// Removes elements from the collection of CharsetCrits
    /// </summary>
    public void CharsetCritsRemove(MelvoRa.Gemini.SellenorDBCollection<SpamDCCharset> others)
    {
      // Removes only the link rows for the given criteria. The criteria entities themselves stay.
      MelvoRa.Gemini.Contexts.MaintainInstancesMN<SpamDCCharset>(this.DBContext, others, MNWord_DCCharsets.GetRFLClassSchema(true), MNWord_DCCharsets.MemberSchema.Charsetlist, ObjectID, MNWord_DCCharsets.MemberSchema.CharsetCrit, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
    }


    /// <summary>
    /// Entity Override resolving it's relation
    /// </summary>
    [MelvoRa.Gemini.RFLType(null)]
    [MelvoRa.Gemini.SellenorDBRelation(0, "Original")]
    public WordListOverride Override{
      get{
        // The override is found by searching WordListOverride rows whose Original equals this
        // ObjectID. The list itself stores no reference.
        return MelvoRa.Gemini.Contexts.GetInstanceFrom<WordListOverride>(this.DBContext, WordListOverride.MemberSchema.Original, this.ObjectID);
      }
      set {
        // The current override is read before anything changes, so it can be detached.
        var oldValue = this.Override;
        // The old override is detached only when it is a different object. Assigning the same
        // override again therefore does not clear and reset its link.
        if (!ReferenceEquals(oldValue, value) && oldValue != null)
          oldValue.Original = null;
        // Attaching goes through the override's Original setter, which records the change there.
        // Assigning null only detaches the old override.
        if (value != null)
          value.Original = this;
      }
    }



    ///<summary>Entity relation PassWordCrits</summary>
    [MelvoRa.Gemini.RFLType(null)]
    [MelvoRa.Gemini.SellenorDBMNRelation(0, "PassWordList", "PassWordCrit")]
    public MelvoRa.Gemini.SellenorDBCollection<SpamDCPassWords> PassWordCrits {
      get {
        // Reads password criteria through MNWord_DCWords, matching PassWordList against this
        // ObjectID.
        return MelvoRa.Gemini.Contexts.GetInstancesMN<SpamDCPassWords, MNWord_DCWords>(this.DBContext, MNWord_DCWords.GetRFLClassSchema(true), MNWord_DCWords.MemberSchema.PassWordList, ObjectID, MNWord_DCWords.MemberSchema.PassWordCrit);
      }
      set {
        MelvoRa.Gemini.Contexts.MaintainInstancesMN<SpamDCPassWords>(this.DBContext, value, MNWord_DCWords.GetRFLClassSchema(true), MNWord_DCWords.MemberSchema.PassWordList, ObjectID, MNWord_DCWords.MemberSchema.PassWordCrit, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
      }
    }

    /// <summary>
    /// Adds more elements to the collection of PassWordCrits
    /// </summary>
    public void PassWordCritsAdd(MelvoRa.Gemini.SellenorDBCollection<SpamDCPassWords> others)
    {
      MelvoRa.Gemini.Contexts.MaintainInstancesMN<SpamDCPassWords>(this.DBContext, others, MNWord_DCWords.GetRFLClassSchema(true), MNWord_DCWords.MemberSchema.PassWordList, ObjectID, MNWord_DCWords.MemberSchema.PassWordCrit, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
    }
    /// <summary>
    /// Removes elements from the collection of PassWordCrits
    /// </summary>
    public void PassWordCritsRemove(MelvoRa.Gemini.SellenorDBCollection<SpamDCPassWords> others)
    {
      MelvoRa.Gemini.Contexts.MaintainInstancesMN<SpamDCPassWords>(this.DBContext, others, MNWord_DCWords.GetRFLClassSchema(true), MNWord_DCWords.MemberSchema.PassWordList, ObjectID, MNWord_DCWords.MemberSchema.PassWordCrit, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
    }



    ///<summary>Entity relation Walljobs</summary>
    [MelvoRa.Gemini.RFLType(null)]
    [MelvoRa.Gemini.SellenorDBMNRelation(0, "ForbiddenWordList", "Walljob")]
    public MelvoRa.Gemini.SellenorDBCollection<JobCWContent> Walljobs {
      get {
        // Returns the jobs for which this list is the forbidden-word list.
        return MelvoRa.Gemini.Contexts.GetInstancesMN<JobCWContent, MNWord_JobCW>(this.DBContext, MNWord_JobCW.GetRFLClassSchema(true), MNWord_JobCW.MemberSchema.ForbiddenWordList, ObjectID, MNWord_JobCW.MemberSchema.Walljob);
      }
      set {
        MelvoRa.Gemini.Contexts.MaintainInstancesMN<JobCWContent>(this.DBContext, value, MNWord_JobCW.GetRFLClassSchema(true), MNWord_JobCW.MemberSchema.ForbiddenWordList, ObjectID, MNWord_JobCW.MemberSchema.Walljob, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
      }
    }

    /// <summary>
    /// Adds more elements to the collection of Walljobs
    /// </summary>
    public void WalljobsAdd(MelvoRa.Gemini.SellenorDBCollection<JobCWContent> others)
    {
      MelvoRa.Gemini.Contexts.MaintainInstancesMN<JobCWContent>(this.DBContext, others, MNWord_JobCW.GetRFLClassSchema(true), MNWord_JobCW.MemberSchema.ForbiddenWordList, ObjectID, MNWord_JobCW.MemberSchema.Walljob, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
    }
    /// <summary>
    /// Removes elements from the collection of Walljobs
    /// </summary>
    public void WalljobsRemove(MelvoRa.Gemini.SellenorDBCollection<JobCWContent> others)
    {
      MelvoRa.Gemini.Contexts.MaintainInstancesMN<JobCWContent>(this.DBContext, others, MNWord_JobCW.GetRFLClassSchema(true), MNWord_JobCW.MemberSchema.ForbiddenWordList, ObjectID, MNWord_JobCW.MemberSchema.Walljob, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
    }



    ///<summary>Entity relation WalljobsAllowed</summary>
    [MelvoRa.Gemini.RFLType(null)]
    [MelvoRa.Gemini.SellenorDBMNRelation(0, "AllowedWordList", "WalljobAllowed")]
    public MelvoRa.Gemini.SellenorDBCollection<JobCWContent> WalljobsAllowed {
      get {
        // Returns the jobs for which this list is the allowed-word list. This is the same job type
        // as Walljobs, but through a different link table.
        return MelvoRa.Gemini.Contexts.GetInstancesMN<JobCWContent, MNWordAllowed_JobCW>(this.DBContext, MNWordAllowed_JobCW.GetRFLClassSchema(true), MNWordAllowed_JobCW.MemberSchema.AllowedWordList, ObjectID, MNWordAllowed_JobCW.MemberSchema.WalljobAllowed);
      }
      set {
        MelvoRa.Gemini.Contexts.MaintainInstancesMN<JobCWContent>(this.DBContext, value, MNWordAllowed_JobCW.GetRFLClassSchema(true), MNWordAllowed_JobCW.MemberSchema.AllowedWordList, ObjectID, MNWordAllowed_JobCW.MemberSchema.WalljobAllowed, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
      }
    }

    /// <summary>
    /// Adds more elements to the collection of WalljobsAllowed
    /// </summary>
    public void WalljobsAllowedAdd(MelvoRa.Gemini.SellenorDBCollection<JobCWContent> others)
    {
      MelvoRa.Gemini.Contexts.MaintainInstancesMN<JobCWContent>(this.DBContext, others, MNWordAllowed_JobCW.GetRFLClassSchema(true), MNWordAllowed_JobCW.MemberSchema.AllowedWordList, ObjectID, MNWordAllowed_JobCW.MemberSchema.WalljobAllowed, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
    }
    /// <summary>
    /// Removes elements from the collection of WalljobsAllowed
    /// </summary>
    public void WalljobsAllowedRemove(MelvoRa.Gemini.SellenorDBCollection<JobCWContent> others)
    {
      MelvoRa.Gemini.Contexts.MaintainInstancesMN<JobCWContent>(this.DBContext, others, MNWordAllowed_JobCW.GetRFLClassSchema(true), MNWordAllowed_JobCW.MemberSchema.AllowedWordList, ObjectID, MNWordAllowed_JobCW.MemberSchema.WalljobAllowed, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
    }



    ///<summary>Entity relation WordCrits</summary>
    [MelvoRa.Gemini.RFLType(null)]
    [MelvoRa.Gemini.SellenorDBMNRelation(0, "SpamWordList", "WordCrit")]
    public MelvoRa.Gemini.SellenorDBCollection<SpamCCWords> WordCrits {
      get {
        // Returns the spam word criteria that use this list, read through MNWord_CCWords.
        return MelvoRa.Gemini.Contexts.GetInstancesMN<SpamCCWords, MNWord_CCWords>(this.DBContext, MNWord_CCWords.GetRFLClassSchema(true), MNWord_CCWords.MemberSchema.SpamWordList, ObjectID, MNWord_CCWords.MemberSchema.WordCrit);
      }
      set {
        MelvoRa.Gemini.Contexts.MaintainInstancesMN<SpamCCWords>(this.DBContext, value, MNWord_CCWords.GetRFLClassSchema(true), MNWord_CCWords.MemberSchema.SpamWordList, ObjectID, MNWord_CCWords.MemberSchema.WordCrit, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
      }
    }

    /// <summary>
    /// Adds more elements to the collection of WordCrits
    /// </summary>
    public void WordCritsAdd(MelvoRa.Gemini.SellenorDBCollection<SpamCCWords> others)
    {
      MelvoRa.Gemini.Contexts.MaintainInstancesMN<SpamCCWords>(this.DBContext, others, MNWord_CCWords.GetRFLClassSchema(true), MNWord_CCWords.MemberSchema.SpamWordList, ObjectID, MNWord_CCWords.MemberSchema.WordCrit, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
    }
    /// <summary>
    /// Removes elements from the collection of WordCrits
    /// </summary>
    public void WordCritsRemove(MelvoRa.Gemini.SellenorDBCollection<SpamCCWords> others)
    {
      MelvoRa.Gemini.Contexts.MaintainInstancesMN<SpamCCWords>(this.DBContext, others, MNWord_CCWords.GetRFLClassSchema(true), MNWord_CCWords.MemberSchema.SpamWordList, ObjectID, MNWord_CCWords.MemberSchema.WordCrit, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
    }


    #endregion
  }

}
