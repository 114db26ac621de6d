/*
 * Measures and reports method, authorization and action timings, configured once from
 * "Logging:MethodTiming". Timing entries are gathered in one CumulatedTimings object kept in the
 * CurrentClaimServices cache. Log adds each call's duration to a per-method CallEnvironment, and
 * the other Log methods queue text entries through DoLogging. LogRuntime then flushes everything:
 * queued entries and per-method totals become "x-" response headers and/or logger messages. For
 * this reason LogRuntime has to come after the calls it should report.
 */
namespace WebClient.Diagnostics;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;

using MelvoRa.Msx.Frontend.Webclient.Logging;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

using WebClient.Configuration;
using WebClient.Utils;

/// <summary> Hilfsklasse zur Zeitmessung von Methoden. </summary>
public static class MethodTimeLogger {
	/// <summary>
	/// A null factory is ignored, so the NullLoggerFactory default or an earlier factory stays in
	/// use.
	/// </summary>
	public static void SetLoggerFactory(ILoggerFactory loggerFactory) {
		if(loggerFactory is null) {
			return;
		}

		_loggerFactory = loggerFactory;
	}

	private static ILogger GetLogger(string domain) {
		return _loggerFactory.CreateLogger(domain);
	}

	public static void Log(MethodBase methodBase, long milliseconds) {
		if(LoggingIsActive == false) {
			return;
		}

		// Overloads share one key, as only type and method name are used, so their timings add up
		// in one CallEnvironment.
		string what = methodBase.DeclaringType.FullName + "." + methodBase.Name;
		Accumulate(what, milliseconds);

		if(LogDetailed == false) {
			return;
		}

		string format = $"'{what}' took {milliseconds} ms";
		DoLogging("method-timing", format, false);
	}

	internal static void LogAuthorization(TimeSpan elapsed) {
		if(LoggingIsActive == false) {
			return;
		}

		long elapsedMS = (long)elapsed.TotalMilliseconds;
		string format = $"Authorization took {elapsedMS} ms";
		DoLogging("authorization", format, false);
	}

	internal static void LogActionAuthorization(TimeSpan elapsed) {
		if(LoggingIsActive == false) {
			return;
		}

		long elapsedMS = (long)elapsed.TotalMilliseconds;
		string format = $"Action authorization took {elapsedMS} ms";
		DoLogging("action-authorization", format, false);
	}

	internal static void LogStartTime(string what, DateTime when) {
		if(LoggingIsActive == false) {
			return;
		}

		string txt = "Action '" + what + "' @ " + when.ToString();
		// Only queued as a response header, never sent to the logger.
		DoLogging("action-starttime", txt, true);
	}

	internal static void LogGenericStartTime(string domain, string what, DateTime when) {
		if(LoggingIsActive == false) {
			return;
		}

		string txt = "'" + what + "' started @ " + when.ToString();
		DoLogging(domain + "-starttime", txt);
	}

	internal static void LogRuntime(string what, TimeSpan elapsed) {
		if(LoggingIsActive == false) {
			return;
		}

		CumulatedTimings cumulatedTimings = GrantCumulatedTimings();

		if(LogToResponse) {
			Dictionary<string, int> indexes = [];
			var response = HttpContext.Current?.Response;
			if(response is not null) {
				// Names that occur more than once get a running number, for example two
				// "method-timing" entries become x-method-timing-001 and x-method-timing-002,
				// while a single "authorization" entry stays x-authorization.
				foreach(var hdr in cumulatedTimings.ResponseHeaders) {
					if(indexes.ContainsKey(hdr.Name) == false) {
						indexes[hdr.Name] = 0;
					}
					int i = ++indexes[hdr.Name];

					if(cumulatedTimings.CallsPerMethod[hdr.Name] > 1) {
						response.Headers.Add($"x-{hdr.Name}-{i:000}", hdr.Value);
					} else {
						response.Headers.Add("x-" + hdr.Name, hdr.Value);
					}
				}
			}
		}
		// dann die Gesamtlaufzeiten einer Methode
		DoCumulatedLogging(cumulatedTimings.Method2Environment);

		long elapsedMS = (long)elapsed.TotalMilliseconds;
		// Written straight to the response rather than queued, as the flush above has already run.
		DoDirectLogging("action-runtime", $"Action '{what}' took {elapsedMS} ms", true);
	}

	private sealed class CumulatedTimings {
		public readonly Dictionary<string, int> CallsPerMethod = [];
		/// <summary>
		/// Sorting by name without regard to case orders the sum headers, and method names that
		/// differ only in case share one entry.
		/// </summary>
		public readonly IDictionary<string, CallEnvironment> Method2Environment = new SortedDictionary<string, CallEnvironment>(StringComparer.InvariantCultureIgnoreCase);
		public readonly List<ResponseHeader> ResponseHeaders = [];

		public void AddResponseHeader(string name, string value) {
			if(CallsPerMethod.ContainsKey(name) == false) {
				CallsPerMethod[name] = 1;
			} else {
				++CallsPerMethod[name];
			}

			// danach die Daten auflaufen lassen
			ResponseHeaders.Add(new ResponseHeader {
				Name = name,
				Value = value
			});
		}
	}

	private sealed class ResponseHeader {
		public string Name;
		public string Value;
	}

