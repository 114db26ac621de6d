/*
 * Maps an aggregate function name to SQL by finding the template whose Key matches it
 * case-insensitively and filling that template with the fields and alias. No match, or a null
 * result from FillOut, throws UnknownAggregateFunctionException. Only a count template is
 * registered.
 */
using MelvoRa.Gemini.Serializer.Db;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.SQLServer;

internal class AggregateInterpreterSqlServer : IAggregateInterpreter
{
    private static readonly IEnumerable<AggregateTemplate> AggregateTemplates =
        new List<AggregateTemplate>() { new CountAggregateTemplate(), };

    public string Interpret(string aggregateFunctionName, IEnumerable<object> fields, string alias = null)
    {
        var template = AggregateTemplates
                           .FirstOrDefault(at => String.Equals(at.Key, aggregateFunctionName, StringComparison.InvariantCultureIgnoreCase))
                           ?.FillOut(fields, alias)
                       ?? throw new UnknownAggregateFunctionException(aggregateFunctionName);
        return template;
    }
}
