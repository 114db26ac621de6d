/*
 * Persists one load entry with a schema class name and a selector, linked to the DepLoadRequest
 * that holds it and to one DepObject of its own. Both links are stored as object IDs and exposed
 * twice, as an instance resolved through the database context and as the raw RefID, each pair
 * sharing one field and one schema element. The schema tags the DepObject link as a containment
 * with single references on both sides and names Item as the opposite reference.
 */
#region PAKET
using System.Diagnostics;
#endregion

namespace TC
{
  #region DepLoadItem

  public class DepLoadItem : SellenorDBEntityTC
  {
    #region Felder
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string            m_wstrSchemaClassName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string            m_wstrSelector;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long              m_refRequest;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long              m_refSpecialDependencies;
    #endregion

    #region Schema-Informationen

    private static MelvoRa.Gemini.SellenorRFLSchema              _schema;

    /// <summary>
    /// The related DepLoadRequest and DepObject schemas are fetched with ignoreInitialization true.
    /// DepLoadRequest fetches this schema the same way; if both sides used false, each would start
    /// filling the other before its Complete flag is set, and the calls would never end.
    /// </summary>
    private static void InitSchema ( bool ignoreInitialization)
    {
      if ( _schema == null)
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "dplit", "DepLoadItem", "urn:schemas:group-ag:content-classes:deploaditem", "DepLoadItem", typeof(DepLoadItem).Namespace);
      }
      if ( ! ignoreInitialization && ! _schema.Complete)
      {
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema ( false);
        _schema.Tags ["classkey"] = "dplit";

        MemberSchema.SchemaClassName = _schema.AddSchemaElement ( typeof(string), "SchemaClassName", 0);
        MemberSchema.Selector = _schema.AddSchemaElement ( typeof(string), "Selector", 0);

        // Request is the single-valued side of DepLoadRequest.Items; the stored name Request_RefID
        // matches the raw-ID property.
        MemberSchema.Request = _schema.AddRelationSchemaElement ( typeof(DepLoadRequest), "Request_RefID", DepLoadRequest.GetRFLClassSchema ( true), "Items");
          MemberSchema.Request.Tags ["gemini::generated"] = "true";
          MemberSchema.Request.Tags ["gemini::reftype"] = "single";
          MemberSchema.Request.Tags ["gemini::reversereftype"] = "multi";
        // The oppositereferencename tag repeats Item, the reverse name passed as the last
        // argument.
        MemberSchema.SpecialDependencies = _schema.AddRelationSchemaElement ( typeof(DepObject), "SpecialDependencies_RefID", DepObject.GetRFLClassSchema ( true), "Item");
          MemberSchema.SpecialDependencies.Tags ["oppositereferencename"] = "Item";
          MemberSchema.SpecialDependencies.Tags ["gemini::containment"] = "true";
          MemberSchema.SpecialDependencies.Tags ["gemini::reftype"] = "single";
          MemberSchema.SpecialDependencies.Tags ["gemini::reversereftype"] = "single";

        _schema.Complete = true;
      }
    }
    #endregion

    #region Eigenschaften
    public string SchemaClassName
    {
      get { return m_wstrSchemaClassName; }
      set { SetChanged ( MemberSchema.SchemaClassName, m_wstrSchemaClassName, value); m_wstrSchemaClassName = value; }
    }

    public string Selector
    {
      get { return m_wstrSelector; }
      set { SetChanged ( MemberSchema.Selector, m_wstrSelector, value); m_wstrSelector = value; }
    }

    /// <summary>
    /// Resolves m_refRequest in DBContext on every read; no instance is kept in a field.
    /// </summary>
    public TC.DepLoadRequest Request
    {
      get { return MelvoRa.Gemini.Contexts.GetInstance<TC.DepLoadRequest> ( DBContext,
                 m_refRequest); }
      // GetObjectID turns the instance into its ID, and SetChanged sees the old ID before the
      // field changes.
      set {
        long objID = MelvoRa.Gemini.Contexts.GetObjectID ( value);
        SetChanged ( MemberSchema.Request, m_refRequest, objID);
        m_refRequest = objID;
      }
    }

    public long Request_RefID
    {
      get { return m_refRequest; }
      set {
        SetChanged ( MemberSchema.Request, m_refRequest, value);
        m_refRequest = value;
      }
    }

    public TC.DepObject SpecialDependencies
    {
      get { return MelvoRa.Gemini.Contexts.GetInstance<TC.DepObject> ( DBContext,
                 m_refSpecialDependencies); }
      set {
        long objID = MelvoRa.Gemini.Contexts.GetObjectID ( value);
        SetChanged ( MemberSchema.SpecialDependencies, m_refSpecialDependencies, objID);
        m_refSpecialDependencies = objID;
      }
    }

    /// <summary>
    /// Goes through the same element as SpecialDependencies, so both paths record the change
    /// identically.
    /// </summary>
    public long SpecialDependencies_RefID
    {
      get { return m_refSpecialDependencies; }
      set {
        SetChanged ( MemberSchema.SpecialDependencies, m_refSpecialDependencies, value);
        m_refSpecialDependencies = value;
      }
    }
    #endregion

    #region Konstruktoren
    #region DepLoadItem - Konstruktor
    public DepLoadItem()
    {
      m_wstrSchemaClassName = "";
      m_wstrSelector = "";
      m_refRequest = 0;
      m_refSpecialDependencies = 0;
    }
    #endregion

    #region DepLoadItem - Kopierkonstruktor
    /// <summary>
    /// Copies only the two strings; both reference IDs keep their default 0, so the clone does not
    /// carry the source's request or dependency IDs.
    /// </summary>
    public DepLoadItem ( DepLoadItem other)
      : base ( other)
    {
      m_wstrSchemaClassName = other.m_wstrSchemaClassName;
      m_wstrSelector = other.m_wstrSelector;
    }
    #endregion
    #endregion

    #region Eigene Methoden
    #region ClassSchema - static property
    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema ( false); }
    }

    public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema ( bool ignoreInitialization)
    {
      InitSchema ( ignoreInitialization);
      return _schema;
    }
    #endregion

    #region Schema - abstract property of Basic
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      get { return _schema; }
    }
    #endregion

    #region Clone() - special override
    public new DepLoadItem Clone()
    {
      return (DepLoadItem) CloneRFL();
    }
    #endregion

    #region CloneRFL() - Methode
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new DepLoadItem ( this);
    }
    #endregion

    #region CreateRFL - eigene static CreateRFL
    /// <summary>
    /// Factory given to the schema for creating blank DepLoadItem instances.
    /// </summary>
    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new DepLoadItem();
    }
    #endregion
    #endregion

    /// <summary>
    /// Element slots stay null until InitSchema fills them, and DepLoadRequest reads Request from
    /// here as the key for its Items collection.
    /// </summary>
    public class MemberSchema : SellenorDBEntityTC.MemberSchema
    {
      public static MelvoRa.Gemini.SellenorRFLSchemaElement SchemaClassName { get; internal set; }
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Selector { get; internal set; }
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Request { get; internal set; }
      public static MelvoRa.Gemini.SellenorRFLSchemaElement SpecialDependencies { get; internal set; }
    }
  }
  #endregion
}
