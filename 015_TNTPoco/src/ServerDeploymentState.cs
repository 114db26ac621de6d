/*
 * Copies a tenant-scoped deployment-state record in both directions between the stored entity
 * TNT.ServerDeploymentState and this JSON-serializable object, including its Server and Tenant
 * links. FillAutomatically reads the scalar fields, skipping any whose Gemini2Poco flag is set,
 * and then checks ImportReferenceHandling for each link: a key with a null value gives only a
 * reference object, and a non-null value gives a fully embedded copy. ExportToGeminiObject writes
 * the scalars back, and ExportReferencedObjects uses ExportReferenceHandling in the same way to
 * set either an embedded object or a reference on the entity. Protect and Unprotect reach only the
 * embedded Server and Tenant objects. Every override calls its base method first.
 */
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini;
using System;
using Newtonsoft.Json;

namespace TNT.Poco
{
  public class ServerDeploymentState : SellenorDBEntityTenant
  {
    /// <summary>
    /// Current state
    /// </summary>
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public long?  State;

    /// <summary>
    /// Last deployment
    /// </summary>
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public DateTime?  LastDeployment;
    /// <summary>
    /// Reason Of Failed
    /// </summary>
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public string  FailReason;

    /// <summary>
    /// For one call of FillAutomatically, a link ends up either embedded here or as Server_Ref,
    /// never both, depending on whether the import entry is null.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Server  Server;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Server.ReferenceObject  Server_Ref;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Tenant  Tenant;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Tenant.ReferenceObject  Tenant_Ref;

    /// <summary>
    /// Adds nothing beyond the base reference fields; the cast only checks that the entity is a
    /// TNT.ServerDeploymentState.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
    {
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        TNT.ServerDeploymentState o = (TNT.ServerDeploymentState)e;

        base.FillAutomatically(o);

      }

    }

    /// <summary>
    /// noid is passed both to the base and to any embedded fill, so embedded objects follow the
    /// same identifier choice as this one.
    /// </summary>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      TNT.ServerDeploymentState o = (TNT.ServerDeploymentState)e;

      base.FillAutomatically(o, noid);

      // A set Gemini2Poco flag leaves the current value in place rather than clearing it.
      if (!State_Gemini2Poco_Ignore) State = o.State;
     // The stored time goes through ConvertSellenorDateTime, and the result is kept in a nullable
     // field.
     if (!LastDeployment_Gemini2Poco_Ignore) LastDeployment = PocoEntity.ConvertSellenorDateTime(o.LastDeployment);
     if (!FailReason_Gemini2Poco_Ignore) FailReason = o.FailReason;

       // If the key is missing or the entity has no Server, neither Server nor Server_Ref is
       // touched and both keep any earlier value.
       if (ImportReferenceHandling.ContainsKey(TNT.ServerDeploymentState.MemberSchema.Server))
        {
          var serverEntity = o.Server;
          if (serverEntity != null)
          {
            var importInfo = ImportReferenceHandling[TNT.ServerDeploymentState.MemberSchema.Server];
            // A null import entry means reference only: just the Server's reference fields are
            // copied.
            if (importInfo == null)
            {
              Server_Ref = new Server.ReferenceObject();
              this.Server_Ref.Fill(serverEntity);
            }
            else
            {
              // A non-null entry is passed on to FillEmbedded and controls how deep the embedded
              // copy goes.
              this.Server = new Server();
              this.Server.FillEmbedded(serverEntity, noid, importInfo);
            }
          }
        }


