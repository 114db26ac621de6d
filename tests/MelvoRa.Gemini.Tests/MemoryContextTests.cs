/*
 * Checks that an in-memory context assigns ids on update and answers a filtered load.
 */
using MelvoRa.Gemini;
using Xunit;

public class MemoryContextTests
{
    /// <summary>
    /// A minimal entity with one long field; its schema is linked to the base class schema before
    /// Age is added.
    /// </summary>
    public class Item : SellenorDBEntity
    {
        static readonly SellenorRFLSchema S = SellenorRFLSchema.Create(() => new Item(), "itm", "Item", "urn:itm", "Item", "T");
        public static readonly SellenorRFLSchemaElement AgeSE;
        static Item() { S.Parent = GetRFLClassSchema(false); AgeSE = S.AddSchemaElement(typeof(long), "Age", 0); }
        long _age;
        public long Age { get => _age; set { SetChanged(AgeSE, _age, value); _age = value; } }
        public override SellenorRFLSchema Schema => S;
    }

    [Fact]
    public void UpdatedEntitiesGetIdsAndAreLoadedByFilter()
    {
        var ctx = SellenorDBDatabase.CreateMemoryContext();
        for (int i = 1; i <= 3; i++)
        {
            var e = Contexts.CreateInstance<Item>(ctx);
            e.Age = 10 * i;
            ctx.UpdateEntity(e);
        }

        var sel = new SellenorDBSelector(true);
        sel.AddNode(SellenorDBFilter.F(Item.AgeSE, 20L, SellenorDBFilter.Compare.GE));
        var found = ctx.LoadEntities<Item>(sel);
        // Ages are 10, 20 and 30 and ids follow insertion from 1, so Age >= 20 selects ids 2 and 3
        // in that order.
        Assert.Equal(new long[] { 2, 3 }, new[] { found[0].ID, found[1].ID });
    }
}
