/*
 * Turns a TrailerDocumentFilter into database selector criteria, plus a second pass over documents
 * that are already loaded. ApplySelector builds an AND selector from the document-type conditions
 * and from each filter field that is set, then merges in a selector passed by the caller.
 * FilterAfter matches the free-text search string in memory against names, bodies and date text,
 * which the selector does not see.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Serializing;

using TC;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments;

internal static class TrailerDocumentFilterExtensions
{
	/// <summary>
	/// DisplayName and BodyHtml become LIKE tests wrapped in "*" on both sides, so "abc" is sent as
	/// "*abc*". Date fields become span selectors, and Active becomes an equality test.
	/// </summary>
	public static SellenorDBSelector ApplySelector(this TrailerDocumentFilter self, SellenorDBSelector selector = null)
	{
		var finalSelector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
		finalSelector.AddNodes(CreateFiltersForDocumentType(self));
		if (!string.IsNullOrWhiteSpace(self.DisplayName))
		{
			finalSelector.AddNode(SellenorDBFilter.F(TrailerDocument.MemberSchema.DisplayName, "*" + self.DisplayName + "*", SellenorDBFilter.Compare.LIKE));
		}

		if (!string.IsNullOrWhiteSpace(self.BodyHtml))
		{
			finalSelector.AddNode(SellenorDBFilter.F(TrailerDocument.MemberSchema.BodyHtml, "*" + self.BodyHtml + "*", SellenorDBFilter.Compare.LIKE));
		}

		if (self.StartDate != null)
		{
			finalSelector.AddNode(DateTimeBracket.CreateDateTimeSpanSelector(TrailerDocument.MemberSchema.DateStart, self.StartDate));
		}

		if (self.EndDate != null)
		{
			finalSelector.AddNode(DateTimeBracket.CreateDateTimeSpanSelector(TrailerDocument.MemberSchema.DateEnd, self.EndDate));
		}

		if (self.LastModDate != null)
		{
			finalSelector.AddNode(DateTimeBracket.CreateDateTimeSpanSelector(SellenorDBEntity.MemberSchema.LastModDate, self.LastModDate));
		}

		if (self.Active != null)
		{
			finalSelector.AddNode(SellenorDBFilter.F(TrailerDocument.MemberSchema.Active, self.Active.Value, SellenorDBFilter.Compare.EQ));
		}

		// If the filter added nothing, the caller's selector is returned unchanged, or the shared
		// empty selector when none was given.
		if (finalSelector.Empty)
		{
			return selector ?? SellenorDBSelector.EmptyDBSelector;
		}

		if (selector == null)
		{
			return finalSelector;
		}

		// The caller's filter tree becomes one more AND node, so its conditions must hold as well,
		// and its sorters are carried over into the new selector.
		finalSelector.AddNode(selector.Filter.Filter);
		finalSelector.AddNodes(selector.Sorter);
		return finalSelector;
	}

	/// <summary>
	/// AllDocuments adds no condition. UserDocuments requires MasterID equal to 0. Both master
	/// types require MasterID below 0 and differ only in AllowOverride being true or false. An
	/// unknown enum value throws.
	/// </summary>
	public static IEnumerable<SellenorDBFilter.SellenorDBFilterNode> CreateFiltersForDocumentType(this TrailerDocumentFilter filter)
	{
		var filters = new List<SellenorDBFilter.SellenorDBFilterNode>();
		switch (filter.DocumentType)
		{
			case DocumentType.AllDocuments:
				break;
			case DocumentType.UserDocuments:
				filters.Add(new SellenorDBFilter.SellenorDBFilterNode(SellenorDBEntity.MemberSchema.MasterID, 0, SellenorDBFilter.Compare.EQ, true));
				break;
			case DocumentType.MasterDocumentsOverwritable:
				filters.Add(new SellenorDBFilter.SellenorDBFilterNode(SellenorDBEntity.MemberSchema.MasterID, 0, SellenorDBFilter.Compare.LT, true));
				filters.Add(new SellenorDBFilter.SellenorDBFilterNode(TrailerDocument.MemberSchema.AllowOverride, true, SellenorDBFilter.Compare.EQ, true));
				break;
			case DocumentType.MasterDocumentsNotOverwritable:
				filters.Add(new SellenorDBFilter.SellenorDBFilterNode(SellenorDBEntity.MemberSchema.MasterID, 0, SellenorDBFilter.Compare.LT, true));
				filters.Add(new SellenorDBFilter.SellenorDBFilterNode(TrailerDocument.MemberSchema.AllowOverride, false, SellenorDBFilter.Compare.EQ, true));
				break;
			default:
				throw new ArgumentOutOfRangeException(nameof(filter.DocumentType), filter.DocumentType, null);
		}

		return filters;
	}

	/// <summary>
	/// A null input gives an empty sequence rather than an error.
	/// </summary>
	public static IEnumerable<TC.Poco.TrailerDocument> FilterAfter(this TrailerDocumentFilter self, IEnumerable<TC.Poco.TrailerDocument> entities)
	{
		if (entities == null)
		{
			return Enumerable.Empty<TC.Poco.TrailerDocument>();
		}

		return entities
			.FilterBySearchStringOverall(self.SearchString);
	}

	/// <summary>
	/// A blank search returns the input as is. Otherwise the Where is lazy and runs when the result
	/// is enumerated. Dates are compared in the "s" format, yyyy-MM-ddTHH:mm:ss, so the search
	/// "T10" matches any date whose hour is 10.
	/// </summary>
	private static IEnumerable<TC.Poco.TrailerDocument> FilterBySearchStringOverall(this IEnumerable<TC.Poco.TrailerDocument> entities, string searchString)
	{
		if (string.IsNullOrWhiteSpace(searchString))
		{
			return entities;
		}

		// A null display name or body HTML does not match, and the other fields are still
		// checked.
		return entities.Where(e =>
			e.DisplayName?.Contains(searchString, StringComparison.InvariantCultureIgnoreCase) == true
			|| e.BodyHtml?.Contains(searchString, StringComparison.InvariantCultureIgnoreCase) == true
			|| e.DateStart?.ToString("s").Contains(searchString, StringComparison.InvariantCultureIgnoreCase) == true
			|| e.DateEnd?.ToString("s").Contains(searchString, StringComparison.InvariantCultureIgnoreCase) == true
			|| e.LastModDate?.ToString("s").Contains(searchString, StringComparison.InvariantCultureIgnoreCase) == true);
	}
}
