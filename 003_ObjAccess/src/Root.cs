/*
 * Holds the enumerations of the object access classes, checks that tell whether a long names a
 * member of one of them, and the registration of this library's class schemas into a schema set.
 * RegisterSchema is what the extension RegisterSchemaForObjAccess forwards to, and it registers
 * one class schema after another while holding a static lock. Root.Access is the value type that
 * the access elements handled by AccessRightServices and AccessServices read and write, so its
 * numeric order decides how permissions combine.
 */
using MelvoRa.Gemini;
using System;

namespace ObjAccess {
	/// <summary>
	/// Enumerations and schema registration of the object access classes
	/// </summary>
	public class Root {
		#region Attributes
		/// <summary>
		/// The lock is static, so every RegisterSchema call across all schema sets shares it and
		/// two threads registering at once run one after the other. It guards nothing outside
		/// RegisterSchema.
		/// </summary>
		private static readonly object RegisterSchemaLock = new object();
		#endregion Attributes


		#region Enumerations
		/// <summary>
		/// AccessServices.CombineAccess keeps the larger of two element values with Math.Max, so
		/// these numbers form a ranking: None &lt; Allowed &lt; Denied. Combining Allowed (1) with
		/// Denied (2) gives 2, which is Denied, and a None (0) never raises a combined result.
		/// </summary>
		public enum Access {
			None = 0,
			/// <summary>
			/// FullAccess in AccessRightServices sets every access element to this value through
			/// ResetAll.
			/// </summary>
			Allowed = 1,
			Denied = 2,
		}

		/// <summary>
		/// ValidateChangeLogContentType accepts only 0 to 3, so renumbering a member changes which
		/// long values map to it.
		/// </summary>
		public enum ChangeLogContentType {
			SimpleXml = 0,
			NestedJson = 1,
			NestedJson_Access = 2,
			PureText = 3,
		}

		/// <summary>
		/// Members run without gaps from 0 to 27, so ValidateChangeType accepts exactly that range.
		/// The range stays whole only if a new member gets 28.
		/// </summary>
		public enum ChangeType {
			Create = 0,
			Edit = 1,
			Delete = 2,
			Upload = 3,
			Download = 4,
			Lock = 5,
			Unlock = 6,
			Reset = 7,
			Update = 8,
			Deploy = 9,
			Undeploy = 10,
			Apply = 11,
			UserLogin = 12,
			UserLogout = 13,
			Resend = 14,
			Copy = 15,
			Block = 16,
			Release = 17,
			ResendToMe = 18,
			ChangeLabel = 19,
			ResendToOwner = 20,
			AddToWhitelist = 21,
			AddToBlacklist = 22,
			RemoveFromWhitelist = 23,
			RemoveFromBlacklist = 24,
			ReleaseWithSubject = 25,
			ResendWithSubject = 26,
			ResendToMeWithInjectionTarget = 27,
		}

		/// <summary>
		/// With a single member, ValidateConfigTagKey returns true only for 0.
		/// </summary>
		public enum ConfigTagKey {
			Version = 0,
		}

		/// <summary>
		/// Flag values are powers of two. All is 15, which is 1|2|4|8, the union of Master, Tenant,
		/// Config and Server. Single is 0, the value with no flag set.
		/// </summary>
		[Flags]
		public enum TokenType {
			Single = 0,
			Master = 1,
			Tenant = 2,
			Config = 4,
			Server = 8,
			All = 15,
		}
		#endregion Enumerations


		#region Validation
		/// <summary>
		/// Every Validate method takes the same two steps: it rejects anything outside the int
		/// range, then asks Enum.IsDefined whether the int equals a declared member. Without the
		/// first step the unchecked cast would keep only the low 32 bits, so 4294967297 (2^32 + 1)
		/// would become 1 and pass as Allowed.
		/// </summary>
		public static bool ValidateAccess(long value) {
			if (value > int.MaxValue || value < int.MinValue) {
				return false;
			}
			// Enum.IsDefined compares against declared values only, so 3, anything above 2 and any
			// negative value return false.
			return Enum.IsDefined(typeof(Access), (int) value);
		}

		public static bool ValidateChangeLogContentType(long value) {
			if (value > int.MaxValue || value < int.MinValue) {
				return false;
			}
			return Enum.IsDefined(typeof(ChangeLogContentType), (int) value);
		}

		public static bool ValidateChangeType(long value) {
			if (value > int.MaxValue || value < int.MinValue) {
				return false;
			}
			return Enum.IsDefined(typeof(ChangeType), (int) value);
		}

		public static bool ValidateConfigTagKey(long value) {
			if (value > int.MaxValue || value < int.MinValue) {
				return false;
			}
			return Enum.IsDefined(typeof(ConfigTagKey), (int) value);
		}

