/*
 * Builds, for tenant-side entities, a table of which members of Server, Tenant and MasterConfig
 * objects are followed as contained objects and which as references, and exposes it through a thin
 * public wrapper. Every public method forwards to the private DependencyManagerInternal created in
 * the constructor, except RemoveReferences, which reuses RemoveWithDependencies. Besides the
 * default table, two named variants for Server and Tenant leave out their deployment-state
 * containment. Callers fetch these variants with Special<T>, passing the ServerWithoutStates or
 * TenantWithoutStates name.
 */
using TNT;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Dependencies;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    public class TenantDependencyManager : ITenantDependencyManager
    {
        private readonly DependencyManagerInternal _impl;

        public TenantDependencyManager()
        {
            // Passing this lets the inner class read the special-dependency names from the
            // wrapper's properties while it builds its lookup.
            _impl = new DependencyManagerInternal(this);
        }

        /// <summary>
        /// The name is built from the Server schema plus a label and serves as a key in the
        /// special-dependency lookup; TenantWithoutStates does the same for Tenant, and both are
        /// recomputed on each read.
        /// </summary>
        public string ServerWithoutStates => ObjectDependenciesBase.CreateSpecialDependencyName(Server.ClassSchema, "No states");
        public string TenantWithoutStates => ObjectDependenciesBase.CreateSpecialDependencyName(Tenant.ClassSchema, "No states");

        /// <summary>
        /// An id that is not registered does not throw here; see the inner Special&lt;T&gt; for
        /// what is returned then.
        /// </summary>
        public IObjectDependency Special<T>(string id) where T : SellenorDBEntityTenant, new()
        {
            return _impl.Special<T>(id);
        }

        public IObjectDependency NoDependencies<T>() where T : SellenorDBEntityTenant, new()
        {
            return _impl.NoDependencies<T>();
        }

        public IObjectDependency ForSchema<T>() where T : SellenorDBEntityTenant, new()
        {
            return _impl.ForSchema<T>();
        }

        public void RemoveWithDependencies<T>(T e, bool keep_self = false) where T : SellenorDBEntityTenant, new()
        {
            _impl.RemoveWithDependencies(e, keep_self);
        }

        public T CopyToContextWithDependencies<T>(SellenorDBContext ctx, T e) where T : SellenorDBEntityTenant, new()
        {
            return _impl.CopyToContextWithDependencies(ctx, e);
        }

        public void CopyDependenciesTo<T>(T tgt, T src) where T : SellenorDBEntityTenant, new()
        {
            _impl.CopyDependenciesTo(tgt, src);
        }

        public IObjectDependency ForSchema(string schemaname)
        {
            return _impl.ForSchema(schemaname);
        }

        public IObjectDependency ForSchema(SellenorRFLSchema schema)
        {
            return _impl.ForSchema(schema);
        }

        /// <summary>
        /// Same as RemoveWithDependencies with keep_self forced to true.
        /// </summary>
        public void RemoveReferences<T>(T entity) where T : SellenorDBEntityTenant, new()
        {
            RemoveWithDependencies(entity, keep_self: true);
        }

        #region internals

        /// <summary>
        /// Keeps the dependency table in the inherited Dependencies_ and the named variants in
        /// SpecialDependenciesByName_, both filled once during construction.
        /// </summary>
        private sealed class DependencyManagerInternal : ObjectDependenciesBase
        {
            /// <summary>
            /// The chained private constructor runs first, so the TNT schemas are registered in
            /// KnownSchemata_ before the table below uses their class and member schemas.
            /// </summary>
            public DependencyManagerInternal(TenantDependencyManager dependencyManager) : this()
            {
                // Keys are class schemas. A Containment names a member that is walked into, and
                // its own ObjectsToProcess and ReferencesToProcess list what to follow inside it,
                // while a Reference names a member that points to another object. For example,
                // from a Server the walk enters TenantStates and follows
                // ServerDeploymentState.Tenant there; from a Tenant it enters DirectoryAzure, then
                // LdifExportConfig, then the four property and action collections.
                Dependencies_ = new()
                {
                    [Server.ClassSchema] = new()
                    {
                        ObjectsToProcess =
                        {
                            new Containment(Server.MemberSchema.Config),
                            new Containment(Server.MemberSchema.TenantStates)
                            {
                                ReferencesToProcess = { new Reference(ServerDeploymentState.MemberSchema.Tenant), },
                            },
                        },
                    },

                    [Tenant.ClassSchema] = new()
                    {
                        ObjectsToProcess =
                        {
                            new Containment(Tenant.MemberSchema.DirectoryAD),
                            new Containment(Tenant.MemberSchema.DirectoryAzure)
                            {
                                ObjectsToProcess =
                                {
                                    new Containment(DirectoryConnectionAzure.MemberSchema.LdifExportConfig)
                                    {
                                        ObjectsToProcess =
                                        {
                                            new Containment(LdifExportConfig.MemberSchema.ContactCustomProperties),
                                            new Containment(LdifExportConfig.MemberSchema.MailboxCustomProperties),
                                            new Containment(LdifExportConfig.MemberSchema.UserCustomProperties),
                                            new Containment(LdifExportConfig.MemberSchema.RegexReplaceActions),
                                        }
                                    },
                                },
                            },
                            new Containment(Tenant.MemberSchema.DirectoryLDIF),
                            new Containment(Tenant.MemberSchema.Database),
                            new Containment(Tenant.MemberSchema.ConfigLimits),
                            new Containment(Tenant.MemberSchema.Relay),
                            new Containment(Tenant.MemberSchema.UserRequestSettings),
                            new Containment(Tenant.MemberSchema.ServerStates)
                            {
                                ReferencesToProcess = { new Reference(ServerDeploymentState.MemberSchema.Server), },
                            },
                        },
                        ReferencesToProcess =
                        {
                            new Reference(Tenant.MemberSchema.MasterConfig),
                            new Reference(Tenant.MemberSchema.AppliedMasterConfig),
                            new Reference(Tenant.MemberSchema.DedicatedServer),
                        },
                    },

                    [MasterConfig.ClassSchema] = new()
                    {
                        ReferencesToProcess =
                        {
                            new Reference(MasterConfig.MemberSchema.Tenants),
                        }
                    },
                };

                // Must run after Dependencies_ is assigned, because ConfigureSpecialDependencies
                // reads entries back from it through GetDependencies.
                ConfigureSpecialDependencies(dependencyManager);
            }

            private DependencyManagerInternal()
            {
                TNT.Root.RegisterSchema(KnownSchemata_);
            }

            public IObjectDependency Special<T>(string id) where T : SellenorDBEntity, new()
            {
                // If id is unknown, deps keeps its default of null and is passed on as is, so the
                // lookup itself never throws; a fresh T is created only to read its Schema.
                SpecialDependenciesByName_.TryGetValue(id, out var deps);
                return new ObjectDependency(new T().Schema, deps);
            }

            private void ConfigureSpecialDependencies(TenantDependencyManager dependencyManager)
            {
                // Each variant is taken from the table entry for its class and then loses one
                // containment, matched by reference identity to the member schema: TenantStates
                // for Server and ServerStates for Tenant. All other entries of that class stay.
                var dependencyToModify = GetDependencies(Server.ClassSchema);
                dependencyToModify.ObjectsToProcess.RemoveAll(
                    o => ReferenceEquals(o.SchemaElement, Server.MemberSchema.TenantStates));
                var dependencyToModify2 = GetDependencies(Tenant.ClassSchema);
                dependencyToModify2.ObjectsToProcess.RemoveAll(
                    o => ReferenceEquals(o.SchemaElement, Tenant.MemberSchema.ServerStates));

                // Replaces the lookup as a whole; the keys are the wrapper's name properties, so
                // strings passed to Special<T> must come from those same properties.
                SpecialDependenciesByName_ = new()
                {
                    [dependencyManager.ServerWithoutStates] = dependencyToModify,
                    [dependencyManager.TenantWithoutStates] = dependencyToModify2,
                };
            }
        }
        #endregion internals
    }
}
