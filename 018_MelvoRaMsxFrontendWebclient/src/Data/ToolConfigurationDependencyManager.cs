/*
 * Sets up dependency handling for tool-configuration entities on top of the library
 * DependencyManager, with a conditions-nesting limit taken from the web client configuration.
 * Public methods forward to the private DependencyManagerInternal, which at construction also
 * registers three named variants. One follows only a trailer document's Images; another enters a
 * job trailer's footers as contained objects along with their images. The third enters a file
 * system location's copy-to-location action so that its sequence's job references are followed.
 * CopyDependenciesForJobUsingCachedOnly runs the ordinary copy inside a cached-only scope on the
 * target's context.
 */
using System.Linq;
using MelvoRa.Msx.Config.BusinessLogic;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;
using TC;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Dependencies;
using MelvoRa.Gemini.ToolConfiguration;
using IObjectDependency = MelvoRa.Gemini.ToolConfiguration.IObjectDependency;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    public class ToolConfigurationDependencyManager : IToolConfigurationDependencyManager
    {
        private readonly DependencyManagerInternal _impl;

        public ToolConfigurationDependencyManager(IOptionsMonitor<WebClientConfiguration> configurationWebClient)
        {
            // CurrentValue is read once and kept. This assignment must stay before _impl is built,
            // because the inner constructor reads ConfigurationWebClient.JobsConfiguration and
            // would otherwise find it null.
            ConfigurationWebClient = configurationWebClient.CurrentValue;
            _impl = new DependencyManagerInternal(this);
        }
        
        protected WebClientConfiguration ConfigurationWebClient { get; }

        /// <summary>
        /// TrailerImagesOnly is keyed on the TrailerDocument schema, TrailerIncludeImages on
        /// JobTrailer and FileSystemLocationIncludeJobs on LocationBase, although that last variant
        /// is built from the FileSystemLocation entry.
        /// </summary>
        public string TrailerImagesOnly => ObjectDependenciesBase.CreateSpecialDependencyName(TC.TrailerDocument.ClassSchema, "Images only");
        public string TrailerIncludeImages => ObjectDependenciesBase.CreateSpecialDependencyName(JobTrailer.ClassSchema, "Include images");
        public string FileSystemLocationIncludeJobs => ObjectDependenciesBase.CreateSpecialDependencyName(LocationBase.ClassSchema, "Include jobs");

        public IObjectDependency Special<T>(string id) where T : SellenorDBEntityTC, new()
        {
            return _impl.Special<T>(id);
        }

        public IObjectDependency NoDependencies<T>() where T : SellenorDBEntityTC, new()
        {
            return _impl.NoDependencies<T>();
        }

        public IObjectDependency ForSchema<T>() where T : SellenorDBEntityTC, new()
        {
            return _impl.ForSchema<T>();
        }

        public void RemoveWithDependencies<T>(T e, bool keep_self = false) where T : SellenorDBEntityTC, new()
        {
            _impl.RemoveWithDependencies(e, keep_self);
        }

        public T CopyToContextWithDependencies<T>(SellenorDBContext ctx, T e) where T : SellenorDBEntityTC, new()
        {
            return _impl.CopyToContextWithDependencies(ctx, e);
        }

        public void CopyDependenciesTo<T>(T tgt, T src) where T : SellenorDBEntityTC, new()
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

        public void RemoveReferences<T>(T entity) where T : SellenorDBEntityTC, new()
        {
            RemoveWithDependencies(entity, keep_self: true);
        }

        /// <summary>
        /// The using block disposes the CachedOnly scope on tgt's context when the copy ends, also
        /// when it throws; src's context is not wrapped.
        /// </summary>
        public void CopyDependenciesForJobUsingCachedOnly<T>(T tgt, T src) where T : JobBase, new()
        {
            using (new SellenorDBContext.CachedOnly(tgt.DBContext))
            {
                CopyDependenciesTo(tgt, src);
            }
        }

        #region internals

        private sealed class DependencyManagerInternal : DependencyManager
        {
            /// <summary>
            /// MaxConditionsNesting is the value JobsConfiguration held when the outer constructor
            /// ran.
            /// </summary>
            public DependencyManagerInternal(ToolConfigurationDependencyManager dependencyManager)
                : base(new DependencyManagerOptions { MaxConditionsNesting = dependencyManager.ConfigurationWebClient.JobsConfiguration.MaxConditionsNesting })
            {
                ConfigureSpecialDependencies(dependencyManager);
            }

            private void ConfigureSpecialDependencies(ToolConfigurationDependencyManager dependencyManager)
            {
                var dependencyTrailerIncludeImages = PrepareSpecialDependencyTrailerIncludeImages();
                var dependencyLocationIncludeJobs = PrepareSpecialDependencyLocationIncludeJobs();

                // The images-only variant is a new Object holding just the Images reference and no
                // containments.
                SpecialDependenciesByName_ = new()
                {
                    [dependencyManager.TrailerImagesOnly] =
                        new Object
                        {
                            ReferencesToProcess =
                            {
                                new Reference(TC.TrailerDocument.MemberSchema.Images),
                            },
                        },
                    [dependencyManager.TrailerIncludeImages] = dependencyTrailerIncludeImages,
                    [dependencyManager.FileSystemLocationIncludeJobs] = dependencyLocationIncludeJobs,
                };
            }

            private Object PrepareSpecialDependencyLocationIncludeJobs()
            {
                // Turns the copy-to-location action from a plain reference into a containment. The
                // old reference is removed first, matched by reference identity, so the member is
                // not listed twice.
                var dependency = GetDependencies(FileSystemLocation.ClassSchema);

                dependency.ReferencesToProcess.RemoveAll(r => ReferenceEquals(r.SchemaElement, LocationBase.MemberSchema.ACCopyToLocation));

                dependency.ObjectsToProcess
                    .Add(new Containment(LocationBase.MemberSchema.ACCopyToLocation)
                {
                    ObjectsToProcess =
                    {
                        new Containment(ActionBase.MemberSchema.Sequence)
                        {
                            // Built once here: every ActionSequence member whose related schema is
                            // a JobBase type becomes a reference. The null filter must come first,
                            // since IsRFLType is called on RelatedSchema, and it also drops
                            // members without a related schema.
                            ReferencesToProcess = TC.ActionSequence
                                .ClassSchema
                                .SchemaElements
                                .Where(se => se.RelatedSchema != null)
                                .Where(se => se.RelatedSchema.IsRFLType(JobBase.ClassSchema))
                                .Select(se => (IReference)new Reference(se))
                                .ToList(),
                        },
                    },
                });

                return dependency;
            }

            private Object PrepareSpecialDependencyTrailerIncludeImages()
            {
                // Same pattern as for locations: Footers leaves the references and comes back as a
                // containment that follows each footer's Images reference.
                var dependency = GetDependencies(JobTrailer.ClassSchema);

                dependency.ReferencesToProcess.RemoveAll(r => ReferenceEquals(r.SchemaElement, JobTrailer.MemberSchema.Footers));

                dependency.ObjectsToProcess
                    .Add(new Containment(JobTrailer.MemberSchema.Footers)
                {
                    ReferencesToProcess =
                    {
                        new Reference(TC.TrailerDocument.MemberSchema.Images),
                    },
                });

                return dependency;
            }
        }
        #endregion internals
    }
}
