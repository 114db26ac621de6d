namespace MelvoRa.Gemini
{
    public partial class SellenorDBContext
    {
        /// <summary>
        /// Loads from the database, or from the cache when there is no database, loading is
        /// restricted to the cache, or the schema's entities are all cached. A null selector selects all.
        /// </summary>
        public SellenorDBEntityCollection LoadEntities(SellenorRFLSchema schema, SellenorDBSelector select, bool withDerived)
        {
            var instances = GrantSchemaEntities(schema);
            if (Database != null && !LoadCachedOnly && !instances.Cached)
            {
                return Database.LoadEntities(Registrar, schema, withDerived, select ?? SellenorDBSelector.EmptyDBSelector);
            }

            var result = new SellenorDBEntityCollection();
            foreach (var entity in instances.Values)
            {
                if ((withDerived ? entity.Schema.IsRFLType(schema) : entity.Schema == schema) && (select == null || select.Match(entity)))
                {
                    result.Add(entity);
                }
            }

            select?.Sort(result);
            return result;
        }
    }
}
