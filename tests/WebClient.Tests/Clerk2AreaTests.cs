/*
 * Tests clerk and trailer endpoints with one shared session of anna. Call sends GET when no body
 * is given and POST otherwise, and checks the expected status. The static constructor runs
 * BridgeheadDomain before the first test. Most tests check a validation message, or that a created
 * item shows up in a listing. The trailer attachment test instead resolves the service through
 * AccessAreaTests.Resolve and calls it directly.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.TrailerDocuments;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// Clerk policies, delegations, notification templates, tasks and images; trailer images, attachments and policies; signed in as anna (see AccessAreaTests).
    /// </summary>
    public class Clerk2AreaTests
    {
        /// <summary>
        /// Base64 image data used as Data in both image uploads; the image tests expect the server
        /// to report Height 1, Width 1 and ImageFormat 2 for it.
        /// </summary>
        private const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==";
        private static readonly string Token = AccessAreaTests.Token();

        /// <summary>
        /// The first 8 hex digits of a new Guid keep names from repeated runs apart.
        /// </summary>
        private static string Unique(string name) => name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// The method follows json: null means GET and anything else POST, so the PUT in the
        /// template test goes through AccessAreaTests.Send directly.
        /// </summary>
        private static string Call(string path, string json = null, HttpStatusCode status = HttpStatusCode.OK, string token = null) =>
            AreaTests.Body(AccessAreaTests.Send(json == null ? HttpMethod.Get : HttpMethod.Post, path, json, token ?? Token), status);

        /// <summary>
        /// The clerk database is the ToolDomain's ClerkConfiguration connection in the config data: here the tests' MariaDB database,
        /// which also names the statistics, user list and licensing databases (StatisticsAreaTests.BridgeheadDomain).
        /// </summary>
        static Clerk2AreaTests() => StatisticsAreaTests.BridgeheadDomain();

        [Fact]
        public void ClerkPolicies_RefuseAPolicyWithoutAffectedUsers() => Assert.Contains("Affected users/groups are missing",
            Call("api/tellavel/clerk/policy/absence/onetime", "{\"DisplayName\":\"" + Unique("clerk2-pol") + "\"}", HttpStatusCode.BadRequest));

        [Fact]
        public void Delegations_RefuseADelegationWithoutAbsenceRights() => Assert.Contains("Must delegate to create either one time or periodic absences",
            Call("api/tellavel/clerk/delegation", "{}", HttpStatusCode.BadRequest));

        [Fact]
        public void DelegationsEx_ServeTheDelegationsUnderTheNewPath() =>
            Assert.Contains("\"_SchemaName\":\"Delegation\"", Call("api/tellavel/delegation/clerk/to_others/my"));

        [Fact]
        public void SenderNotificationTemplates_ListACreatedTemplate()
        {
            string name = Unique("clerk2-snt");
            Call("api/tellavel/clerk/notification/sender", "{\"DisplayName\":\"" + name + "\",\"Subject\":\"Away\"}");
            Assert.Contains("\"DisplayName\":\"" + name + "\"", Call("api/tellavel/clerk/notification/sender"));
        }

        [Fact]
        public void DeputyNotificationTemplates_RefuseAnAttachmentWithoutAName() => Assert.Contains("Must set AttachmentName, if type is set to Attachment (0)",
            Call("api/tellavel/clerk/notification/deputy", "{\"DisplayName\":\"" + Unique("clerk2-dnt") + "\",\"Type\":0}", HttpStatusCode.PreconditionFailed));

        [Fact]
        public void DeputyNotificationTemplates_AreCreatedAsTemplatesWithTheSetTemplateRight() => Assert.Contains("\"IsTemplate\":true",
            Call("api/tellavel/clerk/notification/deputy", "{\"DisplayName\":\"" + Unique("clerk2-dnt") + "\",\"Type\":1,\"IsTemplate\":true}"));

        [Fact]
        public void DeputyNotificationTemplates_StoredTemplatesAreChangedWithTheSetTemplateRight()
        {
            // The item is created without IsTemplate; the loop below sets it on each PUT.
            var tpl = Newtonsoft.Json.Linq.JObject.Parse(Call("api/tellavel/clerk/notification/deputy", "{\"DisplayName\":\"" + Unique("clerk2-dnt") + "\",\"Type\":1}"));
            foreach (string name in new[] { Unique("clerk2-dnt"), Unique("clerk2-dnt") }) // the second changes a stored template
            {
                tpl["DisplayName"] = name;
                tpl["IsTemplate"] = true;
                // Each answer replaces tpl, so the next PUT sends the stored state and the same
                // ID.
                tpl = Newtonsoft.Json.Linq.JObject.Parse(AreaTests.Body(AccessAreaTests.Send(HttpMethod.Put, "api/tellavel/clerk/notification/deputy/" + tpl["ID"], tpl.ToString(), Token), HttpStatusCode.OK));
                Assert.Equal(name, (string)tpl["DisplayName"]);
            }
        }

        [Fact]
        public void ClerkTasks_CountTheTasksByState() => Assert.Contains("\"RunningTasks\":", Call("api/tellavel/clerk/task/count?filter=all"));

        [Fact]
        public void ClerkImages_MeasureAStoredPng()
        {
            string name = Unique("clerk2-img");
            Call("api/tellavel/clerk/image/ImageBinary", "{\"DisplayName\":\"" + name + "\",\"AttachmentName\":\"a.png\",\"Data\":\"" + Png + "\"}");
            // Assert.Matches takes a regex: .* allows other fields between the name and the
            // measures, while the fields after ImageFormat must appear in this order; Unique names
            // hold only letters, digits and hyphens, so they need no escaping.
            Assert.Matches("\"DisplayName\":\"" + name + "\".*\"ImageFormat\":2,\"UseDimensions\":false,\"Height\":1,\"Width\":1", Call("api/tellavel/clerk/image"));
        }

        [Fact]
        public void TrailerImages_ListACreatedImage()
        {
            string name = Unique("clerk2-timg");
            Call("api/tellavel/trailer/image/TrailerImage", "{\"DisplayName\":\"" + name + "\",\"AttachmentName\":\"a.png\",\"Data\":\"" + Png + "\"}");
            // Here ImageFormat must come directly before DisplayName in the trailer image listing.
            Assert.Matches("\"ImageFormat\":2,\"DisplayName\":\"" + name + "\"", Call("api/tellavel/trailer/image"));
        }

        [Fact]
        public void TrailerAttachments_ListThoseOfTheFilteredNameWithoutTemplates()
        {
            var attachments = AccessAreaTests.Resolve<ITrailerAttachmentService>();
            string name = Unique("clerk2-atta");
            // Two attachments whose names share only the "clerk2-atta-" prefix; async calls are
            // blocked on with Wait and Result.
            foreach (string displayName in new[] { name, Unique("clerk2-atta") })
                attachments.CreateAsync("TrailerAttaBinary", new TC.Poco.TrailerAtta { DisplayName = displayName, AttachmentName = "a.bin", DataBinary = new byte[] { 1 } }).Wait();
            var filter = new TrailerAttachmentFilter { DisplayName = name, ShowTemplates = false };
            // With the DisplayName filter and ShowTemplates false, the listing must hold exactly
            // the first name.
            Assert.Equal(new[] { name }, attachments.GetAllAsync(new PagedTrailerAttachmentRequest { Filter = filter }).Result.Entities.Select(a => a.DisplayName));
        }

        [Fact]
        public void TrailerPolicies_RefuseAPolicyWithoutFootersOrAttachments() => Assert.Contains("Must provide either 'Footers' OR 'Attachments'",
            Call("api/tellavel/trailer/policy", "{\"DisplayName\":\"" + Unique("clerk2-tp") + "\"}", HttpStatusCode.BadRequest));
    }
}
