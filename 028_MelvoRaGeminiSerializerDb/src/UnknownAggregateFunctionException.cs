/*
 * Thrown by the SQL Server aggregate interpreter when no template matches; the message includes
 * the name.
 */
using MelvoRa.Gemini;

namespace MelvoRa.Gemini.Serializer.Db;

public class UnknownAggregateFunctionException : GeminiException
{
    public UnknownAggregateFunctionException(string aggregateFunctionName) : base(
        $"Unknown aggregate function: {aggregateFunctionName}")
    {

    }
}
