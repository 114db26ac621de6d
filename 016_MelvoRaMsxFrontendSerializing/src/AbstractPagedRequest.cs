/*
 * Base for paged, sorted requests: by default it skips nothing, takes up to Int32.MaxValue items,
 * has no sort column and sorts ascending.
 */
using System;

using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Serializing
{
	public abstract class AbstractPagedRequest
	{
		public int Skip { get; set; }

		public int Limit { get; set; } = Int32.MaxValue;

		public string SortColumn { get; set; } = String.Empty;

		public bool SortAscending { get; set; } = true;

		protected AbstractPagedRequest()
		{

		}
	}
}
