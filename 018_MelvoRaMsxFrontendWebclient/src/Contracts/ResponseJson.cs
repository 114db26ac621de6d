/*
 * Empty abstract base from which JSON response types such as ResponseError derive.
 */
using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Webclient.Contracts
{
    public abstract class ResponseJson
    {
    }
}
