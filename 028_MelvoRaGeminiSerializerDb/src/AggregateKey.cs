// ReSharper disable once CheckNamespace
namespace MelvoRa.Gemini.Serializer.Db;

/// <summary>
/// Keys for aggregates
/// </summary>
internal static class AggregateKey
{
    /// <summary>
    /// Count aggregate key
    /// </summary>
    public static readonly string Count = "COUNT";
}
