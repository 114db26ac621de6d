/*
 * Looks up an aggregate function name, ignoring case, in a fixed template list that holds only a
 * count template. It returns the SQL that the matching template fills out from the fields and the
 * optional alias.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.PostgreSQL
{
   internal class AggregateInterpreterPostgreSql : IAggregateInterpreter
   {
      private static readonly IEnumerable<AggregateTemplate> AggregateTemplates = new List<AggregateTemplate>
      {
         new CountAggregateTemplate(),
      };
      
      public string Interpret(string aggregateFunctionName, IEnumerable<object> fields, string alias = null)
      {
         var result =
            AggregateTemplates.FirstOrDefault(at=>string.Equals(at.Key, aggregateFunctionName,StringComparison.InvariantCultureIgnoreCase))
               ?.FillOut(fields,alias);

         // Thrown both for an unknown name and for a template that returns null.
         if (result is null)
            throw new UnknownAggregateFunctionException(aggregateFunctionName);

         return result;
      }
   }
}
