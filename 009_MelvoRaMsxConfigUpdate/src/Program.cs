/*
 * Builds the configuration file at Parameters.ConfigPath from the reference file at
 * Parameters.RefConfigPath, in one of three modes chosen by Parameters.Type. The static Generate
 * picks a nested subclass. That subclass's instance Generate runs Prepare, Open, GenerateInternal,
 * Write and Close in that order, and these steps share the Config (target) and Ref (reference)
 * contexts and the two ConfigData handles as instance state. The MasterConfig mode copies the
 * whole reference file over the target and deletes entities from it. The Server and Tenant modes
 * delete the target file and copy selected reference entities into it by ID. Each mode ends by
 * writing one ConfigTag record through AddConfigType, and failures inside GenerateInternal or
 * Write are reported through the optional DebugWrite callback and a non-zero return value.
 */
using System;

namespace MelvoRa.Msx.ConfigUpdate
{
        using System.Collections.Generic;
        using System.IO;
        using System.Linq;

        using static Application.ConfigINI;

        using ConfigData;

        using Gemini;
        using Gemini.ToolConfiguration;

        using Cymerel;

        /// <summary>
        /// Abstract base that owns the fixed open, generate, save and close sequence; subclasses
        /// supply GenerateInternal and may extend Prepare. Instances come only from the static
        /// Generate, because the constructor is protected and the three subclasses are nested
        /// without an access modifier, which makes them private.
        /// </summary>
        public abstract class GenerateMultiTenantConfig
    {
        /// <summary>
        /// Five-second limit passed to every load, save and remove call on the configuration
        /// services, for the target and the reference alike.
        /// </summary>
        private static readonly SellenorDuration TIMEOUT = SellenorDuration.FromSeconds(5);

        /// <summary>
        /// Input for one generation run, with only the default constructor and settable properties.
        /// ConfigPath is the file written and RefConfigPath the file read from.
        /// </summary>
        public class Parameters
        {
            /// <summary>
            /// Target file path: Prepare deletes it, Open loads or creates a configuration for it,
            /// and Write saves to it. In MasterConfig mode it is first overwritten with a copy of
            /// the reference file.
            /// </summary>
            public string ConfigPath { get; set; }

            /// <summary>
            /// Reference file path. Open loads it into Ref, which only Copy reads from.
            /// GenerateMasterConfig.Prepare also copies this file over ConfigPath before Open runs.
            /// </summary>
            public string RefConfigPath { get; set; }

            /// <summary>
            /// Selects the subclass in the static Generate; a value outside the three enum members
            /// makes Generate return 2 without touching any file.
            /// </summary>
            public ConfigType Type { get; set; }

            /// <summary>
            /// Signature of the optional message sink that receives the error texts.
            /// </summary>
            public delegate void DebugWrite_Func(string str);

            /// <summary>
            /// Every call site invokes this through a null-conditional operator, so leaving it null
            /// silences the error output without causing a failure.
            /// </summary>
            public DebugWrite_Func DebugWrite { get; set; }
        }

        /// <summary>
        /// Each member maps to one subclass in Generate: MasterConfig to GenerateMasterConfig,
        /// Server to GenerateServerConfig, Tenant to GenerateTenantConfig. It is a separate type
        /// from TC.Root.ConfigType, which is the value AddConfigType writes into the output.
        /// </summary>
        public enum ConfigType
        {
            Server,
            Tenant,
            MasterConfig,
        }
        
        /// <summary>
        /// Passed as the display name to both ConfigData handles created in Open.
        /// </summary>
        private const string DisplayName = "MTConfigGenerator-C2A9A49D-55BD-43B6-A2B0-5B64B614C504";

        /// <summary>
        /// Entry point that returns 0 on success, 1 when GenerateInternal or Write throws, and 2
        /// for an unknown Type. Exceptions thrown by Prepare or Open are not caught by the instance
        /// Generate, so they propagate out of this method instead of becoming a return code.
        /// </summary>
        public static int Generate(Parameters p)
        {
            GenerateMultiTenantConfig c;
            switch (p.Type)
            {
            case ConfigType.MasterConfig:
                c = new GenerateMasterConfig(p);
                break;
            case ConfigType.Server:
                c = new GenerateServerConfig(p);
                break;
            case ConfigType.Tenant:
                c = new GenerateTenantConfig(p);
                break;
            default:
                // Example: casting 5 to ConfigType reaches this branch, logs "Unimplemented
                // configuration type '5'" and returns 2.
                p?.DebugWrite?.Invoke($"Unimplemented configuration type '{p?.Type}'");
                return 2;
            }

            // Runs the shared sequence on the chosen subclass, with the virtual Prepare and the
            // abstract GenerateInternal dispatching to that subclass.
            return c.Generate();
        }

        /// <summary>
        /// Set once by the constructor and read by Prepare, Open and DebugWrite for the whole run.
        /// </summary>
        protected Parameters Params { get; private set; }

        protected GenerateMultiTenantConfig(Parameters p)
        {
            Params = p;
        }

        /// <summary>
        /// The order matters. Prepare must precede Open, because it deletes the file that Open then
        /// opens and, in MasterConfig mode, recreates it from the reference. Write runs only if
        /// GenerateInternal returned normally, so a failed generation is never saved.
        /// </summary>
        protected int Generate()
        {
            Prepare();
            Open();

            // Declared before the try so the finally block can still read it after an exception.
            // GenerateInternal sets it through the ref parameter to make Close remove the target
            // configuration.
            var delete_config = false;
            try
            {
                GenerateInternal(ref delete_config);
                Write();

            }
            catch (Exception e)
            {
                // The exception is only reported through DebugWrite and is not rethrown. A failed
                // generation returns a non-zero value.
                DebugWrite("ERROR!!! " + e.Message);
                return 1;
            }
            finally
            {
                // Runs on both success and failure, so Config_CI_.Unlock is reached either way.
                // When delete_config is true, Close first tries to remove the target
                // configuration.
                Close(delete_config);
            }

            // Reached only when GenerateInternal and Write both completed, because the catch block
            // returns 1 first.
            return 0;
        }

