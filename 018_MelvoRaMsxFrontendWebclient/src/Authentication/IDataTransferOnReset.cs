using MelvoRa.Gemini;
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// Transfer resolved data from old Security context to new database
    /// - e.g. when using XML file format or when migration to new database format
    /// </summary>
    public interface IDataTransferOnReset
    {
        /// <summary>
        /// The isXml flag selects how the source data is read.
        /// </summary>
        void ReadFromSource(SellenorDBContext ctx, bool isXml);
        /// <summary>
        /// Only required when transfering from Database1 (pre version 26) as ID's will change
        /// </summary>
        /// <param name="secctx"></param>
        void ReadFromSource(ObjAccess.SecurityContext secctx, bool isXml);
        /// <summary>
        /// Writes the data read earlier, so a ReadFromSource call has to come first.
        /// </summary>
        void WriteToTarget(SellenorDBContext ctx);
    }
}
