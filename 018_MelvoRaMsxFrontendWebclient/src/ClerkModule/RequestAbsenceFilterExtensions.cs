/*
 * Applies a RequestAbsenceFilter in two stages. Priority, start date, end date and Active become
 * database filter nodes on a selector. DisplayName, absentee name and deputy name are matched in
 * memory on absences that have already been loaded.
 */
using Clerk;
using Poco = Clerk.Poco;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule;

internal static class RequestAbsenceFilterExtensions
{
  /// <summary>
  /// Each field that is set adds one node. The After and Before bounds compare strictly, with GT
  /// and LT, so an absence starting exactly on the After value is excluded. For example, Priority 2
  /// with StartDate.After set yields two nodes, followed by the filter and sort nodes copied from
  /// sel.
  /// </summary>
  public static SellenorDBSelector ApplySelector(this RequestAbsenceFilter self, SellenorDBSelector sel)
  {
    SellenorDBSelector sellenorDBSelector = new SellenorDBSelector();
    if (self.Priority.HasValue)
    {
      sellenorDBSelector.AddNode(SellenorDBFilter.F(Absence.MemberSchema.Priority, self.Priority.Value, SellenorDBFilter.Compare.EQ));
    }
    if (self.StartDate != null)
    {
      if (self.StartDate.After.HasValue)
      {
        sellenorDBSelector.AddNode(SellenorDBFilter.F(Absence.MemberSchema.StartDate, new SellenorDateTime(self.StartDate.After.Value), SellenorDBFilter.Compare.GT));
      }
      if (self.StartDate.Before.HasValue)
      {
        sellenorDBSelector.AddNode(SellenorDBFilter.F(Absence.MemberSchema.StartDate, new SellenorDateTime(self.StartDate.Before.Value), SellenorDBFilter.Compare.LT));
      }
    }
    if (self.EndDate != null)
    {
      if (self.EndDate.After.HasValue)
      {
        sellenorDBSelector.AddNode(SellenorDBFilter.F(Absence.MemberSchema.EndDate, new SellenorDateTime(self.EndDate.After.Value), SellenorDBFilter.Compare.GT));
      }
      if (self.EndDate.Before.HasValue)
      {
        sellenorDBSelector.AddNode(SellenorDBFilter.F(Absence.MemberSchema.EndDate, new SellenorDateTime(self.EndDate.Before.Value), SellenorDBFilter.Compare.LT));
      }
    }
    if (self.Active.HasValue)
    {
      sellenorDBSelector.AddNode(SellenorDBFilter.F(Absence.MemberSchema.Active, self.Active.Value, SellenorDBFilter.Compare.EQ));
    }
    // When no field is set, the caller's selector is returned unchanged instead of a copy.
    if (sellenorDBSelector.Empty)
    {
      return sel;
    }
    // The caller's existing filter and sorters are appended after the new nodes, so the original
    // restrictions and order are kept.
    sellenorDBSelector.AddNode(sel.Filter.Filter);
    sellenorDBSelector.AddNodes(sel.Sorter);
    return sellenorDBSelector;
  }

  /// <summary>
  /// All three name filters match case-insensitive substrings, and each one is applied only when
  /// its search text is non-empty. A filter for "ann" therefore keeps "Joanna".
  /// </summary>
  public static SellenorList<Poco.Absence> ApplyFilter(this RequestAbsenceFilter self, SellenorList<Poco.Absence> absences)
  {
    IEnumerable<Poco.Absence> entities = absences.Entities;
    if (!string.IsNullOrEmpty(self.DisplayName))
    {
      entities = entities.Where((Poco.Absence abs) => abs.DisplayName.Contains(self.DisplayName, StringComparison.InvariantCultureIgnoreCase));
    }
    if (!string.IsNullOrEmpty(self.Absentee?.DisplayName))
    {
      // Absences without an absentee never match an absentee name filter.
      entities = entities.Where((Poco.Absence abs) => abs.Absentee?.DisplayName?.Contains(self.Absentee.DisplayName, StringComparison.InvariantCultureIgnoreCase) ?? false);
    }
    if (!string.IsNullOrEmpty(self.Deputy?.DisplayName))
    {
      // Absences without a deputy are dropped whenever a deputy name filter is given.
      entities = entities.Where((Poco.Absence abs) => abs?.Deputy?.DisplayName.Contains(self.Deputy.DisplayName, StringComparison.InvariantCultureIgnoreCase) ?? false);
    }
    return new SellenorList<Poco.Absence>(entities);
  }
}
