/*
 * Row collector that reads the first column of each row as an integer job type. Valid values are
 * kept as JobType entries named after the matching enum member. Invalid values are logged at debug
 * level and skipped.
 */
#region Usings

using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;
using Microsoft.Extensions.Logging;
using Root = TC.Root;

#endregion

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence.Collectors;

public class JobTypesQuarantineCollector : QuarantineCollector
{
	#region fields

	private readonly ILogger _logger;

	#endregion

	#region constructors

	public JobTypesQuarantineCollector(ILogger logger, string domain) : base(domain)
	{
		_logger = logger;
	}

	#endregion

	#region properties

	public List<Serializing.JobType> Values { get; } = new List<Serializing.JobType>();

	public override int Count => this.Values.Count;

	#endregion

	#region interface implementations

	public override bool ProcessRow(IEnumerable<object> row)
	{
		var enumerable = row as object[] ?? row.ToArray();

		// The first column is unboxed to int, which throws if it holds another type. An invalid
		// value returns true so the iteration continues.
		if (!Root.ValidateJobTypes((int)enumerable.First()))
		{
			//this is not severe and will not stop the processing
			this._logger.LogDebug("Invalid job type found for user {@UserIdentifiers}: {JobTypeValue}",
				this.UserIdentifiers.ToList(), (long)(int)enumerable.First());
			return true;
		}

		// Enum.GetName yields the member name for the value, or null when no member has that
		// value.
		var domainname = System.Enum.GetName(typeof(Root.JobTypes), (Root.JobTypes)(int)enumerable.First());
		this.Values.Add(new Serializing.JobType(domainname, (int)enumerable.First()));

		return true;
	}

	#endregion

}
