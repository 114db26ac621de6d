using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigUpdate.ImportServices;
using MelvoRa.Msx.Application;
using System.Runtime.InteropServices;

namespace MelvoRa.Msx.ConfigUpdate
{
    /// <summary>
    /// The GUID identifies this interface to COM clients; keep it and the member order stable so
    /// existing callers keep working.
    /// </summary>
    [ComVisible(true)]
    [Guid("232F1D1B-F64B-4AA6-99BF-AED5650B694E")]
    public interface IUpdateHandler
    {
        /// <summary>
        /// Initializes the Update handler
        /// </summary>
        /// <param name="Username">User running the update process</param>
        /// <param name="TimeoutMilliseconds">Timeout (in milliseconds)</param>
        void Init(string Username, long TimeoutMilliseconds);

        /// <summary>
        /// Initializes the Update handler from a specified config
        /// </summary>
        /// <param name="Username">User running the update process</param>
        /// <param name="TimeoutMilliseconds">Timeout (in milliseconds)</param>
        /// <param name="ConfigFile">Filepath of the config file</param>
        /// <param name="RefConfig">Name of the referenced config</param>
        void InitByRefConfig(string Username, long TimeoutMilliseconds, string ConfigFile, string RefConfig);

        /// <summary>
        /// Initializes the Update handler from a specified code path
        /// </summary>
        /// <param name="Username">User running the update process</param>
        /// <param name="TimeoutMilliseconds">Timeout (in milliseconds)</param>
        /// <param name="ConfigFile">Filepath of the config file</param>
        /// <param name="CodePath">Filepath of the code directory</param>
        void InitByCodePath(string Username, long TimeoutMilliseconds, string ConfigFile, string CodePath);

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
        /// Checks if a config version update is possible
        /// </summary>
        /// <returns>
        /// 1.....Update possible
        /// -1....No update possible
        /// -5....No Update applicable, but Update Executed to include new reports in config
        /// 0.....Update not possible, because of errors
        /// </returns>
        int PerformUpdateCheck();

        /// <summary>
        /// Returns the version of the current config
        /// </summary>
        /// <returns>The version of the config</returns>
        string GetConfigVersion();

        /// <summary>
        /// Returns the minimum version of the Front End config
        /// </summary>
        /// <returns>The minimum version of the Front End config</returns>
        string GetConfigMinFEVersion();

        /// <summary>
        /// Returns the version to which the config would be updated
        /// </summary>
        /// <returns>The version of the config</returns>
        string GetUpdateToVersion();

        /// <summary>
        /// Performs a DB Update with the loaded config to the current update version on the specified DB
        /// </summary>
        /// <param name="SaveToFile">Whether to save the updated config to a file</param>
        void DoUpdate(bool SaveToFile);

        /// <summary>
        /// Performs a DB Update with the loaded config to the specified update version on the specified DB
        /// </summary>
        /// <param name="SaveToFile">Whether to save the updated config to a file</param>
        /// <param name="FromVersion">Old version, for update step search</param>
        /// <param name="ToVersion">New version, for update step search</param>
        void DoUpdateFromTo(bool SaveToFile, string FromVersion, string ToVersion, bool ForceUpdate);

        /// <summary>
        /// Performs a DB Bugfix with the loaded config to the current bugfix version on the specified DB
        /// </summary>
        /// <param name="BugId">Id of the bugfix to try</param>
        void DoBugFix(string BugId);

        /// <summary>
        /// Performs a generic Database Update using Bunny caller params
        /// </summary>
        /// <param name="BugId">Id of the BugFix to try</param>
        /// <param name="p">Bunny caller parameters (must implement IBunny)</param>
        [ComVisible(false)]
        void DoBugFixParam(string BugId, BugFixParameters p);

        /// <summary>
        /// Returns the update report
        /// </summary>
        /// <returns>The report</returns>
        string GetUpdateReport();

        /// <summary>
        /// Returns the config serialized as a string.
        /// </summary>
        /// <returns>The config</returns>
        string GetUpdatedConfigAsString();

        /// <summary>
        /// Sets the config Database Version
        /// </summary>
        /// <param name="Version">The database version</param>
        void SetDbVersion(long Version);

    }
}
