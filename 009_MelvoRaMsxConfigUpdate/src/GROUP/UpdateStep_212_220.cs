/*
 * Migrates single and master configurations from 21.2 to 22.0 by importing one notification
 * template by ID; other configuration types stay unchanged.
 */
using System;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigUpdate.ImportServices;


namespace MelvoRa.Msx.ConfigUpdate.GROUP;

internal class UpdateStep_212_220 : UpdateStep
{
    internal UpdateStep_212_220(ConfigurationInstance ciCurrentConfig, IReport report) : base(ciCurrentConfig, new Version(21, 2, 0, 0), new Version(22, 0, 0, 0), report)
    {
    }

    internal override void DoUpdate(Import imp)
    {
        if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
        {
            AddNotificationTemplates(imp);
        }
    }

    private static void AddNotificationTemplates(Import imp)
    {
        // The template is imported by its fixed negative ID.
        imp.ImportSingleEntity(TC.NotificationTPL.ClassSchema, -166L);
    }
}
