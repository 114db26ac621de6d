/*
 * Hands out entity IDs per class from a ClassIDs row keyed by the upper-cased class key, whose
 * MaxID holds the last issued ID. GetNextFreeID reads that row, adds one, writes the new value
 * back and updates the row in the context. When no row exists, one is created and seeded from the
 * highest-ID manager, so numbering continues after the IDs already in use. The nested Provider
 * creates one manager per schema, all sharing the provider's context.
 */
using MelvoRa.Gemini.ToolConfiguration;

using System.Diagnostics;

using TC;

namespace MelvoRa.Gemini.ToolConfiguration
{
    #region // AFromB

    /// ////////////////////////////////////////////////////////////////////////
    /// <summary>
    ///   Implements ID assignment by class IDs
    /// </summary>

    [DebuggerDisplay("Next ID (by ClassIDs): {NextId} for {_schema.ClassName,nq}")]
    public class SellenorDBIdManagerClassID : SellenorDBIdManager
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly SellenorDBContext _context;

        private readonly SellenorRFLSchema _schema;

        public SellenorDBIdManagerClassID(SellenorRFLSchema schema, SellenorDBContext context)
        {
            _schema  = schema;
            _context = context;
        }

        /// <summary>
        /// Reading this runs GrantClassId, which may create and store a ClassIDs row.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long NextId { get { return GetLastId() + 1; } }

        private long NextFree
        {
            // One less than the highest-based free ID, so the first GetNextFreeID returns that
            // free ID; for example, a free ID of 100 gives MaxID 99, and 100 is then issued.
            get { return new SellenorDBIdManagerHighest(_schema, _context).GetNextFreeID() - 1; }
        }

        public long GetNextFreeID()
        {
            var id = NextId;
            SetLastId(id);
            return id;
        }

        private long GetLastId()
        {
            return GrantClassId().MaxID;
        }

        private void SetLastId(long id)
        {
            var ids = GrantClassId();
            ids.MaxID = id;
            _context.UpdateEntity(ids);
        }

        /// <summary>
        /// Loads the ClassIDs row whose KeyLetter matches. If none exists, it creates, seeds and
        /// updates one; otherwise it returns the first match.
        /// </summary>
        private ClassIDs GrantClassId()
        {
            var className = _schema.ClassKey.Value.ToUpperInvariant();

            var selector = new SellenorDBSelector(true);
            selector.AddNode(SellenorDBFilter.F(ClassIDs.MemberSchema.KeyLetter, className));
            _context.LoadEntities(out SellenorDBCollection<ClassIDs> ciCollection, selector);

            if (ciCollection.Count == 0)
            {
                var ids = Contexts.CreateInstance<ClassIDs>(_context);
                ids.KeyLetter = className;
                ids.MaxID     = NextFree;

                // For the ClassIDs schema itself, the new row gets ID 1 and MaxID 1, overriding
                // the seed.
                if (_schema == TC.ClassIDs.ClassSchema)
                {
                    SellenorDBEntity.MemberSchema.ID.SetData(ids, 1);
                    ids.MaxID = 1;
                }

                _context.UpdateEntity(ids);
                return ids;
            }
            return ciCollection[0];
        }


        public class Provider : SellenorDBIdManagerProvider
        {
            private readonly SellenorDBContext _context;

            public Provider(SellenorDBContext ctx)
            {
                _context = ctx;
            }

            public SellenorDBIdManager CreateForSchema(SellenorRFLSchema schema)
            {
                return new SellenorDBIdManagerClassID(schema, _context);
            }
        }
    }

    #endregion
}
