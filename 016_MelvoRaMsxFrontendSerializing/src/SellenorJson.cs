/*
 * Plain holders for frontend request data: lists of tenant or master configuration ids to apply,
 * and an active period with paging values for trailer task queries.
 */
using System.Collections.Generic;

using Newtonsoft.Json;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.json;
using ObjAccess;
using ObjAccess.Poco;

namespace MelvoRa.Msx.Frontend.Serializing
{
	////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// RequestTenantApplyMasterConfig
	//////
	public class RequestTntApplyMc
	{
		public List<long> TenantIds;
	}; // RequestTenantApplyMasterConfig

	////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// RequestTntApplyMcMulti
	//////
	public class RequestTntApplyMcMulti
	{
		public List<long> MasterConfigIds;
	}; // RequestTntApplyMcMulti

	/// <summary>
	/// TaskFilter - filter for trailer tasks
	//////
	public class TaskFilter
	{
		public string ActivePeriod { get; set; }
		/// <summary>
		/// Limit and Offset are nullable, so a missing value stays distinct from zero.
		/// </summary>
		public int?   Limit        { get; set; }
		public int?   Offset       { get; set; }
	}; // class TaskFilter
}; // namespace MelvoRa.Msx.Frontend.Serializing
