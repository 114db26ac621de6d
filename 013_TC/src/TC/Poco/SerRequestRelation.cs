/*
 * Carries a TC.SerRequestRelation entity's values as a JSON object and writes them back.
 * FillAutomatically copies the four scalar values unless their Gemini2Poco flags are set, and
 * ExportToGeminiObject copies them back unless their Poco2Gemini flags are set or the value is
 * null. The Request relation travels either embedded as a CfgManip_Request or as a
 * CfgManip_Request.ReferenceObject. The form depends on whether the handling dictionary maps the
 * Request member to a non-null or a null ImportInfo, and protection and referenced-object export
 * apply the same null-or-not test.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

using Newtonsoft.Json;

namespace TC.Poco
{
  public class SerRequestRelation : SellenorDBEntityTC
  {
    /// <summary>
    /// Null members are left out of the JSON, and ExportToGeminiObject skips null members, so a
    /// null here leaves the entity's current value unchanged on export.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string SchemaName = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? SerializedObjectId = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string RelationAttrName = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? TargetObjectId = null;

    /// <summary>
    /// FillAutomatically sets at most one of Request and Request_Ref per call: the embedded object
    /// when the import entry is non-null, and the reference when it is null.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public CfgManip_Request Request = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public CfgManip_Request.ReferenceObject Request_Ref = null;

    /// <summary>
    /// Throws InvalidCastException if e is not a TC.SerRequestRelation. The base fill runs first,
    /// then the scalars, then the Request relation.
    /// </summary>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      TC.SerRequestRelation entity = (TC.SerRequestRelation)e;

      base.FillAutomatically(entity, noid);

      // The ignore flags default to false, so each scalar is copied unless
      // DeactivateAllGemini2Poco or a derived class set its flag first.
      if (!SchemaName_Gemini2Poco_Ignore)
      {
        SchemaName = entity.SchemaName;
      }

      if (!SerializedObjectId_Gemini2Poco_Ignore)
      {
        SerializedObjectId = entity.SerializedObjectId;
      }

      if (!RelationAttrName_Gemini2Poco_Ignore)
      {
        RelationAttrName = entity.RelationAttrName;
      }

      if (!TargetObjectId_Gemini2Poco_Ignore)
      {
        TargetObjectId = entity.TargetObjectId;
      }

      // If ImportReferenceHandling has no Request key, or the child is null, both Request and
      // Request_Ref keep their previous values.
      if (ImportReferenceHandling.ContainsKey(TC.SerRequestRelation.MemberSchema.@Request))
      {
        TC.CfgManip_Request child = ((TC.SerRequestRelation)entity).Request;

        if (child != null)
        {
          ImportInfo import_info = ImportReferenceHandling[TC.SerRequestRelation.MemberSchema.@Request];
          // A null ImportInfo imports the relation as a reference only; a non-null one embeds a
          // full copy of the child, passing noid and the info down.
          if (import_info == null)
          {
            Request_Ref = new CfgManip_Request.ReferenceObject();
            Request_Ref.Fill(child);
          }
          else
          {
            Request = new CfgManip_Request();
            Request.FillEmbedded(child, noid, import_info);
          }
        }
      }
    }

    /// <summary>
    /// Only an embedded Request is protected, never Request_Ref. An import entry for Request takes
    /// precedence: if it exists but is null, the export entry is not consulted. With Import mapping
    /// Request to null and Export mapping it to an ImportInfo, nothing is protected.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
      if (ImportReferenceHandling.ContainsKey(TC.SerRequestRelation.MemberSchema.@Request))
      {
        if (ImportReferenceHandling[TC.SerRequestRelation.MemberSchema.@Request] != null)
        {
          if (Request != null) Request.Protect(dataProtector);
        }
      }
      else
      {
        if (ExportReferenceHandling.ContainsKey(TC.SerRequestRelation.MemberSchema.@Request))
        {
          if (ExportReferenceHandling[TC.SerRequestRelation.MemberSchema.@Request] != null)
          {
            if (Request != null) Request.Protect(dataProtector);
          }
        }
      }
    }

    /// <summary>
    /// Uses the same key and null tests as ProtectAutomatically, so the same configurations that
    /// protect Request also unprotect it.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      if (ImportReferenceHandling.ContainsKey(TC.SerRequestRelation.MemberSchema.@Request))
      {
        if (ImportReferenceHandling[TC.SerRequestRelation.MemberSchema.@Request] != null)
        {
          if (Request != null) Request.Unprotect(dataProtector);
        }
      }
      else
      {
        if (ExportReferenceHandling.ContainsKey(TC.SerRequestRelation.MemberSchema.@Request))
        {
          if (ExportReferenceHandling[TC.SerRequestRelation.MemberSchema.@Request] != null)
          {
            if (Request != null) Request.Unprotect(dataProtector);
          }
        }
      }
    }

    [JsonIgnore]
    protected bool SchemaName_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool SerializedObjectId_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool RelationAttrName_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool TargetObjectId_Gemini2Poco_Ignore { get; set; }

    /// <summary>
    /// After this call FillAutomatically copies none of the four scalars; the Request relation
    /// still depends only on ImportReferenceHandling.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      this.SchemaName_Gemini2Poco_Ignore = true;

      this.SerializedObjectId_Gemini2Poco_Ignore = true;

      this.RelationAttrName_Gemini2Poco_Ignore = true;

      this.TargetObjectId_Gemini2Poco_Ignore = true;
    }

    [JsonIgnore]
    protected bool SchemaName_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool SerializedObjectId_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool RelationAttrName_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool TargetObjectId_Poco2Gemini_Ignore { get; set; }

    protected void DeactivateAllPoco2Gemini()
    {
      this.SchemaName_Poco2Gemini_Ignore = true;

      this.SerializedObjectId_Poco2Gemini_Ignore = true;

      this.RelationAttrName_Poco2Gemini_Ignore = true;

      this.TargetObjectId_Poco2Gemini_Ignore = true;
    }

    /// <summary>
    /// Null members are skipped rather than written, so this cannot clear a value on the entity:
    /// with RelationAttrName null, the entity keeps its existing RelationAttrName. The Request
    /// relation is written by ExportReferencedObjects, not here.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      TC.SerRequestRelation entity_ = (TC.SerRequestRelation)entity;

      base.ExportToGeminiObject(entity_);

      if (!SchemaName_Poco2Gemini_Ignore && (SchemaName != null))
      {
        entity_.SchemaName = SchemaName;
      }

      if (!SerializedObjectId_Poco2Gemini_Ignore && (SerializedObjectId != null))
      {
        entity_.SerializedObjectId = (long)SerializedObjectId;
      }

      if (!RelationAttrName_Poco2Gemini_Ignore && (RelationAttrName != null))
      {
        entity_.RelationAttrName = RelationAttrName;
      }

      if (!TargetObjectId_Poco2Gemini_Ignore && (TargetObjectId != null))
      {
        entity_.TargetObjectId = (long)TargetObjectId;
      }
    }

    /// <summary>
    /// Acts only when ExportReferenceHandling has a Request key. A non-null entry stores the
    /// embedded Request through SetSingleObject, passing IsCreating(entity_), and a null entry
    /// links Request_Ref through SetSingleReference. Each branch records a change-log entry before
    /// the write and does nothing when its object is null.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      TC.SerRequestRelation entity_ = (TC.SerRequestRelation)entity;

      base.ExportReferencedObjects(ctx, entity_);

      if (ExportReferenceHandling.ContainsKey(TC.SerRequestRelation.MemberSchema.@Request))
      {
        if (ExportReferenceHandling[TC.SerRequestRelation.MemberSchema.@Request] != null)
        {
          if (Request != null)
          {
            Services.SetChangeLogObject(this, TC.SerRequestRelation.MemberSchema.@Request, Request, ExportReferenceHandling[TC.SerRequestRelation.MemberSchema.@Request].LogAsReference);

            Services.SetSingleObject<CfgManip_Request, TC.CfgManip_Request>(ctx,
                                                                            Request,
                                                                            entity_,
                                                                            TC.SerRequestRelation.MemberSchema.@Request,
                                                                            this.IsCreating(entity_),
                                                                            ExportReferenceHandling[TC.SerRequestRelation.MemberSchema.@Request]);
          }
        }
        else
        {
          if (Request_Ref != null)
          {
            Services.SetChangeLogReference(this, TC.SerRequestRelation.MemberSchema.@Request, Request_Ref);

            Services.SetSingleReference<CfgManip_Request.ReferenceObject, TC.CfgManip_Request>(ctx,
                                                                                                Request_Ref,
                                                                                                entity_,
                                                                                                TC.SerRequestRelation.MemberSchema.@Request);
          }
        }
      }
    }

    /// <summary>
    /// Adds only the cast, which throws InvalidCastException for an entity that is not a
    /// TC.SerRequestRelation before the base fill runs.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
    {
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        TC.SerRequestRelation entity = (TC.SerRequestRelation)e;

        base.FillAutomatically(entity);
      }
    }
  }
}
