/*
 * Contract for writing an entity's SQL-field values to a string and reading one column's string
 * data back into the entity.
 */
using System.Collections.Generic;

namespace MelvoRa.Gemini.Serializer.Db;

public interface ISqlFieldSerializer
{
    string Serialize(SellenorDBEntity entity, IEnumerable<SellenorRFLSchemaElement> sqlFields);
    void Deserialize(SellenorDBEntity entity, string columnName, string data);
}
