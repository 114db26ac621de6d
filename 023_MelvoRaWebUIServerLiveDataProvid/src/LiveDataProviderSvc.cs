/*
 * Runs the live data provider as a Windows service. OnStart switches on logging, then creates and
 * starts a remote host that gets this service as its IServiceSignal, so the host can stop the
 * service or ask for more time. OnStop asks the host to stop, stops it, then ends the log.
 */
using System.Diagnostics;
using System.ServiceProcess;

using MelvoRa.Msx.Application;
using MelvoRa.Cymerel.Util;
using MelvoRa.WebUI.Server.LiveDataProvider.Server;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Svc
{
    partial class LiveDataProviderSvc : ServiceBase, IServiceSignal
    {
        #region Private Members

        /// <summary>
        /// Stays null until OnStart creates the host, so OnStop skips the host when it was never
        /// created but still ends the log.
        /// </summary>
        private IHost _Server = null;

        #endregion // Private Members

        #region Constructor

        public LiveDataProviderSvc()
        {
            InitializeComponent();
        }

        #endregion

        protected override void OnStart(string[] args)
        {
            // Switch on logging
            Logger.StartLogging(Msx.Application.Strings.Logging.LiveDataProviderLogFileName);

            _Server = new MelvoRa.WebUI.Server.LiveDataProvider.Server.Remote.Host(this);
            _Server.Start();
        }

        protected override void OnStop()
        {
            if (_Server != null)
            {
                _Server.QueryStop();
                _Server.Stop();
            }
            // Write out the end of the log
            Logger.StopLogging();
        }

        #region Explicit interface implementation for IServiceSignal

        void IServiceSignal.SignalStop()
        {
            // ServiceBase.Stop goes through the service's normal stop path, which runs OnStop.
            Stop();
        }

        void IServiceSignal.SignalRequestAdditionalTime(int MilliSeconds)
        {
            RequestAdditionalTime(MilliSeconds);
        }


        #endregion
    }
}
