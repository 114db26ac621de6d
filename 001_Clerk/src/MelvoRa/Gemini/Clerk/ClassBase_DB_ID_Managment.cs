/*
 * Hands out sequential object IDs per entity class, keeping the last ID issued in a ClassId row
 * found by the class key in upper case. GetNextFreeID reads that row's MaxId, adds one, stores it
 * back through UpdateEntity and returns it. A missing row is created first, seeded from
 * SellenorDBIdManagerHighest, or set to 1 for ClassId itself. Provider creates one manager per
 * schema sharing its context, and Plugin supplies that Provider.
 */
using System;
using System.Diagnostics;
using Clerk;

namespace MelvoRa.Gemini.Clerk
{
    [DebuggerDisplay( "Next ID (by ClassId): {NextId} for {_schema.ClassName,nq}" )]
    public class SellenorDBIdManagerClassID : SellenorDBIdManager
    {
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private readonly SellenorDBContext _context;
        private readonly SellenorRFLSchema _schema;

        public SellenorDBIdManagerClassID( SellenorRFLSchema schema, SellenorDBContext context )
        {
            this._schema = schema;
            this._context = context;
        }

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long NextId
        {
            get { return this.GetLastId() + 1; }
        }

        private long NextFree
        {
            // One less than the next free ID from SellenorDBIdManagerHighest, so a freshly seeded
            // counter plus one yields that same next free ID. Example: a next free value of 43
            // seeds MaxId 42, and the first GetNextFreeID returns 43.
            get { return new SellenorDBIdManagerHighest( this._schema, this._context ).GetNextFreeID() - 1; }
        }

        /// <summary>
        /// With MaxId 42 this returns 43 and leaves MaxId at 43. The row is looked up once for the
        /// read and again for the write.
        /// </summary>
        public long GetNextFreeID()
        {
            var nextID = this.NextId;
            this.SetLastId( nextID );
            return nextID;
        }

        private long GetLastId()
        {
            var classId = this.GrantClassId();
            return classId.MaxId;
        }

        private void SetLastId( long id )
        {
            var classID = this.GrantClassId();
            classID.MaxId = id;
            this._context.UpdateEntity( classID );
        }


        private ClassId GrantClassId()
        {
            // Upper-casing makes the class keys "abs" and "ABS" share one row.
            var keyLetter = this._schema.ClassKey.Value.ToUpperInvariant();
            var selector = new SellenorDBSelector( true );
            selector.AddNode( SellenorDBFilter.F( ClassId.MemberSchema.KeyLetter, keyLetter ) );
            SellenorDBCollection<ClassId> classIDs;
            this._context.LoadEntities( out classIDs, selector );
            if (classIDs.Count == 0)
            {
                var newClassID = Contexts.CreateInstance<ClassId>( this._context );
                newClassID.KeyLetter = keyLetter;
                newClassID.MaxId = this.NextFree;
                // The row that counts ClassId's own IDs gets ID 1 and MaxId 1 directly instead of
                // the seed, so the next ClassId ID handed out is 2.
                if (this._schema == ClassId.ClassSchema)
                {
                    SellenorDBEntity.MemberSchema.ID.SetData( newClassID, 1 );
                    newClassID.MaxId = 1;
                }
                this._context.UpdateEntity( newClassID );
                return newClassID;
            }
            // When several rows match, the first one returned is used.
            return classIDs[0];
        }

        public class Provider : SellenorDBIdManagerProvider
        {
            private readonly SellenorDBContext _context;

            public Provider( SellenorDBContext ctx )
            {
                this._context = ctx;
            }

            public SellenorDBIdManager CreateForSchema( SellenorRFLSchema schema )
            {
                return new SellenorDBIdManagerClassID( schema, this._context );
            }
        }
    }

    public class Plugin : PluginBase<Root>
    {
        protected override SellenorDBIdManagerProvider CreateProviderInternal( SellenorDBContext ctx )
        {
            return new SellenorDBIdManagerClassID.Provider( ctx );
        }
    }
}
