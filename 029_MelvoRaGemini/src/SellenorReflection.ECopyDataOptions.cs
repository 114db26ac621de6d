using System;

namespace MelvoRa.Gemini
{
    public partial class SellenorReflection
    {
        /// <summary>
        /// Options passed to CopyData in place of an exclude mask: copy the values of the given schema
        /// elements. No option is an element flag (1, 2, 4, 8, 64), so none of the given elements is skipped.
        /// </summary>
        [Flags]
        public enum ECopyDataOptions : long
        {
            SetValues = 1L << 32,
            SchemaElements = 1L << 33,
        }
    }
}
