using MelvoRa.Gemini;
using TC;
using System;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    /// <summary>
    /// Helpers for EWS scan configuration records.
    /// </summary>
    public static class EWS
    {
        /// <summary>
        /// Creates missing EWS Scan Configuration for given Job
        /// </summary>
        public static void CreateEWSScanConfig(SellenorDBContext context, TC.JobAVAPI jobAVAPI)
        {
            EWSScanConfiguration config = null;

            // Cast with "as": if the created instance is not an EWSScanConfiguration, config is
            // null and the next line throws.
            config = context.CreateInstanceBySchema(TC.EWSScanConfiguration.ClassSchema) as EWSScanConfiguration;

            config.UniqueID = Guid.NewGuid().ToString();
            // A null job leaves AVAPIJob unset; the configuration is still created and stored.
            if (jobAVAPI != null)
            {
                config.AVAPIJob = jobAVAPI;
            }

            // New configurations always scan all items.
            config.ScanType = Convert.ToInt64(TC.Root.EWSScanType.ScanAll);
            config.ScanMode = Convert.ToInt64(TC.Root.EWSScanMode.All);
            // store EWSScanConfiguration
            context.UpdateEntity(config);
        }
    }
}
