/*
 * Describes job types as a display name plus the numeric type kept as a decimal string, and
 * collects them in JobTypeList with a stored count. GetAllJobTypes builds one entry for each value
 * of the JobTypes enum, using the enum member name as display name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using ObjAccess.Poco;
using TC;
using static TC.Root;

namespace MelvoRa.Msx.Frontend.Serializing
{
	[DataContract]
	[DebuggerDisplay("{DisplayName,nq} ({Type,nq})")]
	public class JobType
	{
		[DataMember(Name = "DisplayName")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string DisplayName_;

		[DataMember(Name = "JobType")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string JobType_;

		public JobType(string displayName, long jobtype)
		{
			DisplayName_ = displayName;
			JobType_     = jobtype.ToString();
		}

		public string DisplayName
		{
			get
			{
				return DisplayName_;
			}
		}

		public string Type
		{
			get
			{
				return JobType_;
			}
		}
	}

	[DataContract]
	[DebuggerDisplay("{GetType().Name,nq} ({Count_})")]
	public class JobTypeList
	{
		[DataMember(Name = "Count")]
		private int Count_;

		[DataMember(Name = "JobTypes")]
		private JobType[] JobTypes_;

		public JobTypeList(List<JobType> lst)
		{
			JobTypes_ = lst.ToArray();
			Count_    = lst.Count;
		}

		public static JobTypeList GetAllJobTypes()
		{
			List<JobType> lst = new List<JobType>();

			// Enum.GetValues returns the values sorted by unsigned magnitude; each value passes
			// through int to the long constructor, so a member with value 3 gets Type "3".
			foreach (JobTypes idx in Enum.GetValues(typeof(JobTypes)))
			{
				string name = Enum.GetName(typeof(JobTypes), idx);
				lst.Add(new JobType(name, (int)idx));
			}
			return new JobTypeList(lst);
		}
	}
}
