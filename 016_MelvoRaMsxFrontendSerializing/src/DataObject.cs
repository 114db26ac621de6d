/*
 * Wraps one string payload; Data reads and writes the private field, which starts as null.
 */
using MelvoRa.Cymerel.Util;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MelvoRa.Msx.Frontend.Serializing
{
	public class DataObject
	{
		[DataMember(Name = "Data")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string Data_;

		public DataObject()
		{
			this.Data_ = null;
		}

		public string Data
		{
			get
			{
				return Data_;
			}
			set
			{
				Data_ = value;
			}
		}
	}
}
