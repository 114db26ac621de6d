/*
 * Holds no data of its own. Its two links to a LocationSummary are stored on the LocationSummary
 * side, in that class's WhitelistSummary and BlacklistSummary references, and are found by
 * querying for the instance that points at this ObjectID. The setters keep each link one-to-one:
 * they clear the old LocationSummary's reference and then point the new one at this object. The
 * schema is built lazily in two stages, with the two links registered as pure relation elements.
 */
using System;

using MelvoRa.Gemini;


namespace TC{
  /// <summary>
  /// <i>Userlist (OBSOLET)</i>
  /// </summary>
  public class UserlistSummary:SummaryBase{
  /* ********************************************************************
      STATIC
     ********************************************************************
  */
	  private static SellenorRFLSchema _schema = null;

	  private static void InitSchema(bool ignoreInitialization){

      if(_schema == null){

        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "ulsu","UserlistSummary",@"urn:schemas:group-ag:content-classes:userlistsummary","UserlistSummary",typeof(UserlistSummary).Namespace);
      }

      // The block is skipped when the caller passes true or when the schema is already Complete.
      if (!ignoreInitialization && !(_schema.Complete)) {
        _schema.Parent = SummaryBase.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "ulsu";
        // Pure relation: the third argument names the owning reference on LocationSummary
        // (WhitelistSummary), which the getter below queries by this object's ID.
        MemberSchema.LocationSummary = _schema.AddPureRelationElement("LocationSummary",TC.LocationSummary.GetRFLClassSchema(true), "WhitelistSummary", String.Empty);
        MemberSchema.LocationSummary.Tags["gemini::reftype"] = "single";
        MemberSchema.LocationSummary.Tags["gemini::reversereftype"] = "single";
        MemberSchema.LocationSummaryBlack = _schema.AddPureRelationElement("LocationSummaryBlack",TC.LocationSummary.GetRFLClassSchema(true), "BlacklistSummary", String.Empty);
        MemberSchema.LocationSummaryBlack.Tags["gemini::reftype"] = "single";
        MemberSchema.LocationSummaryBlack.Tags["gemini::reversereftype"] = "single";

        _schema.Complete = true;
      }
	  }


    public LocationSummary LocationSummary{
      get{

        // Searches DBContext for the LocationSummary whose WhitelistSummary element holds this
        // ObjectID.
        return Contexts.GetInstanceFrom<LocationSummary>(DBContext, TC.LocationSummary.MemberSchema.WhitelistSummary, this.ObjectID);
      }

      set{

        // Example: if A is linked and value is B, A.WhitelistSummary becomes null and
        // B.WhitelistSummary becomes this. With value null, only A is cleared. With value A,
        // nothing is cleared and A is set again.
        LocationSummary lsu = this.LocationSummary;
        if(lsu != value && lsu != null){
          lsu.WhitelistSummary = null;
        }

        if(value != null){
          value.WhitelistSummary = this;
        }
      }
    }


    public LocationSummary LocationSummaryBlack{
      get{

        // Same lookup as LocationSummary, but through the BlacklistSummary element.
        return Contexts.GetInstanceFrom<LocationSummary>(DBContext, TC.LocationSummary.MemberSchema.BlacklistSummary, this.ObjectID);
      }

      set{

        // Same steps as the LocationSummary setter, applied to the BlacklistSummary reference.
        LocationSummary lsu = LocationSummaryBlack;
        if(lsu != value && lsu != null){
          lsu.BlacklistSummary = null;
        }

        if(value != null){
          value.BlacklistSummary = this;
        }
      }
    }


  /* ********************************************************************
      INITIALIZATION
     ********************************************************************
  */
    public UserlistSummary(){
    }


    /// <summary>
    /// Nothing is copied beyond the base, since both links live on LocationSummary objects.
    /// </summary>
    public UserlistSummary(UserlistSummary other) : base(other){
    }


    public static new SellenorRFLSchema ClassSchema{
      get{
        return GetRFLClassSchema(false);
      }
    }


    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization){

      InitSchema(ignoreInitialization);
      return _schema;
    }


    public override SellenorRFLSchema Schema{
      get{
        return _schema;
      }
    }


    public new UserlistSummary Clone(){

      return (UserlistSummary)CloneRFL();
    }


    public override SellenorReflection CloneRFL(){

      return new UserlistSummary(this);
    }


    private static SellenorReflection CreateRFL(){

      return new UserlistSummary();
    }


  /* ********************************************************************
      MEMBER SCHEMA
     ********************************************************************
  */
    public new class MemberSchema : SummaryBase.MemberSchema  {
      /// <summary>
      /// Set only inside InitSchema, so this is null until the schema is complete.
      /// </summary>
      public static SellenorRFLSchemaElement LocationSummary{
        get;
        internal set;
      }


      public static SellenorRFLSchemaElement LocationSummaryBlack{
        get;
        internal set;
      }
    }
  }
}
