using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ToolConfiguration;

namespace MelvoRa.Msx.Frontend.Webclient.Data {

/// <summary>
/// Interface of a bulk loader.
/// </summary>
public interface IBulkLoader {

  /// <summary>
  ///   Add a new schema to the bulk loader collection.
  /// </summary>
  /// <param name="schema">Schema of database entities.</param>
  /// <param name="selector">Additional filter.</param>
  void Add(SellenorRFLSchema schema, SellenorDBSelector selector=null);
}

/// <summary>
/// Extension of the interface of this bulk loader.
/// </summary>
public interface IBulkLoaderSerializable : IBulkLoader {
  /// <summary>
  /// Contains all dependencies to be considered in Add.
  /// </summary>
  List<IObjectDependency> Dependencies { get; }

  /// <summary>
  /// Add a new schema with a selector and a dependency to the bulk loader collection.
  /// </summary>
  /// <param name="schema">Schema of the database entities.</param>
  /// <param name="selector">Additional filter.</param>
  /// <param name="dep">Dependency defines which objects are queried.</param>
  void Add(SellenorRFLSchema schema, SellenorDBSelector selector, IObjectDependency dep);

  /// <summary>
  /// Serialize added schemas and the belonging entries in the database.
  /// </summary>
  /// <param name="cryptEngine">Engine to exctract encrypted attributes.</param>
  /// <returns>String encoded format dependent to choosen serializer.</returns>
  string Serialize(SellenorDBICrypt cryptEngine=null);
}
}
