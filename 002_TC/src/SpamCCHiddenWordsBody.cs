using System;
using System.Diagnostics;
using MelvoRa.Gemini;
//----------------------------------------
namespace TC
{
  /// <summary>
  /// represents the rfl class "spcchwb"
  /// </summary>
  public class SpamCCHiddenWordsBody : SpamCCWords
  {

    /// <summary>
    /// Hidden from the debugger's variable view; read it through the HideChars property.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    string m_wstrHideChars;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    string m_wstrRemoveChars;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    string m_wstrReplaceChars;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    string m_wstrResultsChars;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    bool m_blnSmartILSearch;

/// <summary> the schema</summary>
    static SellenorRFLSchema _schema;

    /// <summary>
    /// Builds the schema lazily: the schema object on the first call, and its elements only once a
    /// call passes false. A call with true returns a schema with no elements yet.
    /// </summary>
    static void InitSchema(bool ignoreInitialization) 
    {
      if (_schema == null) 
      {
        // Ties the class key "spcchwb" to CreateRFL, so the host can build an empty instance from
        // the key alone.
        _schema = SellenorRFLSchema.Create(CreateRFL, "spcchwb", "SpamCCHiddenWordsBody", "urn:schemas:group-ag:content-classes:spamcchiddenwordsbody", "SpamCCHiddenWordsBody", typeof(SpamCCHiddenWordsBody).Namespace);
      }
      // Complete keeps the five elements from being registered twice.
      if(!ignoreInitialization && !_schema.Complete) 
      {
        // The parent is SpamCCWords, not SpamComCritBase, so its schema, and through it the chain
        // above, is completed before these elements are added.
        _schema.Parent = SpamCCWords.GetRFLClassSchema(false);
        // Must match the key given to Create above.
        _schema.Tags["classkey"] = "spcchwb";
        //  register all schema elements
        MemberSchema.HideChars = _schema.AddSchemaElement(typeof(System.String), "HideChars", 0L);
        // Each MemberSchema static stays unset until its registration line has run once.
        MemberSchema.RemoveChars = _schema.AddSchemaElement(typeof(System.String), "RemoveChars", 0L);
        MemberSchema.ReplaceChars = _schema.AddSchemaElement(typeof(System.String), "ReplaceChars", 0L);
        MemberSchema.ResultsChars = _schema.AddSchemaElement(typeof(System.String), "ResultsChars", 0L);
        MemberSchema.SmartILSearch = _schema.AddSchemaElement(typeof(System.Boolean), "SmartILSearch", 0L);
        // Set only after all five elements are registered; setting it earlier would leave the rest
        // missing for good.
        _schema.Complete = true;
      }
    }

    /// <summary>
    /// schema class for the elements of the represented class itself
    /// NOTE: use this exclusively when passing an element name to a RFL method,
    /// to ensure the code will be stable across all language versions
    /// </summary>
    public new class MemberSchema : SpamCCWords.MemberSchema
    { //  public members for accessing the schema elements
      /// <summary>
      /// <B>HideChars</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement HideChars { get; internal set; }
      /// <summary>
      /// <B>RemoveChars</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement RemoveChars { get; internal set; }
      /// <summary>
      /// <B>ReplaceChars</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement ReplaceChars { get; internal set; }
      /// <summary>
      /// <B>ResultsChars</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement ResultsChars { get; internal set; }
      /// <summary>
      /// <B>SmartILSearch</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement SmartILSearch { get; internal set; }
      //----------------------------------------
    } // end of MemberSchema class

  	/// <summary> Gets/Sets the value of HideChars</summary>
    public string HideChars
    {
      set
      {
        // The old value goes to SetChanged before it is overwritten. The setter does not check the
        // value, so null is stored as given.
        SetChanged(MemberSchema.HideChars, m_wstrHideChars, value);
        m_wstrHideChars = value;
      }
      get{ return m_wstrHideChars; }
    } // end of HideChars

