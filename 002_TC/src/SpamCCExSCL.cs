using System;
using System.Diagnostics;
using MelvoRa.Gemini;
//----------------------------------------
namespace TC
{
  /// <summary>
  /// represents the rfl class "spccscl"
  /// </summary>
  public class SpamCCExSCL : SpamComCritBase
  {

    /// <summary>
    /// Hidden from the debugger's variable view; read it through the NoSpamWeight property so the
    /// value is shown once.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    long m_lngNoSpamWeight;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    long m_lngNullScale;

/// <summary> the schema</summary>
    static SellenorRFLSchema _schema;

    /// <summary>
    /// Builds the schema lazily in two stages: the schema object on the first call, and its
    /// elements only once a call passes false. A call with true returns a schema with no elements
    /// registered yet.
    /// </summary>
    static void InitSchema(bool ignoreInitialization) 
    {
      if (_schema == null) 
      {
        // Ties the class key "spccscl" to CreateRFL, so the host can build an empty instance from
        // the key alone.
        _schema = SellenorRFLSchema.Create(CreateRFL, "spccscl", "SpamCCExSCL", "urn:schemas:group-ag:content-classes:spamccexscl", "SpamCCExSCL", typeof(SpamCCExSCL).Namespace);
      }
      // Complete keeps the elements from being registered twice, so later calls with false do
      // nothing.
      if(!ignoreInitialization && !_schema.Complete) 
      {
        // The parent schema is completed first, so the inherited elements exist before this class
        // adds its own.
        _schema.Parent = SpamComCritBase.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "spccscl";
        //  register all schema elements
        MemberSchema.NoSpamWeight = _schema.AddSchemaElement(typeof(System.Int64), "NoSpamWeight", 0L);
        // Elements are registered in declaration order, and the MemberSchema statics stay unset
        // until this step has run once.
        MemberSchema.NullScale = _schema.AddSchemaElement(typeof(System.Int64), "NullScale", 0L);
        // Set only after every element is registered; setting it earlier would leave later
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
      /// <B>NoSpamWeight</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement NoSpamWeight { get; internal set; }
      /// <summary>
      /// <B>NullScale</B>METAINFO:GenSchemaItem
      /// </summary> 
      public static SellenorRFLSchemaElement NullScale { get; internal set; }
      //----------------------------------------
    } // end of MemberSchema class

  	/// <summary> Gets/Sets the value of NoSpamWeight</summary>
    public long NoSpamWeight
    {
      set
      {
        // SetChanged is called before the field is written, so it gets the old value and the new
        // one together.
        SetChanged(MemberSchema.NoSpamWeight, m_lngNoSpamWeight, value);
        m_lngNoSpamWeight = value;
      }
      get{ return m_lngNoSpamWeight; }
    } // end of NoSpamWeight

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
    public SpamCCExSCL()
      : base()
    {
      m_lngNoSpamWeight = 0;
      m_lngNullScale = 0;

    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SpamCCExSCL"/> class.
    /// </summary>
    /// <param name="other">The other.</param>
    public SpamCCExSCL(SpamCCExSCL other)
      : base(other)
    {
      // Both fields are value types, so the copy shares nothing with the source.
      m_lngNoSpamWeight = other.m_lngNoSpamWeight;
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
    public new SpamCCExSCL Clone() { return (SpamCCExSCL)CloneRFL(); }

    /// <summary>
    /// returns a copy of the actual object (overrides SellenorReflection.CloneRFL())
    /// identical to Clone()
    /// see <see cref="MelvoRa.Gemini.SellenorReflection.Clone"/>
    /// </summary>
    public override SellenorReflection CloneRFL() 
    {
      // Goes through the copy constructor, so the base fields are copied by the base constructor
      // before these.
      return new SpamCCExSCL(this);
    }

    /// <summary>
    /// creates a new instance of this class
    /// </summary>
    static SellenorReflection CreateRFL()
    {
      return new SpamCCExSCL();
    }
  } //  end of class SpamCCExSCL
} //  end of namespace TC
