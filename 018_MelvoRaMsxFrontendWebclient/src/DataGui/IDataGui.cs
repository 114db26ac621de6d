/*
 * Schema-driven entity access in which entities travel as JSON text, keyed by schema name and
 * numeric id. Create and update take the JSON as a string and return strings. Bulk delete returns
 * a TCProcessingResult instead.
 */
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System.Collections.Generic;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.DataGui
{
  public interface IDataGui
  {
    IEnumerable<RFLSchema> ListAllSchemata();
    List<string> ListAllEntitiesBySchema(string schemaname);

    string GetEntityBySchemaAndId(string schemaname, long id);

    string GetObjectTemplate(string schemaName);

    string CreateEntity(string schemaname, string jsonObjectAsString);
    string UpdateEntity(string schemaname, long id, string jsonObjectAsString);

    string DeleteEntity(string schemaname, long id);
    TCProcessingResult DeleteEntitiesBySchema(string schemaname, IEnumerable<long> ids);
  }
}
