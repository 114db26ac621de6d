using System.Collections.Generic;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// Treats two entities as equal when they are of one schema and their object IDs are equal
    /// (entities of other schemas, stored in other tables, may have the same ID).
    /// </summary>
    public class SellenorDBEntityComparerById : IEqualityComparer<SellenorDBEntity>
    {
        public bool Equals(SellenorDBEntity x, SellenorDBEntity y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x is null || y is null) return false;
            return x.ObjectID == y.ObjectID && x.Schema == y.Schema;
        }

        public int GetHashCode(SellenorDBEntity obj) => obj.ObjectID.GetHashCode();
    }
}
