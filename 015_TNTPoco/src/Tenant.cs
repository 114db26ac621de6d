/*
 * Maps a tenant between the database entity TNT.Tenant and a JSON object, in both directions.
 * Reading runs FillAutomatically and FillManually: each scalar is copied unless its Gemini2Poco
 * ignore flag is set, and each linked object becomes either an embedded object or a
 * ReferenceObject, depending on that member's ImportReferenceHandling entry. Writing runs
 * ExportToGeminiObject for scalars, gated by Poco2Gemini ignore flags and null checks, then
 * ExportReferencedObjects for links, driven by ExportReferenceHandling. The constructor sets the
 * default flags and table entries, and PrepareForLicenseUpdate and PrepareForCompactView narrow
 * them, so those must be called before filling or exporting. ProtectAutomatically and
 * UnprotectAutomatically encrypt and decrypt AllAccessPassword and recurse into the embedded
 * children that the two tables select.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace TNT.Poco
{
    public partial class Tenant : SellenorDBEntityTenant
    {
        /// <summary>
        /// Not a stored member. FillManually builds it from the tenant's ServerStates, one entry
        /// per state that has a Server. On export, ServerStates_Poco2Gemini_CustomExportReference
        /// treats it as the full set of servers the tenant should be linked to. Null leaves the
        /// deployments untouched, while an empty list removes all of them.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Server.ReferenceObject> Servers_Ref;

        /// <summary>
        /// Read from the entity, but not written back by default, because the constructor sets
        /// Identifier_Poco2Gemini_Ignore. A client can see this value but cannot change it through
        /// ExportToGeminiObject.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String Identifier;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String DisplayName;

        /// <summary>
        /// Converted with PocoEntity.ConvertSellenorWStringArray in both directions. On export a
        /// null list keeps the entity's domains, while an empty list is not null and is written. On
        /// serialization a null list is left out of the JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<String> AssignedDomains;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<String> LoginDomains;

        /// <summary>
        /// Shown to clients but ignored on export by default, like Identifier, LockedConfigBy and
        /// the two license fields.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? State;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? AppliedMasterConfigDate;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String UniqueLogName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Boolean? UseAssignedDomainsForLogin;

        /// <summary>
        /// Holds plaintext only while IsAllAccessPasswordEncrypted is false, because
        /// ProtectAllAccessPassword moves the value into AllAccessPasswordEncrypted and nulls this
        /// field. The constructor turns off both reading it from the entity and writing it back, so
        /// a default fill leaves it null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String AllAccessPassword;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<String> Administrators;

        /// <summary>
        /// Ignored on export by default (LockedConfigBy_Poco2Gemini_Ignore), so it reflects the
        /// entity and cannot be changed from this object.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String LockedConfigBy;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String NotificationSender;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String NotificationReplyTo;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String Comment;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Boolean? UseRelay;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Boolean? ActivateUserLicencing;

        /// <summary>
        /// Nullable, so an omitted value on export keeps the entity's count. For example, 50 is
        /// written as 50, and null writes nothing.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? ProcHistMaxCount;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? ProcHistMaxHours;

        /// <summary>
        /// Set on read and ignored on export by default, so a client cannot change the creation
        /// date through this object.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? CreationDate;

        /// <summary>
        /// Ignored on export by default. PrepareForLicenseUpdate re-enables export of only this
        /// field and IsVersionLicensed.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? ExpiringDate;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Boolean? IsVersionLicensed;

        /// <summary>
        /// Embedded form of the deployment-state list. FillAutomatically fills it only when
        /// ImportReferenceHandling holds a non-null entry for ServerStates, and this class's
        /// constructor adds no such entry. The servers a client sees come through Servers_Ref
        /// instead.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ServerDeploymentState> ServerStates;

        /// <summary>
        /// Passed to the ServerStates custom export, but that method works from Servers_Ref rather
        /// than this list. The list is used directly only on the generic path, when
        /// ServerStates_Poco2Gemini_AsCustom is false.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ServerDeploymentState.ReferenceObject> ServerStates_Ref;

        /// <summary>
        /// Each link has an embedded field and a _Ref field, and FillAutomatically fills at most
        /// one of the two. The _Ref field is filled when the member's ImportReferenceHandling entry
        /// is null; the embedded field is filled when the entry holds an ImportInfo. With the
        /// constructor's entries, MasterConfig stays null on read and MasterConfig_Ref is filled.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Config MasterConfig;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Config.ReferenceObject MasterConfig_Ref;

        /// <summary>
        /// Written to the entity type TNT.MasterConfig, like MasterConfig. The constructor gives it
        /// an import entry but no export entry, so ExportReferencedObjects leaves the entity's link
        /// unchanged unless an entry is added.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Config AppliedMasterConfig;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Config.ReferenceObject AppliedMasterConfig_Ref;

        /// <summary>
        /// Embedded in both directions by default. Its import entry holds an ImportInfo, and its
        /// export entry holds an ExportInfo with CreateMissing, DeleteUnused and ExportData set. On
        /// export it is written as entity type TNT.DatabaseConnectionTenant.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DatabaseConnection Database;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DatabaseConnection.ReferenceObject Database_Ref;

        /// <summary>
        /// DirectoryLDIF, DirectoryAzure and DirectoryAD share the DirectoryConnection type here.
        /// ExportReferencedObjects writes them as the distinct entity types
        /// TNT.DirectoryConnectionLDIF, TNT.DirectoryConnectionAzure and TNT.DirectoryConnectionAD,
        /// so the three slots are not interchangeable.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DirectoryConnection DirectoryLDIF;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DirectoryConnection.ReferenceObject DirectoryLDIF_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DirectoryConnection DirectoryAzure;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DirectoryConnection.ReferenceObject DirectoryAzure_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DirectoryConnection DirectoryAD;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DirectoryConnection.ReferenceObject DirectoryAD_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ConfigLimits ConfigLimits;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ConfigLimits.ReferenceObject ConfigLimits_Ref;

        /// <summary>
        /// Read and exported as a reference only, through DedicatedServer_Ref, because both of its
        /// table entries are null by default.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Server DedicatedServer;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Server.ReferenceObject DedicatedServer_Ref;

        /// <summary>
        /// Embedded by default. DisallowSetRelayDisplayName acts on this object only when it has
        /// been filled. PrepareForCompactView removes its import entry, which leaves both Relay and
        /// Relay_Ref null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SmtpConnection Relay;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SmtpConnection.ReferenceObject Relay_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public UserRequestSettings UserRequestSettings;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public UserRequestSettings.ReferenceObject UserRequestSettings_Ref;

        /// <summary>
        /// Gets no entry in either table from the constructor, so FillAutomatically,
        /// ExportReferencedObjects and the protect methods skip this list unless a caller adds an
        /// entry.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<KMSTenant> KeymanagerTenants;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<KMSTenant.ReferenceObject> KeymanagerTenants_Ref;

        /// <summary>
        /// The entries set here are read by FillAutomatically, ProtectAutomatically,
        /// UnprotectAutomatically and ExportReferencedObjects, so editing them changes what a
        /// client sees and what is written. A key present with a null value selects reference
        /// handling, while an absent key skips the member entirely. The Prepare methods rely on
        /// this difference when they remove or clear keys.
        /// </summary>
        public Tenant()
        {
            // gemini to poco is active for all properties by default
            // ignore properties on default initialization
            AllAccessPassword_Gemini2Poco_Ignore = true;

            // initialize field hadling for reference objects
            ImportReferenceHandling[TNT.Tenant.MemberSchema.Database] = new ImportInfo(); // import entirely (embedded)
            // In FillAutomatically a present key with a null value takes the reference branch, so
            // MasterConfig_Ref is filled when the entity has a master config. Only removing the
            // key would skip the member. The same holds for the two lines below.
            ImportReferenceHandling[TNT.Tenant.MemberSchema.MasterConfig] = null; // do not import at all
            ImportReferenceHandling[TNT.Tenant.MemberSchema.AppliedMasterConfig] = null; // do not import at all
            ImportReferenceHandling[TNT.Tenant.MemberSchema.DedicatedServer] = null; // do not import at all
            // Each ImportInfo stored here is handed to the child's FillEmbedded as recInfo, so the
            // child is filled field by field using its own handling rules.
            ImportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryAD] = new ImportInfo(); // import entirely (embedded)
            ImportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryAzure] = new ImportInfo(); // import entirely (embedded)
            ImportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryLDIF] = new ImportInfo(); // import entirely (embedded)
            ImportReferenceHandling[TNT.Tenant.MemberSchema.ConfigLimits] = new ImportInfo(); // import entirely (embedded)
            ImportReferenceHandling[TNT.Tenant.MemberSchema.Relay] = new ImportInfo(); // import entirely (embedded)
            ImportReferenceHandling[TNT.Tenant.MemberSchema.UserRequestSettings] = new ImportInfo(); // import entirely (embedded)

            // initialize poco to gemini
            CreationDate_Poco2Gemini_Ignore = true;
            // Fields ignored here are still read for display but are not written by
            // ExportToGeminiObject. PrepareForLicenseUpdate first ignores every field, then
            // re-enables only ExpiringDate and IsVersionLicensed.
            ExpiringDate_Poco2Gemini_Ignore = true;
            IsVersionLicensed_Poco2Gemini_Ignore = true;
            LockedConfigBy_Poco2Gemini_Ignore = true;
            State_Poco2Gemini_Ignore = true;
            Identifier_Poco2Gemini_Ignore = true;
            // Together with the Gemini2Poco ignore set above, this means the password is neither
            // read from nor written to the entity by default.
            AllAccessPassword_Poco2Gemini_Ignore = true;

            // initialize export handling for reference objects
            ExportReferenceHandling[TNT.Tenant.MemberSchema.Database] = new ExportInfo() { CreateMissing = true, DeleteUnused = true, ExportData = true }; // export entirely (embedded)
            // With a null entry, ExportReferencedObjects links the entity through
            // MasterConfig_Ref. It writes nothing for this member when MasterConfig_Ref is null.
            ExportReferenceHandling[TNT.Tenant.MemberSchema.MasterConfig] = null; // export as reference only
            ExportReferenceHandling[TNT.Tenant.MemberSchema.DedicatedServer] = null; // export as reference only
            // With AsCustom true and the null ServerStates entry below, ExportReferencedObjects
            // takes the custom reference path, which syncs deployment rows from Servers_Ref. The
            // entry must stay present, because that branch also tests ContainsKey.
            ServerStates_Poco2Gemini_AsCustom = true; // explicitly specifiy custom handling for many-to-many reference
            ExportReferenceHandling[TNT.Tenant.MemberSchema.ServerStates] = null; // export as reference only
            // The ExportInfo objects here are passed unchanged to Services.SetSingleObject, and
            // their LogAsReference is handed to the change log.
            ExportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryAD] = new ExportInfo() { CreateMissing = true, DeleteUnused = true, ExportData = true }; // export entirely (embedded)
            ExportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryAzure] = new ExportInfo() { CreateMissing = true, DeleteUnused = true, ExportData = true }; // export entirely (embedded)
            ExportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryLDIF] = new ExportInfo() { CreateMissing = true, DeleteUnused = true, ExportData = true }; // export entirely (embedded)
            ExportReferenceHandling[TNT.Tenant.MemberSchema.ConfigLimits] = new ExportInfo() { CreateMissing = true, DeleteUnused = true, ExportData = true }; // export entirely (embedded)
            ExportReferenceHandling[TNT.Tenant.MemberSchema.Relay] = new ExportInfo() { CreateMissing = true, DeleteUnused = true, ExportData = true }; // export entirely (embedded)
            ExportReferenceHandling[TNT.Tenant.MemberSchema.UserRequestSettings] = new ExportInfo() { CreateMissing = true, DeleteUnused = true, ExportData = true }; // export entirely (embedded)
        }

        /// <summary>
        /// Turns this object into a license-only update. Afterwards ExportToGeminiObject writes
        /// only ExpiringDate and IsVersionLicensed, and each only if it has a value. No scalar
        /// declared here is read from the entity. With both tables empty, this class neither reads,
        /// writes nor protects any link, including the ServerStates custom path, which also needs a
        /// table entry. Returns this so the call can be chained after construction.
        /// </summary>
        public Tenant PrepareForLicenseUpdate()
        {
            DeactivateAllGemini2Poco();
            DeactivateAllPoco2Gemini();

            ExpiringDate_Poco2Gemini_Ignore = false;
            IsVersionLicensed_Poco2Gemini_Ignore = false;

            // Clearing removes the keys instead of nulling their values. An absent key skips the
            // member, whereas a null value would still fill or export references.
            ImportReferenceHandling.Clear();
            ExportReferenceHandling.Clear();

            return this;
        }

        /// <summary>
        /// Does nothing when Relay was not filled as embedded, for example when the entity has no
        /// relay or after PrepareForCompactView removed its import entry.
        /// </summary>
        public void DisallowSetRelayDisplayName()
        {
            Relay?.DisallowSetDisplayName();
        }



        /// <summary>
        /// Runs against the entity after base.FillManually. It builds Servers_Ref from the tenant's
        /// deployment states, copying each state's State, LastDeployment and FailReason into a
        /// Server.ReferenceObject for its server. For example, three states, one of them without a
        /// Server, produce two entries. With no states, Servers_Ref keeps its current value, which
        /// is null on a fresh object, so the JSON omits it.
        /// </summary>
        protected override void FillManually(SellenorDBEntity e, Boolean noid)
        {
            base.FillManually(e, noid);
            // The cast throws InvalidCastException if the entity is not a TNT.Tenant.
            var t = (TNT.Tenant)e;

            /* tenant does hold the deployment state but
             * requires the user to see the server objects that are deployed on this tenant
             * therefore we create our virtual references here */

            var servers_s = t.ServerStates;
            if (servers_s.Count > 0)
            {
                // Created only when at least one state exists, so a tenant with no deployments
                // never gets an empty Servers_Ref on read.
                Servers_Ref = new List<Server.ReferenceObject>();
                foreach (var state in servers_s)
                {
                    // States without a linked server are skipped, so Servers_Ref can hold fewer
                    // entries than ServerStates.
                    if (state.Server != null)
                    {
                        var sro = new Server.ReferenceObject();
                        // Fill supplies the server's own reference data, and the three lines below
                        // add the per-tenant deployment details from the state row.
                        sro.Fill(state.Server);
                        sro.DeploymentState = state.State;
                        sro.LastDeployment = PocoEntity.ConvertSellenorDateTime(state.LastDeployment);
                        sro.FailReason = state.FailReason;
                        Servers_Ref.Add(sro);
                    }
                }
            }
            
            //fix the empty (new) date transfer
            if (t.AppliedMasterConfig == null)
            {
                t.AppliedMasterConfigDate = null;
            }
        }

        /// <summary>
        /// Embedded deployment states need no custom handling: they are written like any embedded list.
        /// </summary>
        private void ServerStates_Poco2Gemini_CustomExport(SellenorDBContext ctx, List<ServerDeploymentState> states, TNT.Tenant te, SellenorRFLSchemaElement se, bool creating, ExportInfo info)
        {
            // Reached only when the ServerStates export entry holds an ExportInfo, which the
            // constructor does not set. A null list writes nothing.
            if (states != null)
                Services.SetMultiObject<ServerDeploymentState, TNT.ServerDeploymentState>(ctx, states, te, se, creating, info);
        }

        /// <summary>
        /// Makes the tenant's ServerDeploymentState rows match Servers_Ref. It loads the requested
        /// servers, creates a row with State 0 for each server not yet linked, and deletes the row
        /// of each linked server no longer listed. For example, with {A, B} linked and Servers_Ref
        /// {B, C}, a row is created for C, A's row is deleted, and B's row keeps its deployment
        /// data. Null Servers_Ref changes nothing, and an empty list deletes every row.
        /// </summary>
        private void ServerStates_Poco2Gemini_CustomExportReference(SellenorDBContext ctx, List<ServerDeploymentState.ReferenceObject> ignored1,
            TNT.Tenant t, SellenorRFLSchemaElement ignored2, Boolean creating)
        {
            /* this does not run if import is specified as many-to-many objects in a new relation array
             * because this results in a gemini null or relation array (null is not forwared to export reference) */
            if (Servers_Ref == null)
                return;

            // The servers currently linked, taken from each state row's Server. Except below
            // compares them with the loaded servers using TNT.Server's default equality.
            var currState = t.ServerStates.Select(st => st.Server).ToList();
            IEnumerable<TNT.Server> newState;
            // An empty request skips the load. newState is then empty, so every current server
            // falls into the delete loop.
            if (Servers_Ref.Count == 0)
            {
                newState = new List<TNT.Server>();
            }
            else
            {
                var selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
                // Adds one ID filter per entry, joined with OR so a single load returns every
                // requested server. Each entry needs an ObjectID, because ObjectID.Value throws
                // InvalidOperationException when it has none.
                selector.AddNodes(Servers_Ref.Select(s => SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, s.ObjectID.Value)));
                ctx.LoadEntities(out SellenorDBCollection<TNT.Server> entities, selector);
                // Checked before any row is touched, so one unknown ID aborts the whole sync with
                // a 404 response. For example, if IDs 5 and 7 are requested and only 5 loads, the
                // message names 7.
                if (entities.Count != Servers_Ref.Count) // server was not found
                {
                    var notFound = string.Join(", ", Servers_Ref.Select(s => s.ObjectID.Value).Except(entities.Select(s => s.ObjectID)));
                    throw new ObjAccess.Poco.ResponseException(System.Net.HttpStatusCode.NotFound, "Server(s) with object ID(s) " + notFound + " not found.");
                }
                newState = entities;
            }

            // set this for operations logging before doing anything wrong
            ChangeLogData.SetCustomRelationMulti(TNT.Tenant.MemberSchema.ServerStates, "Servers", currState, newState, true);

            // add new with null values
            foreach (var addServ in newState.Except(currState))
            {
                // The new row links this tenant to the added server and starts with State 0. It
                // carries no LastDeployment or FailReason, and ctx.UpdateEntity stores it.
                var newST = Services.CreateEntity<TNT.ServerDeploymentState>(ctx);
                newST.State = 0;
                newST.Tenant = t;
                newST.Server = addServ;
                ctx.UpdateEntity(newST);
            }
            // remove old without values
            foreach (var delServ in currState.Except(newState))
            {
                // true gives an AND selector, so the match needs both this tenant and the removed
                // server. That finds the one row linking the two.
                var selector = new SellenorDBSelector(true); // and
                selector.AddNode(SellenorDBFilter.F(TNT.ServerDeploymentState.MemberSchema.Tenant, t.ObjectID));
                selector.AddNode(SellenorDBFilter.F(TNT.ServerDeploymentState.MemberSchema.Server, delServ.ObjectID));
                var st = Contexts.GetSingleInstance<TNT.ServerDeploymentState>(ctx, selector);
                // Only the deployment row is passed to DeleteEntity; the server object is not.
                ctx.DeleteEntity(st);
            }
            // prevent new filling of values for operations logging
            ChangeLogData.SetCustomRelationMulti(TNT.Tenant.MemberSchema.ServerStates, "Servers", currState, newState, true);
        }

        /// <summary>
        /// Narrows a read to listing fields. Call it before filling, because FillAutomatically
        /// checks these flags as it copies, and calling it afterwards does not clear values already
        /// copied. Identifier, DisplayName, State, AppliedMasterConfigDate, LockedConfigBy,
        /// CreationDate, ExpiringDate and IsVersionLicensed are still read.
        /// </summary>
        public void PrepareForCompactView()
        {
            AssignedDomains_Gemini2Poco_Ignore = true;
            LoginDomains_Gemini2Poco_Ignore = true;
            UniqueLogName_Gemini2Poco_Ignore = true;
            UseAssignedDomainsForLogin_Gemini2Poco_Ignore = true;
            AllAccessPassword_Gemini2Poco_Ignore = true;
            Administrators_Gemini2Poco_Ignore = true;
            NotificationSender_Gemini2Poco_Ignore = true;
            NotificationReplyTo_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            UseRelay_Gemini2Poco_Ignore = true;
            ActivateUserLicencing_Gemini2Poco_Ignore = true;
            ProcHistMaxCount_Gemini2Poco_Ignore = true;
            ProcHistMaxHours_Gemini2Poco_Ignore = true;

            // The keys are removed rather than set to null, so Database, ConfigLimits and Relay
            // end up neither embedded nor referenced. The other links keep their constructor
            // handling.
            ImportReferenceHandling.Remove(TNT.Tenant.MemberSchema.Database);
            ImportReferenceHandling.Remove(TNT.Tenant.MemberSchema.ConfigLimits);
            ImportReferenceHandling.Remove(TNT.Tenant.MemberSchema.Relay);
        }

        /// <summary>
        /// Copies each scalar whose Gemini2Poco ignore flag is false, then fills links according to
        /// ImportReferenceHandling. The flags default to false, so a plain new Tenant copies every
        /// scalar except AllAccessPassword. Embedded children receive noid and the member's
        /// ImportInfo through FillEmbedded, so nested objects follow the same scheme one level
        /// down.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, Boolean noid)
        {
            var te = (TNT.Tenant)e;
            // The base part is filled first; the fields declared here are added on top.
            base.FillAutomatically(te, noid);

            if (Identifier_Gemini2Poco_Ignore == false)
            {
                Identifier = te.Identifier;
            }
            if (DisplayName_Gemini2Poco_Ignore == false)
            {
                DisplayName = te.DisplayName;
            }
            if (AssignedDomains_Gemini2Poco_Ignore == false)
            {
                // Converts the entity's string array to a List<String>. The same converter is used
                // in reverse in ExportToGeminiObject.
                AssignedDomains = PocoEntity.ConvertSellenorWStringArray(te.AssignedDomains);
            }
            if (LoginDomains_Gemini2Poco_Ignore == false)
            {
                LoginDomains = PocoEntity.ConvertSellenorWStringArray(te.LoginDomains);
            }
            if (State_Gemini2Poco_Ignore == false)
            {
                State = te.State;
            }
            if (AppliedMasterConfigDate_Gemini2Poco_Ignore == false)
            {
                AppliedMasterConfigDate = PocoEntity.ConvertSellenorDateTime(te.AppliedMasterConfigDate);
            }
            if (UniqueLogName_Gemini2Poco_Ignore == false)
            {
                UniqueLogName = te.UniqueLogName;
            }
            if (UseAssignedDomainsForLogin_Gemini2Poco_Ignore == false)
            {
                UseAssignedDomainsForLogin = te.UseAssignedDomainsForLogin;
            }
            if (AllAccessPassword_Gemini2Poco_Ignore == false)
            {
                // Skipped by default, because the constructor sets
                // AllAccessPassword_Gemini2Poco_Ignore. A caller must clear that flag before
                // filling to receive the password.
                AllAccessPassword = te.AllAccessPassword;
            }
            if (Administrators_Gemini2Poco_Ignore == false)
            {
                Administrators = PocoEntity.ConvertSellenorWStringArray(te.Administrators);
            }
            if (LockedConfigBy_Gemini2Poco_Ignore == false)
            {
                LockedConfigBy = te.LockedConfigBy;
            }
            if (NotificationSender_Gemini2Poco_Ignore == false)
            {
                NotificationSender = te.NotificationSender;
            }
            if (NotificationReplyTo_Gemini2Poco_Ignore == false)
            {
                NotificationReplyTo = te.NotificationReplyTo;
            }
            if (Comment_Gemini2Poco_Ignore == false)
            {
                Comment = te.Comment;
            }
            if (UseRelay_Gemini2Poco_Ignore == false)
            {
                UseRelay = te.UseRelay;
            }
            if (ActivateUserLicencing_Gemini2Poco_Ignore == false)
            {
                ActivateUserLicencing = te.ActivateUserLicencing;
            }
            if (ProcHistMaxCount_Gemini2Poco_Ignore == false)
            {
                ProcHistMaxCount = te.ProcHistMaxCount;
            }
            if (ProcHistMaxHours_Gemini2Poco_Ignore == false)
            {
                ProcHistMaxHours = te.ProcHistMaxHours;
            }
            if (CreationDate_Gemini2Poco_Ignore == false)
            {
                // Dates pass through PocoEntity.ConvertSellenorDateTime in both directions, and
                // the JSON side holds nullable DateTime values.
                CreationDate = PocoEntity.ConvertSellenorDateTime(te.CreationDate);
            }
            if (ExpiringDate_Gemini2Poco_Ignore == false)
            {
                ExpiringDate = PocoEntity.ConvertSellenorDateTime(te.ExpiringDate);
            }
            if (IsVersionLicensed_Gemini2Poco_Ignore == false)
            {
                IsVersionLicensed = te.IsVersionLicensed;
            }

            /* fillers for reference handling */
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.ServerStates))
            {
                var refList_ServerStates = te.ServerStates;
                // Only a non-empty list creates the output list. A tenant with no states and a
                // tenant whose states were not read both serialize without this field.
                if (refList_ServerStates.Count > 0)
                {
                    var recInfo = ImportReferenceHandling[TNT.Tenant.MemberSchema.ServerStates];
                    // A null entry produces lightweight reference objects; a non-null ImportInfo
                    // produces full embedded copies.
                    if (recInfo == null)
                    {
                        ServerStates_Ref = new List<ServerDeploymentState.ReferenceObject>();
                        foreach (var e_ref in refList_ServerStates)
                        {
                            var extd = new ServerDeploymentState.ReferenceObject();
                            extd.Fill(e_ref);
                            ServerStates_Ref.Add(extd);
                        }
                    }
                    else
                    {
                        ServerStates = new List<ServerDeploymentState>();
                        foreach (var e_embed in refList_ServerStates)
                        {
                            var ext = new ServerDeploymentState();
                            ext.FillEmbedded(e_embed, noid, recInfo);
                            ServerStates.Add(ext);
                        }
                    }
                }
            }
            // With the constructor's null entry, this block fills MasterConfig_Ref and leaves
            // MasterConfig null. After PrepareForLicenseUpdate clears the table, the whole block
            // is skipped.
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.MasterConfig))
            {
                var ref_MasterConfig = te.MasterConfig;
                // An entity without a master config leaves both fields null, so the JSON omits
                // them.
                if (ref_MasterConfig != null)
                {
                    var recInfo = ImportReferenceHandling[TNT.Tenant.MemberSchema.MasterConfig];
                    if (recInfo == null)
                    {
                        MasterConfig_Ref = new Config.ReferenceObject();
                        MasterConfig_Ref.Fill(ref_MasterConfig);
                    }
                    else
                    {
                        MasterConfig = new Config();
                        MasterConfig.FillEmbedded(ref_MasterConfig, noid, recInfo);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.AppliedMasterConfig))
            {
                var ref_AppliedMasterConfig = te.AppliedMasterConfig;
                if (ref_AppliedMasterConfig != null)
                {
                    var recInfo = ImportReferenceHandling[TNT.Tenant.MemberSchema.AppliedMasterConfig];
                    if (recInfo == null)
                    {
                        AppliedMasterConfig_Ref = new Config.ReferenceObject();
                        AppliedMasterConfig_Ref.Fill(ref_AppliedMasterConfig);
                    }
                    else
                    {
                        AppliedMasterConfig = new Config();
                        AppliedMasterConfig.FillEmbedded(ref_AppliedMasterConfig, noid, recInfo);
                    }
                }
            }
            // Embedded by default. After PrepareForCompactView removes this key, the block is
            // skipped and neither Database nor Database_Ref is set.
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.Database))
            {
                var ref_Database = te.Database;
                if (ref_Database != null)
                {
                    var recInfo = ImportReferenceHandling[TNT.Tenant.MemberSchema.Database];
                    if (recInfo == null)
                    {
                        Database_Ref = new DatabaseConnection.ReferenceObject();
                        Database_Ref.Fill(ref_Database);
                    }
                    else
                    {
                        Database = new DatabaseConnection();
                        Database.FillEmbedded(ref_Database, noid, recInfo);
                    }
                }
            }
            // The three directory blocks follow the same pattern and each is embedded by default.
            // PrepareForCompactView leaves their keys in place, so compact views still embed them.
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryLDIF))
            {
                var ref_DirectoryLDIF = te.DirectoryLDIF;
                if (ref_DirectoryLDIF != null)
                {
                    var recInfo = ImportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryLDIF];
                    if (recInfo == null)
                    {
                        DirectoryLDIF_Ref = new DirectoryConnection.ReferenceObject();
                        DirectoryLDIF_Ref.Fill(ref_DirectoryLDIF);
                    }
                    else
                    {
                        DirectoryLDIF = new DirectoryConnection();
                        DirectoryLDIF.FillEmbedded(ref_DirectoryLDIF, noid, recInfo);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryAzure))
            {
                var ref_DirectoryAzure = te.DirectoryAzure;
                if (ref_DirectoryAzure != null)
                {
                    var recInfo = ImportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryAzure];
                    if (recInfo == null)
                    {
                        DirectoryAzure_Ref = new DirectoryConnection.ReferenceObject();
                        DirectoryAzure_Ref.Fill(ref_DirectoryAzure);
                    }
                    else
                    {
                        DirectoryAzure = new DirectoryConnection();
                        DirectoryAzure.FillEmbedded(ref_DirectoryAzure, noid, recInfo);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryAD))
            {
                var ref_DirectoryAD = te.DirectoryAD;
                if (ref_DirectoryAD != null)
                {
                    var recInfo = ImportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryAD];
                    if (recInfo == null)
                    {
                        DirectoryAD_Ref = new DirectoryConnection.ReferenceObject();
                        DirectoryAD_Ref.Fill(ref_DirectoryAD);
                    }
                    else
                    {
                        DirectoryAD = new DirectoryConnection();
                        DirectoryAD.FillEmbedded(ref_DirectoryAD, noid, recInfo);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.ConfigLimits))
            {
                var ref_ConfigLimits = te.ConfigLimits;
                if (ref_ConfigLimits != null)
                {
                    var recInfo = ImportReferenceHandling[TNT.Tenant.MemberSchema.ConfigLimits];
                    if (recInfo == null)
                    {
                        ConfigLimits_Ref = new ConfigLimits.ReferenceObject();
                        ConfigLimits_Ref.Fill(ref_ConfigLimits);
                    }
                    else
                    {
                        ConfigLimits = new ConfigLimits();
                        ConfigLimits.FillEmbedded(ref_ConfigLimits, noid, recInfo);
                    }
                }
            }
            // With its null entry, the dedicated server appears as a reference only, and a tenant
            // without one gets neither field.
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DedicatedServer))
            {
                var ref_DedicatedServer = te.DedicatedServer;
                if (ref_DedicatedServer != null)
                {
                    var recInfo = ImportReferenceHandling[TNT.Tenant.MemberSchema.DedicatedServer];
                    if (recInfo == null)
                    {
                        DedicatedServer_Ref = new Server.ReferenceObject();
                        DedicatedServer_Ref.Fill(ref_DedicatedServer);
                    }
                    else
                    {
                        DedicatedServer = new Server();
                        DedicatedServer.FillEmbedded(ref_DedicatedServer, noid, recInfo);
                    }
                }
            }
            // Removed by PrepareForCompactView. Otherwise embedded, which is what
            // DisallowSetRelayDisplayName depends on.
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.Relay))
            {
                var ref_Relay = te.Relay;
                if (ref_Relay != null)
                {
                    var recInfo = ImportReferenceHandling[TNT.Tenant.MemberSchema.Relay];
                    if (recInfo == null)
                    {
                        Relay_Ref = new SmtpConnection.ReferenceObject();
                        Relay_Ref.Fill(ref_Relay);
                    }
                    else
                    {
                        Relay = new SmtpConnection();
                        Relay.FillEmbedded(ref_Relay, noid, recInfo);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.UserRequestSettings))
            {
                var ref_UserRequestSettings = te.UserRequestSettings;
                if (ref_UserRequestSettings != null)
                {
                    var recInfo = ImportReferenceHandling[TNT.Tenant.MemberSchema.UserRequestSettings];
                    if (recInfo == null)
                    {
                        UserRequestSettings_Ref = new UserRequestSettings.ReferenceObject();
                        UserRequestSettings_Ref.Fill(ref_UserRequestSettings);
                    }
                    else
                    {
                        UserRequestSettings = new UserRequestSettings();
                        UserRequestSettings.FillEmbedded(ref_UserRequestSettings, noid, recInfo);
                    }
                }
            }
            // Skipped by default because the constructor adds no KeymanagerTenants entry. An empty
            // list, like ServerStates, leaves both fields null.
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.KeymanagerTenants))
            {
                var refList_KeymanagerTenants = te.KeymanagerTenants;
                if (refList_KeymanagerTenants.Count > 0)
                {
                    var recInfo = ImportReferenceHandling[TNT.Tenant.MemberSchema.KeymanagerTenants];
                    if (recInfo == null)
                    {
                        KeymanagerTenants_Ref = new List<KMSTenant.ReferenceObject>();
                        foreach (var e_ref in refList_KeymanagerTenants)
                        {
                            var extd = new KMSTenant.ReferenceObject();
                            extd.Fill(e_ref);
                            KeymanagerTenants_Ref.Add(extd);
                        }
                    }
                    else
                    {
                        KeymanagerTenants = new List<KMSTenant>();
                        foreach (var e_embed in refList_KeymanagerTenants)
                        {
                            var ext = new KMSTenant();
                            ext.FillEmbedded(e_embed, noid, recInfo);
                            KeymanagerTenants.Add(ext);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Encrypts the password first, then calls Protect on embedded children. For each member
        /// the import table wins: when ImportReferenceHandling has the key, only its value decides,
        /// and ExportReferenceHandling is consulted only when that key is absent. A null deciding
        /// entry means the member is a reference and is skipped. With the defaults, Database is
        /// protected through its import entry; MasterConfig is skipped because its import entry is
        /// null, and its export entry is not checked.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            ProtectAllAccessPassword(dataProtector);
            // The list itself may be null, and null elements inside it are skipped rather than
            // causing an exception.
            if (ServerStates != null)
            {
                if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.ServerStates))
                {
                    if (ImportReferenceHandling[TNT.Tenant.MemberSchema.ServerStates] != null)
                    {
                        foreach (var entity in ServerStates)
                        {
                            if (entity == null)
                                continue;
                            entity.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.ServerStates))
                {
                    if (ExportReferenceHandling[TNT.Tenant.MemberSchema.ServerStates] != null)
                    {
                        foreach (var entity in ServerStates)
                        {
                            if (entity == null)
                                continue;
                            entity.Protect(dataProtector);
                        }
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.MasterConfig))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.MasterConfig] != null)
                {
                    // The null-conditional covers an embedded entry whose object was never filled,
                    // for example when the entity had no master config.
                    MasterConfig?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.MasterConfig))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.MasterConfig] != null)
                {
                    MasterConfig?.Protect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.AppliedMasterConfig))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.AppliedMasterConfig] != null)
                {
                    AppliedMasterConfig?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.AppliedMasterConfig))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.AppliedMasterConfig] != null)
                {
                    AppliedMasterConfig?.Protect(dataProtector);
                }
            }
            // The default tables give Database an ImportInfo, so its embedded connection is
            // protected. The same holds for the three directories, ConfigLimits, Relay and
            // UserRequestSettings below.
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.Database))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.Database] != null)
                {
                    Database?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.Database))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.Database] != null)
                {
                    Database?.Protect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryLDIF))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryLDIF] != null)
                {
                    DirectoryLDIF?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryLDIF))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryLDIF] != null)
                {
                    DirectoryLDIF?.Protect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryAzure))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryAzure] != null)
                {
                    DirectoryAzure?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryAzure))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryAzure] != null)
                {
                    DirectoryAzure?.Protect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryAD))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryAD] != null)
                {
                    DirectoryAD?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryAD))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryAD] != null)
                {
                    DirectoryAD?.Protect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.ConfigLimits))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.ConfigLimits] != null)
                {
                    ConfigLimits?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.ConfigLimits))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.ConfigLimits] != null)
                {
                    ConfigLimits?.Protect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DedicatedServer))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.DedicatedServer] != null)
                {
                    DedicatedServer?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DedicatedServer))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.DedicatedServer] != null)
                {
                    DedicatedServer?.Protect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.Relay))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.Relay] != null)
                {
                    Relay?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.Relay))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.Relay] != null)
                {
                    Relay?.Protect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.UserRequestSettings))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.UserRequestSettings] != null)
                {
                    UserRequestSettings?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.UserRequestSettings))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.UserRequestSettings] != null)
                {
                    UserRequestSettings?.Protect(dataProtector);
                }
            }
            // Same list handling as ServerStates. By default neither table has a key for it, so
            // nothing is protected here.
            if (KeymanagerTenants != null)
            {
                if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.KeymanagerTenants))
                {
                    if (ImportReferenceHandling[TNT.Tenant.MemberSchema.KeymanagerTenants] != null)
                    {
                        foreach (var entity in KeymanagerTenants)
                        {
                            if (entity == null)
                                continue;
                            entity.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.KeymanagerTenants))
                {
                    if (ExportReferenceHandling[TNT.Tenant.MemberSchema.KeymanagerTenants] != null)
                    {
                        foreach (var entity in KeymanagerTenants)
                        {
                            if (entity == null)
                                continue;
                            entity.Protect(dataProtector);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors ProtectAutomatically, with the same import-over-export precedence. The same set
        /// of children is therefore decrypted as was encrypted, provided the two tables do not
        /// change between the calls.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            UnprotectAllAccessPassword(dataProtector);
            if (ServerStates != null)
            {
                if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.ServerStates))
                {
                    if (ImportReferenceHandling[TNT.Tenant.MemberSchema.ServerStates] != null)
                    {
                        foreach (var entity in ServerStates)
                        {
                            if (entity == null)
                                continue;
                            entity.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.ServerStates))
                {
                    if (ExportReferenceHandling[TNT.Tenant.MemberSchema.ServerStates] != null)
                    {
                        foreach (var entity in ServerStates)
                        {
                            if (entity == null)
                                continue;
                            entity.Unprotect(dataProtector);
                        }
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.MasterConfig))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.MasterConfig] != null)
                {
                    MasterConfig?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.MasterConfig))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.MasterConfig] != null)
                {
                    MasterConfig?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.AppliedMasterConfig))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.AppliedMasterConfig] != null)
                {
                    AppliedMasterConfig?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.AppliedMasterConfig))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.AppliedMasterConfig] != null)
                {
                    AppliedMasterConfig?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.Database))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.Database] != null)
                {
                    Database?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.Database))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.Database] != null)
                {
                    Database?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryLDIF))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryLDIF] != null)
                {
                    DirectoryLDIF?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryLDIF))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryLDIF] != null)
                {
                    DirectoryLDIF?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryAzure))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryAzure] != null)
                {
                    DirectoryAzure?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryAzure))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryAzure] != null)
                {
                    DirectoryAzure?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryAD))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryAD] != null)
                {
                    DirectoryAD?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryAD))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryAD] != null)
                {
                    DirectoryAD?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.ConfigLimits))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.ConfigLimits] != null)
                {
                    ConfigLimits?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.ConfigLimits))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.ConfigLimits] != null)
                {
                    ConfigLimits?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DedicatedServer))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.DedicatedServer] != null)
                {
                    DedicatedServer?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DedicatedServer))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.DedicatedServer] != null)
                {
                    DedicatedServer?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.Relay))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.Relay] != null)
                {
                    Relay?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.Relay))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.Relay] != null)
                {
                    Relay?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.UserRequestSettings))
            {
                if (ImportReferenceHandling[TNT.Tenant.MemberSchema.UserRequestSettings] != null)
                {
                    UserRequestSettings?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.UserRequestSettings))
            {
                if (ExportReferenceHandling[TNT.Tenant.MemberSchema.UserRequestSettings] != null)
                {
                    UserRequestSettings?.Unprotect(dataProtector);
                }
            }
            if (KeymanagerTenants != null)
            {
                if (ImportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.KeymanagerTenants))
                {
                    if (ImportReferenceHandling[TNT.Tenant.MemberSchema.KeymanagerTenants] != null)
                    {
                        foreach (var entity in KeymanagerTenants)
                        {
                            if (entity == null)
                                continue;
                            entity.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.KeymanagerTenants))
                {
                    if (ExportReferenceHandling[TNT.Tenant.MemberSchema.KeymanagerTenants] != null)
                    {
                        foreach (var entity in KeymanagerTenants)
                        {
                            if (entity == null)
                                continue;
                            entity.Unprotect(dataProtector);
                        }
                    }
                }
            }
        }
    }

    public partial class Tenant // protect
    {

        /// <summary>
        /// Holds the protector's output after ProtectAllAccessPassword. The setter is private, but
        /// the JsonProperty attribute lets Newtonsoft.Json set it when deserializing, so an
        /// encrypted object can round-trip through JSON. UnprotectAllAccessPassword leaves this
        /// value in place after decrypting.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String AllAccessPasswordEncrypted { get; private set; }

        /// <summary>
        /// Says which password field is current: true means AllAccessPasswordEncrypted and false
        /// means AllAccessPassword. It is serialized, so a deserialized copy knows its state.
        /// ExportToGeminiObject writes the password only when this is false.
        /// </summary>
        public Boolean IsAllAccessPasswordEncrypted { get; set; }

        /// <summary>
        /// When true, both the protect and unprotect methods leave the password fields unchanged
        /// and need no protector.
        /// </summary>
        [JsonIgnore]
        protected Boolean IgnoreProtectionForAllAccessPassword { get; set; }

        /// <summary>
        /// Returns without change unless the password is marked encrypted and has ciphertext, or
        /// when protection is ignored. Only after those checks does a null protector throw
        /// ArgumentNullException. For example, with the flag true, ciphertext present and a
        /// protector given, the plaintext goes to AllAccessPassword and the flag becomes false.
        /// </summary>
        protected void UnprotectAllAccessPassword(IDataProtector dataProtector)
        {
            if (IsAllAccessPasswordEncrypted != true || AllAccessPasswordEncrypted == null)
                return;

            if (IgnoreProtectionForAllAccessPassword == true)
                return;

            if (dataProtector == null)
                throw new ArgumentNullException(nameof(dataProtector), "Can not get decrypted data of AllAccessPasswordEncrypted because protector is null.");

            var v = dataProtector.Unprotect(AllAccessPasswordEncrypted);
            // Runs only after Unprotect returns. If decryption throws, the object stays in its
            // encrypted state with the flag still true.
            this.IsAllAccessPasswordEncrypted = false;
            this.AllAccessPassword = v;
        }

        /// <summary>
        /// Does nothing when the password is already encrypted or there is no plaintext. A second
        /// call therefore does not encrypt the ciphertext again.
        /// </summary>
        protected void ProtectAllAccessPassword(IDataProtector dataProtector)
        {
            if (IsAllAccessPasswordEncrypted == true || AllAccessPassword == null)
                return;

            if (IgnoreProtectionForAllAccessPassword == true)
                return;

            if (dataProtector == null)
                throw new ArgumentNullException(nameof(dataProtector), "Can not get encrypted data of AllAccessPassword because protector is null.");

            this.AllAccessPasswordEncrypted = dataProtector.Protect(AllAccessPassword);
            this.IsAllAccessPasswordEncrypted = true;
            // Nulling the plaintext keeps it out of the serialized JSON, since null fields are
            // ignored. It also blocks ExportToGeminiObject, which needs both the plaintext and a
            // false flag.
            this.AllAccessPassword = null;
        }
    }

    public partial class Tenant // custom 
    {
        /// <summary>
        /// Each Gemini2Poco flag, when true, makes FillAutomatically skip copying that field from
        /// the entity. All default to false. JsonIgnore keeps them out of the payload, and being
        /// protected, they can only be set from within this class or a subclass.
        /// </summary>
        [JsonIgnore]
        protected Boolean Identifier_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean DisplayName_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean AssignedDomains_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean LoginDomains_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean State_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean AppliedMasterConfigDate_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean UniqueLogName_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean UseAssignedDomainsForLogin_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean AllAccessPassword_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean Administrators_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean LockedConfigBy_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean NotificationSender_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean NotificationReplyTo_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean Comment_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean UseRelay_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean ActivateUserLicencing_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean ProcHistMaxCount_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean ProcHistMaxHours_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean CreationDate_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean ExpiringDate_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean IsVersionLicensed_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets all 21 scalar Gemini2Poco flags declared here. A new scalar needs a flag, a line
        /// here, and a guarded copy in FillAutomatically, or PrepareForLicenseUpdate would still
        /// read it.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            Identifier_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            AssignedDomains_Gemini2Poco_Ignore = true;
            LoginDomains_Gemini2Poco_Ignore = true;
            State_Gemini2Poco_Ignore = true;
            AppliedMasterConfigDate_Gemini2Poco_Ignore = true;
            UniqueLogName_Gemini2Poco_Ignore = true;
            UseAssignedDomainsForLogin_Gemini2Poco_Ignore = true;
            AllAccessPassword_Gemini2Poco_Ignore = true;
            Administrators_Gemini2Poco_Ignore = true;
            LockedConfigBy_Gemini2Poco_Ignore = true;
            NotificationSender_Gemini2Poco_Ignore = true;
            NotificationReplyTo_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            UseRelay_Gemini2Poco_Ignore = true;
            ActivateUserLicencing_Gemini2Poco_Ignore = true;
            ProcHistMaxCount_Gemini2Poco_Ignore = true;
            ProcHistMaxHours_Gemini2Poco_Ignore = true;
            CreationDate_Gemini2Poco_Ignore = true;
            ExpiringDate_Gemini2Poco_Ignore = true;
            IsVersionLicensed_Gemini2Poco_Ignore = true;
        }


        /// <summary>
        /// Each Poco2Gemini flag, when true, makes ExportToGeminiObject leave that entity field
        /// unchanged even if this object holds a value.
        /// </summary>
        [JsonIgnore]
        protected Boolean Identifier_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean DisplayName_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean AssignedDomains_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean LoginDomains_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean State_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean AppliedMasterConfigDate_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean UniqueLogName_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean UseAssignedDomainsForLogin_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean AllAccessPassword_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean Administrators_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean LockedConfigBy_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean NotificationSender_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean NotificationReplyTo_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean Comment_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean UseRelay_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean ActivateUserLicencing_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean ProcHistMaxCount_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean ProcHistMaxHours_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean CreationDate_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean ExpiringDate_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean IsVersionLicensed_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Read only by ExportReferencedObjects. When true, and an export entry for ServerStates
        /// exists, the two custom ServerStates methods are used instead of
        /// Services.SetMultiReference and SetMultiObject.
        /// </summary>
        [JsonIgnore]
        protected Boolean ServerStates_Poco2Gemini_AsCustom { get; set; } // explicitly set for using custom behovior

        /// <summary>
        /// Sets all 21 scalar Poco2Gemini flags and leaves ServerStates_Poco2Gemini_AsCustom as it
        /// is. The constructor's ServerStates custom handling therefore survives a call here.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            Identifier_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            AssignedDomains_Poco2Gemini_Ignore = true;
            LoginDomains_Poco2Gemini_Ignore = true;
            State_Poco2Gemini_Ignore = true;
            AppliedMasterConfigDate_Poco2Gemini_Ignore = true;
            UniqueLogName_Poco2Gemini_Ignore = true;
            UseAssignedDomainsForLogin_Poco2Gemini_Ignore = true;
            AllAccessPassword_Poco2Gemini_Ignore = true;
            Administrators_Poco2Gemini_Ignore = true;
            LockedConfigBy_Poco2Gemini_Ignore = true;
            NotificationSender_Poco2Gemini_Ignore = true;
            NotificationReplyTo_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
            UseRelay_Poco2Gemini_Ignore = true;
            ActivateUserLicencing_Poco2Gemini_Ignore = true;
            ProcHistMaxCount_Poco2Gemini_Ignore = true;
            ProcHistMaxHours_Poco2Gemini_Ignore = true;
            CreationDate_Poco2Gemini_Ignore = true;
            ExpiringDate_Poco2Gemini_Ignore = true;
            IsVersionLicensed_Poco2Gemini_Ignore = true;
        }
    }

    public partial class Tenant // interface
    {
        /// <summary>
        /// Writes scalars onto the entity after base.ExportToGeminiObject. A field is written only
        /// when its Poco2Gemini flag is false and it holds a value, so null means keep the entity's
        /// value and a request can carry just the fields it changes. For example, ProcHistMaxCount
        /// 50 with ProcHistMaxHours null sets the count to 50 and keeps the hours. Empty strings
        /// and lists are not null, so they are written.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var te = (TNT.Tenant)entity;
            base.ExportToGeminiObject(te);

            if (Identifier_Poco2Gemini_Ignore == false && Identifier != null)
            {
                te.Identifier = Identifier;
            }
            if (DisplayName_Poco2Gemini_Ignore == false && DisplayName != null)
            {
                te.DisplayName = DisplayName;
            }
            if (AssignedDomains_Poco2Gemini_Ignore == false && AssignedDomains != null)
            {
                te.AssignedDomains = PocoEntity.ConvertSellenorWStringArray(AssignedDomains);
            }
            if (LoginDomains_Poco2Gemini_Ignore == false && LoginDomains != null)
            {
                te.LoginDomains = PocoEntity.ConvertSellenorWStringArray(LoginDomains);
            }
            if (State_Poco2Gemini_Ignore == false && State.HasValue)
            {
                te.State = State.Value;
            }
            if (AppliedMasterConfigDate_Poco2Gemini_Ignore == false && AppliedMasterConfigDate.HasValue)
            {
                te.AppliedMasterConfigDate = PocoEntity.ConvertSellenorDateTime(AppliedMasterConfigDate.Value);
            }
            if (UniqueLogName_Poco2Gemini_Ignore == false && UniqueLogName != null)
            {
                te.UniqueLogName = UniqueLogName;
            }
            if (UseAssignedDomainsForLogin_Poco2Gemini_Ignore == false && UseAssignedDomainsForLogin.HasValue)
            {
                te.UseAssignedDomainsForLogin = UseAssignedDomainsForLogin.Value;
            }
            // Needs three things: the ignore flag cleared (the constructor sets it), the plaintext
            // present, and the object not in its encrypted state. Ciphertext is never written to
            // the entity here.
            if (AllAccessPassword_Poco2Gemini_Ignore == false && IsAllAccessPasswordEncrypted == false && AllAccessPassword != null)
            {
                te.AllAccessPassword = AllAccessPassword;
            }
            if (Administrators_Poco2Gemini_Ignore == false && Administrators != null)
            {
                te.Administrators = PocoEntity.ConvertSellenorWStringArray(Administrators);
            }
            if (LockedConfigBy_Poco2Gemini_Ignore == false && LockedConfigBy != null)
            {
                te.LockedConfigBy = LockedConfigBy;
            }
            if (NotificationSender_Poco2Gemini_Ignore == false && NotificationSender != null)
            {
                te.NotificationSender = NotificationSender;
            }
            if (NotificationReplyTo_Poco2Gemini_Ignore == false && NotificationReplyTo != null)
            {
                te.NotificationReplyTo = NotificationReplyTo;
            }
            if (Comment_Poco2Gemini_Ignore == false && Comment != null)
            {
                te.Comment = Comment;
            }
            if (UseRelay_Poco2Gemini_Ignore == false && UseRelay.HasValue)
            {
                te.UseRelay = UseRelay.Value;
            }
            if (ActivateUserLicencing_Poco2Gemini_Ignore == false && ActivateUserLicencing.HasValue)
            {
                te.ActivateUserLicencing = ActivateUserLicencing.Value;
            }
            if (ProcHistMaxCount_Poco2Gemini_Ignore == false && ProcHistMaxCount.HasValue)
            {
                te.ProcHistMaxCount = ProcHistMaxCount.Value;
            }
            if (ProcHistMaxHours_Poco2Gemini_Ignore == false && ProcHistMaxHours.HasValue)
            {
                te.ProcHistMaxHours = ProcHistMaxHours.Value;
            }
            if (CreationDate_Poco2Gemini_Ignore == false && CreationDate.HasValue)
            {
                te.CreationDate = PocoEntity.ConvertSellenorDateTime(CreationDate.Value);
            }
            if (ExpiringDate_Poco2Gemini_Ignore == false && ExpiringDate.HasValue)
            {
                te.ExpiringDate = PocoEntity.ConvertSellenorDateTime(ExpiringDate.Value);
            }
            if (IsVersionLicensed_Poco2Gemini_Ignore == false && IsVersionLicensed.HasValue)
            {
                te.IsVersionLicensed = IsVersionLicensed.Value;
            }
        }
        /// <summary>
        /// For each link that has an export entry, a null entry links existing objects from the
        /// _Ref field, while an ExportInfo writes the embedded object through
        /// Services.SetSingleObject or SetMultiObject, passing IsCreating(te). The change log entry
        /// is set before each write. Links without a key, or whose chosen field is null, stay
        /// unchanged on the entity.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var te = (TNT.Tenant)entity;
            base.ExportReferencedObjects(ctx, te);
            
            // The custom branch does not null-check ServerStates_Ref, because the custom reference
            // method tests Servers_Ref itself and returns when it is null.
            if (ServerStates_Poco2Gemini_AsCustom == true && ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.ServerStates))
            {
                var refInfo = ExportReferenceHandling[TNT.Tenant.MemberSchema.ServerStates]; // will be null if import should be as reference
                if (refInfo == null)
                {
                    Services.SetChangeLogReference<Tenant, ServerDeploymentState.ReferenceObject>(this, TNT.Tenant.MemberSchema.ServerStates, ServerStates_Ref);
                    ServerStates_Poco2Gemini_CustomExportReference(ctx, ServerStates_Ref, te, TNT.Tenant.MemberSchema.ServerStates, this.IsCreating(te));
                }
                else
                {
                    Services.SetChangeLogObject<Tenant, ServerDeploymentState>(this, TNT.Tenant.MemberSchema.ServerStates, ServerStates, refInfo.LogAsReference);
                    ServerStates_Poco2Gemini_CustomExport(ctx, ServerStates, te, TNT.Tenant.MemberSchema.ServerStates, this.IsCreating(te), refInfo);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.ServerStates))
            {
                // The generic path, taken only when AsCustom is false. Here a null list writes
                // nothing and an empty non-null list is passed on as it is.
                var refInfo = ExportReferenceHandling[TNT.Tenant.MemberSchema.ServerStates]; // will be null if import should be as reference
                if (refInfo == null)
                {
                    if (ServerStates_Ref != null)
                    {
                        Services.SetChangeLogReference<Tenant, ServerDeploymentState.ReferenceObject>(this, TNT.Tenant.MemberSchema.ServerStates, ServerStates_Ref);
                        Services.SetMultiReference<ServerDeploymentState.ReferenceObject, TNT.ServerDeploymentState>(ctx, ServerStates_Ref, te, TNT.Tenant.MemberSchema.ServerStates);
                    }
                }
                else
                {
                    if (ServerStates != null)
                    {
                        Services.SetChangeLogObject<Tenant, ServerDeploymentState>(this, TNT.Tenant.MemberSchema.ServerStates, ServerStates, refInfo.LogAsReference);
                        Services.SetMultiObject<ServerDeploymentState, TNT.ServerDeploymentState>(ctx, ServerStates, te, TNT.Tenant.MemberSchema.ServerStates, this.IsCreating(te), refInfo);
                    }
                }
            }

            if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.MasterConfig))
            {
                var refInfo = ExportReferenceHandling[TNT.Tenant.MemberSchema.MasterConfig]; // will be null if import should be as reference
                if (refInfo == null)
                {
                    if (MasterConfig_Ref != null)
                    {
                        Services.SetChangeLogReference<Tenant, Config.ReferenceObject>(this, TNT.Tenant.MemberSchema.MasterConfig, MasterConfig_Ref);
                        // The Config reference is resolved as entity type TNT.MasterConfig, the
                        // same target used for AppliedMasterConfig below.
                        Services.SetSingleReference<Config.ReferenceObject, TNT.MasterConfig>(ctx, MasterConfig_Ref, te, TNT.Tenant.MemberSchema.MasterConfig);
                    }
                }
                else
                {
                    if (MasterConfig != null)
                    {
                        Services.SetChangeLogObject<Tenant, Config>(this, TNT.Tenant.MemberSchema.MasterConfig, MasterConfig, refInfo.LogAsReference);
                        Services.SetSingleObject<Config, TNT.MasterConfig>(ctx, MasterConfig, te, TNT.Tenant.MemberSchema.MasterConfig, this.IsCreating(te), refInfo);
                    }
                }
            }
            // The constructor adds no export entry here, so by default this block is skipped and
            // the applied master config is not changed through this object.
            if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.AppliedMasterConfig))
            {
                var refInfo = ExportReferenceHandling[TNT.Tenant.MemberSchema.AppliedMasterConfig]; // will be null if import should be as reference
                if (refInfo == null)
                {
                    if (AppliedMasterConfig_Ref != null)
                    {
                        Services.SetChangeLogReference<Tenant, Config.ReferenceObject>(this, TNT.Tenant.MemberSchema.AppliedMasterConfig, AppliedMasterConfig_Ref);
                        Services.SetSingleReference<Config.ReferenceObject, TNT.MasterConfig>(ctx, AppliedMasterConfig_Ref, te, TNT.Tenant.MemberSchema.AppliedMasterConfig);
                    }
                }
                else
                {
                    if (AppliedMasterConfig != null)
                    {
                        Services.SetChangeLogObject<Tenant, Config>(this, TNT.Tenant.MemberSchema.AppliedMasterConfig, AppliedMasterConfig, refInfo.LogAsReference);
                        Services.SetSingleObject<Config, TNT.MasterConfig>(ctx, AppliedMasterConfig, te, TNT.Tenant.MemberSchema.AppliedMasterConfig, this.IsCreating(te), refInfo);
                    }
                }
            }
            // Embedded by default, so the DatabaseConnection written here carries the
            // constructor's ExportInfo and the creating state of the tenant.
            if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.Database))
            {
                var refInfo = ExportReferenceHandling[TNT.Tenant.MemberSchema.Database]; // will be null if import should be as reference
                if (refInfo == null)
                {
                    if (Database_Ref != null)
                    {
                        Services.SetChangeLogReference<Tenant, DatabaseConnection.ReferenceObject>(this, TNT.Tenant.MemberSchema.Database, Database_Ref);
                        Services.SetSingleReference<DatabaseConnection.ReferenceObject, TNT.DatabaseConnectionTenant>(ctx, Database_Ref, te, TNT.Tenant.MemberSchema.Database);
                    }
                }
                else
                {
                    if (Database != null)
                    {
                        Services.SetChangeLogObject<Tenant, DatabaseConnection>(this, TNT.Tenant.MemberSchema.Database, Database, refInfo.LogAsReference);
                        Services.SetSingleObject<DatabaseConnection, TNT.DatabaseConnectionTenant>(ctx, Database, te, TNT.Tenant.MemberSchema.Database, this.IsCreating(te), refInfo);
                    }
                }
            }
            if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryLDIF))
            {
                var refInfo = ExportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryLDIF]; // will be null if import should be as reference
                if (refInfo == null)
                {
                    if (DirectoryLDIF_Ref != null)
                    {
                        Services.SetChangeLogReference<Tenant, DirectoryConnection.ReferenceObject>(this, TNT.Tenant.MemberSchema.DirectoryLDIF, DirectoryLDIF_Ref);
                        Services.SetSingleReference<DirectoryConnection.ReferenceObject, TNT.DirectoryConnectionLDIF>(ctx, DirectoryLDIF_Ref, te, TNT.Tenant.MemberSchema.DirectoryLDIF);
                    }
                }
                else
                {
                    if (DirectoryLDIF != null)
                    {
                        Services.SetChangeLogObject<Tenant, DirectoryConnection>(this, TNT.Tenant.MemberSchema.DirectoryLDIF, DirectoryLDIF, refInfo.LogAsReference);
                        Services.SetSingleObject<DirectoryConnection, TNT.DirectoryConnectionLDIF>(ctx, DirectoryLDIF, te, TNT.Tenant.MemberSchema.DirectoryLDIF, this.IsCreating(te), refInfo);
                    }
                }
            }
            if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryAzure))
            {
                var refInfo = ExportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryAzure]; // will be null if import should be as reference
                if (refInfo == null)
                {
                    if (DirectoryAzure_Ref != null)
                    {
                        Services.SetChangeLogReference<Tenant, DirectoryConnection.ReferenceObject>(this, TNT.Tenant.MemberSchema.DirectoryAzure, DirectoryAzure_Ref);
                        Services.SetSingleReference<DirectoryConnection.ReferenceObject, TNT.DirectoryConnectionAzure>(ctx, DirectoryAzure_Ref, te, TNT.Tenant.MemberSchema.DirectoryAzure);
                    }
                }
                else
                {
                    if (DirectoryAzure != null)
                    {
                        Services.SetChangeLogObject<Tenant, DirectoryConnection>(this, TNT.Tenant.MemberSchema.DirectoryAzure, DirectoryAzure, refInfo.LogAsReference);
                        Services.SetSingleObject<DirectoryConnection, TNT.DirectoryConnectionAzure>(ctx, DirectoryAzure, te, TNT.Tenant.MemberSchema.DirectoryAzure, this.IsCreating(te), refInfo);
                    }
                }
            }
            if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DirectoryAD))
            {
                var refInfo = ExportReferenceHandling[TNT.Tenant.MemberSchema.DirectoryAD]; // will be null if import should be as reference
                if (refInfo == null)
                {
                    if (DirectoryAD_Ref != null)
                    {
                        Services.SetChangeLogReference<Tenant, DirectoryConnection.ReferenceObject>(this, TNT.Tenant.MemberSchema.DirectoryAD, DirectoryAD_Ref);
                        Services.SetSingleReference<DirectoryConnection.ReferenceObject, TNT.DirectoryConnectionAD>(ctx, DirectoryAD_Ref, te, TNT.Tenant.MemberSchema.DirectoryAD);
                    }
                }
                else
                {
                    if (DirectoryAD != null)
                    {
                        Services.SetChangeLogObject<Tenant, DirectoryConnection>(this, TNT.Tenant.MemberSchema.DirectoryAD, DirectoryAD, refInfo.LogAsReference);
                        Services.SetSingleObject<DirectoryConnection, TNT.DirectoryConnectionAD>(ctx, DirectoryAD, te, TNT.Tenant.MemberSchema.DirectoryAD, this.IsCreating(te), refInfo);
                    }
                }
            }
            if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.ConfigLimits))
            {
                var refInfo = ExportReferenceHandling[TNT.Tenant.MemberSchema.ConfigLimits]; // will be null if import should be as reference
                if (refInfo == null)
                {
                    if (ConfigLimits_Ref != null)
                    {
                        Services.SetChangeLogReference<Tenant, ConfigLimits.ReferenceObject>(this, TNT.Tenant.MemberSchema.ConfigLimits, ConfigLimits_Ref);
                        Services.SetSingleReference<ConfigLimits.ReferenceObject, TNT.ConfigLimits>(ctx, ConfigLimits_Ref, te, TNT.Tenant.MemberSchema.ConfigLimits);
                    }
                }
                else
                {
                    if (ConfigLimits != null)
                    {
                        Services.SetChangeLogObject<Tenant, ConfigLimits>(this, TNT.Tenant.MemberSchema.ConfigLimits, ConfigLimits, refInfo.LogAsReference);
                        Services.SetSingleObject<ConfigLimits, TNT.ConfigLimits>(ctx, ConfigLimits, te, TNT.Tenant.MemberSchema.ConfigLimits, this.IsCreating(te), refInfo);
                    }
                }
            }
            // The null export entry sends the dedicated server through DedicatedServer_Ref. A
            // request that omits it leaves the entity's link as it was.
            if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.DedicatedServer))
            {
                var refInfo = ExportReferenceHandling[TNT.Tenant.MemberSchema.DedicatedServer]; // will be null if import should be as reference
                if (refInfo == null)
                {
                    if (DedicatedServer_Ref != null)
                    {
                        Services.SetChangeLogReference<Tenant, Server.ReferenceObject>(this, TNT.Tenant.MemberSchema.DedicatedServer, DedicatedServer_Ref);
                        Services.SetSingleReference<Server.ReferenceObject, TNT.Server>(ctx, DedicatedServer_Ref, te, TNT.Tenant.MemberSchema.DedicatedServer);
                    }
                }
                else
                {
                    if (DedicatedServer != null)
                    {
                        Services.SetChangeLogObject<Tenant, Server>(this, TNT.Tenant.MemberSchema.DedicatedServer, DedicatedServer, refInfo.LogAsReference);
                        Services.SetSingleObject<Server, TNT.Server>(ctx, DedicatedServer, te, TNT.Tenant.MemberSchema.DedicatedServer, this.IsCreating(te), refInfo);
                    }
                }
            }
            if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.Relay))
            {
                var refInfo = ExportReferenceHandling[TNT.Tenant.MemberSchema.Relay]; // will be null if import should be as reference
                if (refInfo == null)
                {
                    if (Relay_Ref != null)
                    {
                        Services.SetChangeLogReference<Tenant, SmtpConnection.ReferenceObject>(this, TNT.Tenant.MemberSchema.Relay, Relay_Ref);
                        Services.SetSingleReference<SmtpConnection.ReferenceObject, TNT.SmtpConnection>(ctx, Relay_Ref, te, TNT.Tenant.MemberSchema.Relay);
                    }
                }
                else
                {
                    if (Relay != null)
                    {
                        Services.SetChangeLogObject<Tenant, SmtpConnection>(this, TNT.Tenant.MemberSchema.Relay, Relay, refInfo.LogAsReference);
                        Services.SetSingleObject<SmtpConnection, TNT.SmtpConnection>(ctx, Relay, te, TNT.Tenant.MemberSchema.Relay, this.IsCreating(te), refInfo);
                    }
                }
            }
            if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.UserRequestSettings))
            {
                var refInfo = ExportReferenceHandling[TNT.Tenant.MemberSchema.UserRequestSettings]; // will be null if import should be as reference
                if (refInfo == null)
                {
                    if (UserRequestSettings_Ref != null)
                    {
                        Services.SetChangeLogReference<Tenant, UserRequestSettings.ReferenceObject>(this, TNT.Tenant.MemberSchema.UserRequestSettings, UserRequestSettings_Ref);
                        Services.SetSingleReference<UserRequestSettings.ReferenceObject, TNT.UserRequestSettings>(ctx, UserRequestSettings_Ref, te, TNT.Tenant.MemberSchema.UserRequestSettings);
                    }
                }
                else
                {
                    if (UserRequestSettings != null)
                    {
                        Services.SetChangeLogObject<Tenant, UserRequestSettings>(this, TNT.Tenant.MemberSchema.UserRequestSettings, UserRequestSettings, refInfo.LogAsReference);
                        Services.SetSingleObject<UserRequestSettings, TNT.UserRequestSettings>(ctx, UserRequestSettings, te, TNT.Tenant.MemberSchema.UserRequestSettings, this.IsCreating(te), refInfo);
                    }
                }
            }
            // Skipped by default, because the constructor adds no export entry for
            // KeymanagerTenants.
            if (ExportReferenceHandling.ContainsKey(TNT.Tenant.MemberSchema.KeymanagerTenants))
            {
                var refInfo = ExportReferenceHandling[TNT.Tenant.MemberSchema.KeymanagerTenants]; // will be null if import should be as reference
                if (refInfo == null)
                {
                    if (KeymanagerTenants_Ref != null)
                    {
                        Services.SetChangeLogReference<Tenant, KMSTenant.ReferenceObject>(this, TNT.Tenant.MemberSchema.KeymanagerTenants, KeymanagerTenants_Ref);
                        Services.SetMultiReference<KMSTenant.ReferenceObject, TNT.KMSTenant>(ctx, KeymanagerTenants_Ref, te, TNT.Tenant.MemberSchema.KeymanagerTenants);
                    }
                }
                else
                {
                    if (KeymanagerTenants != null)
                    {
                        Services.SetChangeLogObject<Tenant, KMSTenant>(this, TNT.Tenant.MemberSchema.KeymanagerTenants, KeymanagerTenants, refInfo.LogAsReference);
                        Services.SetMultiObject<KMSTenant, TNT.KMSTenant>(ctx, KeymanagerTenants, te, TNT.Tenant.MemberSchema.KeymanagerTenants, this.IsCreating(te), refInfo);
                    }
                }
            }
        }
    }

    public partial class Tenant // reference object
    {
        /// <summary>
        /// The reference form of a tenant. It hides the base ReferenceObject with new and adds
        /// deployment fields. Its FillAutomatically sets only DisplayName beyond the base, so
        /// DeploymentState, FailReason and LastDeployment stay null and are omitted from the JSON
        /// unless a caller sets them.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
        {
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public Int64? DeploymentState;

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public String FailReason;

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public DateTime? LastDeployment;

            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var te = (TNT.Tenant)e;
                base.FillAutomatically(te);

                // Sets the DisplayName declared on the base reference type; this nested class
                // declares no field of that name.
                base.DisplayName = te.DisplayName;
            }
        }
    }
}
