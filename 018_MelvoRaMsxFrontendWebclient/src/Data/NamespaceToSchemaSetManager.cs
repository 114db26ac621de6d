/*
 * Builds one schema set for each of the four namespace keys TC, Clerk, TNT and ObjAccess at
 * construction and looks them up by key without regard to case. Each set holds that namespace's
 * schemas plus the base SellenorDBEntity schema, and the map is only read after the constructor.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;


namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    public class NamespaceToSchemaSetManager
    {
        private const string NamespaceKeyTc = "TC";
        private const string NamespaceKeyClerk = "Clerk";
        private const string NamespaceKeyTnt = "TNT";
        private const string NamespaceKeyObjAccess = "ObjAccess";

        private readonly Dictionary<string, SellenorRFLSchemaSet> _namespaceToSchemaSet;

        public NamespaceToSchemaSetManager()
        {
            // Invariant-culture, case-insensitive keys mean "tc", "Tc" and "TC" all find the same
            // set.
            _namespaceToSchemaSet = new Dictionary<string, SellenorRFLSchemaSet>(StringComparer.InvariantCultureIgnoreCase);
            InitializeSchemaSets();
        }

        private void InitializeSchemaSets()
        {        
            AddSchemaSet(NamespaceKeyTc, TC.Root.RegisterSchema);
            AddSchemaSet(NamespaceKeyClerk, Clerk.Root.RegisterSchema);
            AddSchemaSet(NamespaceKeyTnt, TNT.Root.RegisterSchema);
            AddSchemaSet(NamespaceKeyObjAccess, ObjAccess.Root.RegisterSchema);
        }

        /// <summary>
        /// The indexer assignment replaces an existing entry instead of throwing on a repeated key.
        /// The base entity schema is registered after the namespace's own schemas.
        /// </summary>
        private void AddSchemaSet(string namespaceKey, Action<SellenorRFLSchemaSet> registerSchemaAction)
        {
            var schemaSet = SellenorRFLSchemaSet.Create();
            registerSchemaAction(schemaSet);
            schemaSet.RegisterSchema(SellenorDBEntity.ClassSchema);
            _namespaceToSchemaSet[namespaceKey] = schemaSet;
        }

        /// <summary>
        /// For an unknown key this returns false with schemaSet null; GetSchemaSet below throws
        /// ExceptionNotFound instead. A null key makes the dictionary throw ArgumentNullException.
        /// </summary>
        public bool TryGetSchemaSet(string namespaceKey, out SellenorRFLSchemaSet schemaSet)
        {
            return _namespaceToSchemaSet.TryGetValue(namespaceKey, out schemaSet);
        }

        public bool ContainsKey(string namespaceKey)
        {
            return _namespaceToSchemaSet.ContainsKey(namespaceKey);
        }

        public SellenorRFLSchemaSet GetSchemaSet(string namespaceKey)
        {
            if (_namespaceToSchemaSet.TryGetValue(namespaceKey, out var schemaSet))
            {
                return schemaSet;
            }

            throw new ExceptionNotFound($"No schema set found for namespace {namespaceKey}!");
        }
    }

}
