#region

using System;

#endregion

namespace MelvoRa.Gemini {
    public static class NUM {
        #region Constants

        /// <summary>
        /// Sentinel ID for objects not yet stored; RUNTIME_ID shares this value.
        /// </summary>
        public const Int64 UNSAVED_OBJECT = -2147483548;
        public const Int64 RUNTIME_ID = UNSAVED_OBJECT;

        // Element properties, also see ENUM_SellenorRFLSchemaElementProperty for string constants
        public const Int64 PRP_RUNTIME = 1;
        /// <summary>
        /// Property flags are distinct powers of two, so they combine by bitwise OR.
        /// </summary>
        public const Int64 PRP_VIRTUAL = 2;
        public const Int64 PRP_AUTOINCREMENT = 4;
        public const Int64 PRP_MASTER = 8;

        /// <summary>
        ///     Do not create a component class for this element.
        /// </summary>
        public const Int64 PRP_NO_COMP = 16;

        public const Int64 PRP_LIST_RELATION = 32;

        /// <summary>
        ///     This element is an aggregate.
        /// </summary>
        public const Int64 PRP_AGGREGATE = 64;

        // helper constants
        public const Int64 PRP_EXCLUDE_DEFAULT = PRP_RUNTIME + PRP_VIRTUAL + PRP_AUTOINCREMENT;
        #endregion
    }
}
