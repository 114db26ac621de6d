/*
 * Describes one field of a vcf template, per its summary, as a persisted entity with nine scalar
 * attributes and a reference to its owning TrailerAttaVCard. Each attribute has a backing field
 * that defaults to an empty string, false or 0. Each setter passes the schema element, the old
 * value and the new value to SetChanged before storing. The schema is built lazily by InitSchema,
 * which registers one element per attribute plus the VCard relation; the MemberSchema properties
 * that the setters pass on are assigned only there. VCard and VCard_RefID are two views of the
 * same stored object ID.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

using MelvoRa.Gemini;


namespace TC{
  /// <summary>
  /// <i>Feld einer template *.vcf-Datei</i>
  /// </summary>
  public class VCardField:SellenorDBEntityTC{
  /* ********************************************************************
      ATTRIBUTE
     ********************************************************************
  */
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private String m_wstrCharset = "";


    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private String m_wstrDefaultText = "";


    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private String m_wstrDisplayName = "";


    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private String m_wstrFieldName = "";


    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Boolean m_blnIsActive = false;


    /// <summary>
    /// Position of the field in the vcf, per its summary. It is 0 by default, so fields that are
    /// never numbered all share position 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Int64 m_lngOrderNumber = 0;


    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private String m_wstrSpecType = "";


    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private String m_wstrText = "";


    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Boolean m_blnUseDefault = false;


    /// <summary>
    /// Object ID of the owning TrailerAttaVCard, 0 until one is set.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Int64 m_refVCard = 0;


  /* ********************************************************************
      STATIC
     ********************************************************************
  */
	  private static SellenorRFLSchema _schema = null;

	  /// <summary>
	  /// Creates the schema object on the first call and fills it only when ignoreInitialization is
	  /// false and it is not yet Complete. With true, callers get the bare schema without its
	  /// elements.
	  /// </summary>
	  private static void InitSchema(Boolean ignoreInitialization){

      if(_schema == null){

        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "vcfield","VCardField",@"urn:schemas:group-ag:content-classes:vcardfield","VCardField",typeof(VCardField).Namespace);
      }

      if (!ignoreInitialization && !(_schema.Complete)) {
        // The parent schema is fully initialized first, so inherited elements exist before this
        // class's elements are added.
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "vcfield";
        MemberSchema.Charset = _schema.AddSchemaElement(typeof(String), "Charset", 0L);
        MemberSchema.DefaultText = _schema.AddSchemaElement(typeof(String), "DefaultText", 0L);
        MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(String), "DisplayName", 0L);
        // DisplayName is the only element given the LanguageHint tag, set to EXPORT.
        MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
        MemberSchema.FieldName = _schema.AddSchemaElement(typeof(String), "FieldName", 0L);
        MemberSchema.IsActive = _schema.AddSchemaElement(typeof(Boolean), "IsActive", 0L);
        MemberSchema.OrderNumber = _schema.AddSchemaElement(typeof(Int64), "OrderNumber", 0L);
        MemberSchema.SpecType = _schema.AddSchemaElement(typeof(String), "SpecType", 0L);
        MemberSchema.Text = _schema.AddSchemaElement(typeof(String), "Text", 0L);
        MemberSchema.UseDefault = _schema.AddSchemaElement(typeof(Boolean), "UseDefault", 0L);
        // Many-to-one: reftype is single on this side and reversereftype is multi, with the
        // owner's collection named VCardFields. The target schema is fetched with true, so it is
        // not completed from here.
        MemberSchema.VCard = _schema.AddRelationSchemaElement(typeof(TrailerAttaVCard),"VCard_RefID",TrailerAttaVCard.GetRFLClassSchema(true),"VCardFields");
        MemberSchema.VCard.Tags["gemini::reftype"] = "single";
        MemberSchema.VCard.Tags["gemini::reversereftype"] = "multi";

        // Set only after every element exists, so any later call skips the whole block.
        _schema.Complete = true;
      }
	  }


    /// <summary>
    /// <i>vcf file format</i>
    /// </summary>
    public String Charset{
      get{

        return m_wstrCharset;
      }

      set{

        //  Changed single valued attribute
        SetChanged(MemberSchema.Charset, m_wstrCharset, value);

        // The field is stored after SetChanged, so that call receives the previous charset as the
        // old value; every setter below keeps this order.
        m_wstrCharset = value;
      }
    }


    /// <summary>
    /// <i>Standartwert</i>
    /// </summary>
    public String DefaultText{
      get{

        return m_wstrDefaultText;
      }

      set{

        //  Changed single valued attribute
        SetChanged(MemberSchema.DefaultText, m_wstrDefaultText, value);

        m_wstrDefaultText = value;
      }
    }


    /// <summary>
    /// <i>name of a field</i>
    /// </summary>
    public String DisplayName{
      get{

        return m_wstrDisplayName;
      }

      set{

        //  Changed single valued attribute
        SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);

        m_wstrDisplayName = value;
      }
    }


    /// <summary>
    /// <i>unique field name in vcf format</i>
    /// </summary>
    public String FieldName{
      get{

        return m_wstrFieldName;
      }

      set{

        //  Changed single valued attribute
        SetChanged(MemberSchema.FieldName, m_wstrFieldName, value);

        m_wstrFieldName = value;
      }
    }


    /// <summary>
    /// <i>bei Aenderungen beim Laden neuer Definition aktualisieren</i>
    /// </summary>
    public Boolean IsActive{
      get{

        return m_blnIsActive;
      }

      set{

        //  Changed single valued attribute
        SetChanged(MemberSchema.IsActive, m_blnIsActive, value);

        m_blnIsActive = value;
      }
    }


    /// <summary>
    /// <i>order of attributes in vcf</i>
    /// </summary>
    public Int64 OrderNumber{
      get{

        return m_lngOrderNumber;
      }

      set{

        //  Changed single valued attribute
        SetChanged(MemberSchema.OrderNumber, m_lngOrderNumber, value);

        m_lngOrderNumber = value;
      }
    }


    /// <summary>
    /// <i>e.g. "tag":"Iso"</i>
    /// </summary>
    public String SpecType{
      get{

        return m_wstrSpecType;
      }

      set{

        //  Changed single valued attribute
        SetChanged(MemberSchema.SpecType, m_wstrSpecType, value);

        m_wstrSpecType = value;
      }
    }


    /// <summary>
    /// <i>Text der vcf-Datei</i>
    /// </summary>
    public String Text{
      get{

        return m_wstrText;
      }

      set{

        //  Changed single valued attribute
        SetChanged(MemberSchema.Text, m_wstrText, value);

        m_wstrText = value;
      }
    }


    /// <summary>
    /// <i>bei Aenderungen beim Laden neuer Definition aktualisieren</i>
    /// </summary>
    public Boolean UseDefault{
      get{

        return m_blnUseDefault;
      }

      set{

        //  Changed single valued attribute
        SetChanged(MemberSchema.UseDefault, m_blnUseDefault, value);

        m_blnUseDefault = value;
      }
    }


    public TrailerAttaVCard VCard{
      get{

        // The owner is resolved from the stored ID through Contexts on every read, so assigning
        // VCard_RefID changes what this returns.
        return Contexts.GetInstance<TrailerAttaVCard>(DBContext, m_refVCard);
      }

      set{

        // The object is reduced to its ID; VCard_RefID writes the same field and reports the
        // change under the same element.
        Int64 lngObjectId = Contexts.GetObjectID(value);
        SetChanged(MemberSchema.VCard, m_refVCard, lngObjectId);

        m_refVCard = lngObjectId;
      }
    }


    public Int64 VCard_RefID{
      get{

        return m_refVCard;
      }

      set{

        //  Changed reference attribute
        SetChanged(MemberSchema.VCard, m_refVCard, value);

        m_refVCard = value;
      }
    }


  /* ********************************************************************
      INITIALIZATION
     ********************************************************************
  */
    public VCardField(){
    }


    /// <summary>
    /// Copies all nine attribute fields. The VCard reference is not copied, so the copy starts with
    /// owner ID 0.
    /// </summary>
    public VCardField(VCardField other) : base(other){
			m_wstrCharset = other.m_wstrCharset;
			m_wstrDefaultText = other.m_wstrDefaultText;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_wstrFieldName = other.m_wstrFieldName;
			m_blnIsActive = other.m_blnIsActive;
			m_lngOrderNumber = other.m_lngOrderNumber;
			m_wstrSpecType = other.m_wstrSpecType;
			m_wstrText = other.m_wstrText;
			m_blnUseDefault = other.m_blnUseDefault;
    }


    public static new SellenorRFLSchema ClassSchema{
      get{
        return GetRFLClassSchema(false);
      }
    }


    public static SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization){

      InitSchema(ignoreInitialization);
      return _schema;
    }


    public override SellenorRFLSchema Schema{
      get{
        return _schema;
      }
    }


    /// <summary>
    /// Returns the concrete type by casting the result of the virtual CloneRFL, which calls the
    /// copy constructor.
    /// </summary>
    public new VCardField Clone(){

      return (VCardField)CloneRFL();
    }


    public override SellenorReflection CloneRFL(){

      return new VCardField(this);
    }


    /// <summary>
    /// Passed to the schema as its factory when the schema object is first created.
    /// </summary>
    private static SellenorReflection CreateRFL(){

      return new VCardField();
    }


  /* ********************************************************************
      MEMBER SCHEMA
     ********************************************************************
  */
    public new class MemberSchema : SellenorDBEntityTC.MemberSchema  {
      /// <summary>
      /// Like all the elements below, this is set only inside InitSchema and is null before the
      /// schema is complete.
      /// </summary>
      public static SellenorRFLSchemaElement Charset{
        get;
        internal set;
      }


      public static SellenorRFLSchemaElement DefaultText{
        get;
        internal set;
      }


      public static SellenorRFLSchemaElement DisplayName{
        get;
        internal set;
      }


      public static SellenorRFLSchemaElement FieldName{
        get;
        internal set;
      }


      public static SellenorRFLSchemaElement IsActive{
        get;
        internal set;
      }


      public static SellenorRFLSchemaElement OrderNumber{
        get;
        internal set;
      }


      public static SellenorRFLSchemaElement SpecType{
        get;
        internal set;
      }


      public static SellenorRFLSchemaElement Text{
        get;
        internal set;
      }


      public static SellenorRFLSchemaElement UseDefault{
        get;
        internal set;
      }


      public static SellenorRFLSchemaElement VCard{
        get;
        internal set;
      }
    }
  }
}
