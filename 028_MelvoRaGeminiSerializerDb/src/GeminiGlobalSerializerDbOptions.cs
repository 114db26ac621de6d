using MelvoRa.Gemini;

// ReSharper disable once CheckNamespace
namespace MelvoRa.Gemini.Serializer.Db;

/// <summary>
/// Options for gemini global configurations
/// </summary>
public static class GeminiGlobalSerializerDbOptions
{
    /// <summary>
    /// Gets or sets the fallback CommandTimeout when running commands.
    /// </summary>
    public static int? CommandTimeout { get; set; }
}
