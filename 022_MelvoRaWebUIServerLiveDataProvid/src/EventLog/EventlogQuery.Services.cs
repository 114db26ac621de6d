/*
 * Reads the event log of one server through an IQuery chosen by UseWMI and turns the entries into
 * status or detail results. GetEventLogStatusForServer gets the filtered list from
 * GetEventLogsForServer and hands it to CreateEventLogStatusForServer, which counts errors and
 * warnings. GetEventLogDetails fetches a single record by its id. Each call creates a fresh query
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Server.EventLog
{
	static class Services
	{
		internal static bool UseWMI { get; set; } = true;

		static IQuery GetQuery()
		{
			if (UseWMI)
			{
				return new QueryWMI();
			}
			else
			{
				return new QueryCSharp();
			}
		}

		/// <summary>
		/// Combines the four flags into a Level mask. It never sets Level.All, and all four false
		/// gives None, which the WMI query turns into no EventType condition at all.
		/// </summary>
		private static Level CreateLevel(bool showError, bool showWarn, bool showInfo, bool showSuccess)
		{
			var retval = Level.None;

			if (showError)
				retval |= Level.Error;

			if (showWarn)
				retval |= Level.Warning;

			if (showInfo)
				retval |= Level.Info;

			if (showSuccess)
				retval |= Level.Success;
			
			return retval;
		}

		internal static List<Lib.Event> GetEventLogsForServer(string server, Lib.EventLogStatusParam statusParam)
		{
			var query = GetQuery();
			// MaxAge counts hours, so a value of 0 becomes TimeSpan.Zero and drops the age filter.
			return query.QueryEvents(server, "Application", Strings.EventlogSourceName, CreateLevel(statusParam.ShowErrors, statusParam.ShowWarning, statusParam.ShowInfo, statusParam.ShowInfoSuccess), TimeSpan.FromHours(statusParam.MaxAge), statusParam.MaxCount, statusParam.MaxMessageSize);
		}

		internal static Lib.EventLogStatusResultList GetEventLogStatusForServer(string server, Lib.EventLogStatusParam statusParam)
		{
			var list = GetEventLogsForServer(server, statusParam);
			return CreateEventLogStatusForServer(server, list);
		}

		internal static Lib.EventLogStatusResultList CreateEventLogStatusForServer(string server, List<Lib.Event> list)
		{
			var trueretval = new Lib.EventLogStatusResult(server, list)
			{
				ErrorEventCount = list.Count(x => Lib.Event.EventLevel.Error == x.Level),
				WarningEventCount = list.Count(x => Lib.Event.EventLevel.Warning == x.Level),
			};
			return new Lib.EventLogStatusResultList(trueretval);
		}

		internal static Lib.EventLogDetailsResult GetEventLogDetails(Lib.EventLogDetailsParam detailsParam)
		{
			var query = GetQuery();
			var result = query.QueryEvent(detailsParam.Server, "Application", Strings.EventlogSourceName, detailsParam.RecordId, detailsParam.MaxMessageSize);
			// A missing record is reported by an exception here, not by a null result.
			if (result != null)
				return new Lib.EventLogDetailsResult(result);
			else
				throw new Exception("Event not found");
		}
	}
}
