/// <summary>
/// Exposes two fixed version strings as internal constants, one per named tool.
/// </summary>
internal class MelvoRaMsxRemotingClient_ProcessedByFody
{
    internal const string FodyVersion = "6.9.2.0";

    internal const string MethodTimer = "3.2.3.0";
}
