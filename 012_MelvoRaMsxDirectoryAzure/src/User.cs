/*
 * Wraps either a Microsoft Graph user or an organisational contact as a
 * MelvoRa.Msx.Directory.User. Each constructor copies common fields into the base and stores its
 * source object, leaving the other source field null, which is what IsContact reads. HasProperty
 * and the indexer pick the reflection table of the matching SDK type, so property names are that
 * type's case-sensitive CLR names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MelvoRa.Cymerel;
using MelvoRa.Msx.Directory.Azure.Utils.Extensions;
using Microsoft.Graph.Models;
using ResultingUser = Microsoft.Graph.Models.User;

namespace MelvoRa.Msx.Directory.Azure
{
	internal class User : MelvoRa.Msx.Directory.User
	{
		private readonly OrgContact _internalContact;
		private readonly ResultingUser _internalUser;

		private static readonly Dictionary<string, PropertyInfo> StaticUserProperties =
			typeof(ResultingUser).GetProperties().ToDictionary(p => p.Name, p => p);

		private static readonly Dictionary<string, PropertyInfo> StaticContactProperties =
			typeof(OrgContact).GetProperties().ToDictionary(p => p.Name, p => p);

		/// <summary>
		/// The base receives UserPrincipalName for users, but DisplayName for contacts below.
		/// Telephone takes the first business phone, or an empty string if there is none.
		/// </summary>
		public User(ResultingUser u) : base(u.UserPrincipalName, u.Id)
		{
			_internalUser = u;
			_internalContact = null;

			DisplayName = u.DisplayName;
			Email = u.Mail;
			Telephone = u.BusinessPhones?.FirstOrDefault() ?? string.Empty;
			MobilePhone = u.MobilePhone;
			AltEmail = u.GetAllEMailAddresses().ToArray();
			Title = u.JobTitle;
		}

		public User(OrgContact c) : base(c.DisplayName, c.Id)
		{
			_internalContact = c;
			_internalUser = null;

			DisplayName = c.DisplayName;
			Email = c.Mail ;
			// Only the first phone's Number is kept. This constructor sets no alternate mail,
			// mobile or title.
			Telephone = c.Phones?.FirstOrDefault()?.Number ?? string.Empty;
		}

		/// <summary>
		/// Converts the property value to text. Null values, unknown names and unsupported types
		/// give an empty string, and booleans give "true" or "false". DateTimeOffset values are
		/// shifted to UTC and formatted by SellenorDateTime, and string lists are joined with CRLF.
		/// </summary>
		public string this[string name]
		{
			get
			{
				var value = GetPropertyValue(name);
				if (value == null)
				{
					return string.Empty;
				}

				var t = value.GetType();
				if (t == typeof(string))
				{
					return value as string;
				}

				if (t == typeof(bool))
				{
					var v = value is bool ? (bool) value : (bool?) null;
					if (!v.HasValue)
					{
						return string.Empty;
					}

					return v.Value ? "true" : "false";
				}

				if (t == typeof(DateTime) || t == typeof(DateTimeOffset))
				{
					var v = value is DateTime ? (DateTime) value
						: value is DateTimeOffset ? ((DateTimeOffset) value).UtcDateTime : (DateTime?) null;
					if (!v.HasValue)
					{
						return string.Empty;
					}

					var dt = new SellenorDateTime(v.Value, false);
					return dt.AsString(false, true);
				}

				if (typeof(IList<string>).IsAssignableFrom(t))
				{
					var list = value as IList<string>;
					if (list == null)
					{
						return string.Empty;
					}

					return string.Join("\r\n", list);
				}

				return string.Empty;
			}
		}

		private bool IsContact => _internalContact != null;

		/// <summary>
		/// A name found only on the other SDK type gives false.
		/// </summary>
		public bool HasProperty(string name)
		{
			return IsContact ? StaticContactProperties.ContainsKey(name) : StaticUserProperties.ContainsKey(name);
		}

		private object GetPropertyValue(string name)
		{
			if (IsContact)
			{
				if (StaticContactProperties.TryGetValue(name, out var property))
				{
					return property.GetValue(_internalContact);
				}
			}
			else
			{
				if (StaticUserProperties.TryGetValue(name, out var property))
				{
					return property.GetValue(_internalUser);
				}
			}

			return null;
		}
	}
}
