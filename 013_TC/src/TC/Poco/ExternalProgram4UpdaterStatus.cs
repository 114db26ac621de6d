/*
 * Carries only the update status of an external program. The display name comes in, and update or
 * sync flags go both ways. For EPKMS entities the two sync flags take the place of UpdateActive,
 * and on export the updater check is derived from them.
 */
using MelvoRa.Gemini;
using Newtonsoft.Json;
using static MelvoRa.Gemini.Poco.Services;

namespace TC.Poco
{
    /// <summary>
    /// Einfaches Poco zur Darstellung des ExternalProgram-Update-Status.
    /// </summary>
    public class ExternalProgram4UpdaterStatus : ExternalProgram
    {
        public ExternalProgram4UpdaterStatus()
            : base()
        {
            // All generated mappings are turned off so that only the manual fields below travel;
            // DisplayName is then turned back on for import.
            DeactivateAllGemini2Poco();
            DeactivateAllPoco2Gemini();

            DisplayName_Gemini2Poco_Ignore = false;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UpdateActive { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? SyncPgp { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? SyncSmime { get; set; }

        protected override void FillManually(SellenorDBEntity e, bool noid)
        {
            base.FillManually(e, noid);

            var ep = (TC.ExternalProgram)e;
            // An EPKMS reports its sync flags and returns, so UpdateActive stays null for it.
            if (ep is TC.EPKMS epkms)
            {
                SyncPgp = epkms.UsePgpCache;
                SyncSmime = epkms.UseWinCert;
                return;
            }

            UpdateActive = ep.Updater.UpdateCheck;
        }

        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            base.ExportToGeminiObject(entity);

            if (entity is TC.EPKMS epkms)
            {
                if (SyncPgp != null)
                    epkms.UsePgpCache = SyncPgp.Value;
                if (SyncSmime != null)
                    epkms.UseWinCert = SyncSmime.Value;

                // Recomputed from the stored flags after any given ones are applied. For example,
                // with SyncPgp false, SyncSmime null and UseWinCert already true, UpdateCheck
                // becomes true.
                epkms.Updater.UpdateCheck = epkms.UsePgpCache || epkms.UseWinCert;

                return;
            }

            // A null UpdateActive leaves the updater's check as it was.
            if (UpdateActive == null) return;

            ((TC.ExternalProgram)entity).Updater.UpdateCheck = UpdateActive.Value;
        }
    }
}
