using MelvoRa.Cymerel.INI;
using MelvoRa.Cymerel.Logging;
using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Application.Strings;
using MelvoRa.Util.Logging;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Log = MelvoRa.Cymerel.Logging.Log;

namespace MelvoRa.Msx.Application
{
    /// <summary>
    /// Static wrapper that sets up logging from the configuration file once per process; every
    /// later call only re-reads the enable flags and the log levels.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Remembered from the first successful setup, so later enable checks look up the
        /// per-process key for the original file name, not the name passed in again.
        /// </summary>
        static string LogFileName = null;
        static bool Initialized = false;

        /// <summary>
        /// Guards Initialized and the setup/teardown steps so that concurrent StartLogging and
        /// StopLogging calls cannot interleave.
        /// </summary>
        static readonly object MyLock = new object();

        /// <summary>
        /// Initialize Logging with INI Settings. (only call this once!)
        /// The name of the current process is appended to the log file name.
        /// </summary>
        /// <param name="logFileName">Unique name of your log file.
        /// This will also be the prefix of the Logfile.
        /// Please consider that this information is only being used the very first time you
        /// call Logger.StartLogging.
        /// Subsequent calls to Logger.StartLogging will not switch the Log file that is being
        /// used.
        /// </param>
        public static void StartLoggingAddProcessName(string logFileName)
        {
            // Example: name "Scan" in a process called "svc" gives log file prefix "Scan_svc".
            Logger.StartLogging(logFileName, Process.GetCurrentProcess().ProcessName);
        }

        /// <summary>
        /// Initialize Logging with INI Settings. (only call this once!)
        /// </summary>
        /// <param name="logFileName">Unique name of your log file.
        /// This will also be the prefix of the Logfile.
        /// Please consider that this information is only being used the very first time you
        /// call Logger.StartLogging.
        /// Subsequent calls to Logger.StartLogging will not switch the Log file that is being
        /// used.
        /// </param>
        /// <param name="id">The id is appended to the log file name.
        /// Add an id if you want to differentiate multiple instances of the same process
        /// logging into different files.
        /// Please note that log levels are re-read from INIFile every time this function is called.
        /// </param>
        public static void StartLogging(string logFileName, string id)
        {
            // A null id yields "name_" because string.Format writes null as empty.
            Logger.StartLogging(string.Format("{0}_{1}", logFileName, id));
        }

