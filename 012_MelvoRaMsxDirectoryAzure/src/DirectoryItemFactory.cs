/*
 * Turns Microsoft Graph users, organisational contacts and groups into ObjAccess directory
 * entities bound to a SellenorDBContext. The CreateEntity overloads get the object from
 * Services.CreateEntity and only fill its fields. The CreateInstance overloads get it from
 * Contexts.CreateInstance, fill it, then pass it to ctx.UpdateEntity. Users and contacts take
 * their display name from the GetAnyName fallbacks, so a name is filled even when the Graph
 * display name is empty.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.ObjectAccess;
using MelvoRa.Msx.Directory.Azure.Utils.Extensions;
using MelvoRa.Msx.Directory;
using Microsoft.Graph.Models;

namespace MelvoRa.Msx.Directory.Azure
{
	internal class DirectoryItemFactory
	{
		/// <summary>
		/// Returns the first non-empty value of DisplayName, GivenName and Mail. For example, a
		/// contact with empty DisplayName and GivenName but Mail set yields the mail address. Only
		/// after these is MailNickname tried, and Id is the last resort.
		/// </summary>
		private static string GetAnyName(OrgContact contact)
		{
			if (!string.IsNullOrEmpty(contact.DisplayName))
			{
				return contact.DisplayName;
			}

			if (!string.IsNullOrEmpty(contact.GivenName))
			{
				return contact.GivenName;
			}

			if (!string.IsNullOrEmpty(contact.Mail))
			{
				return contact.Mail;
			}
				
			// Whitespace counts as missing here, so a nickname of " " yields the Id. The user
			// overload below tests with IsNullOrEmpty and would return that nickname.
			if (string.IsNullOrWhiteSpace(contact.MailNickname))
			{
				return contact.Id;
			}

			return contact.MailNickname;
		}

		/// <summary>
		/// Follows the same fallback idea as for contacts, but UserPrincipalName comes second,
		/// ahead of GivenName.
		/// </summary>
		private static string GetAnyName(Microsoft.Graph.Models.User user)
		{
			if (!string.IsNullOrEmpty(user.DisplayName))
			{
				return user.DisplayName;
			}

			if (!string.IsNullOrEmpty(user.UserPrincipalName))
			{
				return user.UserPrincipalName;
			}

			if (!string.IsNullOrEmpty(user.GivenName))
			{
				return user.GivenName;
			}

			if (!string.IsNullOrEmpty(user.Mail))
			{
				return user.Mail;
			}

			if (string.IsNullOrEmpty(user.MailNickname))
			{
				return user.Id;
			}

			return user.MailNickname;
		}

		public ObjAccess.DirectoryUser CreateEntity(SellenorDBContext ctx, OrgContact contact)
		{

			var objUser = MelvoRa.Gemini.ObjectAccess.Services.CreateEntity<ObjAccess.DirectoryUser>(ctx);

			objUser.DirectoryIdentifier = contact.Id;
			objUser.DisplayName = GetAnyName(contact);
			objUser.MainEmailAddress = contact.Mail;
			objUser.IsContact = true;

			return objUser;
		}

		public ObjAccess.DirectoryGroup CreateEntity(SellenorDBContext ctx, Microsoft.Graph.Models.Group group)
		{

			var objGroup = MelvoRa.Gemini.ObjectAccess.Services.CreateEntity<ObjAccess.DirectoryGroup>(ctx);

			objGroup.DirectoryIdentifier = group.Id;
			objGroup.DisplayName = group.DisplayName;
			objGroup.MainEmailAddress = group.Mail;

			return objGroup;
		}

		public ObjAccess.DirectoryUser CreateEntity(SellenorDBContext ctx, Microsoft.Graph.Models.User user)
		{
			var objUser = MelvoRa.Gemini.ObjectAccess.Services.CreateEntity<ObjAccess.DirectoryUser>(ctx);

			objUser.DirectoryIdentifier = user.Id;
			objUser.DisplayName = GetAnyName(user);

			// A blank Mail leaves MainEmailAddress untouched. IsContact is not assigned in this
			// overload, while CreateInstance assigns both.
			if (string.IsNullOrWhiteSpace(user.Mail))
			{
				return objUser;
			}

			objUser.MainEmailAddress = user.Mail;

			return objUser;
		}

		public ObjAccess.DirectoryUser CreateInstance(SellenorDBContext ctx, OrgContact contact)
		{

			var objUser = Contexts.CreateInstance<ObjAccess.DirectoryUser>(ctx);

			objUser.DirectoryIdentifier = contact.Id;
			objUser.DisplayName = GetAnyName(contact);
			objUser.MainEmailAddress = contact.Mail;
			objUser.IsContact = true;
			ctx.UpdateEntity(objUser);

			return objUser;
		}

		public ObjAccess.DirectoryUser CreateInstance(SellenorDBContext ctx, Microsoft.Graph.Models.User user)
		{
			var objUser = Contexts.CreateInstance<ObjAccess.DirectoryUser>(ctx);

			objUser.DirectoryIdentifier = user.Id;
			objUser.DisplayName = GetAnyName(user);
			objUser.IsContact = false;
			objUser.MainEmailAddress = user.Mail;
			ctx.UpdateEntity(objUser);

			return objUser;
		}
	}
}
