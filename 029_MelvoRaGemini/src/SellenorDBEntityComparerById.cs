using System.Collections.Generic;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// Treats two entities as equal when their object IDs are equal.
    /// </summary>
    public class SellenorDBEntityComparerById : IEqualityComparer<SellenorDBEntity>
    {
        public bool Equals(SellenorDBEntity x, SellenorDBEntity y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x is null || y is null) return false;
            return x.ObjectID == y.ObjectID;
        }

        public int GetHashCode(SellenorDBEntity obj) => obj.ObjectID.GetHashCode();
    }
}
