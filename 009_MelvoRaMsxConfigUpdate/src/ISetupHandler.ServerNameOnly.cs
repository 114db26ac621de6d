using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigUpdate.ImportServices;
using MelvoRa.Msx.Application;
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace MelvoRa.Msx.ConfigUpdate
{
    /// <summary>
    /// The GUID identifies this interface to COM clients, so changing it or the member order breaks
    /// existing callers.
    /// </summary>
    [ComVisible(true)]
    [Guid("6C51F7BC-DC66-45E4-81C6-E896B740A7C1")]
    public interface ISetupHandler
    {
        /// <summary>
        /// Initializes the setup handler
        /// </summary>
        /// <param name="Username">User performing the setup</param>
        /// <param name="TimeoutMilliseconds">Timeout (in milliseconds)</param>
        /// <param name="configFile">Path to the file with the Config Context</param>
        void Init(string Username, long TimeoutMilliseconds, string configFile);

        /// <summary>
        /// Checks whether an update lock exists, which should block a DB setup
        /// </summary>
        /// <param name="LockingUser">Name of the user of the existing lock</param>
        /// <returns>true if an update lock exists, false otherwise</returns>
        bool IsConfigLocked(out string LockingUser);

        /// <summary>
        /// Returns whether the setup process has an active config lock
        /// </summary>
        /// <returns>True if an active lock exists, otherwise false</returns>
        bool HasConfigLock();

        /// <summary>
        /// Returns the complete update report formatted as a single string.
        /// </summary>
        string GetReport();

        /// <summary>
        /// Configures a server
        /// </summary>
        /// <param name="serverName">Name of the server</param>
        /// <param name="createVSAPI">Whether to create a VSAPI link file</param>
        /// <returns>True if successful</returns>
        bool AddServer(string serverName, bool createVSAPI);

        /// <summary>
        /// Configures the addresses setting in the specified domain
        /// </summary>
        /// <param name="emailAdmin">Administration e-mail address</param>
        /// <param name="emailNotifier">Notifier e-mail address</param>
        /// <param name="emailReplyTo">Reply to e-mail address</param>
        /// <param name="internalDomains">Internal email domain names</param>
        /// <returns>True if successful</returns>
        bool AddDomainAddresses(string emailAdmin, string emailNotifier, string emailReplyTo, string internalDomains);

        /// <summary>
        /// Activates the scanner
        /// </summary>
        /// <param name="doActivate">Whether to activate or deactivate the scanner</param>
        bool ActivateScanner(bool doActivate);

        /// <summary>
        /// Proxy settings are passed as strings, including the enabled flag and the port.
        /// </summary>
        bool AddServerProxy(string serverName, string proxyEnabled, string proxyURL, string proxyPort, string proxyUser, string proxyPwd);
 

        /// <summary>
        /// Makes configuration changes in the DB to a configured server
        /// </summary>
        /// <param name="serverName">Name of the server</param>
        /// <returns>True if successful</returns>
        bool ModifyMyServer(string serverName);

        /// <summary>
        /// Sets the DB connections to the new DB version (used after MS SQL->ORACLE migration)
        /// </summary>
        /// <param name="dbVersion">0 for ORACLE, 1 for MS SQL</param>
        long ModifyDBConnections(long dbVersion);
    }
}
