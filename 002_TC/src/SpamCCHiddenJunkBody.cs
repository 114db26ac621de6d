using System;
using System.Diagnostics;
using MelvoRa.Gemini;
//----------------------------------------
namespace TC
{
  /// <summary>
  /// represents the rfl class "spcchjb"
  /// </summary>
  public class SpamCCHiddenJunkBody : SpamComCritBase
  {

    /// <summary>
    /// Hidden from the debugger's variable view; read it through the AdvancedHTMLCheck property.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    bool m_blnAdvancedHTMLCheck;

    /// <summary>
    /// Starts as an empty string, not null, in a new instance; a setter can still store null.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    string m_wstrClassAChars;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    string m_wstrClassBChars;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    long m_lngEmptyLinesThreshold;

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
        // Ties the class key "spcchjb" to CreateRFL, so the host can build an empty instance from
        // the key alone.
        _schema = SellenorRFLSchema.Create(CreateRFL, "spcchjb", "SpamCCHiddenJunkBody", "urn:schemas:group-ag:content-classes:spamcchiddenjunkbody", "SpamCCHiddenJunkBody", typeof(SpamCCHiddenJunkBody).Namespace);
      }
      // Complete keeps the four elements from being registered twice.
      if(!ignoreInitialization && !_schema.Complete) 
      {
        // The base schema is completed first, so the inherited elements come before this class's
        // own.
        _schema.Parent = SpamComCritBase.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "spcchjb";
        //  register all schema elements
        MemberSchema.AdvancedHTMLCheck = _schema.AddSchemaElement(typeof(System.Boolean), "AdvancedHTMLCheck", 0L);
        // Strings are registered with the same 0L last argument as the numeric and boolean
        // elements.
        MemberSchema.ClassAChars = _schema.AddSchemaElement(typeof(System.String), "ClassAChars", 0L);
        MemberSchema.ClassBChars = _schema.AddSchemaElement(typeof(System.String), "ClassBChars", 0L);
        MemberSchema.EmptyLinesThreshold = _schema.AddSchemaElement(typeof(System.Int64), "EmptyLinesThreshold", 0L);
        // Set only after all four elements are registered; setting it earlier would leave the rest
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
      /// <B>AdvancedHTMLCheck</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement AdvancedHTMLCheck { get; internal set; }
      /// <summary>
      /// <B>ClassAChars</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement ClassAChars { get; internal set; }
      /// <summary>
      /// <B>ClassBChars</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement ClassBChars { get; internal set; }
      /// <summary>
      /// <B>EmptyLinesThreshold</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement EmptyLinesThreshold { get; internal set; }
      //----------------------------------------
    } // end of MemberSchema class

  	/// <summary> Gets/Sets the value of AdvancedHTMLCheck</summary>
    public bool AdvancedHTMLCheck
    {
      set
      {
        SetChanged(MemberSchema.AdvancedHTMLCheck, m_blnAdvancedHTMLCheck, value);
        m_blnAdvancedHTMLCheck = value;
      }
      get{ return m_blnAdvancedHTMLCheck; }
    } // end of AdvancedHTMLCheck

	/// <summary> Gets/Sets the value of ClassAChars</summary>
    public string ClassAChars
    {
      set
      {
        // The old value goes to SetChanged before it is overwritten. The value is not checked, so
        // null can be stored.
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

	/// <summary> Gets/Sets the value of EmptyLinesThreshold</summary>
    public long EmptyLinesThreshold
    {
      set
      {
        SetChanged(MemberSchema.EmptyLinesThreshold, m_lngEmptyLinesThreshold, value);
        m_lngEmptyLinesThreshold = value;
      }
      get{ return m_lngEmptyLinesThreshold; }
    } // end of EmptyLinesThreshold

    //----------------------------------------
    // constructors
    //----------------------------------------

    /// <summary>default constructor</summary>
    public SpamCCHiddenJunkBody()
      : base()
    {
      m_blnAdvancedHTMLCheck = false;
      // Empty strings mean that a new instance never returns null here until a caller assigns
      // null.
      m_wstrClassAChars = "";
      m_wstrClassBChars = "";
      m_lngEmptyLinesThreshold = 0;

    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SpamCCHiddenJunkBody"/> class.
    /// </summary>
    /// <param name="other">The other.</param>
    public SpamCCHiddenJunkBody(SpamCCHiddenJunkBody other)
      : base(other)
    {
      m_blnAdvancedHTMLCheck = other.m_blnAdvancedHTMLCheck;
      // Strings are immutable, so sharing the reference with the source is enough for a copy.
      m_wstrClassAChars = other.m_wstrClassAChars;
      m_wstrClassBChars = other.m_wstrClassBChars;
      m_lngEmptyLinesThreshold = other.m_lngEmptyLinesThreshold;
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
    public new SpamCCHiddenJunkBody Clone() { return (SpamCCHiddenJunkBody)CloneRFL(); }

    /// <summary>
    /// returns a copy of the actual object (overrides SellenorReflection.CloneRFL())
    /// identical to Clone()
    /// see <see cref="MelvoRa.Gemini.SellenorReflection.Clone"/>
    /// </summary>
    public override SellenorReflection CloneRFL() 
    {
      // The copy constructor copies the base fields first, then the four fields of this class.
      return new SpamCCHiddenJunkBody(this);
    }

    /// <summary>
    /// creates a new instance of this class
    /// </summary>
    static SellenorReflection CreateRFL()
    {
      return new SpamCCHiddenJunkBody();
    }
  } //  end of class SpamCCHiddenJunkBody
} //  end of namespace TC
