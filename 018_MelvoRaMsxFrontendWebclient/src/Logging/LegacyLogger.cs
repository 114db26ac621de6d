using Log = MelvoRa.Cymerel.Logging.Log;
using ILog = MelvoRa.Cymerel.Logging.ILog;
namespace MelvoRa.Msx.Frontend.Webclient.Logging;

/// <summary>
/// Logging wrappers of <see cref="MelvoRa.Msx.Frontend.Webclient.Logging" /> for backward compatibility.
/// </summary>
public static class LegacyLogger
{
    /// <summary>
    /// A single shared logger for the whole process; the level is set once, in the static
    /// constructor.
    /// </summary>
    private static readonly ILog Log;

    static LegacyLogger()
    {
        Log = MelvoRa.Cymerel.Logging.Log.Webservices;
        // Sets the level to Debug on the shared Webservices log, which affects every other user of
        // that log as well.
        Log.LogLevel = MelvoRa.Cymerel.Logging.LogLevel.Debug;
    }

    /// <summary>
    /// Logs a debug level trace.
    /// </summary>
    /// <param name="message">
    /// The message to log.
    /// </param>
    public static void LogDebug( string message )
    {
        Log.Debug( message );
    }

    /// <summary>
    /// Logs a debug level trace.
    /// </summary>
    /// <param name="domain">
    /// The domain.
    /// </param>
    /// <param name="message">
    /// The message to log.
    /// </param>
    public static void LogDebug( string domain, string message )
    {
        Log.Debug( CreateMessage( domain, message ) );
    }

    public static void LogInfo(string message)
    {
        Log.Info(message);
    }
    
    public static void LogInfo(string domain, string message)
    {
        Log.Info(CreateMessage(domain, message));
    }

    /// <summary>
    /// Logs a warning level trace.
    /// </summary>
    /// <param name="message">
    /// The message to log.
    /// </param>
    public static void LogWarn( string message )
    {
        Log.Warn( message );
    }

    /// <summary>
    /// Logs a warning level trace.
    /// </summary>
    /// <param name="domain">
    /// The domain.
    /// </param>
    /// <param name="message">
    /// The message to log.
    /// </param>
    public static void LogWarn( string domain, string message )
    {
        Log.Warn( CreateMessage( domain, message ) );
    }

    /// <summary>
    /// Logs an error level trace.
    /// </summary>
    /// <param name="message">
    /// The message to log.
    /// </param>
    public static void LogError( string message )
    {
        Log.Error( message );
    }

    /// <summary>
    /// Logs an error level trace.
    /// </summary>
    /// <param name="domain">
    /// The domain.
    /// </param>
    /// <param name="message">
    /// The message to log.
    /// </param>
    public static void LogError( string domain, string message )
    {
        Log.Error( CreateMessage( domain, message ) );
    }

    /// <summary>
    /// Logs a critical (fatal) level trace.
    /// </summary>
    /// <param name="message">
    /// The message to log.
    /// </param>
    public static void LogFatal( string message )
    {
        Log.Fatal( message );
    }

    /// <summary>
    /// Logs a critical (fatal) level trace.
    /// </summary>
    /// <param name="domain">
    /// The domain.
    /// </param>
    /// <param name="message">
    /// The message to log.
    /// </param>
    public static void LogFatal( string domain, string message )
    {
        Log.Fatal( CreateMessage( domain, message ) );
    }

    /// <summary>
    /// A domain of "Auth" and a message of "x" give "[Auth] x"; a null domain gives "[] x".
    /// </summary>
    private static string CreateMessage( string domain, string message )
    {
        return "[" + domain + "] " + message;
    }
}
