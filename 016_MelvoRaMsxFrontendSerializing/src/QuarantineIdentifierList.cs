/*
 * Data contract types that describe quarantine locations, plus a wrapper list of them. Each
 * serialized QuarantineIdentifier value is a string. LocationIdLong and ItemCountInt give numeric
 * views of two of them and are not data members. QuarantineIdentifierList copies the given
 * collection into its list when it is constructed.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MelvoRa.Msx.Frontend.Serializing
{
    [DataContract]
    [DebuggerDisplay("Quarantine: Location={LocationName, nq} ({LocationId, nq}): {ItemCount, nq}")]
    public class QuarantineIdentifier
    {
        /// <summary>
        /// Serialized under the name DisplayName, not LocationName.
        /// </summary>
        [DataMember(Name = "DisplayName")]
        public string LocationName { get; set; } = string.Empty;

        [DataMember(Name = "LocationId")]
        public string LocationId { get; set; } = string.Empty;
        /// <summary>
        /// Falls back to 0 when LocationId is empty or not a number: "42" gives 42, "abc" gives 0.
        /// </summary>
        public long LocationIdLong => long.TryParse(LocationId, out long val) ? val : 0;

        [DataMember(Name = "ItemCount")]
        public string ItemCount { get; set; } = string.Empty;
        /// <summary>
        /// The getter uses int.Parse, unlike LocationIdLong. A non-empty, non-numeric ItemCount
        /// such as "x" therefore throws FormatException, while an empty one gives 0. The setter
        /// stores the number as its decimal text.
        /// </summary>
        public int ItemCountInt { get => !string.IsNullOrEmpty(ItemCount) ? int.Parse(ItemCount) : 0; set => ItemCount = value.ToString(); }

        [DataMember(Name = "LocationType")]
        public string LocationType { get; set; } = string.Empty;
    }

    [DataContract]
    [DebuggerDisplay("{Quarantines_.Count} quarantine{Quarantines_.Count!=1\"s\":\"\",nq}")]
    public class QuarantineIdentifierList
    {
        /// <summary>
        /// Appends to the list that the property initializer already created. Passing null makes
        /// AddRange throw ArgumentNullException.
        /// </summary>
        public QuarantineIdentifierList(ICollection<QuarantineIdentifier> quarantines)
        {
            Quarantines.AddRange(quarantines);
        }

        [DataMember(Name = "Quarantines")]
        public List<QuarantineIdentifier> Quarantines { get; set; } = new();
    }
}
