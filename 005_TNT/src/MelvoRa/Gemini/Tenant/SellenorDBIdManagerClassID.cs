/*
 * Hands out entity IDs from a per-class counter row (ClassId), found by the schema's class key in
 * uppercase. GetNextFreeID reads the counter's MaxId, adds one, writes that value back through the
 * context and returns it. Each call loads the counter twice, once to read it and once to write it.
 * The first time a class is used, its counter row is created and seeded from
 * SellenorDBIdManagerHighest. The Provider holds one context and builds a manager for each schema
 * on request.
 */
using System;
using MelvoRa.Cymerel;
using TNT;

namespace MelvoRa.Gemini.Tenant
{
    [System.Diagnostics.DebuggerDisplay("Next ID (by ClassId): {NextId} for {_schema.ClassName,nq}")]
    public class SellenorDBIdManagerClassID : SellenorDBIdManager
    {
        public class Provider : SellenorDBIdManagerProvider
        {
            private readonly SellenorDBContext _context;

            public Provider(SellenorDBContext ctx)
            {
                _context = ctx;
            }

            #region ISellenorDBIdManagerProvider Members

            public SellenorDBIdManager CreateForSchema(SellenorRFLSchema schema)
            {
                return new SellenorDBIdManagerClassID(schema, _context);
            }

            #endregion
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly SellenorDBContext _context;

        private readonly SellenorRFLSchema _schema;

        public SellenorDBIdManagerClassID(SellenorRFLSchema schema, SellenorDBContext context)
        {
            _schema = schema;
            _context = context;
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long NextId
        {
            // Example: a stored MaxId of 41 yields 42.
            get { return GetLastId() + 1; }
        }

        private long NextFree
        {
            // Seeds a new counter one below the highest-based next ID. If that manager reports 10,
            // MaxId starts at 9 and the first GetNextFreeID returns 10.
            get { return new SellenorDBIdManagerHighest(_schema, _context).GetNextFreeID() - 1; }
        }

        #region ISellenorDBIdManager Members

        public long GetNextFreeID()
        {
            // The returned ID is stored as the new MaxId, so the following call yields one higher.
            long nextId = NextId;
            SetLastId(nextId);
            return nextId;
        }

        #endregion

        private long GetLastId()
        {
            var typecounter = GrantClassId();
            return typecounter.MaxId;
        }

        private void SetLastId(long id)
        {
            var typecounter = GrantClassId();
            typecounter.MaxId = id;
            _context.UpdateEntity(typecounter);
        }

        private ClassId GrantClassId()
        {
            // The ID is in uppercase in the database.  String compares are case-sensitive.
            string keyLetter = _schema.ClassKey.Value.ToUpperInvariant();
            // Selects the counter rows whose KeyLetter equals the uppercased class key.
            var sel = new SellenorDBSelector(true);
            sel.AddNode(SellenorDBFilter.F(ClassId.MemberSchema.KeyLetter, keyLetter));

            SellenorDBCollection<ClassId> foundTypeCounterList;
            _context.LoadEntities(out foundTypeCounterList, sel);
            // No counter exists yet for this class, so one is created and saved before it is
            // returned.
            if (foundTypeCounterList.Count == 0)
            {
                // create a counter entity the first time.
                ClassId newItem = Contexts.CreateInstance<ClassId>(_context);

                newItem.KeyLetter = keyLetter;

                newItem.MaxId = NextFree;

                // For the ClassId schema itself, the new counter row gets ID 1 and MaxId 1,
                // replacing the seeded value, so the next counter ID handed out is 2.
                if (_schema == ClassId.ClassSchema)
                {
                    ClassId.MemberSchema.ID.SetData(newItem, 1);
                    newItem.MaxId = 1;
                }

                _context.UpdateEntity(newItem);

                return newItem;
            }
            else
            {
                // If several rows match, the first one loaded is used.
                return foundTypeCounterList[0];
            }
        }
    }
}
