using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigUpdate.ImportServices;
using System;

namespace MelvoRa.Msx.ConfigUpdate.GROUP
{
    /// <summary>
    /// Moves a configuration from 24.3 to 24.4; no data changes are made and only the version
    /// advances.
    /// </summary>
    class UpdateStep_243_244 : UpdateStep
    {
        internal UpdateStep_243_244(ConfigurationInstance ciCurrentConfig, Cymerel.Util.IReport report)
            : base(ciCurrentConfig, new Version(24, 3, 0, 0), new Version(24, 4, 0, 0), report)
        {

        }

        internal override void DoUpdate(Import imp)
        {
        }
    }
}
