using MelvoRa.Cymerel.Resolver;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using System.Collections.Generic;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    /// <summary>
    /// This service takes a variable length list of text resolvers and optional additional data extractors. To text resolver
    /// will be combined so that the results will be readded to the list until no more text resolvings will be found. This assures recursion in
    /// attributes that are itself tags.
    /// </summary>
    public interface ITextResolverCombiner
    {
        /// <summary>
        /// Combnines the resolvers and additional data sources to get a full resolver.
        /// </summary>
        /// <param name="user">The current user.</param>
        /// <param name="personal">The personal text resolver.</param>
        /// <param name="dataSources">The additional data sources.</param>
        /// <returns>A single text resolver.</returns>
        ITextResolver Combine(User user, ITextResolver personal, IEnumerable<TrailerDataSource> dataSources);
    }
}
