using System;
using Version = System.Version;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.Application;
using MelvoRa.Msx.Config.BusinessLogic;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigUpdate.ImportServices;

namespace MelvoRa.Msx.ConfigUpdate.GROUP {
  /// <summary>
  /// Moves a configuration from 20.1 to 20.2 without data changes; DoUpdate is empty, so the step
  /// carries only its version range.
  /// </summary>
  internal class UpdateStep_201_202 : UpdateStep {
    internal UpdateStep_201_202(ConfigurationInstance ciCurrentConfig, IReport Report)
      : base(ciCurrentConfig, new Version(20, 1, 0, 0), new Version(20, 2, 0, 0), Report) {
    }

    internal override void DoUpdate(Import imp) {
    }
  }
}
