using System.Collections.Generic;
using System.Linq;

// ReSharper disable once CheckNamespace
namespace MelvoRa.Gemini.Serializer.Db;

/// <summary>
/// Aggregate template for counting elements
/// </summary>
internal class CountAggregateTemplate : AggregateTemplate
{
    /// <summary>
    /// Initializes a new instance of the CountAggregateTemplate class
    /// </summary>
    public CountAggregateTemplate() : base(AggregateKey.Count, "COUNT({0})")
    {
    }

    /// <inheritdoc />
    public override string FillOut(IEnumerable<object> targets, string alias)
    {
        // Only {0} is used, so targets after the first are ignored, and an empty target list makes
        // string.Format throw FormatException. A null, empty or whitespace alias adds nothing.
        // Example: targets ["id"], alias "n" gives "COUNT(id) AS n".
        return
            string.Format(Template, targets.ToArray()) +
            (string.IsNullOrWhiteSpace(alias) ? string.Empty : " AS " + alias);
    }
}
