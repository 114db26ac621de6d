/*
 * Serializes a set of item identifiers under ItemIds. The constructor copies the given entries
 * into its own list, so later changes to the source collection do not show; a null collection
 * throws.
 */
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.Serialization;

using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Frontend.Serializing;

using Newtonsoft.Json;
using static MelvoRa.Msx.Frontend.Serializing.ItemIdentifier;

namespace MelvoRa.Msx.Frontend.Serializing
{
	[DataContract]
	[DebuggerDisplay("{ItemIds_.Count} ID{ItemIds_.Count!=1\"s\":\"\",nq}")]
	public class ItemIdentifierList
	{
		[DataMember(Name = "ItemIds")]
		private List<ItemIdentifier> _itemIds = new List<ItemIdentifier>();

		public ItemIdentifierList(ICollection<ItemIdentifier> itemIds)
		{
			this._itemIds.AddRange(itemIds);
		}
		
	}
}
