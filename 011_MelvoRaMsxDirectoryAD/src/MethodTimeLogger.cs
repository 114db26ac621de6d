using System;
using System.Reflection;

namespace MelvoRa.Msx.Directory.AD
{
  /// <summary>
  /// This class is used to log the execution time of methods.
  /// </summary>
  public static class MethodTimeLogger
  {
    /// <summary>
    /// Logging stays off until SetLogger is called; Log does nothing while no logger is set.
    /// </summary>
    private static Action<MethodBase, long> _log;

    public static void SetLogger(Action<MethodBase, long> f)
    {
      _log = f;
    }

    public static void Log(MethodBase methodBase, long milliseconds)
    {
      _log?.Invoke(methodBase, milliseconds);
    }
  }
}