		/// <summary>
		/// For this flags enum, Enum.IsDefined matches only named values and not combinations. 15
		/// passes because All is declared, while 3 (Master|Tenant) and 6 (Tenant|Config) return
		/// false.
		/// </summary>
		public static bool ValidateTokenType(long value) {
			if (value > int.MaxValue || value < int.MinValue) {
				return false;
			}
			return Enum.IsDefined(typeof(TokenType), (int) value);
		}
		#endregion Validation


		#region Schema
		/// <summary>
		/// Adds the class schema of each object access type to schemaSet. Reading ClassSchema
		/// builds a type's schema on first use, as SecurityContext.ClassSchema and
		/// XmlBlobs.ClassSchema do by running InitSchema(false), so registration also completes
		/// those schemas. The lock covers the whole run, and SellenorRFLSchemaSet decides what
		/// happens to a schema that is already in the set.
		/// </summary>
		public static void RegisterSchema(SellenorRFLSchemaSet schemaSet) {
			lock (RegisterSchemaLock) {
				// AccessRightServices picks up schemas from the memory context's schema set whose
				// class name begins with AR_. It keys them by the name without that prefix and
				// keeps their long elements of enumeration Access.
				schemaSet.RegisterSchema(AR_AddressListBase.ClassSchema);
				schemaSet.RegisterSchema(AR_Clerk_Absence.ClassSchema);
				schemaSet.RegisterSchema(AR_Clerk_DeputyNotificationTpl.ClassSchema);
				schemaSet.RegisterSchema(AR_Clerk_Image.ClassSchema);
				schemaSet.RegisterSchema(AR_Clerk_SenderNotificationTpl.ClassSchema);
				schemaSet.RegisterSchema(AR_DBConnection.ClassSchema);
				schemaSet.RegisterSchema(AR_DLPCollectConfig.ClassSchema);
				schemaSet.RegisterSchema(AR_DLPCritBase.ClassSchema);
				schemaSet.RegisterSchema(AR_EPAntivirus.ClassSchema);
				schemaSet.RegisterSchema(AR_EPCrypt.ClassSchema);
				schemaSet.RegisterSchema(AR_EPKMS.ClassSchema);
				schemaSet.RegisterSchema(AR_EPPdfCrypt2.ClassSchema);
				schemaSet.RegisterSchema(AR_EPWinCert.ClassSchema);
				schemaSet.RegisterSchema(AR_FingerPrint.ClassSchema);
				schemaSet.RegisterSchema(AR_FingerPrintCategory.ClassSchema);
				schemaSet.RegisterSchema(AR_GlobalRule.ClassSchema);
				schemaSet.RegisterSchema(AR_JobBase.ClassSchema);
				schemaSet.RegisterSchema(AR_KMSServer.ClassSchema);
				schemaSet.RegisterSchema(AR_KMSTenant.ClassSchema);
				schemaSet.RegisterSchema(AR_LocationBase.ClassSchema);
				schemaSet.RegisterSchema(AR_NotifImageTxtGen.ClassSchema);
				schemaSet.RegisterSchema(AR_NotificationTPL.ClassSchema);
				schemaSet.RegisterSchema(AR_PdfCrypt2Image.ClassSchema);
				schemaSet.RegisterSchema(AR_PdfCrypt2TplHeader.ClassSchema);
				schemaSet.RegisterSchema(AR_PdfCrypt2TplResultMail.ClassSchema);
				schemaSet.RegisterSchema(AR_PwdMgmt.ClassSchema);
				schemaSet.RegisterSchema(AR_TNT_DatabaseConnection.ClassSchema);
				schemaSet.RegisterSchema(AR_TNT_KMSServer.ClassSchema);
				schemaSet.RegisterSchema(AR_TNT_KMSTenant.ClassSchema);
				schemaSet.RegisterSchema(AR_TNT_MasterConfig.ClassSchema);
				schemaSet.RegisterSchema(AR_TNT_Server.ClassSchema);
				schemaSet.RegisterSchema(AR_TNT_Tenant.ClassSchema);
				schemaSet.RegisterSchema(AR_TextDataSource.ClassSchema);
				schemaSet.RegisterSchema(AR_ToolDomain.ClassSchema);
				schemaSet.RegisterSchema(AR_TrailerAtta.ClassSchema);
				schemaSet.RegisterSchema(AR_TrailerAttaCategory.ClassSchema);
				schemaSet.RegisterSchema(AR_TrailerDataSource.ClassSchema);
				schemaSet.RegisterSchema(AR_TrailerDocument.ClassSchema);
				schemaSet.RegisterSchema(AR_TrailerDocumentCategory.ClassSchema);
				schemaSet.RegisterSchema(AR_TrailerImage.ClassSchema);
				schemaSet.RegisterSchema(AR_TrailerImageCategory.ClassSchema);
				schemaSet.RegisterSchema(AR_WordList.ClassSchema);
				// AccessRight is the type that AccessRightServices creates from a schema and that
				// AccessServices fills by combining.
				schemaSet.RegisterSchema(AccessRight.ClassSchema);
				schemaSet.RegisterSchema(AccessRightEditable.ClassSchema);
				schemaSet.RegisterSchema(AccessRightManageable.ClassSchema);
				schemaSet.RegisterSchema(AccessRightRemovable.ClassSchema);
				schemaSet.RegisterSchema(AccessRightViewable.ClassSchema);
				schemaSet.RegisterSchema(AccessRight_KMSServerBase.ClassSchema);
				schemaSet.RegisterSchema(AccessRight_KMSTenantBase.ClassSchema);
				schemaSet.RegisterSchema(ChangeLog.ClassSchema);
				schemaSet.RegisterSchema(ClassIDs.ClassSchema);
				schemaSet.RegisterSchema(ConfigTag.ClassSchema);
				schemaSet.RegisterSchema(Delegation.ClassSchema);
				schemaSet.RegisterSchema(DelegationUser.ClassSchema);
				schemaSet.RegisterSchema(DirectoryGroup.ClassSchema);
				schemaSet.RegisterSchema(DirectoryItem.ClassSchema);
				schemaSet.RegisterSchema(DirectoryUser.ClassSchema);
				schemaSet.RegisterSchema(MN_DelegatedBy_Groups.ClassSchema);
				schemaSet.RegisterSchema(MN_DelegatedBy_Users.ClassSchema);
				schemaSet.RegisterSchema(MN_DelegatedTo_Groups.ClassSchema);
				schemaSet.RegisterSchema(MN_DelegatedTo_Users.ClassSchema);
				schemaSet.RegisterSchema(MN_Roles_Groups.ClassSchema);
				schemaSet.RegisterSchema(MN_Roles_Users.ClassSchema);
				schemaSet.RegisterSchema(Perm_AddressListBase.ClassSchema);
				schemaSet.RegisterSchema(Perm_AdminQuarantine.ClassSchema);
				schemaSet.RegisterSchema(Perm_ClerkAdmin.ClassSchema);
				schemaSet.RegisterSchema(Perm_Clerk_Absence.ClassSchema);
				schemaSet.RegisterSchema(Perm_Clerk_Delegation.ClassSchema);
				schemaSet.RegisterSchema(Perm_Clerk_DeputyNotificationTpl.ClassSchema);
				schemaSet.RegisterSchema(Perm_Clerk_Image.ClassSchema);
				schemaSet.RegisterSchema(Perm_Clerk_Policy.ClassSchema);
				schemaSet.RegisterSchema(Perm_Clerk_SenderNotificationTpl.ClassSchema);
				schemaSet.RegisterSchema(Perm_ConfigData.ClassSchema);
				schemaSet.RegisterSchema(Perm_CryptChannelMap.ClassSchema);
				schemaSet.RegisterSchema(Perm_DBConnection.ClassSchema);
				schemaSet.RegisterSchema(Perm_DBSchema_Task.ClassSchema);
				schemaSet.RegisterSchema(Perm_DLPCollectConfig.ClassSchema);
				schemaSet.RegisterSchema(Perm_DLPCritBase.ClassSchema);
				schemaSet.RegisterSchema(Perm_DelegationUser.ClassSchema);
				schemaSet.RegisterSchema(Perm_Dlp.ClassSchema);
				schemaSet.RegisterSchema(Perm_EPAntivirus.ClassSchema);
				schemaSet.RegisterSchema(Perm_EPCrypt.ClassSchema);
				schemaSet.RegisterSchema(Perm_EPKMS.ClassSchema);
				schemaSet.RegisterSchema(Perm_EPPdfCrypt2.ClassSchema);
				schemaSet.RegisterSchema(Perm_EPWinCert.ClassSchema);
				schemaSet.RegisterSchema(Perm_FingerPrint.ClassSchema);
				schemaSet.RegisterSchema(Perm_FingerPrintCategory.ClassSchema);
				schemaSet.RegisterSchema(Perm_GlobalRule.ClassSchema);
				schemaSet.RegisterSchema(Perm_JobBase.ClassSchema);
				schemaSet.RegisterSchema(Perm_KMSServer.ClassSchema);
				schemaSet.RegisterSchema(Perm_KMSTenant.ClassSchema);
				schemaSet.RegisterSchema(Perm_LiveData.ClassSchema);
				schemaSet.RegisterSchema(Perm_LocationBase.ClassSchema);
				schemaSet.RegisterSchema(Perm_NotifImageTxtGen.ClassSchema);
				schemaSet.RegisterSchema(Perm_NotificationTPL.ClassSchema);
				schemaSet.RegisterSchema(Perm_PasswordManagement.ClassSchema);
				schemaSet.RegisterSchema(Perm_PdfCrypt2Image.ClassSchema);
				schemaSet.RegisterSchema(Perm_PdfCrypt2Tpl.ClassSchema);
				schemaSet.RegisterSchema(Perm_PwdMgmt.ClassSchema);
				schemaSet.RegisterSchema(Perm_ReviewQuarantine.ClassSchema);
				schemaSet.RegisterSchema(Perm_Role.ClassSchema);
				schemaSet.RegisterSchema(Perm_ServerAdmin.ClassSchema);
				schemaSet.RegisterSchema(Perm_Statistics.ClassSchema);
				schemaSet.RegisterSchema(Perm_TNT_Admin.ClassSchema);
				schemaSet.RegisterSchema(Perm_TNT_DatabaseConnection.ClassSchema);
				schemaSet.RegisterSchema(Perm_TNT_History.ClassSchema);
				schemaSet.RegisterSchema(Perm_TNT_KMSServer.ClassSchema);
				schemaSet.RegisterSchema(Perm_TNT_KMSTenant.ClassSchema);
				schemaSet.RegisterSchema(Perm_TNT_MasterConfig.ClassSchema);
				schemaSet.RegisterSchema(Perm_TNT_Server.ClassSchema);
				schemaSet.RegisterSchema(Perm_TNT_Tenant.ClassSchema);
				schemaSet.RegisterSchema(Perm_TextDataSource.ClassSchema);
				schemaSet.RegisterSchema(Perm_TrailerAtta.ClassSchema);
				schemaSet.RegisterSchema(Perm_TrailerAttaCategory.ClassSchema);
				schemaSet.RegisterSchema(Perm_TrailerBasic.ClassSchema);
				schemaSet.RegisterSchema(Perm_TrailerDataSource.ClassSchema);
				schemaSet.RegisterSchema(Perm_TrailerDocument.ClassSchema);
				schemaSet.RegisterSchema(Perm_TrailerDocumentCategory.ClassSchema);
				schemaSet.RegisterSchema(Perm_TrailerImage.ClassSchema);
				schemaSet.RegisterSchema(Perm_TrailerImageCategory.ClassSchema);
				schemaSet.RegisterSchema(Perm_TrailerPolicy.ClassSchema);
				schemaSet.RegisterSchema(Perm_TrailerPositionPattern.ClassSchema);
				schemaSet.RegisterSchema(Perm_TrailerPreview.ClassSchema);
				schemaSet.RegisterSchema(Perm_UserLicensing.ClassSchema);
				schemaSet.RegisterSchema(Perm_UserLists.ClassSchema);
				schemaSet.RegisterSchema(Perm_UserQuarantine.ClassSchema);
				schemaSet.RegisterSchema(Perm_WordList.ClassSchema);
				// Permission is what AccessServices.CombinePermission builds, combining element
				// values with the same Math.Max rule as AccessRight.
				schemaSet.RegisterSchema(Permission.ClassSchema);
				schemaSet.RegisterSchema(PermissionConfiguration.ClassSchema);
				schemaSet.RegisterSchema(PermissionCreateable.ClassSchema);
				schemaSet.RegisterSchema(PermissionEditable.ClassSchema);
				schemaSet.RegisterSchema(PermissionManageable.ClassSchema);
				schemaSet.RegisterSchema(PermissionQuarantine.ClassSchema);
				schemaSet.RegisterSchema(PermissionViewable.ClassSchema);
				schemaSet.RegisterSchema(Permission_KMSServerBase.ClassSchema);
				schemaSet.RegisterSchema(Permission_KMSTenantBase.ClassSchema);
				schemaSet.RegisterSchema(Role.ClassSchema);
				// Reading ClassSchema here runs InitSchema(false), so the schema handed over
				// already has its parent, its classkey tag and its Data and UniqueId elements.
				schemaSet.RegisterSchema(SecurityContext.ClassSchema);
				// XmlBlobs is still registered although its class is marked Obsolete, and its
				// schema carries a deprecated tag set in InitSchema.
				schemaSet.RegisterSchema(XmlBlobs.ClassSchema);
			}//lock
		}//RegisterSchema(SellenorRFLSchemaSet)
		#endregion Schema
	}//Root
}//namespace ObjAccess
