using System;
using System.Reflection;

#nullable enable

namespace MelvoRa.Msx.Frontend.Webclient.Diagnostics;

/// <summary>
/// Provides methods to log the time taken to execute specific methods.
/// </summary>
public static class MethodTimeLogger
{
    /// <summary>
    /// Both callbacks stay null until set, and logging is then skipped silently.
    /// </summary>
    private static Action<MethodBase, long>? _log;
    private static Action<string, string, DateTime>? _logGenericStartTimeCallback;

    /// <summary>
    /// Sets the logging action to be used for logging method execution times.
    /// </summary>
    /// <param name="f">The logging action that takes a <see cref="MethodBase"/> and the time taken in milliseconds as parameters.</param>
    public static void SetLogger(Action<MethodBase, long> f)
    {
        // Replaces any earlier logger; the last call wins for the whole process.
        _log = f;
    }

    /// <summary>
    /// Sets the callback used by LogGenericStartTimeCallback; a later call replaces it.
    /// </summary>
    public static void SetGenericStartTimeLogger(Action<string, string, DateTime> callback)
    {
        _logGenericStartTimeCallback = callback;
    }
    /// <summary>
    /// Logs the execution time of a specific method.
    /// </summary>
    /// <param name="methodBase">The method base of the method being timed.</param>
    /// <param name="milliseconds">The time taken to execute the method in milliseconds.</param>
    public static void Log(MethodBase methodBase, long milliseconds)
    {
        _log?.Invoke(methodBase, milliseconds);
    }

    /// <summary>
    /// Logs the time taken by a specific method and the message when the method has started
    /// </summary>
    /// <param name="domain">The domain of that method, e.g. "Support Collector".</param>
    /// <param name="what">The specific description of the method.</param>
    /// <param name="when">The time when the method has started.</param>
    public static void LogGenericStartTimeCallback(string domain, string what, DateTime when)
    {
        _logGenericStartTimeCallback?.Invoke(domain, what, when);
    }
}
