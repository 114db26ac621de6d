namespace WebClient.Diagnostics;

using System;
using System.Linq;

using WebClient.Utils;

internal static class MethodTimeloggerRegistration {
	/// <summary>
	/// Passes the two delegates to each listed type's "SetLogger" and "SetGenericStartTimeLogger"
	/// methods, found by reflection.
	/// </summary>
	public static void Register(Action<System.Reflection.MethodBase, long> log, Action<string, string, DateTime> logGenericStartTime) {
		var ClassesToRegisterLoggers = Types
			.Select(t => (
				Logger: t.GetMethod("SetLogger"),
				GenericStartTimeLogger: t.GetMethod("SetGenericStartTimeLogger")
			));
		foreach(var (Logger, GenericStartTimeLogger) in ClassesToRegisterLoggers) {
			// A type without the method gives null and is skipped. Invoking with a null target
			// works only for static methods.
			Logger?.Invoke(null, [log]);
			GenericStartTimeLogger?.Invoke(null, [logGenericStartTime]);
		}
	}

	/// <summary>
	/// Each listed type receives the same delegates, so timings from these libraries are reported
	/// through one logger in this application.
	/// </summary>
	static Type[] Types = [
		typeof(MelvoRa.Gemini.Diagnostics.MethodTimeLogger),
		typeof(MelvoRa.Gemini.ObjectAccess.Diagnostics.MethodTimeLogger),
		typeof(MelvoRa.Gemini.Serializer.Db.Diagnostics.MethodTimeLogger),
		typeof(MelvoRa.Gemini.Serializer.json.Diagnostics.MethodTimeLogger),
		typeof(MelvoRa.Gemini.Serializer.xml.Diagnostics.MethodTimeLogger),
		typeof(MelvoRa.Mail.Msx.Remoting.Diagnostics.MethodTimeLogger),
		typeof(MelvoRa.Msx.Directory.MethodTimeLogger),
		typeof(MelvoRa.Msx.Directory.AD.MethodTimeLogger),
		typeof(MelvoRa.Msx.Directory.Azure.MethodTimeLogger),
		typeof(MelvoRa.Quamevik.Directory.LDIF.MethodTimeLogger),
		typeof(MelvoRa.Msx.Frontend.Webclient.Diagnostics.MethodTimeLogger),
	];
}
