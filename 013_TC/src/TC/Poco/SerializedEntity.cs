/*
 * Carries a TC.SerializedEntity as one flat JSON object that holds the members of all its
 * variants. SerRequestEntity contributes What, Selector and Request, SerFailedEntity contributes
 * Reason, Status and Response, and SerSuccessfulEntity contributes Response. FillAutomatically,
 * ExportToGeminiObject and ExportReferencedObjects test the entity's runtime type with is and
 * touch only that variant's members, while SchemaName, SerializedObjectId and XmlData are copied
 * for every entity. Each relation travels embedded or as a reference object, depending on whether
 * its handling entry is non-null or null. ProtectAutomatically and UnprotectAutomatically test
 * only the handling keys, not the runtime type.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

using Newtonsoft.Json;

namespace TC.Poco
{
  public class SerializedEntity : SellenorDBEntityTC
  {
    /// <summary>
    /// Shared by the SerSuccessfulEntity and SerFailedEntity variants, which each map their own
    /// Response member onto this field and Response_Ref.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public CfgManip_Response Response = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public CfgManip_Response.ReferenceObject Response_Ref = null;

    /// <summary>
    /// Filled from and written to a SerRequestEntity only. It is nullable, so an unset value is
    /// omitted from the JSON and skipped on export.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? What = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string Selector = null;

    /// <summary>
    /// Only a SerRequestEntity fills or exports this field and Request_Ref, and a single fill sets
    /// at most one of the two.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public CfgManip_Request Request = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public CfgManip_Request.ReferenceObject Request_Ref = null;

    /// <summary>
    /// Reason and Status are read from and written to a SerFailedEntity only.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string Reason = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Status = null;

    /// <summary>
    /// SchemaName, SerializedObjectId and XmlData are common to every variant. FillAutomatically
    /// copies them last, after the variant members.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string SchemaName = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? SerializedObjectId = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string XmlData = null;

    /// <summary>
    /// Throws InvalidCastException if e is not a TC.SerializedEntity. After the base fill it runs
    /// one block per variant test, and an entity matching none of them gets only the three common
    /// scalars.
    /// </summary>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      TC.SerializedEntity entity = (TC.SerializedEntity)e;

      base.FillAutomatically(entity, noid);

      // Both the type test and the key must hold: a SerSuccessfulEntity whose Response key is
      // absent from ImportReferenceHandling leaves Response and Response_Ref untouched.
      if (entity is SerSuccessfulEntity && ImportReferenceHandling.ContainsKey(SerSuccessfulEntity.MemberSchema.@Response))
      {
        TC.CfgManip_Response child = ((SerSuccessfulEntity)entity).Response;

        if (child != null)
        {
          ImportInfo import_info = ImportReferenceHandling[SerSuccessfulEntity.MemberSchema.@Response];
          // A null ImportInfo imports only a reference; a non-null one embeds a full copy, passing
          // noid and the info to FillEmbedded.
          if (import_info == null)
          {
            Response_Ref = new CfgManip_Response.ReferenceObject();
            Response_Ref.Fill(child);
          }
          else
          {
            Response = new CfgManip_Response();
            Response.FillEmbedded(child, noid, import_info);
          }
        }
      }

      // What and Selector respect their Gemini2Poco flags, but the Request relation is controlled
      // only by its key in ImportReferenceHandling.
      if (entity is SerRequestEntity)
      {
        if (!What_Gemini2Poco_Ignore)
        {
          What = ((SerRequestEntity)entity).What;
        }

        if (!Selector_Gemini2Poco_Ignore)
        {
          Selector = ((SerRequestEntity)entity).Selector;
        }

        if (ImportReferenceHandling.ContainsKey(SerRequestEntity.MemberSchema.@Request))
        {
          TC.CfgManip_Request child = ((SerRequestEntity)entity).Request;

          if (child != null)
          {
            ImportInfo import_info = ImportReferenceHandling[SerRequestEntity.MemberSchema.@Request];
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

      // The failed variant fills the same Response and Response_Ref fields as the successful one,
      // keyed by its own SerFailedEntity Response member.
      if (entity is SerFailedEntity)
      {
        if (!Reason_Gemini2Poco_Ignore)
        {
          Reason = ((SerFailedEntity)entity).Reason;
        }

        if (!Status_Gemini2Poco_Ignore)
        {
          Status = ((SerFailedEntity)entity).Status;
        }

        if (ImportReferenceHandling.ContainsKey(SerFailedEntity.MemberSchema.@Response))
        {
          TC.CfgManip_Response child = ((SerFailedEntity)entity).Response;

          if (child != null)
          {
            ImportInfo import_info = ImportReferenceHandling[SerFailedEntity.MemberSchema.@Response];
            if (import_info == null)
            {
              Response_Ref = new CfgManip_Response.ReferenceObject();
              Response_Ref.Fill(child);
            }
            else
            {
              Response = new CfgManip_Response();
              Response.FillEmbedded(child, noid, import_info);
            }
          }
        }
      }

      // These three copies run for every entity, whatever its variant.
      if (!SchemaName_Gemini2Poco_Ignore)
      {
        SchemaName = entity.SchemaName;
      }

      if (!SerializedObjectId_Gemini2Poco_Ignore)
      {
        SerializedObjectId = entity.SerializedObjectId;
      }

      if (!XmlData_Gemini2Poco_Ignore)
      {
        XmlData = entity.XmlData;
      }
    }

    /// <summary>
    /// Protects only embedded objects, never the reference objects. Each of the three member keys
    /// is checked on its own, without looking at the runtime type. For each key an import entry
    /// takes precedence, and when it exists but is null the export entry is not consulted. The
    /// SerSuccessfulEntity and SerFailedEntity keys both lead to the same Response field.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
      if (ImportReferenceHandling.ContainsKey(SerSuccessfulEntity.MemberSchema.@Response))
      {
        if (ImportReferenceHandling[SerSuccessfulEntity.MemberSchema.@Response] != null)
        {
          if (Response != null) Response.Protect(dataProtector);
        }
      }
      else
      {
        if (ExportReferenceHandling.ContainsKey(SerSuccessfulEntity.MemberSchema.@Response))
        {
          if (ExportReferenceHandling[SerSuccessfulEntity.MemberSchema.@Response] != null)
          {
            if (Response != null) Response.Protect(dataProtector);
          }
        }
      }

      if (ImportReferenceHandling.ContainsKey(SerRequestEntity.MemberSchema.@Request))
      {
        if (ImportReferenceHandling[SerRequestEntity.MemberSchema.@Request] != null)
        {
          if (Request != null) Request.Protect(dataProtector);
        }
      }
      else
      {
        if (ExportReferenceHandling.ContainsKey(SerRequestEntity.MemberSchema.@Request))
        {
          if (ExportReferenceHandling[SerRequestEntity.MemberSchema.@Request] != null)
          {
            if (Request != null) Request.Protect(dataProtector);
          }
        }
      }

      if (ImportReferenceHandling.ContainsKey(SerFailedEntity.MemberSchema.@Response))
      {
        if (ImportReferenceHandling[SerFailedEntity.MemberSchema.@Response] != null)
        {
          if (Response != null) Response.Protect(dataProtector);
        }
      }
      else
      {
        if (ExportReferenceHandling.ContainsKey(SerFailedEntity.MemberSchema.@Response))
        {
          if (ExportReferenceHandling[SerFailedEntity.MemberSchema.@Response] != null)
          {
            if (Response != null) Response.Protect(dataProtector);
          }
        }
      }
    }

    /// <summary>
    /// Mirrors ProtectAutomatically key by key, with the same precedence and null tests, so the
    /// configurations that protected a member also unprotect it.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      if (ImportReferenceHandling.ContainsKey(SerSuccessfulEntity.MemberSchema.@Response))
      {
        if (ImportReferenceHandling[SerSuccessfulEntity.MemberSchema.@Response] != null)
        {
          if (Response != null) Response.Unprotect(dataProtector);
        }
      }
      else
      {
        if (ExportReferenceHandling.ContainsKey(SerSuccessfulEntity.MemberSchema.@Response))
        {
          if (ExportReferenceHandling[SerSuccessfulEntity.MemberSchema.@Response] != null)
          {
            if (Response != null) Response.Unprotect(dataProtector);
          }
        }
      }

      if (ImportReferenceHandling.ContainsKey(SerRequestEntity.MemberSchema.@Request))
      {
        if (ImportReferenceHandling[SerRequestEntity.MemberSchema.@Request] != null)
        {
          if (Request != null) Request.Unprotect(dataProtector);
        }
      }
      else
      {
        if (ExportReferenceHandling.ContainsKey(SerRequestEntity.MemberSchema.@Request))
        {
          if (ExportReferenceHandling[SerRequestEntity.MemberSchema.@Request] != null)
          {
            if (Request != null) Request.Unprotect(dataProtector);
          }
        }
      }

      if (ImportReferenceHandling.ContainsKey(SerFailedEntity.MemberSchema.@Response))
      {
        if (ImportReferenceHandling[SerFailedEntity.MemberSchema.@Response] != null)
        {
          if (Response != null) Response.Unprotect(dataProtector);
        }
      }
      else
      {
        if (ExportReferenceHandling.ContainsKey(SerFailedEntity.MemberSchema.@Response))
        {
          if (ExportReferenceHandling[SerFailedEntity.MemberSchema.@Response] != null)
          {
            if (Response != null) Response.Unprotect(dataProtector);
          }
        }
      }
    }

    /// <summary>
    /// All ignore flags default to false, so every member is copied until its flag is set,
    /// individually or through DeactivateAllGemini2Poco.
    /// </summary>
    [JsonIgnore]
    protected bool What_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool Selector_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool Reason_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool Status_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool SchemaName_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool SerializedObjectId_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool XmlData_Gemini2Poco_Ignore { get; set; }

    /// <summary>
    /// Sets all seven Gemini2Poco flags; relation import still depends only on
    /// ImportReferenceHandling.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      this.What_Gemini2Poco_Ignore = true;

      this.Selector_Gemini2Poco_Ignore = true;

      this.Reason_Gemini2Poco_Ignore = true;

      this.Status_Gemini2Poco_Ignore = true;

      this.SchemaName_Gemini2Poco_Ignore = true;

      this.SerializedObjectId_Gemini2Poco_Ignore = true;

      this.XmlData_Gemini2Poco_Ignore = true;
    }

    [JsonIgnore]
    protected bool What_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool Selector_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool Reason_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool Status_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool SchemaName_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool SerializedObjectId_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool XmlData_Poco2Gemini_Ignore { get; set; }

    /// <summary>
    /// Sets all seven Poco2Gemini flags, after which ExportToGeminiObject writes only what the base
    /// export writes.
    /// </summary>
    protected void DeactivateAllPoco2Gemini()
    {
      this.What_Poco2Gemini_Ignore = true;

      this.Selector_Poco2Gemini_Ignore = true;

      this.Reason_Poco2Gemini_Ignore = true;

      this.Status_Poco2Gemini_Ignore = true;

      this.SchemaName_Poco2Gemini_Ignore = true;

      this.SerializedObjectId_Poco2Gemini_Ignore = true;

      this.XmlData_Poco2Gemini_Ignore = true;
    }

    /// <summary>
    /// Throws InvalidCastException if entity is not a TC.SerializedEntity. Writes scalars only,
    /// skipping each one when its Poco2Gemini flag is set or it is null, so a null here leaves the
    /// entity's value in place. Request and Response are written by ExportReferencedObjects.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      TC.SerializedEntity entity_ = (TC.SerializedEntity)entity;

      base.ExportToGeminiObject(entity_);

      // What and Selector reach only a SerRequestEntity; for any other entity they are ignored
      // even if set.
      if (entity_ is SerRequestEntity)
      {
        if (!What_Poco2Gemini_Ignore && (What != null))
        {
          ((SerRequestEntity)entity_).What = (long)What;
        }

        if (!Selector_Poco2Gemini_Ignore && (Selector != null))
        {
          ((SerRequestEntity)entity_).Selector = Selector;
        }
      }

      // Likewise, Reason and Status reach only a SerFailedEntity; Status is cast to long after its
      // null check.
      if (entity_ is SerFailedEntity)
      {
        if (!Reason_Poco2Gemini_Ignore && (Reason != null))
        {
          ((SerFailedEntity)entity_).Reason = Reason;
        }

        if (!Status_Poco2Gemini_Ignore && (Status != null))
        {
          ((SerFailedEntity)entity_).Status = (long)Status;
        }
      }

      // The common scalars are written for every entity.
      if (!SchemaName_Poco2Gemini_Ignore && (SchemaName != null))
      {
        entity_.SchemaName = SchemaName;
      }

      if (!SerializedObjectId_Poco2Gemini_Ignore && (SerializedObjectId != null))
      {
        entity_.SerializedObjectId = (long)SerializedObjectId;
      }

      if (!XmlData_Poco2Gemini_Ignore && (XmlData != null))
      {
        entity_.XmlData = XmlData;
      }
    }

    /// <summary>
    /// For each variant the entity matches, acts only when ExportReferenceHandling has that
    /// variant's relation key. A non-null entry stores the embedded object via SetSingleObject, a
    /// null entry links the reference object via SetSingleReference, and an absent key writes
    /// nothing.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      TC.SerializedEntity entity_ = (TC.SerializedEntity)entity;

      base.ExportReferencedObjects(ctx, entity_);

      if (entity_ is SerSuccessfulEntity)
      {
        if (ExportReferenceHandling.ContainsKey(SerSuccessfulEntity.MemberSchema.@Response))
        {
          if (ExportReferenceHandling[SerSuccessfulEntity.MemberSchema.@Response] != null)
          {
            // The change-log entry, with the entry's LogAsReference value, is recorded before
            // SetSingleObject stores the object together with IsCreating(entity_) and the handling
            // entry.
            if (Response != null)
            {
              Services.SetChangeLogObject(this, SerSuccessfulEntity.MemberSchema.@Response, Response, ExportReferenceHandling[SerSuccessfulEntity.MemberSchema.@Response].LogAsReference);

              Services.SetSingleObject<CfgManip_Response, TC.CfgManip_Response>(ctx,
                                                                                Response,
                                                                                ((SerSuccessfulEntity)entity_),
                                                                                SerSuccessfulEntity.MemberSchema.@Response,
                                                                                this.IsCreating(entity_),
                                                                                ExportReferenceHandling[SerSuccessfulEntity.MemberSchema.@Response]);
            }
          }
          else
          {
            // The reference branch passes no IsCreating value, and a null Response_Ref skips both
            // the log entry and the link.
            if (Response_Ref != null)
            {
              Services.SetChangeLogReference(this, SerSuccessfulEntity.MemberSchema.@Response, Response_Ref);

              Services.SetSingleReference<CfgManip_Response.ReferenceObject, TC.CfgManip_Response>(ctx,
                                                                                                    Response_Ref,
                                                                                                    ((SerSuccessfulEntity)entity_),
                                                                                                    SerSuccessfulEntity.MemberSchema.@Response);
            }
          }
        }
      }

      // The Request block runs independently of the Response blocks, so an entity that matches
      // several type tests gets each matching relation written.
      if (entity_ is SerRequestEntity)
      {
        if (ExportReferenceHandling.ContainsKey(SerRequestEntity.MemberSchema.@Request))
        {
          if (ExportReferenceHandling[SerRequestEntity.MemberSchema.@Request] != null)
          {
            if (Request != null)
            {
              Services.SetChangeLogObject(this, SerRequestEntity.MemberSchema.@Request, Request, ExportReferenceHandling[SerRequestEntity.MemberSchema.@Request].LogAsReference);

              Services.SetSingleObject<CfgManip_Request, TC.CfgManip_Request>(ctx,
                                                                              Request,
                                                                              ((SerRequestEntity)entity_),
                                                                              SerRequestEntity.MemberSchema.@Request,
                                                                              this.IsCreating(entity_),
                                                                              ExportReferenceHandling[SerRequestEntity.MemberSchema.@Request]);
            }
          }
          else
          {
            if (Request_Ref != null)
            {
              Services.SetChangeLogReference(this, SerRequestEntity.MemberSchema.@Request, Request_Ref);

              Services.SetSingleReference<CfgManip_Request.ReferenceObject, TC.CfgManip_Request>(ctx,
                                                                                                  Request_Ref,
                                                                                                  ((SerRequestEntity)entity_),
                                                                                                  SerRequestEntity.MemberSchema.@Request);
            }
          }
        }
      }

      // Writes from the same Response and Response_Ref fields as the successful variant, under the
      // SerFailedEntity Response key.
      if (entity_ is SerFailedEntity)
      {
        if (ExportReferenceHandling.ContainsKey(SerFailedEntity.MemberSchema.@Response))
        {
          if (ExportReferenceHandling[SerFailedEntity.MemberSchema.@Response] != null)
          {
            if (Response != null)
            {
              Services.SetChangeLogObject(this, SerFailedEntity.MemberSchema.@Response, Response, ExportReferenceHandling[SerFailedEntity.MemberSchema.@Response].LogAsReference);

              Services.SetSingleObject<CfgManip_Response, TC.CfgManip_Response>(ctx,
                                                                                Response,
                                                                                ((SerFailedEntity)entity_),
                                                                                SerFailedEntity.MemberSchema.@Response,
                                                                                this.IsCreating(entity_),
                                                                                ExportReferenceHandling[SerFailedEntity.MemberSchema.@Response]);
            }
          }
          else
          {
            if (Response_Ref != null)
            {
              Services.SetChangeLogReference(this, SerFailedEntity.MemberSchema.@Response, Response_Ref);

              Services.SetSingleReference<CfgManip_Response.ReferenceObject, TC.CfgManip_Response>(ctx,
                                                                                                   Response_Ref,
                                                                                                   ((SerFailedEntity)entity_),
                                                                                                   SerFailedEntity.MemberSchema.@Response);
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds only the cast, which throws InvalidCastException for an entity that is not a
    /// TC.SerializedEntity before the base fill runs.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
    {
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        TC.SerializedEntity entity = (TC.SerializedEntity)e;

        base.FillAutomatically(entity);
      }
    }
  }
}
