/*
 * Collects OData $filter clauses through chained With* calls and joins them in Build. Blank or
 * false inputs add nothing, and string values have single quotes doubled so a quote cannot end the
 * literal. When there are several clauses, Build wraps each one in parentheses, so the or-chain
 * from WithPrefix stays grouped inside the and-chain.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Msx.Directory.Azure
{
	public class FilterBuilder
	{
		public static readonly string[] UserProperties = new[]
		{
			"displayName",
			"givenName",
			"surname",
			"mail",
			"userPrincipalName",
			"mailNickname"
		};

		public static readonly string[] ContactsProperties = new[]
		{
			"displayName",
			"givenName",
			"surname",
			"mail",
			"mailNickname"
		};

		public static readonly string[] GroupProperties = new[]
		{
			"displayName",
			"mailNickname"
		};

		private readonly List<string> _filterList = new List<string>();

		public FilterBuilder WithAzureFilter(string azureFilter)
		{
			if (!string.IsNullOrWhiteSpace(azureFilter))
			{
				_filterList.Add(azureFilter);
			}

			return this;
		}

		public FilterBuilder WithDisplayName(string displayName)
		{
			if (!string.IsNullOrWhiteSpace(displayName))
			{
				_filterList.Add($"displayName eq '{displayName.Replace("'", "''")}'");
			}

			return this;
		}

		public FilterBuilder WithValidDisplayName()
		{
			_filterList.Add("not(displayName eq null or displayName eq ' ')");
			return this;
		}

		public FilterBuilder WithMailEnabled(bool mailEnabled)
        {
			if (mailEnabled)
			{
				_filterList.Add("mailEnabled eq true");
			}
			return this;

		}

		public FilterBuilder WithMailSet(bool mailSet)
		{
			if(mailSet)
            {
				_filterList.Add("not(mail eq null or mail eq ' ')");
            }
			return this;
		}

		/// <summary>
		/// Produces one clause that ORs a startswith test per property. For example, prefix "O'N"
		/// with displayName and mail gives startswith(displayName,'O''N') or
		/// startswith(mail,'O''N'). A missing prefix or an empty props array adds nothing.
		/// </summary>
		public FilterBuilder WithPrefix(string prefix, string[] props)
		{
			if (string.IsNullOrWhiteSpace(prefix) || props == null || props.Length == 0)
			{
				return this;
			}

			var escapedPrefix = prefix.Replace("'", "''");
			var filter = props.Select(prop => $"startswith({prop},'{escapedPrefix}')");
			var pf = string.Join(" or ", filter);
			_filterList.Add(pf);
			return this;
		}

		/// <summary>
		/// No clauses give an empty string and one clause is returned bare. Clauses A and B give
		/// "(A) and (B)".
		/// </summary>
		public string Build()
		{
			switch (_filterList.Count)
			{
				case 0:
					return string.Empty;
				case 1:
					return _filterList[0];
				default:
					var filterListWithBrackets = _filterList.Select(f => $"({f})");

					return string.Join(" and ", filterListWithBrackets);
			}
		}
	}
}
