using System.Runtime.InteropServices;

namespace MelvoRa.Msx.ConfigUpdate
{
    /// <summary>
    /// Definition of a setup handler. This interface provides some methods to fill the newly generated config with some
    /// values like server name, IP address, domain(s) etc.
    /// Values are not set directly but can be set stepwise.
    /// </summary>
    [ComVisible(true)]                                            // "true" means exported to COM      (default is false)
    [Guid("B302CA44-3A8B-47EA-A63D-E78A2AF612FB")]  // (Don't have to create a new Guid.)
    public interface ISetupHandler
    {
        /// <summary>
        /// Initializes the setup handler with a username, timeout and config file.
        /// </summary>
        /// <param name="Username">The name of the user initializing the handler</param>
        /// <param name="TimeoutMilliseconds">How long should the lock in e.g. the myguard config factory last</param>
        /// <param name="configFile">The config to load (the template which will be modified with the new values in further steps)</param>
        void Init(string Username, long TimeoutMilliseconds, string configFile);

        /// <summary>
        /// Checks whether the underlying database is already locked
        /// </summary>
        /// <param name="LockingUser">Who is locking the config in case we have more than one</param>
        /// <returns>true if it is locked, otherwise false</returns>
        bool IsConfigLocked(out string LockingUser);

        /// <summary>
        /// Checks whether the current user holds the lock/can modify
        /// </summary>
        bool HasConfigLock();

        /// <summary>
        /// Usually this is server-03 or its IP address (hence the two values). We will add a tool server with the specified name and/or IP adress which is vital for the RE scan.
        /// However we may add a VS API job during the server creation which needs a domain but we don't know one at this point. Hence this is done via setting the createVSAPIJob value structure:
        /// A server can provide different capabilities like Email, WebProxy or FTP. A new server will get all capabilities by default. RE however will only have to handle external emails to the
        /// repsone system. Hence we only need the Email capability for this server. All other capabilities can be removed and we can avoid to add a VSAPI job.
        /// </summary>
        /// <param name="serverName">The name of the server/tool server to create</param>
        /// <param name="createVSAPIJob">wheter or not to create a vsapi job for that server</param>
        /// <returns>success or not</returns>
        bool AddServer(string serverName, bool createVSAPIJob);

        /// <summary>
        /// Usually this is server-03 or its IP address (hence the two values).
        /// We will add a tool server with the specified name and/or IP adress which is vital for the RE scan.
        /// Also create a VSAPI Job which adds a text to the email for this server.
        /// </summary>
        /// <param name="serverName">The name of the server/tool server to create</param>
        /// <param name="ipaddress">The IP address for the server</param>
        /// <param name="createVSAPIJob">whether or not to create a vsapi job for that server</param>
        /// <returns>success or not</returns>
        bool AddServer(string serverName, string ipaddress, bool createVSAPIJob);

        /// <summary>
        /// The domain in the end are all the email addresses without the server names in front e.g. `corp.example`.
        /// Also requires an admin address, a notifier address and a reply-to address.
        /// </summary>
        /// <param name="emailAdmin">the hm-admin address for that domain (internal attribute).</param>
        /// <param name="emailNotifier">hm-notifier address for that domain (internal attribute).</param>
        /// <param name="emailReplyTo">hm-replyTo address for that domain (internal attribute).</param>
        /// <param name="internalDomains">The domain in the end are all the email addresses without the server names in front e.g. "corp.example".</param>
        /// <returns>success or not</returns>
        bool AddDomainAddresses(string emailAdmin, string emailNotifier, string emailReplyTo, string internalDomains);

        /// <summary>
        /// *Currently not reachable due to very high effort expectations.*
        /// Activate the email scanner based on a parameter.
        /// </summary>
        /// <param name="doActivate">true if the scanner should get activated</param>
        /// <returns>success or not status</returns>
        bool ActivateScanner(bool doActivate);

        /// <summary>
        /// Add proxy information for a server (most likely the server created through the other function). If no proxy is used
        /// add proxyEnabled of 0.
        /// </summary>
        /// <param name="serverName">the name of the server this proxy is assigned to (most likely the created server). If the created server is called "MyServer" it is automatically replaced with this server. Can be skipped if it will not throw an exception. Most times just leave it be MyServer.</param>
        /// <param name="proxyEnabled">Is the proxy activated or are we using a proxy at all? If no, the following parameters are ignored.</param>
        /// <param name="proxyURL">The proxy URL/IP adress</param>
        /// <param name="proxyPort">The proxy port</param>
        /// <param name="proxyUser">the proxy username</param>
        /// <param name="proxyPwd">the proxy password</param>
        /// <returns>success or not</returns>
        bool AddServerProxy(string serverName, string proxyEnabled, string proxyURL, string proxyPort, string proxyUser, string proxyPwd);

        /// <summary>
        /// Modify my server which is usually the created server (e.g. for the RE system this is "server-03") to the name specified. But
        /// the template has the server MyServer predefined for which using this function will change the template MyServer to the name specified.
        /// Therefore all other references to MyServer in the config aren't touched but actually rather useful in case there are multiple tool servers
        /// even though a bit more complicated to use.
        /// </summary>
        /// <param name="serverName">The name of the server which would otherwise be modified the MyServer. MyServer should be avoided at all cost because we wont have access to the server by that name.</param>
        /// <returns>suggests a success or not</returns>
        bool ModifyMyServer(string serverName);

        /// <summary>
        /// Mostly used in deployment. This tries to change every DBConnection in the current config into a new
        /// one following the naming convention: "dbname_myguardconfigname".
        /// THIS CALL DELETES ALL CUSTOM DATABASE CONNECTION WHICH DON'T FOLLOW THIS NAMING SYSTEM! USE IT WITH MORE THEN JUST CAUTION!
        /// </summary>
        /// <param name="dbVersion">The database version from where to take the database names from. This has to be provided by the caller since we have to assume this
        /// call takes place on other databases which provide different names which we cannot be sure of.</param>
        long ModifyDBConnections(long dbVersion);

        /// <summary>
        /// Returns the current setup report to give insights in what went wrong in case anything.
        /// </summary>
        /// <returns>current report</returns>
        string GetReport();
    }
}
