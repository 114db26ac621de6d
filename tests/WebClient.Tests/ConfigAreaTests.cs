using System.Net;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// One call per configuration area through the start's configuration (see AreaTests).
    /// </summary>
    public class ConfigAreaTests
    {
        [Fact]
        public void Jobs_GiveAConditionTemplateOfTheNamedSchema() => Assert.Contains("\"_SchemaName\":\"CndSubject\"", AreaTests.SignedIn("api/tellavel/job/condition/template/cndsubject"));

        [Fact]
        public void GlobalRules_RefuseAGlobalRuleConditionInsideAGlobalRule() => Assert.Contains("Condition schema 'CndGlobalRule' was not found",
            AreaTests.SignedIn("api/tellavel/globalrules/condition/template/CndGlobalRule", status: HttpStatusCode.NotFound));

        [Fact]
        public void VirusScanners_RefuseToCreateAnEngineThatIsNoVirusScanner() => Assert.Contains("No allowed to create object of schema 'EPPdfCrypt2'",
            AreaTests.SignedIn("api/tellavel/virusscanner?schemaname=EPPdfCrypt2", "{\"DisplayName\":\"x\"}", status: HttpStatusCode.Forbidden));

        [Fact]
        public void CryptEngines_GiveAPgpTemplateWithEmptyFingerprintLists() => Assert.Contains("\"CertKeySlama\":{\"FingerprintsNeg\":[],\"FingerprintsPos\":[]", AreaTests.SignedIn("api/tellavel/cryptengines/template/pgp"));

        [Fact]
        public void CryptChannelMaps_GiveATemplate() => Assert.Contains("\"_SchemaName\":\"CryptChannelMap\"", AreaTests.SignedIn("api/tellavel/globalcryptchannelmaps/template"));

        [Fact]
        public void PdfCryptEngines_GiveATemplateForThePdfCryptLibrary() => Assert.Contains("\"PathFilename\":\"tk_pdfcrypt2.dll\"", AreaTests.SignedIn("api/tellavel/pdfcrypt/engines/template"));

        [Fact]
        public void PdfCryptImagesAndTemplates_GiveTemplatesAndRefuseAnUnknownSchema()
        {
            Assert.Contains("\"_SchemaName\":\"PdfCrypt2Image\"", AreaTests.SignedIn("api/tellavel/pdfcrypt/images/template"));
            Assert.Contains("\"_SchemaName\":\"PdfCrypt2TplHeader\"", AreaTests.SignedIn("api/tellavel/pdfcrypt/templates/template/PdfCrypt2TplHeader"));
            Assert.Contains("Schema PdfNope was not found", AreaTests.SignedIn("api/tellavel/pdfcrypt/templates/template/PdfNope", status: HttpStatusCode.NotFound));
        }

        [Fact]
        public void DbConnections_RefuseAConnectionThatDoesNotOpen() => Assert.Contains("Database connection is invalid: [Test connection] Could not open connection",
            AreaTests.SignedIn("api/tellavel/dbconnection/test", "{\"DisplayName\":\"pg\",\"DBType\":3,\"ADOString\":\"Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=5432;Database=config_area_missing;Uid=postgres\"}", status: HttpStatusCode.BadRequest));
    }
}
