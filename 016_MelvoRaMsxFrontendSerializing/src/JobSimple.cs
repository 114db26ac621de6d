/*
 * Serializes each job as a display name plus a JobType object, which nests its own display name
 * and numeric type string. JobSimpleList copies the given list into an array and records its count
 * once; the parameterless constructor leaves Jobs null and Count 0.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using ObjAccess.Poco;

namespace MelvoRa.Msx.Frontend.Serializing
{
	[DataContract]
	[DebuggerDisplay("{DisplayName,nq}")]
	public class JobSimple
	{
		[DataMember(Name = "DisplayName")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string DisplayName_;

		[DataMember(Name = "JobType")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private JobType JobType_;

		public JobSimple(string displayName, JobType jobtype)
		{
			DisplayName_ = displayName;
			JobType_ = jobtype;
		}

		public string DisplayName
		{
			get
			{
				return DisplayName_;
			}
		}

		public JobType Type
		{
			get
			{
				return JobType_;
			}
		}
	}

	[DataContract]
	[DebuggerDisplay("{GetType().Name,nq} ({Count_})")]
	public class JobSimpleList
	{
		[DataMember(Name = "Count")]
		private int Count_;

		[DataMember(Name = "Jobs")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private JobSimple[] Jobs_;

		public JobSimpleList(List<JobSimple> lst)
		{
			Jobs_  = lst.ToArray();
			// Count_ is fixed at construction, e.g. 4 for a four-job list, and is serialized next
			// to the array.
			Count_ = lst.Count;
		}

		public JobSimpleList()
		{

		}

		public JobSimple[] Jobs
		{
			get
			{
				return Jobs_;
			}
		}
	}
}
