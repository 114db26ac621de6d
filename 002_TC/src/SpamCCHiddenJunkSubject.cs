using System;
using System.Diagnostics;
using MelvoRa.Gemini;
//----------------------------------------
namespace TC
{
  /// <summary>
  /// represents the rfl class "spcchjs"
  /// </summary>
  public class SpamCCHiddenJunkSubject : SpamComCritBase
  {

    /// <summary>
    /// Hidden from the debugger's variable view; read it through the AdvancedJunkCheck property.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    bool m_blnAdvancedJunkCheck;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    bool m_blnCheckForDigits;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    string m_wstrClassAChars;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    string m_wstrClassBChars;

    /// <summary>
    /// Starts as an empty string in a new instance; the setter accepts null without a check.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    string m_wstrHideChars;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    long m_lngHideCharsThreshold;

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
        // Ties the class key "spcchjs" to CreateRFL, so the host can build an empty instance from
        // the key alone.
        _schema = SellenorRFLSchema.Create(CreateRFL, "spcchjs", "SpamCCHiddenJunkSubject", "urn:schemas:group-ag:content-classes:spamcchiddenjunksubject", "SpamCCHiddenJunkSubject", typeof(SpamCCHiddenJunkSubject).Namespace);
      }
      // Complete keeps the six elements from being registered twice on repeated calls.
      if(!ignoreInitialization && !_schema.Complete) 
      {
        // The base schema is completed first, so the inherited elements come before this class's
        // own.
        _schema.Parent = SpamComCritBase.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "spcchjs";
        //  register all schema elements
        MemberSchema.AdvancedJunkCheck = _schema.AddSchemaElement(typeof(System.Boolean), "AdvancedJunkCheck", 0L);
        // Each MemberSchema static stays unset until its registration line has run, so these are
        // unset before the first call with false.
        MemberSchema.CheckForDigits = _schema.AddSchemaElement(typeof(System.Boolean), "CheckForDigits", 0L);
        MemberSchema.ClassAChars = _schema.AddSchemaElement(typeof(System.String), "ClassAChars", 0L);
        MemberSchema.ClassBChars = _schema.AddSchemaElement(typeof(System.String), "ClassBChars", 0L);
        MemberSchema.HideChars = _schema.AddSchemaElement(typeof(System.String), "HideChars", 0L);
        // Only numeric element of this class; it is registered last, in declaration order.
        MemberSchema.HideCharsThreshold = _schema.AddSchemaElement(typeof(System.Int64), "HideCharsThreshold", 0L);
        // Set only after all six elements are registered; setting it earlier would leave the rest
        // missing for good.
        _schema.Complete = true;
      }
    }

    /// <summary>
    /// schema class for the elements of the represented class itself
    /// NOTE: use this exclusively when passing an element name to a RFL method,
    /// to ensure the code will be stable across all language versions
    /// </summary>
    public new class MemberSchema : SpamComCritBase.MemberSchema
    { //  public members for accessing the schema elements
      /// <summary>
      /// <B>AdvancedJunkCheck</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement AdvancedJunkCheck { get; internal set; }
      /// <summary>
      /// <B>CheckForDigits</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement CheckForDigits { get; internal set; }
      /// <summary>
      /// <B>ClassAChars</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement ClassAChars { get; internal set; }
      /// <summary>
      /// <B>ClassBChars</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement ClassBChars { get; internal set; }
      /// <summary>
      /// <B>HideChars</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement HideChars { get; internal set; }
      /// <summary>
      /// <B>HideCharsThreshold</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement HideCharsThreshold { get; internal set; }
      //----------------------------------------
    } // end of MemberSchema class

  	/// <summary> Gets/Sets the value of AdvancedJunkCheck</summary>
    public bool AdvancedJunkCheck
    {
      set
      {
        SetChanged(MemberSchema.AdvancedJunkCheck, m_blnAdvancedJunkCheck, value);
        m_blnAdvancedJunkCheck = value;
      }
      get{ return m_blnAdvancedJunkCheck; }
    } // end of AdvancedJunkCheck

	/// <summary> Gets/Sets the value of CheckForDigits</summary>
    public bool CheckForDigits
    {
      set
      {
        SetChanged(MemberSchema.CheckForDigits, m_blnCheckForDigits, value);
        m_blnCheckForDigits = value;
      }
      get{ return m_blnCheckForDigits; }
    } // end of CheckForDigits

	/// <summary> Gets/Sets the value of ClassAChars</summary>
    public string ClassAChars
    {
      set
      {
        SetChanged(MemberSchema.ClassAChars, m_wstrClassAChars, value);
        m_wstrClassAChars = value;
      }
      get{ return m_wstrClassAChars; }
    } // end of ClassAChars

	/// <summary> Gets/Sets the value of ClassBChars</summary>
    public string ClassBChars
    {
      set
      {
        SetChanged(MemberSchema.ClassBChars, m_wstrClassBChars, value);
        m_wstrClassBChars = value;
      }
      get{ return m_wstrClassBChars; }
    } // end of ClassBChars

	/// <summary> Gets/Sets the value of HideChars</summary>
    public string HideChars
    {
      set
      {
        // The old value goes to SetChanged before it is overwritten. Any string, null included, is
        // accepted.
        SetChanged(MemberSchema.HideChars, m_wstrHideChars, value);
        m_wstrHideChars = value;
      }
      get{ return m_wstrHideChars; }
    } // end of HideChars

	/// <summary> Gets/Sets the value of HideCharsThreshold</summary>
    public long HideCharsThreshold
    {
      set
      {
        SetChanged(MemberSchema.HideCharsThreshold, m_lngHideCharsThreshold, value);
        m_lngHideCharsThreshold = value;
      }
      get{ return m_lngHideCharsThreshold; }
    } // end of HideCharsThreshold

    //----------------------------------------
    // constructors
    //----------------------------------------

    /// <summary>default constructor</summary>
    public SpamCCHiddenJunkSubject()
      : base()
    {
      m_blnAdvancedJunkCheck = false;
      m_blnCheckForDigits = false;
      // The three string settings start empty, not null, so a new instance returns no null until
      // one is assigned.
      m_wstrClassAChars = "";
      m_wstrClassBChars = "";
      m_wstrHideChars = "";
      m_lngHideCharsThreshold = 0;

    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SpamCCHiddenJunkSubject"/> class.
    /// </summary>
    /// <param name="other">The other.</param>
    public SpamCCHiddenJunkSubject(SpamCCHiddenJunkSubject other)
      : base(other)
    {
      m_blnAdvancedJunkCheck = other.m_blnAdvancedJunkCheck;
      m_blnCheckForDigits = other.m_blnCheckForDigits;
      // Strings are immutable, so copying the reference makes an independent copy.
      m_wstrClassAChars = other.m_wstrClassAChars;
      m_wstrClassBChars = other.m_wstrClassBChars;
      m_wstrHideChars = other.m_wstrHideChars;
      m_lngHideCharsThreshold = other.m_lngHideCharsThreshold;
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
    public new SpamCCHiddenJunkSubject Clone() { return (SpamCCHiddenJunkSubject)CloneRFL(); }

    /// <summary>
    /// returns a copy of the actual object (overrides SellenorReflection.CloneRFL())
    /// identical to Clone()
    /// see <see cref="MelvoRa.Gemini.SellenorReflection.Clone"/>
    /// </summary>
    public override SellenorReflection CloneRFL() 
    {
      // The copy constructor copies the base fields first, then the six fields of this class.
      return new SpamCCHiddenJunkSubject(this);
    }

    /// <summary>
    /// creates a new instance of this class
    /// </summary>
    static SellenorReflection CreateRFL()
    {
      return new SpamCCHiddenJunkSubject();
    }
  } //  end of class SpamCCHiddenJunkSubject
} //  end of namespace TC
