/*
 * A string-keyed dictionary of objects that Newtonsoft writes as a JSON object, with constants for
 * the before, after, ObjectID and DisplayName keys.
 */
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Changelogs.SerializerJson
{
    internal class JsonObject : Dictionary<string, object>
    {
        public const string BEFORE = "before";
        public const string AFTER  = "after";

        public const string ObjectID    = "ObjectID";
        public const string DisplayName = "DisplayName";

        public JsonObject()
        {
        }

        public JsonObject(Dictionary<string, object> dict)
            : base(dict)
        {
        }
    }
}
