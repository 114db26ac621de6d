/*
 * Holds one process-wide timing callback; Log passes each method and its elapsed milliseconds to
 * it and does nothing until SetLogger has supplied one.
 */
using System;
using System.Reflection;

namespace MelvoRa.Quamevik.Directory.LDIF
{
    public static class MethodTimeLogger
    {
        private static Action<MethodBase, long> Log_;
        public static void SetLogger(Action<MethodBase, long> f) { Log_ = f; }
        public static void Log(MethodBase methodBase, long milliseconds)
        {
            if (Log_ == null)
            {
                return;
            }
            Log_(methodBase, milliseconds);
        }
    }
}
