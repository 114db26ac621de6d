using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MelvoRa.Gemini.Serializer.json
{
	/// <summary>
	/// Reads entities back from rows as SellenorDBSerializerJSON writes them: {"classkey":"KEY","Element":value,...}.
	/// </summary>
	public static class JsonEntity
	{
		public class Collection : List<SellenorDBEntity> { }

		/// <summary>
		/// A row whose class key the schema set does not know throws; null rows give an empty collection.
		/// </summary>
		public static Collection Import(IEnumerable<string> rows, SellenorRFLSchemaSet schemata)
		{
			var result = new Collection();
			foreach (var row in rows ?? new string[0])
			{
				JObject obj;
				using (var reader = new JsonTextReader(new StringReader(row)) { DateParseHandling = DateParseHandling.None })
					obj = JObject.Load(reader);
				var classkey = (string)obj["classkey"];
				if (!schemata.FindSchemaByClassKey(classkey, out SellenorRFLSchema schema))
					throw new GeminiException("Unknown class key " + classkey);
				result.Add(CreateEntity(schema, obj));
			}
			return result;
		}

		/// <summary>
		/// A new entity of the schema with the values of one row.
		/// </summary>
		public static SellenorDBEntity CreateEntity(SellenorRFLSchema schema, string json)
		{
			using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
				return CreateEntity(schema, JObject.Load(reader));
		}

		private static SellenorDBEntity CreateEntity(SellenorRFLSchema schema, JObject obj)
		{
			var entity = (SellenorDBEntity)schema.CreateInstance();
			// "classkey" names the row's class (read by Import), not a value of the entity
			foreach (var p in obj.Properties())
				if (p.Name != "classkey")
					schema.SE(p.Name)?.SetData(entity, p.Value.Type == JTokenType.Null ? null : (string)p.Value, false);
			return entity;
		}
	}
}
