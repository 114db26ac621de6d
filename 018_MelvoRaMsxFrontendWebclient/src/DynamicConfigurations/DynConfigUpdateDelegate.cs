/*
 * Applies pending configuration updates when asked whether a save is needed. UpdateDynConfig runs
 * its updates against this delegate, and a change is logged. Parent.SaveNeeded is consulted only
 * when the updates changed nothing.
 */
using MelvoRa.Cymerel.Logging;
using MelvoRa.Msx.ConfigData.Webclient.DynamicConfigurations;
using MelvoRa.Msx.ConfigUpdate.WebClient;

namespace MelvoRa.Msx.Frontend.Webclient.DynamicConfigurations
{
    public class DynConfigUpdateDelegate : DynConfigDelegateInternal
    {
        public DynConfigUpdateDelegate(IDynConfigInternal parent) : base(parent)
        {
        }

        private bool CheckForUpdates()
        {
            // A new UpdateDynConfig is created on every call, so the updates run each time
            // SaveNeeded is asked.
            var saveRequested = new UpdateDynConfig(this).RunUpdates();
            if (saveRequested)
            {
                Log.Webservices.Info($"[DynConfigUpdateDelegate] Dynamic configuration was changed");
            }

            return saveRequested;
        }
        
        public override bool SaveNeeded()
        {
            return CheckForUpdates() || Parent.SaveNeeded();
        }
    }
}
