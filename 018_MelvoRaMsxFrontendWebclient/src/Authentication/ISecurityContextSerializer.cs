/*
 * Persists a security context. Load and Reset both take an IDataTransferOnReset, Load returns the
 * SellenorDBContext, and Save writes one back.
 */
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public interface ISecurityContextSerializer
    {
        bool Exists();
        bool NoIdOnObjectAccess();
        void Reset(IDataTransferOnReset dataTransferOnReset);
        SellenorDBContext Load(IDataTransferOnReset dataTransferOnReset);
        void Save(SellenorDBContext ctx);
        void Cleanup();
        void PrepareSelector(SellenorDBSelector sel);
    }
}
