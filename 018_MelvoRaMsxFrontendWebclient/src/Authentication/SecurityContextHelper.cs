/*
 * Holds fixed tenant ids and request-cache keys for security contexts, and rebuilds an in-memory
 * database context from the XML that a stored security context carries.
 */
using MelvoRa.Gemini;
using static MelvoRa.Gemini.ObjectAccess.SellenorDBIdManagerClassID;
using MelvoRa.Gemini.Serializer.xml;
using ObjAccess;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public static class SecurityContextHelper
    {
        private const string CacheIdBase = "WebClient.serventication.SecurityContext#Cache";
        private const string CacheId = CacheIdBase + "/SecurityContext";

        /// <summary>
        /// Fixed ids that the factory passes as the tenant id for master and single-tenant
        /// contexts.
        /// </summary>
        public const string MasterTenantId = "13E13BD5-A958-4E17-9248-89C1C0B60547";
        public const string SingleTenantId = "f2cc7678-ed1a-4b1e-8277-dd070ec6dd39";

        /// <summary>
        /// The schema is registered and the crypt engine built from allAccessPassword is attached
        /// before Open; after the context is created, its id manager provider is set and all
        /// schemata are cached.
        /// </summary>
        public static SellenorDBContext CreateContextFromData(ObjAccess.SecurityContext securityContext, string allAccessPassword)
        {
            var db = new SellenorDBDatabaseXML(securityContext.Data);
            db.CryptEngine = new SellenorDBCryptPassword(allAccessPassword);
            Root.RegisterSchema(db.SchemaSet);
            db.Open();

            var context = db.CreateContext();
            context.IdManagerProvider = new Provider(context);
            context.CacheAllSchemata(true);
            return context;
        }

        /// <summary>
        /// A non-null tenantId is appended after a plus sign, e.g. "t1" gives CacheId + "+t1"; null
        /// yields CacheId alone, so every null-tenant caller shares one key.
        /// </summary>
        public static string CreateCacheId(string tenantId)
        {
            if (tenantId != null)
            {
                return $"{CacheId}+{tenantId}";
            }
            else
            {
                return CacheId;
            }
        }
    }
}
