/*
 * Wraps a Microsoft Graph group as a MelvoRa.Msx.Directory.Group and exposes each of its SDK
 * properties by name as text. A reflection table of the Graph type's public properties is built
 * once and shared by all instances. HasProperty checks that table, while the indexer reads the
 * value through it and converts it to a string. TextResolverGroup relies on both of these to
 * answer keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MelvoRa.Cymerel;
using Microsoft.Graph.Models;

namespace MelvoRa.Msx.Directory.Azure
{
    internal class Group : MelvoRa.Msx.Directory.Group
    {
	    private readonly Microsoft.Graph.Models.Group _internalGroup;
        /// <summary>
        /// Keyed by CLR property names such as DisplayName, using the default case-sensitive
        /// comparer, so "displayName" is not found.
        /// </summary>
        private static readonly Dictionary<string, PropertyInfo> StaticProperties =
            typeof(Microsoft.Graph.Models.Group).GetProperties().ToDictionary(p => p.Name, p => p);

        /// <summary>
        /// Passes DisplayName and Id to the base. The group is dereferenced here, so it must not be
        /// null.
        /// </summary>
        public Group(Microsoft.Graph.Models.Group group) : base(group.DisplayName, group.Id)
        {
	        _internalGroup = group;
        }

        /// <summary>
        /// Null and unknown properties give an empty string. Booleans become "true" or "false",
        /// dates are formatted by SellenorDateTime, string lists are joined with CRLF, and every other
        /// type also gives an empty string.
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

                // The type checks use exact equality. A boxed bool? arrives as bool and matches,
                // while enums and numbers fall through to the empty result.
                var t = value.GetType();
                if (t == typeof(string))
                {
                    return value as string;
                }

                if (t == typeof(bool))
                {
                    var v = value is bool ? (bool)value : (bool?) null;
                    if (!v.HasValue)
                    {
                        return string.Empty;
                    }

                    return v.Value ? "true" : "false";
                }

                if (t == typeof(DateTime) || t == typeof(DateTimeOffset))
                {
                    // A DateTimeOffset is converted to its UTC DateTime before formatting, so the
                    // offset is not kept in the text.
                    var v = value is DateTime ? (DateTime)value
                        : value is DateTimeOffset ? ((DateTimeOffset)value).UtcDateTime : (DateTime?)null;
                    if (!v.HasValue)
                    {
                        return string.Empty;
                    }

                    var dt = new SellenorDateTime(v.Value, false);
                    return dt.AsString(false, true);
                }

                // IsAssignableFrom lets List<string> and other IList<string> implementations
                // match.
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

        /// <summary>
        /// Returns true for any known SDK property, even when that property's value on this group
        /// is null.
        /// </summary>
        public bool HasProperty(string name)
        {
	        return StaticProperties.ContainsKey(name);
		}

        private object GetPropertyValue(string name)
        {
	        if (!StaticProperties.TryGetValue(name, out var property))
	        {
		        return null;
	        }

	        return property.GetValue(_internalGroup);
		}
    }
}
