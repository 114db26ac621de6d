/*
 * Resolves keys against one Azure group, which Create loads in full by identifier and wraps in
 * Group. Keys are used as given, so they must be SDK property names such as "DisplayName". Unknown
 * keys and empty values fall back to the parent resolver.
 */
using MelvoRa.Cymerel.Resolver;

namespace MelvoRa.Msx.Directory.Azure
{
	internal class TextResolverGroup : TextResolverDelegate
	{
		private readonly Group _group;
		protected TextResolverGroup(Group group, ITextResolver parent = null) : base(parent)
		{
			_group = group;
		}

		public static TextResolverGroup Create(MelvoRa.Msx.Directory.Group group, Directory directory, ITextResolver parent = null)
		{
			var resultingGroup = new Group(directory.GetGroupByIdentifierInternal(group.UniqueId));
			return new TextResolverGroup(resultingGroup, parent);
		}

		public override bool ResolveString(out string result, string key, string defaultValue, ref bool encodedForHtml)
		{
			if (!_group.HasProperty(key))
			{
				return base.ResolveString(out result, key, defaultValue, ref encodedForHtml);
			}

			encodedForHtml = false;
			result = _group[key];
			return string.IsNullOrEmpty(result) ? base.ResolveString(out result, key, defaultValue, ref encodedForHtml) : true;
		}

		
		public override bool ExistsKey(string key)
		{
			return _group.HasProperty(key) || base.ExistsKey(key);
		}
	}
}
