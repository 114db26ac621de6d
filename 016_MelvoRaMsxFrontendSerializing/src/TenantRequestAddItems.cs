using System.Collections.Generic;

using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.json;
using ObjAccess;

using ObjAccess.Poco;

using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Serializing
{
	////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// TenantRequestAddItems - helper class for user and group add requests for tenants
	//////
	public class TenantRequestAddItems
	{
		/// <summary>
		/// Both lists are null when missing from the request; no empty default is created.
		/// </summary>
		public List<DirectoryItem4Tenant> Users;
		public List<DirectoryItem4Tenant> Groups;
	}; // class TenantRequestAddItems

	////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// TenantRequestAddToRole - helper class for user, group and role add requests for tenants
	//////
	public class TenantRequestAddToRole : TenantRequestAddItems
	{
		/// <summary>
		/// Null when missing, like the inherited Users and Groups lists.
		/// </summary>
		public List<ObjAccess.Poco.Role.ReferenceObject> Roles;
	}; // class TenantRequestAddToRole

} // namespace MelvoRa.Msx.Frontend.Serializing
