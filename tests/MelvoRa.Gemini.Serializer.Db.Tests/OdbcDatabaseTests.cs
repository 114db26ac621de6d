/*
 * Checks the ODBC database layer against MariaDB and PostgreSQL: rows written through a context
 * are read back, longs beyond the 32-bit range survive, and filters and sorts return the right
 * rows in order. Each entity declares its schema in static fields and a static constructor; Open
 * reads the connection string, recreates the table and seeds it, then hands out a new context.
 */
using System.Linq;
using System.Xml.Linq;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using Xunit;

public class OdbcDatabaseTests
{
    public class Person : SellenorDBEntity
    {
        /// <summary>
        /// Static field initializers run before the static constructor, so S exists when the
        /// constructor links it to the base class schema and adds Age and Name; the setters pass
        /// the old and new value to SetChanged before overwriting the field.
        /// </summary>
        public static readonly SellenorRFLSchema S = SellenorRFLSchema.Create(() => new Person(), "tper", "TestPerson", "urn:tper", "Person", "T");
        public static readonly SellenorRFLSchemaElement AgeSE, NameSE;
        static Person() { S.Parent = GetRFLClassSchema(false); AgeSE = S.AddSchemaElement(typeof(long), "Age", 0); NameSE = S.AddSchemaElement(typeof(string), "Name", 0); }
        long _age; string _name;
        public long Age { get => _age; set { SetChanged(AgeSE, _age, value); _age = value; } }
        public string Name { get => _name; set { SetChanged(NameSE, _name, value); _name = value; } }
        public override SellenorRFLSchema Schema => S;
    }

    /// <summary>A row whose Nick is kept in the JSON column Data, as the tenant tables keep DisplayName in ExtendedData.</summary>
    public class Pet : SellenorDBEntity
    {
        public static readonly SellenorRFLSchema S = SellenorRFLSchema.Create(() => new Pet(), "tpet", "TestPet", "urn:tpet", "Pet", "T");
        public static readonly SellenorRFLSchemaElement NickSE;
        /// <summary>
        /// The sqlfield tag maps Nick to the Data column instead of a column of its own name.
        /// </summary>
        static Pet() { S.Parent = GetRFLClassSchema(false); NickSE = S.AddSchemaElement(typeof(string), "Nick", 0); NickSE.Tags["sqlfield"] = "Data"; }
        string _nick;
        public string Nick { get => _nick; set { SetChanged(NickSE, _nick, value); _nick = value; } }
        public override SellenorRFLSchema Schema => S;
    }

    /// <summary>A filter and sort on a JSON field cannot be SQL: the rows are read and the selector picks, orders and limits them.</summary>
    [Fact]
    public void FilterAndSortOnAJsonFieldArePickedFromTheRows()
    {
        var db = (SellenorDBDatabaseDB)Open("MariaDB").Database;
        db.SchemaSet.RegisterSchema(Pet.S);
        // Dropping and recreating the table ensures that earlier runs leave no rows behind.
        db.Execute("DROP TABLE IF EXISTS TestPet");
        db.Execute("CREATE TABLE TestPet (ID BIGINT AUTO_INCREMENT PRIMARY KEY, LastModDate DATETIME, Data LONGTEXT)");
        var ctx = db.CreateContext();
        foreach (string nick in new[] { "Rex", "Bo", "Max", "Rex" })
        {
            var pet = Contexts.CreateInstance<Pet>(ctx);
            pet.Nick = nick;
            ctx.UpdateEntity(pet);
        }
        // The filter leaves Bo and Max out of the four rows; descending order puts Max before Bo,
        // and the limit of 2 keeps both.
        var sel = new SellenorDBSelector(true) { Limit = 2 };
        sel.AddNode(SellenorDBFilter.F(Pet.NickSE, "Rex", SellenorDBFilter.Compare.NE));
        sel.AddNode(new SellenorDBSort.SellenorDBSortNode(Pet.NickSE, false));
        Assert.Equal("Max,Bo", string.Join(",", db.CreateContext().LoadEntities<Pet>(sel).Select(p => p.Nick)));
    }

