using System;
using System.Reflection;
using MethodTimer;

namespace MelvoRa.Gemini.ObjectAccess.Diagnostics
{
  /// <summary>
  /// Holds the action that is called each time a method is tagged with the MethodTimeLogger attribute. Requires MethodTimer.Fody.
  /// </summary>
  /// <remarks>The default action is null.</remarks>
  public static class MethodTimeLogger
  {
    /// <summary>
    /// Null until SetLogger is called; timings are then discarded.
    /// </summary>
    private static Action<MethodBase, long> _log;

    /// <summary>
    /// Sets the the action that is called each time a method is tagged with the MethodTimeLogger attribute. Requires MethodTimer.Fody.
    /// </summary>
    public static void SetLogger(Action<MethodBase, long> f)
    {
      // Replaces any earlier logger; null turns logging off.
      _log = f;
    }

    /// <summary>
    /// Passes the timing of a method to the action, if one is set.
    /// </summary>
    /// <param name="methodBase"></param>
    /// <param name="milliseconds"></param>
    public static void Log(MethodBase methodBase, long milliseconds)
    {
      // Runs on the caller's thread within a finally block, so an exception thrown by the logger
      // replaces the method's own result or exception.
      _log?.Invoke(methodBase, milliseconds);
    }
  }
}
