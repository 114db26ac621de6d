/*
 * Declares config update operations: collecting configs through a callback, creating an update
 * handler, and reading a context's version.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigUpdate;
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations {

public interface IConfigUpdateService {
  UpdatableConfigs CollectConfigs(NeedsUpdateCallback needsUpdateCallback);
  UpdateHandler CreateUpdateHandler();
  Version GetVersion(SellenorDBContext context);
}

}
