using System.Diagnostics;
using System.Collections.Generic;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// Holds indexes over the same schemas: one by class key and two by class name, where name
    /// matching ignores case unless a schema has the exact name (TC.NotificationTPL, Clerk.NotificationTpl).
    /// </summary>
    [DebuggerDisplay("{GetType().Name,nq}: {Schemata.Length} schemata")]
    public class SellenorRFLSchemaSet
    {
        /// <summary>
        /// The constructor is private, so instances are only made through Create().
        /// </summary>
        private SellenorRFLSchemaSet()
        {
            _clKeyToSchema = new SellenorKey.Dictionary<SellenorRFLSchema>();
            _clNameToSchema = new Dictionary<string, SellenorRFLSchema>(System.StringComparer.OrdinalIgnoreCase);
            _clExactNameToSchema = new Dictionary<string, SellenorRFLSchema>();
        }

        /// <summary>
        /// creates a new schema set for ClassKey-based lookups
        /// </summary>
        /// <returns></returns>
        public static SellenorRFLSchemaSet Create()
        {
            return new SellenorRFLSchemaSet();
        }

        /// <summary>
        /// Each read builds a new array from the key index, so callers can change the array without
        /// touching the set.
        /// </summary>
        public SellenorRFLSchema[] Schemata
        {
            get
            {
                SellenorRFLSchema[] arr = new SellenorRFLSchema[_clKeyToSchema.Values.Count];
                _clKeyToSchema.Values.CopyTo(arr, 0);
                return arr;
            }
        }
        /// <summary>
        /// registers a schema.
        /// </summary>
        /// <param name="pSchema">schema to register</param>
        public void RegisterSchema(SellenorRFLSchema pSchema)
        {
            _clKeyToSchema[pSchema.ClassKey] = pSchema;
            var classname = pSchema.ClassName;
            _clNameToSchema[classname] = pSchema;
            _clExactNameToSchema[classname] = pSchema;
        }
        /// <summary>
        /// fetches a schema by classkey
        /// </summary>
        /// <param name="classkey"></param>
        /// <param name="schema"></param>
        /// <returns></returns>
        public bool FindSchemaByClassKey(string classkey, out SellenorRFLSchema schema)
        {
            // The class key string is converted to SellenorKey before the lookup.
            return _clKeyToSchema.TryGetValue((SellenorKey)classkey, out schema);
        }
        /// <summary>
        /// fetches a schema by schema classname (without namespace, you can have multiple schemata with multiple namespaces)
        /// </summary>
        /// <param name="name">name of schema (classname)</param>
        /// <param name="schema">variable to receive schema</param>
        /// <returns></returns>
        public bool FindSchemaByClassName(string name, out SellenorRFLSchema schema)
        {
            return _clExactNameToSchema.TryGetValue(name, out schema) || _clNameToSchema.TryGetValue(name, out schema);
        }
        /// <summary>
        /// Succeeds only when the id parses as valid, a schema with that class name is registered,
        /// and its namespace matches, ignoring case. If the id is invalid, schema is null and id is
        /// 0. If only the namespace differs, the method returns false but still fills in schema and
        /// id.
        /// </summary>
        public bool FindSchemaByGeminiId(string geminiId, out SellenorRFLSchema schema, out long id)
        {
            SellenorRFLSchema.GeminiId data = SellenorRFLSchema.GeminiId.FromString(geminiId);

            if (!data.Valid)
            {
                schema = null;
                id = 0;
                return false;
            }

            id = data.Id;
            if (!FindSchemaByClassName(data.ClassName, out schema))
            {
                return false;
            }

            return string.Equals(schema.NamespaceName, data.NamespaceName, System.StringComparison.InvariantCultureIgnoreCase);
        }
        /// <summary>
        /// locates a schemaelement by fully qualified name, example: SellenorAircraftType.SeatCount
        /// example for SellenorReflection Schema pSchema   :SellenorFlight::PilotInCommand
        /// "SellenorPerson.Name"
        /// </summary>
        /// <param name="name">e.g. "SellenorAircraftType.Name"</param>
        /// <param name="elem">receives schema element</param>
        /// <returns>true when found, false otherwise</returns>
        public bool FindSchemaElement(string name, out SellenorRFLSchemaElement elem)
        {
            // Returns true whenever the schema is found, even if the element name does not exist
            // within it. Callers must also check elem.
            SellenorRFLSchema.SplitSchemaElementName(name, out string schemaname, out string seName);

            bool ok = FindSchemaByClassName(schemaname, out SellenorRFLSchema schema);

            elem = ok ? schema.SE(seName) : null;

            return ok;
        }
        /// <summary>
        /// createinstance by schema name
        /// </summary>
        /// <param name="name">name of schema</param>
        /// <returns>null if schema isnt known</returns>
        public SellenorReflection CreateInstance(string name)
        {
            if (!FindSchemaByClassKey(name, out SellenorRFLSchema schema))
            {
                return null;
            }
            return schema.CreateInstance();
        }
        readonly SellenorKey.Dictionary<SellenorRFLSchema> _clKeyToSchema;
        readonly Dictionary<string, SellenorRFLSchema> _clNameToSchema;
        readonly Dictionary<string, SellenorRFLSchema> _clExactNameToSchema;
    }

}
