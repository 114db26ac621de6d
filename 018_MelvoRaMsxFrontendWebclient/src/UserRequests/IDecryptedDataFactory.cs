/*
 * Declares a factory contract that builds DecryptedData from a request base URI and a string.
 */
using MelvoRa.Msx.Frontend.Webclient.Authentication;

namespace MelvoRa.Msx.Frontend.Webclient.UserRequests
{
    public interface IDecryptedDataFactory
    {
        DecryptedData Create(string requestBaseUri, string str);
    }
}
