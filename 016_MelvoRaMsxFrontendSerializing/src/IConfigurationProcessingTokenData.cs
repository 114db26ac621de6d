/*
 * Implementers expose one read-only string token and nothing else.
 */
namespace MelvoRa.Msx.Frontend.Serializing
{
    public interface IConfigurationProcessingTokenData
    {
        string Token { get; }
    }
}
