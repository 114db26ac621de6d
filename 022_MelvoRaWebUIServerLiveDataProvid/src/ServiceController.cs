// Stands in for System.ServiceProcess.ServiceController.GetServices, which Mono does not implement
// (NotImplementedException): there is no service control manager to list, so no services are found.
using System.ServiceProcess;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Server
{
	internal class ServiceController
	{
		internal string ServiceName { get; set; }
		internal string DisplayName { get; set; }
		internal ServiceControllerStatus Status { get; set; }

		internal static ServiceController[] GetServices(string machineName) => new ServiceController[0];
	}
}
