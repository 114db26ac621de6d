/*
 * Describes statistics queries and task-count replies passed between frontend and server.
 * TasksCountResponse holds four per-status counts and derives their sum. StatsRequest carries a
 * date range, a scale, an optional server name and the local UTC offset in minutes, which is set
 * when it is built from dates; its string properties pass those values on in formatted form.
 * AdvStatsRequest adds a job-name filter, and the two StatsRequestFilter subclasses each keep
 * their own filter type under the same serialized name.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

using Newtonsoft.Json;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.json;
using ObjAccess;

using ObjAccess.Poco;


namespace MelvoRa.Msx.Frontend.Serializing
{
	/// <summary>
	/// TasksCountResponse - counts of tasks with each known task status
	//////
	public class TasksCountResponse
	{
		public TasksCountResponse()
		{}

		public TasksCountResponse(long runningTasks, long finishedTasks, long failedTasks, long cancelledTasks)
		{
			RunningTasks = runningTasks;
			FinishedTasks = finishedTasks;
			FailedTasks = failedTasks;
			CancelledTasks = cancelledTasks;
		}

		/// <summary>
		/// RunningTasks
		//////
		public long RunningTasks { get; set; }

		/// <summary>
		/// FinishedTasks
		//////
		public long FinishedTasks { get; set; }

		/// <summary>
		/// FailedTasks
		//////
		public long FailedTasks { get; set; }

		/// <summary>
		/// CancelledTasks
		//////
		public long CancelledTasks { get; set; }

		/// <summary>
		/// TotalTasks - total number of tasks
		//////
		public long TotalTasks => FailedTasks + CancelledTasks + FinishedTasks + RunningTasks;
	}; // class TasksCountResponse

	[DataContract]
	[DebuggerDisplay("{GetType().Name,nq}")]
	public class StatsRequest
	{
		/// <summary>
		/// Leaves both dates at their default value and TimeOffset null; only the dated constructor
		/// fills in the offset.
		/// </summary>
		public StatsRequest()
		{
			Scale = EDateTimeScale.None;
			Server = null;
		}

		public StatsRequest(DateTime startDate, DateTime endDate, EDateTimeScale scale, string server=null)
		{
			_StartDate = startDate;
			_EndDate = endDate;
			Scale = scale;
			Server = server;

			// TimeOffset starts from the local standard offset and adds the daylight delta of the
			// first adjustment rule only when startDate falls in daylight time. A base of +60
			// minutes with a 60-minute delta gives 120, otherwise 60. The end date is not checked.
			TimeSpan offset = TimeZoneInfo.Local.BaseUtcOffset;
			if (TimeZoneInfo.Local.IsDaylightSavingTime(startDate))
			{
				offset = offset + TimeZoneInfo.Local.GetAdjustmentRules()[0].DaylightDelta;
			}

			TimeOffset = (int)offset.TotalMinutes;
		}

		public string StartDateStr => SellenorDateTime.AsString(StartDate);

		public string EndDateStr => SellenorDateTime.AsString(EndDate);

		public string RPQScaleStr
		{
			get
			{
				// All is sent as Monthly; every other scale is sent as its own integer value in
				// decimal text.
				return ((int)((Scale == EDateTimeScale.All) ? EDateTimeScale.Monthly : Scale)).ToString();
			}
		}

		/// <summary>
		/// SpecifyKind marks the stored value as UTC without shifting its clock time.
		/// </summary>
		public DateTime StartDate => DateTime.SpecifyKind(_StartDate, DateTimeKind.Utc);

		public DateTime EndDate => DateTime.SpecifyKind(_EndDate, DateTimeKind.Utc);

		/// <summary>
		/// The dates serialize through these private fields; the public properties above only add
		/// the UTC kind.
		/// </summary>
		[DataMember(Name = "StartDate")]
		private DateTime _StartDate;

		[DataMember(Name = "EndDate")]
		private DateTime _EndDate;

		[DataMember(Name = "Scale")]
		public EDateTimeScale Scale;

		[DataMember(Name = "Server")]
		public string Server;

		[DataMember(Name = "TimeOffset")]
		public int? TimeOffset;
	}; // class StatsRequest

	[DataContract]
	[DebuggerDisplay("{GetType().Name,nq}")]
	public class AdvStatsRequest : StatsRequest
	{
		/// <summary>
		/// The base constructor runs first, so the offset is set before Filter, which may stay
		/// null.
		/// </summary>
		public AdvStatsRequest(DateTime startDate, DateTime endDate, EDateTimeScale scale, string server = null, StatsRequestFilterBase.Filter filter=null) : base(startDate, endDate, scale, server)
		{
			Filter = filter;
		}

		[DataMember(Name = "Filter")]
		public StatsRequestFilterBase.Filter Filter;
	}; // class AdvStatsRequest

	/// <summary>
	/// StatsRequestFilterBase - class ...
	//////
	[DataContract]
	public  abstract class StatsRequestFilterBase: StatsRequest
	{

		/// <summary>
		/// Filter - class ...
		//////
		[DataContract]
		public class Filter
		{

			/// <summary>
			/// Filter
			//////
			public Filter() { }

			/// <summary>
			/// JobNames serializes from this private field; the property below hands out and stores
			/// the same array, not a copy.
			/// </summary>
			[DataMember(Name = "JobNames")]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private String[] JobNames_;

			public string[] JobNames { get { return JobNames_; } set { JobNames_ = value; } }
		}; // class Filter
	}; // class StatsRequestFilterBase

	/// <summary>
	/// StatsRequestFilterAnalyse - class ...
	//////
	[DataContract]
	public class StatsRequestFilterAnalyse: StatsRequestFilterBase
	{

		/// <summary>
		/// StatsRequestFilterAnalyse
		//////
		public StatsRequestFilterAnalyse() { }

		/// <summary>
		/// FilterAnalyse - class ...
		//////
		public class FilterAnalyse: Filter
		{

			/// <summary>
			/// StatsRequestFilterAnalyse
			//////
			public FilterAnalyse() { }

		}; // class FilterAnalyse

		/// <summary>
		/// Serialized under the same Filter name as in other stats requests but typed as
		/// FilterAnalyse; MyFilter reads and writes this field directly.
		/// </summary>
		[DataMember(Name = "Filter")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private FilterAnalyse Filter_;

		public FilterAnalyse MyFilter { get { return Filter_; } set { Filter_ = value; } }
	}; // class StatsRequestFilterAnalyse

	/// <summary>
	/// StatsRequestFilterAction - class ...
	//////
	[DataContract]
	public class StatsRequestFilterAction: StatsRequestFilterBase
	{

		/// <summary>
		/// StatsRequestFilterAction
		//////
		public StatsRequestFilterAction() { }

		/// <summary>
		/// FilterAction - class ...
		//////
		public class FilterAction: Filter
		{

			/// <summary>
			/// StatsRequestFilterAction
			//////
			public FilterAction() { }

		}; // class FilterAction

		/// <summary>
		/// Same pattern as the analyse request, with the FilterAction type under the Filter name.
		/// </summary>
		[DataMember(Name = "Filter")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private FilterAction Filter_;

		public FilterAction MyFilter { get { return Filter_; } set { Filter_ = value; } }
	}; // class StatsRequestFilterAction
} // namespace MelvoRa.Msx.Frontend.Serializing
