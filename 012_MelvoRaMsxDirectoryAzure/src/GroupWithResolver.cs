/*
 * Pairs a stored DirectoryGroup entity with its text resolver and the identifiers of member users
 * and groups. Identifier and DisplayName read through Group, so they throw while Group is unset.
 */
using System.Collections.Generic;
using MelvoRa.Cymerel.Resolver;

namespace MelvoRa.Msx.Directory.Azure
{
	public class GroupWithResolver
	{
		public List<string> MemberUsers { get; internal set; } = new List<string>();
		public List<string> MemberGroups { get; internal set; } = new List<string>();

		public string Identifier => Group.DirectoryIdentifier;

		public string DisplayName => Group.DisplayName;

		public ObjAccess.DirectoryGroup Group { get; internal set; }

		public ITextResolver TextResolver { get; internal set; }
	}
}
