using MelvoRa.Gemini;
using System;
using System.Diagnostics;




namespace TC
{
  /// <summary>Bindata</summary>
  public class MailData
          : SellenorDBEntityTC
  {
    #region Class-fields
    // Slotnames

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private byte[] m_binData;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrFilename;

    /// <summary>
    /// Separate from the _schema of MailboxData. Each class in the hierarchy keeps its own, linked
    /// through Parent.
    /// </summary>
    private static SellenorRFLSchema _schema;


    /// <summary>
    /// The same two-phase setup as in the derived classes. The bare schema is published before
    /// slots are added, so MailboxData can ask for it as its parent during its own initialization.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      // local variable for fast access
      SellenorRFLSchema schema = _schema;

      if (schema == null)
      {

        //create schema
        schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL),
                                     "mldt", "MailData", "urn:schemas:group-ag:content-classes:maildata",
                                     "MailData", typeof(MailData).Namespace);
        _schema = schema;
      } // Ende If


      if (!ignoreInitialization && !schema.Complete)
      {

        //parent schema
        schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
        #region Slot filling


        schema.Tags["classkey"] = "mldt";
        schema.Tags["ignore_language"] = "vb";
        MemberSchema.Data = schema.AddSchemaElement(typeof(System.Byte[]), "Data", 0);
        MemberSchema.Filename = schema.AddSchemaElement(typeof(System.String), "Filename", 0);


        #endregion
        // Set only after both slots are added. If adding a slot throws, a later full call tries
        // again.
        schema.Complete = true;

      }



    } // Ende Method InitSchema


    #endregion

    #region Class-variables-HOT


    /// <summary>Data</summary>
    public byte[] Data
    {
      get { return m_binData; }
      // The byte array is stored by reference. Changing its contents afterwards goes past
      // SetChanged.
      set { SetChanged(MemberSchema.Data, m_binData, value); m_binData = value; }
    }


    /// <summary>Filename</summary>
    public string Filename
    {
      get { return m_wstrFilename; }
      set { SetChanged(MemberSchema.Filename, m_wstrFilename, value); m_wstrFilename = value; }
    }


    #endregion
    #region Construction/Descruction/Initialization
    /// <summary>Initialize fields with default values</summary>
    public MailData()
    {
      // Initialize slots
      m_binData = null;
      m_wstrFilename = "";
    } // End Constructor


    /// <summary>Constructor to create a deep copy of an other instance</summary>
    public MailData(MailData other)
      : base(other)
    {
      // Copy slots
      m_binData = other.m_binData;
      m_wstrFilename = other.m_wstrFilename;

    } // End Constructor MailData(other)


    #endregion
    #region Auxiliary methods

    /// <summary>Schema information for class {MailData}</summary>
    public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }


    /// <exclude/>
    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      // A request with ignoreInitialization true returns whatever exists, including a schema with
      // no slots.
      if (_schema == null || (!ignoreInitialization && !_schema.Complete))
        InitSchema(ignoreInitialization);
      return _schema;
    }


    /// <summary>Schema information for this SellenorReflection-object</summary>
    public override SellenorRFLSchema Schema { get { return _schema; } }


    /// <summary>Creates a copy of this object.</summary>
    /// <returns>The copy of this object.</returns>
    public new MailData Clone() { return (MailData)CloneRFL(); }


    /// <summary>Creates a copy of this object.</summary>
    /// <returns>The copy of this object.</returns>
    public override SellenorReflection CloneRFL() { return new MailData(this); }


    /// <exclude/>
    private static SellenorReflection CreateRFL() { return new MailData(); }


    #endregion
    #region Nested class: MemberSchema

    /// <summary>
    /// Nested class containing all schema descriptions of the fields
    /// </summary>
    public new class MemberSchema : SellenorDBEntityTC.MemberSchema
    {
      #region Class-fields
      /// <summary>Data</summary>
      public static SellenorRFLSchemaElement Data { get; internal set; }
      /// <summary>Filename</summary>
      public static SellenorRFLSchemaElement Filename { get; internal set; }
      #endregion
    } // End Nested class MemberSchema
    #endregion
  } // Ende der Klasse
} // Ende des Namespace
