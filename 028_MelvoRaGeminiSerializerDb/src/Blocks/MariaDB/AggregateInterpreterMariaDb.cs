/*
 * Turns an aggregate function name, a field list and an optional alias into a SQL expression. It
 * finds a template whose Key matches the name, ignoring case, and lets that template fill itself
 * out.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace MelvoRa.Gemini.Serializer.Db.Blocks.MariaDB;

/// <inheritdoc />
internal class AggregateInterpreterMariaDb : IAggregateInterpreter
{
    /// <inheritdoc />
    public string Interpret(string aggregateFunctionName, IEnumerable<object> fields, string alias = null)
    {
        string aggregateExpression = AggregateTemplates.FirstOrDefault(at => string.Equals(at.Key, aggregateFunctionName, StringComparison.InvariantCultureIgnoreCase))
            ?.FillOut(fields, alias);

        // A name that matches no template ends in UnknownAggregateFunctionException instead of a
        // null result. So does a template whose FillOut yields null.
        return aggregateExpression ?? throw new UnknownAggregateFunctionException(aggregateFunctionName);
    }

    /// <summary>
    /// Holds only the count template, so every other name throws.
    /// </summary>
    private static readonly IEnumerable<AggregateTemplate> AggregateTemplates = new List<AggregateTemplate>
                                                                                {
                                                                                    new CountAggregateTemplate()
                                                                                };
}
