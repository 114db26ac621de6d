/*
 * Sends an error code and a description, with the code given as an HttpStatusCode, an integer, or
 * an integer plus a domain.
 */
using System.Net;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines
{
    public interface IResponseStatusHelper
    {
        void SendErrorCode(HttpStatusCode code, string description);

        void SendErrorCode(int code, string description);

        void SendErrorCode(int code, string domain, string description);
    }
}
