/*
 * Abstract base for single-column collectors: it holds the domain, the schema, the column to
 * collect and an identifier column. It also holds user identifiers, which
 * JobTypesQuarantineCollector writes into its log.
 */
#region Usings

using System.Collections.Generic;
using MelvoRa.Gemini;

#endregion

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence.Collectors;

public abstract class QuarantineCollector : SellenorDBIteratorSimple
{
	#region constructors

	protected QuarantineCollector(string domain)
	{
		this.Domain = domain;
	}

	#endregion

	#region properties

	public string Domain { get; }
	public SellenorRFLSchema Schema { get; set; }
	public SellenorRFLSchemaElement ColumnToCollect { get; set; }

	public SellenorRFLSchemaElement IdentifierColumn { get; set; }

	public IEnumerable<string> UserIdentifiers { get; set; }

	/// <summary>
	/// Built anew on every read; the single element is null while ColumnToCollect is unset.
	/// </summary>
	public List<SellenorRFLSchemaElement> Columns => new List<SellenorRFLSchemaElement> { this.ColumnToCollect };

	public abstract int Count { get; }

	#endregion
}
