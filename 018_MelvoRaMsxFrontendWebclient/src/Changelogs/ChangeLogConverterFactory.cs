/*
 * Builds a converter whose XmlToJson function turns an entity stored as XML into JSON. A single
 * schema set, holding the TC, Clerk and TNT root schemas plus the base entity class schema, is
 * built once for each CreateConverter call. The lambda captures that set, so every conversion made
 * with the returned functions reuses it.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Serializer.json;
using MelvoRa.Gemini.Serializer.xml;

namespace MelvoRa.Msx.Frontend.Webclient.Changelogs
{
    public static class ChangeLogConverterFactory
    {
        public static PocoEntity.ChangeLogConversionFunctions CreateConverter()
        {
            var schemaSet = SellenorRFLSchemaSet.Create();
            TC.Root.RegisterSchema(schemaSet);
            Clerk.Root.RegisterSchema(schemaSet);
            TNT.Root.RegisterSchema(schemaSet);
            schemaSet.RegisterSchema(SellenorDBEntity.ClassSchema);

            return new PocoEntity.ChangeLogConversionFunctions
            {
                XmlToJson = xml =>
                {
                    var entity = SellenorDBDatabaseXML.DeserializeSingleObject(schemaSet, xml, new SellenorDBDatabaseXML.DeserializationOptions
                    {
                        DateAsLocal = false,
                        IgnoreNonPersistant = false
                    });

                    // With ChangedOnly set, the JSON output carries the entity's changed values
                    // rather than all of its fields.
                    return SellenorDBSerializerJSON.SerializeSingleObject(entity, new SellenorDBSerializerJSON.Options
                    {
                        ChangedOnly = true,
                        IgnoreNonPersistant = false
                    });
                }
            };
        }
    }
}
