/*
 * Converts a TC.TenantProvisioned entity, reached through the Gemini alias, to and from a
 * JSON-serializable object. FillAutomatically copies the scalar values in. For each linked member
 * that has a key in ImportReferenceHandling, it stores either a light reference object in the
 * matching _Ref field or a fully embedded copy. ExportToGeminiObject writes scalars back onto a
 * target entity, and ExportReferencedObjects writes links back under ExportReferenceHandling.
 * ProtectAutomatically and UnprotectAutomatically pass the data protector only to embedded copies,
 * and per-field ignore flags can switch off scalar copying in either direction.
 */
namespace TC.Poco
{
  using OBDALIA.Poco;
  using Gemini=TC;

  using System;
  using System.Collections.Generic;
  using MelvoRa.Gemini;
  using MelvoRa.Gemini.Poco;


  using Newtonsoft.Json;

  /// <summary>
  /// Each linked member appears twice, as an embedded copy and as a _Ref reference object; which
  /// one gets filled is chosen per member by the import and export handling tables inherited from
  /// the base class.
  /// </summary>
  public class TenantProvisioned : SellenorDBEntityTC
  {
    /// <summary>
    /// Null values are left out of the JSON output, so a field that was never filled is simply
    /// absent; the same setting is applied to every field below.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string                             Identifier;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string                             DisplayName;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string                             UniqueLogName;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public bool?                              UseRelay;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public bool?                              ActivateUserLicencing;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public bool?                              UseRelayQueue;
    /// <summary>
    /// Nullable for the same reason as the flags: a null date is skipped on export instead of
    /// overwriting the target's value.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DateTime?                          CreationDate;
    /// <summary>
    /// Embedded copy of the linked database connection; Database_Ref is its reference-only sibling,
    /// and one FillAutomatically call sets at most one of the two.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DBConnection                       Database;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DBConnection.ReferenceObject       Database_Ref;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DirectoryConnection                Directory;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DirectoryConnection.ReferenceObject Directory_Ref;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public AddressListBase                    AssignedDomains;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public AddressListBase.ReferenceObject    AssignedDomains_Ref;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public SMTPConnection                     Relay;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public SMTPConnection.ReferenceObject     Relay_Ref;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public LocationBase                       RelayQueue;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public LocationBase.ReferenceObject       RelayQueue_Ref;
    /// <summary>
    /// List form of the same pairing: KeymanagerTenants holds embedded copies and
    /// KeymanagerTenants_Ref holds one reference per source element.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<KMSTenant>                    KeymanagerTenants;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<KMSTenant.ReferenceObject>    KeymanagerTenants_Ref;
/// <summary>
/// Fills this object from a TC entity. It copies scalars first, then walks the six linked members
/// in a fixed order, each guarded by its own ImportReferenceHandling key; noid is passed through to
/// every embedded fill.
/// </summary>
protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      // The cast throws InvalidCastException if e is any other entity type, so callers must pass a
      // TC.TenantProvisioned.
      Gemini.TenantProvisioned sourceObject = (Gemini.TenantProvisioned)e;
      // Base fields are filled before this class's own, so anything the base sets up is already in
      // place when the member copies below run.
      base.FillAutomatically(sourceObject, noid);
      // Each scalar is copied unless its Gemini2Poco ignore flag is set; an ignored field keeps
      // whatever value this object already had.
      if (!this.Identifier_Gemini2Poco_Ignore)
        this.Identifier = sourceObject.Identifier;
      if (!this.DisplayName_Gemini2Poco_Ignore)
        this.DisplayName = sourceObject.DisplayName;
      if (!this.UniqueLogName_Gemini2Poco_Ignore)
        this.UniqueLogName = sourceObject.UniqueLogName;
      if (!this.UseRelay_Gemini2Poco_Ignore)
        this.UseRelay = sourceObject.UseRelay;
      if (!this.ActivateUserLicencing_Gemini2Poco_Ignore)
        this.ActivateUserLicencing = sourceObject.ActivateUserLicencing;
      if (!this.UseRelayQueue_Gemini2Poco_Ignore)
        this.UseRelayQueue = sourceObject.UseRelayQueue;
      // The date goes through ConvertSellenorDateTime instead of a plain assignment, the same
      // helper ExportToGeminiObject uses in the other direction.
      if (!this.CreationDate_Gemini2Poco_Ignore)
        this.CreationDate = PocoEntity.ConvertSellenorDateTime(sourceObject.CreationDate);
      // A member without a key in ImportReferenceHandling is skipped entirely, leaving both
      // Database and Database_Ref null. For example, a key mapped to null with a non-null source
      // connection fills only Database_Ref.
      if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Database))
      {
        Gemini.DBConnection Database = sourceObject.Database;
        if (Database != null)
        {
          var ii = ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Database];
          // A null entry means "import as reference": only the reference object is built and the
          // embedded field stays null.
          if (ii == null)
          {
            this.Database_Ref = new DBConnection.ReferenceObject();
            this.Database_Ref.Fill(Database);
          }
          else
          {
            // A non-null entry means "embed": the entry itself is handed to FillEmbedded, so the
            // nested object follows its own import settings.
            this.Database = new DBConnection();
            this.Database. FillEmbedded(Database, noid, ii);
          }
        }
      }
      if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Directory))
      {
        Gemini.DirectoryConnection Directory = sourceObject.Directory;
        if (Directory != null)
        {
          var ii = ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Directory];
          if (ii == null)
          {
            this.Directory_Ref = new DirectoryConnection.ReferenceObject();
            this.Directory_Ref.Fill(Directory);
          }
          else
          {
            this.Directory = new DirectoryConnection();
            this.Directory. FillEmbedded(Directory, noid, ii);
          }
        }
      }
      if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.AssignedDomains))
      {
        // The source member is typed AddressList, while this side uses AddressListBase for both
        // the embedded copy and the reference.
        AddressList AssignedDomains = sourceObject.AssignedDomains;
        if (AssignedDomains != null)
        {
          var ii = ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.AssignedDomains];
          if (ii == null)
          {
            this.AssignedDomains_Ref = new AddressListBase.ReferenceObject();
            this.AssignedDomains_Ref.Fill(AssignedDomains);
          }
          else
          {
            this.AssignedDomains = new AddressListBase();
            this.AssignedDomains. FillEmbedded(AssignedDomains, noid, ii);
          }
        }
      }
      if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Relay))
      {
        Gemini.SMTPConnection Relay = sourceObject.Relay;
        if (Relay != null)
        {
          var ii = ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Relay];
          if (ii == null)
          {
            this.Relay_Ref = new SMTPConnection.ReferenceObject();
            this.Relay_Ref.Fill(Relay);
          }
          else
          {
            this.Relay = new SMTPConnection();
            this.Relay. FillEmbedded(Relay, noid, ii);
          }
        }
      }
      if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.RelayQueue))
      {
        // The source is a FileSystemLocation, but it is stored here through the more general
        // LocationBase types.
        FileSystemLocation RelayQueue = sourceObject.RelayQueue;
        if (RelayQueue != null)
        {
          var ii = ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.RelayQueue];
          if (ii == null)
          {
            this.RelayQueue_Ref = new LocationBase.ReferenceObject();
            this.RelayQueue_Ref.Fill(RelayQueue);
          }
          else
          {
            this.RelayQueue = new LocationBase();
            this.RelayQueue. FillEmbedded(RelayQueue, noid, ii);
          }
        }
      }
      if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.KeymanagerTenants))
      {
        var KeymanagerTenants = sourceObject.KeymanagerTenants;
        // An empty source list fills neither KeymanagerTenants nor KeymanagerTenants_Ref, so both
        // stay null rather than becoming empty lists.
        if (KeymanagerTenants.Count > 0)
        {
          var ii = ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.KeymanagerTenants];
          if (ii == null)
          {
            this.KeymanagerTenants_Ref = new List<KMSTenant.ReferenceObject>();
            // One reference object is built per source element, in source order; a list of three
            // tenants yields a three-element KeymanagerTenants_Ref.
            foreach (var ze in KeymanagerTenants)
            {
              var zf = new KMSTenant.ReferenceObject();
              zf.Fill(ze);
              this.KeymanagerTenants_Ref.Add(zf);
            }
          }
          else
          {
            this.KeymanagerTenants = new List<KMSTenant>();
            foreach (var ze in KeymanagerTenants)
            {
              var zf = new KMSTenant();
              // Every element gets the same handling entry ii, so all embedded tenants are filled
              // with identical nested settings.
              zf.FillEmbedded(ze, noid, ii);
              this.KeymanagerTenants.Add(zf);
            }
          }
        }
      }
    }
    /// <summary>
    /// Applies the data protector to embedded linked objects only; the _Ref fields are never
    /// touched.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
      // ImportReferenceHandling wins over ExportReferenceHandling. If it has the key, its entry
      // alone decides, and the export table is not consulted even when that entry is null. Only a
      // missing import key falls through to the export check.
      if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Database))
      {
        if (ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Database] != null)
          Database?.Protect(dataProtector);
      }
      else if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Database))
      {
        // Reached only when the import table lacks the key; a null export entry again means the
        // member is a reference and nothing is protected.
        if (ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Database] != null)
          Database?.Protect(dataProtector);
      }
      if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Directory))
      {
        if (ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Directory] != null)
          Directory?.Protect(dataProtector);
      }
      else if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Directory))
      {
        if (ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Directory] != null)
          Directory?.Protect(dataProtector);
      }
      if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.AssignedDomains))
      {
        if (ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.AssignedDomains] != null)
          AssignedDomains?.Protect(dataProtector);
      }
      else if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.AssignedDomains))
      {
        if (ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.AssignedDomains] != null)
          AssignedDomains?.Protect(dataProtector);
      }
      if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Relay))
      {
        if (ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Relay] != null)
          Relay?.Protect(dataProtector);
      }
      else if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Relay))
      {
        if (ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Relay] != null)
          Relay?.Protect(dataProtector);
      }
      if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.RelayQueue))
      {
        if (ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.RelayQueue] != null)
          RelayQueue?.Protect(dataProtector);
      }
      else if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.RelayQueue))
      {
        if (ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.RelayQueue] != null)
          RelayQueue?.Protect(dataProtector);
      }
      // The list itself is null-checked first because, unlike the single members, it is iterated.
      // Null elements inside it are skipped by the conditional call.
      if (this.KeymanagerTenants != null)
      {
        if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.KeymanagerTenants))
        {
          if (ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.KeymanagerTenants] != null)
            foreach (var zx in this.KeymanagerTenants)
              zx?.Protect(dataProtector);
        }
        else if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.KeymanagerTenants))
        {
          if (ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.KeymanagerTenants] != null)
            foreach (var zx in this.KeymanagerTenants)
              zx?.Protect(dataProtector);
        }
      }
    }
    /// <summary>
    /// Undoes ProtectAutomatically using exactly the same table lookups and precedence, so a member
    /// protected there is unprotected here under the same settings.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Database))
      {
        if (ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Database] != null)
          Database?.Unprotect(dataProtector);
      }
      else if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Database))
      {
        if (ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Database] != null)
          Database?.Unprotect(dataProtector);
      }
      if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Directory))
      {
        if (ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Directory] != null)
          Directory?.Unprotect(dataProtector);
      }
      else if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Directory))
      {
        if (ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Directory] != null)
          Directory?.Unprotect(dataProtector);
      }
      if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.AssignedDomains))
      {
        if (ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.AssignedDomains] != null)
          AssignedDomains?.Unprotect(dataProtector);
      }
      else if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.AssignedDomains))
      {
        if (ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.AssignedDomains] != null)
          AssignedDomains?.Unprotect(dataProtector);
      }
      if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Relay))
      {
        if (ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Relay] != null)
          Relay?.Unprotect(dataProtector);
      }
      else if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Relay))
      {
        if (ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Relay] != null)
          Relay?.Unprotect(dataProtector);
      }
      if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.RelayQueue))
      {
        if (ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.RelayQueue] != null)
          RelayQueue?.Unprotect(dataProtector);
      }
      else if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.RelayQueue))
      {
        if (ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.RelayQueue] != null)
          RelayQueue?.Unprotect(dataProtector);
      }
      // As in ProtectAutomatically, a null list skips the whole block and null elements are passed
      // over.
      if (this.KeymanagerTenants != null)
      {
        if (ImportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.KeymanagerTenants))
        {
          if (ImportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.KeymanagerTenants] != null)
            foreach (var zx in this.KeymanagerTenants)
              zx?.Unprotect(dataProtector);
        }
        else if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.KeymanagerTenants))
        {
          if (ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.KeymanagerTenants] != null)
            foreach (var zx in this.KeymanagerTenants)
              zx?.Unprotect(dataProtector);
        }
      }
    }
    /// <summary>
    /// Gemini2Poco flags block individual scalar copies in FillAutomatically. They are excluded
    /// from JSON and protected, so only this class or subclasses can set them.
    /// </summary>
    [JsonIgnore]
    protected bool Identifier_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool UniqueLogName_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool UseRelay_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool ActivateUserLicencing_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool UseRelayQueue_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool CreationDate_Gemini2Poco_Ignore { get; set; }
    /// <summary>
    /// Sets all seven import flags, so a later FillAutomatically copies no scalars but still runs
    /// the base fill and the linked-member handling. Nothing here clears the flags again.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      Identifier_Gemini2Poco_Ignore = true;
      DisplayName_Gemini2Poco_Ignore = true;
      UniqueLogName_Gemini2Poco_Ignore = true;
      UseRelay_Gemini2Poco_Ignore = true;
      ActivateUserLicencing_Gemini2Poco_Ignore = true;
      UseRelayQueue_Gemini2Poco_Ignore = true;
      CreationDate_Gemini2Poco_Ignore = true;
    }
    /// <summary>
    /// Poco2Gemini flags block individual scalar writes in ExportToGeminiObject; they are
    /// independent of the Gemini2Poco flags above.
    /// </summary>
    [JsonIgnore]
    protected bool Identifier_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool UniqueLogName_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool UseRelay_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool ActivateUserLicencing_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool UseRelayQueue_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool CreationDate_Poco2Gemini_Ignore { get; set; }
    /// <summary>
    /// Sets all seven export flags; reference handling in ExportReferencedObjects is not governed
    /// by these flags and still runs.
    /// </summary>
    protected void DeactivateAllPoco2Gemini()
    {
      Identifier_Poco2Gemini_Ignore = true;
      DisplayName_Poco2Gemini_Ignore = true;
      UniqueLogName_Poco2Gemini_Ignore = true;
      UseRelay_Poco2Gemini_Ignore = true;
      ActivateUserLicencing_Poco2Gemini_Ignore = true;
      UseRelayQueue_Poco2Gemini_Ignore = true;
      CreationDate_Poco2Gemini_Ignore = true;
    }
    /// <summary>
    /// Writes scalar values onto an existing TC entity after the base class has written its own
    /// fields; the cast throws if entity is another type.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      Gemini.TenantProvisioned targetObject = (Gemini.TenantProvisioned)entity;
      base.ExportToGeminiObject(targetObject);
      if (!this.Identifier_Poco2Gemini_Ignore)
      {
        // A null field is treated as "no change": the target keeps its previous value, so this
        // path cannot clear a target value to null.
        if (Identifier != null)
          targetObject.Identifier = Identifier;
      }
      if (!this.DisplayName_Poco2Gemini_Ignore)
      {
        if (DisplayName != null)
          targetObject.DisplayName = DisplayName;
      }
      if (!this.UniqueLogName_Poco2Gemini_Ignore)
      {
        if (UniqueLogName != null)
          targetObject.UniqueLogName = UniqueLogName;
      }
      if (!this.UseRelay_Poco2Gemini_Ignore)
      {
        // The cast is reached only when the value is non-null. UseRelay = false writes false,
        // while UseRelay = null leaves target.UseRelay as it was.
        if (UseRelay != null)
          targetObject.UseRelay = (bool)UseRelay;
      }
      if (!this.ActivateUserLicencing_Poco2Gemini_Ignore)
      {
        if (ActivateUserLicencing != null)
          targetObject.ActivateUserLicencing = (bool)ActivateUserLicencing;
      }
      if (!this.UseRelayQueue_Poco2Gemini_Ignore)
      {
        if (UseRelayQueue != null)
          targetObject.UseRelayQueue = (bool)UseRelayQueue;
      }
      if (!this.CreationDate_Poco2Gemini_Ignore)
      {
        // CreationDate.Value is read only after the null check, and it is converted back through
        // ConvertSellenorDateTime before assignment.
        if (CreationDate != null)
          targetObject.CreationDate = PocoEntity.ConvertSellenorDateTime(CreationDate.Value);
      }
    }
    /// <summary>
    /// Writes the linked members onto the target entity through Services, driven solely by
    /// ExportReferenceHandling; members without a key are left alone.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      Gemini.TenantProvisioned targetObject = (Gemini.TenantProvisioned)entity;
      base.ExportReferencedObjects(ctx, targetObject);
      if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Database))
      {
        // A non-null entry ri means the embedded object is exported, while a null entry means the
        // _Ref reference is used instead; the other field is ignored in each case.
        var ri = ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Database];
        if (ri != null)
        {
          if (Database != null)
          {
            // The change-log entry is recorded before the target is changed, and ri.LogAsReference
            // is passed along so the log call gets that setting from the entry.
            Services.SetChangeLogObject<TenantProvisioned, DBConnection>(this, Gemini.TenantProvisioned.MemberSchema.Database, Database, ri.LogAsReference);
            // IsCreating(targetObject) and ri are passed through together with the embedded
            // object, so SetSingleObject receives both whether the target is being created and the
            // entry's settings.
            Services.SetSingleObject<DBConnection, Gemini.DBConnection>(ctx, Database, targetObject, Gemini.TenantProvisioned.MemberSchema.Database, IsCreating(targetObject), ri);
          }
        }
        else if (Database_Ref != null)
        {
          // Reference path: the change is logged as a reference, then the target's member is
          // pointed at the referenced object through SetSingleReference.
          Services.SetChangeLogReference<TenantProvisioned, DBConnection.ReferenceObject>(this, Gemini.TenantProvisioned.MemberSchema.Database, Database_Ref);
          Services.SetSingleReference<DBConnection.ReferenceObject, Gemini.DBConnection>(ctx, Database_Ref, targetObject, Gemini.TenantProvisioned.MemberSchema.Database);
        }
      }
      if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Directory))
      {
        var ri = ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Directory];
        if (ri != null)
        {
          if (Directory != null)
          {
            Services.SetChangeLogObject<TenantProvisioned, DirectoryConnection>(this, Gemini.TenantProvisioned.MemberSchema.Directory, Directory, ri.LogAsReference);
            Services.SetSingleObject<DirectoryConnection, Gemini.DirectoryConnection>(ctx, Directory, targetObject, Gemini.TenantProvisioned.MemberSchema.Directory, IsCreating(targetObject), ri);
          }
        }
        else if (Directory_Ref != null)
        {
          Services.SetChangeLogReference<TenantProvisioned, DirectoryConnection.ReferenceObject>(this, Gemini.TenantProvisioned.MemberSchema.Directory, Directory_Ref);
          Services.SetSingleReference<DirectoryConnection.ReferenceObject, Gemini.DirectoryConnection>(ctx, Directory_Ref, targetObject, Gemini.TenantProvisioned.MemberSchema.Directory);
        }
      }
      if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.AssignedDomains))
      {
        var ri = ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.AssignedDomains];
        if (ri != null)
        {
          if (AssignedDomains != null)
          {
            Services.SetChangeLogObject<TenantProvisioned, AddressListBase>(this, Gemini.TenantProvisioned.MemberSchema.AssignedDomains, AssignedDomains, ri.LogAsReference);
            // Type parameters pair this side's AddressListBase with the TC-side AddressList,
            // matching the types used when importing.
            Services.SetSingleObject<AddressListBase, AddressList>(ctx, AssignedDomains, targetObject, Gemini.TenantProvisioned.MemberSchema.AssignedDomains, IsCreating(targetObject), ri);
          }
        }
        else if (AssignedDomains_Ref != null)
        {
          Services.SetChangeLogReference<TenantProvisioned, AddressListBase.ReferenceObject>(this, Gemini.TenantProvisioned.MemberSchema.AssignedDomains, AssignedDomains_Ref);
          Services.SetSingleReference<AddressListBase.ReferenceObject, AddressList>(ctx, AssignedDomains_Ref, targetObject, Gemini.TenantProvisioned.MemberSchema.AssignedDomains);
        }
      }
      if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.Relay))
      {
        var ri = ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.Relay];
        if (ri != null)
        {
          if (Relay != null)
          {
            Services.SetChangeLogObject<TenantProvisioned, SMTPConnection>(this, Gemini.TenantProvisioned.MemberSchema.Relay, Relay, ri.LogAsReference);
            Services.SetSingleObject<SMTPConnection, Gemini.SMTPConnection>(ctx, Relay, targetObject, Gemini.TenantProvisioned.MemberSchema.Relay, IsCreating(targetObject), ri);
          }
        }
        else if (Relay_Ref != null)
        {
          Services.SetChangeLogReference<TenantProvisioned, SMTPConnection.ReferenceObject>(this, Gemini.TenantProvisioned.MemberSchema.Relay, Relay_Ref);
          Services.SetSingleReference<SMTPConnection.ReferenceObject, Gemini.SMTPConnection>(ctx, Relay_Ref, targetObject, Gemini.TenantProvisioned.MemberSchema.Relay);
        }
      }
      if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.RelayQueue))
      {
        var ri = ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.RelayQueue];
        if (ri != null)
        {
          if (RelayQueue != null)
          {
            Services.SetChangeLogObject<TenantProvisioned, LocationBase>(this, Gemini.TenantProvisioned.MemberSchema.RelayQueue, RelayQueue, ri.LogAsReference);
            // LocationBase on this side is paired with FileSystemLocation on the TC side, as in
            // FillAutomatically.
            Services.SetSingleObject<LocationBase, FileSystemLocation>(ctx, RelayQueue, targetObject, Gemini.TenantProvisioned.MemberSchema.RelayQueue, IsCreating(targetObject), ri);
          }
        }
        else if (RelayQueue_Ref != null)
        {
          Services.SetChangeLogReference<TenantProvisioned, LocationBase.ReferenceObject>(this, Gemini.TenantProvisioned.MemberSchema.RelayQueue, RelayQueue_Ref);
          Services.SetSingleReference<LocationBase.ReferenceObject, FileSystemLocation>(ctx, RelayQueue_Ref, targetObject, Gemini.TenantProvisioned.MemberSchema.RelayQueue);
        }
      }
      // The list member follows the same rules as the single ones, but uses the Multi variants and
      // hands over the whole list at once.
      if (ExportReferenceHandling.ContainsKey(Gemini.TenantProvisioned.MemberSchema.KeymanagerTenants))
      {
        var ri = ExportReferenceHandling[Gemini.TenantProvisioned.MemberSchema.KeymanagerTenants];
        if (ri != null)
        {
          if (KeymanagerTenants != null)
          {
            // The entire KeymanagerTenants list is logged as one change; a null list skips both
            // the log and the set.
            Services.SetChangeLogObject<TenantProvisioned, KMSTenant>(this, Gemini.TenantProvisioned.MemberSchema.KeymanagerTenants, KeymanagerTenants, ri.LogAsReference);
            Services.SetMultiObject<KMSTenant, Gemini.KMSTenant>(ctx, KeymanagerTenants, targetObject, Gemini.TenantProvisioned.MemberSchema.KeymanagerTenants, IsCreating(targetObject), ri);
          }
        }
        else if (KeymanagerTenants_Ref != null)
        {
          Services.SetChangeLogReference<TenantProvisioned, KMSTenant.ReferenceObject>(this, Gemini.TenantProvisioned.MemberSchema.KeymanagerTenants, KeymanagerTenants_Ref);
          // Reference path for the list: the whole KeymanagerTenants_Ref list is logged and
          // applied in one SetMultiReference call.
          Services.SetMultiReference<KMSTenant.ReferenceObject, Gemini.KMSTenant>(ctx, KeymanagerTenants_Ref, targetObject, Gemini.TenantProvisioned.MemberSchema.KeymanagerTenants);
        }
      }
    }
    public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
    {
      /// <summary>
      /// Casts the source, so it throws if given any other entity type, then lets the base fill its
      /// fields first.
      /// </summary>
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        Gemini.TenantProvisioned sourceObject = (Gemini.TenantProvisioned)e;
        base.FillAutomatically(sourceObject);
        // DisplayName is copied unconditionally; unlike the full object, no ignore flag applies
        // here.
        this.DisplayName = sourceObject.DisplayName;
      }
    }
  }
}
