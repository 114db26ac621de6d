/*
 * Forwards log messages to the shared Logging facility under a fixed category, so callers pick the
 * category by choosing a method rather than passing a string. Three categories are covered, each
 * with the five levels Debug, Info, Warn, Error and Fatal: "ADACC" for general directory access,
 * "AD User" for user handling and "AD.TextResolver" for text resolution. Configuration writes to
 * the "ADACC" category by calling Logging directly.
 */
using ObjAccess;

namespace MelvoRa.Msx.Directory.AD
{
  internal class ActiveDirectoryLogger
  {
    /// <summary>
    /// The message is passed on unchanged; only the category string differs between the three
    /// groups of methods.
    /// </summary>
    public static void LogDebug(string message)
    {
      Logging.Debug("ADACC", message);
    }

    public static void LogInfo(string message)
    {
      Logging.Info("ADACC", message);
    }

    public static void LogWarn(string message)
    {
      Logging.Warn("ADACC", message);
    }

    public static void LogError(string message)
    {
      Logging.Error("ADACC", message);
    }

    public static void LogFatal(string message)
    {
      Logging.Fatal("ADACC", message);
    }

    // ----- User -------------------------------
    public static void LogDebugUser(string message)
    {
      // Renaming a category string here changes the name under which all user-related entries
      // appear in the log.
      Logging.Debug("AD User", message);
    }

    public static void LogInfoUser(string message)
    {
      Logging.Info("AD User", message);
    }

    public static void LogWarnUser(string message)
    {
      Logging.Warn("AD User", message);
    }

    public static void LogErrorUser(string message)
    {
      Logging.Error("AD User", message);
    }

    public static void LogFatalUser(string message)
    {
      Logging.Fatal("AD User", message);
    }

    // ----- TextResolver ------------------------
    public static void LogDebugTextResolver(string message)
    {
      Logging.Debug("AD.TextResolver", message);
    }

    public static void LogInfoTextResolver(string message)
    {
      Logging.Info("AD.TextResolver", message);
    }

    public static void LogWarnTextResolver(string message)
    {
      Logging.Warn("AD.TextResolver", message);
    }

    public static void LogErrorTextResolver(string message)
    {
      Logging.Error("AD.TextResolver", message);
    }

    public static void LogFatalTextResolver(string message)
    {
      Logging.Fatal("AD.TextResolver", message);
    }
  }
}
