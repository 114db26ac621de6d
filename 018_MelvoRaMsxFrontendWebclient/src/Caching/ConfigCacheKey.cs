/*
 * Builds a string cache key from a required config id plus an optional postfix; a null, empty or
 * whitespace id throws ArgumentException.
 */
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Caching
{
    /// <summary>
    /// Cache key for a certain config.
    /// </summary>
    public class ConfigCacheKey
    {
        public ConfigCacheKey(string configId, string postfix = null)
        {
            if (string.IsNullOrWhiteSpace(configId))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(configId));
            }

            // A null postfix adds nothing, so id "A" gives "A", and with postfix "_x" gives "A_x".
            Value = configId + (postfix ?? string.Empty);
        }

        public string Value { get; private set; }

        public override string ToString()
        {
            return Value;
        }
    }
}