       if (ImportReferenceHandling.ContainsKey(TNT.ServerDeploymentState.MemberSchema.Tenant))
        {
          var tenantEntity = o.Tenant;
          if (tenantEntity != null)
          {
            var importInfo = ImportReferenceHandling[TNT.ServerDeploymentState.MemberSchema.Tenant];
            if (importInfo == null)
            {
              Tenant_Ref = new Tenant.ReferenceObject();
              this.Tenant_Ref.Fill(tenantEntity);
            }
            else
            {
              this.Tenant = new Tenant();
              this.Tenant.FillEmbedded(tenantEntity, noid, importInfo);
            }
          }
        }

    }

    /// <summary>
    /// Only embedded objects are protected; reference objects are left as they are.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
      if (ImportReferenceHandling.ContainsKey(TNT.ServerDeploymentState.MemberSchema.Server))
      {
        // The import map is checked first: if it has the key, even with a null value, the export
        // map is not consulted for that link.
        if (ImportReferenceHandling[TNT.ServerDeploymentState.MemberSchema.Server] != null)
          this.Server?.Protect(dataProtector);
      }
      else if (ExportReferenceHandling.ContainsKey(TNT.ServerDeploymentState.MemberSchema.Server))
      {
        if (ExportReferenceHandling[TNT.ServerDeploymentState.MemberSchema.Server] != null)
          this.Server?.Protect(dataProtector);
      }

      if (ImportReferenceHandling.ContainsKey(TNT.ServerDeploymentState.MemberSchema.Tenant))
      {
        if (ImportReferenceHandling[TNT.ServerDeploymentState.MemberSchema.Tenant] != null)
          this.Tenant?.Protect(dataProtector);
      }
      else if (ExportReferenceHandling.ContainsKey(TNT.ServerDeploymentState.MemberSchema.Tenant))
      {
        if (ExportReferenceHandling[TNT.ServerDeploymentState.MemberSchema.Tenant] != null)
          this.Tenant?.Protect(dataProtector);
      }
    }
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      if (ImportReferenceHandling.ContainsKey(TNT.ServerDeploymentState.MemberSchema.Server))
      {
        if (ImportReferenceHandling[TNT.ServerDeploymentState.MemberSchema.Server] != null)
          this.Server?.Unprotect(dataProtector);
      }
      else if (ExportReferenceHandling.ContainsKey(TNT.ServerDeploymentState.MemberSchema.Server))
      {
        if (ExportReferenceHandling[TNT.ServerDeploymentState.MemberSchema.Server] != null)
          this.Server?.Unprotect(dataProtector);
      }

      if (ImportReferenceHandling.ContainsKey(TNT.ServerDeploymentState.MemberSchema.Tenant))
      {
        if (ImportReferenceHandling[TNT.ServerDeploymentState.MemberSchema.Tenant] != null)
          this.Tenant?.Unprotect(dataProtector);
      }
      else if (ExportReferenceHandling.ContainsKey(TNT.ServerDeploymentState.MemberSchema.Tenant))
      {
        if (ExportReferenceHandling[TNT.ServerDeploymentState.MemberSchema.Tenant] != null)
          this.Tenant?.Unprotect(dataProtector);
      }
    }

    /// <summary>
    /// These flags only affect FillAutomatically; export uses the separate Poco2Gemini flags.
    /// </summary>
    [JsonIgnore]
    protected bool State_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool LastDeployment_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool FailReason_Gemini2Poco_Ignore { get; set; }
    /// <summary>
    /// After this call, FillAutomatically copies no scalar field until a flag is cleared; Server
    /// and Tenant handling is unaffected.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      State_Gemini2Poco_Ignore = true;
      LastDeployment_Gemini2Poco_Ignore = true;
      FailReason_Gemini2Poco_Ignore = true;
    }

    [JsonIgnore]
    protected bool State_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool LastDeployment_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool FailReason_Poco2Gemini_Ignore { get; set; }
    /// <summary>
    /// After this call, ExportToGeminiObject writes no scalar field; ExportReferencedObjects still
    /// runs as before.
    /// </summary>
    protected void DeactivateAllPoco2Gemini()
    {
      State_Poco2Gemini_Ignore = true;
      LastDeployment_Poco2Gemini_Ignore = true;
      FailReason_Poco2Gemini_Ignore = true;
    }

    /// <summary>
    /// A null field never overwrites the entity, so this path cannot clear a stored value: with
    /// FailReason null, o.FailReason keeps what it had.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      TNT.ServerDeploymentState o = (TNT.ServerDeploymentState)entity;

      base.ExportToGeminiObject(o);

      if (!State_Poco2Gemini_Ignore && State != null) o.State = State.Value;
      if (!LastDeployment_Poco2Gemini_Ignore && LastDeployment != null) o.LastDeployment = PocoEntity.ConvertSellenorDateTime(LastDeployment.Value);
      if (!FailReason_Poco2Gemini_Ignore && FailReason != null) o.FailReason = FailReason;

    }

    /// <summary>
    /// Links whose key is missing from ExportReferenceHandling are left unchanged on the entity.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      TNT.ServerDeploymentState o = (TNT.ServerDeploymentState)entity;

      base.ExportReferencedObjects(ctx, o);

      if (ExportReferenceHandling.ContainsKey(TNT.ServerDeploymentState.MemberSchema.Server))
      {
        var exportInfo = ExportReferenceHandling[TNT.ServerDeploymentState.MemberSchema.Server];
        // A non-null entry exports the embedded Server. Its LogAsReference flag chooses how the
        // change log records it, and IsCreating(o) tells SetSingleObject whether the owner is new.
        if (exportInfo != null)
        {
          if (this.Server != null)
          {
            Services.SetChangeLogObject<ServerDeploymentState, Server>(this, TNT.ServerDeploymentState.MemberSchema.Server, this.Server, exportInfo.LogAsReference);
            Services.SetSingleObject<Server, TNT.Server>(ctx, this.Server, o, TNT.ServerDeploymentState.MemberSchema.Server, IsCreating(o), exportInfo);
          }
        }
        else
        {
          // A null entry exports only the reference, and only if Server_Ref was set; a null
          // Server_Ref leaves the entity's link unchanged.
          if (Server_Ref != null)
          {
            Services.SetChangeLogReference<ServerDeploymentState, Server.ReferenceObject>(this, TNT.ServerDeploymentState.MemberSchema.Server, this.Server_Ref);
            Services.SetSingleReference<Server.ReferenceObject, TNT.Server>(ctx, Server_Ref, o, TNT.ServerDeploymentState.MemberSchema.Server);
          }
        }
      }
      if (ExportReferenceHandling.ContainsKey(TNT.ServerDeploymentState.MemberSchema.Tenant))
      {
        var exportInfo = ExportReferenceHandling[TNT.ServerDeploymentState.MemberSchema.Tenant];
        if (exportInfo != null)
        {
          if (this.Tenant != null)
          {
            Services.SetChangeLogObject<ServerDeploymentState, Tenant>(this, TNT.ServerDeploymentState.MemberSchema.Tenant, this.Tenant, exportInfo.LogAsReference);
            Services.SetSingleObject<Tenant, TNT.Tenant>(ctx, this.Tenant, o, TNT.ServerDeploymentState.MemberSchema.Tenant, IsCreating(o), exportInfo);
          }
        }
        else
        {
          if (Tenant_Ref != null)
          {
            Services.SetChangeLogReference<ServerDeploymentState, Tenant.ReferenceObject>(this, TNT.ServerDeploymentState.MemberSchema.Tenant, this.Tenant_Ref);
            Services.SetSingleReference<Tenant.ReferenceObject, TNT.Tenant>(ctx, Tenant_Ref, o, TNT.ServerDeploymentState.MemberSchema.Tenant);
          }
        }
      }
    }

  }
} 