        /// <summary>
        /// The base step deletes any existing target so that Open starts from no file. Subclasses
        /// that override it call this first.
        /// </summary>
        protected virtual void Prepare()
        {
            // File.Delete does not throw when the file itself is absent, so a first run is not an
            // error. A missing directory still throws, and because Prepare runs outside Generate's
            // try, that exception reaches the caller.
            File.Delete(Params.ConfigPath);
        }

        /// <summary>
        /// Does the mode-specific work on Config and Ref, which are both open when it runs. Setting
        /// delete_config to true makes Close remove the target. An exception from here skips Write
        /// and becomes return code 1.
        /// </summary>
        protected abstract void GenerateInternal(ref bool delete_config);

        /// <summary>
        /// Null-safe on both Params and its callback, so the catch blocks and Close can call it
        /// without further checks.
        /// </summary>
        protected void DebugWrite(string str) => Params?.DebugWrite?.Invoke(str);
        
        /// <summary>
        /// Opens the target first and the reference second, each through its own ConfigData handle
        /// with the same DisplayName and TIMEOUT. The reference is only loaded, never created, so a
        /// missing or unreadable reference file fails here.
        /// </summary>
        private void Open()
        {
            try
            {
                Config_CI_ = new ConfigData(GeneralConfig.EConfigType.GeminiConfig, "Configuration"
                    , Params.ConfigPath, DisplayName, false);

                // An existing target is loaded within TIMEOUT; otherwise CreateNew builds a fresh
                // context bound to the same handle.
                if (Config_CI_.Exists())
                {
                    Config = ConfigServices.LoadConfiguration(Config_CI_, TIMEOUT);
                }
                else
                {
                    Config = ConfigServices.CreateNew(Config_CI_);
                }

                RefConfig_CI_ = new ConfigData(GeneralConfig.EConfigType.GeminiConfig, "Reference Configuration"
                    , Params.RefConfigPath, DisplayName, false);
                // Loaded only after the target is open, so a failure here leaves the target handle
                // to be released by the catch below.
                Ref = ConfigServices.LoadConfiguration(RefConfig_CI_, TIMEOUT, false);
            }
            catch (Exception)
            {
                // Releases the target handle when either load fails. Open is called outside
                // Generate's try, so the finally block that normally unlocks is not reached. The
                // exception is then rethrown to Generate's caller.
                Config_CI_.Unlock();
                throw;
            }
        }

        /// <summary>
        /// Saves the target context through its handle. Generate calls it with keep_lock left at
        /// false, and Close unlocks afterwards in every case.
        /// </summary>
        private void Write(bool keep_lock = false)
        {
            ConfigServices.SaveConfiguration(Config, Config_CI_, TIMEOUT, keep_lock);
        }

        /// <summary>
        /// Optionally removes the target configuration, then unlocks the target handle and drops
        /// both handles. A failed removal is only logged; unlocking still proceeds.
        /// </summary>
        private void Close(bool delete_config = false)
        {
            if (delete_config)
            {
                // Remove signals failure through its return value and an out message, which is
                // passed on through DebugWrite.
                if (! Config_CI_.Remove(TIMEOUT
                    , out var error_message))
                {
                    DebugWrite("ERROR!!! " + error_message);
                }
            }
            
            Config_CI_.Unlock();
            Config_CI_ = null;
            RefConfig_CI_ = null;
        }

        /// <summary>
        /// Target context: opened in Open, changed by GenerateInternal, saved by Write. Copy adds
        /// entities to it and both Remove overloads delete from it.
        /// </summary>
        private SellenorDBContext Config { get; set; }

        /// <summary>
        /// Reference context, read only by Copy through LoadEntities.
        /// </summary>
        private SellenorDBContext Ref { get; set; }

        /// <summary>
        /// Handle for the target file, used by Open, Write and Close. The attribute hides it from
        /// the debugger's variable windows.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ConfigData Config_CI_;

        /// <summary>
        /// Handle for the reference file. Besides the load in Open it is only cleared in Close.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ConfigData RefConfig_CI_;

        /// <summary>
        /// Adds one ConfigTag record naming the configuration kind: the enum's numeric value in
        /// DataLng1 and its name in DataStr1, under the fixed label "ConfigType" and KeyID 10. For
        /// example, TC.Root.ConfigType.Server gives DataStr1 "Server" and the underlying value of
        /// that member in DataLng1.
        /// </summary>
        protected void AddConfigType(TC.Root.ConfigType type)
        {
            var c = Config.CreateInstance<TC.ConfigTag>();

            c.DataLng1 = (long)type;
            c.DataStr1 = type.ToString();
            c.DataStr2 = "ConfigType";
            c.KeyID = 10L;

            Config.UpdateEntity(c);
        }

