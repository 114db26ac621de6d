/*
 * Builds and tears down admission entries. Creating one saves a new address list and a new access
 * administrator, then links both to the given admission list through a new entry. Deleting an
 * admission list first removes each entry's address list, its access administrator and the entry
 * itself, and only then the list.
 */
using MelvoRa.Gemini;
using TC;

namespace MelvoRa.Msx.Config.BusinessLogic
{
	public static class AccessRights
	{
		/// <summary>
		/// Each new child is saved before it is attached to the entry. The entry is saved last,
		/// after all three of its references are set.
		/// </summary>
		public static AdmissionEntry AppendAdmissionEntry(SellenorDBContext context, AdmissionList admList)
		{
			TC.AddressList adlExistUsers = Contexts.CreateInstance<TC.AddressList>(context);
			context.UpdateEntity(adlExistUsers);

			AccessAdministrator objAccAdmin = Contexts.CreateInstance<AccessAdministrator>(context);
			objAccAdmin.RemoteAccess = 0x02;
			context.UpdateEntity(objAccAdmin);

			AdmissionEntry objAdmissionEntry = Contexts.CreateInstance<AdmissionEntry>(context);
			objAdmissionEntry.Users = adlExistUsers;
			objAdmissionEntry.AdmissionList = admList;
			objAdmissionEntry.AccessAdmin = objAccAdmin;
			context.UpdateEntity(objAdmissionEntry);

			return objAdmissionEntry;
		}

		public static void DeleteAdmissionList(SellenorDBContext context, AdmissionList admList)
		{
			if (admList != null)
			{
				foreach (AdmissionEntry admEntry in admList.Entries)
				{
					DeleteAdmissionEntry(context, admEntry);
				}
				context.DeleteEntity(admList);
			}
		}

		private static void DeleteAdmissionEntry(SellenorDBContext context, AdmissionEntry admEntry)
		{
			if (admEntry != null)
			{
				if (admEntry.Users != null)
				{
					AddressList.DeleteAddressList(context, admEntry.Users);
				}
				if (admEntry.AccessAdmin != null)
				{
					context.DeleteEntity(admEntry.AccessAdmin);
				}
				context.DeleteEntity(admEntry);
			}
		}

	}
}
