/*
 * Holds the settings for opening a PowerShell session: user name and password, a remote server
 * name, whether to reach the online service, and whether to use a local runspace.
 */
namespace MelvoRa.Quamevik.PowerShell
{
    public class Connection
    {
        public Connection(string user, string password, string remoteServerName, bool connectO365, bool useLocalRunspace)
        {
            User = user;
            Password = password;
            RemoteServerName = remoteServerName;
            ConnectO365 = connectO365;
            UseLocalRunspace = useLocalRunspace;
        }

        public string User { get; protected set; }
        public string Password { get; protected set; }
        public string RemoteServerName { get; protected set; }
        public bool ConnectO365 { get; protected set; }
        public bool UseLocalRunspace { get; set; } = false;
    }
}