        /// <summary>
        /// Copies entities of type T from Ref into Config. With IDs, it loads those entities and
        /// fails unless exactly that many were found. With no IDs, the selector has no filter
        /// nodes, there is no count check, and whatever the load returns is copied. With dep, each
        /// entity is copied along with what dep's map names; without it, the list is copied in one
        /// call.
        /// </summary>
        protected void Copy<T>(IEnumerable<long> ids = null, ObjectDependencies dep = null) where T : SellenorDBEntity, new()
        {
            // Turning null into an empty array lets calls with no IDs, such as
            // Copy<TC.ClassIDs>(), share the selector code below.
            ids = ids ?? Array.Empty<long>();

            // A throwaway instance of T supplies the schema whose ClassName appears in the
            // mismatch message. This is the only use of the new() constraint.
            var sch = ((SellenorDBEntity)new T()).Schema;
            // The ID filters are joined with OR, one filter on the ID member per requested ID, so
            // {-5, -3} selects entities with either ID.
            var sel = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
            sel.AddNodes(ids.Select(id => SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, id)));

            Ref.LoadEntities<T>(out var l, sel);

            // Any shortfall or surplus aborts the run with UpdateConfigException. For example, ids
            // {-1, -2, -3} with two matches gives "Found 2 entities of schema X, 3 requested.",
            // and a single match reads "Found 1 entity". A repeated ID is counted twice on the
            // requested side, so {5, 5} fails unless the load returns two entities.
            if (ids.Count() > 0 && l.Count != ids.Count())
            {
                throw new UpdateConfigException($"Found {l.Count} entit{(l.Count == 1 ? "y" : "ies")} of schema {sch.ClassName}, {ids.Count()} requested.");
            }

            if (dep != null)
            {
                foreach (var t in l)
                {
                    // Each entity is passed separately together with the target context. What
                    // comes along with it is set by the subclass's Impl map.
                    dep.CopyToContextWithDependencies<T>(Config, t);
                }
            }
            else
            {
                // Without a dependency description, the whole loaded list goes to the target
                // context in one call.
                Config.CopyToContext(l);
            }
        }

        /// <summary>
        /// Counterpart of Copy for deletions. It loads from the target Config rather than from Ref,
        /// applies the same count check, then deletes each entity through
        /// dep.RemoveWithDependencies or a plain Config.DeleteEntity. Calls with no arguments, such
        /// as Remove&lt;TC.EPLocSum&gt;(), resolve to this overload with an empty ID list.
        /// </summary>
        protected void Remove<T>(IEnumerable<long> ids = null, ObjectDependencies dep = null) where T : SellenorDBEntity, new()
        {
            // Same null handling as Copy, written with an empty array literal, so a missing list
            // means no filter nodes.
            ids = ids ?? new long[] { };

            var sch = ((SellenorDBEntity)new T()).Schema;
            var sel = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
            sel.AddNodes(ids.Select(id => SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, id)));

            // The source here is the target itself, so removals leave Ref untouched.
            Config.LoadEntities<T>(out var l, sel);

            // When this throws inside GenerateMasterConfig, its catch sets delete_config, and
            // Close then removes the partly stripped target.
            if (ids.Count() > 0 && l.Count != ids.Count())
            {
                throw new UpdateConfigException($"Found {l.Count} entit{(l.Count == 1 ? "y" : "ies")} of schema {sch.ClassName}, {ids.Count()} requested.");
            }

