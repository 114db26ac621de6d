/*
 * Contract for turning an aggregate function, its fields and an optional alias into SQL text.
 */
using System.Collections.Generic;

namespace MelvoRa.Gemini.Serializer.Db
{
    interface IAggregateInterpreter
    {
        string Interpret(string aggregateFunctionName, IEnumerable<object> fields, string alias = null);
    }
}
