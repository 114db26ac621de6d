/*
 * Filters, sorts and pages an in-memory tenant list. ApplyFilterAndSort runs
 * PagingFilter.ApplyFilter and then PagingSort.Sort on the SellenorList entities, skipping
 * whichever is null, and ApplyLimitAndOffset then slices that sorted result. Every step builds a
 * deferred LINQ query, so predicates, sort keys and the bad-column exception run only on
 * enumeration, apart from the one list the filter materializes when a date bound or global search
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TNT.Poco;
using static TNT.Root;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using static MelvoRa.Gemini.Poco.PocoEntity;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
	public class TenantPagingOptions
	{
		public sealed class PagingSort
		{
			public bool Ascending { get; set; } 
			public string Column { get; set; }

			internal IEnumerable<Tenant> Sort(IEnumerable<Tenant> filterdTenants)
			{
				// An empty or blank column falls back to DisplayName, and the default is written
				// back into Column, so the object keeps it after the call.
				if (string.IsNullOrWhiteSpace(Column))
				{
					Column = "DisplayName";
				}

				return Ascending
					? filterdTenants.OrderBy(x => GetSortString(x, Column), StringComparer.OrdinalIgnoreCase)
					: filterdTenants.OrderByDescending(x => GetSortString(x, Column), StringComparer.OrdinalIgnoreCase);
			}

			/// <summary>
			/// Every column is compared as text, ignoring case, so non-text columns become strings
			/// whose text order matches their natural order.
			/// </summary>
			private static string GetSortString(Tenant tenant, string sortColumn)
			{
				if (string.Equals(sortColumn, nameof(Tenant.DisplayName), StringComparison.OrdinalIgnoreCase))
				{
					return tenant.DisplayName;
				}

				if (string.Equals(sortColumn, "ServerDeploymentsCount", StringComparison.OrdinalIgnoreCase) ||
					string.Equals(sortColumn, "ui_deployCount", StringComparison.OrdinalIgnoreCase))
				{
					// The count is zero-padded to seven digits so text order matches number order:
					// 9 becomes 0000009 and sorts before 0000012. A missing ServerStates_Ref gives
					// an empty string, which sorts before every count.
					return tenant.ServerStates_Ref?.Count.ToString()!.PadLeft(7, '0') ?? string.Empty;
				}

				if (string.Equals(sortColumn, "MasterConfigDisplayName", StringComparison.OrdinalIgnoreCase) ||
					string.Equals(sortColumn, "MasterConfig_Ref.DisplayName", StringComparison.OrdinalIgnoreCase))
				{
					return tenant.MasterConfig_Ref?.DisplayName ?? string.Empty;
				}

				if (string.Equals(sortColumn, nameof(Tenant.State), StringComparison.OrdinalIgnoreCase))
				{
					return tenant.State.ToString();
				}

				if (string.Equals(sortColumn, nameof(Tenant.ExpiringDate), StringComparison.OrdinalIgnoreCase))
				{
					// The s format yields yyyy-MM-ddTHH:mm:ss, whose text order is chronological;
					// tenants without a date sort first when ascending.
					return tenant.ExpiringDate?.ToString("s") ?? string.Empty;
				}

				// OrderBy evaluates keys only on enumeration, so an unknown column throws then,
				// and an empty tenant list never throws.
				throw new ExceptionBadRequest($"'{sortColumn}' is not a valid sort column");
			}
		}

		public sealed class PagingFilter
		{
			private static readonly List<string> DirectoryAdFilterValues = new() { nameof(Tenant.DirectoryAD), "ad", "active directory", "activedirectory" };
			private static readonly List<string> DirectoryAzureFilterValues = new() { nameof(Tenant.DirectoryAzure), "azure", "entraid", "entra id" };
			public string Global { get; set; }
			public string DisplayName { get; set; }
			public TenantState? State { get; set; }
			public string MasterConfigName { get; set; }
			public string DirectoryType { get; set; }
			public DateTime? LicenseExpiringDateFrom { get; set; }
			public DateTime? LicenseExpiringDateTo { get; set; }

			/// <summary>
			/// True when a date bound or global search is set; ApplyFilter then copies the earlier
			/// results into a list before applying those predicates.
			/// </summary>
			private bool PreloadLicenseExpiringDate => LicenseExpiringDateFrom != null || LicenseExpiringDateTo != null || !string.IsNullOrWhiteSpace(Global);

			/// <summary>
			/// Returns true when any collected text contains match, ignoring case.
			/// </summary>
			private static bool MatchesSearchString(string match, Tenant tenant)
			{
				var values = new HashSet<string> {
					tenant.DisplayName,
					tenant.State.ToString()
				};
				// State is numeric, so names are added for the three known states: 'prov' then
				// matches a provisioned tenant. Other states match only by their number text.
				switch (tenant.State)
				{
					case (long)TenantState.Provisioned:
						values.Add(TenantState.Provisioned.ToString("G"));
						break;
					case (long)TenantState.Created:
						values.Add(TenantState.Created.ToString("G"));
						break;
					case (long)TenantState.Revoked:
						values.Add(TenantState.Revoked.ToString("G"));
						break;
				}

				if (tenant.ExpiringDate != null)
				{
					// The expiry is searchable as a short date plus the current culture's long
					// time pattern.
					var expiringDate = new SellenorDateTime(tenant.ExpiringDate.Value, tenant.ExpiringDate.Value.Kind != DateTimeKind.Utc);
					values.Add(string.Concat(expiringDate.ToShortDateString(), " ", expiringDate.AsFormattedString(System.Globalization.DateTimeFormatInfo.CurrentInfo.LongTimePattern)));
				}

				if (tenant.MasterConfig_Ref != null)
				{
					values.Add(tenant.MasterConfig_Ref.DisplayName);
				}

				if (tenant.DirectoryAD != null)
				{
					foreach (var value in DirectoryAdFilterValues)
					{
						values.Add(value);
					}
				}

				if (tenant.DirectoryAzure != null)
				{
					foreach (var value in DirectoryAzureFilterValues)
					{
						values.Add(value);
					}
				}

				return values.Any(x => x.Contains(match, StringComparison.OrdinalIgnoreCase));
			}

			internal IEnumerable<Tenant> ApplyFilter(IEnumerable<Tenant> filterdTenants)
			{
				if (!string.IsNullOrWhiteSpace(DisplayName))
				{
					filterdTenants = filterdTenants.Where(x => x.DisplayName.Contains(DisplayName, StringComparison.OrdinalIgnoreCase));
				}

				if (State != null)
				{
					filterdTenants = filterdTenants.Where(x => x.State == (long)State);
				}

				if (!string.IsNullOrWhiteSpace(MasterConfigName))
				{
					filterdTenants = filterdTenants.Where(x => x.MasterConfig_Ref != null && x.MasterConfig_Ref.DisplayName.Contains(MasterConfigName, StringComparison.OrdinalIgnoreCase));
				}

				if (!string.IsNullOrWhiteSpace(DirectoryType))
				{
					// A DirectoryType matching neither alias list applies no directory filter.
					if (DirectoryAdFilterValues.Exists(x => x.Equals(DirectoryType, StringComparison.OrdinalIgnoreCase)))
					{
						filterdTenants = filterdTenants.Where(x => x.DirectoryAD != null);
					}
					else if (DirectoryAzureFilterValues.Exists(x => x.Equals(DirectoryType, StringComparison.OrdinalIgnoreCase)))
					{
						filterdTenants = filterdTenants.Where(x => x.DirectoryAzure != null);
					}
				}

				if (PreloadLicenseExpiringDate)
				{
					filterdTenants = filterdTenants.ToList();
					if (LicenseExpiringDateFrom != null)
					{
						// Both bounds are inclusive, and any date bound drops tenants without an
						// expiry date.
						filterdTenants = filterdTenants.Where(x => x.ExpiringDate != null && x.ExpiringDate >= LicenseExpiringDateFrom);
					}

					if (LicenseExpiringDateTo != null)
					{
						filterdTenants = filterdTenants.Where(x => x.ExpiringDate != null && x.ExpiringDate <= LicenseExpiringDateTo);
					}

					if (!string.IsNullOrWhiteSpace(Global))
					{
						filterdTenants = filterdTenants.Where(x => MatchesSearchString(Global, x));
					}
				}

				return filterdTenants;
			}
		}

		public int? Limit { get; set; }
		public int? Offset { get; set; }
		public PagingSort Sort { get; set; }
		public PagingFilter Filter { get; set; }

		public IEnumerable<Tenant> ApplyFilterAndSort(SellenorList<Tenant> unfilteredTenants)
		{
			IEnumerable<Tenant> tenants = unfilteredTenants.Entities.AsEnumerable();
			tenants = Filter?.ApplyFilter(tenants) ?? tenants;
			tenants = Sort?.Sort(tenants) ?? tenants;
			return tenants;
		}

		public IEnumerable<Tenant> ApplyLimitAndOffset(IEnumerable<Tenant> tenants)
		{
			// Skip runs before Take, so Offset 20 and Limit 10 return the 21st to 30th tenants.
			if (Offset != null)
			{
				tenants = tenants.Skip(Offset.Value);
			}

			if (Limit != null)
			{
				tenants = tenants.Take(Limit.Value);
			}

			return tenants;
		}
	}
}
