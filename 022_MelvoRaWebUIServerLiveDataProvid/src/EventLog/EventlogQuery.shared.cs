/*
 * Declares the query contract that Services calls, along with the Level flag mask used to filter
 * by event type.
 */
using System;
using System.Collections.Generic;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Server.EventLog
{
	interface IQuery
	{
		List<Lib.Event> QueryEvents(string computername, string logfilename, string source, Level levelsToShow, TimeSpan maxage, int maxcount, int maxmessagesize);

		Lib.Event QueryEvent(string computername, string logfilename, string source, long recordid, int maxmessagesize);

		long QueryEventCount(string computername, string logfilename, string source, Level levelsToShow, TimeSpan maxage);
	}

	[Flags]
	public enum Level
	{
		None = 0,
		Info = 1,
		Success = 2,
		Warning = 4,
		Error = 8,
		/// <summary>
		/// All is a bit of its own, not the union of the others, and the WMI query treats it as no
		/// type filter.
		/// </summary>
		All = 16,
	}
}
