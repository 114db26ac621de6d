/*
 * Converts buffered performance samples into PerfDataSetList results and collects Windows service
 * status through ServiceController. Counter data comes only from GlobalBuffer: the first request
 * for a counter registers it and returns an empty list. Later requests return whatever samples the
 * watcher has added since then.
 */
using System.Linq;
using MelvoRa.Cymerel.Collections;
using MelvoRa.WebUI.Server.LiveDataProvider.Lib;
using System.Collections.Generic;
using System;
using System.ServiceProcess;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Server
{
    internal static class Services
    {
        internal static PerfDataSetList GetPerfDataForServer(String server, PerfDataParams perfDataParams)
        {
            List<PerfDataSet> data = new List<PerfDataSet>();

            // A new PerfSet is built from the request, and value equality finds the buffer that
            // belongs to an earlier identical request.
            RingArray<DataSet> result = GlobalBuffer.GetData(new PerfSet(server, perfDataParams));
            if (result != null)
            {
                // Each sample becomes an error entry, or a value entry carrying its timestamp.
                var resulttemp = result.Select(data1 => data1.Error != null ? new PerfDataSet(server, data1.Error) : new PerfDataSet(server, data1.Value, data1.Timestamp));
                data.AddRange(resulttemp);
            }

            return new PerfDataSetList(data);
        }

        internal static ServiceStatusResultList GetServiceStatusLocal()
        {
            // Queries the local machine as "localhost" but labels the result with the machine's
            // DNS host name.
            return GetServiceStatusInternal("localhost", System.Net.Dns.GetHostName());
        }

        internal static ServiceStatusResultList GetServiceStatus(string server)
        {
            return GetServiceStatusInternal(server, server);
        }


        private static ServiceStatusResultList GetServiceStatusInternal(string servername, string serverdisplayname)
        {
            var servicesTemporary = ServiceController.GetServices(servername);

            // Keeps services whose name starts with the first prefix, ignoring case, and drops
            // those that start with the longer second prefix.
            var services = servicesTemporary
                .Where(x => x.ServiceName.StartsWith("iqsuite", StringComparison.OrdinalIgnoreCase)
                            && !x.ServiceName.StartsWith("iqsuitelivedata", StringComparison.OrdinalIgnoreCase));


            // Starts as true, so a server with no matching services reports all running.
            var allServicesRunning = true;
            var statusList = new List<ServiceStatus>();

            foreach (ServiceController service in services)
            {
                // &= makes a single service that is not running turn the flag false for good.
                allServicesRunning &= service.Status == ServiceControllerStatus.Running;

                statusList.Add(new ServiceStatus() { DisplayName = service.DisplayName, ServiceName = service.ServiceName, IsRunning = service.Status == ServiceControllerStatus.Running });
            }

            return new ServiceStatusResultList(new ServiceStatusResult(serverdisplayname, statusList) { AllServicesRunning = allServicesRunning });
        }
    }
}
