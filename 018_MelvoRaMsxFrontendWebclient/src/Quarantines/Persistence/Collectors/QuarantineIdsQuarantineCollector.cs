/*
 * Collects one QuarantineIdentifier per row of location key, name and item count. Each location's
 * type is looked up by key in a case-insensitive map built from the known locations, with 0 used
 * for unknown keys. Locations hands out a sorted, read-only copy ordered by name, and Sum totals
 * the item counts.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Serializing;
using TC;

#endregion

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence.Collectors;

public class QuarantineIdsQuarantineCollector : SellenorDBIteratorSimple
{
	#region constants

	private const long DefaultLocationType = 0;

	#endregion

	#region fields

	private readonly Dictionary<string, long> _knownLocations;

	private readonly List<QuarantineIdentifier> _locations = new List<QuarantineIdentifier>();

	#endregion

	#region constructors

	public QuarantineIdsQuarantineCollector(IEnumerable<LocationBase> locations)
	{
		// Keys are the ObjectIDs as strings compared ignoring case; ToDictionary throws if two
		// locations produce the same key under that comparison.
		this._knownLocations = locations.ToDictionary(x => x.ObjectID.ToString(), x => x.LocType, StringComparer.OrdinalIgnoreCase);
	}

	#endregion

	#region properties

	public List<SellenorRFLSchemaElement> Columns =>
		new List<SellenorRFLSchemaElement>
		{
			QuarantineItem.MemberSchema.LocationKey,
			QuarantineItem.MemberSchema.LocationName,
			QuarantineItem.MemberSchema.NumberOfItems
		};

	public IReadOnlyCollection<QuarantineIdentifier> Locations =>
		this._locations.OrderBy(qi => qi.LocationName).ToList().AsReadOnly();

	public int Sum => this._locations.Sum(x => x.ItemCountInt);

	#endregion

	#region interface implementations

	public override bool ProcessRow(IEnumerable<object> row)
	{
		var enumerable = (row as object[]) ?? row.ToArray();
		// A row must hold exactly the three requested columns; any other length returns false
		// instead of true and adds nothing.
		if (enumerable.Length != this.Columns.Count)
		{
			return false;
		}

		// ID, NAME, COUNT
		var id = enumerable[0].ToString();
		// A key absent from the known locations, such as a location not in the list passed in,
		// gets type 0.
		if (!this._knownLocations.TryGetValue(id, out var locationType))
		{
			locationType = DefaultLocationType;
		}

		this._locations.Add(new QuarantineIdentifier
		{
			LocationId = id,
			LocationName = enumerable[1].ToString(),
			ItemCount = enumerable[2].ToString(),
			LocationType = locationType.ToString()
		});

		return true;
	}

	#endregion
}
