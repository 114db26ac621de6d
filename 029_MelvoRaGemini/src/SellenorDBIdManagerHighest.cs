using System.Diagnostics;

namespace MelvoRa.Gemini
{

    /// <summary>
    /// Implement the AdvancedID handling for entities, utilizes the HIGH as next free id.
    /// </summary>
    [DebuggerDisplay("Next ID (last+1): {GetNextFreeID()} for {_schema.ClassName,nq}")]
    public class SellenorDBIdManagerHighest: SellenorDBIdManager
    {

        public class Provider : SellenorDBIdManagerProvider
        {
            private readonly SellenorDBContext _context;
            public Provider(SellenorDBContext ctx) { _context = ctx; }

            public SellenorDBIdManager CreateForSchema(SellenorRFLSchema schema)
            {
                return new SellenorDBIdManagerHighest(schema, _context);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly SellenorDBContext _context;
        private readonly SellenorRFLSchema _schema;

        /// <summary>
        /// Bind for the entity ID manager for one entity schema 
        /// </summary>
        /// <param name="schema"></param>
        /// <param name="context"></param>
        public SellenorDBIdManagerHighest(SellenorRFLSchema schema, SellenorDBContext context)
        {
            _schema = schema;
            _context = context;
        }


        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long LastId
        {
            get
            {
                // choose unknown as last id
                long lastId = 0;

                // Search for the maximum id in the whole schema

                var selector = new SellenorDBSelector();
                // This selector is built but not passed to the loading call below.
                selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, 0, SellenorDBFilter.Compare.GT));

                // Every entity of the schema is loaded on each read, so the cost grows with the
                // size of the table.
                foreach (var entity in _context.LoadEntitiesBySchema(_schema))
                {
                    if (entity.IsUnsaved) continue;

                    if (entity.ObjectID > lastId)
                        lastId = entity.ObjectID;
                }

                return lastId;
            }
        }

        /// <summary>
        /// Returns the next free "guess" from current entity lists. 
        /// 
        /// It uses the highest used id as input for the next one.
        /// 
        /// Note that this can fail when loading first and e.g. the entity with the highest id was deleted.
        /// 
        /// It is unclear how to avoid this design error. 
        /// Scenarios to avoid could be simply load all or rearrange the algorithm and keep track of ids while executing.
        /// 
        /// </summary>
        /// <returns></returns>
        public long GetNextFreeID()
        {
            return LastId + 1;
        }
    }
}
