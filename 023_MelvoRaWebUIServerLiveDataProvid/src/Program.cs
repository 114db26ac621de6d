/*
 * Entry point: ServiceBase.Run hands one LiveDataProviderSvc to the service control manager.
 */
using System.ServiceProcess;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Svc
{
    internal static class Program
    {
        private static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new LiveDataProviderSvc() });
        }
    }        
}
