using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.Versioning;

namespace MelvoRa.Msx.Frontend.Webclient.Commons
{
    public static class NetworkingHelper
    {
        public static string GetDnsName(string serverName)
        {
            // Falls back to the name as given when DNS lookup fails for any reason.
            try
            {
                // We try to get the full host name for the support
                return Dns.GetHostEntry(serverName).HostName;
            }
            catch (System.Exception)
            {
                // If we don't get a host entry we send only the machine name
                return serverName;
            }
        }

        public static string GetServerFqdn()
        {
            var domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            var dnsHostname = Dns.GetHostName();
            // Appends the domain only if the host name does not already end with it. With an empty
            // domain name, EndsWith is true, so nothing is appended.
            if (!dnsHostname.EndsWith(domainName, System.StringComparison.InvariantCultureIgnoreCase))
                dnsHostname += "." + domainName;
            return dnsHostname;
        }
    }
}
