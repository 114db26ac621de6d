/*
 * Serializes a role to XML and deserializes it in the same context. The name and the ReadOnly flag
 * must come back unchanged.
 */
using MelvoRa.Gemini.Serializer.xml;
using ObjAccess;
using Xunit;

namespace TC.Tests
{
    [Collection("Gemini schemas")]
    public class XmlSerializerRoundTripTests
    {
        [Fact]
        public void EntitySurvivesSerializeAndDeserialize()
        {
            var ctx = MelvoRa.Gemini.ObjectAccess.Services.CreateMemoryContext();
            var role = MelvoRa.Gemini.ObjectAccess.Services.CreateEntity<Role>(ctx);
            // The name contains <, & and >, so XML escaping must survive the round trip.
            role.DisplayName = "Admins <&>";
            role.ReadOnly = true;

            var xml = SellenorDBSerializerXML.SerializeSingleObject(role, new SellenorDBSerializerXML.Options());
            // The context's schema set is what lets the XML be turned back into a Role.
            var copy = (Role)SellenorDBDatabaseXML.DeserializeSingleObject(ctx.SchemaSet, xml, new SellenorDBDatabaseXML.DeserializationOptions());

            Assert.Equal("Admins <&>", copy.DisplayName);
            Assert.True(copy.ReadOnly);
        }
    }
}
