/*
 * Lets PostfixExtractor take a config record or a security context directly. It trims the item's
 * UniqueId and passes it to the string overload, which throws on a blank id.
 */
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public static class PostfixExtractorExtensions
    {
        public static string Extract(this PostfixExtractor extractor, TC.ConfigData configData)
        {
            var uniqueId = configData.UniqueId.Trim();
            return extractor.Extract(uniqueId);
        }

        public static string Extract(this PostfixExtractor extractor, SecurityContext securityContext)
        {
            var uniqueId = securityContext.UniqueId.Trim();
            return extractor.Extract(uniqueId);
        }
    }
}
