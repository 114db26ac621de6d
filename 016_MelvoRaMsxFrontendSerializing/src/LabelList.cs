/*
 * Copies a list of label strings into an array serialized under Labels; a null list throws.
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
	public class LabelList
	{
		[DataMember(Name = "Labels")]
		private string[] Labels_;

		public LabelList(List<string> lst)
		{
			Labels_ = lst.ToArray();
		}
	}
}
