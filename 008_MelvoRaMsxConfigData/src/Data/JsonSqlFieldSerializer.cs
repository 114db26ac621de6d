/*
 * Implements ISqlFieldSerializer with JSON. Serialize passes the entity and the chosen schema
 * elements to the JSON serializer as one object. Deserialize parses the stored column text into a
 * second entity built from the same schema, then copies values back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.Serializer.Db.Extensions;
using MelvoRa.Gemini.Serializer.json;

namespace MelvoRa.Msx.ConfigData.Data
{
	/// <summary>
	/// Sql field serializer storing the fields as JSON
	/// </summary>
	public class JsonSqlFieldSerializer : ISqlFieldSerializer
	{
		public string Serialize(SellenorDBEntity entity, IEnumerable<SellenorRFLSchemaElement> sqlFields)
		{
			return SellenorDBSerializerJSON.SerializeSingleObject(entity, sqlFields.ToList());
		}

		public void Deserialize(SellenorDBEntity entity, string columnName, string data)
		{
			var otherEntity = JsonEntity.CreateEntity(entity.Schema, data);
			// Column names are compared case-insensitively; when no schema element maps to
			// columnName, nothing is copied.
			var matchingSqlFields = entity.Schema.SchemaElements.Where(se => se.IsSqlField()).Where(se => string.Equals(se.GetSqlFieldValue(), columnName, StringComparison.InvariantCultureIgnoreCase));
			SellenorReflection.CopyData(entity, otherEntity, matchingSqlFields, (long)SellenorReflection.ECopyDataOptions.SetValues | (long)SellenorReflection.ECopyDataOptions.SchemaElements);
		}
	}
}
