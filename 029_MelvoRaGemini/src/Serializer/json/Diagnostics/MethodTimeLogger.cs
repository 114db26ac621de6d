/*
 * Forwards each method timing, in milliseconds, to one static callback that SetLogger sets and
 * that the whole process shares.
 */
using System;
using System.Reflection;

namespace MelvoRa.Gemini.Serializer.json.Diagnostics
{
    public static class MethodTimeLogger
    {
        private static Action<MethodBase, long> _log;

        public static void SetLogger(Action<MethodBase, long> f)
        {
            _log = f;
        }

        public static void Log(MethodBase methodBase, long milliseconds)
        {
            // Before SetLogger is called, or after it is given null, each timing is dropped.
            _log?.Invoke(methodBase, milliseconds);
        }
    }
}
