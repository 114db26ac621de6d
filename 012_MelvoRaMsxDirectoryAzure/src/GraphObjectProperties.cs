/*
 * Holds static lists of Microsoft Graph property names for users, contacts and groups, each split
 * into a Basic and an Extended set. The names are plain strings, so their casing has to match what
 * Graph expects, and nothing here checks them. Each nested class also builds an internal All list
 * that combines both sets for use inside the assembly.
 */
using System.Linq;

namespace MelvoRa.Msx.Directory.Azure
{
	/// <summary>
	///  Azure requests can be extended by <see href="https://docs.microsoft.com/en-us/graph/query-parameters" />
	/// </summary>
	public static class GraphObjectProperties
	{
		/// <summary>
		///  <seealso href="https://docs.microsoft.com/en-us/graph/api/resources/user?view=graph-rest-1.0" />
		///  Properties should be used like this:
		///  "displayName" or "companyName"
		/// </summary>
		public static class Users
		{
			/// <summary>
			/// Holds the core identity, mail and phone fields. Basic includes id, while Extended
			/// does not.
			/// </summary>
			public static readonly string[] Basic = new[]
			{
				"displayName",
				"givenName",
				"id",
				"mail",
				"mailNickname",
				"surname",
				"userPrincipalName",
				"businessPhones",
				"mobilePhone",
			};

			public static readonly string[] Extended = new[]
			{
				"accountEnabled",
				"ageGroup",
				"city",
				"companyName",
				"country",
				"createdDateTime",
				"creationType",
				"deletedDateTime",
				"department",
				"employeeHireDate",
				"employeeId",
				"employeeType",
				"externalUserState",
				"externalUserStateChangeDateTime",
				"faxNumber",
				"imAddress",
				"isResourceAccount",
				"jobTitle",
				"lastPasswordChangeDateTime",
				"officeLocation",
				"onPremisesDistinguishedName",
				"onPremisesDomainName",
				"onPremisesExtensionAttributes",
				"onPremisesImmutableId",
				"onPremisesLastSyncDateTime",
				"onPremisesSamAccountName",
				"onPremisesSecurityIdentifier",
				"onPremisesSyncEnabled",
				"onPremisesUserPrincipalName",
				"otherMails",
				"passwordPolicies",
				"postalCode",
				"preferredLanguage",
				"proxyAddresses",
				"refreshTokensValidFromDateTime",
				"showInAddressList",
				"signInSessionsValidFromDateTime",
				"state",
				"streetAddress",
				"usageLocation",
				"userType",
			};

			/// <summary>
			/// Static field initializers run in textual order, so this line must stay below Basic
			/// and Extended. If it were moved above them, it would read null arrays and the type
			/// initializer would fail. Union keeps Basic's order followed by Extended's and drops
			/// exact, case-sensitive duplicates. The two lists share no name, so All is simply
			/// their concatenation.
			/// </summary>
			internal static readonly string[] All = Basic.Union(Extended).ToArray();
		}

		public static class Contacts
		{
			public static readonly string[] Basic = new[]
			{
				"objectId",
				"id",
				"displayName",
				"givenName",
				"surname",
				"mail",
				"mailNickname",
				"userPrincipalName"
			};

			public static readonly string[] Extended = new[]
			{
				"city",
				"streetAddress",
				"state",
				"sipProxyAddress",
				"ProxyAddresses",
				"postalCode",
				"physicalDeliveryOfficeName",
				"mobile",
				"telephoneNumber",
				"lastDirSyncTime",
				"jobTitle",
				"facsimileTelephoneNumber",
				"dirSyncEnabled",
				"department",
				"country",
				"companyName"
			};

			/// <summary>
			/// Built the same way as Users.All, and these two lists also share no entry.
			/// </summary>
			internal static readonly string[] All = Basic.Union(Extended).ToArray();
		}

		public static class Groups
		{
			public static readonly string[] Basic = new[]
			{
				"id",
				"displayName",
				"mail",
				"mailNickname"
			};

			public static readonly string[] Extended = new[]
			{
				"description",
				"dirSyncEnabled",
				"lastDirSyncTime",
				"mailEnabled",
				"onPremisesSecurityIdentifier",
				"proxyAddresses",
				"securityEnabled"
			};

			/// <summary>
			/// Follows the same construction and ordering rule as the other All lists.
			/// </summary>
			internal static readonly string[] All = Basic.Union(Extended).ToArray();
		}
	}
}
