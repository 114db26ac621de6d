/*
 * Loads entities for a list of schema and selector pairs, plus an optional starting entity, and
 * walks the references of each one. Callers fill Dependencies and call Add before Execute. Execute
 * gathers every selector's results from the context and drops duplicates. For each remaining
 * entity, Apply finds the dependency registered for its schema and has it traverse the entity
 * through the nested Iterator, which fetches single and collection references via schema elements.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Dependencies;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    public sealed class BulkLoaderDatabase : IBulkLoader
    {
        public Dictionary<SellenorRFLSchema, IObjectDependency> Dependencies { get; } = new Dictionary<SellenorRFLSchema, IObjectDependency>();

        private readonly List<ExtendedSelector> _selectors = new List<ExtendedSelector>();
        internal IReadOnlyList<ExtendedSelector> Selectors => _selectors;

        public void Add(SellenorRFLSchema schema, SellenorDBSelector selector = null)
        {
            // A missing selector becomes a SellenorDBSelector built with true, so every added schema
            // always has a selector.
            _selectors.Add(new ExtendedSelector(schema, selector ?? new SellenorDBSelector(true)));
        }

        public void Execute(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            // The passed entity is seeded first so it is walked along with the loaded ones; a null
            // entity starts an empty collection.
            SellenorDBEntityCollection entities = entity != null ? new SellenorDBEntityCollection(entity) : new SellenorDBEntityCollection();

            foreach (ExtendedSelector es in _selectors)
            {
                // Results are appended in the order the selectors were added.
                entities.AddRange(ctx.LoadEntitiesBySchema(es.Schema, es.Selector, false));
            }

            // Several selectors can return the same record, so duplicates are dropped by schema
            // and id to walk each one once.
            foreach (var e in entities.Where(e => e != null).Distinct(new SellenorDBEntityComparerById()))
            {
                // The direct cast throws for any loaded entity that is not a SellenorDBEntityTenant.
                Apply((TNT.SellenorDBEntityTenant)e);
            }
        }


        private void Apply(TNT.SellenorDBEntityTenant entity)
        {
            if (null == entity)
            {
                return;
            }

            // A linear scan that compares keys with ==; with no match, FirstOrDefault returns a
            // default pair whose null Value is caught below.
            IObjectDependency dep = Dependencies.FirstOrDefault(kv => kv.Key == entity.Schema).Value;
            if (null == dep)
            {
                return;
            }

            // The dependency drives the walk from this entity, using the Iterator's overrides to
            // fetch the entities it references.
            var iterator = new Iterator(entity);
            dep.Iterate(iterator);
        }


        /// <summary>
        /// Process accepts every object and ProcessingReferences is true, so nothing is filtered on
        /// the way through the references.
        /// </summary>
        private class Iterator : ObjectDependencyIterator<TNT.SellenorDBEntityTenant>
        {
            public Iterator(TNT.SellenorDBEntityTenant start) : base(start)
            {
            }


            public override bool ProcessingReferences => true;


            protected override bool Process(TNT.SellenorDBEntityTenant obj) => true;

            protected override TNT.SellenorDBEntityTenant GetChild(TNT.SellenorDBEntityTenant obj, SellenorRFLSchemaElement schemaElement)
            {
                schemaElement.GetData(obj, out TNT.SellenorDBEntityTenant child);

                return child;
            }


            protected override List<TNT.SellenorDBEntityTenant> GetChildren(TNT.SellenorDBEntityTenant obj, SellenorRFLSchemaElement schemaElement)
            {
                schemaElement.GetData(obj, out SellenorDBEntityCollection children);

                // Each collection element is cast directly, so a non-tenant element throws here.
                return children.Select(e => (TNT.SellenorDBEntityTenant)e).ToList();
            }
        }
    }
}
