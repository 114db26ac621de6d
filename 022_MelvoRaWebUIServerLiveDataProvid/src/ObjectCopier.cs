/*
 * Deep-copies objects through a JSON round trip with Newtonsoft.Json, so a copy holds only what
 * the serializer writes and reads back.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Server
{
    public static class ObjectCopier
    {
        public static T Clone<T>(T source)
        {
            var serialized = JsonConvert.SerializeObject(source);
            return JsonConvert.DeserializeObject<T>(serialized);
        }

        public static List<T> CloneList<T>(IEnumerable<T> source)
        {
            // Each element is cloned on its own.
            return source.Select(Clone).ToList();
        }
    }
}
