#pragma warning disable 168

using System.IO;

namespace TC {
  ///<summary>
  ///XMLBlob entity representation: XmlBlobs
  ///</summary>
  [MelvoRa.Gemini.RFLType(null)]
  [MelvoRa.Gemini.SellenorDBClass("urn:schemas:group-ag:schema", "XmlBlobs")]
  [MelvoRa.Gemini.ItemType("urn:schemas:group-ag:content-classes:xmlblobs, GAG:exchangeable")]
  [MelvoRa.Gemini.SellenorDBTable("xmbl", "xml")]
  public class XmlBlobs
      : SellenorDBEntityTC {

    ///<summary>Schema of XmlBlobs entity</summary>
    public new class MemberSchema
        : SellenorDBEntityTC.MemberSchema {

      ///<summary>Schema of entity attribute UniqueId</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement UniqueId { get; internal set; }
            
      ///<summary>Schema of entity attribute XmlData</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement XmlData { get; internal set; }
          }

    /*
     * Private members with default values
     */
    ///<summary>No description available</summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrUniqueId;

    ///<summary>No description available</summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrXmlData;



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
      
      // Creation step only. Member elements are added below on the first full initialization.
      if (_schema == null) {
        // Create class schema
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create
        (
          new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
          "xmbl",
          "XmlBlobs",
          "urn:schemas:group-ag:content-classes:xmlblobs",
          "XmlBlobs",
          typeof(XmlBlobs).Namespace
        );
      }

      if (!ignoreInitialization && !_schema.Complete) {
        // parent schema assignmement
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

        /// user tag entries
        _schema.Tags["classkey"] = "xmbl";
        // This tag on XmlBlobs is not set on the other entities here.
        _schema.Tags["ignore_language"] = "vb";

        // create member schema UniqueId
        MemberSchema.UniqueId = _schema.AddSchemaElement(typeof(string), "UniqueId", 0);

        /// user tag entries
        MemberSchema.UniqueId.Tags["DBSize"] = "50";

        // create member schema XmlData
        MemberSchema.XmlData = _schema.AddSchemaElement(typeof(string), "XmlData", 0);
        // Set last, after both member elements exist.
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
    ///Default XmlBlobs contructor with private member initializations
    ///</summary>
    public XmlBlobs()
        : base() {
        
      // Both values start as empty strings, never null.
      m_wstrUniqueId = "";
      
      m_wstrXmlData = "";
    }

    ///<summary>
    ///Copy constructor, doing a full copy of all member variables
    ///</summary>
    public XmlBlobs(XmlBlobs other)
        : base(other) {
      // Copies the key and the XML text by reference. Both are immutable strings.
      m_wstrUniqueId = other.m_wstrUniqueId;
      
      m_wstrXmlData = other.m_wstrXmlData;
    }
    #endregion

    #region Properties
    ///<summary>
    ///Custom created copy of this instance
    ///</summary>
    public new XmlBlobs Clone()
    {
      // Uses the virtual CloneRFL, so the copy is made by this class's copy constructor.
      return (XmlBlobs)CloneRFL();
    }
    #endregion

    #region Methods
    /// <summary>
    /// Create an object of XmlBlobs, needed for initialization of member schemaitem
    /// </summary>
    private static new MelvoRa.Gemini.SellenorReflection CreateRFL(){
      return new XmlBlobs();
    }

    /// <summary>
    /// Create a copy of the implementing class
    /// </summary>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL(){
      return new XmlBlobs(this);
    }
    #endregion

    #region Entity properties


    ///<summary>Entity attribute UniqueId</summary>
    [MelvoRa.Gemini.RFLType(typeof(string))]
    [MelvoRa.Gemini.SellenorDBColumn(0, "varchar", "UniqueId", new string[0])]
    public string UniqueId{
      get {
        return m_wstrUniqueId;
      }
      set {
        // notifier component handling
        SetChanged(MemberSchema.UniqueId, m_wstrUniqueId, value);
        m_wstrUniqueId = value;
      }
    }

    ///<summary>Entity attribute XmlData</summary>
    [MelvoRa.Gemini.RFLType(typeof(string))]
    [MelvoRa.Gemini.SellenorDBColumn(0, "text", "XmlData", new string[0])]
    public string XmlData{
      // XmlData is a text column rather than varchar, so large documents are stored in full. The
      // string is returned as stored, without parsing.
      get {
        return m_wstrXmlData;
      }
      set {
        // notifier component handling
        SetChanged(MemberSchema.XmlData, m_wstrXmlData, value);
        m_wstrXmlData = value;
      }
    }
    #endregion
  }

}
