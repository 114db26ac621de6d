/*
 * Plugin contract: it is set up from an assembly, adds its schemas to a schema set, resolves enum
 * types by name, and builds an id manager provider for a database context.
 */
#region

using MelvoRa.Cymerel;
using System;
using System.Reflection;

#endregion

namespace MelvoRa.Gemini {
    public interface IPlugin {
        void Initialize( Assembly assembly );
        void RegisterSchema( SellenorRFLSchemaSet schemaSet );
        Type GetEnumTypeFromString( string enumName );
        SellenorDBIdManagerProvider CreateProvider( SellenorDBContext ctx );
    }
}
