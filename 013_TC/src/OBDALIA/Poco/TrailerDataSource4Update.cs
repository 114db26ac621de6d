/*
 * Data source mapping whose export never writes UniqueId and skips the nested Database and
 * Documents entirely.
 */
using TC;
namespace OBDALIA.Poco
{
    using TC.Poco;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using Newtonsoft.Json;





    public class TrailerDataSource4Update : TrailerDataSource
    {
        #region CONSTRUCTORS
        public TrailerDataSource4Update() : base()
        {
            UniqueId_Poco2Gemini_Ignore = true;
            this.ExportReferenceHandling.Clear();
        }


        #endregion

    }
}
