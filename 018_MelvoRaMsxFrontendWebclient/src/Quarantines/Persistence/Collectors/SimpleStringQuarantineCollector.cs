/*
 * Collects the first column of each row as a string. Null, empty and whitespace-only values are
 * skipped, and every row returns true.
 */
#region Usings

using System.Collections.Generic;
using System.Linq;

#endregion

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence.Collectors;

public class SimpleStringQuarantineCollector : QuarantineCollector
{
	#region properties

	public List<string> Values { get; } = new List<string>();

	public override int Count => this.Values.Count;

	#endregion

	#region constructors

	public SimpleStringQuarantineCollector(string domain) : base(domain)
	{
	}

	#endregion

	#region interface implementations

	public override bool ProcessRow(IEnumerable<object> row)
	{
		var enumerable = (row as object[]) ?? row.ToArray();
		// The cast throws if the column holds a non-string; a null passes the cast and is dropped
		// by the check below.
		var value = (string)enumerable.First();

		if (string.IsNullOrWhiteSpace(value))
		{
			return true;
		}

		this.Values.Add(value);
		return true;
	}

	#endregion
}
