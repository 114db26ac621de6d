/*
 * Resolves text keys against the AD attributes of one user and falls back to the parent resolver.
 * CreateTextResolver loads the user's attributes once, through a UserPropertiesCollector that
 * searches by objectSid. Lookups are then served from that dictionary, and keys that are missing
 * or empty go on to the base delegate.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel.Resolver;
using ObjAccess;

namespace MelvoRa.Msx.Directory.AD
{
  using Collectors;

  internal class TextResolver : TextResolverDelegate
  {
    private readonly Dictionary<string, List<string>> _properties;

    protected TextResolver(Dictionary<string, List<string>> properties, ITextResolver parent = null)
      : base(parent)
    {
      this._properties = properties;
    }

    public static TextResolver CreateTextResolver(Configuration configuration, User user, ITextResolver parent = null)
    {
      // UniqueId is used as the objectSid value in the filter. AdditionalParameters adds search
      // roots derived from the user's distinguished name.
      var search = $"(objectSid={user.UniqueId})";
      var p = new UserPropertiesCollector(configuration);
      var additionalParameters = new AdditionalParameters(configuration, user);
      p.CollectEntriesBySearchString(search, additionalParameters);

      return new TextResolver(p.Properties, parent);
    }

    /// <inheritdoc />
    public override bool ResolveString(out string result, string key, string defaultValue, ref bool encodedForHtml)
    {
      if (HasADProperty(key))
      {
        // This is set to false as soon as the key exists, even if the value then turns out to be
        // empty and the parent resolves it instead.
        encodedForHtml = false;
        result = GetADPropertyValue(key);
        if (!String.IsNullOrEmpty(result))
        {
          return true;
        }
      }
      return base.ResolveString(out result, key, defaultValue, ref encodedForHtml);
    }

    public override bool ExistsKey(string key)
    {
      return HasADProperty(key) || base.ExistsKey(key);
    }

    private bool HasADProperty(string name)
    {
      // A null dictionary means no AD attributes, so every key is left to the parent resolver.
      return (_properties != null && _properties.ContainsKey(name));
    }

    private string GetADPropertyValue(string name)
    {
      List<string> result = _properties[name];
      if (result.Count <= 0)
        return null;
      // Multi-valued attributes are joined with semicolons, so ["a", "b"] becomes "a;b"; an empty
      // list returns null.
      return string.Join(";", result);
    }
  }
}
