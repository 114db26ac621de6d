/*
 * Adds read-only queries on AddressListPatternItem: presence checks on its identifying text
 * fields, type tests that compare the nullable ListItemType with Root.MemberType values, and a
 * lookup that turns the raw type number into a readable label. No method changes the item; each
 * reads one or two properties.
 */
using System;
using Newtonsoft.Json;

namespace TC.Poco.Extensions
{
	public static class AddressListPatternItemExtensions
	{
		/// <summary>
		/// Whitespace-only values count as absent, just like null or empty, in this check and the
		/// four below.
		/// </summary>
		public static bool HasEMailAddress(this AddressListPatternItem item)
		{
			return !String.IsNullOrWhiteSpace(item.EMailAddress);
		}

		public static bool HasDistiguishedName(this AddressListPatternItem item)
		{
			return !String.IsNullOrWhiteSpace(item.DistiguishedName);
		}

		public static bool HasDisplayName(this AddressListPatternItem item)
		{
			return !String.IsNullOrWhiteSpace(item.DisplayName);
		}

		public static bool HasObjectGuid(this AddressListPatternItem item)
		{
			return !String.IsNullOrWhiteSpace(item.ObjectGUID);
		}

		public static bool HasDirectoryIdentifier(this AddressListPatternItem item)
		{
			return !String.IsNullOrWhiteSpace(item.DirectoryIdentifier);
		}

		public static bool IsGroup(this AddressListPatternItem item)
		{
			return item.IsType(Root.MemberType.Group);
		}

		public static bool IsUser(this AddressListPatternItem item)
		{
			return item.IsType(Root.MemberType.User);
		}

		public static bool IsContact(this AddressListPatternItem item)
		{
			return item.IsType(Root.MemberType.Contact);
		}

		public static bool IsUserDefined(this AddressListPatternItem item)
		{
			return item.IsType(Root.MemberType.UserDefined);
		}

		public static bool IsMasterGroup(this AddressListPatternItem item)
		{
			return item.IsType(Root.MemberType.MasterGroup);
		}

		/// <summary>
		/// The enum is cast to long so it can be compared with the stored number; a missing
		/// ListItemType never matches any type.
		/// </summary>
		private static bool IsType(this AddressListPatternItem item, Root.MemberType type)
		{
			if (item.ListItemType == null)
				return false;
			return item.ListItemType == (long) type;
		}

		/// <summary>
		/// Maps the stored number directly to a fixed label with the number appended, without going
		/// through Root.MemberType; for example 3 gives "Contact (3)". Null and any number not
		/// listed, such as 24 or 99, both give "Undefined Type", so the result cannot tell those
		/// two cases apart.
		/// </summary>
		public static string GetTypeStringWithValue(this AddressListPatternItem item)
		{
			if(item.ListItemType == null)
				return "Undefined Type";

			switch (item.ListItemType)
			{
				case 0:
					return "Unknown (0)";
				case 1:
					return "Group (1)";
				case 2:
					return "User (2)";
				case 3:
					return "Contact (3)";
				case 4:
					return "UserDefined (4)";
				case 5:
					return "Administrator (5)";
				case 6:
					return "Internal (6)";
				case 7:
					return "External (7)";
				case 8:
					return "All (8)";
				case 9:
					return "GroupMembers (9)";
				case 10:
					return "OrganizationalUnit (10)";
				case 11:
					return "AddresslistGlobal (11)";
				case 12:
					return "AddresslistSpecial (12)";
				case 13:
					return "DynamicDL (13)";
				case 14:
					return "Ressource (14)";
				case 15:
					return "MailboxDatabase (15)";
				case 16:
					return "PublicFolderDatabase (16)";
				case 17:
					return "SharedMailboxDatabase (17)";
				case 18:
					return "LinkedMailboxDatabase (18)";
				case 19:
					return "RoomMailboxDatabase (19)";
				case 20:
					return "EquipmentMailboxDatabase (20)";
				case 21:
					return "DiscoverySearchMailboxDatabase (21)";
				case 22:
					return "PublicFolderDatabaseE2K10 (22)";
				case 23:
					return "MasterGroup (23)";
				case 100:
					return "LNDNotesAddress (100)";
				default:
					return "Undefined Type";
			}
		}
	}
}
