/*
 * Reads event log records of a named computer over WMI by querying Win32_NTLogEvent in ROOT\CIMV2,
 * and maps each record to an Event. Each public method opens a Searcher, which connects in its
 * constructor, and has it build and run one WQL query. The result is enumerated inside the using
 * block, so disposal of the searcher comes only after reading. A ManagementException from the
 * query or the enumeration is rethrown, wrapped with the server name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using Csb = MelvoRa.Cymerel;

using MelvoRa.WebUI.Server.LiveDataProvider.Lib;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Server.EventLog
{
	class QueryWMI : IQuery
	{
		/// <summary>
		/// Passes Level.All and TimeSpan.Zero so that only the log, source and record number narrow
		/// the query, then returns the first record found. A null first element or an empty result
		/// logs a warning and yields null. A missing property inside CreateEvent throws a plain
		/// Exception, which the ManagementException handler does not catch.
		/// </summary>
		public Event QueryEvent(string computername, string logfilename, string source, long recordid, int maxmessagesize)
		{
			Csb.Logging.Log.LiveDataProvider.Debug("Start getting Events from server " + computername);

			using (var searcher = new Searcher(computername))
			{
				try
				{
					var events = searcher.Get(false, logfilename, source, Level.All, TimeSpan.Zero, recordid);

					if (events.Count > 1)
						Csb.Logging.Log.LiveDataProvider.Warn(string.Format("More than one Event found with id {0}", recordid));

					foreach (ManagementBaseObject evt in events)
					{
						if (evt == null)
							break;

						return CreateEvent(evt, maxmessagesize);
					}

					Csb.Logging.Log.LiveDataProvider.Warn(string.Format("No Event found with id {0}", recordid));
				}
				catch (ManagementException e)
				{
					throw new Exception(string.Format("Could not iterate events with record ID '{0}' from server '{1}': ", recordid, computername), e);
				}
				return null;
			}
		}

		public long QueryEventCount(string computername, string logfilename, string source, Level levelsToShow, TimeSpan maxage)
		{
			Csb.Logging.Log.LiveDataProvider.Debug("Start getting Events from server " + computername);

			using (var searcher = new Searcher(computername))
			{
				try
				{
					// countonly selects only RecordNumber, because only the number of rows is
					// needed.
					var events = searcher.Get(true, logfilename, source, levelsToShow, maxage, -1);

					Csb.Logging.Log.LiveDataProvider.Debug("Finished getting Events from server " + computername + "!");

					var count = events.Count;

					Csb.Logging.Log.LiveDataProvider.Debug(string.Format("return Events from server {0}: {1}", computername, count));

					return count;
				}
				catch (ManagementException e)
				{
					throw new Exception("Could not iterate events from server '" + computername + "': ", e);
				}
			}
		}


		public List<Event> QueryEvents(string computername, string logfilename, string source, Level levelsToShow, TimeSpan maxage, int maxcount, int maxmessagesize)
		{
			Csb.Logging.Log.LiveDataProvider.Debug("Start getting Events from server " + computername);

			// Create a list to hold our event logs
			var list = new List<Event>();

			System.Diagnostics.Stopwatch timer = System.Diagnostics.Stopwatch.StartNew();

			// Create an object to pass our WMI namespace
			using (var searcher = new Searcher(computername))
			{
				try
				{
					// This is the WMI event log collection which we will enumerate
					ManagementObjectCollection events = searcher.Get(false, logfilename, source, levelsToShow, maxage, -1);

					Csb.Logging.Log.LiveDataProvider.Debug("Start iterating events from server " + computername);

					// Loop through each event log
					foreach (ManagementBaseObject evt in events)
					{
						// A maxcount of zero or less means no limit. The check runs before each
						// add, so at most maxcount events are returned.
						if (maxcount > 0 && list.Count >= maxcount)
							break;
						try
						{
							if (evt == null)
								Csb.Logging.Log.LiveDataProvider.Warn("NULL ManagementBaseObject found - skipping");
							else
								list.Add(CreateEvent(evt, maxmessagesize));
						}
						catch (Exception ex)
						{
							// A record that fails in CreateEvent, such as one missing a required
							// property, is logged and skipped so the remaining entries still
							// arrive.
							Csb.Logging.Log.LiveDataProvider.Error("!!!ERROR: skipping entry: ", ex);
						}
					}

					Csb.Logging.Log.LiveDataProvider.Debug(string.Format("return {0} events from server {1}; runtime={2}", list.Count, computername, timer.Elapsed));
				}
				catch (ManagementException e)
				{
					throw new Exception("Could not iterate events from server '" + computername + "': ", e);
				}

				return list;
			}
		}


		/// <summary>
		/// Holds one connected WMI scope and the searcher from the last Get. The constructor throws
		/// if connecting fails or the scope does not report itself connected, so any Searcher that
		/// exists is connected.
		/// </summary>
		private sealed class Searcher : IDisposable
		{
			private readonly ManagementScope _scope;

			private ManagementObjectSearcher _searcher;

			internal Searcher(string computername)
			{
				// create the initial connection to event log
				try
				{
					_scope = new ManagementScope("\\\\" + computername + "\\ROOT\\CIMV2");
					_scope.Connect();
				}
				catch (ManagementException e)
				{
					throw new Exception("Could not create ManagementScope for server '" + computername + "': ", e);
				}

				// if we are not connected
				if (!_scope.IsConnected)
				{
					throw new Exception("Connection to Server '" + computername + "' could not be established!");
				}
			}

			/// <summary>
			/// Disposes only the searcher made by Get, which is still null if Get was never called.
			/// </summary>
			public void Dispose()
			{
				this._searcher?.Dispose();
			}


			/// <summary>
			/// Builds the WQL text step by step. For example, log Application, source S, a 48 hour
			/// age and Error|Warning give Select RecordNumber , CategoryString , ... from
			/// Win32_NTLogEvent Where Logfile = 'Application' and TimeGenerated &gt;='&lt;DMTF of
			/// today minus two days&gt;' and SourceName = 'S' and (EventType = 1 or EventType = 2).
			/// </summary>
			private static SelectQuery CreateQuery(bool countonly, string logfilename, string source, Level levelsToShow, TimeSpan maxage, long recordid)
			{
				var propertylist = new List<string> { "RecordNumber" };

				if (!countonly)
				{
					propertylist.Add("CategoryString");
					propertylist.Add("Category");
					propertylist.Add("TimeGenerated");
					propertylist.Add("SourceName");
					propertylist.Add("EventType");
					propertylist.Add("EventCode");
					propertylist.Add("Message");
				}

				// Create our select query
				var queryString = "Select " + string.Join(" , ", propertylist) + " from Win32_NTLogEvent Where Logfile = '" + EscapeWql(logfilename) + "'";

				// The cutoff is measured from midnight today, not from now. A 24 hour age at 15:00
				// reaches back to 00:00 of the previous day, so the window can cover almost 48
				// hours.
				if (TimeSpan.Zero != maxage)
				{
					var mindate = GetDmtfFromDateTime(DateTime.Today.Subtract(maxage));
					queryString += "   and TimeGenerated >='" + mindate + "'";
				}


				if (!string.IsNullOrEmpty(source))
				{
					queryString += "   and SourceName = '" + EscapeWql(source) + "'";
				}


				// -1 marks that there is no record filter; the number is sent as a quoted string.
				if (recordid != -1)
				{
					queryString += string.Format("   and RecordNumber = '{0}'", recordid);
				}

				// A single condition is appended bare. Several are joined with or inside
				// parentheses so they do not bind with the preceding and terms. An empty list adds
				// nothing.
				var querieslist = FromEventTypeToQuery(levelsToShow);
				if (querieslist.Count == 1)
				{
					queryString += " and " + querieslist[0];
				}
				else if (querieslist.Count > 1)
				{
					queryString += " and (" + string.Join(" or ", querieslist) + ")";
				}

				return new SelectQuery(queryString);
			}

			/// <summary>
			/// Doubles backslashes first and then puts a backslash before each single quote, so
			/// O'Brien becomes O\'Brien. Escaping the quotes first would double the added
			/// backslash. Null stays null.
			/// </summary>
			private static string EscapeWql(string value)
			{
				return value?.Replace("\\", "\\\\").Replace("'", "\\'");
			}

			internal ManagementObjectCollection Get(bool countonly, string logfilename, string source, Level levelsToShow, TimeSpan maxage, long recordid)
			{
				this._searcher = new ManagementObjectSearcher(this._scope, CreateQuery(countonly, logfilename, source, levelsToShow, maxage, recordid));

				return this._searcher.Get();
			}

			private static string GetDmtfFromDateTime(DateTime dateTime)
			{
				return ManagementDateTimeConverter.ToDmtfDateTime(dateTime);
			}

			/// <summary>
			/// Level.All, or a mask with no flags set, yields an empty list and therefore no type
			/// filter. Success maps to two EventType values, 0 and 4, which FromLevelToEventType
			/// maps back the same way.
			/// </summary>
			private static List<string> FromEventTypeToQuery(Level level)
			{
				var retval = new List<string>();

				if (!level.HasFlag(Level.All))
				{
					if (level.HasFlag(Level.Error))
						retval.Add($"EventType = {1}");        // 1 = Error

					if (level.HasFlag(Level.Warning))
						retval.Add($"EventType = {2}");        // 2 = Warning

					if (level.HasFlag(Level.Success))
					{
						retval.Add($"EventType = {0}");        // 0 = Success 
						retval.Add($"EventType = {4}");        // 4 = Success 
					}

					if (level.HasFlag(Level.Info))
						retval.Add($"EventType = {3}");        // 3 = Information
				}

				return retval;
			}
		}

		private static DateTime GetDateTimeFromDmtfDate(string dateTime)
		{
			return ManagementDateTimeConverter.ToDateTime(dateTime);
		}


		private static Event.EventLevel FromLevelToEventType(int level)
		{
			switch (level)
			{
				case 1: return Event.EventLevel.Error;
				case 2: return Event.EventLevel.Warning;
				case 3: return Event.EventLevel.Information;
				case 0:
				case 4: return Event.EventLevel.Success;
				// Any EventType outside 0 to 4 becomes Unknown instead of failing.
				default: return Event.EventLevel.Unknown;
			}
		}

		private static void CheckProp(string propname, ManagementBaseObject obj)
		{
			if(obj[propname] == null)
				throw new Exception("Poperty '" + propname + "' is NULL");
		}

		/// <summary>
		/// Category falls back from CategoryString to Category and then to the text NONE.
		/// TimeGenerated, EventType, EventCode and RecordNumber must be present, or CheckProp
		/// throws before the Event is built.
		/// </summary>
		private static Event CreateEvent(ManagementBaseObject obj, int maxmessagesize)
		{
			var category = "NONE";
			if (obj["CategoryString"] != null)
				category = obj["CategoryString"].ToString();
			else if (obj["Category"] != null)
				category = obj["Category"].ToString();

			// Time
			CheckProp("TimeGenerated", obj);

			// Type
			CheckProp("EventType", obj);

			// ID
			CheckProp("EventCode", obj);

			CheckProp("RecordNumber", obj);

			var ev = new Event(
				GetDateTimeFromDmtfDate(obj["TimeGenerated"].ToString()),
				FromLevelToEventType(Convert.ToInt32(obj["EventType"])),
				Convert.ToInt32(obj["EventCode"]),
				Convert.ToInt64(obj["RecordNumber"]),
				category,
				string.Empty);

			// Message
			if (obj["Message"] != null)
			{
				// A maxmessagesize above zero caps the text through LimitTo and one below zero
				// keeps it whole. Exactly zero leaves the description as the empty string given to
				// the constructor.
				if(maxmessagesize > 0)
					ev.Description = Csb.Util.StringTools.LimitTo(obj["Message"].ToString(), maxmessagesize);
				else if(maxmessagesize < 0)
					ev.Description = obj["Message"].ToString();
			}
			else
				Csb.Logging.Log.LiveDataProvider.Debug("No Event message found");

			return ev;
		}
	}
}
