/*
 * Checks that an OBDALIA Timezone poco copies values from a TC entity and writes them back to a
 * new entity. It also checks that a DependencyManager adds a GlobalRule to a temporary load
 * request as a tree of containments, each naming its relation and the class it contains. Both
 * classes work in memory contexts.
 */
using Xunit;

namespace TC.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection run one after another, which keeps this class from
    /// overlapping with the other class in "Gemini schemas".
    /// </summary>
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

            // Only DisplayName is changed on the poco, so IsDaylightSaving reaching the new entity
            // shows that unchanged fields are exported too.
            poco.DisplayName = "Paris";
            var copy = TC.Poco.Services.CreateEntity<TC.Timezone>(ctx);
            poco.ExportToGeminiObject(copy);
            Assert.Equal("Paris", copy.DisplayName);
            Assert.True(copy.IsDaylightSaving);
        }

        [Fact]
        public void DependencyRequestNamesTheContainedClassOfEachContainment()
        {
            var ctx = TC.Poco.Services.CreateMemoryContext();
            var request = MelvoRa.Gemini.Contexts.CreateTemporaryInstance<TC.DepLoadRequest>(ctx);
            var dependencies = new MelvoRa.Msx.Config.BusinessLogic.DependencyManager(
                new MelvoRa.Msx.Config.BusinessLogic.DependencyManagerOptions { MaxConditionsNesting = 3 });

            dependencies.ForSchema<TC.GlobalRule>().AddToRequest(ctx, request);

            // Assert.Single fails unless there is exactly one element and returns it, so each step
            // checks one level of the tree: GlobalRule, then its Condition as CndLogical, then
            // Conditions as ConditionBase.
            var rule = Assert.Single(request.GlobalDependencies);
            Assert.Equal("GlobalRule", rule.SchemaClassName);
            var condition = Assert.Single(rule.ObjectsToProcess);
            Assert.Equal("Condition", condition.SchemaRelationName);
            Assert.Equal("CndLogical", condition.SchemaClassName);
            var children = Assert.Single(condition.ObjectsToProcess);
            Assert.Equal("Conditions", children.SchemaRelationName);
            Assert.Equal("ConditionBase", children.SchemaClassName);
        }
    }
}