	private static CallEnvironment GrantEnvironment(string name) {
		CumulatedTimings ct = GrantCumulatedTimings();
		CallEnvironment? env;

		if(ct.Method2Environment.ContainsKey(name) == false) {
			env = new CallEnvironment();
			ct.Method2Environment[name] = env;
		} else {
			env = ct.Method2Environment[name];
		}

		return env;
	}

	private static CumulatedTimings GrantCumulatedTimings() {
		// The object is created on first use and stored, so later calls that get it back from the
		// cache add to the same totals and headers.
		CurrentClaimServices.LoadCacheItem(CumulatedCacheId, out CumulatedTimings? ret);
		if(ret == null) {
			ret = new CumulatedTimings();
			CurrentClaimServices.StoreCacheItem(CumulatedCacheId, ret);
		}

		return ret;
	}

	private static void Accumulate(string what, long millis) {
		var env = GrantEnvironment(what);
		env.Accumulate(millis);
	}

	private static void DoLogging(string domain, string text, bool responseOnly = false) {
		if(LogToResponse) {
			GrantCumulatedTimings().AddResponseHeader(domain, text);
		}
		if(responseOnly == false && LogToDebuglog) {
			GetLogger(domain).LogInformation(text);
		}
	}

	private static void DoDirectLogging(string domain, string? text, bool responseOnly = false) {
		if(LogToResponse) {
			HttpContext.Current?.Response.Headers.Add("x-" + domain, text);
		}
		if(responseOnly == false && LogToDebuglog) {
			GetLogger(domain).LogInformation(text);
		}
	}

	/// <summary>
	/// Methods are numbered in sorted order, giving method-timing-sum-001 and so on. For 3 calls
	/// taking 5, 9 and 3 ms the text is "sum=17ms cnt=3 avg=5ms hi=9(2) low=3(3)", with the average
	/// cut down by integer division.
	/// </summary>
	private static void DoCumulatedLogging(IDictionary<string, CallEnvironment> methods) {
		int i = 0;
		foreach(var kvp in methods) {
			++i;
			string domain = $"method-timing-sum-{i:000}";
			long millis = kvp.Value.Milliseconds;
			int cnt = kvp.Value.Count;
			string text = $"'{kvp.Key}' sum={millis}ms";
			if(cnt > 1) {
				long avg = millis / cnt;
				text += $" cnt={cnt} avg={avg}ms hi={kvp.Value.Highest}({kvp.Value.HighestCount}) low={kvp.Value.Lowest}({kvp.Value.LowestCount})";
			}
			DoDirectLogging(domain, text);
		}
	}

	static MethodTimeLogger() {
		// The default "none" yields one entry and leaves logging off. The early return is reached
		// only for an empty string or one made of semicolons.
		var cfgLog = WebConfigHelper.GetConfigurationString("Logging:MethodTiming", "none").Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries).ToList();
		if(cfgLog.Count == 0) {
			return;
		}

		LegacyLogger.LogInfo("MethodTiming", "Logging configuration is: " + string.Join("; ", cfgLog));
		// Any of these words switches logging off, whatever else the list holds. Any other list,
		// even just "response", switches it on.
		if(cfgLog.Intersect(new[] { "none", "off", "false", "no" }, StringComparer.InvariantCultureIgnoreCase).Any() == false) {
			LoggingIsActive = true;
		}
		if(cfgLog.Contains("response", StringComparer.InvariantCultureIgnoreCase)) {
			LogToResponse = true;
		}
		if(cfgLog.Intersect(new[] { "debuglog", "log", }, StringComparer.InvariantCultureIgnoreCase).Any()) {
			LogToDebuglog = true;
		}
		if(cfgLog.Contains("detailed", StringComparer.InvariantCultureIgnoreCase)) {
			LogDetailed = true;
		}

		LegacyLogger.LogInfo("MethodTiming", "Possible configuration strings: none, "
			+ string.Join(", ", "response", "debuglog", "detailed"));
	}

	/// <summary>
	/// HighestCount and LowestCount hold the number of the call at which the extreme was seen.
	/// Strict comparisons keep the first of equal extremes.
	/// </summary>
	private sealed class CallEnvironment {
		public int Count { get; private set; }

		public long Milliseconds { get; private set; }

		/// <summary>
		/// Starting at long.MaxValue lets the first call set Lowest. Highest starts at 0, so if
		/// every call took 0 ms it reports hi=0(0).
		/// </summary>
		public long Lowest { get; private set; } = long.MaxValue;

		public long LowestCount { get; private set; }

		public long Highest { get; private set; }

		public long HighestCount { get; private set; }

		public void Accumulate(long millis) {
			++Count;
			Milliseconds += millis;
			if(millis > Highest) {
				Highest = millis;
				HighestCount = Count;
			}
			if(millis < Lowest) {
				Lowest = millis;
				LowestCount = Count;
			}
		}
	}

	#region -- shortcut + service channels

	private const string CacheIdBase = "WebClient.Controllers.Helper.MethodTimeLogger#Cache";
	private const string CumulatedCacheId = CacheIdBase + "/CumulatedTimings";

	#endregion

	static bool LoggingIsActive = false;
	static bool LogToResponse = false;
	static bool LogToDebuglog = false;
	static bool LogDetailed = false;

	private static ILoggerFactory _loggerFactory = new NullLoggerFactory();
}
