using MelvoRa.Gemini.Serializer.Db.Blocks.MariaDB;


namespace MelvoRa.Gemini.Serializer.Db.Blocks.MariaDB
{
    internal class EntityBlockWithAutoIncrementValue : EntityBlock
    {
        /// <summary>
        /// An element for which Is(NUM.PRP_AUTOINCREMENT) holds must be among the serialised attributes. Otherwise
        /// AutoIncrement is null and reading its value throws NullReferenceException.
        /// </summary>
        public EntityBlockWithAutoIncrementValue(SellenorDBEntity entity, SellenorDBICrypt cryptEngine, SellenorDBDatabaseDBConfig config)
            : base(entity, cryptEngine, config, config.ChangedOnly)
        {
            AutoIncrementValue = AutoIncrement.GetData(entity);
        }

        public object AutoIncrementValue { get; }
    }
}
