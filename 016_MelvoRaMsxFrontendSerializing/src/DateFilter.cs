/*
 * Date range with optional Before and After bounds, both nullable.
 */
using System;

using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Serializing
{
	public class DateFilter
	{
		public Nullable<DateTime> Before { get; set; }

		public Nullable<DateTime> After { get; set; }
	}
}
