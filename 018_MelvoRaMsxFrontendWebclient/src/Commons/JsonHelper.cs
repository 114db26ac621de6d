/*
 * Serializes an object to indented JSON text using its runtime type, so members declared on
 * derived types are written too.
 */
using System.IO;
using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Webclient.Commons
{
    public static class JsonHelper
    {
        public static string AsJsonString(object o)
        {
            using TextWriter tw = new StringWriter();
            var serializer = JsonSerializer.Create();
            serializer.Formatting = Formatting.Indented;
            serializer.Serialize(tw, o, o.GetType());
            tw.Flush();

            return tw.ToString();
        }
    }
}
