/*
 * Checks that a Role survives XML serialization and deserialization, including characters that XML
 * must escape. It also checks that LocItem and LocItemDetails values are kept in the MariaDB
 * "backend" database. Database builds a new context for every call, so each value is read back
 * through a second context and must come from the table rather than from the context that wrote
 * it.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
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
            // The text includes <, & and >, which must be escaped in XML and restored exactly on
            // the way back.
            role.DisplayName = "Admins <&>";
            role.ReadOnly = true;

            var xml = SellenorDBSerializerXML.SerializeSingleObject(role, new SellenorDBSerializerXML.Options());
            var copy = (Role)SellenorDBDatabaseXML.DeserializeSingleObject(ctx.SchemaSet, xml, new SellenorDBDatabaseXML.DeserializationOptions());

            Assert.Equal("Admins <&>", copy.DisplayName);
            Assert.True(copy.ReadOnly);
        }

        // The quarantine tables of 030_DBSchema/sql/mariadb/quarantine.sql in "backend", which build.sh creates.
        static SellenorDBContext Database(bool enforceStringSize)
        {
            var config = MelvoRa.Msx.ConfigData.DatabaseServices.GetConfigByType(Root.DatabaseType.MariaDb,
                "Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd=", false);
            // This flag is the only difference between the contexts the two database tests use.
            config.EnforceStringSizeForDB = enforceStringSize;
            var db = SellenorDBDatabaseDBServices.CreateDB(config);
            // The Root schema is registered on each new database's schema set before any context
            // is created from it.
            Root.RegisterSchema(db.SchemaSet);
            return db.CreateContext();
        }

        [Fact]
        public void LocItemKeepsItsItemKeyInTheDatabase()
        {
            var ctx = Database(false);
            var item = Contexts.CreateInstance<LocItem>(ctx);
            item.ItemKey = "20261217-0042";
            ctx.UpdateEntity(item);
            // Reading through a fresh context means the key is loaded from the row, not taken from
            // the entity that was just saved.
            Assert.Equal("20261217-0042", Contexts.GetInstance<LocItem>(Database(false), item.ObjectID).ItemKey);
        }

        [Fact]
        public void LocItemDetailsKeepItsMailHeaderWhereStringSizesAreEnforced()
        {
            var ctx = Database(true);
            // quarantine.sql has no LocItemDetails table: the test adds one with the text columns as LONGTEXT.
            ((SellenorDBDatabaseDB)ctx.Database).Execute("CREATE TABLE IF NOT EXISTS LocItemDetails (ID BIGINT AUTO_INCREMENT PRIMARY KEY, MasterID BIGINT, "
                + "LastModDate DATETIME, BodyExcerpt LONGTEXT, MailHeader LONGTEXT, MailRecipients LONGTEXT, ProcessingHistory LONGTEXT, ResentHistory LONGTEXT, Item BIGINT)");
            var details = Contexts.CreateInstance<LocItemDetails>(ctx);
            details.MailHeader = "From: anna@example.org";
            ctx.UpdateEntity(details);
            // The header is read back through a second context that also enforces string sizes, so
            // it must survive the write and the read under that setting.
            Assert.Equal("From: anna@example.org", Contexts.GetInstance<LocItemDetails>(Database(true), details.ObjectID).MailHeader);
        }
    }
}
