/*
 * Pairs an RFL schema with a dependency walk that Iterate hands to an IObjectDependencyIterator.
 * It also maps schema elements to the single related entities of one entity.
 */
#region

using System.Collections.Generic;

#endregion

namespace MelvoRa.Gemini.Dependencies {
    public interface IObjectDependency {
        IDictionary<SellenorRFLSchemaElement, TReturn> GetSingleRelationObjectsBySchema<TReturn>( SellenorDBEntity entity )
            where TReturn : SellenorDBEntity, new();

        SellenorRFLSchema Schema { get; }
        void Iterate( IObjectDependencyIterator iterator );
    }
}
