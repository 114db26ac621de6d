/*
 * Maps a TNT.Server database entity to and from a JSON-serializable object whose null members are
 * left out of the output. FillAutomatically and FillManually copy entity data in, turning the
 * related config, deployment states and dedicated tenants into embedded objects or reference
 * objects according to ImportReferenceHandling; FillManually also flattens each deployment state
 * into a tenant reference that carries its state, time and failure reason. ExportToGeminiObject
 * writes scalar members back, skipping nulls and members whose ignore flag is set, and
 * ExportReferencedObjects writes the relations according to ExportReferenceHandling. With the
 * constructor's settings, the tenant list in Tenants_Ref is what decides, on export, which
 * deployment-state rows are created or deleted. The ignore flags and the two handling dictionaries
 * are the shared state that steers both directions.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace TNT.Poco
{
    public partial class Server : SellenorDBEntityTenant
    {
        /// <summary>
        /// Not filled by FillAutomatically: FillManually builds it from the entity's deployment
        /// states. With the constructor's export settings it is also the input the custom reference
        /// export compares against, so it must hold the full desired tenant list; null leaves the
        /// states as they are, and an empty list removes them all.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public List<Tenant.ReferenceObject> Tenants_Ref;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string DisplayName;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string ServerName;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? Port;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string Address;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? State;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public List<string> Administrators;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string NotificationSender;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string NotificationReplyTo;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string TemplatePoco;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public System.DateTime? LastDeployment;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string Comment;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? ProcHistMaxHours;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? ProcHistMaxCount;
        /// <summary>
        /// Config and Config_Ref are alternatives: on import the embedded Config is filled when the
        /// ImportReferenceHandling entry is non-null and Config_Ref when it is null; export chooses
        /// the same way from ExportReferenceHandling.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public Config Config;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public Config.ReferenceObject Config_Ref;
        /// <summary>
        /// TenantStates and TenantStates_Ref, like the TenantsDedicatedTo pair below, follow the
        /// same embedded-or-reference choice as Config, and each list stays null when the entity's
        /// collection is empty.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public List<ServerDeploymentState> TenantStates;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public List<ServerDeploymentState.ReferenceObject> TenantStates_Ref;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public List<Tenant> TenantsDedicatedTo;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public List<Tenant.ReferenceObject> TenantsDedicatedTo_Ref;

        /// <summary>
        /// Runs after the base fill and adds Tenants_Ref, one tenant reference per deployment
        /// state, carrying that state's State, LastDeployment and FailReason. Example: a server
        /// with states (tenant 7, state 2) and (no tenant, state 0) yields one reference, for
        /// tenant 7 with DeploymentState 2.
        /// </summary>
        protected override void FillManually(SellenorDBEntity e, bool noid)
        {
            base.FillManually(e, noid);
            SellenorDBCollection<TNT.ServerDeploymentState> stats = ((TNT.Server)e).TenantStates;
            // With no states, Tenants_Ref stays null and is omitted from JSON; if states exist but
            // none has a tenant, it becomes an empty list instead.
            if (stats.Count == 0)
            {
                return;
            }
            Tenants_Ref = new List<Tenant.ReferenceObject>();
            foreach (TNT.ServerDeploymentState tenantState in stats)
            {
                if (tenantState.Tenant != null)
                {
                    Tenant.ReferenceObject ro = new Tenant.ReferenceObject();
                    ro.Fill(tenantState.Tenant);
                    ro.DeploymentState = tenantState.State;
                    ro.LastDeployment = PocoEntity.ConvertSellenorDateTime(tenantState.LastDeployment);
                    ro.FailReason = tenantState.FailReason;
                    Tenants_Ref.Add(ro);
                }
            }
        }

        /// <summary>
        /// The dictionaries and flags set here are read later by the fill, protect and export
        /// methods, so changing them takes effect only for calls made afterwards.
        /// </summary>
        public Server()
        {
            // A non-null ImportInfo makes FillAutomatically embed the config and deployment states
            // as full objects rather than reference objects; TenantsDedicatedTo gets no entry
            // here.
            ImportReferenceHandling[TNT.Server.MemberSchema.TenantStates] = new ImportInfo();
            ImportReferenceHandling[TNT.Server.MemberSchema.Config] = new ImportInfo();
            // With these set, State and LastDeployment flow only from the entity into this object:
            // ExportToGeminiObject skips them until the flags are cleared.
            State_Poco2Gemini_Ignore = true;
            LastDeployment_Poco2Gemini_Ignore = true;
            // Together these send the TenantStates export down the custom path, and the null
            // ExportInfo picks its reference branch, so exporting runs
            // TenantStates_Poco2Gemini_CustomExportReference, driven by Tenants_Ref.
            TenantStates_Poco2Gemini_AsCustom = true;
            ExportReferenceHandling[TNT.Server.MemberSchema.TenantStates] = null;
        }

        /// <summary>
        /// Embedded deployment states need no custom handling: they are written like any embedded list.
        /// </summary>
        private void TenantStates_Poco2Gemini_CustomExport(SellenorDBContext ctx, List<ServerDeploymentState> states, TNT.Server s, SellenorRFLSchemaElement se, bool creating, ExportInfo info)
        {
            // A null list leaves the stored states unchanged rather than clearing them.
            if (states != null)
                Services.SetMultiObject<ServerDeploymentState, TNT.ServerDeploymentState>(ctx, states, s, se, creating, info);
        }

        /// <summary>
        /// Reconciles the server's deployment-state rows with the tenants listed in Tenants_Ref;
        /// the reference list and schema element passed in are not used. Tenants in the list
        /// without a state get a new state, states for tenants no longer listed are deleted, and
        /// tenants in both keep their state untouched. Example: current tenants {A, B} and
        /// Tenants_Ref {B, C}: a state for C is created with State 0, A's state is deleted and B's
        /// is kept.
        /// </summary>
        private void TenantStates_Poco2Gemini_CustomExportReference(SellenorDBContext ctx, List<ServerDeploymentState.ReferenceObject> ignored1, TNT.Server s, SellenorRFLSchemaElement ignored2, bool creating)
        {
            // Null leaves the states as they are, unlike an empty list, which removes them all.
            if (Tenants_Ref == null)
            {
                return;
            }
            // States with no tenant are left out here, so this method never deletes them.
            List<TNT.Tenant> oldTenants = s.TenantStates.Select(st => st.Tenant).Where(t => t != null).ToList();
            IEnumerable<TNT.Tenant> newTenants;
            if (Tenants_Ref.Count == 0)
            {
                newTenants = new List<TNT.Tenant>();
            }
            else
            {
                // One ID filter per requested tenant, combined with OR, loads the listed tenants
                // in one query.
                SellenorDBSelector sel = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
                // Each entry must carry an ObjectID; a null one throws InvalidOperationException
                // from .Value.
                sel.AddNodes(Tenants_Ref.Select(t => SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, t.ObjectID.Value)));
                ctx.LoadEntities(out SellenorDBCollection<TNT.Tenant> ts, sel);
                // Fewer loaded tenants than requested IDs means some do not exist, and the request
                // fails with 404 before any state is created or deleted. Example: IDs 4 and 9 with
                // only 4 stored gives "Tenant(s) with object ID(s) 9 not found."
                if (ts.Count != Tenants_Ref.Count)
                {
                    IEnumerable<long> missingTenants = Tenants_Ref.Select(t => t.ObjectID.Value).Except(ts.Select(t => t.ObjectID));
                    string missing = string.Join(", ", missingTenants);
                    throw new ObjAccess.Poco.ResponseException(HttpStatusCode.NotFound, "Tenant(s) with object ID(s) " + missing + " not found.");
                }
                newTenants = ts;
            }
            // Except uses the Tenant type's own equality to decide which tenants are new and which
            // are removed.
            foreach (TNT.Tenant tenant in newTenants.Except(oldTenants))
            {
                TNT.ServerDeploymentState stat = Services.CreateEntity<TNT.ServerDeploymentState>(ctx);
                // New links start at State 0; LastDeployment and FailReason are not set here.
                stat.State = 0L;
                stat.Tenant = tenant;
                stat.Server = s;
                ctx.UpdateEntity(stat);
            }
            foreach (TNT.Tenant tenant in oldTenants.Except(newTenants))
            {
                // Finds the state row linking this tenant to this server so that it can be
                // deleted.
                SellenorDBSelector sel = new SellenorDBSelector(true);
                sel.AddNode(SellenorDBFilter.F(TNT.ServerDeploymentState.MemberSchema.Tenant, tenant.ObjectID));
                sel.AddNode(SellenorDBFilter.F(TNT.ServerDeploymentState.MemberSchema.Server, s.ObjectID));
                TNT.ServerDeploymentState tenantState = ctx.GetSingle<TNT.ServerDeploymentState>(sel);
                ctx.DeleteEntity(tenantState);
            }
            // Records the change of the server's tenant set under the label "Tenants", comparing
            // the old and new tenant lists rather than the state rows.
            ChangeLogData.SetCustomRelationMulti(TNT.Server.MemberSchema.TenantStates, "Tenants", oldTenants, newTenants, true);
        }

        /// <summary>
        /// Copies each scalar member from the entity unless its Gemini2Poco ignore flag is set,
        /// then fills each relation whose member has an ImportReferenceHandling entry: a null entry
        /// gives reference objects, a non-null one gives embedded objects filled with that
        /// ImportInfo and the noid flag. Relations without an entry, empty collections and a null
        /// Config leave their members null.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TNT.Server s = (TNT.Server)e;
            base.FillAutomatically(s, noid);
            if (!DisplayName_Gemini2Poco_Ignore) DisplayName = s.DisplayName;
            if (!ServerName_Gemini2Poco_Ignore) ServerName = s.ServerName;
            if (!Port_Gemini2Poco_Ignore) Port = s.Port;
            if (!Address_Gemini2Poco_Ignore) Address = s.Address;
            if (!State_Gemini2Poco_Ignore) State = s.State;
            // Administrators and LastDeployment need type conversion; ExportToGeminiObject uses
            // the same PocoEntity helpers in the reverse direction.
            if (!Administrators_Gemini2Poco_Ignore) Administrators = PocoEntity.ConvertSellenorWStringArray(s.Administrators);
            if (!NotificationSender_Gemini2Poco_Ignore) NotificationSender = s.NotificationSender;
            if (!NotificationReplyTo_Gemini2Poco_Ignore) NotificationReplyTo = s.NotificationReplyTo;
            if (!TemplatePoco_Gemini2Poco_Ignore) TemplatePoco = s.TemplatePoco;
            if (!LastDeployment_Gemini2Poco_Ignore) LastDeployment = PocoEntity.ConvertSellenorDateTime(s.LastDeployment);
            if (!Comment_Gemini2Poco_Ignore) Comment = s.Comment;
            if (!ProcHistMaxHours_Gemini2Poco_Ignore) ProcHistMaxHours = s.ProcHistMaxHours;
            if (!ProcHistMaxCount_Gemini2Poco_Ignore) ProcHistMaxCount = s.ProcHistMaxCount;
            if (ImportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.Config))
            {
                ServerConfig c = s.Config;
                if (c != null)
                {
                    ImportInfo info = ImportReferenceHandling[TNT.Server.MemberSchema.Config];
                    if (info == null)
                    {
                        Config_Ref = new Config.ReferenceObject();
                        Config_Ref.Fill(c);
                    }
                    else
                    {
                        Config = new Config();
                        Config.FillEmbedded(c, noid, info);
                    }
                }
            }
            // With the constructor's default entry, this branch embeds full ServerDeploymentState
            // objects, so TenantStates_Ref stays null after import.
            if (ImportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.TenantStates))
            {
                SellenorDBCollection<TNT.ServerDeploymentState> entities = s.TenantStates;
                if (entities.Count != 0)
                {
                    ImportInfo info = ImportReferenceHandling[TNT.Server.MemberSchema.TenantStates];
                    if (info == null)
                    {
                        TenantStates_Ref = new List<ServerDeploymentState.ReferenceObject>();
                        foreach (TNT.ServerDeploymentState entity in entities)
                        {
                            ServerDeploymentState.ReferenceObject obj = new ServerDeploymentState.ReferenceObject();
                            obj.Fill(entity);
                            TenantStates_Ref.Add(obj);
                        }
                    }
                    else
                    {
                        TenantStates = new List<ServerDeploymentState>();
                        foreach (TNT.ServerDeploymentState entity in entities)
                        {
                            ServerDeploymentState obj = new ServerDeploymentState();
                            obj.FillEmbedded(entity, noid, info);
                            TenantStates.Add(obj);
                        }
                    }
                }
            }
            // The constructor adds no entry for this member, so this relation is skipped unless an
            // entry is added before filling.
            if (ImportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.TenantsDedicatedTo))
            {
                SellenorDBCollection<TNT.Tenant> entities = s.TenantsDedicatedTo;
                if (entities.Count != 0)
                {
                    ImportInfo info = ImportReferenceHandling[TNT.Server.MemberSchema.TenantsDedicatedTo];
                    if (info == null)
                    {
                        TenantsDedicatedTo_Ref = new List<Tenant.ReferenceObject>();
                        foreach (TNT.Tenant entity in entities)
                        {
                            Tenant.ReferenceObject obj = new Tenant.ReferenceObject();
                            obj.Fill(entity);
                            TenantsDedicatedTo_Ref.Add(obj);
                        }
                    }
                    else
                    {
                        TenantsDedicatedTo = new List<Tenant>();
                        foreach (TNT.Tenant entity in entities)
                        {
                            Tenant obj = new Tenant();
                            obj.FillEmbedded(entity, noid, info);
                            TenantsDedicatedTo.Add(obj);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Protects only embedded objects, never reference objects. For each relation the import
        /// entry wins: if ImportReferenceHandling has the key, its value alone decides, and
        /// ExportReferenceHandling is checked only when that key is absent. Example: an import
        /// entry that is present but null, with a non-null export entry, leaves Config unprotected.
        /// Null lists and null items are skipped.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.Config))
            {
                if (ImportReferenceHandling[TNT.Server.MemberSchema.Config] != null) Config?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.Config))
            {
                if (ExportReferenceHandling[TNT.Server.MemberSchema.Config] != null) Config?.Protect(dataProtector);
            }
            if (TenantStates != null)
            {
                if (ImportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.TenantStates))
                {
                    if (ImportReferenceHandling[TNT.Server.MemberSchema.TenantStates] != null)
                    {
                        foreach (ServerDeploymentState item in TenantStates)
                        {
                            item?.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.TenantStates))
                {
                    if (ExportReferenceHandling[TNT.Server.MemberSchema.TenantStates] != null)
                    {
                        foreach (ServerDeploymentState item in TenantStates)
                        {
                            item?.Protect(dataProtector);
                        }
                    }
                }
            }
            if (TenantsDedicatedTo != null)
            {
                if (ImportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.TenantsDedicatedTo))
                {
                    if (ImportReferenceHandling[TNT.Server.MemberSchema.TenantsDedicatedTo] != null)
                    {
                        foreach (Tenant item in TenantsDedicatedTo)
                        {
                            item?.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.TenantsDedicatedTo))
                {
                    if (ExportReferenceHandling[TNT.Server.MemberSchema.TenantsDedicatedTo] != null)
                    {
                        foreach (Tenant item in TenantsDedicatedTo)
                        {
                            item?.Protect(dataProtector);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors ProtectAutomatically with the same precedence and null handling, so the same
        /// embedded objects are unprotected.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.Config))
            {
                if (ImportReferenceHandling[TNT.Server.MemberSchema.Config] != null) Config?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.Config))
            {
                if (ExportReferenceHandling[TNT.Server.MemberSchema.Config] != null) Config?.Unprotect(dataProtector);
            }
            if (TenantStates != null)
            {
                if (ImportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.TenantStates))
                {
                    if (ImportReferenceHandling[TNT.Server.MemberSchema.TenantStates] != null)
                    {
                        foreach (ServerDeploymentState item in TenantStates)
                        {
                            item?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.TenantStates))
                {
                    if (ExportReferenceHandling[TNT.Server.MemberSchema.TenantStates] != null)
                    {
                        foreach (ServerDeploymentState item in TenantStates)
                        {
                            item?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            if (TenantsDedicatedTo != null)
            {
                if (ImportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.TenantsDedicatedTo))
                {
                    if (ImportReferenceHandling[TNT.Server.MemberSchema.TenantsDedicatedTo] != null)
                    {
                        foreach (Tenant item in TenantsDedicatedTo)
                        {
                            item?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.TenantsDedicatedTo))
                {
                    if (ExportReferenceHandling[TNT.Server.MemberSchema.TenantsDedicatedTo] != null)
                    {
                        foreach (Tenant item in TenantsDedicatedTo)
                        {
                            item?.Unprotect(dataProtector);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When set, FillAutomatically leaves the matching member as it is instead of copying it
        /// from the entity; each starts as false.
        /// </summary>
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ServerName_Gemini2Poco_Ignore { get; set;}
        [JsonIgnore]
        protected bool Port_Gemini2Poco_Ignore { get; set;}
        [JsonIgnore]
        protected bool Address_Gemini2Poco_Ignore { get; set;}
        [JsonIgnore]
        protected bool State_Gemini2Poco_Ignore { get; set;}
        [JsonIgnore]
        protected bool Administrators_Gemini2Poco_Ignore { get; set;}
        [JsonIgnore]
        protected bool NotificationSender_Gemini2Poco_Ignore { get; set;}
        [JsonIgnore]
        protected bool NotificationReplyTo_Gemini2Poco_Ignore { get; set;}
        [JsonIgnore]
        protected bool TemplatePoco_Gemini2Poco_Ignore { get; set;}
        [JsonIgnore]
        protected bool LastDeployment_Gemini2Poco_Ignore { get; set;}
        [JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore { get; set;}
        [JsonIgnore]
        protected bool ProcHistMaxHours_Gemini2Poco_Ignore { get; set;}
        [JsonIgnore]
        protected bool ProcHistMaxCount_Gemini2Poco_Ignore { get; set;}
        /// <summary>
        /// Sets every Gemini2Poco ignore flag, so a later FillAutomatically copies no scalar
        /// members, while relations are still governed by ImportReferenceHandling. Clearing single
        /// flags afterwards turns just those members back on.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            DisplayName_Gemini2Poco_Ignore = true;
            ServerName_Gemini2Poco_Ignore = true;
            Port_Gemini2Poco_Ignore = true;
            Address_Gemini2Poco_Ignore = true;
            State_Gemini2Poco_Ignore = true;
            Administrators_Gemini2Poco_Ignore = true;
            NotificationSender_Gemini2Poco_Ignore = true;
            NotificationReplyTo_Gemini2Poco_Ignore = true;
            TemplatePoco_Gemini2Poco_Ignore = true;
            LastDeployment_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            ProcHistMaxHours_Gemini2Poco_Ignore = true;
            ProcHistMaxCount_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// When set, ExportToGeminiObject does not write the matching member to the entity; the
        /// constructor sets this for State and LastDeployment.
        /// </summary>
        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ServerName_Poco2Gemini_Ignore { get; set;}
        [JsonIgnore]
        protected bool Port_Poco2Gemini_Ignore { get; set;}
        [JsonIgnore]
        protected bool Address_Poco2Gemini_Ignore { get; set;}
        [JsonIgnore]
        protected bool State_Poco2Gemini_Ignore { get; set;}
        [JsonIgnore]
        protected bool Administrators_Poco2Gemini_Ignore { get; set;}
        [JsonIgnore]
        protected bool NotificationSender_Poco2Gemini_Ignore { get; set;}
        [JsonIgnore]
        protected bool NotificationReplyTo_Poco2Gemini_Ignore { get; set;}
        [JsonIgnore]
        protected bool TemplatePoco_Poco2Gemini_Ignore { get; set;}
        [JsonIgnore]
        protected bool LastDeployment_Poco2Gemini_Ignore { get; set;}
        [JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore { get; set;}
        [JsonIgnore]
        protected bool ProcHistMaxHours_Poco2Gemini_Ignore { get; set;}
        [JsonIgnore]
        protected bool ProcHistMaxCount_Poco2Gemini_Ignore { get; set;}

        /// <summary>
        /// Selects the custom TenantStates export in ExportReferencedObjects;
        /// DeactivateAllPoco2Gemini does not change it.
        /// </summary>
        [JsonIgnore]
        protected bool TenantStates_Poco2Gemini_AsCustom { get; set; }
        /// <summary>
        /// Sets every scalar Poco2Gemini ignore flag so that ExportToGeminiObject writes none of
        /// this class's members; TenantStates_Poco2Gemini_AsCustom and the reference dictionaries
        /// are not touched, so ExportReferencedObjects still runs as before.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            DisplayName_Poco2Gemini_Ignore = true;
            ServerName_Poco2Gemini_Ignore = true;
            Port_Poco2Gemini_Ignore = true;
            Address_Poco2Gemini_Ignore = true;
            State_Poco2Gemini_Ignore = true;
            Administrators_Poco2Gemini_Ignore = true;
            NotificationSender_Poco2Gemini_Ignore = true;
            NotificationReplyTo_Poco2Gemini_Ignore = true;
            TemplatePoco_Poco2Gemini_Ignore = true;
            LastDeployment_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
            ProcHistMaxHours_Poco2Gemini_Ignore = true;
            ProcHistMaxCount_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Writes scalar members into the entity after the base export. A member is written only
        /// when its ignore flag is clear and it has a value, so null never clears a stored value:
        /// an object carrying only Port = 8080 changes just the entity's Port.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TNT.Server s = (TNT.Server)entity;
            base.ExportToGeminiObject(s);
            if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null) s.DisplayName = DisplayName;
            if (!ServerName_Poco2Gemini_Ignore && ServerName != null) s.ServerName = ServerName;
            if (!Port_Poco2Gemini_Ignore && Port.HasValue) s.Port = Port.Value;
            if (!Address_Poco2Gemini_Ignore && Address != null) s.Address = Address;
            if (!State_Poco2Gemini_Ignore && State.HasValue) s.State = State.Value;
            if (!Administrators_Poco2Gemini_Ignore && Administrators != null) s.Administrators = PocoEntity.ConvertSellenorWStringArray(Administrators);
            if (!NotificationSender_Poco2Gemini_Ignore && NotificationSender != null) s.NotificationSender = NotificationSender;
            if (!NotificationReplyTo_Poco2Gemini_Ignore && NotificationReplyTo != null) s.NotificationReplyTo = NotificationReplyTo;
            if (!TemplatePoco_Poco2Gemini_Ignore && TemplatePoco != null) s.TemplatePoco = TemplatePoco;
            if (!LastDeployment_Poco2Gemini_Ignore && LastDeployment.HasValue) s.LastDeployment = PocoEntity.ConvertSellenorDateTime(LastDeployment.Value);
            if (!Comment_Poco2Gemini_Ignore && Comment != null) s.Comment = Comment;
            if (!ProcHistMaxHours_Poco2Gemini_Ignore && ProcHistMaxHours.HasValue) s.ProcHistMaxHours = ProcHistMaxHours.Value;
            if (!ProcHistMaxCount_Poco2Gemini_Ignore && ProcHistMaxCount.HasValue) s.ProcHistMaxCount = ProcHistMaxCount.Value;
        }

        /// <summary>
        /// Writes relations after the base export, one block per member with an
        /// ExportReferenceHandling entry: a non-null ExportInfo writes embedded objects, and a null
        /// one writes the _Ref reference list. In each branch the change log is written before the
        /// entity is changed. Outside the custom TenantStates path, a null member makes its branch
        /// do nothing.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TNT.Server s = (TNT.Server)entity;
            base.ExportReferencedObjects(ctx, s);
            if (ExportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.Config))
            {
                ExportInfo info = ExportReferenceHandling[TNT.Server.MemberSchema.Config];
                if (info != null)
                {
                    if (Config != null) 
                    {
                        Services.SetChangeLogObject<Server, Config>(this, TNT.Server.MemberSchema.Config, Config, info.LogAsReference);
                        Services.SetSingleObject<Config,ServerConfig>(ctx, Config, s, TNT.Server.MemberSchema.Config, IsCreating(s), info);
                    }
                }
                else if (Config_Ref != null) 
                {
                    Services.SetChangeLogReference<Server, Config.ReferenceObject>(this, TNT.Server.MemberSchema.Config, Config_Ref);
                    Services.SetSingleReference<Config.ReferenceObject,ServerConfig>(ctx, Config_Ref, s, TNT.Server.MemberSchema.Config);
                }
            }
            // With the custom flag on, TenantStates bypasses the generic helpers: a non-null
            // ExportInfo goes to TenantStates_Poco2Gemini_CustomExport, and a null one goes to
            // TenantStates_Poco2Gemini_CustomExportReference, which works from Tenants_Ref rather
            // than TenantStates_Ref.
            if (TenantStates_Poco2Gemini_AsCustom && ExportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.TenantStates))
            {
                ExportInfo info = ExportReferenceHandling[TNT.Server.MemberSchema.TenantStates];
                if (info != null)
                {
                    Services.SetChangeLogObject<Server, ServerDeploymentState>(this, TNT.Server.MemberSchema.TenantStates, TenantStates, info.LogAsReference);
                    TenantStates_Poco2Gemini_CustomExport(ctx, TenantStates, s, TNT.Server.MemberSchema.TenantStates, IsCreating(s), info);
                }
                else
                {
                    // TenantStates_Ref is logged here as given, even when null; the change to the
                    // tenant set is logged separately inside the custom method.
                    Services.SetChangeLogReference<Server, ServerDeploymentState.ReferenceObject>(this, TNT.Server.MemberSchema.TenantStates, TenantStates_Ref);
                    TenantStates_Poco2Gemini_CustomExportReference(ctx, TenantStates_Ref, s, TNT.Server.MemberSchema.TenantStates, IsCreating(s));
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.TenantStates))
            {
                // This generic path is used when the custom flag is cleared: embedded states go
                // through SetMultiObject and references through SetMultiReference.
                ExportInfo info = ExportReferenceHandling[TNT.Server.MemberSchema.TenantStates];
                if (info != null)
                {
                    if (TenantStates != null) 
                    {
                        Services.SetChangeLogObject<Server, ServerDeploymentState>(this, TNT.Server.MemberSchema.TenantStates, TenantStates, info.LogAsReference);
                        Services.SetMultiObject< ServerDeploymentState,TNT.ServerDeploymentState>(ctx, TenantStates, s, TNT.Server.MemberSchema.TenantStates, IsCreating(s), info);
                    }
                }
                else if (TenantStates_Ref != null) 
                {
                    Services.SetChangeLogReference<Server, ServerDeploymentState.ReferenceObject>(this, TNT.Server.MemberSchema.TenantStates, TenantStates_Ref);
                    Services.SetMultiReference< ServerDeploymentState.ReferenceObject,TNT.ServerDeploymentState>(ctx, TenantStates_Ref, s, TNT.Server.MemberSchema.TenantStates);
                }
            }
            // TenantsDedicatedTo has no custom handling and follows the generic
            // embedded-or-reference choice.
            if (ExportReferenceHandling.ContainsKey(TNT.Server.MemberSchema.TenantsDedicatedTo))
            {
                ExportInfo info = ExportReferenceHandling[TNT.Server.MemberSchema.TenantsDedicatedTo];
                if (info != null)
                {
                    if (TenantsDedicatedTo != null) 
                    {
                        Services.SetChangeLogObject<Server, Tenant>(this, TNT.Server.MemberSchema.TenantsDedicatedTo, TenantsDedicatedTo, info.LogAsReference);
                        Services.SetMultiObject< Tenant,TNT.Tenant>(ctx, TenantsDedicatedTo, s, TNT.Server.MemberSchema.TenantsDedicatedTo, IsCreating(s), info);
                    }
                }
                else if (TenantsDedicatedTo_Ref != null) 
                {
                    Services.SetChangeLogReference<Server, Tenant.ReferenceObject>(this, TNT.Server.MemberSchema.TenantsDedicatedTo, TenantsDedicatedTo_Ref);
                    Services.SetMultiReference< Tenant.ReferenceObject,TNT.Tenant>(ctx, TenantsDedicatedTo_Ref, s, TNT.Server.MemberSchema.TenantsDedicatedTo);
                }
            }
        }

    }
}
