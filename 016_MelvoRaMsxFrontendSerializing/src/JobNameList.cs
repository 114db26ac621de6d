/*
 * Holds job names as an array serialized under JobNames; the parameterless constructor gives an
 * empty array, and the list constructor copies the entries, throwing on null.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using ObjAccess.Poco;

namespace MelvoRa.Msx.Frontend.Serializing
{
	[DataContract]
	[DebuggerDisplay("{GetType().Name,nq}")]
	public class JobNameList
	{
		[DataMember(Name = "JobNames")]
		private string[] JobNames_;

		public JobNameList()
		{
			JobNames_ = new string[] { };
		}

		public JobNameList(List<string> lst)
		{
			JobNames_ = lst.ToArray();
		}

		public string[] JobNames { get => JobNames_; set => JobNames_ = value; }
	}
}
