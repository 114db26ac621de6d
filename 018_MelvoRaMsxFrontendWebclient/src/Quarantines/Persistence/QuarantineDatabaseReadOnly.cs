/*
 * Read-only wrapper around another quarantine database. Each write operation overridden here
 * throws a forbidden exception with code READONLY and a message naming the command. Calls not
 * overridden are left to QuarantineDatabaseDelegate.
 */
#region Usings

using System.Collections.Generic;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

#endregion

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence;

public class QuarantineDatabaseReadOnly<T> : QuarantineDatabaseDelegate<T>
	where T : SellenorDBEntity
{
	#region constructors

	public QuarantineDatabaseReadOnly(IQuarantineDatabase<T> parent) : base(parent)
	{
	}

	#endregion

	#region interface implementations

	public override int DeleteItemsForAll(UserIdentifier user, ItemIdentifier.List ids)
	{
		// Throws before user or ids are read, so even an empty ID list fails.
		throw new ExceptionReadOnly("DeleteItemsForAll");
	}

	public override int SetSEForAll(UserIdentifier user, ItemIdentifier.List ids, SellenorRFLSchemaElement se, object val)
	{
		throw new ExceptionReadOnly("SetSEForAll");
	}

	public override int SetLastRequestDate(UserIdentifier user, string[] idCol, IEnumerable<string> recipients, SellenorDateTime now,
		bool ignoreUserIdentifier)
	{
		throw new ExceptionReadOnly("SetLastRequestDate");
	}

	public override int ChangeLabel(UserIdentifier user, ItemIdentifier.List ids, string label)
	{
		throw new ExceptionReadOnly("ChangeLabel");
	}

	public override int ChangeReviewStatusToBlocked(UserIdentifier user, ItemIdentifier.List ids)
	{
		throw new ExceptionReadOnly("ChangeReviewStatusToBlocked");
	}

	public override int ChangeReviewStatusToReleased(UserIdentifier user, ItemIdentifier.List ids)
	{
		throw new ExceptionReadOnly("ChangeReviewStatusToReleased");
	}

	#endregion

	#region inner classes

	/// <summary>
	/// Private subtype, so callers can only catch it as ExceptionForbidden; for ChangeLabel the
	/// message reads "Command 'ChangeLabel' not allowed."
	/// </summary>
	private sealed class ExceptionReadOnly : ExceptionForbidden
	{
		public ExceptionReadOnly(string domain)
			: base("READONLY", $"Command '{domain}' not allowed.")
		{
		}
	}

	#endregion

}
