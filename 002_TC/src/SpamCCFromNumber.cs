using System;
using System.Diagnostics;
using MelvoRa.Gemini;
//----------------------------------------
namespace TC
{
  /// <summary>
  /// represents the rfl class "spccfn"
  /// </summary>
  public class SpamCCFromNumber : SpamComCritBase
  {

    /// <summary>
    /// Hidden from the debugger's variable view; read it through the FullScale property.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    long m_lngFullScale;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    long m_lngNullScale;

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
        // Ties the class key "spccfn" to CreateRFL, so the host can build an empty instance from
        // the key alone.
        _schema = SellenorRFLSchema.Create(CreateRFL, "spccfn", "SpamCCFromNumber", "urn:schemas:group-ag:content-classes:spamccfromnumber", "SpamCCFromNumber", typeof(SpamCCFromNumber).Namespace);
      }
      // Complete keeps the elements from being registered twice on repeated calls.
      if(!ignoreInitialization && !_schema.Complete) 
      {
        // The base schema is completed first, so the inherited elements exist before this class
        // adds its own.
        _schema.Parent = SpamComCritBase.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "spccfn";
        //  register all schema elements
        MemberSchema.FullScale = _schema.AddSchemaElement(typeof(System.Int64), "FullScale", 0L);
        // The MemberSchema statics stay unset until this registration has run once.
        MemberSchema.NullScale = _schema.AddSchemaElement(typeof(System.Int64), "NullScale", 0L);
        // Set only after all elements are registered; setting it earlier would leave later
        // elements missing for good.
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
      /// <B>FullScale</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement FullScale { get; internal set; }
      /// <summary>
      /// <B>NullScale</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement NullScale { get; internal set; }
      //----------------------------------------
    } // end of MemberSchema class

  	/// <summary> Gets/Sets the value of FullScale</summary>
    public long FullScale
    {
      set
      {
        // Called before the field is written, so SetChanged sees the old value and the new one.
        SetChanged(MemberSchema.FullScale, m_lngFullScale, value);
        m_lngFullScale = value;
      }
      get{ return m_lngFullScale; }
    } // end of FullScale

	/// <summary> Gets/Sets the value of NullScale</summary>
    public long NullScale
    {
      set
      {
        SetChanged(MemberSchema.NullScale, m_lngNullScale, value);
        m_lngNullScale = value;
      }
      get{ return m_lngNullScale; }
    } // end of NullScale

    //----------------------------------------
    // constructors
    //----------------------------------------

    /// <summary>default constructor</summary>
    public SpamCCFromNumber()
      : base()
    {
      m_lngFullScale = 0;
      m_lngNullScale = 0;

    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SpamCCFromNumber"/> class.
    /// </summary>
    /// <param name="other">The other.</param>
    public SpamCCFromNumber(SpamCCFromNumber other)
      : base(other)
    {
      // Plain copies of the long values; the new object shares no state with the source.
      m_lngFullScale = other.m_lngFullScale;
      m_lngNullScale = other.m_lngNullScale;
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
    public new SpamCCFromNumber Clone() { return (SpamCCFromNumber)CloneRFL(); }

    /// <summary>
    /// returns a copy of the actual object (overrides SellenorReflection.CloneRFL())
    /// identical to Clone()
    /// see <see cref="MelvoRa.Gemini.SellenorReflection.Clone"/>
    /// </summary>
    public override SellenorReflection CloneRFL() 
    {
      // The copy constructor copies the base fields first, then this class's own fields.
      return new SpamCCFromNumber(this);
    }

    /// <summary>
    /// creates a new instance of this class
    /// </summary>
    static SellenorReflection CreateRFL()
    {
      return new SpamCCFromNumber();
    }
  } //  end of class SpamCCFromNumber
} //  end of namespace TC
