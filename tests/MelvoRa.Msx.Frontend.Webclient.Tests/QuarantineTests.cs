/*
 * Tests how quarantine items are selected, how action processors are layered, and what a delete
 * changelog entry holds. Selector calls the internal ItemSelector factory through reflection, and
 * Matching runs the result over eight items (locations "a" and "b", directions 0 to 3), encoding
 * each match as one number. The Any proxy serves as service provider for ActionProcessorsFactory,
 * and Parent reads the non-public Parent property to step inward one wrapper at a time.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;
using Newtonsoft.Json.Linq;
using Xunit;

public class QuarantineTests
{
    // Builds the schema handles (as opening a TC database does) before any filter or item uses them.
    static QuarantineTests() => _ = TC.QuarantineViewAdmin.ClassSchema;

    // ItemSelector is internal; its public factory is what DatabaseQuarantineView.GetFilteredItems calls.
    private static SellenorDBSelector Selector(string location, string maxCount, string offset, DirectionOption direction) =>
        (SellenorDBSelector)typeof(ClientFilter).Assembly.GetType("MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence.ItemSelector")
            .GetMethod("CreateForQuarantineView")
            .Invoke(null, new object[] { new string[0], new string[0], ClientFilter.Create(null, location, null, maxCount, offset, direction) });

    /// <summary>
    /// Location "a" gives its direction and "b" gives 10 plus its direction, so location "b" with
    /// direction 3 becomes 13; results come in order "a" 0 to 3, then "b" 0 to 3.
    /// </summary>
    private static long[] Matching(SellenorDBSelector selector) =>
        new[] { "a", "b" }.SelectMany(l => new long[] { 0, 1, 2, 3 }.Select(d => new TC.QuarantineViewAdmin { LocationKey = l, Direction = d }))
            .Where(selector.Match).Select(i => i.LocationKey == "a" ? i.Direction : 10 + i.Direction).ToArray();

    [Fact]
    public void OffsetAndMaxCountReachTheSelectorWithTheLimitClampedTo0To10000()
    {
        // The count and offset arrive as strings, "25" and "50", and are parsed into the selector.
        var selector = Selector("*", "25", "50", DirectionOption.All);
        Assert.Equal(50, selector.Offset);
        Assert.Equal(25, selector.Limit);
        // A negative count becomes a limit of 0, and an offset of null is accepted.
        Assert.Equal(0, Selector("*", "-5", null, DirectionOption.All).Limit);
        // A count above 10000 is cut to 10000.
        Assert.Equal(10000, Selector("*", "20000", null, DirectionOption.All).Limit);
    }

    [Fact]
    public void OutboxKeepsDirections2And3AndStarAddsNoLocationCondition()
    {
        // With "*" both locations pass, and Outbox keeps directions 2 and 3 of each: 2, 3, 12, 13.
        Assert.Equal(new long[] { 2, 3, 12, 13 }, Matching(Selector("*", null, null, DirectionOption.Outbox)));
        // A named location keeps only items from "a".
        Assert.Equal(new long[] { 2, 3 }, Matching(Selector("a", null, null, DirectionOption.Outbox)));
    }

    /// <summary>
    /// Two cases: multi-tenant and writable, and single-tenant and read-only.
    /// </summary>
    [Theory, InlineData(true, false), InlineData(false, true)]
    public void FactoryPicksTheTenantProcessorWrapsItAndPutsReadOnlyOutermost(bool multiTenant, bool readOnly)
    {
        var config = new WebClientConfiguration { MultiTenant = multiTenant, ReadOnly = readOnly, RoleConfiguration = new RoleConfiguration() };
        // Every service the factory asks for is another Any proxy, and any member returning
        // WebClientConfiguration yields config.
        var processor = new ActionProcessorsFactory((IServiceProvider)new Any(typeof(IServiceProvider), config).GetTransparentProxy())
            .CreateActionProcessor("user", true);
        if (readOnly)
        {
            // The read-only wrapper must be the outermost layer; Parent then steps inside it.
            Assert.IsType<ReadOnlyActionProcessor>(processor);
            processor = Parent(processor);
        }

        Assert.IsType<DatabaseOptionalActionProcessor>(processor);
        // The database-optional layer wraps the remoting processor that matches the tenant mode.
        Assert.IsType(multiTenant ? typeof(MultiTenantRemotingActionProcessor) : typeof(SingleTenantRemotingActionProcessor), Parent(processor));
    }

    [Fact]
    public void DeleteEntryCarriesDeleteActionAdminGeminiIdAndAJsonCopyOfItemAndDirection()
    {
        var item = new TC.QuarantineViewAdmin { LocationKey = "17", Subject = "before" };
        // The entry is created while the subject is still "before".
        var entry = new DeleteQuarantineChangeLogEntry(new DeleteQuarantineChangeLogData(item, DirectionOption.Outbox), QuarantineType.AdminQuarantine);
        item.Subject = "after";
        var json = JObject.Parse(entry.AsString(null, false));
        Assert.Equal((long)ObjAccess.Root.ChangeType.Delete, entry.Action);
        // The id joins "Quarantine-Admin-" with the item's location key, 17.
        Assert.Equal("Quarantine-Admin-17", entry.GeminiID);
        // The JSON still holds "before" after the item changed, so later changes to the item do
        // not reach the entry.
        Assert.Equal("before", (string)json["Item"]["Subject"]);
        Assert.Equal((int)DirectionOption.Outbox, (int)json["Direction"]);
    }

    /// <summary>
    /// The property is looked up on ActionProcessorDelegate as a non-public instance member.
    /// </summary>
    private static IActionProcessor Parent(IActionProcessor processor) =>
        (IActionProcessor)typeof(ActionProcessorDelegate).GetProperty("Parent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(processor);

    /// <summary>Any service interface: hands out the configuration where asked, a further Any for a service type, else null.</summary>
    private sealed class Any : RealProxy
    {
        private readonly WebClientConfiguration _config;
        public Any(Type type, WebClientConfiguration config) : base(type) => _config = config;

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var returnType = ((MethodInfo)call.MethodBase).ReturnType;
            // Any call whose single argument is a Type, such as GetService, gets a new Any for
            // that type; every other call returns null.
            object result = returnType == typeof(WebClientConfiguration) ? _config
                : call.ArgCount == 1 && call.Args[0] is Type t ? new Any(t, _config).GetTransparentProxy() : null;
            // No out arguments are returned, so out parameters on these services are never set.
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