            if (dep != null)
            {
                foreach (var t in l)
                {
                    // Only the entity is passed to dep, unlike CopyToContextWithDependencies,
                    // which also receives the target context.
                    dep.RemoveWithDependencies<T>(t);
                }
            }
            else
            {
                foreach (var t in l)
                {
                    Config.DeleteEntity(t);
                }
            }
        }

        /// <summary>
        /// Deletes every entity of type T in the target that matches a selector built by the
        /// caller, such as AdmissionLists or NonTemplateJobs. There is no count check, so a
        /// selector that matches nothing deletes nothing and does not fail.
        /// </summary>
        protected void Remove<T>(SellenorDBSelector sel, ObjectDependencies dep = null) where T : SellenorDBEntity, new()
        {
            // A null selector becomes one with no filter nodes.
            sel = sel ?? new SellenorDBSelector();

            var sch = ((SellenorDBEntity)new T()).Schema;
            
            Config.LoadEntities<T>(out var l, sel);

            if (dep != null)
            {
                foreach (var t in l)
                {
                    dep.RemoveWithDependencies<T>(t);
                }
            }
            else
            {
                foreach (var t in l)
                {
                    Config.DeleteEntity(t);
                }
            }
        }

        /// <summary>
        /// Produces a configuration by taking the whole reference file and deleting from it, so
        /// everything not removed below stays in place. It is the only mode that marks the output
        /// for removal when generation fails.
        /// </summary>
        class GenerateMasterConfig : GenerateMultiTenantConfig
        {
            /// <summary>
            /// Dependency description used by every Remove call below that passes Impl_.
            /// </summary>
            protected ObjectDependencies Impl_ { get; } = new Impl();

            public GenerateMasterConfig(Parameters p) : base(p)
            {

            }
            
            /// <summary>
            /// Runs the base deletion, copies the reference file over the target path, then clears
            /// the ReadOnly attribute the copy may carry over, so the copy is writable. Open then
            /// finds this copy at ConfigPath.
            /// </summary>
            protected override void Prepare()
            {
                base.Prepare();
                // The third argument allows overwriting, although the base call above has already
                // deleted the target.
                File.Copy(Params.RefConfigPath, Params.ConfigPath, true);
                // A bitwise AND with the complement clears only ReadOnly and keeps the file's
                // other attributes as they are.
                File.SetAttributes(Params.ConfigPath,
                    File.GetAttributes(Params.ConfigPath) & (~FileAttributes.ReadOnly));
            }

            /// <summary>
            /// Removals come first, with the dependency-aware removals before the plain deletes.
            /// The in-place edits then run on what remains, and
            /// AddConfigType(TC.Root.ConfigType.Server) is written last.
            /// </summary>
            protected override void GenerateInternal(ref bool delete_config)
            {
                try
                {
                    // Keeps only the admission list with ID 7. Every other list is removed through
                    // Impl_, whose AdmissionList entry names its Entries containment and access
                    // references.
                    Remove<TC.AdmissionList>(AdmissionLists, Impl_);
                    // Whichever overload the null resolves to, there are no filter nodes, so the
                    // loaded admission entries are removed through Impl_.
                    Remove<TC.AdmissionEntry>(null, Impl_);
                    Remove<TC.EPCreditCard>(null, Impl_);
                    Remove<TC.EPPdfAnalyzer>(null, Impl_);
                    Remove<TC.EPPGP>(null, Impl_);
                    Remove<TC.EPWinCert>(null, Impl_);
                    // Jobs are removed in two passes: first every job whose IsTemplate is not
                    // true, then the jobs whose Chain is -3. Both passes run before chains -2 to
                    // -5 are deleted further down.
                    Remove<TC.JobBase>(NonTemplateJobs, Impl_);
                    Remove<TC.JobBase>(InformationChain, Impl_);
                    // Removes every UpdateInfo except the one with ID -9.
                    Remove<TC.UpdateInfo>(UpdateInfos, Impl_);

                    // From here on the deletions are plain, without Impl_, and calls with no
                    // arguments apply no filter nodes.
                    Remove<TC.AccessPermission>();
                    // The ID list must match exactly: all four chains -2, -3, -4 and -5 have to
                    // exist in the copied reference, otherwise the run fails and Close deletes the
                    // copy.
                    Remove<TC.ChainBase>(new long[] { -2, -3, -4, -5 });
                    Remove<TC.EWSScanConfiguration>();
                    Remove<TC.EwsConfiguration>();
                    Remove<TC.ExternalProgram>(new long[] { -30 });

                    Remove<TC.EPLocSum>();
                    Remove<TC.EPOITPDF>();
                    Remove<TC.EPQRCode>();
                    Remove<TC.EPSMSGateway>();
                    Remove<TC.EPStellentExcerpter>();
                    Remove<TC.EPTnef2Mime>();
                    Remove<TC.SyncConfig>();
                    // The three notification templates -115, -116 and -117 must all be present,
                    // for the same reason.
                    Remove<TC.NotificationTPL>(new long[] { -115, -116, -117 });

                    // After the removals, the remaining entities are edited in place. These three
                    // helpers work only on Config.
                    AddClerkDefaultQurantine();
                    ResetPgpEngineToSynchrinizedEngine();
                    ResetDomainReferenceInGlobalSummaryObject();
                    AddConfigType(TC.Root.ConfigType.Server);
                }
                catch (Exception)
                {
                    // Marks the half-edited copy for deletion by Close. The rethrow still lets
                    // Generate log the message, skip Write and return 1.
                    delete_config = true;
                    throw;
                }
            }

            /// <summary>
            /// Clears the Domain reference on every GlobalSummary in the target. LoadEntities is
            /// called without a selector here.
            /// </summary>
            private void ResetDomainReferenceInGlobalSummaryObject()
            {
                Config.LoadEntities<TC.GlobalSummary>(out var l);
                foreach (var t in l)
                {
                    t.Domain = null;
                }
            }

            /// <summary>
            /// GetSingleInstance picks the EPPGP2 engine matching NonTemplatePGP2Engine. Every
            /// crypt job matching JobsPGP is then pointed at that one engine instance.
            /// </summary>
            private void ResetPgpEngineToSynchrinizedEngine()
            {
                var e = Config.GetSingleInstance<TC.EPPGP2>(NonTemplatePGP2Engine);

                Config.LoadEntities<TC.JobCrypt>(out var j, JobsPGP);

                foreach (var job in j)
                {
                    job.Program = e;
                }
            }

            /// <summary>
            /// Creates a file-system location named "Clerk" with cyclic deletion and encryption on
            /// and the given LocType and MaxAge values, stores it, then sets it as RetainDatabase
            /// on the single TC.JobClerkJournal in the target.
            /// </summary>
            private void AddClerkDefaultQurantine()
            {
                var l = Config.CreateInstance<TC.FileSystemLocation>();

                l.CyclicDelete = true;
                l.DisplayName = "Clerk";
                l.EncryptData = true;
                l.LocType = 9;
                l.MaxAge = 5;

                // UpdateEntity runs before the assignment below, so the journal job points at a
                // location already stored in Config.
                Config.UpdateEntity(l);

                var j = Config.GetSingleInstance<TC.JobClerkJournal>();
                j.RetainDatabase = l;
            }

            /// <summary>
            /// Jobs whose Chain member is -3, used by the second JobBase removal.
            /// </summary>
            SellenorDBSelector InformationChain
            {
                get
                {
                    var sel = new SellenorDBSelector();
                    sel.AddNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Chain, -3));
                    return sel;
                }
            }

            /// <summary>
            /// Filters on IsTemplate being false. An OR binding with a single node reduces to that
            /// one filter.
            /// </summary>
            SellenorDBSelector NonTemplatePGP2Engine
            {
                get
                {
                    var sel = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
                    sel.AddNode(SellenorDBFilter.F(TC.ExternalProgram.MemberSchema.IsTemplate, false));
                    return sel;
                }
            }

            /// <summary>
            /// OR of two Method filters, so a job matches when its Method is either
            /// CSLMethodSignCrypt or CSLMethodSignDeCrypt.
            /// </summary>
            SellenorDBSelector JobsPGP
            {
                get
                {
                    var sel = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
                    sel.AddNode(SellenorDBFilter.F(TC.JobCrypt.MemberSchema.Method, TC.Root.CryptMethod.CSLMethodSignCrypt));
                    sel.AddNode(SellenorDBFilter.F(TC.JobCrypt.MemberSchema.Method, TC.Root.CryptMethod.CSLMethodSignDeCrypt));
                    return sel;
                }
            }

            /// <summary>
            /// Every admission list except ID 7, by a not-equal comparison on the ID member.
            /// </summary>
            SellenorDBSelector AdmissionLists
            {
                get
                {
                    var sel = new SellenorDBSelector();
                    sel.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, 7, SellenorDBFilter.Compare.NE));
                    return sel;
                }

            }

            /// <summary>
            /// Jobs whose IsTemplate is not equal to true, by a Compare.NE filter.
            /// </summary>
            SellenorDBSelector NonTemplateJobs
            {
                get
                {
                    var sel = new SellenorDBSelector();
                    sel.AddNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, true, SellenorDBFilter.Compare.NE));
                    return sel;
                }
            }


            /// <summary>
            /// Every UpdateInfo except ID -9, by a not-equal comparison on the ID member.
            /// </summary>
            SellenorDBSelector UpdateInfos
            {
                get
                {
                    var sel = new SellenorDBSelector();
                    sel.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -9, SellenorDBFilter.Compare.NE));
                    return sel;
                }
            }

            /// <summary>
            /// Fills Dependencies_ with one entry per class schema. Each entry names members in two
            /// lists, References and Containments. An item in Containments is either a bare member
            /// or a wrapper (Containment, ActionSequence, SLAMA), and a Containment wrapper can
            /// nest its own lists.
            /// </summary>
            class Impl : ObjectDependencies
            {
                public Impl()
                {
                    // Some keys, such as EPKAS and EPSASI, are never passed to Remove directly in
                    // GenerateInternal. The EPPGP entry lists members named on the EPCrypt schema
                    // (Jobs, KeyValueMap, CertKeySlama) next to its own PGPProcessedSlama.
                    Dependencies_ = new Dictionary<SellenorRFLSchema, Object>
                                     {
                                         {
                                             TC.AdmissionEntry.ClassSchema,   new Object {
                                                                            References = {
                                                                                TC.AdmissionEntry.MemberSchema.AdmissionList
                                                                            },
                                                                            Containments = {
                                                                                new Containment(TC.AdmissionEntry.MemberSchema.Users) {
                                                                                    // A nested References list names a member of another
                                                                                    // schema: here ChildrenList on AddressListBase,
                                                                                    // listed under the Users containment of
                                                                                    // AdmissionEntry.
                                                                                    References = {
                                                                                        TC.AddressListBase.MemberSchema.ChildrenList
                                                                                    }
                                                                                },
                                                                                TC.AdmissionEntry.MemberSchema.AccessAdmin,
                                                                                TC.AdmissionEntry.MemberSchema.AccessPers
                                                                            }
                                                                         }
                                         },
                                         {
                                             TC.AdmissionList.ClassSchema,   new Object {
                                                                             References = {
                                                                                 TC.AdmissionList.MemberSchema.DomainAccess,
                                                                                 TC.AdmissionList.MemberSchema.LocationAccess,
                                                                                 TC.AdmissionList.MemberSchema.ServerAccess
                                                                             },
                                                                             Containments = {
                                                                                 TC.AdmissionList.MemberSchema.Entries
                                                                             }
                                                                         }
                                         },
                                         {
                                             TC.EPCreditCard.ClassSchema,   new Object {
                                                 References = {
                                                                                TC.EPCreditCard.MemberSchema.Jobs,
                                                                         }
                                                                         }
                                         },
                                         {
                                             TC.EPKAS.ClassSchema,   new Object {
                                                                             References = {
                                                                                 TC.EPKAS.MemberSchema.SpamCCKAS,
                                                                             }
                                                                         }
                                         },
                                         {
                                             TC.EPSASI.ClassSchema,   new Object {
                                                                            References = {
                                                                                TC.EPSASI.MemberSchema.SpamCCSASI,
                                                                            }
                                                                        }
                                         },

                                         {
                                             TC.EPWinCert.ClassSchema,   new Object {
                                                                             References = {
                                                                                 TC.EPWinCert.MemberSchema.KeyManagers,
                                                                                 TC.EPWinCert.MemberSchema.SMIMEEngines,
                                                                             }
                                                                         }
                                         },
                                         {
                                             TC.EPPdfAnalyzer.ClassSchema,   new Object {
                                                 References = {
                                                                                TC.EPPdfAnalyzer.MemberSchema.CleanJobs,
                                                                        }
                                                                         }
                                         },
                                         {
                                             TC.EPPGP.ClassSchema,   new Object {
                                                                                 References = {
                                                                                     TC.EPCrypt.MemberSchema.Jobs,
                                                                                 },
                                                                                 Containments = {
                                                                                     TC.EPCrypt.MemberSchema.KeyValueMap,
                                                                                     new Containment(TC.EPPGP.MemberSchema.PGPProcessedSlama)
                                                                                     {
                                                                                         References = {
                                                                                             TC.FPSlama.MemberSchema.FingerprintsNeg,
                                                                                             TC.FPSlama.MemberSchema.FingerprintsPos,
                                                                                         },
                                                                                     },
                                                                                     new Containment(TC.EPCrypt.MemberSchema.CertKeySlama)
                                                                                     {
                                                                                         References = {
                                                                                             TC.FPSlama.MemberSchema.FingerprintsNeg,
                                                                                             TC.FPSlama.MemberSchema.FingerprintsPos,
                                                                                         },
                                                                                     }
                                                                                 }
                                                                                 }
                                         },
                                             {
                                                 TC.ExternalProgram.ClassSchema,   new Object
                                                                                   {
                                                                                       Containments =
                                                                                       {
                                                                                           TC.ExternalProgram
                                                                                           .MemberSchema.Updater,
                                                                                           TC.ExternalProgram
                                                                                           .MemberSchema.WebService
                                                                                       }
                                                                                   }
                                             },
                                             {
                                                 TC.JobBase.ClassSchema,   new Object
                                                                           {
                                                                               References =
                                                                               {
                                                                                   TC.JobBase.MemberSchema.ExcludedServers,
                                                                                   TC.JobBase.MemberSchema.Chain
                                                                               },
                                                                               Containments =
                                                                               {
                                                                                   new Containment(
                                                                                   TC.JobBase.MemberSchema
                                                                                       .PasswordManagement)
                                                                                   {
                                                                                       // The JobBase entry uses every wrapper kind: a
                                                                                       // Containment with nested References, three
                                                                                       // ActionSequence members, two SLAMA members, and a
                                                                                       // Condition containment nested two levels deep.
                                                                                       References =
                                                                                       {
                                                                                           TC.PwdMgmtJob.MemberSchema
                                                                                               .GlobalConfig
                                                                                       }
                                                                                   },
                                                                                   new ActionSequence(TC.JobBase
                                                                                       .MemberSchema.ASJobSuccessful),
                                                                                   new ActionSequence(TC.JobBase
                                                                                       .MemberSchema.ASJobRestricted),
                                                                                   new ActionSequence(TC.JobBase
                                                                                       .MemberSchema.ASJobError),
                                                                                   new SLAMA(TC.JobBase.MemberSchema
                                                                                       .ECSLAMASen),
                                                                                   new SLAMA(TC.JobBase.MemberSchema
                                                                                       .ECSLAMARec),
                                                                                   new Containment(TC.JobBase
                                                                                       .MemberSchema.Condition)
                                                                                   {
                                                                                       Containments =
                                                                                       {
                                                                                           new
                                                                                           Containment(TC.CndLogical
                                                                                               .MemberSchema
                                                                                               .Conditions)
                                                                                           {
                                                                                               // The only item in either map that sets Recursions.
                                                                                               // It applies to CndLogical.Conditions inside
                                                                                               // JobBase's Condition containment.
                                                                                               Recursions = 3
                                                                                           }
                                                                                       }
                                                                                   }
                                                                               }
                                                                           }
                                             },
                                             {
                                                 TC.JobCWContent.ClassSchema,   new Object
                                                                                {
                                                                                    References =
                                                                                    {
                                                                                        TC.JobCWContent.MemberSchema
                                                                                            .ForbiddenWordLists
                                                                                    },
                                                                                    Containments =
                                                                                    {
                                                                                        new Containment(
                                                                                        TC.JobCWContent.MemberSchema
                                                                                            .ArchiveSlama)
                                                                                        {
                                                                                            // FPSlama's FingerprintsNeg and FingerprintsPos
                                                                                            // recur as nested References under many containments
                                                                                            // in this map, among them ArchiveSlama, FPSlama,
                                                                                            // ArchiveExclusion, AttachmentSelection and
                                                                                            // AttaSelector.
                                                                                            References =
                                                                                            {
                                                                                                TC.FPSlama.MemberSchema
                                                                                                    .FingerprintsNeg,
                                                                                                TC.FPSlama.MemberSchema
                                                                                                    .FingerprintsPos
                                                                                            }
                                                                                        },
                                                                                        new Containment(
                                                                                        TC.JobCWContent.MemberSchema
                                                                                            .FPSlama)
                                                                                        {
                                                                                            References =
                                                                                            {
                                                                                                TC.FPSlama.MemberSchema
                                                                                                    .FingerprintsNeg,
                                                                                                TC.FPSlama.MemberSchema
                                                                                                    .FingerprintsPos
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                             },
                                             {
                                                 TC.JobCWCreditCard.ClassSchema,   new Object
                                                                                   {
                                                                                       Containments =
                                                                                       {
                                                                                           new Containment(TC
                                                                                               .JobCWCreditCard
                                                                                               .MemberSchema.Options),
                                                                                           new Containment(TC
                                                                                               .JobCWCreditCard
                                                                                               .MemberSchema
                                                                                               .ArchiveExclusion)
                                                                                           {
                                                                                               References =
                                                                                               {
                                                                                                   TC.FPSlama
                                                                                                       .MemberSchema
                                                                                                       .FingerprintsNeg,
                                                                                                   TC.FPSlama
                                                                                                       .MemberSchema
                                                                                                       .FingerprintsPos
                                                                                               }
                                                                                           },
                                                                                           new Containment(TC
                                                                                               .JobCWCreditCard
                                                                                               .MemberSchema
                                                                                               .AttachmentSelection)
                                                                                           {
                                                                                               References =
                                                                                               {
                                                                                                   TC.FPSlama
                                                                                                       .MemberSchema
                                                                                                       .FingerprintsNeg,
                                                                                                   TC.FPSlama
                                                                                                       .MemberSchema
                                                                                                       .FingerprintsPos
                                                                                               }
                                                                                           },
                                                                                           new ActionSequence(TC
                                                                                           .JobCWCreditCard
                                                                                           .MemberSchema.ASFound)
                                                                                       }
                                                                                   }
                                             },
                                             {
                                                 TC.JobSimpleAction.ClassSchema,   new Object {
                                                                                       References = {
                                                                                           TC.JobSimpleAction.MemberSchema.Callback
                                                                                       },
                                                                                       Containments = {
                                                                                           new Containment(TC.JobSimpleAction.MemberSchema.AttaSelector)
                                                                                           {
                                                                                               // JobSimpleAction pairs this containment with a
                                                                                               // top-level Callback reference and one
                                                                                               // ActionSequence.
                                                                                               References = {
                                                                                                               TC.FPSlama.MemberSchema.FingerprintsNeg,
                                                                                                               TC.FPSlama.MemberSchema.FingerprintsPos
                                                                                                           },
                                                                                           },
                                                                                           new ActionSequence(TC.JobSimpleAction.MemberSchema.ASDone)
                                                                                       }
                                                                                   }
                                             },
                                             {
                                                 TC.JobTrailer.ClassSchema,  new Object {
                                                                                 References = {
                                                                                                 TC.JobTrailer.MemberSchema.Footers,
                                                                                                 TC.JobTrailer.MemberSchema.Attachments
                                                                                             },
                                                                                  Containments = {
                                                                                          new ActionSequence(TC.JobTrailer
                                                                                              .MemberSchema
                                                                                              .ASTrailerSuccess)
                                                                                  }
                                                                             }
                                             },
                                             {
                                                 TC.JobWDFP.ClassSchema,   new Object {
                                                                               Containments = {
                                                                                                   new Containment(TC.JobWDFP.MemberSchema.ArchiveSlama)
                                                                                                   {
                                                                                                       // The JobWDFP entry has Containments only, with no
                                                                                                       // top-level References list.
                                                                                                       References = {
                                                                                                                       TC.FPSlama.MemberSchema.FingerprintsNeg,
                                                                                                                       TC.FPSlama.MemberSchema.FingerprintsPos
                                                                                                                   }
                                                                                                   },
                                                                                                   new Containment(TC.JobWDFP.MemberSchema.FPSlama)
                                                                                                   {
                                                                                                       References = {
                                                                                                                       TC.FPSlama.MemberSchema.FingerprintsNeg,
                                                                                                                       TC.FPSlama.MemberSchema.FingerprintsPos
                                                                                                                   }
                                                                                                   },
                                                                                                   new ActionSequence(TC.JobWDFP.MemberSchema
                                                                                                       .ASFPRestriction)
                                                                                               }
                                                                           }
                                             },
                                             {
                                                 TC.JobSpam.ClassSchema,   new Object {

                                                                               Containments = {
                                                                                                   new Containment(TC.JobSpam.MemberSchema.CombinedCriteria)
                                                                                                   {
                                                                                                       // The references nested here are named on the
                                                                                                       // criteria schemas SpamCCWords, SpamDCCharset and
                                                                                                       // SpamDCPassWords rather than on JobSpam.
                                                                                                       References = {
                                                                                                                       TC.SpamCCWords.MemberSchema.SpamWordLists
                                                                                                                   }
                                                                                                   },
                                                                                                   new Containment(TC.JobSpam.MemberSchema.DefinitiveCriteria)
                                                                                                   {
                                                                                                       References = {
                                                                                                                       TC.SpamDCCharset.MemberSchema.CharsetLists,
                                                                                                                       TC.SpamDCPassWords.MemberSchema.PassWordLists,
                                                                                                                   }
                                                                                                   },
                                                                                                   new ActionSequence(TC.JobSpam.MemberSchema.ASSpamHigh),
                                                                                                   new ActionSequence(TC.JobSpam.MemberSchema.ASSpamMedium),
                                                                                                   new ActionSequence(TC.JobSpam.MemberSchema.ASSpamLow)
                                                                                               }
                                                                           }
                                             },
                                             {
                                                 TC.JobWDVirus.ClassSchema,   new Object {
                                                                                  References  = {
                                                                                                    TC.JobWDVirus.MemberSchema.UsedScanners
                                                                                                  },
                                                                                  Containments = {
                                                                                                     new ActionSequence(TC.JobWDVirus.MemberSchema.ASClean),
                                                                                                     new ActionSequence(TC.JobWDVirus.MemberSchema.ASDenied),
                                                                                                     new ActionSequence(TC.JobWDVirus.MemberSchema.ASVirus)
                                                                                                 }
                                                                              }
                                             },
                                             {
                                                 TC.UpdateInfo.ClassSchema,   new Object {
                                                                                  References  = {
                                                                                                    TC.UpdateInfo.MemberSchema.EPUpdate,
                                                                                                    TC.UpdateInfo.MemberSchema.Proxy
                                                                                                  },
                                                                              }

                                             }
                                     };
                }
            }
        }

        /// <summary>
        /// Starts after the base Prepare has deleted the target file and copies fixed sets of
        /// entities from Ref, ending with AddConfigType(TC.Root.ConfigType.Tenant). It never sets
        /// delete_config, so after a failed copy Close only unlocks, and Write has been skipped.
        /// </summary>
        class GenerateServerConfig : GenerateMultiTenantConfig
        {
            /// <summary>
            /// Dependency description used only by the ExternalProgram and ToolDomain copies below.
            /// </summary>
            protected ObjectDependencies Impl_ { get; } = new Impl();

            public GenerateServerConfig(Parameters p) : base(p)
            {
                
            }

            /// <summary>
            /// A smaller map than GenerateMasterConfig's: every entry in it has Containments only
            /// and no References.
            /// </summary>
            class Impl : ObjectDependencies
            {
                public Impl()
                {
                    // For ExternalProgram it lists ReturnCodeMaps and Updater, whereas
                    // GenerateMasterConfig's map lists Updater and WebService for the same schema.
                    Dependencies_ = new Dictionary<SellenorRFLSchema, Object>
                                     {
                                         {
                                             TC.ExternalProgram.ClassSchema,   new Object {

                                                                               Containments =  {
                                                                                                 TC.ExternalProgram.MemberSchema.ReturnCodeMaps,
                                                                                                 TC.ExternalProgram.MemberSchema.Updater
                                                                                             }
                                                                                   }
                                         },
                                         {
                                             TC.EPAVSophos3.ClassSchema,   new Object {
                                                                                Containments =  {
                                                                                                    TC.EPAVSophos3.MemberSchema.CloudCfg
                                                                                                }
                                              }
                                         },
                                         {
                                             TC.EPAVSophos4.ClassSchema,   new Object {
                                                                                Containments =  {
                                                                                                    TC.EPAVSophos4.MemberSchema.CloudCfg
                                                                                                }
                                              }
                                         },
                                         {
                                             TC.ToolDomain.ClassSchema,    new Object
                                                                           {
                                                                               Containments  = {
                                                                                                   TC.ToolDomain
                                                                                                   .MemberSchema.Access,
                                                                                                   TC.ToolDomain
                                                                                                   .MemberSchema.BadmailLocation,
                                                                                                   TC.ToolDomain
                                                                                                   .MemberSchema.Reply,
                                                                                                   TC.ToolDomain
                                                                                                   .MemberSchema.Notifier,
                                                                                                   TC.ToolDomain
                                                                                                   .MemberSchema.Internal,
                                                                                                   TC.ToolDomain
                                                                                                   .MemberSchema.Administrators,
                                                                                                   TC.ToolDomain
                                                                                                       .MemberSchema.CombinerTemplate,
                                                                                               }
                                                                           }
                                         },
                                         {
                                             TC.SummaryBase.ClassSchema,   new Object {
                                                                               Containments = {
                                                                                                 TC.SummaryBase.MemberSchema.Template,
                                                                                             }
                                                                           }
                                         }
                                     };
                }
            }

            /// <summary>
            /// Every call here copies from Ref into Config, and the first mismatched ID list ends
            /// the run with return code 1.
            /// </summary>
            protected override void GenerateInternal(ref bool delete_config)
            {
                // Calls without IDs copy whatever the unfiltered load returns and skip the count
                // check, so they cannot fail on a missing ID.
                Copy<TC.AddressListSpecial>();

                Copy<TC.ClassIDs>();
                Copy<TC.CollectorInfoBase>( new long[] { -1, -2, -3 } );
                Copy<TC.ConfigTag>( new long[]{ 1, 2, 3, 6, 7, 8} );
                Copy<TC.DBConnection>( new long[] { -5, -3 } );

                // All 17 listed programs must exist in the reference; otherwise the exception text
                // ends with "17 requested." Each one is copied through Impl_.
                Copy<TC.ExternalProgram>(new long[] { -25, -28, -30, -33, -39, -40, -48, -50, -54, -60, -61, -62, -63, -65, -66, -68, -70 }, Impl_);
                Copy<TC.EwsConfiguration>( new long[] { -1 } );

                // SummaryBase -1 is copied without Impl_, although the map has a SummaryBase
                // entry.
                Copy<TC.SummaryBase>(new long[] { -1 });

                Copy<TC.SyncConfig>( new long[] { -1 } );
                // ToolDomain 1 is copied through Impl_, whose ToolDomain entry lists seven
                // containments.
                Copy<TC.ToolDomain>( new long[] { 1 }, Impl_);

                // Writes Tenant as the configuration tag of the generated file.
                AddConfigType(TC.Root.ConfigType.Tenant);
            }
        }

        /// <summary>
        /// Uses the same copy-only approach as GenerateServerConfig but has no dependency map, so
        /// every Copy call passes its loaded list straight to CopyToContext.
        /// </summary>
        class GenerateTenantConfig : GenerateMultiTenantConfig
        {
            public GenerateTenantConfig(Parameters p) : base(p)
            {

            }

            /// <summary>
            /// Eleven Copy calls, ten of them with fixed ID lists that must each match exactly in
            /// the reference.
            /// </summary>
            protected override void GenerateInternal(ref bool delete_config)
            {
                // All four address lists 233, 648, 649 and 650 must be present, or the count check
                // fails with "4 requested."
                Copy<TC.AddressListBase>(new long[] { 233, 648, 649, 650});
                Copy<TC.ChainBase>(new long[] { -2 });
                Copy<TC.ClassIDs>();
                Copy<TC.CollectorInfoBase>(new long[] { -1, -2, -3 });
                Copy<TC.ConfigTag>(new long[] { 1, 2, 3, 6, 7, 8 });
                Copy<TC.ExternalProgram>(new long[] { -63 });
                Copy<TC.EwsConfiguration>(new long[] { -1 });
                Copy<TC.LocationBase>(new long[] { -1 });
                Copy<TC.NotificationTPL>(new long[] { -56 });
                Copy<TC.SyncConfig>(new long[] { -1 });
                Copy<TC.ToolDomain>(new long[] { 1 });
                
                // Writes MasterConfig as the configuration tag of the generated file.
                AddConfigType(TC.Root.ConfigType.MasterConfig);
            }
        }
    }
}
