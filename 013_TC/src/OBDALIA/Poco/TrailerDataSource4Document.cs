/*
 * Builds a reduced data source view that carries only DisplayName and AllowedNames from the
 * entity, with no metadata, nested members or export writing. FillManually prefixes each allowed
 * name with a string that SetPrefix has stored as a tag on the entity.
 */
using TC;
namespace OBDALIA.Poco
{
    using TC.Poco;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using Newtonsoft.Json;
    using System.Linq;




    public class TrailerDataSource4Document : TrailerDataSource
    {
        #region CONSTRUCTORS
        public TrailerDataSource4Document() : base()
        {
            this.ShowMetaData = false;
            this.ImportReferenceHandling.Clear();
            this.ExportReferenceHandling.Clear();

            DeactivateAllGemini2Poco();
            DisplayName_Gemini2Poco_Ignore = false;
            AllowedNames_Gemini2Poco_Ignore = false;

            DeactivateAllPoco2Gemini();
        }
        #endregion

        const string TAGNAME_PREFIX = "TrailerDataSource4Document:Prefix";
        /// <summary>
        /// The prefix is kept on the entity itself, so it has to be set before a poco is filled
        /// from that entity.
        /// </summary>
        public static void SetPrefix(TC.TrailerDataSource ds, string prefix)
        {
            ds.SetTag(TAGNAME_PREFIX, prefix);
        }

        static string GetPrefix(TC.TrailerDataSource ds)
        {
            return (string)ds.GetTag(TAGNAME_PREFIX);
        }

        protected override void FillManually(SellenorDBEntity e, bool noid)
        {
            base.FillManually(e, noid);
            TC.TrailerDataSource entity = (TC.TrailerDataSource)e;

            string prefix = GetPrefix(entity);
            // For example, the prefix "ro_" turns ["a","b"] into ["ro_a","ro_b"].
            AllowedNames = AllowedNames.Select(name => prefix + name).ToList();
        }
    }
}
