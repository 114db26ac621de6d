/*
 * Declares two optional override values, each left out of Newtonsoft JSON output when null.
 */
namespace TC
{
    using Newtonsoft.Json;
    using System;

    public interface IOverridable
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        bool? OverrideEnabled { get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        DateTime? LastModDateOverride { get; }
    }
}
