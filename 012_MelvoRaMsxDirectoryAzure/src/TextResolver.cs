/*
 * Resolves keys for one Azure user or contact by reading properties of the full Graph object,
 * which Create fetches through the Directory. Keys that match no property, or whose value is
 * empty, go to the parent resolver through TextResolverDelegate. A static alias table maps
 * LDAP-style names to Graph names before each lookup.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Msx.Directory;

namespace MelvoRa.Msx.Directory.Azure
{
	internal class TextResolver : TextResolverDelegate
	{
		private readonly User _user;
		protected TextResolver(User user, ITextResolver parent = null) : base(parent)
		{
			_user = user;
		}

		private static readonly Dictionary<string, string> Mapping = new Dictionary<string, string>();

		static TextResolver()
		{
			Mapping["l"] = "city";
			Mapping["company"] = "companyName";
			Mapping["co"] = "country";
			Mapping["displayName"] = "displayName";
			Mapping["sn"] = "surname";
			Mapping["st"] = "state";
			Mapping["title"] = "jobTitle";
		}

		public static TextResolver Create(MelvoRa.Msx.Directory.User user, Directory directory, bool isContact, ITextResolver parent = null)
		{
			// isContact selects whether UniqueId is looked up as a contact or as a user, which
			// decides the property table the wrapped User uses.
			var resultingUser = isContact ? new User(directory.GetContactByIdentifierInternal(user.UniqueId)) : new User(directory.GetUserByIdentifierInternal(user.UniqueId));
		
			return new TextResolver(resultingUser, parent);
		}

		public override bool ResolveString(out string result, string key, string defaultValue, ref bool encodedForHtml)
		{
			if (!HasAdProperty(key))
			{
				return base.ResolveString(out result, key, defaultValue, ref encodedForHtml);
			}

			encodedForHtml = false;
			result = GetAdPropertyValue(key);
			// An empty value counts as unresolved, so the parent gets its turn and can change
			// encodedForHtml again.
			return String.IsNullOrEmpty(result) ? base.ResolveString(out result, key, defaultValue, ref encodedForHtml) : true;
		}

		public override bool ExistsKey(string key)
		{
			return HasAdProperty(key) || base.ExistsKey(key);
		}

		private bool HasAdProperty(string name)
		{
			// Mapped names are converted to PascalCase, matching the property keys, which are the PascalCase SDK names.
			// Because the lookup is case-sensitive, these names only match if the casing agrees.
			var aProp = MapNameToAzureAd(name);
			return _user.HasProperty(aProp);
		}

		private string GetAdPropertyValue(string name)
		{
			var aProp = MapNameToAzureAd(name);
			return _user[aProp];
		}

		/// <summary>
		/// Aliases become SDK names by capitalising the first letter, so "sn" maps to "surname" and
		/// becomes "Surname". An unmapped key such as "JobTitle" passes through unchanged.
		/// </summary>
		private static string MapNameToAzureAd(string name)
		{
			if (Mapping.TryGetValue(name, out var res))
			{
				return char.ToUpperInvariant(res[0]) + res.Substring(1);
			}

			return name;
		}
	}
}
