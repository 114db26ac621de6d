/*
 * Gives callers dependency operations on ObjAccess entities by forwarding each call to a private
 * subclass of ObjectDependenciesBase, whose constructor fills a per-schema dependency table. The
 * table covers access rights, delegation users, directory groups, directory users and roles, and
 * names the members to process for each. The wrapper's constructor only checks that a
 * configuration value is present before building that subclass. RemoveReferences is
 * RemoveWithDependencies with keep_self set to true.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Dependencies;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
	public class ObjAccessDependencyManager : IObjAccessDependencyManager
	{
		/// <summary>
		/// Built once in the constructor. Every public member delegates to it, so the wrapper keeps
		/// no state of its own.
		/// </summary>
		private readonly DependencyManagerInternal _impl;

		public ObjAccessDependencyManager(IOptionsMonitor<WebClientConfiguration> configurationWebClient)
		{
			// The null-conditional lets one check cover both a null monitor and a null
			// CurrentValue, and both cases throw ArgumentNullException under the monitor's
			// parameter name.
			if(configurationWebClient?.CurrentValue == null)
				throw new ArgumentNullException(nameof(configurationWebClient));

			_impl = new DependencyManagerInternal(configurationWebClient.CurrentValue);
		}

		public IObjectDependency NoDependencies<T>() where T : SellenorDBEntityObjAccess, new()
		{
			return _impl.NoDependencies<T>();
		}

		public IObjectDependency ForSchema<T>() where T : SellenorDBEntityObjAccess, new()
		{
			return _impl.ForSchema<T>();
		}

		/// <summary>
		/// keep_self defaults to false and is passed unchanged to the inherited implementation.
		/// </summary>
		public void RemoveWithDependencies<T>(T e, bool keep_self = false) where T : SellenorDBEntityObjAccess, new()
		{
			_impl.RemoveWithDependencies(e, keep_self);
		}

		public T CopyToContextWithDependencies<T>(SellenorDBContext ctx, T e) where T : SellenorDBEntityObjAccess, new()
		{
			return _impl.CopyToContextWithDependencies(ctx, e);
		}

		public void CopyDependenciesTo<T>(T tgt, T src) where T : SellenorDBEntityObjAccess, new()
		{
			_impl.CopyDependenciesTo(tgt, src);
		}

		/// <summary>
		/// These non-generic overloads let callers pick the dependency description by schema name
		/// or schema object instead of by entity type.
		/// </summary>
		public IObjectDependency ForSchema(string schemaname)
		{
			return _impl.ForSchema(schemaname);
		}

		public IObjectDependency ForSchema(SellenorRFLSchema schema)
		{
			return _impl.ForSchema(schema);
		}

		public void RemoveReferences<T>(T entity) where T : SellenorDBEntityObjAccess, new()
		{
			// Takes the same path as RemoveWithDependencies and differs only in passing keep_self
			// as true instead of the default false.
			RemoveWithDependencies(entity, keep_self: true);
		}

		/// <summary>
		/// Its only addition to ObjectDependenciesBase is a constructor that assigns the inherited
		/// Dependencies_ table.
		/// </summary>
		private sealed class DependencyManagerInternal : ObjectDependenciesBase
		{
			public DependencyManagerInternal(WebClientConfiguration cfg)
			{
				// Each key is a class schema, and each value lists the members handled for it.
				// ReferencesToProcess entries wrap members in Reference, while Role alone also has
				// an ObjectsToProcess entry, a Containment over its Permissions member. The inline
				// comments record which links stay plain references, such as rights not being
				// removed with users or groups.
				Dependencies_ = new Dictionary<SellenorRFLSchema, Object>
				{
					// the dependency chain is:
					// - delete users (depends on rights)
					// - delete groups (depends on rights)
					// - delete role (depends on rights)
					// - delete rights
					{
						AccessRight.ClassSchema, new Object
						{
							// dependency chain:
							// directoryuser -> accessright
							ReferencesToProcess =
							{
								new Reference(AccessRight.MemberSchema.Accessor),
								new Reference(AccessRight.MemberSchema.AccessorGroup),
								new Reference(AccessRight.MemberSchema.AccessorRole),
								new Reference(AccessRight.MemberSchema.AccessorUser),
							}
						}
					},
					{
						DelegationUser.ClassSchema, new Object
						{
							// dependency chain:

							// directoryuser -> delegationuser
							ReferencesToProcess =
							{
								new Reference(DelegationUser.MemberSchema.DelegatedByUsers),
								new Reference(DelegationUser.MemberSchema.DelegatedToUsers),
								new Reference(DelegationUser.MemberSchema.DelegatedByGroups),
								new Reference(DelegationUser.MemberSchema.DelegatedToGroups),
							}
						}
					},
					{
						DirectoryGroup.ClassSchema, new Object
						{
							// dependency chain:
							// accessright -> directorygroup
							// delegationuser -> directorygroup
							// directorygroup -> role
							ReferencesToProcess =
							{
								// no aggregation - removing groups must _not_ delete rights
								new Reference(DirectoryGroup.MemberSchema.AccessRights),
								// no aggregation
								new Reference(DirectoryGroup.MemberSchema.DelegationsBy),
								// no aggregation
								new Reference(DirectoryGroup.MemberSchema.DelegationsTo),
								// no aggregation
								new Reference(DirectoryGroup.MemberSchema.Roles),
							}
						}
					},
					{
						DirectoryUser.ClassSchema, new Object
						{
							// dependency chain:
							// accessright -> directoryuser
							// delegationuser -> directoryuser
							// directoryuser -> role
							ReferencesToProcess =
							{
								// no aggregation - removing users must _not_ delete rights
								new Reference(DirectoryUser.MemberSchema.AccessRights),
								// no aggregation
								new Reference(DirectoryUser.MemberSchema.DelegationsBy),
								// no aggregation
								new Reference(DirectoryUser.MemberSchema.DelegationsTo),
								// no aggregation
								new Reference(DirectoryUser.MemberSchema.Roles),
							}
						}
					},
					{
						Role.ClassSchema, new Object
						{
							// dependency chain:
							// directorygroup -> role
							// directoryuser -> role
							ObjectsToProcess =
							{
								new Containment(Role.MemberSchema.Permissions),
							},
							ReferencesToProcess =
							{
								new Reference(Role.MemberSchema.Groups),
								new Reference(Role.MemberSchema.Users),
							}
						}
					},
				};
			}
		}
	}
}
