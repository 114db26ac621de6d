using System;
using System.Reflection;

namespace MelvoRa.Msx.Directory.Azure
{
	/// <summary>
	///  Helper class to setup the time logging on a separate Gemini side.
	/// </summary>
	public static class MethodTimeLogger
	{
		/// <summary>
		/// Stays null until SetLogger is called; Log does nothing while it is null.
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
