/*
 * Pairs a schema element with a data value, and gathers such pairs in a list that can be joined
 * with +. The filter node type derives from this pair. The copy constructor passes on the same
 * schema element and data references, so a copy shares the data object with its source.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace MelvoRa.Gemini
{
    public class SellenorDBField
    {

        public SellenorDBField(SellenorDBField other) : this(other.SchemaElement, other.Data)
        {
        }
        public SellenorDBField(SellenorRFLSchemaElement se, object data)
        {
            SchemaElement = se;
            Data = data;
        }

        public object Data { get; set; }

        /// <summary>
        /// Reading Name on a field built with a null schema element throws, because it dereferences
        /// SchemaElement.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string Name => SchemaElement.Name;

        public SellenorRFLSchemaElement SchemaElement { get; }
    }

    public class SellenorDBFieldCollection : List<SellenorDBField>
    {
        public SellenorDBFieldCollection() { }
        public SellenorDBFieldCollection(SellenorDBFieldCollection other)
        {
            AddRange(other);
        }

        /// <summary>
        /// Returns a new collection holding me's fields followed by other's fields; neither operand
        /// changes and the field objects are shared, not copied. A null operand makes AddRange
        /// throw.
        /// </summary>
        public static SellenorDBFieldCollection operator +(SellenorDBFieldCollection me, SellenorDBFieldCollection other)
        {
            var list = new SellenorDBFieldCollection(me);
            list.AddRange(other);
            return list;
        }
    }
}