	/// <summary> Gets/Sets the value of RemoveChars</summary>
    public string RemoveChars
    {
      set
      {
        SetChanged(MemberSchema.RemoveChars, m_wstrRemoveChars, value);
        m_wstrRemoveChars = value;
      }
      get{ return m_wstrRemoveChars; }
    } // end of RemoveChars

	/// <summary> Gets/Sets the value of ReplaceChars</summary>
    public string ReplaceChars
    {
      set
      {
        SetChanged(MemberSchema.ReplaceChars, m_wstrReplaceChars, value);
        m_wstrReplaceChars = value;
      }
      get{ return m_wstrReplaceChars; }
    } // end of ReplaceChars

	/// <summary> Gets/Sets the value of ResultsChars</summary>
    public string ResultsChars
    {
      set
      {
        SetChanged(MemberSchema.ResultsChars, m_wstrResultsChars, value);
        m_wstrResultsChars = value;
      }
      get{ return m_wstrResultsChars; }
    } // end of ResultsChars

	/// <summary> Gets/Sets the value of SmartILSearch</summary>
    public bool SmartILSearch
    {
      set
      {
        SetChanged(MemberSchema.SmartILSearch, m_blnSmartILSearch, value);
        m_blnSmartILSearch = value;
      }
      get{ return m_blnSmartILSearch; }
    } // end of SmartILSearch

    //----------------------------------------
    // constructors
    //----------------------------------------

    /// <summary>default constructor</summary>
    public SpamCCHiddenWordsBody()
      : base()
    {
      // The four string settings start empty, not null, in a new instance.
      m_wstrHideChars = "";
      m_wstrRemoveChars = "";
      m_wstrReplaceChars = "";
      m_wstrResultsChars = "";
      m_blnSmartILSearch = false;

    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SpamCCHiddenWordsBody"/> class.
    /// </summary>
    /// <param name="other">The other.</param>
    public SpamCCHiddenWordsBody(SpamCCHiddenWordsBody other)
      : base(other)
    {
      // Strings are immutable, so copying the reference makes an independent copy. The SpamCCWords
      // fields are copied by the base constructor.
      m_wstrHideChars = other.m_wstrHideChars;
      m_wstrRemoveChars = other.m_wstrRemoveChars;
      m_wstrReplaceChars = other.m_wstrReplaceChars;
      m_wstrResultsChars = other.m_wstrResultsChars;
      m_blnSmartILSearch = other.m_blnSmartILSearch;
    }

    /// <summary>the schema for this class</summary>
    public static SellenorRFLSchema ClassSchema { get{ return GetRFLClassSchema(false); } }

    /// <summary>gets the schema of this class</summary>
    /// <param name="ignoreInitialization">if true, the schema elements are not registered</param>
    /// <returns>the schema</returns>
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      // A call with false also finishes a schema that an earlier call with true left incomplete.
      InitSchema(ignoreInitialization);
      return _schema;
    }

    /// <summary><see cref="MelvoRa.Gemini.SellenorReflection.Schema"/></summary>  
    public override SellenorRFLSchema Schema { get{ return _schema; } }

    //--------------------------------------------------
    // Clone methods
    //--------------------------------------------------

    /// <summary>
    /// returns a copy of the actual object
    /// </summary>
    /// <returns>a new object</returns>
    public new SpamCCHiddenWordsBody Clone() { return (SpamCCHiddenWordsBody)CloneRFL(); }

    /// <summary>
    /// returns a copy of the actual object (overrides SellenorReflection.CloneRFL())
    /// identical to Clone()
    /// see <see cref="MelvoRa.Gemini.SellenorReflection.Clone"/>
    /// </summary>
    public override SellenorReflection CloneRFL() 
    {
      // The copy constructor runs the SpamCCWords copy first, then copies the five fields of this
      // class.
      return new SpamCCHiddenWordsBody(this);
    }

    /// <summary>
    /// creates a new instance of this class
    /// </summary>
    static SellenorReflection CreateRFL()
    {
      return new SpamCCHiddenWordsBody();
    }
  } //  end of class SpamCCHiddenWordsBody
} //  end of namespace TC
