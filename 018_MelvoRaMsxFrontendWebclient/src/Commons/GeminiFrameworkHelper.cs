/*
 * Builds the registration settings used to open configuration databases: a factory for class-id
 * managers and a callback that registers schemas. The two public entry points differ only in the
 * master-id flag. The single-tenant one ignores master ids, and the multi-tenant one keeps them.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.ToolConfiguration;
using TC;
using MelvoRa.Msx.Frontend.Webclient.Processing;

namespace MelvoRa.Msx.Frontend.Webclient.Commons
{
    public static class GeminiFrameworkHelper
    {
        public const string ConfigDisplayName = "ConfigData";
        
        /// <summary>
        /// Both variants register the Root schemas and then the SellenorDBEntity class schema. They
        /// differ only in whether the master id is ignored.
        /// </summary>
        private static RegistrationMethods CreateTcRegistrationMethods(bool ignoreMasterId)
        {
            var reg = new RegistrationMethods
            {
                GetClassIdManagerProvider = (SellenorDBContext ctx) => new SellenorDBIdManagerClassID.Provider(ctx),
                RegisterSchema = (schemaset) =>
                {
                    Root.RegisterSchema(schemaset);
                    schemaset.RegisterSchema(SellenorDBEntity.ClassSchema);
                }, 
                IgnoreMasterId = ignoreMasterId
            };

            return reg;
        }

        public static RegistrationMethods CreateTcRegistrationMethodsForSingleTenant()
        {
            // Single tenant passes true, so master ids are ignored.
            return CreateTcRegistrationMethods(true);
        }
        
        public static RegistrationMethods CreateTcRegistrationMethodsForMultiTenant()
        {
            return CreateTcRegistrationMethods(false);
        }
    }
}
