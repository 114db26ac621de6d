using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions {

/// <summary>
/// Extra condition service in order to use it also in the service container
/// </summary>
public interface IConditionsService {
  /// <summary>
  /// Returns a pre-filled condition of the named schema.
  /// </summary>
  Task<TC.Poco.ConditionBase> GetTemplateAsync(string schemaName, CancellationToken cancellationToken=default);
  /// <summary>
  /// Same, but leaves out the excluded schemas.
  /// </summary>
  Task<TC.Poco.ConditionBase> GetTemplateAsync(string schemaName, IEnumerable<SellenorRFLSchema> excludedSchemas, CancellationToken cancellationToken=default);
}
}