        /// <summary>
        /// Initialize Logging with INI Settings. (only call this once!)
        /// </summary>
        /// <param name="logFileName">Unique name of your log file.
        /// This will also be the prefix of the Logfile.
        /// Please consider that this information is only being used the very first time you
        /// call Logger.StartLogging.
        /// Subsequent calls to Logger.StartLogging will not switch the Log file that is being
        /// used.
        /// </param>
        public static void StartLogging(string logFileName)
        {
            // Any failure while reading the configuration is swallowed, so the application keeps
            // running without logging.
            try
            {
                ConfigINI ini = new ConfigINI(null);
                Logger.InitializeLogging(ini.RegIni, logFileName);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Stops logging into the log files and closes them.
        /// Use this if you want to manually close the log files
        /// as early as possible.
        /// </summary>
        public static void StopLogging()
        {
            lock (MyLock)
            {
                Logger.StopLoggingNoLock();
            }
        }

        /// <summary>
        /// Callers must already hold MyLock. Clearing Initialized lets a later StartLogging build a
        /// new log manager.
        /// </summary>
        private static void StopLoggingNoLock()
        {
            Log.DisableLogging();
            Log.Terminate();
            Initialized = false;
        }

        /// <summary>
        /// Initialize Logging with INI Settings. (only call this once!)
        /// </summary>
        /// <param name="ini">IINI object to read Logging from</param>
        private static void InitializeLogging(IINI ini, string logfilename)
        {
            lock (MyLock)
            {
                // On a repeat call the file name and the log target are kept; only the enable
                // flags and the levels are applied again.
                if (Initialized)
                {
                    // This is not our first time being called.
                    // Just check whether we need to turn off logging
                    // otherwise read the log levels again.
                    if (!ini.GetBool(Strings.INI.Logging.SectionName, Strings.INI.Logging.Enabled, false))
                    {
                        Logger.StopLoggingNoLock();
                        return;
                    }

                    // can disable specific process from starting logging
                    // this can be usefull when you want to debug one specific service.
                    if (!ini.GetBool(Strings.INI.Logging.SectionName, LogFileName + Strings.INI.Logging.Enabled, true))
                    {
                        Logger.StopLoggingNoLock();
                        return;
                    }

                    Logger._setLogLevelForDomains(ini);
                    return;
                }



                try
                {
                    // Set before the enable checks, so the name is kept even when logging ends up
                    // disabled. In that case Initialized stays false, and the next call runs the
                    // full setup again.
                    Logger.LogFileName = logfilename;

                    if (!ini.GetBool(Strings.INI.Logging.SectionName, Strings.INI.Logging.Enabled, false))
                    {
                        Log.DisableLogging();
                        return;
                    }

                    // can disable specific process from starting logging
                    if (!ini.GetBool(Strings.INI.Logging.SectionName, logfilename + Strings.INI.Logging.Enabled, true))
                    {
                        Log.DisableLogging();
                        return;
                    }

                    ILogManager lm = null;
                    ILogFactory lf = null;

                    // 0 = use NLogging, 1 = Use native
                    if (ini.GetEnum<LogImplementation>(Strings.INI.Logging.SectionName, "LogImplementation", LogImplementation.NLog) == LogImplementation.NLog)
                        lf = new NLogFactory();
                    else
                        lf = new LogFactoryNative();

                    //how to log
                    long logTo = 1;

                    // 1 means rolling files, 2 means console, and any other value means debug
                    // output. File logging that can't be set up also falls back to debug output.
                    logTo = ini.GetLong(Strings.INI.Logging.SectionName, Strings.INI.Logging.LogType, 1);

                    if (logTo == 1)
                    {
                        string sLogDir;

                        sLogDir = ini.GetString(Strings.INI.General.SectionName, Strings.INI.General.CodeFolder, string.Empty);

                        // With no code folder configured, logs go to a Log folder next to the
                        // folder that holds this assembly.
                        if (string.IsNullOrEmpty(sLogDir))
                            sLogDir = Path.Combine(Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName, "..\\Log");
                        else
                            sLogDir = Path.Combine(sLogDir, "Log");

                        string tempLogDir = ini.GetString(Strings.INI.Logging.SectionName, Strings.INI.Logging.LogDir, string.Empty);

                        // LogDir wins only if it names a folder that already exists, then LogDir2.
                        // Otherwise the derived folder is used, even if it does not exist.
                        if (!string.IsNullOrEmpty(tempLogDir) && Directory.Exists(tempLogDir))
                            sLogDir = tempLogDir;
                        else
                        {
                            tempLogDir = ini.GetString(Strings.INI.Logging.SectionName, Strings.INI.Logging.LogDir2, string.Empty);
                            if (!string.IsNullOrEmpty(tempLogDir) && Directory.Exists(tempLogDir))
                                sLogDir = tempLogDir;
                        }

                        string normalizedFilename = Services.BeautifyFilename(logfilename, '_');

                        long maxLogCount = ini.GetLong(Strings.INI.Logging.SectionName, Strings.INI.Logging.LogFileMaxCount, 24);

                        // A zero or negative maximum file count turns file logging off, and the
                        // debug output fallback below is used instead.
                        if (maxLogCount > 0)
                        {
                            long yearMonthDayHourMinutePosition = ini.GetLong(Strings.INI.Logging.SectionName, Strings.INI.Logging.LogFileInterval, 4);
                            RollPoint rollPoint = RollPoint.Daily;
                            // Unlisted interval values keep the Daily default.
                            switch (yearMonthDayHourMinutePosition)
                            {
                                case 0:
                                    rollPoint = RollPoint.HourlyAfter;
                                    break;
                                case 1:
                                    rollPoint = RollPoint.HourlyBefore;
                                    break;
                                case 2:
                                case 3:
                                    rollPoint = RollPoint.HourlySplit;
                                    break;
                                case 4:
                                    rollPoint = RollPoint.Daily;
                                    break;
                                case 5:
                                case 6:
                                    rollPoint = RollPoint.Monthly;
                                    break;
                                case 7:
                                    rollPoint = RollPoint.Yearly;
                                    break;
                            }
                            // Convert.ToInt32 throws on counts above int.MaxValue. The catch below
                            // then leaves logging uninitialized.
                            lm = lf.CreateForRollingFileLogging(sLogDir, normalizedFilename, "log", Convert.ToInt32(maxLogCount), rollPoint);
                        }
                    }

                    if (lm == null)
                    {
                        // This fallback is reached both for non-file log types and when file
                        // logging was skipped.
                        if (logTo != 2)
                            lm = lf.CreateForOutputDebugLogging();
                        else
                            lm = lf.CreateForConsoleLogging();
                    }

                    Log.Initialize(lm);

                    Logger._setLogLevelForDomains(ini);

                    // Set only after the manager is running, so a failed setup is tried again on
                    // the next call.
                    Initialized = true;
                }
                catch (Exception ex)
                {
                    // Trace is used because the logging system itself may not be working at this
                    // point.
                    Trace.WriteLine(string.Format("!!!ERROR: CSB.Log.InitializeLogging failed: {0}", ex.ToString()));
                }
            }
        }

        private static void _setLogLevelForDomains(IINI ini)
        {
            // sets logging levels on all domains
            foreach (Log.Domain d in Enum.GetValues(typeof(Log.Domain)))
            {
                LogLevel level = Logger._getLogLevelforDomain(ini, d, LogLevel.Warn);
                Log.LogManager.GetLogger(d.ToString()).LogLevel = level;
            }
        }

        /// <summary>
        /// Per-domain key "&lt;Domain&gt;LogLevel" overrides the global "LogLevel", which overrides
        /// defaultLevel. Example: "DatabaseLogLevel" set, "LogLevel" unset gives the Database
        /// value, and all other domains get Warn.
        /// </summary>
        private static LogLevel _getLogLevelforDomain(IINI ini, Log.Domain domain, LogLevel defaultLevel)
        {
            LogLevel logLevel = ini.GetEnum<LogLevel>(Strings.INI.Logging.SectionName, "LogLevel", defaultLevel);

            return ini.GetEnum<LogLevel>(Strings.INI.Logging.SectionName,
                                          String.Format("{0}LogLevel", domain.ToString()),
                                          logLevel);
        }
    }
}
