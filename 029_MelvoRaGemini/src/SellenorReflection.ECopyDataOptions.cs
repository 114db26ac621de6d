using System;

namespace MelvoRa.Gemini
{
    public partial class SellenorReflection
    {
        /// <summary>
        /// Options passed to CopyData in place of an exclude mask. SetValues copies the values of the given
        /// schema elements and, like the default mask, skips runtime, virtual and auto-increment elements
        /// (flags 1, 2, 4: class key and name, relations, ID); SchemaElements is no element flag.
        /// </summary>
        [Flags]
        public enum ECopyDataOptions : long
        {
            SetValues = NUM.PRP_RUNTIME | NUM.PRP_VIRTUAL | NUM.PRP_AUTOINCREMENT,
            SchemaElements = 1L << 33,
        }
    }
}
