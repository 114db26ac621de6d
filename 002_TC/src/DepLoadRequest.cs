/*
 * Persists a load request that holds two collections, global DepObject dependencies and
 * DepLoadItem entries, and has no columns of its own. Neither collection is stored here: each
 * getter asks the database context for instances whose Request reference equals this ObjectID, and
 * each setter or Add and Remove helper passes a collection to MaintainInstances with a Set, Add or
 * Remove mode. Both relations are tagged as containment, multi-valued on this side and
 * single-valued on the item side.
 */
#region PAKET

using System;
#endregion

namespace TC
{
  #region DepLoadRequest

  public class DepLoadRequest : SellenorDBEntityTC
  {
    #region Felder
    #endregion

    #region Schema-Informationen

    private static MelvoRa.Gemini.SellenorRFLSchema              _schema;

    /// <summary>
    /// The item schemas are fetched with ignoreInitialization true, so building this schema never
    /// starts filling DepObject or DepLoadItem; DepLoadItem fetches this schema the same way.
    /// </summary>
    private static void InitSchema ( bool ignoreInitialization)
    {
      if ( _schema == null)
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "dplrq", "DepLoadRequest", "urn:schemas:group-ag:content-classes:deploadrequest", "DepLoadRequest", typeof(DepLoadRequest).Namespace);
      }
      if ( ! ignoreInitialization && ! _schema.Complete)
      {
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema ( false);
        _schema.Tags ["classkey"] = "dplrq";

        // AddPureRelationElement adds no storage to this class; the relation is resolved through
        // the Request element on the DepObject side, named here as the opposite reference.
        MemberSchema.GlobalDependencies = _schema.AddPureRelationElement ( "GlobalDependencies", DepObject.GetRFLClassSchema ( true), "Request", String.Empty);
          MemberSchema.GlobalDependencies.Tags ["oppositereferencename"] = "Request";
          MemberSchema.GlobalDependencies.Tags ["gemini::containment"] = "true";
          MemberSchema.GlobalDependencies.Tags ["gemini::reftype"] = "multi";
          MemberSchema.GlobalDependencies.Tags ["gemini::reversereftype"] = "single";
        MemberSchema.Items = _schema.AddPureRelationElement ( "Items", DepLoadItem.GetRFLClassSchema ( true), "Request", String.Empty);
          MemberSchema.Items.Tags ["oppositereferencename"] = "Request";
          MemberSchema.Items.Tags ["gemini::containment"] = "true";
          MemberSchema.Items.Tags ["gemini::reftype"] = "multi";
          MemberSchema.Items.Tags ["gemini::reversereftype"] = "single";

        _schema.Complete = true;
      }
    }
    #endregion

    #region Eigenschaften
    /// <summary>
    /// Nothing is cached: every read goes back to the context with DepObject's Request element and
    /// this ObjectID.
    /// </summary>
    public MelvoRa.Gemini.SellenorDBCollection<DepObject> GlobalDependencies
    {
      get { return MelvoRa.Gemini.Contexts.GetInstances<DepObject> ( DBContext, DepObject.MemberSchema.Request,
        ObjectID); }
      // Assigning a collection hands it to MaintainInstances in Set mode, unlike the Add and
      // Remove helpers, which pass theirs.
      set { MelvoRa.Gemini.Contexts.MaintainInstances<DepObject> ( DBContext, value, DepObject.GetRFLClassSchema ( true), DepObject.MemberSchema.Request, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);}
    }
    /// <summary>
    /// Fetches DepObject's schema with ignoreInitialization true, as InitSchema does, and differs
    /// from the setter only in the MaintenanceMode it passes.
    /// </summary>
    public void GlobalDependenciesAdd ( MelvoRa.Gemini.SellenorDBCollection<DepObject> others)
    { MelvoRa.Gemini.Contexts.MaintainInstances<DepObject> ( DBContext, others, DepObject.GetRFLClassSchema ( true),
      DepObject.MemberSchema.Request, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
    }
    public void GlobalDependenciesRemove ( MelvoRa.Gemini.SellenorDBCollection<DepObject> others)
    { MelvoRa.Gemini.Contexts.MaintainInstances<DepObject> ( DBContext, others, DepObject.GetRFLClassSchema ( true),
      DepObject.MemberSchema.Request, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
    }

    /// <summary>
    /// Keyed on DepLoadItem.MemberSchema.Request, which DepLoadItem's InitSchema fills in, so that
    /// schema must be complete before Items is used.
    /// </summary>
    public MelvoRa.Gemini.SellenorDBCollection<DepLoadItem> Items
    {
      get { return MelvoRa.Gemini.Contexts.GetInstances<DepLoadItem> ( DBContext, DepLoadItem.MemberSchema.Request,
        ObjectID); }
      set { MelvoRa.Gemini.Contexts.MaintainInstances<DepLoadItem> ( DBContext, value, DepLoadItem.GetRFLClassSchema ( true), DepLoadItem.MemberSchema.Request, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);}
    }
    /// <summary>
    /// Add merges the given items into the relation, whereas assigning Items passes Set mode.
    /// </summary>
    public void ItemsAdd ( MelvoRa.Gemini.SellenorDBCollection<DepLoadItem> others)
    { MelvoRa.Gemini.Contexts.MaintainInstances<DepLoadItem> ( DBContext, others, DepLoadItem.GetRFLClassSchema ( true),
      DepLoadItem.MemberSchema.Request, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
    }
    public void ItemsRemove ( MelvoRa.Gemini.SellenorDBCollection<DepLoadItem> others)
    { MelvoRa.Gemini.Contexts.MaintainInstances<DepLoadItem> ( DBContext, others, DepLoadItem.GetRFLClassSchema ( true),
      DepLoadItem.MemberSchema.Request, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
    }
    #endregion

    #region Konstruktoren
    #region DepLoadRequest - Konstruktor
    /// <summary>
    /// No fields to set; everything this class adds is reached through its relations.
    /// </summary>
    public DepLoadRequest()
    {
    }
    #endregion

    #region DepLoadRequest - Kopierkonstruktor
    /// <summary>
    /// The copy holds only what the base copy constructor copies; both collections are looked up by
    /// ObjectID, not copied.
    /// </summary>
    public DepLoadRequest ( DepLoadRequest other)
      : base ( other)
    {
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
    public new DepLoadRequest Clone()
    {
      return (DepLoadRequest) CloneRFL();
    }
    #endregion

    #region CloneRFL() - Methode
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new DepLoadRequest ( this);
    }
    #endregion

    #region CreateRFL - eigene static CreateRFL
    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new DepLoadRequest();
    }
    #endregion
    #endregion

    /// <summary>
    /// Both elements are pure relations filled by InitSchema; they stay null until the full schema
    /// has been built.
    /// </summary>
    public class MemberSchema : SellenorDBEntityTC.MemberSchema
    {
      public static MelvoRa.Gemini.SellenorRFLSchemaElement GlobalDependencies { get; internal set; }
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Items { get; internal set; }
    }
  }
  #endregion
}
