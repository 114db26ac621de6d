/*
 * Maps a stored TC.CollectorInfoBase entity to and from a JSON-serializable object that holds
 * three scalar settings and four linked members: Domain, Server, Database and Summary.
 * FillAutomatically reads the entity into this object and, for each linked member, looks it up in
 * ImportReferenceHandling to choose between a full embedded copy and a ReferenceObject.
 * ExportToGeminiObject writes the scalars back, and ExportReferencedObjects writes the linked
 * members through Services, choosing between the two forms by ExportReferenceHandling.
 * ProtectAutomatically and UnprotectAutomatically run Protect or Unprotect only on embedded linked
 * objects, keyed by the same two dictionaries. Domain and Server are handled only when the entity
 * is a CollectorInfoUQ, CollectorInfoRQ or CollectorInfoAQ, while Database and Summary come from
 * the base entity type.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using MelvoRa.Cymerel;

namespace TC.Poco
{
  /// <summary>
  /// Each linked member appears twice: once as the full type, filled when its import entry carries
  /// an ImportInfo, and once as its ReferenceObject, filled when that entry's value is null. Each
  /// lookup in FillAutomatically sets one side of the pair.
  /// </summary>
  public class CollectorInfoBase : SellenorDBEntityTC
  {
    /// <summary>
    /// NullValueHandling.Ignore makes Newtonsoft.Json leave the member out when it is null and skip
    /// null values when reading. As a result the JSON carries only whichever side of each linked
    /// pair was filled.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public ToolDomain Domain;
    /// <summary>
    /// Filled by FillAutomatically only when the Domain import entry exists with a null value.
    /// ExportReferencedObjects then sends it by reference.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public ToolDomain.ReferenceObject Domain_Ref;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public ToolServer Server;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public ToolServer.ReferenceObject Server_Ref;
    /// <summary>
    /// Nullable so that an unset value can be told apart from false. ExportToGeminiObject writes it
    /// back only when it has a value.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public bool? Enabled;


    /// <summary>
    /// Same null rule as Enabled: a null Interval or MaxAgeDays leaves the stored value unchanged
    /// on export.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Interval;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? MaxAgeDays;

    /// <summary>
    /// Database and Summary are read from and written to the base entity type, so unlike Domain and
    /// Server they need no subtype check.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DBConnection Database;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DBConnection.ReferenceObject Database_Ref;

    /// <summary>
    /// Summary and Summary_Ref follow the same embed-or-reference rule as the other linked pairs.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public LocationSummary Summary;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public LocationSummary.ReferenceObject Summary_Ref;

    /// <summary>
    /// Copies the stored entity into this object in a fixed order: base.FillAutomatically, then the
    /// subtype-specific Domain and Server members, then the three scalars, then Database and
    /// Summary. A linked member is touched only if ImportReferenceHandling contains its schema key
    /// and the entity's value for it is non-null. The value under that key then decides between an
    /// embedded copy and a reference.
    /// </summary>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      // This is a direct cast, so an entity that is not a TC.CollectorInfoBase throws
      // InvalidCastException here, before any field is set.
      TC.CollectorInfoBase castEntity = (TC.CollectorInfoBase)e;

      base.FillAutomatically(castEntity, noid);

      // Each of the three subtype blocks repeats the same steps with that subtype's MemberSchema
      // keys. The blocks are separate ifs, so an entity matching more than one type is processed
      // by each of them, and a later block overwrites whatever an earlier one set.
      if ((castEntity as TC.CollectorInfoUQ) != null)
      {                       
        // If there is no key for this member, both Domain fields are left as they were, neither
        // embedded nor referenced.
        if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoUQ.MemberSchema.Domain))
        {
          TC.ToolDomain referenceObject = (castEntity as TC.CollectorInfoUQ).Domain;
          // A null link on the entity also leaves both Domain fields unchanged.
          if (referenceObject != null)
          {
            ImportInfo importDescription = this.ImportReferenceHandling[TC.CollectorInfoUQ.MemberSchema.Domain];

            // A key that is present with a null value means reference-only: Domain_Ref.Fill
            // receives the linked object, and this step leaves Domain unset.
            if (importDescription == null)
            {
              this.Domain_Ref = new ToolDomain.ReferenceObject();
              this.Domain_Ref.Fill(referenceObject);
            }
            else
            {
              // A non-null ImportInfo asks for a full embedded copy. It is passed to FillEmbedded
              // together with noid.
              this.Domain = new ToolDomain();
              this.Domain.FillEmbedded(referenceObject, noid, importDescription);
            }
          }
        }
        // Server follows the same rule as Domain. A missing key or a null link leaves it alone, a
        // null ImportInfo fills Server_Ref, and otherwise Server is embedded.
        if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoUQ.MemberSchema.Server))
        {
          TC.ToolServer referenceObject = (castEntity as TC.CollectorInfoUQ).Server;
          if (referenceObject != null)
          {
            ImportInfo importDescription = this.ImportReferenceHandling[TC.CollectorInfoUQ.MemberSchema.Server];

            if (importDescription == null)
            {
              this.Server_Ref = new ToolServer.ReferenceObject();
              this.Server_Ref.Fill(referenceObject);
            }
            else
            {
              this.Server = new ToolServer();
              this.Server.FillEmbedded(referenceObject, noid, importDescription);
            }
          }
        }
      }

      // Same steps as the CollectorInfoUQ block, keyed by CollectorInfoRQ.MemberSchema and writing
      // to the same Domain and Server fields.
      if ((castEntity as TC.CollectorInfoRQ) != null)
      {                       
        if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoRQ.MemberSchema.Domain))
        {
          TC.ToolDomain referenceObject = (castEntity as TC.CollectorInfoRQ).Domain;
          if (referenceObject != null)
          {
            ImportInfo importDescription = this.ImportReferenceHandling[TC.CollectorInfoRQ.MemberSchema.Domain];

            if (importDescription == null)
            {
              this.Domain_Ref = new ToolDomain.ReferenceObject();
              this.Domain_Ref.Fill(referenceObject);
            }
            else
            {
              this.Domain = new ToolDomain();
              this.Domain.FillEmbedded(referenceObject, noid, importDescription);
            }
          }
        }
        if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoRQ.MemberSchema.Server))
        {
          TC.ToolServer referenceObject = (castEntity as TC.CollectorInfoRQ).Server;
          if (referenceObject != null)
          {
            ImportInfo importDescription = this.ImportReferenceHandling[TC.CollectorInfoRQ.MemberSchema.Server];

            if (importDescription == null)
            {
              this.Server_Ref = new ToolServer.ReferenceObject();
              this.Server_Ref.Fill(referenceObject);
            }
            else
            {
              this.Server = new ToolServer();
              this.Server.FillEmbedded(referenceObject, noid, importDescription);
            }
          }
        }
      }

      // Same steps again for CollectorInfoAQ. Because this is the last block, its results win when
      // more than one block matched.
      if ((castEntity as TC.CollectorInfoAQ) != null)
      {                       
        if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoAQ.MemberSchema.Domain))
        {
          TC.ToolDomain referenceObject = (castEntity as TC.CollectorInfoAQ).Domain;
          if (referenceObject != null)
          {
            ImportInfo importDescription = this.ImportReferenceHandling[TC.CollectorInfoAQ.MemberSchema.Domain];

            if (importDescription == null)
            {
              this.Domain_Ref = new ToolDomain.ReferenceObject();
              this.Domain_Ref.Fill(referenceObject);
            }
            else
            {
              this.Domain = new ToolDomain();
              this.Domain.FillEmbedded(referenceObject, noid, importDescription);
            }
          }
        }
        if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoAQ.MemberSchema.Server))
        {
          TC.ToolServer referenceObject = (castEntity as TC.CollectorInfoAQ).Server;
          if (referenceObject != null)
          {
            ImportInfo importDescription = this.ImportReferenceHandling[TC.CollectorInfoAQ.MemberSchema.Server];

            if (importDescription == null)
            {
              this.Server_Ref = new ToolServer.ReferenceObject();
              this.Server_Ref.Fill(referenceObject);
            }
            else
            {
              this.Server = new ToolServer();
              this.Server.FillEmbedded(referenceObject, noid, importDescription);
            }
          }
        }
      }

      // Each scalar is copied unless its Gemini2Poco ignore flag is set, for example by
      // DeactivateAllGemini2Poco. A skipped scalar keeps whatever value this object already held.
      if (!Enabled_Gemini2Poco_Ignore)
        this.Enabled = (castEntity.Enabled);

      if (!Interval_Gemini2Poco_Ignore)
        this.Interval = (castEntity.Interval);

      if (!MaxAgeDays_Gemini2Poco_Ignore)
          this.MaxAgeDays = (castEntity.MaxAgeDays);

            // Database uses the same embed-or-reference choice, but it is read straight from
            // castEntity without a subtype cast.
            if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoBase.MemberSchema.Database))
            {
                TC.DBConnection referenceObject = castEntity.Database;
                if (referenceObject != null)
                {
                    ImportInfo importDescription = this.ImportReferenceHandling[TC.CollectorInfoBase.MemberSchema.Database];

                    if (importDescription == null)
                    {
                        this.Database_Ref = new DBConnection.ReferenceObject();
                        this.Database_Ref.Fill(referenceObject);
                    }
                    else
                    {
                        this.Database = new DBConnection();
                        this.Database.FillEmbedded(referenceObject, noid, importDescription);
                    }
                }
            }

            // Summary is handled like Database, keyed by the base schema's Summary member.
            if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoBase.MemberSchema.Summary))
            {
                TC.LocationSummary referenceObject = castEntity.Summary;
                if (referenceObject != null)
                {
                    ImportInfo importDescription = this.ImportReferenceHandling[TC.CollectorInfoBase.MemberSchema.Summary];

                    if (importDescription == null)
                    {
                        this.Summary_Ref = new LocationSummary.ReferenceObject();
                        this.Summary_Ref.Fill(referenceObject);
                    }
                    else
                    {
                        this.Summary = new LocationSummary();
                        this.Summary.FillEmbedded(referenceObject, noid, importDescription);
                    }
                }
            }
        }

    /// <summary>
    /// Runs Protect on embedded linked objects only; the _Ref objects are never passed to the
    /// protector. For each schema key, ImportReferenceHandling is checked first, and
    /// ExportReferenceHandling is checked only when the import dictionary lacks that key. The
    /// checks depend on which keys the dictionaries hold, not on the runtime type of any entity.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
      // A key in the import dictionary with a null value means reference-only, so nothing is
      // protected. The export dictionary is then not consulted for that key, even if it holds a
      // non-null entry.
      if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoUQ.MemberSchema.Domain))
      {
        if (this.ImportReferenceHandling[TC.CollectorInfoUQ.MemberSchema.Domain] != null)
        {
          // The null-conditional call skips this step when Domain was never embedded, for example
          // when FillAutomatically found a null link.
          this.Domain?.Protect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoUQ.MemberSchema.Domain))
      {
        // Reached only when the import dictionary has no entry for this key. A non-null ExportInfo
        // marks the member as embedded for export.
        if (this.ExportReferenceHandling[TC.CollectorInfoUQ.MemberSchema.Domain] != null)
        {
          this.Domain?.Protect(dataProtector);
        }
      }
      if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoUQ.MemberSchema.Server))
      {
        if (this.ImportReferenceHandling[TC.CollectorInfoUQ.MemberSchema.Server] != null)
        {
          this.Server?.Protect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoUQ.MemberSchema.Server))
      {
        if (this.ExportReferenceHandling[TC.CollectorInfoUQ.MemberSchema.Server] != null)
        {
          this.Server?.Protect(dataProtector);
        }
      }

      // The CollectorInfoRQ and CollectorInfoAQ keys repeat the same test and act on the same
      // Domain and Server fields of this object.
      if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoRQ.MemberSchema.Domain))
      {
        if (this.ImportReferenceHandling[TC.CollectorInfoRQ.MemberSchema.Domain] != null)
        {
          this.Domain?.Protect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoRQ.MemberSchema.Domain))
      {
        if (this.ExportReferenceHandling[TC.CollectorInfoRQ.MemberSchema.Domain] != null)
        {
          this.Domain?.Protect(dataProtector);
        }
      }
      if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoRQ.MemberSchema.Server))
      {
        if (this.ImportReferenceHandling[TC.CollectorInfoRQ.MemberSchema.Server] != null)
        {
          this.Server?.Protect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoRQ.MemberSchema.Server))
      {
        if (this.ExportReferenceHandling[TC.CollectorInfoRQ.MemberSchema.Server] != null)
        {
          this.Server?.Protect(dataProtector);
        }
      }

      if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoAQ.MemberSchema.Domain))
      {
        if (this.ImportReferenceHandling[TC.CollectorInfoAQ.MemberSchema.Domain] != null)
        {
          this.Domain?.Protect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoAQ.MemberSchema.Domain))
      {
        if (this.ExportReferenceHandling[TC.CollectorInfoAQ.MemberSchema.Domain] != null)
        {
          this.Domain?.Protect(dataProtector);
        }
      }
      if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoAQ.MemberSchema.Server))
      {
        if (this.ImportReferenceHandling[TC.CollectorInfoAQ.MemberSchema.Server] != null)
        {
          this.Server?.Protect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoAQ.MemberSchema.Server))
      {
        if (this.ExportReferenceHandling[TC.CollectorInfoAQ.MemberSchema.Server] != null)
        {
          this.Server?.Protect(dataProtector);
        }
      }

            // Database and Summary follow the same import-then-export order, using the base schema
            // keys.
            if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoBase.MemberSchema.Database))
            {
                if (this.ImportReferenceHandling[TC.CollectorInfoBase.MemberSchema.Database] != null)
                {
                    this.Database?.Protect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoBase.MemberSchema.Database))
            {
                if (this.ExportReferenceHandling[TC.CollectorInfoBase.MemberSchema.Database] != null)
                {
                    this.Database?.Protect(dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoBase.MemberSchema.Summary))
            {
                if (this.ImportReferenceHandling[TC.CollectorInfoBase.MemberSchema.Summary] != null)
                {
                    this.Summary?.Protect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoBase.MemberSchema.Summary))
            {
                if (this.ExportReferenceHandling[TC.CollectorInfoBase.MemberSchema.Summary] != null)
                {
                    this.Summary?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// Mirrors ProtectAutomatically: the same keys, the same import-before-export order and the
        /// same null checks decide which embedded objects get Unprotect. If both dictionaries are
        /// left unchanged between the two calls, the two methods act on the same set of objects.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoUQ.MemberSchema.Domain))
      {
        if (this.ImportReferenceHandling[TC.CollectorInfoUQ.MemberSchema.Domain] != null)
        {
          this.Domain?.Unprotect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoUQ.MemberSchema.Domain))
      {
        if (this.ExportReferenceHandling[TC.CollectorInfoUQ.MemberSchema.Domain] != null)
        {
          this.Domain?.Unprotect(dataProtector);
        }
      }
      if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoUQ.MemberSchema.Server))
      {
        if (this.ImportReferenceHandling[TC.CollectorInfoUQ.MemberSchema.Server] != null)
        {
          this.Server?.Unprotect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoUQ.MemberSchema.Server))
      {
        if (this.ExportReferenceHandling[TC.CollectorInfoUQ.MemberSchema.Server] != null)
        {
          this.Server?.Unprotect(dataProtector);
        }
      }

      if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoRQ.MemberSchema.Domain))
      {
        if (this.ImportReferenceHandling[TC.CollectorInfoRQ.MemberSchema.Domain] != null)
        {
          this.Domain?.Unprotect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoRQ.MemberSchema.Domain))
      {
        if (this.ExportReferenceHandling[TC.CollectorInfoRQ.MemberSchema.Domain] != null)
        {
          this.Domain?.Unprotect(dataProtector);
        }
      }
      if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoRQ.MemberSchema.Server))
      {
        if (this.ImportReferenceHandling[TC.CollectorInfoRQ.MemberSchema.Server] != null)
        {
          this.Server?.Unprotect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoRQ.MemberSchema.Server))
      {
        if (this.ExportReferenceHandling[TC.CollectorInfoRQ.MemberSchema.Server] != null)
        {
          this.Server?.Unprotect(dataProtector);
        }
      }

      if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoAQ.MemberSchema.Domain))
      {
        if (this.ImportReferenceHandling[TC.CollectorInfoAQ.MemberSchema.Domain] != null)
        {
          this.Domain?.Unprotect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoAQ.MemberSchema.Domain))
      {
        if (this.ExportReferenceHandling[TC.CollectorInfoAQ.MemberSchema.Domain] != null)
        {
          this.Domain?.Unprotect(dataProtector);
        }
      }
      if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoAQ.MemberSchema.Server))
      {
        if (this.ImportReferenceHandling[TC.CollectorInfoAQ.MemberSchema.Server] != null)
        {
          this.Server?.Unprotect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoAQ.MemberSchema.Server))
      {
        if (this.ExportReferenceHandling[TC.CollectorInfoAQ.MemberSchema.Server] != null)
        {
          this.Server?.Unprotect(dataProtector);
        }
      }

            if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoBase.MemberSchema.Database))
            {
                if (this.ImportReferenceHandling[TC.CollectorInfoBase.MemberSchema.Database] != null)
                {
                    this.Database?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoBase.MemberSchema.Database))
            {
                if (this.ExportReferenceHandling[TC.CollectorInfoBase.MemberSchema.Database] != null)
                {
                    this.Database?.Unprotect(dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey(TC.CollectorInfoBase.MemberSchema.Summary))
            {
                if (this.ImportReferenceHandling[TC.CollectorInfoBase.MemberSchema.Summary] != null)
                {
                    this.Summary?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoBase.MemberSchema.Summary))
            {
                if (this.ExportReferenceHandling[TC.CollectorInfoBase.MemberSchema.Summary] != null)
                {
                    this.Summary?.Unprotect(dataProtector);
                }
            }
        }

        /// <summary>
        /// The Gemini2Poco flags gate only the scalar copies in FillAutomatically and have no
        /// effect on linked members. They all start false, so every scalar is copied by default.
        /// </summary>
        [JsonIgnore]
    protected bool Enabled_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore]
    protected bool Interval_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore]
    protected bool MaxAgeDays_Gemini2Poco_Ignore { get; set; } = false;

        /// <summary>
        /// Sets all three read flags. Nothing in this class sets them back to false, so unless a
        /// subclass resets the properties, the scalars stay frozen against later fills.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
    {
      Enabled_Gemini2Poco_Ignore = true;
      Interval_Gemini2Poco_Ignore = true;
      MaxAgeDays_Gemini2Poco_Ignore = true;
    }

    /// <summary>
    /// The Poco2Gemini flags gate the scalar writes in ExportToGeminiObject and are independent of
    /// the Gemini2Poco flags.
    /// </summary>
    [JsonIgnore]
    protected bool Enabled_Poco2Gemini_Ignore { get; set; } = false;
    [JsonIgnore]
    protected bool Interval_Poco2Gemini_Ignore { get; set; } = false;
    [JsonIgnore]
    protected bool MaxAgeDays_Poco2Gemini_Ignore { get; set; } = false;

    /// <summary>
    /// Turns off all three scalar writes. After this call, ExportToGeminiObject runs only the base
    /// export.
    /// </summary>
    protected void DeactivateAllPoco2Gemini()
    {
      Enabled_Poco2Gemini_Ignore = true;
      Interval_Poco2Gemini_Ignore = true;
      MaxAgeDays_Poco2Gemini_Ignore = true;
    }

    /// <summary>
    /// Writes the three scalars back to the stored entity after the base members. Linked objects
    /// are not handled here but in ExportReferencedObjects, which needs a SellenorDBContext.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      // Throws InvalidCastException for an entity of another type, before
      // base.ExportToGeminiObject runs.
      TC.CollectorInfoBase castEntity = (TC.CollectorInfoBase)entity;

      base.ExportToGeminiObject(castEntity);

      // Two checks guard each write: the ignore flag must be clear and the value must be non-null.
      // For example, with Enabled = null, castEntity.Enabled keeps its stored value, so a partly
      // filled object updates only the members it carries.
      if (!Enabled_Poco2Gemini_Ignore)
      {
        if (this.Enabled != null)
          castEntity.Enabled = this.Enabled.Value;
      }

      if (!Interval_Poco2Gemini_Ignore)
      {
        if (this.Interval != null)
          castEntity.Interval = this.Interval.Value;
      }

      if (!MaxAgeDays_Poco2Gemini_Ignore)
      {
        if (this.MaxAgeDays != null)
            castEntity.MaxAgeDays = this.MaxAgeDays.Value;
      }
    }

        /// <summary>
        /// Writes the linked members to the stored entity through Services, using ctx. For each
        /// member whose key is in ExportReferenceHandling, a non-null ExportInfo sends the embedded
        /// object through SetSingleObject, and a null one sends the _Ref object through
        /// SetSingleReference. A change-log call comes before each write. The choice here is made
        /// by ExportReferenceHandling, whereas FillAutomatically uses ImportReferenceHandling.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      TC.CollectorInfoBase castEntity = (TC.CollectorInfoBase)entity;

      // Base members are exported before this class's links.
      base.ExportReferencedObjects(ctx, castEntity);

      // As in FillAutomatically, Domain and Server are exported only for the three subtypes, with
      // one block each using that subtype's MemberSchema keys.
      if ((castEntity as TC.CollectorInfoUQ) != null)
      {
        if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoUQ.MemberSchema.Domain))
        {
          ExportInfo exportDescription = this.ExportReferenceHandling[TC.CollectorInfoUQ.MemberSchema.Domain];
          // A non-null ExportInfo sends the full Domain. If Domain is null, no Services call is
          // made, and Domain_Ref is not used as a fallback.
          if (exportDescription != null)
          {
            if (this.Domain != null)
            {
              // The change-log entry is recorded before the link is set, and
              // exportDescription.LogAsReference is passed on with it.
              Services.SetChangeLogObject(this, TC.CollectorInfoUQ.MemberSchema.Domain, this.Domain, exportDescription.LogAsReference);
              // IsCreating is evaluated on the subtype-cast entity and passed to SetSingleObject
              // together with exportDescription.
              Services.SetSingleObject<Poco.ToolDomain, TC.ToolDomain>(ctx, this.Domain, (castEntity as TC.CollectorInfoUQ), TC.CollectorInfoUQ.MemberSchema.Domain, this.IsCreating(castEntity as TC.CollectorInfoUQ), exportDescription);
            }
          }
          else
          {
            // A null ExportInfo means reference-only: only Domain_Ref is used, and nothing is
            // written when it is null.
            if (this.Domain_Ref != null)
            {
              Services.SetChangeLogReference(this, TC.CollectorInfoUQ.MemberSchema.Domain, this.Domain_Ref);
              Services.SetSingleReference<Poco.ToolDomain.ReferenceObject, TC.ToolDomain>(ctx, this.Domain_Ref, castEntity as TC.CollectorInfoUQ, TC.CollectorInfoUQ.MemberSchema.Domain);
            }
          }
        }
        // Server follows the same branches as Domain: the embedded Server for a non-null
        // ExportInfo, otherwise Server_Ref, each skipped when null.
        if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoUQ.MemberSchema.Server))
        {
          ExportInfo exportDescription = this.ExportReferenceHandling[TC.CollectorInfoUQ.MemberSchema.Server];
          if (exportDescription != null)
          {
            if (this.Server != null)
            {
              Services.SetChangeLogObject(this, TC.CollectorInfoUQ.MemberSchema.Server, this.Server, exportDescription.LogAsReference);
              Services.SetSingleObject<Poco.ToolServer, TC.ToolServer>(ctx, this.Server, (castEntity as TC.CollectorInfoUQ), TC.CollectorInfoUQ.MemberSchema.Server, this.IsCreating(castEntity as TC.CollectorInfoUQ), exportDescription);
            }
          }
          else
          {
            if (this.Server_Ref != null)
            {
              Services.SetChangeLogReference(this, TC.CollectorInfoUQ.MemberSchema.Server, this.Server_Ref);
              Services.SetSingleReference<Poco.ToolServer.ReferenceObject, TC.ToolServer>(ctx, this.Server_Ref, castEntity as TC.CollectorInfoUQ, TC.CollectorInfoUQ.MemberSchema.Server);
            }
          }
        }
      }

      // Same export steps for CollectorInfoRQ, reading from the same Domain, Domain_Ref, Server
      // and Server_Ref fields.
      if ((castEntity as TC.CollectorInfoRQ) != null)
      {
        if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoRQ.MemberSchema.Domain))
        {
          ExportInfo exportDescription = this.ExportReferenceHandling[TC.CollectorInfoRQ.MemberSchema.Domain];
          if (exportDescription != null)
          {
            if (this.Domain != null)
            {
              Services.SetChangeLogObject(this, TC.CollectorInfoRQ.MemberSchema.Domain, this.Domain, exportDescription.LogAsReference);
              Services.SetSingleObject<Poco.ToolDomain, TC.ToolDomain>(ctx, this.Domain, (castEntity as TC.CollectorInfoRQ), TC.CollectorInfoRQ.MemberSchema.Domain, this.IsCreating(castEntity as TC.CollectorInfoRQ), exportDescription);
            }
          }
          else
          {
            if (this.Domain_Ref != null)
            {
              Services.SetChangeLogReference(this, TC.CollectorInfoRQ.MemberSchema.Domain, this.Domain_Ref);
              Services.SetSingleReference<Poco.ToolDomain.ReferenceObject, TC.ToolDomain>(ctx, this.Domain_Ref, castEntity as TC.CollectorInfoRQ, TC.CollectorInfoRQ.MemberSchema.Domain);
            }
          }
        }
        if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoRQ.MemberSchema.Server))
        {
          ExportInfo exportDescription = this.ExportReferenceHandling[TC.CollectorInfoRQ.MemberSchema.Server];
          if (exportDescription != null)
          {
            if (this.Server != null)
            {
              Services.SetChangeLogObject(this, TC.CollectorInfoRQ.MemberSchema.Server, this.Server, exportDescription.LogAsReference);
              Services.SetSingleObject<Poco.ToolServer, TC.ToolServer>(ctx, this.Server, (castEntity as TC.CollectorInfoRQ), TC.CollectorInfoRQ.MemberSchema.Server, this.IsCreating(castEntity as TC.CollectorInfoRQ), exportDescription);
            }
          }
          else
          {
            if (this.Server_Ref != null)
            {
              Services.SetChangeLogReference(this, TC.CollectorInfoRQ.MemberSchema.Server, this.Server_Ref);
              Services.SetSingleReference<Poco.ToolServer.ReferenceObject, TC.ToolServer>(ctx, this.Server_Ref, castEntity as TC.CollectorInfoRQ, TC.CollectorInfoRQ.MemberSchema.Server);
            }
          }
        }
      }

      // Same export steps for CollectorInfoAQ.
      if ((castEntity as TC.CollectorInfoAQ) != null)
      {
        if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoAQ.MemberSchema.Domain))
        {
          ExportInfo exportDescription = this.ExportReferenceHandling[TC.CollectorInfoAQ.MemberSchema.Domain];
          if (exportDescription != null)
          {
            if (this.Domain != null)
            {
              Services.SetChangeLogObject(this, TC.CollectorInfoAQ.MemberSchema.Domain, this.Domain, exportDescription.LogAsReference);
              Services.SetSingleObject<Poco.ToolDomain, TC.ToolDomain>(ctx, this.Domain, (castEntity as TC.CollectorInfoAQ), TC.CollectorInfoAQ.MemberSchema.Domain, this.IsCreating(castEntity as TC.CollectorInfoAQ), exportDescription);
            }
          }
          else
          {
            if (this.Domain_Ref != null)
            {
              Services.SetChangeLogReference(this, TC.CollectorInfoAQ.MemberSchema.Domain, this.Domain_Ref);
              Services.SetSingleReference<Poco.ToolDomain.ReferenceObject, TC.ToolDomain>(ctx, this.Domain_Ref, castEntity as TC.CollectorInfoAQ, TC.CollectorInfoAQ.MemberSchema.Domain);
            }
          }
        }
        if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoAQ.MemberSchema.Server))
        {
          ExportInfo exportDescription = this.ExportReferenceHandling[TC.CollectorInfoAQ.MemberSchema.Server];
          if (exportDescription != null)
          {
            if (this.Server != null)
            {
              Services.SetChangeLogObject(this, TC.CollectorInfoAQ.MemberSchema.Server, this.Server, exportDescription.LogAsReference);
              Services.SetSingleObject<Poco.ToolServer, TC.ToolServer>(ctx, this.Server, (castEntity as TC.CollectorInfoAQ), TC.CollectorInfoAQ.MemberSchema.Server, this.IsCreating(castEntity as TC.CollectorInfoAQ), exportDescription);
            }
          }
          else
          {
            if (this.Server_Ref != null)
            {
              Services.SetChangeLogReference(this, TC.CollectorInfoAQ.MemberSchema.Server, this.Server_Ref);
              Services.SetSingleReference<Poco.ToolServer.ReferenceObject, TC.ToolServer>(ctx, this.Server_Ref, castEntity as TC.CollectorInfoAQ, TC.CollectorInfoAQ.MemberSchema.Server);
            }
          }
        }
      }
            // Database and Summary pass castEntity itself, because their schema keys belong to the
            // base type.
            if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoBase.MemberSchema.Database))
            {
                ExportInfo exportDescription = this.ExportReferenceHandling[TC.CollectorInfoBase.MemberSchema.Database];

                // A non-null ExportInfo with a null Database, or a null ExportInfo with a null
                // Database_Ref, results in no Services call for this member.
                if (exportDescription != null)
                {
                    if (this.Database != null)
                    {
                        Services.SetChangeLogObject(this, TC.CollectorInfoBase.MemberSchema.Database, this.Database, exportDescription.LogAsReference);
                        Services.SetSingleObject<Poco.DBConnection, TC.DBConnection>(ctx, this.Database, castEntity, TC.CollectorInfoBase.MemberSchema.Database, this.IsCreating(castEntity), exportDescription);
                    }
                }
                else
                {
                    if (this.Database_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.CollectorInfoBase.MemberSchema.Database, this.Database_Ref);
                        Services.SetSingleReference<Poco.DBConnection.ReferenceObject, TC.DBConnection>(ctx, this.Database_Ref, castEntity, TC.CollectorInfoBase.MemberSchema.Database);
                    }
                }
            }
            // Summary is exported by the same rule as Database, with the change-log call first.
            if (this.ExportReferenceHandling.ContainsKey(TC.CollectorInfoBase.MemberSchema.Summary))
            {
                ExportInfo exportDescription = this.ExportReferenceHandling[TC.CollectorInfoBase.MemberSchema.Summary];

                if (exportDescription != null)
                {
                    if (this.Summary != null)
                    {
                        Services.SetChangeLogObject(this, TC.CollectorInfoBase.MemberSchema.Summary, this.Summary, exportDescription.LogAsReference);
                        Services.SetSingleObject<Poco.LocationSummary, TC.LocationSummary>(ctx, this.Summary, castEntity, TC.CollectorInfoBase.MemberSchema.Summary, this.IsCreating(castEntity), exportDescription);
                    }
                }
                else
                {
                    if (this.Summary_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.CollectorInfoBase.MemberSchema.Summary, this.Summary_Ref);
                        Services.SetSingleReference<Poco.LocationSummary.ReferenceObject, TC.LocationSummary>(ctx, this.Summary_Ref, castEntity, TC.CollectorInfoBase.MemberSchema.Summary);
                    }
                }
            }
        }

    /// <summary>
    /// Reference form of this type, matching the ReferenceObject types this class fills for its own
    /// links. It declares no members of its own.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
    {
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        // The cast throws InvalidCastException for any other entity type, before
        // base.FillAutomatically runs.
        TC.CollectorInfoBase castEntity = (TC.CollectorInfoBase)e;

        base.FillAutomatically(castEntity);
      }
    }
  }
}
