/*
 * Singleton that creates the update settings record with fixed defaults: checks and downloads on,
 * no proxy, and the simple-call update handler.
 */
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class UpdateInfo : BusinessLogicBase<TC.UpdateInfo>
    {
        private static readonly object
            InstanceFactoryLock = new object();

        private static UpdateInfo _instance = null;

        private UpdateInfo()
            : base() { }

        public static UpdateInfo Instance
        {
            get
            {
                // Every access takes the lock, and the private constructor makes Instance the only
                // way to get an object.
                lock (InstanceFactoryLock)
                    if (_instance == null)
                        _instance = new UpdateInfo();
                return _instance;
            }
        }

        public override TC.UpdateInfo Create(SellenorDBContext context)
        {
            // All defaults are set before one save at the end, so the first stored version of the
            // record already carries them.
            TC.UpdateInfo updateInfo = base.Create(context);
            updateInfo.UpdateCheck = true;
            updateInfo.NoUseCheck = true;
            updateInfo.UpdateInterval = 900;
            updateInfo.UpdateTimeout = 3600;
            updateInfo.UpdateParameter = "Update";
            updateInfo.CanDownload = true;
            updateInfo.Download = true;
            updateInfo.DaysBeforeOld = 5;
            updateInfo.ProxySetting = (long)TC.Root.ProxySettings.None;
            updateInfo.UpdateHandler = (long)TC.Root.UpdateHandlerType.SimpleCall;
            context.UpdateEntity(updateInfo);
            return updateInfo;
        }
     } // UpdateInfo
} // MelvoRa.Msx.Config.BusinessLogic
