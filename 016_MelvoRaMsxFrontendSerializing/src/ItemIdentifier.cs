/*
 * Wraps an item id string, serialized as ItemId, and can keep the QuarantineItem it came from in
 * QItem, which has no DataMember and is set only by the QuarantineItem constructor. The nested
 * List adds overloads that wrap QuarantineItem objects, plus projections back to id strings or to
 * the kept items.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using TC;

namespace MelvoRa.Msx.Frontend.Serializing
{
	[DataContract]
	public class ItemIdentifier
	{
		[DataMember(Name = "ItemId")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _itemId;

		public ItemIdentifier() { }

		public ItemIdentifier(string itemId)
		{
			_itemId = itemId;
		}

		public ItemIdentifier(QuarantineItem item)
		{
			_itemId = item.ID.ToString();
			QItem = item;
		}

		public string ItemId
		{
			get
			{
				return _itemId;
			}
			set
			{
				_itemId = value;
			}
		}

		public QuarantineItem QItem { get; }


		public class List : List<ItemIdentifier>
		{
			public List() : base() { }

			public List(IEnumerable<QuarantineItem> items) : base()
			{
				this.AddRange(items.Select(e => new ItemIdentifier(e)));
			}

			public string[] Ids
			{
				get
				{
					return this.Select(item => item.ItemId).ToArray();
				}
			}

			public List<QuarantineItem> Items
			{
				get
				{
					// Identifiers built from plain strings have no QItem and are skipped, so Items
					// can be shorter than Ids.
					return this.Where(x => x.QItem is object).Select(x => x.QItem).ToList();
				}
			}

			public void Add(QuarantineItem item)
			{
				base.Add(new ItemIdentifier(item));
			}

			public void AddRange(IEnumerable<QuarantineItem> items)
			{
				base.AddRange(items.Select(e => new ItemIdentifier(e)));
			}
		}
	}
}