    // The connection strings are settings of the test assembly's App.config.
    static SellenorDBContext Open(string kind, params string[] names)
    {
        // Reads the assembly's config file as plain XML and takes the connectionString of the
        // first add element whose name equals kind; First throws if none matches.
        var cs = XDocument.Load(typeof(OdbcDatabaseTests).Assembly.Location + ".config").Descendants("add")
            .First(a => (string)a.Attribute("name") == kind).Attribute("connectionString").Value;
        // Only the MariaDB config gets the JSON serializer for sqlfield-mapped columns, which is
        // why the Pet test opens MariaDB alone.
        var db = SellenorDBDatabaseDBServices.CreateDB(kind == "MariaDB"
            ? new SellenorDBDatabaseDBOdbcConfigMariaDB { ConnectionString = cs, SqlFieldSerializer = new MelvoRa.Msx.ConfigData.Data.JsonSqlFieldSerializer() }
            : new SellenorDBDatabaseDBOdbcConfigPostgreSQL { ConnectionString = cs });
        db.SchemaSet.RegisterSchema(Person.S);
        // MariaDB quotes identifiers with backticks and PostgreSQL with double quotes; the
        // PostgreSQL table is created quoted so it keeps its mixed-case name.
        var q = kind == "MariaDB" ? "`" : "\"";
        db.Execute($"DROP TABLE IF EXISTS {q}TestPerson{q}");
        db.Execute(kind == "MariaDB"
            ? "CREATE TABLE TestPerson (ID BIGINT AUTO_INCREMENT PRIMARY KEY, LastModDate DATETIME, Age BIGINT, Name VARCHAR(50))"
            : "CREATE TABLE \"TestPerson\" (\"ID\" BIGSERIAL PRIMARY KEY, \"LastModDate\" TIMESTAMP, \"Age\" BIGINT, \"Name\" VARCHAR(50))");
        var ctx = db.CreateContext();
        // Entry i gets age 20 + i, so four names are aged 20 to 23.
        for (int i = 0; i < names.Length; i++)
        {
            var p = Contexts.CreateInstance<Person>(ctx);
            p.Age = 20 + i;
            p.Name = names[i];
            ctx.UpdateEntity(p);
        }
        return db.CreateContext();
    }

    [Theory, InlineData("MariaDB"), InlineData("PostgreSQL")]
    public void WrittenEntityIsReadBack(string kind)
    {
        var all = Open(kind, "Ann").LoadEntities<Person>(new SellenorDBSelector(true));
        Assert.Equal("Ann 20", string.Join(",", all.Select(p => p.Name + " " + p.Age)));
        Assert.True(all[0].ID > 0);
    }

    [Theory, InlineData("MariaDB"), InlineData("PostgreSQL")]
    public void LongAboveIntRangeIsWrittenAndReadBack(string kind)
    {
        var ctx = Open(kind);
        var p = Contexts.CreateInstance<Person>(ctx);
        // 3000000000 is above int's maximum of 2147483647, so any narrowing on the way to the
        // column and back would change it.
        p.Age = 3000000000L;
        ctx.UpdateEntity(p);
        Assert.Equal(3000000000L, ctx.LoadEntities<Person>(new SellenorDBSelector(true))[0].Age);
    }

    [Theory, InlineData("MariaDB"), InlineData("PostgreSQL")]
    public void FilterAndSortAreTranslated(string kind)
    {
        var ctx = Open(kind, "Ann", "Bob", "Bea", "Ben");
        var sel = new SellenorDBSelector(true);
        sel.AddNode(SellenorDBFilter.F(Person.NameSE, "B*", SellenorDBFilter.Compare.LIKE));
        sel.AddNode(SellenorDBFilter.F(Person.AgeSE, 23L, SellenorDBFilter.Compare.NE));
        sel.AddNode(new SellenorDBSort.SellenorDBSortNode(Person.NameSE, false));
        // Called before loading; the test relies on it for the * in B* to work with the LIKE
        // comparison.
        SellenorDBDatabaseDBServices.ReplaceSearchPatterns(sel.Filter);
        // B* keeps the three names starting with B, aged 21, 22 and 23; Age != 23 drops the last,
        // and descending name order puts the age-21 name before the age-22 one.
        Assert.Equal("Bob,Bea", string.Join(",", ctx.LoadEntities<Person>(sel).Select(p => p.Name)));
    }
}
