/*
 * Captures a tenant's SQL-stored security context as a single XML entry with a fixed name. The
 * constructor probes every OAC table schema and serializes the given context only when at least
 * one table has rows. Otherwise Data stays null and Exists is false.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Msx.ConfigUpdate.WebClient;
using MelvoRa.Msx.Frontend.Webclient.Logging;

namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public class TenantSecurityContextSqlArchiveEntry : ITenantSecurityContextArchiveEntry
    {
        public TenantSecurityContextSqlArchiveEntry(string tenantId, SellenorDBContext ctx)
        {
            TenantId = tenantId;

            var valuesExists = false;
            foreach (var schema in UpdateConstants.TableSchemasOac)
            {
                try
                {
                    // Any load failure, including a result that is not a List, logs a warning and
                    // returns with Data left null, so Exists reports false.
                    valuesExists |= ((List<SellenorDBEntity>)ctx.LoadEntitiesBySchema(schema, true)).Count != 0;
                }
                catch (System.Exception)
                {
                    LegacyLogger.LogWarn($"[{tenantId}] No security context in SQL.");
                    return;
                }
            }

            if (!valuesExists)
            {
                return;
            }

            Data = SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options());
        }

        public bool Exists => Data != null;

        public string FileName => "secctx-sql.xml";

        public string TenantId { get; }

        public string Data { get; }
    }
}
