using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigUpdate.ImportServices;
using System;

namespace MelvoRa.Msx.ConfigUpdate.GROUP
{
    /// <summary>
    /// Moves a configuration from 24.1 to 24.2; the step makes no data changes and only advances
    /// the version.
    /// </summary>
    class UpdateStep_241_242 : UpdateStep
    {
        internal UpdateStep_241_242(ConfigurationInstance ciCurrentConfig, Cymerel.Util.IReport report)
            : base(ciCurrentConfig, new Version(24, 1, 0, 0), new Version(24, 2, 0, 0), report)
        {

        }

        internal override void DoUpdate(Import imp)
        {
        }
    }
}
