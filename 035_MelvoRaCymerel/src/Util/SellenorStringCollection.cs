/*
 * A List<string> whose GetRange hides the base one, copying the requested range into a new
 * collection of this same type.
 */
using System.Collections.Generic;

namespace MelvoRa.Cymerel.Util
{
    public class SellenorStringCollection : List<string>
    {
        public SellenorStringCollection()
        {
        }

        public SellenorStringCollection(IEnumerable<string> collection) : base(collection)
        {
        }

        public new SellenorStringCollection GetRange(int index, int count) => new SellenorStringCollection(base.GetRange(index, count));
    }
}
