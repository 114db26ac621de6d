/*
 * Persists a containment entry that points to one container DepObject and carries a recursion
 * count and a schema relation name. The container is stored only as an object ID in
 * m_refContainer; the Container property converts between that ID and an instance through the
 * database context, while Container_RefID exposes the raw ID. Both write the same field through
 * the same schema element, so SetChanged tracks one change whichever is used.
 */
#region PAKET
using System.Diagnostics;
#endregion

namespace TC
{
  #region DepContainment

  public class DepContainment : DepObject
  {
    #region Felder
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long              m_lngRecursions;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string            m_wstrSchemaRelationName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long              m_refContainer;
    #endregion

    #region Schema-Informationen

    private static MelvoRa.Gemini.SellenorRFLSchema              _schema;

    /// <summary>
    /// Same two-phase setup as the other entity classes: the schema object is created once and
    /// filled only by a call with ignoreInitialization false before Complete is set.
    /// </summary>
    private static void InitSchema ( bool ignoreInitialization)
    {
      if ( _schema == null)
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "dpcnt", "DepContainment", "urn:schemas:group-ag:content-classes:depcontainment", "DepContainment", typeof(DepContainment).Namespace);
      }
      if ( ! ignoreInitialization && ! _schema.Complete)
      {
        _schema.Parent = DepObject.GetRFLClassSchema ( false);
        _schema.Tags ["classkey"] = "dpcnt";
        
        MemberSchema.Recursions = _schema.AddSchemaElement ( typeof(long), "Recursions", 0);
        MemberSchema.SchemaRelationName = _schema.AddSchemaElement ( typeof(string), "SchemaRelationName", 0);

        // The relation is stored under the name Container_RefID and points at the DepObject schema
        // without initialising it; its reverse side, ObjectsToProcess, is tagged multi, so one
        // container can have many entries.
        MemberSchema.Container = _schema.AddRelationSchemaElement ( typeof(DepObject), "Container_RefID", DepObject.GetRFLClassSchema ( true), "ObjectsToProcess");
          MemberSchema.Container.Tags ["gemini::generated"] = "true";
          MemberSchema.Container.Tags ["gemini::reftype"] = "single";
          MemberSchema.Container.Tags ["gemini::reversereftype"] = "multi";

        _schema.Complete = true;
      }
    }
    #endregion

    #region Eigenschaften
    public long Recursions
    {
      get { return m_lngRecursions; }
      set { SetChanged ( MemberSchema.Recursions, m_lngRecursions, value); m_lngRecursions = value; }
    }

    public string SchemaRelationName
    {
      get { return m_wstrSchemaRelationName; }
      set { SetChanged ( MemberSchema.SchemaRelationName, m_wstrSchemaRelationName, value); m_wstrSchemaRelationName = value; }
    }

    /// <summary>
    /// The getter resolves m_refContainer in DBContext on every read; the setter turns the instance
    /// into its ID with GetObjectID and records the change before storing it.
    /// </summary>
    public TC.DepObject Container
    {
      get { return MelvoRa.Gemini.Contexts.GetInstance<TC.DepObject> ( DBContext,
                 m_refContainer); }
      set {
        long objID = MelvoRa.Gemini.Contexts.GetObjectID ( value);
        SetChanged ( MemberSchema.Container, m_refContainer, objID);
        m_refContainer = objID;
      }
    }

    /// <summary>
    /// Writes the same field and element as Container, so a caller holding only an ID can relink
    /// without loading the object.
    /// </summary>
    public long Container_RefID
    {
      get { return m_refContainer; }
      set {
        SetChanged ( MemberSchema.Container, m_refContainer, value);
        m_refContainer = value;
      }
    }
    #endregion

    #region Konstruktoren
    #region DepContainment - Konstruktor
    /// <summary>
    /// The container ID starts at 0 and the relation name as empty text.
    /// </summary>
    public DepContainment()
    {
      m_lngRecursions = 0;
      m_wstrSchemaRelationName = "";
      m_refContainer = 0;
    }
    #endregion

    #region DepContainment - Kopierkonstruktor
    /// <summary>
    /// Only the two scalar fields are copied; m_refContainer keeps its default 0 rather than the
    /// source's ID.
    /// </summary>
    public DepContainment ( DepContainment other)
      : base ( other)
    {
      m_lngRecursions = other.m_lngRecursions;
      m_wstrSchemaRelationName = other.m_wstrSchemaRelationName;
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
    public new DepContainment Clone()
    {
      return (DepContainment) CloneRFL();
    }
    #endregion

    #region CloneRFL() - Methode
    /// <summary>
    /// Used by Clone; builds the copy through the copy constructor above.
    /// </summary>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new DepContainment ( this);
    }
    #endregion

    #region CreateRFL - eigene static CreateRFL
    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new DepContainment();
    }
    #endregion
    #endregion

    public class MemberSchema : DepObject.MemberSchema
    {
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Recursions { get; internal set; }
      public static MelvoRa.Gemini.SellenorRFLSchemaElement SchemaRelationName { get; internal set; }
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Container { get; internal set; }
    }
  }
  #endregion
}
