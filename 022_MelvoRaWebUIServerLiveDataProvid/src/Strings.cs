/*
 * Holds shared constant names for the event source, log file and services.
 */
namespace MelvoRa.WebUI.Server.LiveDataProvider.Server
{
	static class Strings
{
	internal const string EventlogSourceName = "iqsuite";

	internal const string EventlogFileName = "Application";

	internal const string ServiceName = "iqsuite";

	internal const string LiveDataServiceName = "iqsuitelivedata";
}
}
