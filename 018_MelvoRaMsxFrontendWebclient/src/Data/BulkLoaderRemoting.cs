/*
 * Gathers schema and selector pairs and dependencies and turns them into a serialized load request
 * instead of loading anything itself. Serialize creates a memory context, and AddTo builds one
 * request in it with one item per selector. Each item carries the schema class name, the
 * serialized selector and any dependency tied to that selector. Then every general dependency adds
 * itself to the request, and the context is written as an XML string, optionally with a crypt
 * engine.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.json;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Gemini.ToolConfiguration;
using System;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    public class BulkLoaderRemoting : IBulkLoaderSerializable, IBulkLoader
    {
        private readonly List<IObjectDependency> _dependencies = new List<IObjectDependency>();
        public List<IObjectDependency> Dependencies => _dependencies;

        private SellenorRFLSchemaSet KnownSchemata { get; } = SellenorRFLSchemaSet.Create();

        private List<ExtendedSelector> Selectors { get; } = new List<ExtendedSelector>();

        /// <summary>
        /// Keys are 1-based positions in Selectors, so the first selector added has key 1, matching
        /// counter in AddTo after its increment.
        /// </summary>
        private Dictionary<long, IObjectDependency> SpecialDependencies { get; } = new Dictionary<long, IObjectDependency>();


        public BulkLoaderRemoting(Action<SellenorRFLSchemaSet> registerSchemata = null)
        {
            // Without a callback, no schemata are registered here.
            registerSchemata?.Invoke(KnownSchemata);

        }


        public void Add(SellenorRFLSchema schema, SellenorDBSelector selector = null)
        {
            Add(schema, selector, null);
        }


        public void Add(SellenorRFLSchema schema, SellenorDBSelector selector, IObjectDependency dep = null)
        {
            Selectors.Add(new ExtendedSelector(schema, selector ?? new SellenorDBSelector(true)));

            if (null != dep)
            {
                // Count is read after the append, so a dependency passed with the third Add is
                // stored under key 3.
                SpecialDependencies[Selectors.Count] = dep;
            }
        }

        public string Serialize(SellenorDBICrypt cryptEngine = null)
        {
            SellenorDBContext ctx = SellenorDBDatabase.CreateMemoryContext();
            AddTo(ctx);

            return SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options { CryptEngine = cryptEngine });
        }


        private void AddTo(SellenorDBContext context)
        {
            context = context ?? SellenorDBDatabase.CreateMemoryContext();

            // The request and its items are created in the context that Serialize writes out.
            var request = context.CreateTemporaryInstance<TC.DepLoadRequest>();

            int counter = 0;
            var items = new SellenorDBCollection<TC.DepLoadItem>();
            foreach (ExtendedSelector sel in Selectors)
            {
                counter++;
                var item = context.CreateTemporaryInstance<TC.DepLoadItem>();
                item.SchemaClassName = sel.Schema.ClassName;
                item.Selector = sel.Selector.Serialize(false);

                if (SpecialDependencies.ContainsKey(counter))
                {
                    var dep = SpecialDependencies[counter];

                    dep?.AddToItem(context, item);
                }

                items.Add(item);
            }

            foreach (IObjectDependency dep in Dependencies)
            {
                dep.AddToRequest(context, request);
            }

            // Items are assigned only after the loop, once every item has been filled and given
            // its dependency.
            request.Items = items;
        }
    }
}
