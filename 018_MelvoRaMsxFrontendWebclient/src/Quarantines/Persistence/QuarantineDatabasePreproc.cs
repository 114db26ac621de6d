/*
 * Guard layer in front of an inner quarantine database: each overridden call checks the user
 * first, then delegates to the parent with the same arguments. Unless the parent sets
 * DisregardUser, a user with no identifiers is logged as a warning and gets an empty result.
 * Unless it sets IgnoreAllowedLocations, a user with no allowed locations gets the same empty
 * result without logging. Empty means an empty list total, a default item, an empty list, a count
 * of 0 or nothing added. FillQuarantineIds is the exception: it still adds the all-quarantines
 * entry with count 0. DeleteItemsForAll also lets holders of the delete-outbox permission past the
 * locations check.
 */
#region Usings

using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using Microsoft.Extensions.Logging;

#endregion

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence;

public class QuarantineDatabasePreproc<T> : QuarantineDatabaseDelegate<T> where T : SellenorDBEntity
{
	#region fields

	/// <summary>
	/// Supplies the session user, used only for the delete-outbox permission check.
	/// </summary>
	private readonly ICurrentUserService _currentUserService;

	private readonly ILogger<QuarantineDatabasePreproc<T>> _logger;

	private readonly IPermissionsService _permissionsService;

	#endregion

	#region constructors

	public QuarantineDatabasePreproc(ILogger<QuarantineDatabasePreproc<T>> logger, ICurrentUserService currentUserService,
		IPermissionsService permissionsService, IQuarantineDatabaseInternal<T> parent) : base(parent)
	{
		_logger = logger;
		_currentUserService = currentUserService;
		_permissionsService = permissionsService;
	}

	#endregion

	#region properties

	/// <summary>
	/// The parent typed as the internal interface, which exposes the DisregardUser and
	/// IgnoreAllowedLocations flags and CreateAllQuarantine that the guards rely on.
	/// </summary>
	private IQuarantineDatabaseInternal<T> Parent => (IQuarantineDatabaseInternal<T>)base.Parent;

	#endregion

	#region methods

	/// <summary>
	/// Checks the session user from ICurrentUserService, not the user argument of the guarded call,
	/// against the DeleteOutbox member of the user-quarantine permission.
	/// </summary>
	private bool HasDeleteOutboxPermission()
	{
		var user = _currentUserService.GetCurrentUser();
		return _permissionsService.IsAllowed(user, ObjAccess.Perm_UserQuarantine.ClassSchema, ObjAccess.Perm_UserQuarantine.MemberSchema.DeleteOutbox);
	}

	/// <summary>
	/// Shared warning for the missing-identifier case; it logs only the user's display name.
	/// </summary>
	private static void LogNoUserIdentifier(ILogger logger, UserIdentifier user)
	{
		logger.LogWarning("No identifiers/email addresses for user {UserDisplayName}.", user.DisplayName);
	}

	#endregion

	#region interface implementations

	public override SellenorDbListTotal<T> GetFilteredItems(UserIdentifier user, ClientFilter filter)
	{
		// The identifier check runs first, so a user with neither identifiers nor locations is
		// logged once, as missing identifiers.
		if (!this.Parent.DisregardUser && user.Identifiers.Length == 0)
		{
			LogNoUserIdentifier(_logger, user);
			return SellenorDbListTotal<T>.Empty;
		}

		// Both flags come from the parent, so each backend instance decides whether users and
		// locations are enforced.
		if (!this.Parent.IgnoreAllowedLocations && user.AllowedLocations.Length == 0)
		{
			return SellenorDbListTotal<T>.Empty;
		}

		return this.Parent.GetFilteredItems(user, filter);
	}

	public override T GetItem(UserIdentifier user, string idStr, DirectionOption direction = DirectionOption.Inbox)
	{
		if (!this.Parent.DisregardUser && user.Identifiers.Length == 0)
		{
			LogNoUserIdentifier(_logger, user);
			return default;
		}

		if (!this.Parent.IgnoreAllowedLocations)
		{
			// The null test only matters when DisregardUser is set, because otherwise
			// user.Identifiers has already been read above.
			if (user == null || !user.AllowedLocations.Any())
			{
				return default;
			}
		}

		return this.Parent.GetItem(user, idStr, direction);
	}

	public override T GetItem(UserIdentifier user, string server, string locationKey, string itemKey,
		DirectionOption direction = DirectionOption.Inbox)
	{
		if (!this.Parent.DisregardUser && user.Identifiers.Length == 0)
		{
			LogNoUserIdentifier(_logger, user);
			return default;
		}

		if (!this.Parent.IgnoreAllowedLocations)
		{
			if (user == null || !user.AllowedLocations.Any())
			{
				return default;
			}
		}

		return this.Parent.GetItem(user, server, locationKey, itemKey, direction);
	}

	public override List<T> GetItems(UserIdentifier user, string[] ids, DirectionOption direction = DirectionOption.Inbox)
	{
		if (!this.Parent.DisregardUser && user.Identifiers.Length == 0)
		{
			LogNoUserIdentifier(_logger, user);
			return new List<T>();
		}

		if (!this.Parent.IgnoreAllowedLocations)
		{
			if (user == null || !user.AllowedLocations.Any())
			{
				return new List<T>();
			}
		}

		return this.Parent.GetItems(user, ids, direction);
	}

