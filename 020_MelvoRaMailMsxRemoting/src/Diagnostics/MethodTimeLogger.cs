using System;
using System.Reflection;

namespace MelvoRa.Mail.Msx.Remoting.Diagnostics
{
    /// <summary>
    /// Passes the call times measured in the remoting client to the logger the host sets.
    /// </summary>
    public static class MethodTimeLogger
    {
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
