/*
 * Copies the global CommandTimeout onto the command only when it is set and greater than zero;
 * otherwise the command keeps its existing timeout.
 */
using System.Data.Common;

namespace MelvoRa.Gemini.Serializer.Db.Extensions;

internal static class DbCommandExtensions
{
    public static void SetCommandTimeoutFromGlobalConfig(this DbCommand dbCommand)
    {
        if (GeminiGlobalSerializerDbOptions.CommandTimeout.HasValue)
        {
            if (GeminiGlobalSerializerDbOptions.CommandTimeout.Value > 0)
            {
                dbCommand.CommandTimeout = GeminiGlobalSerializerDbOptions.CommandTimeout.Value;
            }
        }
    }
}
