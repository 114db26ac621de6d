/*
 * Creates list, template, fingerprint, trailer and data-GUI items under a single-tenant token and
 * checks that they can be read back or are refused. Unique gives each run fresh names, and Create
 * pulls the numeric ID out of a POST answer. CreateAndReadBack hands that ID to the
 * configuration-data route under a Config token, so a test proves the item was stored and not only
 * echoed.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using TokenType = ObjAccess.Root.TokenType;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// Lists, templates, images, clerk and trailer areas through the start's configuration (see AreaTests);
    /// the single-tenant configuration keeps its config data in the web client database.
    /// </summary>
    public class ListsAreaTests
    {
        /// <summary>
        /// Appends the first eight hex digits of a new GUID, so "lists-al" becomes, for example,
        /// "lists-al-3f9c01ab".
        /// </summary>
        private static string Unique(string name) => name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        private static string Single(string path, string json = null, HttpStatusCode status = HttpStatusCode.OK) =>
            AreaTests.SignedIn(path, json, TokenType.Single, status);

        /// <summary>
        /// Takes the digits between "ID": and ,"MasterID". An answer holding "ID":17,"MasterID"
        /// yields "17", and an answer without that pair yields an empty string.
        /// </summary>
        private static string Create(string path, string json) => Regex.Match(Single(path, json), "\"ID\":(\\d+),\"MasterID\"").Groups[1].Value;

        /// <summary>Creates by POST and reads the stored item of the given schema back from the configuration data.</summary>
        private static string CreateAndReadBack(string path, string json, string schema) =>
            JsonConvert.DeserializeObject<string>(AreaTests.SignedIn("api/tellavel/datagui/toolconfiguration/" + schema + "/" + Create(path, json), type: TokenType.Config));

        [Fact]
        public void AddressLists_ReadBackACreatedList()
        {
            string name = Unique("lists-al");
            Assert.Contains("\"DisplayName\":\"" + name + "\"", CreateAndReadBack("api/tellavel/addresslist", "{\"DisplayName\":\"" + name + "\"}", "AddressListNamed"));
        }

        [Fact]
        public void WordLists_ReadBackACreatedList()
        {
            string name = Unique("lists-wl");
            Assert.Contains("\"Patterns\":\"secret\"", CreateAndReadBack("api/tellavel/wordlist", "{\"DisplayName\":\"" + name + "\",\"Patterns\":\"secret\"}", "WordList"));
        }

        [Fact]
        public void FingerPrints_StoreAFingerPrintInACreatedCategory()
        {
            string category = Create("api/tellavel/fingerprint/category", "{\"DisplayName\":\"" + Unique("lists-fpc") + "\"}");
            // The created fingerprint's answer must hold a category reference with the ID that the
            // category route just returned.
            Assert.Contains("\"Categories_Ref\":[{\"ObjectID\":" + category,
                Single("api/tellavel/fingerprint", "{\"DisplayName\":\"" + Unique("lists-fp") + "\",\"Categories_Ref\":[{\"ObjectID\":" + category + "}]}"));
        }

        [Fact]
        public void NotificationTemplates_StoreACreatedTemplate()
        {
            string name = Unique("lists-ntpl");
            // Besides the subject, the answer must carry an identifier made of the template prefix
            // and a number assigned on creation.
            Assert.Matches("\"Subject\":\"Blocked\".*\"GeminiID\":\"TC-NotificationTPL-\\d+\"", Single("api/tellavel/notificationtpl", "{\"DisplayName\":\"" + name + "\",\"Subject\":\"Blocked\"}"));
        }

        [Fact]
        public void TrailerDocuments_ReadBackACreatedDocument()
        {
            string name = Unique("lists-doc");
            Assert.Contains("\"BodyText\":\"Regards\"", CreateAndReadBack("api/tellavel/trailer/document", "{\"DisplayName\":\"" + name + "\",\"BodyText\":\"Regards\"}", "TrailerDocument"));
        }

        [Fact]
        public void TrailerImageCategories_ReadBackACreatedCategory()
        {
            string name = Unique("lists-cat");
            Assert.Contains("\"DisplayName\":\"" + name + "\"", CreateAndReadBack("api/tellavel/trailer/category/image", "{\"DisplayName\":\"" + name + "\"}", "TrailerImageCategory"));
        }

        /// <summary>
        /// The single-tenant token's user has no mail address, so the preview route answers
        /// BadRequest with this message.
        /// </summary>
        [Fact]
        public void TrailerPreview_RefusesAUserWithoutAnAddress() => Assert.Contains("User admin@example.local cannot preview trailers, because he has no email address.",
            Single("api/tellavel/trailerpreview", "{\"Recipient\":\"bert@example.org\",\"Subject\":\"Hi\",\"TextData\":\"Hello\"}", HttpStatusCode.BadRequest));

        [Fact]
        public void DataGui_ListsACreatedToolConfigurationEntity()
        {
            string name = Unique("lists-db");
            // The body is a JSON string whose text is the entity's JSON, so it is escaped once for
            // C# and once more for JSON.
            AreaTests.SignedIn("api/tellavel/datagui/toolconfiguration/DBConnection", "\"{\\\"DisplayName\\\":\\\"" + name + "\\\"}\"", TokenType.Config);
            // Reading the same schema without an ID lists its entities, and the one just posted
            // must be among them.
            Assert.Contains(name, AreaTests.SignedIn("api/tellavel/datagui/toolconfiguration/DBConnection", type: TokenType.Config));
        }
    }
}
