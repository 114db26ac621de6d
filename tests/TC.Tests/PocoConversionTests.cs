/*
 * Copies a timezone entity into its POCO with Fill, changes the name, and writes it back into a
 * second entity with ExportToGeminiObject. The changed name and the untouched daylight-saving flag
 * must both arrive.
 */
using Xunit;

namespace TC.Tests
{
    [Collection("Gemini schemas")]
    public class PocoConversionTests
    {
        [Fact]
        public void PocoCarriesEntityValuesBothWays()
        {
            var ctx = TC.Poco.Services.CreateMemoryContext();
            var entity = TC.Poco.Services.CreateEntity<TC.Timezone>(ctx);
            entity.DisplayName = "Berlin";
            entity.IsDaylightSaving = true;

            var poco = new OBDALIA.Poco.Timezone();
            poco.Fill(entity, true);
            Assert.Equal("Berlin", poco.DisplayName);
            Assert.True(poco.IsDaylightSaving);

            poco.DisplayName = "Paris";
            // A new entity whose values can only come from the POCO.
            var copy = TC.Poco.Services.CreateEntity<TC.Timezone>(ctx);
            poco.ExportToGeminiObject(copy);
            Assert.Equal("Paris", copy.DisplayName);
            Assert.True(copy.IsDaylightSaving);
        }
    }
}
