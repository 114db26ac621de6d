#region

using MelvoRa.Cymerel;

#endregion

namespace MelvoRa.Gemini {
    /// <summary>
    /// Tag names and values read from schema elements; the strings must match the schema sources
    /// exactly, including case.
    /// </summary>
    public static class SellenorRFLKnownTag {
        #region Constants

        public const string DbEncrypt = "DBEncrypt";
        public const string DbSize = "DBSize";

        /// <summary>
        ///     The DBSizeEnforce schema element tag.
        ///     "DBSize" will be enforced hart (database schema, input validation and UI).
        /// </summary>
        public const string DbSizeEnforce = "DBSizeEnforce";

        public const string Deprecated = "deprecated";

        /// <summary>
        ///     The opposite reference name of the reference schema element
        ///     inside the target reference schema.
        /// </summary>
        public const string OppositeReferenceName = "oppositereferencename";

        public const string PrioBased = "priobased";
        /// <summary>
        /// Unlike the other tags this one carries a namespace-style prefix.
        /// </summary>
        public const string SchemaName = "ARCH::SCHEMANAME";
        public const string SplitChar = "splitchar";
        public const string SqlField = "sqlfield";
        public const string SqlFields = "sqlfields";

        /// <summary>
        ///     The SQL table name on an SellenorDBEntity.
        ///     If not given the name of the RFL schema name is derived.
        /// </summary>
        public const string SqlTable = "sqltable";

        /// <summary>
        /// Expected values are Value.TimezoneLocal or Value.TimezoneUtc.
        /// </summary>
        public const string Timezone = "timezone";

        #endregion

        /// <summary>
        /// Tags in the "gemini::" namespace.
        /// </summary>
        public static class Gemini {
            public const string EnumTypename = "gemini::enumtypename";
            public const string Generated = "gemini::generated";

            /// <summary>
            ///     If set on a reference that reference will be 1:n instead of 1:1.
            ///     <see cref="Value.Multi" />
            /// </summary>
            public const string ReferenceType = "gemini::reftype";
        }

        /// <summary>
        /// Tag values compared against tag contents; tag names live in the enclosing class.
        /// </summary>
        public static class Value {
            public const string BaseClass = "baseclass";
            public const string Multi = "multi";
            public const string TimezoneLocal = "local";
            public const string TimezoneUtc = "utc";


            /// <summary>
            /// Flag-style tags use this string rather than a boolean.
            /// </summary>
            public const string True = "true";
        }
    }
}
