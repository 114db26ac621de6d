using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util.Extensions.Chunks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence.Collectors;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence;

/// <summary>
/// Filtered reads, quarantine lists and writes of the quarantine item store.
/// </summary>
public partial class DatabaseQuarantineItem<T>
{
  /// <summary>
  /// One page of the items matching the filter; TotalCount counts every match without the page
  /// limit.
  /// </summary>
  public override SellenorDbListTotal<TC.QuarantineItem> GetFilteredItems(UserIdentifier user, ClientFilter filter)
  {
    var locations = IgnoreAllowedLocations ? [] : user.AllowedLocations;
    var identifiers = DisregardUser ? [] : user.Identifiers;
    var selector = ItemSelector.CreateForQuarantineItem(identifiers, locations, filter);

    using var database = OpenDatabase();
    var context = database.DB.CreateContext();
    context.Registrar = new UniqueRegistration(context, 0);
    context.LoadEntities<T>(out var items, selector);
    var total = database.DB.Count(Schema, selector);

    return new SellenorDbListTotal<TC.QuarantineItem>(total, items);
  }

  /// <summary>
  /// Adds the entry for all quarantines first, then one entry per location with its item count.
  /// </summary>
  public override void FillQuarantineIds(UserIdentifier user, List<QuarantineIdentifier> quarantines)
  {
    var locations = IgnoreAllowedLocations ? [] : user.AllowedLocations;
    var identifiers = DisregardUser ? [] : user.Identifiers;
    var selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
    if (locations.Length != 0)
    {
      AddLocationFilterNodes(selector, locations);
    }

    AddUserIdFilters(selector, identifiers, DirectionOption.Inbox);

    var knownLocations = TransactionFactory.CreateReadonlyContextTC().LoadEntities<TC.LocationBase>();
    var collector = new QuarantineIdsQuarantineCollector(knownLocations);
    using var database = OpenDatabase();
    database.DB.IterateDistinct(collector, Schema, collector.Columns, selector);

    quarantines.Add(CreateAllQuarantine(collector.Sum));
    quarantines.AddRange(collector.Locations);
  }

  /// <summary>
  /// Sets the value on every row of the given mails, whichever user they belong to.
  /// </summary>
  public override int SetSEForAll(UserIdentifier user, ItemIdentifier.List ids, SellenorRFLSchemaElement se, object val)
  {
    var items = GetAllItemsByItems(user, ids.Items);
    if (items.Count == 0)
    {
      return 0;
    }

    var context = items[0].DBContext;
    foreach (var item in items)
    {
      se.SetData(item, val);
      context.UpdateEntity(item);
    }

    return items.Count;
  }

  /// <summary>
  /// Writes now as the last request date of the rows with the given IDs; the rows are limited to
  /// the user unless ignoreUserIdentifier is set.
  /// </summary>
  public override int SetLastRequestDate(UserIdentifier user, string[] idCol, IEnumerable<string> recipients, SellenorDateTime now,
    bool ignoreUserIdentifier)
  {
    var rows = ConvertRowIds(idCol);
    if (rows.Count == 0)
    {
      return 0;
    }

    var locations = IgnoreAllowedLocations ? [] : user.AllowedLocations;
    var identifiers = DisregardUser || ignoreUserIdentifier ? [] : user.Identifiers;

    using var database = OpenDatabase();
    var context = database.DB.CreateContext();
    var count = 0;
    foreach (var rowsChunk in rows.Chunk(_webClientConfiguration.QuarantineProcessChunkSize))
    {
      foreach (var item in ExecuteLoadEntitiesForRows(rowsChunk, locations, identifiers, DirectionOption.All, context))
      {
        item.LastRequestDate = now;
        context.UpdateEntity(item);
        count++;
      }
    }

    return count;
  }

  /// <summary>
  /// Fills the collector with the distinct values of its column, limited to the rows of its user
  /// identifiers when there are any.
  /// </summary>
  private void GetUniqueListOfColumn(QuarantineCollector collector)
  {
    var selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
    if (collector.UserIdentifiers.Any())
    {
      var bracket = SellenorDBFilter.OR;
      foreach (var id in collector.UserIdentifiers)
      {
        bracket.AddNode(SellenorDBFilter.F(collector.IdentifierColumn, id, SellenorDBFilter.Compare.EQ, false));
      }

      selector.AddNode(bracket);
    }

    using var database = OpenDatabase();
    database.DB.IterateDistinct(collector, collector.Schema, collector.Columns, selector);
  }
}
