/*
 * Carries the outcome of a bulk action as two identifier lists, successes and failures, and
 * derives an HTTP-style status from which of them are set. A null field stands for an empty list:
 * the constructor and Add keep that rule, and the public getters turn null into a fresh empty
 * list. Failed builds a result from raw id strings, and Add merges one result into another.
 */
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;

using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Frontend.Serializing;

using Newtonsoft.Json;
using static MelvoRa.Msx.Frontend.Serializing.ItemIdentifier;

namespace MelvoRa.Msx.Frontend.Serializing
{
	[DataContract]
	public class ActionResult : IActionResult
	{
		/// <summary>
		/// Null whenever there are no failures; EmitDefaultValue = false then leaves the member out
		/// of DataContract output.
		/// </summary>
		[DataMember(Name = "failedIds", EmitDefaultValue = false)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ItemIdentifier.List _failedIds = null;

		[DataMember(Name = "successIds", EmitDefaultValue = false)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ItemIdentifier.List _successIds = null;

		public ActionResult(ItemIdentifier.List success, ItemIdentifier.List failed, ActionResult ar = null)
		{
			// Empty lists are stored as null so the status members can test for null alone; a
			// non-empty list is kept by reference, so later Add calls append to the caller's list.
			this._successIds = (success != null && success.Count > 0) ? success : null;
			this._failedIds = (failed != null && failed.Count > 0) ? failed : null;

			Add(ar);
		}

		#region [Part v]

		public int StatusCode
		{
			get
			{
				// Example: 3 successes and 1 failure give 207, only failures give 400, and no
				// failures give 200.
				if (_failedIds == null) return 200;
				if (_successIds == null) return 400;

				return 207;
			}
		}

		public string StatusDescription
		{
			get
			{
				if (_failedIds == null) return "OK";
				if (_successIds == null) return "No item could be processed!";

				return "Some items could not be processed!";
			}
		}

		public bool Successful
		{
			get
			{
				return (_failedIds == null) ? true : false;
			}
		}

		public ItemIdentifier.List SuccessIds
		{
			get
			{
				// The fresh list is not stored, so adding to it does not change this result.
				if (_successIds == null) return new ItemIdentifier.List();
				return _successIds;
			}
		}

		public ItemIdentifier.List FailedIds
		{
			get
			{
				if (_failedIds == null) return new ItemIdentifier.List();
				return _failedIds;
			}
		}

		#endregion

		#region [Part c]

		public static ActionResult Failed(IEnumerable<string> ids = null)
		{
			if (ids == null)
			{
				return new ActionResult(null, null);
			}
			else
			{
				ItemIdentifier.List failed = new ItemIdentifier.List();
				failed.AddRange(ids.Select(id => new ItemIdentifier( id )));

				return new ActionResult(null, failed);
			}
		}

		#endregion

		#region [Part o]

		public void Add(ActionResult other)
		{
			if (other == null)
			{
			}
			else
			{
				// SuccessIds never returns null, so Count is checked here instead of the field.
				if (other.SuccessIds.Count > 0)
				{
					if (_successIds == null)
					{
						_successIds = new ItemIdentifier.List();
						_successIds.AddRange(other.SuccessIds);
					}
					else
					{
						_successIds.AddRange(other.SuccessIds);
					}
				}
				if (other.FailedIds.Count > 0)
				{
					if (_failedIds == null)
					{
						_failedIds = new ItemIdentifier.List();
						_failedIds.AddRange(other.FailedIds);
					}
					else
					{
						_failedIds.AddRange(other.FailedIds);
					}
				}
			}
		}

		#endregion
	}

	[DataContract]
	public class ActionResultAL : ActionResult
	{
		[DataMember(Name = "Added")]
		public int Added;

		[DataMember(Name = "Existing")]
		public int Existing;

		[DataMember(Name = "Invalid")]
		public int Invalid;

		public ActionResultAL(int added, int existing, int invalid, ItemIdentifier.List success) : base(success, null)
		{
			Added = added;
			Existing = existing;
			Invalid = invalid;
		}
	}
}
