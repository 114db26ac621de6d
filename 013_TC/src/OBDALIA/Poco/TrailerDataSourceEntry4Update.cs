/*
 * Entry mapping whose export writes only Value, since UserIdentifier and Name are excluded here
 * and DataSourceKey by the base constructor.
 */
using TC;
namespace OBDALIA.Poco
{
    using TC.Poco;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using Newtonsoft.Json;





    public class TrailerDataSourceEntry4Update : TrailerDataSourceEntry
    {
        #region CONSTRUCTORS
        public TrailerDataSourceEntry4Update() : base()
        {
            UserIdentifier_Poco2Gemini_Ignore = true;
            Name_Poco2Gemini_Ignore = true;
        }


        #endregion

    }
}
