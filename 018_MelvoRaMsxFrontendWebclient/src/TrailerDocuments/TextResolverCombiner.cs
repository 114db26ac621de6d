/*
 * Builds a tree of text resolvers for trailer documents. Combine calls CreateDataSourceResolver
 * once for each trailer data source. Each resulting database resolver is registered under the
 * source's UniqueId in four separate namespaces. CreateBasicFilter limits every resolver to
 * entries that belong to that source and to the current user. All namespaces are created with "::"
 * as their separator.
 */
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Tenants;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    public class TextResolverCombiner : ITextResolverCombiner
    {
        private const string ResolverNamespaceSeparator = "::";
        private const string ResolverAdSender = "ADSender";
        private const string ResolverAdFrom = "ADFrom";
        private const string ResolverAdEnvSender = "ADEnvSender";
        private const string ResolverDatasourceBase = "DS";
        private const string ResolverDefault = ResolverAdSender;

        private readonly IDatabaseConfiguration _databaseConfiguration;

        public TextResolverCombiner(IDatabaseConfiguration databaseConfiguration)
        {
            _databaseConfiguration = databaseConfiguration;
        }

        /// <summary>
        /// Returns the root namespace, whose keys are filled in this way. DS holds ds4AdSender.
        /// ADSender holds a namespace whose DS is ds4AdFrom. ADFrom holds one whose DS is
        /// ds4AdEnvSender. ADEnvSender holds one whose DS is ds4AdByTrailer. The three child
        /// namespaces receive personal as their third constructor argument, while the root and the
        /// four ds4* namespaces receive null. With no data sources, the ds4* namespaces stay empty.
        /// </summary>
        public ITextResolver Combine(User user, ITextResolver personal, IEnumerable<TC.TrailerDataSource> dataSources)
        {
            TextResolverNamespace adSender =
                new TextResolverNamespace(ResolverNamespaceSeparator, ResolverAdSender, null);
            TextResolverNamespace ds4AdSender =
                new TextResolverNamespace(ResolverNamespaceSeparator, ResolverAdSender, null);
            TextResolverNamespace ds4AdFrom =
                new TextResolverNamespace(ResolverNamespaceSeparator, ResolverAdSender, null);
            TextResolverNamespace ds4AdEnvSender =
                new TextResolverNamespace(ResolverNamespaceSeparator, ResolverAdSender, null);
            TextResolverNamespace ds4AdByTrailer =
                new TextResolverNamespace(ResolverNamespaceSeparator, ResolverAdSender, null);

            // One resolver is built for each data source and the same instance is shared by all
            // four ds4* namespaces, so the database configuration is looked up only once per
            // source.
            foreach (TC.TrailerDataSource ds in dataSources)
            {
                TextResolverDatabase resolver = CreateDataSourceResolver(user, ds);
                ds4AdSender[ds.UniqueId] = resolver;
                ds4AdFrom[ds.UniqueId] = resolver;
                ds4AdEnvSender[ds.UniqueId] = resolver;
                ds4AdByTrailer[ds.UniqueId] = resolver;
            }

            adSender[ResolverDatasourceBase] = ds4AdSender;

            TextResolverNamespace defaultSender =
                new TextResolverNamespace(ResolverNamespaceSeparator, string.Empty, personal)
                {
                    [ResolverDatasourceBase] = ds4AdFrom
                };
            adSender[ResolverAdSender] = defaultSender;

            TextResolverNamespace sendFrom =
                new TextResolverNamespace(ResolverNamespaceSeparator, string.Empty, personal)
                {
                    [ResolverDatasourceBase] = ds4AdEnvSender
                };
            adSender[ResolverAdFrom] = sendFrom;

            TextResolverNamespace byTrailer =
                new TextResolverNamespace(ResolverNamespaceSeparator, string.Empty, personal)
                {
                    [ResolverDatasourceBase] = ds4AdByTrailer
                };
            adSender[ResolverAdEnvSender] = byTrailer;

            return adSender;
        }

        /// <summary>
        /// The resolver reads TrailerDataSourceEntry records through the connection configured for
        /// the source's Database. It uses the Name member as the key and the Value member as the
        /// text, and sees only entries that pass the filter from CreateBasicFilter.
        /// </summary>
        private TextResolverDatabase CreateDataSourceResolver(User user, TC.TrailerDataSource trailerDataSource)
        {
            return new TextResolverDatabase(
                DatabaseServices.GetConfigByConnection(_databaseConfiguration.GetDatabaseConnection(trailerDataSource.Database)),
                TC.TrailerDataSourceEntry.ClassSchema,
                TC.TrailerDataSourceEntry.MemberSchema.Name,
                TC.TrailerDataSourceEntry.MemberSchema.Value,
                TC.Root.RegisterSchema)
            {
                BasicFilter = CreateBasicFilter(user, trailerDataSource)
            };
        }

        private SellenorDBFilter CreateBasicFilter(User user, TC.TrailerDataSource ds)
        {
            // The top-level AND means an entry must carry this data source's key and must also
            // match at least one of the user's identifiers.
            SellenorDBFilter basic = new SellenorDBFilter(SellenorDBFilter.Binding.AND);

            // Find according to data source
            basic.AddFilterNode(SellenorDBFilter.F(TC.TrailerDataSourceEntry.MemberSchema.DataSourceKey,
                TrailerDataSourceHelper.CreateDataSourceKey(ds.ObjectID)));

            // Find according to user identity
            SellenorDBFilter.Bracket orIdents = SellenorDBFilter.OR;
            var idents = TrailerDataSourceHelper.CreateUserIdentifiers(user);
            // If CreateUserIdentifiers returns no identifiers, the OR bracket stays empty, and
            // what it then matches depends on SellenorDBFilter.
            orIdents.AddNodes(idents.Select(ident => SellenorDBFilter.F(TC.TrailerDataSourceEntry.MemberSchema.UserIdentifier, ident)));
            basic.AddFilterNode(orIdents);

            return basic;
        }
    }
}
