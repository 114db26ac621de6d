/*
 * Forwards method timing results to one callback set through SetLogger; while no callback is set,
 * Log does nothing.
 */
using System;
using System.Reflection;

namespace MelvoRa.Gemini.Serializer.xml.Diagnostics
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
			_log?.Invoke(methodBase, milliseconds);
		}
	}
}
