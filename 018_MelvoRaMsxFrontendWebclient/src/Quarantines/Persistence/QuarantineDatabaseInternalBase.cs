/*
 * Abstract base for quarantine database backends: it holds the logger, transaction factory and
 * connection for subclasses and leaves every query and update abstract. Subclasses use its helpers
 * to turn caller input into selector filters. String row IDs are parsed to longs and become ID
 * equality nodes, and location keys become equality nodes under an OR bracket. It also builds the
 * pseudo-entry that stands for all quarantines.
 */
#region Usings

using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using Microsoft.Extensions.Logging;
using Root = TC.Root;
using ToolConfiguration = MelvoRa.Gemini.ToolConfiguration;

#endregion

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence;



public abstract class QuarantineDatabaseInternalBase<T> : IQuarantineDatabaseInternal<T> where T : TC.QuarantineItem, new()
{

	#region constructors

	protected QuarantineDatabaseInternalBase(ILogger logger, Data.ITransactionFactory transactionFactory, ToolConfiguration.DatabaseConnection connection)
	{
		TransactionFactory = transactionFactory;
		Logger = logger;
		Connection = connection;
	}

	#endregion

	#region properties

	protected Data.ITransactionFactory TransactionFactory { get; }
	protected ILogger Logger { get; }
	protected ToolConfiguration.DatabaseConnection Connection { get; }

	#endregion

	#region methods

	/// <summary>
	/// Synthetic entry with ID "*" covering every quarantine; QuarantineDatabasePreproc adds it
	/// with count 0 when a user may see nothing.
	/// </summary>
	public QuarantineIdentifier CreateAllQuarantine(int itemCount)
	{
		return new QuarantineIdentifier
		{
			LocationName = "All Quarantines",
			LocationId = "*",
			ItemCountInt = itemCount
		};
	}

	/// <summary>
	/// No values add nothing, and one value adds a single node using F's default compare and case
	/// settings. Two or more values add an OR bracket of case-sensitive EQ nodes, so ["a","b"]
	/// gives OR(key = a, key = b).
	/// </summary>
	protected void AddFilterNodes(SellenorDBFilter.Bracket selector, SellenorRFLSchemaElement element, string[] values)
	{
		if (values.Length == 0)
		{
			return;
		}

		if (values.Length == 1)
		{
			selector.AddNode(SellenorDBFilter.F(element, values[0]));
		}
		else
		{
			var bracket = SellenorDBFilter.OR;

			foreach (var value in values)
			{
				bracket.AddNode(SellenorDBFilter.F(element, value, SellenorDBFilter.Compare.EQ, caseSensitive: true));
			}

			selector.AddNode(bracket);
		}
	}


	/// <summary>
	/// Adds an OR bracket to the selector on every call; with empty locationIds the bracket has no
	/// children, and with one ID it wraps a single node.
	/// </summary>
	protected void AddLocationFilterNodes(SellenorDBSelector sel, string[] locationIds)
	{
		var bracket = SellenorDBFilter.OR;
		this.AddFilterNodes(bracket, TC.QuarantineItem.MemberSchema.LocationKey, locationIds);
		sel.AddNode(bracket);
	}

	/// <summary>
	/// Null yields an empty list; entries that do not parse as long are logged as errors and
	/// dropped, so ["12","x","7"] gives [12, 7].
	/// </summary>
	protected IList<long> ConvertRowIds(string[] idCol)
	{
		if (idCol == null)
		{
			return new List<long>();
		}

		var rowIds = new List<long>();

		foreach (var idStr in idCol)
		{
			if (!long.TryParse(idStr, out var idLong))
			{
				this.Logger.LogError("ID {IdToConvert} could not be converted to long!", idStr);
				continue;
			}

			rowIds.Add(idLong);
		}

		return rowIds;
	}

	/// <summary>
	/// No IDs add nothing; one ID adds a single case-sensitive EQ node on the entity ID; several
	/// add an OR bracket of such nodes, one per ID.
	/// </summary>
	protected void AddRowIdNodes(SellenorDBSelector sel, IEnumerable<long> rowIds)
	{
		if (!rowIds.Any())
		{
			return;
		}

		if (rowIds.Count() == 1)
		{
			sel.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, rowIds.First(), SellenorDBFilter.Compare.EQ, caseSensitive: true));
		}
		else
		{
			var bracket = SellenorDBFilter.OR;
			foreach (var id in rowIds)
			{
				bracket.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, id, SellenorDBFilter.Compare.EQ, caseSensitive: true));
			}

			sel.AddNode(bracket);
		}
	}

	#endregion

	#region interface implementations

	/// <summary>
	/// Each data operation is left to the concrete backend.
	/// </summary>
	public abstract SellenorDbListTotal<T> GetFilteredItems(UserIdentifier user, ClientFilter filter);

	public abstract T GetItem(UserIdentifier user, string idStr, DirectionOption direction = DirectionOption.Inbox);

	public abstract T GetItem(UserIdentifier user, string server, string locationKey, string itemKey, DirectionOption direction = DirectionOption.Inbox);


	public abstract List<T> GetItems(UserIdentifier user, string[] ids, DirectionOption direction = DirectionOption.Inbox);


	public abstract void FillQuarantineIds(UserIdentifier user, List<QuarantineIdentifier> quarantines);

	public abstract void FillServers(UserIdentifier user, List<string> servers);

	public abstract void FillJobTypes(UserIdentifier user, List<JobType> jobTypes);

	public abstract void FillJobNames(UserIdentifier user, List<string> jobNames);

	public abstract void FillLabels(UserIdentifier user, List<string> labels);

	public abstract ICollection<ItemIdentifier> GetAllItemIds(UserIdentifier user, string locationId, string hostId);

	public abstract int DeleteItems(UserIdentifier user, ItemIdentifier.List ids);

	public abstract int DeleteItemsForAll(UserIdentifier user, ItemIdentifier.List ids);

	public abstract int SetSEForAll(UserIdentifier user, ItemIdentifier.List ids, SellenorRFLSchemaElement se, object val);

	public abstract int ChangeReviewStatusToBlocked(UserIdentifier user, ItemIdentifier.List ids);

	public abstract int ChangeReviewStatusToReleased(UserIdentifier user, ItemIdentifier.List ids);

	public abstract int ChangeLabel(UserIdentifier user, ItemIdentifier.List ids, string label);

	public abstract int SetLastRequestDate(UserIdentifier user, string[] idCol, IEnumerable<string> recipients, SellenorDateTime now,
		bool ignoreUserIdentifier);

	/// <summary>
	/// QuarantineDatabasePreproc reads these flags. IgnoreAllowedLocations turns off its
	/// allowed-locations check, and DisregardUser turns off its identifier check.
	/// </summary>
	public abstract bool IgnoreAllowedLocations { get; }
	public abstract bool DisregardUser { get; }

	#endregion

}
