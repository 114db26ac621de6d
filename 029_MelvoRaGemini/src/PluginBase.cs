using System;
using System.Reflection;

namespace MelvoRa.Gemini
{
    public class PluginBase<T> : IPlugin
    {
        Assembly _assembly;

        /// <summary>
        /// Must be called before GetEnumTypeFromString, which needs the stored assembly.
        /// </summary>
        public void Initialize(Assembly assembly)
        {
            _assembly = assembly;
        }

        /// <summary>
        /// T must declare a public static RegisterSchema(SellenorRFLSchemaSet). If it does not,
        /// GetMethod returns null and the Invoke call throws.
        /// </summary>
        public void RegisterSchema(SellenorRFLSchemaSet schemaSet)
        {
            // Dynamically call T.RegisterSchema(schemaSet), using reflection; the method must be static
            var method = typeof(T).GetMethod("RegisterSchema");
            method.Invoke(null, new object[] { schemaSet });
        }
        public Type GetEnumTypeFromString(string enumName)
        {
            return Services.GetEnumTypeFromString<T>(enumName, _assembly);
        }

        public SellenorDBIdManagerProvider CreateProvider(SellenorDBContext ctx)
        {
            return CreateProviderInternal(ctx);
        }

        /// <summary>
        /// Override this to supply a different id manager. The default is SellenorDBIdManagerHighest.
        /// </summary>
        protected virtual SellenorDBIdManagerProvider CreateProviderInternal(SellenorDBContext ctx)
        {
            return new SellenorDBIdManagerHighest.Provider(ctx);
        }
    }

}
