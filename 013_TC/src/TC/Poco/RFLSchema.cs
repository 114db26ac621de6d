/*
 * Flattens a SellenorRFLSchema into a serializable description made of class name, namespace,
 * class key and, where relevant, the parent class name.
 */
using MelvoRa.Gemini;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace TC.Poco
{
    public class RFLSchema
    {
        public RFLSchema(SellenorRFLSchema schema)
        {
            ClassName = schema.ClassName;
            Namespace = schema.NamespaceName;
            ClassKey = schema.ClassKey.Value;
            // A missing parent or a framework-class parent leaves ParentClassName null, and it is
            // then omitted from the JSON.
            if (schema.Parent is object && !schema.Parent.IsFrameworkClass)
            {
                ParentClassName = schema.Parent.ClassName;
            }
        }

        public string ClassName { get; internal set; }
        public string Namespace { get; internal set; }
        public string ClassKey { get; internal set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ParentClassName { get; internal set; }
        
        public static List<RFLSchema> Import(IEnumerable<SellenorRFLSchema> schemata)
        {
            // Keeps the input order, producing one entry per schema.
            return schemata.Select(schema => new RFLSchema(schema)).ToList();
        }
    }
}
