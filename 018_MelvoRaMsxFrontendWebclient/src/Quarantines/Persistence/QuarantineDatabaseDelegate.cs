/*
 * Forwards each IQuarantineDatabase<T> operation unchanged to the Parent given at construction and
 * returns its result. Every member is virtual, so a subclass overrides only the operations it
 * changes and keeps pass-through behaviour for the rest. An override can still reach Parent
 * through base or the Parent property.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Serializing;

using System;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence
{
	/// <summary>
	/// Implements a delegate to an IQuarantineDatabase.
	/// </summary>
	/// <typeparam name="T">Type of value to return.</typeparam>
	public abstract class QuarantineDatabaseDelegate<T> : IQuarantineDatabase<T> where T : SellenorDBEntity
	{
		/// <summary>
		/// The parent is stored as given with no null check, so a null parent surfaces as
		/// NullReferenceException on the first forwarded call.
		/// </summary>
		protected QuarantineDatabaseDelegate(IQuarantineDatabase<T> parent)
		{
			Parent = parent;
		}

		/// <summary>
		/// Read-only after construction, so a delegate always targets the same parent.
		/// </summary>
		protected IQuarantineDatabase<T> Parent { get; }

		public virtual SellenorDbListTotal<T> GetFilteredItems(UserIdentifier user, ClientFilter filter)
		{
			return Parent.GetFilteredItems(user, filter);
		}

		/// <summary>
		/// Optional-parameter defaults are bound at compile time from the static type. Calls made
		/// through IQuarantineDatabase&lt;T&gt; therefore use that interface's defaults, not the
		/// Inbox default here.
		/// </summary>
		public virtual T GetItem(UserIdentifier user, string idStr, DirectionOption direction = DirectionOption.Inbox)
		{
			return Parent.GetItem(user, idStr, direction);
		}

		public virtual T GetItem(UserIdentifier user, string server, string locationKey, string itemKey,
		                         DirectionOption direction = DirectionOption.Inbox)
		{
			return Parent.GetItem(user, server, locationKey, itemKey, direction);
		}

		public virtual List<T> GetItems(UserIdentifier user, string[] ids, DirectionOption direction = DirectionOption.Inbox)
		{
			return Parent.GetItems(user, ids, direction);
		}

		/// <summary>
		/// The caller's list is handed on as is, so anything the parent adds lands in that same
		/// list.
		/// </summary>
		public virtual void FillQuarantineIds(UserIdentifier user, List<QuarantineIdentifier> quarantines)
		{
			Parent.FillQuarantineIds(user, quarantines);
		}

		public virtual void FillServers(UserIdentifier user, List<string> servers)
		{
			Parent.FillServers(user, servers);
		}

		public virtual void FillJobTypes(UserIdentifier user, List<JobType> jobTypes)
		{
			Parent.FillJobTypes(user, jobTypes);
		}

		public virtual void FillJobNames(UserIdentifier user, List<string> jobNames)
		{
			Parent.FillJobNames(user, jobNames);
		}

		public virtual void FillLabels(UserIdentifier user, List<string> labels)
		{
			Parent.FillLabels(user, labels);
		}

		public virtual ICollection<ItemIdentifier> GetAllItemIds(UserIdentifier user, string locationId, string hostId)
		{
			return Parent.GetAllItemIds(user, locationId, hostId);
		}

		/// <summary>
		/// The returned count comes from the parent unchanged.
		/// </summary>
		public virtual int DeleteItems(UserIdentifier user, ItemIdentifier.List ids)
		{
			return Parent.DeleteItems(user, ids);
		}

		public virtual int DeleteItemsForAll(UserIdentifier user, ItemIdentifier.List ids)
		{
			return Parent.DeleteItemsForAll(user, ids);
		}

		public virtual int SetSEForAll(UserIdentifier user, ItemIdentifier.List ids, SellenorRFLSchemaElement se, object val)
		{
			return Parent.SetSEForAll(user, ids, se, val);
		}

		public virtual int ChangeReviewStatusToBlocked(UserIdentifier user, ItemIdentifier.List ids)
		{
			return Parent.ChangeReviewStatusToBlocked(user, ids);
		}

		public virtual int ChangeReviewStatusToReleased(UserIdentifier user, ItemIdentifier.List ids)
		{
			return Parent.ChangeReviewStatusToReleased(user, ids);
		}

		public virtual int ChangeLabel(UserIdentifier user, ItemIdentifier.List ids, string label)
		{
			return Parent.ChangeLabel(user, ids, label);
		}

		/// <summary>
		/// Every argument, including ignoreUserIdentifier, passes through untouched.
		/// </summary>
		public virtual int SetLastRequestDate(UserIdentifier user, string[] idCol, IEnumerable<string> recipients, SellenorDateTime now,
		                                      bool ignoreUserIdentifier)
		{
			return Parent.SetLastRequestDate(user, idCol, recipients, now, ignoreUserIdentifier);
		}
	}
}
