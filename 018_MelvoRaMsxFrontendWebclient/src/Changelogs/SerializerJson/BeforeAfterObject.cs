/*
 * Builds paired before and after JSON dictionaries for an entity. Both are seeded with the same
 * class key, class name and GeminiID, plus the display name when the schema has one, so later code
 * can add the differing attributes to each side. BeforeAfterObjectList gathers such pairs for
 * lists of entities.
 */
using System.Collections.Generic;
using MelvoRa.Gemini.Serializer.json;
using GeminiJson = MelvoRa.Gemini.Serializer.json.JsonObject;

namespace MelvoRa.Msx.Frontend.Webclient.Changelogs.SerializerJson
{
    internal class BeforeAfterObject
    {
        public BeforeAfterObject(IEntityObject eo)
        {
            // Separate dictionary instances, so writes to Before do not show up in After.
            Before = new JsonObject
                     {
                         {GeminiJson.JsonString.Name.CLASSKEY, eo.Object.ClassKey.Value},
                         {GeminiJson.JsonString.Name.CLASSNAME, eo.Object.ClassName},
                         {GeminiJson.JsonString.Name.GEMINIID, eo.GeminiID}
                     };
            After = new JsonObject
                    {
                        {GeminiJson.JsonString.Name.CLASSKEY, eo.Object.ClassKey.Value},
                        {GeminiJson.JsonString.Name.CLASSNAME, eo.Object.ClassName},
                        {GeminiJson.JsonString.Name.GEMINIID, eo.GeminiID}
                    };
            // Checking the schema first avoids reading a DisplayName element the class does not
            // define; both sides receive the current value.
            if (eo.Object.Schema.SchemaElementsByName.ContainsKey("DisplayName"))
            {
                var se = eo.Object.Schema.SE("DisplayName");
                Before[GeminiJson.JsonString.Name.DISPLAYNAME] = se.GetData(eo.Object);
                After[GeminiJson.JsonString.Name.DISPLAYNAME]  = se.GetData(eo.Object);
            }
        }

        public JsonObject Before { get; }
        public JsonObject After  { get; }
    }

    internal class BeforeAfterObjectList
    {
        public List<JsonObject> Before { get; } = new List<JsonObject>();
        public List<JsonObject> After  { get; } = new List<JsonObject>();
    }
}
