/*
 * Opens configuration data carried in a request's byte array as an editable XML database context,
 * checks that it holds the expected config type, and serializes changed entities back to XML.
 * GetConfigContext decodes the bytes as UTF-8 and returns both the context and the decoded text.
 * GetChangedData then expects that same context after it has been edited.
 */
using System.Text;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Gemini.ToolConfiguration;
using TC;
using MelvoRa.Msx.ConfigData.Tenant;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;

namespace MelvoRa.Msx.Frontend.Webclient.Commons
{
    public static class RequestWithByteArrayExtensions
    {
        private static SellenorDBDatabaseXML CreateWritableDatabase(string data)
        {
            // The master id and the runtime members (the jobs' JobType) are kept both when reading and when writing back, and
            // the same crypt engine type serves both.
            var def = new SellenorDBDatabaseXML(data, new SellenorDBDatabaseXML.Options{IgnoreMasterId = false, IgnoreNonPersistant = false}) 
            {
                CryptEngine = new SellenorDBCrypt()
            };
            def.SerializationOptions = new SellenorDBSerializerXML.Options { IgnoreMasterId = false, IgnoreNonPersistant = false, CryptEngine = new SellenorDBCrypt() };
            // The Root schemas are registered on the schema set before Open is called.
            Root.RegisterSchema(def.SchemaSet);
            def.Open();
            return def;
        }

        public static (SellenorDBContext, string) GetConfigContext(this RequestWithByteArray req, Root.ConfigType type)
        {
            var data = System.Text.Encoding.UTF8.GetString(req.Data);
            return (GetConfigContext(data, type), data);
        }

        internal static SellenorDBContext GetConfigContext(string configData, Root.ConfigType type)
        {
            var context = CreateWritableDatabase(configData).CreateContext();
            // Schema caching and the class-id provider are set on the context before the config
            // type is read from it.
            context.CacheAllSchemata(true);
            context.IdManagerProvider = new SellenorDBIdManagerClassID.Provider(context);

            // Require the correct config type
            var ctype = TenantServices.ReadConfigType(context);
            // A mismatch is rejected as a bad request, and the message names both the expected
            // type and the type found.
            if (ctype != type)
                throw new ExceptionBadRequest($"Configuration is not of type {type} but {ctype}");
            return context;
        }
        public static string GetChangedData(this RequestWithByteArray req, SellenorDBContext ctx)
        {
            // Returns null, not an empty string, when no entity changed, so callers can tell that
            // there is nothing to write back.
            if (!ctx.HasChangedEntities())
                return null;

            // Written with the crypt engine the stored configuration is read with (EntityProcessorDatabaseConfig).
            var options = new SellenorDBSerializerXML.Options { IgnoreMasterId = false, IgnoreNonPersistant = false, CryptEngine = new SellenorDBCrypt() };
            return SellenorDBSerializerXML.SerializeToString(ctx, options);
        }
    }
}
