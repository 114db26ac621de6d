/*
 * Initializes a new database context from a data transfer object and a fixedIds flag.
 */
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public interface INewContextProvider
    {
        void InitializeNewContext(IDataTransferOnReset dataTransferOnReset, SellenorDBContext context, bool fixedIds);
    }
}