	public override void FillQuarantineIds(UserIdentifier user, List<QuarantineIdentifier> quarantines)
	{
		if (!this.Parent.DisregardUser && user.Identifiers.Length == 0)
		{
			// A user without identifiers still gets the all-quarantines entry with count 0, so
			// this path adds one entry instead of leaving the list untouched.
			var qtest = this.Parent.CreateAllQuarantine(0);
			quarantines.Add(qtest);
			LogNoUserIdentifier(_logger, user);
			return;
		}

		if (!this.Parent.IgnoreAllowedLocations)
		{
			if (user == null || !user.AllowedLocations.Any())
			{
				// Same fallback for a user with no allowed locations, without the warning.
				var qtest = this.Parent.CreateAllQuarantine(0);
				quarantines.Add(qtest);
				return;
			}
		}

		this.Parent.FillQuarantineIds(user, quarantines);
	}

	public override void FillServers(UserIdentifier user, List<string> servers)
	{
		if (!this.Parent.DisregardUser && user.Identifiers.Length == 0)
		{
			LogNoUserIdentifier(_logger, user);
			return;
		}

		// Length is read directly, so AllowedLocations must be non-null here unless
		// IgnoreAllowedLocations is set.
		if (!this.Parent.IgnoreAllowedLocations && user.AllowedLocations.Length == 0)
		{
			return;
		}

		this.Parent.FillServers(user, servers);
	}

	public override void FillJobTypes(UserIdentifier user, List<JobType> jobTypes)
	{
		if (!this.Parent.DisregardUser && user.Identifiers.Length == 0)
		{
			LogNoUserIdentifier(_logger, user);
			return;
		}

		if (!this.Parent.IgnoreAllowedLocations && user.AllowedLocations.Length == 0)
		{
			return;
		}

		this.Parent.FillJobTypes(user, jobTypes);
	}

	public override void FillJobNames(UserIdentifier user, List<string> jobNames)
	{
		if (!this.Parent.DisregardUser && user.Identifiers.Length == 0)
		{
			LogNoUserIdentifier(_logger, user);
			return;
		}

		if (!this.Parent.IgnoreAllowedLocations && user.AllowedLocations.Length == 0)
		{
			return;
		}

		this.Parent.FillJobNames(user, jobNames);
	}

	public override void FillLabels(UserIdentifier user, List<string> labels)
	{
		if (!this.Parent.DisregardUser && user.Identifiers.Length == 0)
		{
			LogNoUserIdentifier(_logger, user);
			return;
		}

		if (!this.Parent.IgnoreAllowedLocations && user.AllowedLocations.Length == 0)
		{
			return;
		}

		this.Parent.FillLabels(user, labels);
	}

	public override ICollection<ItemIdentifier> GetAllItemIds(UserIdentifier user, string locationId, string hostId)
	{
		if (!this.Parent.DisregardUser && user.Identifiers.Length == 0)
		{
			LogNoUserIdentifier(_logger, user);
			return new List<ItemIdentifier>();
		}

		if (!this.Parent.IgnoreAllowedLocations && user.AllowedLocations.Length == 0)
		{
			return new List<ItemIdentifier>();
		}

		return this.Parent.GetAllItemIds(user, locationId, hostId);
	}


	public override int DeleteItemsForAll(UserIdentifier user, ItemIdentifier.List ids)
	{
		if (!this.Parent.DisregardUser && user.Identifiers.Length == 0)
		{
			LogNoUserIdentifier(_logger, user);
			return 0;
		}

		// Permission holders skip the locations check. Without the permission, the call is blocked
		// only when AllowedLocations is non-null and empty. For example, with no permission, []
		// returns 0 while null is passed on to the parent.
		if (!HasDeleteOutboxPermission() && !this.Parent.IgnoreAllowedLocations && user.AllowedLocations != null &&
			user.AllowedLocations.Length == 0)
		{
			return 0;
		}

		return this.Parent.DeleteItemsForAll(user, ids);
	}

	public override int SetSEForAll(UserIdentifier user, ItemIdentifier.List ids, SellenorRFLSchemaElement se, object val)
	{
		if (!this.Parent.DisregardUser && user.Identifiers.Length == 0)
		{
			LogNoUserIdentifier(_logger, user);
			return 0;
		}

		if (!this.Parent.IgnoreAllowedLocations && user.AllowedLocations.Length == 0)
		{
			return 0;
		}

		return this.Parent.SetSEForAll(user, ids, se, val);
	}

	public override int SetLastRequestDate(UserIdentifier user, string[] idCol, IEnumerable<string> recipients, SellenorDateTime now,
		bool ignoreUserIdentifier)
	{
		{
			// ignoreUserIdentifier does not relax these guards; it is only passed on to the
			// parent.
			if (!this.Parent.DisregardUser && user.Identifiers.Length == 0)
			{
				LogNoUserIdentifier(_logger, user);
				return 0;
			}

			if (!this.Parent.IgnoreAllowedLocations && user.AllowedLocations.Length == 0)
			{
				return 0;
			}

			return this.Parent.SetLastRequestDate(user, idCol, recipients, now, ignoreUserIdentifier);
		}
	}

	#endregion

}
