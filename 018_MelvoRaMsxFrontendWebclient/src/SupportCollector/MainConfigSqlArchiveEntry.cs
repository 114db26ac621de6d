/*
 * Checks a database context for rows in each schema listed in UpdateConstants.TableSchemasTnt. If
 * any schema has rows, it serializes the context to XML as one main configuration item named
 * multi-tenant-sql.xml. Data stays null when nothing is found or loading fails, and Exists reports
 * which case occurred.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Msx.ConfigUpdate.WebClient;
using MelvoRa.Msx.Frontend.Webclient.Logging;

namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    internal class MainConfigSqlArchiveEntry : IMainConfigArchiveEntry
    {
        public MainConfigSqlArchiveEntry(SellenorDBContext ctx)
        {
            var allTablesAreEmpty = true;
            foreach (var sellenorRflSchema in UpdateConstants.TableSchemasTnt)
            {
                try
                {
                    var loadEntitiesBySchema = ctx.LoadEntitiesBySchema(sellenorRflSchema, true);
                    // The cast assumes LoadEntitiesBySchema returns a List<SellenorDBEntity>. Any other
                    // type throws, and the catch below treats that as having no data.
                    allTablesAreEmpty &= ((List<SellenorDBEntity>)loadEntitiesBySchema).Count == 0;
                }
                catch (System.Exception)
                {
                    LegacyLogger.LogWarn("[Multitenant] No security context in SQL.");
                    // The first failing schema ends the constructor immediately, leaving Data
                    // null; the remaining schemas are not checked.
                    return;
                }
            }

            // An empty schema list also ends here, because the flag starts as true.
            if (allTablesAreEmpty)
            {
                return;
            }

            // The whole context is passed to the serializer, not only the entities loaded above.
            Data = SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options());
        }

        public bool Exists => Data != null;

        public string FileName => "multi-tenant-sql.xml";

        public string Data { get; }
    }
}
