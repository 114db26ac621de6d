/*
 * Moves configurations from 22.0 to 22.1 without changing data, since DoUpdate is empty for every
 * configuration type.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigUpdate.ImportServices;
using MelvoRa.Cymerel.Util;


namespace MelvoRa.Msx.ConfigUpdate.GROUP;

internal class UpdateStep_220_221 : UpdateStep
{
    internal UpdateStep_220_221(ConfigurationInstance ciCurrentConfig, IReport report) : base(ciCurrentConfig, new Version(22, 0, 0, 0), new Version(22, 1, 0, 0), report)
    {
    }

    internal override void DoUpdate(Import imp)
    {
    }
}
