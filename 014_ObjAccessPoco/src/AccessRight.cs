/*
 * Maps one access-right record between the database entity ObjAccess.AccessRight and a
 * JSON-serialisable object made of nullable Int64 right values, an identifier string, a Delegate
 * value and four accessor links. FillAutomatically copies entity values into this object, and
 * ExportToGeminiObject copies them back. Which right groups are read or written depends on which
 * AR_* or AccessRight_* interfaces the entity implements. Two sets of per-field ignore flags, one
 * per direction, let a subclass keep single fields out of either copy. The constructor fills the
 * import and export reference-handling dictionaries, which the fill, protect, unprotect and
 * ExportReferencedObjects methods all read to decide how each accessor is carried.
 */
using System;
using System.Linq;
using MelvoRa.Gemini;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;

namespace ObjAccess.Poco
{
    /// <summary>
    /// Gemini App Access Right. Use the GEMINITYPE property to distinct  AccessRight object subtypes
    /// </summary>
    public class AccessRight : SellenorDBEntityObjAccess
    {

		///<summary>
		/// Becomes view right for general content, depends on the o3 strategy TENANT_GLOBAL_CONTENT_VIEW
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> ContentView;
		///<summary>
		/// Becomes edit right for general content. Editing with this right is restricted to own DirectoryItem
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> ContentEdit;
		///<summary>
		/// Allows to show content of other mail trailer owners
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> ContentSeeForOthers;
		///<summary>
		/// A deploy operation is executed by the new tenant/server service AFTER the tenant/server is created or the tenat/server config is updated
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> Deploy;
		///<summary>
		/// Will be activated later at the new tenant/server service
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> DeployConfig;
		///<summary>
		/// The impersonate right is needed to become administrator of a tenant anf view and edit their admin settigns. Additional AR are maustered monitored and account setttings. As tenant admin you are necessary always in role Impersonate
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> Impersonate;
		///<summary>
		/// Allows to see the license key number
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> LicenseView;
		///<summary>
		/// Allows editing the license information
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> LicenseEdit;
        /// <summary>
        /// Provision is read from and written to both the tenant and the server interface. When an
        /// entity implements both, FillAutomatically reads the server value second, so the server
        /// value is the one this field keeps.
        /// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> Provision;
		///<summary>
		/// Allows to reconfigure the AccessRightRoles
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> RolesEdit;
    
		///<summary>
		/// allows to directly apply configs without review
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> Apply;
		///<summary>
		/// allows to view mail trailers owned by other users in monitor
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> ViewInMonitor;
		///<summary>
		/// Allows to delete PWReset Items from trailer monitor. There is no meaning to delete other types of trailer objects
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> DeleteItem;
		///<summary>
		/// Allows to invalidate tan	s. Meaningful for PWS only
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> InvalidateItem;
		///<summary>
		/// Allows to activate manual password setting. Meaningful for PWS only
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> ManuallySetPassword;
		///<summary>
		/// Allows to view password reset requests of other users. Meaningful for PWS only
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> SeeForOthers;
		///<summary>
		/// Allows to create requests/mails
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> RequestItem;
		///<summary>
		/// Allows to regenerate mails e.g. from monitor
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> ResendItem;
		///<summary>
		/// For future extension of monitor
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> ReleaseItem;
		///<summary>
		/// For future extension of monitor
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> BlockItem;
		///<summary>
		/// Allows to download the attachment from monitors html preview. Not meaningful because only the consumers browser owns native logon access to the content store, so download will have or blank page or absent access right message.
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> DownloadAttachment;
		///<summary>
		/// For future extension
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> DownloadMail;
		///<summary>
		/// For future extension
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> PreviewAttachment;
		///<summary>
		/// For future extension
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> PreviewMail;
		///<summary>
		/// is plance on SELLENOR absence object (singleton), and is used to enable clerks to proxy the absence request
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> ResetSenderNotTpl;
		///<summary>
		/// use this to allow write/edit access to email distritbuion lists
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> EditSimple;
		///<summary>
		/// Allows to define connetors
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> TENANT_CONFIGURE_CONNECTORS;
		///<summary>
		/// Allows to list smime certificates
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_SMIME_LIST;
		///<summary>
		/// Allows to update smime certificates
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_SMIME_UPDATE;
		///<summary>
		/// Allows to revoke smime certificates
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_SMIME_REVOKE;
		///<summary>
		/// Allows to renew smime certificates
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_SMIME_RENEW;
		///<summary>
		/// Allows to change the trust of own smime certifacate. Required to import a smime cert to store
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_SMIME_OWN_CHANGE_TRUST;
		///<summary>
		/// Allows to change the trust of other au smime certificates. Required to import a smime intermediary ca or root ca
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_SMIME_EXTERNAL_CHANGE_TRUST;
		///<summary>
		/// Not yet Implemented
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_SMIME_ROOT_CHANGE_TRUST;
		///<summary>
		/// Allows to delete smime certs
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_SMIME_DELETE;
		///<summary>
		/// Allows to export smime certs
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_SMIME_EXPORT;
		///<summary>
		/// Allows to import smime certs
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_SMIME_IMPORT;
		///<summary>
		/// Allows to list smime enrollment and revocation requests in own tenant
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_SMIME_REQUEST_LIST;
		///<summary>
		/// Allows to approve/reject smime enrollment and revocation requests in own tenant
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_SMIME_REQUEST_OTHER;
		///<summary>
		/// Allows requesting smime enrollment
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_SMIME_REQUEST_SELF;
		///<summary>
		/// Allows deletion of smime enrollment request
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_SMIME_REQUEST_DELETE;
		///<summary>
		/// allows the change of the request status
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_SMIME_REQUEST_STATUS_CHANGE;
		///<summary>
		/// allows to list pgp keys
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_PGP_LIST;
		///<summary>
		/// allows to delete pgp keys
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_PGP_DELETE;
		///<summary>
		/// allows to import pgp keys
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_PGP_IMPORT;
		///<summary>
		/// allows to export pgp keys
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_PGP_EXPORT;
		///<summary>
		/// allows trust change of pgp keys
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> CERT_PGP_CHANGE_TRUST;
		///<summary>
		/// allows to configure connectotrs across all tenants
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> GLOBAL_CONFIGURE_CONNECTORS;
		///<summary>
		///        Becomes true in result set if right is inherited. Member is mapped in SELLENOR.Globz.Se.DTO. Backend selects or updates AccessRights for a gladly accessed objectIdentifier. As the AR module verifies that the calling user has a minimum one of the necessaccessright the result setp therefore contains a row with mixed member values (zero or non zero. Meaningful for relations objects between DirectoryGroups and, DirectoryUsers and other referenced objects. A right of type manage implies also the right for read/list (= view/browse). Have a look at current AR to make sure whether usage of AR type manage does make sense in your calling code. 
		///        Becomes manage right to e.g. accessors with role acl admin
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> Manage;
		///<summary>
		/// Allows to delete/or to disable e.g. identity store system
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> Delete;
		///<summary>
		/// Allows to edit aka create or to enable e.g. identity store system
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> Edit;
		///<summary>
		/// Gets or sets the View.
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> View;
		///<summary>
		/// A necessary primary filter criteria. While the clstId columnh is stored but ignored, oject access backend uses TWO string in objIdentifier column. ReferencedObject in application TARGET, the String CALLINGDOMAIN_ACCESSORCLASS in objIdentifier column.
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public string GeminiIdentifier;
		///<summary>
		/// Negative logic, value 0 indicates an active delegate
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Nullable<Int64> Delegate;
		///<summary>
		/// Right referencing a DirectoryItem ANY DirectoryItem up- and downcast allowed
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public DirectoryItem Accessor;
		///<summary>
		/// Reference Current Tenant DirectoryGroup Identity Store
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public DirectoryItem.ReferenceObject Accessor_Ref;
		///<summary>
		/// Right referencing a DirectoryGroup
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public DirectoryItem AccessorGroup;
		///<summary>
		/// Reference Current Tenant DirectoryGroup Identity Store
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public DirectoryItem.ReferenceObject AccessorGroup_Ref;
		///<summary>
		/// Right referencing a Role. IMPLEMENTATION COMMENT 10.99.01.01: DirectoryRole has not yet been implemented. To set the backend RefernceObject selector in network call, you may call DirectoryRole.ReferencedObject.RoleUuid you setting the AccountUuid to ob value to avoid DB exceptions.
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Role AccessorRole;
		///<summary>
		/// Reference Current Tenant DirectoryGroup Role Store
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public Role.ReferenceObject AccessorRole_Ref;
		///<summary>
		/// Right referencing a DirectoryUser
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public DirectoryItem AccessorUser;
		///<summary>
		/// Reference Current Tenant DirectoryGroup Identity Store
		/// </summary>
        [JsonProperty(NullValueHandling =NullValueHandling.Ignore)]
		public DirectoryItem.ReferenceObject AccessorUser_Ref;

		/// <summary>
		/// Sets up the reference-handling dictionaries that the fill, protect and export methods
		/// look up by MemberSchema key. A present key with a non-null info carries a full embedded
		/// object. A present key with a null value carries only a ReferenceObject. An absent key
		/// leaves that accessor out of the step. No Accessor key is added here, so the plain
		/// Accessor branches stay inactive unless a key is added later.
		/// </summary>
		public AccessRight()
		{
			// A non-null ImportInfo makes FillAutomatically build a full embedded DirectoryItem
			// for the user accessor, rather than a lightweight reference.
			ImportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorUser] = new ImportInfo();
			// The group accessor is also imported as a full embedded DirectoryItem, handled the
			// same way as the user accessor above.
			ImportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorGroup] = new ImportInfo();
			// The key is present but its value is null, so FillAutomatically fills only
			// AccessorRole_Ref with a Role.ReferenceObject. This entry also ends the protect check
			// for the role, and the export entry is never looked at for it.
			ImportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorRole] = null;
			// On export the user accessor is handed over as a full object, with CreateMissing set.
			// Its ObjectSelector names DirectoryItem's DirectoryIdentifier schema entry. Because
			// LogAsReference is set, the change log records the object as a reference.
			ExportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorUser] = new ExportInfo { CreateMissing = true, Selector = new ObjectSelector { SE=ObjAccess.DirectoryItem.MemberSchema.DirectoryIdentifier }, LogAsReference = true
             };
			// The group accessor uses the same export settings as the user accessor:
			// CreateMissing, the DirectoryIdentifier selector, and LogAsReference.
			ExportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorGroup] = new ExportInfo { CreateMissing = true, Selector = new ObjectSelector { SE=ObjAccess.DirectoryItem.MemberSchema.DirectoryIdentifier },
			 					LogAsReference = true
             };
			// A null export entry makes ExportReferencedObjects send only AccessorRole_Ref through
			// SetSingleReference. Any embedded AccessorRole object is not exported.
			ExportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorRole] = null;
		}

        /// <summary>
        /// Copies entity values into this object. The base fill runs first. Next come the
        /// interface-dependent right groups, then the identifier and Delegate, and last the
        /// accessor links. Each scalar copy is skipped when its Gemini2Poco ignore flag is set, and
        /// a skipped field keeps its current value. The noid argument is passed only to the base
        /// call and to FillEmbedded.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e,bool noid)
        {
			// A direct cast, so an entity of any other type throws InvalidCastException here,
			// before anything is copied.
			var entity = (ObjAccess.AccessRight)e;
			// The base class fills its own members before the AccessRight-specific fields are set.
			base.FillAutomatically(entity,noid);
			
				// The View, Edit and Remove checks are nested, and the blocks close only after the
				// Manage group. All subtype groups, Manage and Delete therefore run only when the
				// entity implements all three interfaces. Edit also needs Viewable, and View needs
				// only Viewable.
				var asInterface_0 = entity as AccessRightViewable;
				if (asInterface_0!=null) 
					{
					
					// Nested inside the Viewable check. An entity that is viewable but not
					// editable skips everything up to the View copy.
					var asInterface_1 = entity as AccessRightEditable;
					if (asInterface_1!=null) 
						{
					
					// The innermost check. Every subtype group below, and the Manage and Delete
					// copies, depend on it, in addition to the two outer checks.
					var asInterface_2 = entity as AccessRightRemovable;
					if (asInterface_2!=null) 
						{
		
			// Each subtype block below follows the same pattern. A soft cast to one interface is
			// made, and when it succeeds, that interface's rights are copied one by one. An entity
			// may implement several of these interfaces, in which case each matching block runs in
			// the order written.
			var asInterface_TrailerDataSource=entity as AR_TrailerDataSource;
			if (asInterface_TrailerDataSource !=null)
				{
				
					// Ignore flags default to false, so a field is copied unless a subclass set
					// its flag, either directly or through DeactivateAllGemini2Poco.
					if( ! this.ContentView_Gemini2Poco_Ignore) 
					{
						this.ContentView  = asInterface_TrailerDataSource.ContentView; 
					}
				
					if( ! this.ContentEdit_Gemini2Poco_Ignore) 
					{
						this.ContentEdit  = asInterface_TrailerDataSource.ContentEdit; 
					}
				
					if( ! this.ContentSeeForOthers_Gemini2Poco_Ignore) 
					{
						this.ContentSeeForOthers  = asInterface_TrailerDataSource.ContentSeeForOthers; 
					}
				}
			
			// Tenant-level rights. Impersonate and Provision read here can be overwritten by the
			// server block, and Deploy can be too. Impersonate can also be overwritten by the
			// master-config block if the entity implements those interfaces as well.
			var asInterface_TNT_Tenant=entity as AR_TNT_Tenant;
			if (asInterface_TNT_Tenant !=null)
				{
				
					if( ! this.Deploy_Gemini2Poco_Ignore) 
					{
						this.Deploy  = asInterface_TNT_Tenant.Deploy; 
					}
				
					if( ! this.DeployConfig_Gemini2Poco_Ignore) 
					{
						this.DeployConfig  = asInterface_TNT_Tenant.DeployConfig; 
					}
				
					if( ! this.Impersonate_Gemini2Poco_Ignore) 
					{
						// First of up to three writes to Impersonate, from the tenant, server and
						// master-config blocks in that order. The last matching interface decides
						// the value.
						this.Impersonate  = asInterface_TNT_Tenant.Impersonate; 
					}
				
					if( ! this.LicenseView_Gemini2Poco_Ignore) 
					{
						this.LicenseView  = asInterface_TNT_Tenant.LicenseView; 
					}
				
					if( ! this.LicenseEdit_Gemini2Poco_Ignore) 
					{
						this.LicenseEdit  = asInterface_TNT_Tenant.LicenseEdit; 
					}
				
					if( ! this.Provision_Gemini2Poco_Ignore) 
					{
						this.Provision  = asInterface_TNT_Tenant.Provision; 
					}
				
					if( ! this.RolesEdit_Gemini2Poco_Ignore) 
					{
						this.RolesEdit  = asInterface_TNT_Tenant.RolesEdit; 
					}
				}
			
			// The server interface shares Provision, Deploy and Impersonate with the tenant
			// interface. Because this block comes later, its values win when an entity implements
			// both.
			var asInterface_TNT_Server=entity as AR_TNT_Server;
			if (asInterface_TNT_Server !=null)
				{
				
					// This overwrites any Provision read from the tenant block just above, unless
					// the ignore flag blocks both copies.
					if( ! this.Provision_Gemini2Poco_Ignore) 
					{
						this.Provision  = asInterface_TNT_Server.Provision; 
					}
				
					if( ! this.Deploy_Gemini2Poco_Ignore) 
					{
						this.Deploy  = asInterface_TNT_Server.Deploy; 
					}
				
					if( ! this.Impersonate_Gemini2Poco_Ignore) 
					{
						this.Impersonate  = asInterface_TNT_Server.Impersonate; 
					}
				}
			
			// Master-config rights. Its Impersonate is the last one read, so it overrides the
			// tenant and server values for an entity that has all of them.
			var asInterface_TNT_MasterConfig=entity as AR_TNT_MasterConfig;
			if (asInterface_TNT_MasterConfig !=null)
				{
				
					if( ! this.Impersonate_Gemini2Poco_Ignore) 
					{
						this.Impersonate  = asInterface_TNT_MasterConfig.Impersonate; 
					}
				
					if( ! this.Apply_Gemini2Poco_Ignore) 
					{
						this.Apply  = asInterface_TNT_MasterConfig.Apply; 
					}
				}
			
			// Password-management rights. DeleteItem and ViewInMonitor read here are read again by
			// the LocationBase block, which overwrites them when the entity also implements that
			// interface.
			var asInterface_PwdMgmt=entity as AR_PwdMgmt;
			if (asInterface_PwdMgmt !=null)
				{
				
					if( ! this.ViewInMonitor_Gemini2Poco_Ignore) 
					{
						this.ViewInMonitor  = asInterface_PwdMgmt.ViewInMonitor; 
					}
				
					if( ! this.DeleteItem_Gemini2Poco_Ignore) 
					{
						this.DeleteItem  = asInterface_PwdMgmt.DeleteItem; 
					}
				
					if( ! this.InvalidateItem_Gemini2Poco_Ignore) 
					{
						this.InvalidateItem  = asInterface_PwdMgmt.InvalidateItem; 
					}
				
					if( ! this.ManuallySetPassword_Gemini2Poco_Ignore) 
					{
						this.ManuallySetPassword  = asInterface_PwdMgmt.ManuallySetPassword; 
					}
				
					if( ! this.SeeForOthers_Gemini2Poco_Ignore) 
					{
						this.SeeForOthers  = asInterface_PwdMgmt.SeeForOthers; 
					}
				}
			
			// Location rights for request, resend, release, block, download and preview.
			// DeleteItem and ViewInMonitor are shared with the password-management block, and this
			// later block sets the final values.
			var asInterface_LocationBase=entity as AR_LocationBase;
			if (asInterface_LocationBase !=null)
				{
				
					if( ! this.RequestItem_Gemini2Poco_Ignore) 
					{
						this.RequestItem  = asInterface_LocationBase.RequestItem; 
					}
				
					if( ! this.ResendItem_Gemini2Poco_Ignore) 
					{
						this.ResendItem  = asInterface_LocationBase.ResendItem; 
					}
				
					if( ! this.ReleaseItem_Gemini2Poco_Ignore) 
					{
						this.ReleaseItem  = asInterface_LocationBase.ReleaseItem; 
					}
				
					// A second write to DeleteItem. For an entity that is both AR_PwdMgmt and
					// AR_LocationBase, this LocationBase value replaces the one copied above.
					if( ! this.DeleteItem_Gemini2Poco_Ignore) 
					{
						this.DeleteItem  = asInterface_LocationBase.DeleteItem; 
					}
				
					if( ! this.BlockItem_Gemini2Poco_Ignore) 
					{
						this.BlockItem  = asInterface_LocationBase.BlockItem; 
					}
				
					// A second write to ViewInMonitor, following the same rule as DeleteItem. The
					// value read later is the one kept.
					if( ! this.ViewInMonitor_Gemini2Poco_Ignore) 
					{
						this.ViewInMonitor  = asInterface_LocationBase.ViewInMonitor; 
					}
				
					if( ! this.DownloadAttachment_Gemini2Poco_Ignore) 
					{
						this.DownloadAttachment  = asInterface_LocationBase.DownloadAttachment; 
					}
				
					if( ! this.DownloadMail_Gemini2Poco_Ignore) 
					{
						this.DownloadMail  = asInterface_LocationBase.DownloadMail; 
					}
				
					if( ! this.PreviewAttachment_Gemini2Poco_Ignore) 
					{
						this.PreviewAttachment  = asInterface_LocationBase.PreviewAttachment; 
					}
				
					if( ! this.PreviewMail_Gemini2Poco_Ignore) 
					{
						this.PreviewMail  = asInterface_LocationBase.PreviewMail; 
					}
				}
			
			// Only ResetSenderNotTpl is copied for this interface. The same single ignore flag
			// controls it in both directions.
			var asInterface_Clerk_Absence=entity as AR_Clerk_Absence;
			if (asInterface_Clerk_Absence !=null)
				{
				
					if( ! this.ResetSenderNotTpl_Gemini2Poco_Ignore) 
					{
						this.ResetSenderNotTpl  = asInterface_Clerk_Absence.ResetSenderNotTpl; 
					}
				}
			
			// Address-list entities carry the single EditSimple right, copied when not ignored.
			var asInterface_AddressListBase=entity as AR_AddressListBase;
			if (asInterface_AddressListBase !=null)
				{
				
					if( ! this.EditSimple_Gemini2Poco_Ignore) 
					{
						this.EditSimple  = asInterface_AddressListBase.EditSimple; 
					}
				}
			
			// The largest group: the tenant connector right plus the S/MIME and PGP certificate
			// rights. All of them are copied only when the entity implements
			// AccessRight_KMSTenantBase.
			var asInterface_KMSTenantBase=entity as AccessRight_KMSTenantBase;
			if (asInterface_KMSTenantBase !=null)
				{
				
					if( ! this.TENANT_CONFIGURE_CONNECTORS_Gemini2Poco_Ignore) 
					{
						this.TENANT_CONFIGURE_CONNECTORS  = asInterface_KMSTenantBase.TENANT_CONFIGURE_CONNECTORS; 
					}
				
					if( ! this.CERT_SMIME_LIST_Gemini2Poco_Ignore) 
					{
						this.CERT_SMIME_LIST  = asInterface_KMSTenantBase.CERT_SMIME_LIST; 
					}
				
					if( ! this.CERT_SMIME_UPDATE_Gemini2Poco_Ignore) 
					{
						this.CERT_SMIME_UPDATE  = asInterface_KMSTenantBase.CERT_SMIME_UPDATE; 
					}
				
					if( ! this.CERT_SMIME_REVOKE_Gemini2Poco_Ignore) 
					{
						this.CERT_SMIME_REVOKE  = asInterface_KMSTenantBase.CERT_SMIME_REVOKE; 
					}
				
					if( ! this.CERT_SMIME_RENEW_Gemini2Poco_Ignore) 
					{
						this.CERT_SMIME_RENEW  = asInterface_KMSTenantBase.CERT_SMIME_RENEW; 
					}
				
					if( ! this.CERT_SMIME_OWN_CHANGE_TRUST_Gemini2Poco_Ignore) 
					{
						this.CERT_SMIME_OWN_CHANGE_TRUST  = asInterface_KMSTenantBase.CERT_SMIME_OWN_CHANGE_TRUST; 
					}
				
					if( ! this.CERT_SMIME_EXTERNAL_CHANGE_TRUST_Gemini2Poco_Ignore) 
					{
						this.CERT_SMIME_EXTERNAL_CHANGE_TRUST  = asInterface_KMSTenantBase.CERT_SMIME_EXTERNAL_CHANGE_TRUST; 
					}
				
					if( ! this.CERT_SMIME_ROOT_CHANGE_TRUST_Gemini2Poco_Ignore) 
					{
						this.CERT_SMIME_ROOT_CHANGE_TRUST  = asInterface_KMSTenantBase.CERT_SMIME_ROOT_CHANGE_TRUST; 
					}
				
					if( ! this.CERT_SMIME_DELETE_Gemini2Poco_Ignore) 
					{
						this.CERT_SMIME_DELETE  = asInterface_KMSTenantBase.CERT_SMIME_DELETE; 
					}
				
					if( ! this.CERT_SMIME_EXPORT_Gemini2Poco_Ignore) 
					{
						this.CERT_SMIME_EXPORT  = asInterface_KMSTenantBase.CERT_SMIME_EXPORT; 
					}
				
					if( ! this.CERT_SMIME_IMPORT_Gemini2Poco_Ignore) 
					{
						this.CERT_SMIME_IMPORT  = asInterface_KMSTenantBase.CERT_SMIME_IMPORT; 
					}
				
					if( ! this.CERT_SMIME_REQUEST_LIST_Gemini2Poco_Ignore) 
					{
						this.CERT_SMIME_REQUEST_LIST  = asInterface_KMSTenantBase.CERT_SMIME_REQUEST_LIST; 
					}
				
					if( ! this.CERT_SMIME_REQUEST_OTHER_Gemini2Poco_Ignore) 
					{
						this.CERT_SMIME_REQUEST_OTHER  = asInterface_KMSTenantBase.CERT_SMIME_REQUEST_OTHER; 
					}
				
					if( ! this.CERT_SMIME_REQUEST_SELF_Gemini2Poco_Ignore) 
					{
						this.CERT_SMIME_REQUEST_SELF  = asInterface_KMSTenantBase.CERT_SMIME_REQUEST_SELF; 
					}
				
					if( ! this.CERT_SMIME_REQUEST_DELETE_Gemini2Poco_Ignore) 
					{
						this.CERT_SMIME_REQUEST_DELETE  = asInterface_KMSTenantBase.CERT_SMIME_REQUEST_DELETE; 
					}
				
					if( ! this.CERT_SMIME_REQUEST_STATUS_CHANGE_Gemini2Poco_Ignore) 
					{
						this.CERT_SMIME_REQUEST_STATUS_CHANGE  = asInterface_KMSTenantBase.CERT_SMIME_REQUEST_STATUS_CHANGE; 
					}
				
					if( ! this.CERT_PGP_LIST_Gemini2Poco_Ignore) 
					{
						this.CERT_PGP_LIST  = asInterface_KMSTenantBase.CERT_PGP_LIST; 
					}
				
					if( ! this.CERT_PGP_DELETE_Gemini2Poco_Ignore) 
					{
						this.CERT_PGP_DELETE  = asInterface_KMSTenantBase.CERT_PGP_DELETE; 
					}
				
					if( ! this.CERT_PGP_IMPORT_Gemini2Poco_Ignore) 
					{
						this.CERT_PGP_IMPORT  = asInterface_KMSTenantBase.CERT_PGP_IMPORT; 
					}
				
					if( ! this.CERT_PGP_EXPORT_Gemini2Poco_Ignore) 
					{
						this.CERT_PGP_EXPORT  = asInterface_KMSTenantBase.CERT_PGP_EXPORT; 
					}
				
					if( ! this.CERT_PGP_CHANGE_TRUST_Gemini2Poco_Ignore) 
					{
						this.CERT_PGP_CHANGE_TRUST  = asInterface_KMSTenantBase.CERT_PGP_CHANGE_TRUST; 
					}
				}
			
			// The cross-tenant connector right comes from a separate server-level interface. It is
			// not shared with the tenant KMS block.
			var asInterface_KMSServerBase=entity as AccessRight_KMSServerBase;
			if (asInterface_KMSServerBase !=null)
				{
				
					if( ! this.GLOBAL_CONFIGURE_CONNECTORS_Gemini2Poco_Ignore) 
					{
						this.GLOBAL_CONFIGURE_CONNECTORS  = asInterface_KMSServerBase.GLOBAL_CONFIGURE_CONNECTORS; 
					}
				}
			
			// Manage is the last right inside the three nested checks, so it too needs the entity
			// to be viewable, editable and removable.
			var asInterface_Manageable=entity as AccessRightManageable;
			if (asInterface_Manageable !=null)
				{
				
					if( ! this.Manage_Gemini2Poco_Ignore) 
					{
						this.Manage  = asInterface_Manageable.Manage; 
					}
				}
						// Delete is read through the Removable cast. The closing brace after it
						// ends the Removable block.
						if( ! this.Delete_Gemini2Poco_Ignore) 
					{
						this.Delete  = asInterface_2.Delete; 
					}
				}
						// Edit is read through the Editable cast. This runs for any viewable,
						// editable entity, whether or not it is removable.
						if( ! this.Edit_Gemini2Poco_Ignore) 
					{
						this.Edit  = asInterface_1.Edit; 
					}
				}
					// View needs only the Viewable interface. The closing brace after it ends the
					// outermost interface check.
					if( ! this.View_Gemini2Poco_Ignore) 
					{
						this.View  = asInterface_0.View; 
					}
				}
		
					// The identifier and Delegate sit outside every interface check. They are read
					// straight from the AccessRight entity whenever their ignore flags are clear.
					if( ! this.GeminiIdentifier_Gemini2Poco_Ignore) 
					{
						this.GeminiIdentifier  = entity.GeminiIdentifier; 
					}
				
					// Copied from the entity as is. No interface is needed for this copy.
					if( ! this.Delegate_Gemini2Poco_Ignore) 
					{
						this.Delegate  = entity.Delegate; 
					}
		
				// Accessor links are not controlled by the ignore flags. A link is handled only
				// when its key is in ImportReferenceHandling, and the constructor adds no Accessor
				// key.
				if (ImportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.Accessor))
	        	{
					var relObject=entity.Accessor;
					// A null link on the entity changes nothing, so any Accessor or Accessor_Ref
					// this object already holds stays as it is.
					if (relObject!=null)
					{
						var refHandlingInfo = ImportReferenceHandling[ObjAccess.AccessRight.MemberSchema.Accessor];
						// A null info value means the link is kept as a lightweight reference.
						// Only Accessor_Ref is filled, and the embedded Accessor is left
						// untouched.
						if (refHandlingInfo==null)
						{
							this.Accessor_Ref=new DirectoryItem.ReferenceObject();
							this.Accessor_Ref.Fill(relObject);
						}
						else
						{
							// A non-null info builds a new embedded object, replacing any earlier
							// one. The same info and noid are passed on so the nested object
							// follows the same import rules.
							Accessor=new DirectoryItem();
							Accessor.FillEmbedded(relObject,noid,refHandlingInfo);
						}
					}
	        	}
				// With the constructor defaults, the group key has a non-null ImportInfo, so this
				// takes the embedded branch and fills AccessorGroup, not AccessorGroup_Ref.
				if (ImportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorGroup))
	        	{
					var relObject=entity.AccessorGroup;
					if (relObject!=null)
					{
						var refHandlingInfo = ImportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorGroup];
						if (refHandlingInfo==null)
						{
							this.AccessorGroup_Ref=new DirectoryItem.ReferenceObject();
							this.AccessorGroup_Ref.Fill(relObject);
						}
						else
						{
							AccessorGroup=new DirectoryItem();
							AccessorGroup.FillEmbedded(relObject,noid,refHandlingInfo);
						}
					}
	        	}
				// With the constructor defaults, the role key maps to null, so a non-null role on
				// the entity fills only AccessorRole_Ref.
				if (ImportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorRole))
	        	{
					var relObject=entity.AccessorRole;
					if (relObject!=null)
					{
						var refHandlingInfo = ImportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorRole];
						if (refHandlingInfo==null)
						{
							this.AccessorRole_Ref=new Role.ReferenceObject();
							this.AccessorRole_Ref.Fill(relObject);
						}
						else
						{
							AccessorRole=new Role();
							AccessorRole.FillEmbedded(relObject,noid,refHandlingInfo);
						}
					}
	        	}
				// With the constructor defaults, the user link is embedded as a full DirectoryItem
				// through FillEmbedded.
				if (ImportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorUser))
	        	{
					var relObject=entity.AccessorUser;
					if (relObject!=null)
					{
						var refHandlingInfo = ImportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorUser];
						if (refHandlingInfo==null)
						{
							this.AccessorUser_Ref=new DirectoryItem.ReferenceObject();
							this.AccessorUser_Ref.Fill(relObject);
						}
						else
						{
							AccessorUser=new DirectoryItem();
							AccessorUser.FillEmbedded(relObject,noid,refHandlingInfo);
						}
					}
	        	}
			}

    /// <summary>
    /// Calls Protect on each embedded accessor object that the dictionaries mark as carried in
    /// full. Reference objects (the _Ref fields) are never passed to the protector. For each
    /// accessor, the import entry is checked first. If the import key is missing, the export entry
    /// is used.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
            // Because this is an if/else-if on key presence, an import key with a null value ends
            // the check. The export entry is not consulted even when it is non-null.
            if (ImportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.Accessor))
	        {
				if (ImportReferenceHandling[ObjAccess.AccessRight.MemberSchema.Accessor]!=null)
				{
				Accessor?.Protect(dataProtector);//              DirectoryItem LVL2
				}
	        }
            else if (ExportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.Accessor))
	        {
				// Reached only when the import dictionary has no key for Accessor. A non-null
				// export info then decides that the embedded object is protected.
				if (ExportReferenceHandling[ObjAccess.AccessRight.MemberSchema.Accessor]!=null)
				{
				Accessor?.Protect(dataProtector);//              DirectoryItem LVL2
				}
	        }
            if (ImportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorGroup))
	        {
				if (ImportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorGroup]!=null)
				{
				AccessorGroup?.Protect(dataProtector);//              DirectoryItem LVL2
				}
	        }
            else if (ExportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorGroup))
	        {
				if (ExportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorGroup]!=null)
				{
				AccessorGroup?.Protect(dataProtector);//              DirectoryItem LVL2
				}
	        }
            // With the constructor defaults, the role's import key exists but is null, so nothing
            // here protects AccessorRole.
            if (ImportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorRole))
	        {
				if (ImportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorRole]!=null)
				{
				AccessorRole?.Protect(dataProtector);//              Role LVL2
				}
	        }
            else if (ExportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorRole))
	        {
				if (ExportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorRole]!=null)
				{
				AccessorRole?.Protect(dataProtector);//              Role LVL2
				}
	        }
            // With the constructor defaults, the user import info is non-null, so any embedded
            // AccessorUser is protected through the first branch.
            if (ImportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorUser))
	        {
				if (ImportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorUser]!=null)
				{
				AccessorUser?.Protect(dataProtector);//              DirectoryItem LVL2
				}
	        }
            else if (ExportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorUser))
	        {
				if (ExportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorUser]!=null)
				{
				AccessorUser?.Protect(dataProtector);//              DirectoryItem LVL2
				}
	        }
    }

    /// <summary>
    /// The mirror of ProtectAutomatically: the same keys and the same branch order, calling
    /// Unprotect. Keeping the two methods' conditions identical makes Unprotect reach exactly the
    /// objects Protect handled.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
            // The same import-first, export-second rule as in ProtectAutomatically. A present but
            // null import entry blocks the export check.
            if (ImportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.Accessor))
	        {
				if (ImportReferenceHandling[ObjAccess.AccessRight.MemberSchema.Accessor]!=null)
				{
				Accessor?.Unprotect(dataProtector);//              DirectoryItem LVL2
				}
	        }
            else if (ExportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.Accessor))
	        {
				if (ExportReferenceHandling[ObjAccess.AccessRight.MemberSchema.Accessor]!=null)
				{
				Accessor?.Unprotect(dataProtector);//              DirectoryItem LVL2
				}
	        }
            if (ImportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorGroup))
	        {
				if (ImportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorGroup]!=null)
				{
				AccessorGroup?.Unprotect(dataProtector);//              DirectoryItem LVL2
				}
	        }
            else if (ExportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorGroup))
	        {
				if (ExportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorGroup]!=null)
				{
				AccessorGroup?.Unprotect(dataProtector);//              DirectoryItem LVL2
				}
	        }
            // With the constructor defaults, AccessorRole is not unprotected, matching the protect
            // side, where it was not protected either.
            if (ImportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorRole))
	        {
				if (ImportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorRole]!=null)
				{
				AccessorRole?.Unprotect(dataProtector);//              Role LVL2
				}
	        }
            else if (ExportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorRole))
	        {
				if (ExportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorRole]!=null)
				{
				AccessorRole?.Unprotect(dataProtector);//              Role LVL2
				}
	        }
            if (ImportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorUser))
	        {
				if (ImportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorUser]!=null)
				{
				AccessorUser?.Unprotect(dataProtector);//              DirectoryItem LVL2
				}
	        }
            else if (ExportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorUser))
	        {
				if (ExportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorUser]!=null)
				{
				AccessorUser?.Unprotect(dataProtector);//              DirectoryItem LVL2
				}
	        }
    }

		#region Gemini2Poco Ignore Variables

		/// <summary>
		/// One flag per scalar field, read only by FillAutomatically. When a flag is true, that
		/// field is not copied from the entity and keeps its current value. JsonIgnore keeps the
		/// flags out of serialised output.
		/// </summary>
		[JsonIgnore]
		protected bool ContentView_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool ContentEdit_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool ContentSeeForOthers_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Deploy_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool DeployConfig_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Impersonate_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool LicenseView_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool LicenseEdit_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Provision_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool RolesEdit_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Apply_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool ViewInMonitor_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool DeleteItem_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool InvalidateItem_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool ManuallySetPassword_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool SeeForOthers_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool RequestItem_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool ResendItem_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool ReleaseItem_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool BlockItem_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool DownloadAttachment_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool DownloadMail_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool PreviewAttachment_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool PreviewMail_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool ResetSenderNotTpl_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool EditSimple_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool TENANT_CONFIGURE_CONNECTORS_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_LIST_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_UPDATE_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_REVOKE_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_RENEW_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_OWN_CHANGE_TRUST_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_EXTERNAL_CHANGE_TRUST_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_ROOT_CHANGE_TRUST_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_DELETE_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_EXPORT_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_IMPORT_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_REQUEST_LIST_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_REQUEST_OTHER_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_REQUEST_SELF_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_REQUEST_DELETE_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_REQUEST_STATUS_CHANGE_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_PGP_LIST_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_PGP_DELETE_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_PGP_IMPORT_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_PGP_EXPORT_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_PGP_CHANGE_TRUST_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool GLOBAL_CONFIGURE_CONNECTORS_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Manage_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Delete_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Edit_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool View_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool GeminiIdentifier_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Delegate_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// Sets every Gemini2Poco flag so that a following FillAutomatically copies none of the
		/// scalar fields. Accessor links still follow ImportReferenceHandling. Because the flags
		/// are protected, a subclass can call this and then clear chosen flags so that only those
		/// fields are read.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			ContentView_Gemini2Poco_Ignore = true;
			ContentEdit_Gemini2Poco_Ignore = true;
			ContentSeeForOthers_Gemini2Poco_Ignore = true;
			Deploy_Gemini2Poco_Ignore = true;
			DeployConfig_Gemini2Poco_Ignore = true;
			Impersonate_Gemini2Poco_Ignore = true;
			LicenseView_Gemini2Poco_Ignore = true;
			LicenseEdit_Gemini2Poco_Ignore = true;
			Provision_Gemini2Poco_Ignore = true;
			RolesEdit_Gemini2Poco_Ignore = true;
			Apply_Gemini2Poco_Ignore = true;
			ViewInMonitor_Gemini2Poco_Ignore = true;
			DeleteItem_Gemini2Poco_Ignore = true;
			InvalidateItem_Gemini2Poco_Ignore = true;
			ManuallySetPassword_Gemini2Poco_Ignore = true;
			SeeForOthers_Gemini2Poco_Ignore = true;
			RequestItem_Gemini2Poco_Ignore = true;
			ResendItem_Gemini2Poco_Ignore = true;
			ReleaseItem_Gemini2Poco_Ignore = true;
			BlockItem_Gemini2Poco_Ignore = true;
			DownloadAttachment_Gemini2Poco_Ignore = true;
			DownloadMail_Gemini2Poco_Ignore = true;
			PreviewAttachment_Gemini2Poco_Ignore = true;
			PreviewMail_Gemini2Poco_Ignore = true;
			ResetSenderNotTpl_Gemini2Poco_Ignore = true;
			EditSimple_Gemini2Poco_Ignore = true;
			TENANT_CONFIGURE_CONNECTORS_Gemini2Poco_Ignore = true;
			CERT_SMIME_LIST_Gemini2Poco_Ignore = true;
			CERT_SMIME_UPDATE_Gemini2Poco_Ignore = true;
			CERT_SMIME_REVOKE_Gemini2Poco_Ignore = true;
			CERT_SMIME_RENEW_Gemini2Poco_Ignore = true;
			CERT_SMIME_OWN_CHANGE_TRUST_Gemini2Poco_Ignore = true;
			CERT_SMIME_EXTERNAL_CHANGE_TRUST_Gemini2Poco_Ignore = true;
			CERT_SMIME_ROOT_CHANGE_TRUST_Gemini2Poco_Ignore = true;
			CERT_SMIME_DELETE_Gemini2Poco_Ignore = true;
			CERT_SMIME_EXPORT_Gemini2Poco_Ignore = true;
			CERT_SMIME_IMPORT_Gemini2Poco_Ignore = true;
			CERT_SMIME_REQUEST_LIST_Gemini2Poco_Ignore = true;
			CERT_SMIME_REQUEST_OTHER_Gemini2Poco_Ignore = true;
			CERT_SMIME_REQUEST_SELF_Gemini2Poco_Ignore = true;
			CERT_SMIME_REQUEST_DELETE_Gemini2Poco_Ignore = true;
			CERT_SMIME_REQUEST_STATUS_CHANGE_Gemini2Poco_Ignore = true;
			CERT_PGP_LIST_Gemini2Poco_Ignore = true;
			CERT_PGP_DELETE_Gemini2Poco_Ignore = true;
			CERT_PGP_IMPORT_Gemini2Poco_Ignore = true;
			CERT_PGP_EXPORT_Gemini2Poco_Ignore = true;
			CERT_PGP_CHANGE_TRUST_Gemini2Poco_Ignore = true;
			GLOBAL_CONFIGURE_CONNECTORS_Gemini2Poco_Ignore = true;
			Manage_Gemini2Poco_Ignore = true;
			Delete_Gemini2Poco_Ignore = true;
			Edit_Gemini2Poco_Ignore = true;
			View_Gemini2Poco_Ignore = true;
			GeminiIdentifier_Gemini2Poco_Ignore = true;
			Delegate_Gemini2Poco_Ignore = true;
		}
		#endregion

		#region Poco2Gemini Ignore Variables

		/// <summary>
		/// One flag per scalar field, read only by ExportToGeminiObject. A true flag stops that
		/// field from being written to the entity, even when it has a value.
		/// </summary>
		[JsonIgnore]
		protected bool ContentView_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool ContentEdit_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool ContentSeeForOthers_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Deploy_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool DeployConfig_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Impersonate_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool LicenseView_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool LicenseEdit_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Provision_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool RolesEdit_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Apply_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool ViewInMonitor_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool DeleteItem_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool InvalidateItem_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool ManuallySetPassword_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool SeeForOthers_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool RequestItem_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool ResendItem_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool ReleaseItem_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool BlockItem_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool DownloadAttachment_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool DownloadMail_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool PreviewAttachment_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool PreviewMail_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool ResetSenderNotTpl_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool EditSimple_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool TENANT_CONFIGURE_CONNECTORS_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_LIST_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_UPDATE_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_REVOKE_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_RENEW_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_OWN_CHANGE_TRUST_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_EXTERNAL_CHANGE_TRUST_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_ROOT_CHANGE_TRUST_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_DELETE_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_EXPORT_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_IMPORT_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_REQUEST_LIST_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_REQUEST_OTHER_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_REQUEST_SELF_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_REQUEST_DELETE_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_SMIME_REQUEST_STATUS_CHANGE_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_PGP_LIST_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_PGP_DELETE_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_PGP_IMPORT_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_PGP_EXPORT_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CERT_PGP_CHANGE_TRUST_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool GLOBAL_CONFIGURE_CONNECTORS_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Manage_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Delete_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Edit_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool View_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool GeminiIdentifier_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Delegate_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// Sets every Poco2Gemini flag, so a following ExportToGeminiObject writes no scalar field.
		/// ExportReferencedObjects is not affected, because it reads ExportReferenceHandling
		/// instead.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			ContentView_Poco2Gemini_Ignore = true;
			ContentEdit_Poco2Gemini_Ignore = true;
			ContentSeeForOthers_Poco2Gemini_Ignore = true;
			Deploy_Poco2Gemini_Ignore = true;
			DeployConfig_Poco2Gemini_Ignore = true;
			Impersonate_Poco2Gemini_Ignore = true;
			LicenseView_Poco2Gemini_Ignore = true;
			LicenseEdit_Poco2Gemini_Ignore = true;
			Provision_Poco2Gemini_Ignore = true;
			RolesEdit_Poco2Gemini_Ignore = true;
			Apply_Poco2Gemini_Ignore = true;
			ViewInMonitor_Poco2Gemini_Ignore = true;
			DeleteItem_Poco2Gemini_Ignore = true;
			InvalidateItem_Poco2Gemini_Ignore = true;
			ManuallySetPassword_Poco2Gemini_Ignore = true;
			SeeForOthers_Poco2Gemini_Ignore = true;
			RequestItem_Poco2Gemini_Ignore = true;
			ResendItem_Poco2Gemini_Ignore = true;
			ReleaseItem_Poco2Gemini_Ignore = true;
			BlockItem_Poco2Gemini_Ignore = true;
			DownloadAttachment_Poco2Gemini_Ignore = true;
			DownloadMail_Poco2Gemini_Ignore = true;
			PreviewAttachment_Poco2Gemini_Ignore = true;
			PreviewMail_Poco2Gemini_Ignore = true;
			ResetSenderNotTpl_Poco2Gemini_Ignore = true;
			EditSimple_Poco2Gemini_Ignore = true;
			TENANT_CONFIGURE_CONNECTORS_Poco2Gemini_Ignore = true;
			CERT_SMIME_LIST_Poco2Gemini_Ignore = true;
			CERT_SMIME_UPDATE_Poco2Gemini_Ignore = true;
			CERT_SMIME_REVOKE_Poco2Gemini_Ignore = true;
			CERT_SMIME_RENEW_Poco2Gemini_Ignore = true;
			CERT_SMIME_OWN_CHANGE_TRUST_Poco2Gemini_Ignore = true;
			CERT_SMIME_EXTERNAL_CHANGE_TRUST_Poco2Gemini_Ignore = true;
			CERT_SMIME_ROOT_CHANGE_TRUST_Poco2Gemini_Ignore = true;
			CERT_SMIME_DELETE_Poco2Gemini_Ignore = true;
			CERT_SMIME_EXPORT_Poco2Gemini_Ignore = true;
			CERT_SMIME_IMPORT_Poco2Gemini_Ignore = true;
			CERT_SMIME_REQUEST_LIST_Poco2Gemini_Ignore = true;
			CERT_SMIME_REQUEST_OTHER_Poco2Gemini_Ignore = true;
			CERT_SMIME_REQUEST_SELF_Poco2Gemini_Ignore = true;
			CERT_SMIME_REQUEST_DELETE_Poco2Gemini_Ignore = true;
			CERT_SMIME_REQUEST_STATUS_CHANGE_Poco2Gemini_Ignore = true;
			CERT_PGP_LIST_Poco2Gemini_Ignore = true;
			CERT_PGP_DELETE_Poco2Gemini_Ignore = true;
			CERT_PGP_IMPORT_Poco2Gemini_Ignore = true;
			CERT_PGP_EXPORT_Poco2Gemini_Ignore = true;
			CERT_PGP_CHANGE_TRUST_Poco2Gemini_Ignore = true;
			GLOBAL_CONFIGURE_CONNECTORS_Poco2Gemini_Ignore = true;
			Manage_Poco2Gemini_Ignore = true;
			Delete_Poco2Gemini_Ignore = true;
			Edit_Poco2Gemini_Ignore = true;
			View_Poco2Gemini_Ignore = true;
			GeminiIdentifier_Poco2Gemini_Ignore = true;
			Delegate_Poco2Gemini_Ignore = true;
		}
		#endregion

        /// <summary>
        /// Writes this object's values onto the entity. It uses the same nested interface checks
        /// and the same group order as FillAutomatically. A field is written only when its
        /// Poco2Gemini flag is clear and it holds a value.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        { 
			// A direct cast: any entity that is not an ObjAccess.AccessRight throws
			// InvalidCastException before the base export runs.
			var gObj = (ObjAccess.AccessRight)entity;
			// The base members are exported before the AccessRight-specific ones.
			base.ExportToGeminiObject(gObj);

			
				// The interface checks test entity, while the subtype casts below test gObj. Both
				// are the same instance. As in FillAutomatically, the subtype groups run only for
				// entities that are viewable, editable and removable.
				var importInterface_0 = entity as AccessRightViewable;
				if (importInterface_0!=null) 
				{
					
				var importInterface_1 = entity as AccessRightEditable;
				if (importInterface_1!=null) 
				{
					
				var importInterface_2 = entity as AccessRightRemovable;
				if (importInterface_2!=null) 
				{

			// Each group casts the entity to one interface and writes through it. Shared rights
			// such as Impersonate or DeleteItem are written to every interface the entity
			// implements, each time with the same value from this object.
			var gObj_TrailerDataSource=gObj as AR_TrailerDataSource;
			if (gObj_TrailerDataSource !=null)
				{
					// The HasValue check turns a null field into "leave unchanged". Fields left
					// null are skipped and the entity keeps its stored values. For example, JSON
					// holding only Edit=1 deserialises with every other right null, so only Edit
					// is written.
					if(!this.ContentView_Poco2Gemini_Ignore && this.ContentView.HasValue) { gObj_TrailerDataSource.ContentView= this.ContentView.Value ; }
				
					if(!this.ContentEdit_Poco2Gemini_Ignore && this.ContentEdit.HasValue) { gObj_TrailerDataSource.ContentEdit= this.ContentEdit.Value ; }
				
					if(!this.ContentSeeForOthers_Poco2Gemini_Ignore && this.ContentSeeForOthers.HasValue) { gObj_TrailerDataSource.ContentSeeForOthers= this.ContentSeeForOthers.Value ; }
				}
			
			// Tenant rights are written only for AR_TNT_Tenant entities. Provision, Deploy and
			// Impersonate are written again by the server block when that interface also applies.
			var gObj_TNT_Tenant=gObj as AR_TNT_Tenant;
			if (gObj_TNT_Tenant !=null)
				{
					if(!this.Deploy_Poco2Gemini_Ignore && this.Deploy.HasValue) { gObj_TNT_Tenant.Deploy= this.Deploy.Value ; }
				
					if(!this.DeployConfig_Poco2Gemini_Ignore && this.DeployConfig.HasValue) { gObj_TNT_Tenant.DeployConfig= this.DeployConfig.Value ; }
				
					if(!this.Impersonate_Poco2Gemini_Ignore && this.Impersonate.HasValue) { gObj_TNT_Tenant.Impersonate= this.Impersonate.Value ; }
				
					if(!this.LicenseView_Poco2Gemini_Ignore && this.LicenseView.HasValue) { gObj_TNT_Tenant.LicenseView= this.LicenseView.Value ; }
				
					if(!this.LicenseEdit_Poco2Gemini_Ignore && this.LicenseEdit.HasValue) { gObj_TNT_Tenant.LicenseEdit= this.LicenseEdit.Value ; }
				
					if(!this.Provision_Poco2Gemini_Ignore && this.Provision.HasValue) { gObj_TNT_Tenant.Provision= this.Provision.Value ; }
				
					if(!this.RolesEdit_Poco2Gemini_Ignore && this.RolesEdit.HasValue) { gObj_TNT_Tenant.RolesEdit= this.RolesEdit.Value ; }
				}
			
			// The server block writes the same field values again. Because the source is this
			// single object, there is no conflict between the two writes.
			var gObj_TNT_Server=gObj as AR_TNT_Server;
			if (gObj_TNT_Server !=null)
				{
					if(!this.Provision_Poco2Gemini_Ignore && this.Provision.HasValue) { gObj_TNT_Server.Provision= this.Provision.Value ; }
				
					if(!this.Deploy_Poco2Gemini_Ignore && this.Deploy.HasValue) { gObj_TNT_Server.Deploy= this.Deploy.Value ; }
				
					if(!this.Impersonate_Poco2Gemini_Ignore && this.Impersonate.HasValue) { gObj_TNT_Server.Impersonate= this.Impersonate.Value ; }
				}
			
			// Impersonate is written a third time here for master-config entities, together with
			// Apply.
			var gObj_TNT_MasterConfig=gObj as AR_TNT_MasterConfig;
			if (gObj_TNT_MasterConfig !=null)
				{
					if(!this.Impersonate_Poco2Gemini_Ignore && this.Impersonate.HasValue) { gObj_TNT_MasterConfig.Impersonate= this.Impersonate.Value ; }
				
					if(!this.Apply_Poco2Gemini_Ignore && this.Apply.HasValue) { gObj_TNT_MasterConfig.Apply= this.Apply.Value ; }
				}
			
			// Password-management rights. DeleteItem and ViewInMonitor also appear in the
			// LocationBase block.
			var gObj_PwdMgmt=gObj as AR_PwdMgmt;
			if (gObj_PwdMgmt !=null)
				{
					if(!this.ViewInMonitor_Poco2Gemini_Ignore && this.ViewInMonitor.HasValue) { gObj_PwdMgmt.ViewInMonitor= this.ViewInMonitor.Value ; }
				
					if(!this.DeleteItem_Poco2Gemini_Ignore && this.DeleteItem.HasValue) { gObj_PwdMgmt.DeleteItem= this.DeleteItem.Value ; }
				
					if(!this.InvalidateItem_Poco2Gemini_Ignore && this.InvalidateItem.HasValue) { gObj_PwdMgmt.InvalidateItem= this.InvalidateItem.Value ; }
				
					if(!this.ManuallySetPassword_Poco2Gemini_Ignore && this.ManuallySetPassword.HasValue) { gObj_PwdMgmt.ManuallySetPassword= this.ManuallySetPassword.Value ; }
				
					if(!this.SeeForOthers_Poco2Gemini_Ignore && this.SeeForOthers.HasValue) { gObj_PwdMgmt.SeeForOthers= this.SeeForOthers.Value ; }
				}
			
			// Location rights. Fields that are null on this object leave the matching entity
			// members unchanged.
			var gObj_LocationBase=gObj as AR_LocationBase;
			if (gObj_LocationBase !=null)
				{
					if(!this.RequestItem_Poco2Gemini_Ignore && this.RequestItem.HasValue) { gObj_LocationBase.RequestItem= this.RequestItem.Value ; }
				
					if(!this.ResendItem_Poco2Gemini_Ignore && this.ResendItem.HasValue) { gObj_LocationBase.ResendItem= this.ResendItem.Value ; }
				
					if(!this.ReleaseItem_Poco2Gemini_Ignore && this.ReleaseItem.HasValue) { gObj_LocationBase.ReleaseItem= this.ReleaseItem.Value ; }
				
					if(!this.DeleteItem_Poco2Gemini_Ignore && this.DeleteItem.HasValue) { gObj_LocationBase.DeleteItem= this.DeleteItem.Value ; }
				
					if(!this.BlockItem_Poco2Gemini_Ignore && this.BlockItem.HasValue) { gObj_LocationBase.BlockItem= this.BlockItem.Value ; }
				
					if(!this.ViewInMonitor_Poco2Gemini_Ignore && this.ViewInMonitor.HasValue) { gObj_LocationBase.ViewInMonitor= this.ViewInMonitor.Value ; }
				
					if(!this.DownloadAttachment_Poco2Gemini_Ignore && this.DownloadAttachment.HasValue) { gObj_LocationBase.DownloadAttachment= this.DownloadAttachment.Value ; }
				
					if(!this.DownloadMail_Poco2Gemini_Ignore && this.DownloadMail.HasValue) { gObj_LocationBase.DownloadMail= this.DownloadMail.Value ; }
				
					if(!this.PreviewAttachment_Poco2Gemini_Ignore && this.PreviewAttachment.HasValue) { gObj_LocationBase.PreviewAttachment= this.PreviewAttachment.Value ; }
				
					if(!this.PreviewMail_Poco2Gemini_Ignore && this.PreviewMail.HasValue) { gObj_LocationBase.PreviewMail= this.PreviewMail.Value ; }
				}
			
			// A single-field group, written under the same HasValue rule as the others.
			var gObj_Clerk_Absence=gObj as AR_Clerk_Absence;
			if (gObj_Clerk_Absence !=null)
				{
					if(!this.ResetSenderNotTpl_Poco2Gemini_Ignore && this.ResetSenderNotTpl.HasValue) { gObj_Clerk_Absence.ResetSenderNotTpl= this.ResetSenderNotTpl.Value ; }
				}
			
			// Writes EditSimple for address-list entities, when a value is present.
			var gObj_AddressListBase=gObj as AR_AddressListBase;
			if (gObj_AddressListBase !=null)
				{
					if(!this.EditSimple_Poco2Gemini_Ignore && this.EditSimple.HasValue) { gObj_AddressListBase.EditSimple= this.EditSimple.Value ; }
				}
			
			// The certificate and tenant connector rights. Each one is written separately, so a
			// partial set of values updates only those rights.
			var gObj_KMSTenantBase=gObj as AccessRight_KMSTenantBase;
			if (gObj_KMSTenantBase !=null)
				{
					if(!this.TENANT_CONFIGURE_CONNECTORS_Poco2Gemini_Ignore && this.TENANT_CONFIGURE_CONNECTORS.HasValue) { gObj_KMSTenantBase.TENANT_CONFIGURE_CONNECTORS= this.TENANT_CONFIGURE_CONNECTORS.Value ; }
				
					if(!this.CERT_SMIME_LIST_Poco2Gemini_Ignore && this.CERT_SMIME_LIST.HasValue) { gObj_KMSTenantBase.CERT_SMIME_LIST= this.CERT_SMIME_LIST.Value ; }
				
					if(!this.CERT_SMIME_UPDATE_Poco2Gemini_Ignore && this.CERT_SMIME_UPDATE.HasValue) { gObj_KMSTenantBase.CERT_SMIME_UPDATE= this.CERT_SMIME_UPDATE.Value ; }
				
					if(!this.CERT_SMIME_REVOKE_Poco2Gemini_Ignore && this.CERT_SMIME_REVOKE.HasValue) { gObj_KMSTenantBase.CERT_SMIME_REVOKE= this.CERT_SMIME_REVOKE.Value ; }
				
					if(!this.CERT_SMIME_RENEW_Poco2Gemini_Ignore && this.CERT_SMIME_RENEW.HasValue) { gObj_KMSTenantBase.CERT_SMIME_RENEW= this.CERT_SMIME_RENEW.Value ; }
				
					if(!this.CERT_SMIME_OWN_CHANGE_TRUST_Poco2Gemini_Ignore && this.CERT_SMIME_OWN_CHANGE_TRUST.HasValue) { gObj_KMSTenantBase.CERT_SMIME_OWN_CHANGE_TRUST= this.CERT_SMIME_OWN_CHANGE_TRUST.Value ; }
				
					if(!this.CERT_SMIME_EXTERNAL_CHANGE_TRUST_Poco2Gemini_Ignore && this.CERT_SMIME_EXTERNAL_CHANGE_TRUST.HasValue) { gObj_KMSTenantBase.CERT_SMIME_EXTERNAL_CHANGE_TRUST= this.CERT_SMIME_EXTERNAL_CHANGE_TRUST.Value ; }
				
					if(!this.CERT_SMIME_ROOT_CHANGE_TRUST_Poco2Gemini_Ignore && this.CERT_SMIME_ROOT_CHANGE_TRUST.HasValue) { gObj_KMSTenantBase.CERT_SMIME_ROOT_CHANGE_TRUST= this.CERT_SMIME_ROOT_CHANGE_TRUST.Value ; }
				
					if(!this.CERT_SMIME_DELETE_Poco2Gemini_Ignore && this.CERT_SMIME_DELETE.HasValue) { gObj_KMSTenantBase.CERT_SMIME_DELETE= this.CERT_SMIME_DELETE.Value ; }
				
					if(!this.CERT_SMIME_EXPORT_Poco2Gemini_Ignore && this.CERT_SMIME_EXPORT.HasValue) { gObj_KMSTenantBase.CERT_SMIME_EXPORT= this.CERT_SMIME_EXPORT.Value ; }
				
					if(!this.CERT_SMIME_IMPORT_Poco2Gemini_Ignore && this.CERT_SMIME_IMPORT.HasValue) { gObj_KMSTenantBase.CERT_SMIME_IMPORT= this.CERT_SMIME_IMPORT.Value ; }
				
					if(!this.CERT_SMIME_REQUEST_LIST_Poco2Gemini_Ignore && this.CERT_SMIME_REQUEST_LIST.HasValue) { gObj_KMSTenantBase.CERT_SMIME_REQUEST_LIST= this.CERT_SMIME_REQUEST_LIST.Value ; }
				
					if(!this.CERT_SMIME_REQUEST_OTHER_Poco2Gemini_Ignore && this.CERT_SMIME_REQUEST_OTHER.HasValue) { gObj_KMSTenantBase.CERT_SMIME_REQUEST_OTHER= this.CERT_SMIME_REQUEST_OTHER.Value ; }
				
					if(!this.CERT_SMIME_REQUEST_SELF_Poco2Gemini_Ignore && this.CERT_SMIME_REQUEST_SELF.HasValue) { gObj_KMSTenantBase.CERT_SMIME_REQUEST_SELF= this.CERT_SMIME_REQUEST_SELF.Value ; }
				
					if(!this.CERT_SMIME_REQUEST_DELETE_Poco2Gemini_Ignore && this.CERT_SMIME_REQUEST_DELETE.HasValue) { gObj_KMSTenantBase.CERT_SMIME_REQUEST_DELETE= this.CERT_SMIME_REQUEST_DELETE.Value ; }
				
					if(!this.CERT_SMIME_REQUEST_STATUS_CHANGE_Poco2Gemini_Ignore && this.CERT_SMIME_REQUEST_STATUS_CHANGE.HasValue) { gObj_KMSTenantBase.CERT_SMIME_REQUEST_STATUS_CHANGE= this.CERT_SMIME_REQUEST_STATUS_CHANGE.Value ; }
				
					if(!this.CERT_PGP_LIST_Poco2Gemini_Ignore && this.CERT_PGP_LIST.HasValue) { gObj_KMSTenantBase.CERT_PGP_LIST= this.CERT_PGP_LIST.Value ; }
				
					if(!this.CERT_PGP_DELETE_Poco2Gemini_Ignore && this.CERT_PGP_DELETE.HasValue) { gObj_KMSTenantBase.CERT_PGP_DELETE= this.CERT_PGP_DELETE.Value ; }
				
					if(!this.CERT_PGP_IMPORT_Poco2Gemini_Ignore && this.CERT_PGP_IMPORT.HasValue) { gObj_KMSTenantBase.CERT_PGP_IMPORT= this.CERT_PGP_IMPORT.Value ; }
				
					if(!this.CERT_PGP_EXPORT_Poco2Gemini_Ignore && this.CERT_PGP_EXPORT.HasValue) { gObj_KMSTenantBase.CERT_PGP_EXPORT= this.CERT_PGP_EXPORT.Value ; }
				
					if(!this.CERT_PGP_CHANGE_TRUST_Poco2Gemini_Ignore && this.CERT_PGP_CHANGE_TRUST.HasValue) { gObj_KMSTenantBase.CERT_PGP_CHANGE_TRUST= this.CERT_PGP_CHANGE_TRUST.Value ; }
				}
			
			// The global connector right, written only for server-level KMS entities.
			var gObj_KMSServerBase=gObj as AccessRight_KMSServerBase;
			if (gObj_KMSServerBase !=null)
				{
					if(!this.GLOBAL_CONFIGURE_CONNECTORS_Poco2Gemini_Ignore && this.GLOBAL_CONFIGURE_CONNECTORS.HasValue) { gObj_KMSServerBase.GLOBAL_CONFIGURE_CONNECTORS= this.GLOBAL_CONFIGURE_CONNECTORS.Value ; }
				}
			
			// Manage is written inside the three nested checks, like the other subtype groups.
			var gObj_AccessRightManageable=gObj as AccessRightManageable;
			if (gObj_AccessRightManageable !=null)
				{
					if(!this.Manage_Poco2Gemini_Ignore && this.Manage.HasValue) { gObj_AccessRightManageable.Manage= this.Manage.Value ; }
				}
				
					// Delete is written through the Removable cast, and the brace that follows
					// closes that check.
					if(!this.Delete_Poco2Gemini_Ignore && this.Delete.HasValue) { importInterface_2.Delete= this.Delete.Value ; }
				}
				
					// Edit needs the entity to be viewable and editable, but not removable.
					if(!this.Edit_Poco2Gemini_Ignore && this.Edit.HasValue) { importInterface_1.Edit= this.Edit.Value ; }
				}
					// View needs only the Viewable interface. The brace that follows closes the
					// outermost check.
					if(!this.View_Poco2Gemini_Ignore && this.View.HasValue) { importInterface_0.View= this.View.Value ; }
				}
		
					// The identifier is a string, so a null check replaces HasValue. An empty
					// string is non-null and is still written.
					if(!this.GeminiIdentifier_Poco2Gemini_Ignore && this.GeminiIdentifier != null) { gObj.GeminiIdentifier= this.GeminiIdentifier ; }
				
					// Written directly on the AccessRight entity, with no interface check, when it
					// has a value.
					if(!this.Delegate_Poco2Gemini_Ignore && this.Delegate.HasValue) { gObj.Delegate= this.Delegate.Value ; }
			
        }
	
	
        /// <summary>
        /// Carries the accessor links into the context after the scalar export. Each accessor with
        /// a key in ExportReferenceHandling is handled in one of two ways. If its info is non-null,
        /// the embedded object is logged and set. If its info is null, the _Ref reference is logged
        /// and set. Absent keys are skipped, and so are null objects or references.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx,SellenorDBEntity entity)
        {
			var gObj = (ObjAccess.AccessRight)entity;
			// The base class exports its own referenced objects before the four accessor links.
			base.ExportReferencedObjects(ctx,gObj);

		// The constructor adds no Accessor export key, so this block runs only if a key is added
		// later.
		if (ExportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.Accessor))
	        {
				var exportInfo=ExportReferenceHandling[ObjAccess.AccessRight.MemberSchema.Accessor];
				// A non-null info selects full-object export, and its settings are passed
				// unchanged to SetSingleObject. Accessor_Ref is ignored on this path.
				if (exportInfo!=null)
				{
					//We want to export the objectx
					if (this.Accessor!=null)
					{
						// The change-log entry is recorded before the object is set in the
						// context. Its LogAsReference argument comes from the export info, which
						// is true for the user and group entries.
						Services.SetChangeLogObject<AccessRight,DirectoryItem>(this, ObjAccess.AccessRight.MemberSchema.Accessor, this.Accessor, exportInfo.LogAsReference);
						// We need to set the object in the context
						Services.SetSingleObject<DirectoryItem, ObjAccess.DirectoryItem>(ctx, this.Accessor, gObj, ObjAccess.AccessRight.MemberSchema.Accessor, IsCreating(gObj), exportInfo); 
					}
				}
				else
				{
					// A null info selects reference export, which uses only Accessor_Ref. An
					// embedded Accessor, if one is present, is ignored.
					if (this.Accessor_Ref!=null)
					{
						Services.SetChangeLogReference<AccessRight, DirectoryItem.ReferenceObject>(this, ObjAccess.AccessRight.MemberSchema.Accessor, this.Accessor_Ref);
						// The target type argument is ObjAccess.DirectoryItem. The group and user
						// blocks use DirectoryGroup and DirectoryUser for the same kind of call.
						Services.SetSingleReference<DirectoryItem.ReferenceObject, ObjAccess.DirectoryItem>(ctx, this.Accessor_Ref, gObj, ObjAccess.AccessRight.MemberSchema.Accessor);
					}
				}
	        }

		// With the constructor defaults, this takes the full-object path with CreateMissing set.
		// SetSingleObject targets DirectoryGroup.
		if (ExportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorGroup))
	        {
				var exportInfo=ExportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorGroup];
				if (exportInfo!=null)
				{
					//We want to export the objectx
					if (this.AccessorGroup!=null)
					{
						Services.SetChangeLogObject<AccessRight,DirectoryItem>(this, ObjAccess.AccessRight.MemberSchema.AccessorGroup, this.AccessorGroup, exportInfo.LogAsReference);
						// We need to set the object in the context
						Services.SetSingleObject<DirectoryItem, DirectoryGroup>(ctx, this.AccessorGroup, gObj, ObjAccess.AccessRight.MemberSchema.AccessorGroup, IsCreating(gObj), exportInfo); 
					}
				}
				else
				{
					if (this.AccessorGroup_Ref!=null)
					{
						Services.SetChangeLogReference<AccessRight, DirectoryItem.ReferenceObject>(this, ObjAccess.AccessRight.MemberSchema.AccessorGroup, this.AccessorGroup_Ref);
						Services.SetSingleReference<DirectoryItem.ReferenceObject, DirectoryGroup>(ctx, this.AccessorGroup_Ref, gObj, ObjAccess.AccessRight.MemberSchema.AccessorGroup);
					}
				}
	        }

		// With the constructor defaults, the role export info is null, so only AccessorRole_Ref is
		// logged and set as a reference.
		if (ExportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorRole))
	        {
				var exportInfo=ExportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorRole];
				if (exportInfo!=null)
				{
					//We want to export the objectx
					if (this.AccessorRole!=null)
					{
						Services.SetChangeLogObject<AccessRight,Role>(this, ObjAccess.AccessRight.MemberSchema.AccessorRole, this.AccessorRole, exportInfo.LogAsReference);
						// We need to set the object in the context
						Services.SetSingleObject<Role, ObjAccess.Role>(ctx, this.AccessorRole, gObj, ObjAccess.AccessRight.MemberSchema.AccessorRole, IsCreating(gObj), exportInfo); 
					}
				}
				else
				{
					if (this.AccessorRole_Ref!=null)
					{
						Services.SetChangeLogReference<AccessRight, Role.ReferenceObject>(this, ObjAccess.AccessRight.MemberSchema.AccessorRole, this.AccessorRole_Ref);
						Services.SetSingleReference<Role.ReferenceObject, ObjAccess.Role>(ctx, this.AccessorRole_Ref, gObj, ObjAccess.AccessRight.MemberSchema.AccessorRole);
					}
				}
	        }

		// With the constructor defaults, the user accessor is exported as a full object targeting
		// DirectoryUser, with CreateMissing and LogAsReference set.
		if (ExportReferenceHandling.ContainsKey(ObjAccess.AccessRight.MemberSchema.AccessorUser))
	        {
				var exportInfo=ExportReferenceHandling[ObjAccess.AccessRight.MemberSchema.AccessorUser];
				if (exportInfo!=null)
				{
					//We want to export the objectx
					if (this.AccessorUser!=null)
					{
						Services.SetChangeLogObject<AccessRight,DirectoryItem>(this, ObjAccess.AccessRight.MemberSchema.AccessorUser, this.AccessorUser, exportInfo.LogAsReference);
						// We need to set the object in the context
						Services.SetSingleObject<DirectoryItem, DirectoryUser>(ctx, this.AccessorUser, gObj, ObjAccess.AccessRight.MemberSchema.AccessorUser, IsCreating(gObj), exportInfo); 
					}
				}
				else
				{
					if (this.AccessorUser_Ref!=null)
					{
						Services.SetChangeLogReference<AccessRight, DirectoryItem.ReferenceObject>(this, ObjAccess.AccessRight.MemberSchema.AccessorUser, this.AccessorUser_Ref);
						Services.SetSingleReference<DirectoryItem.ReferenceObject, DirectoryUser>(ctx, this.AccessorUser_Ref, gObj, ObjAccess.AccessRight.MemberSchema.AccessorUser);
					}
				}
	        }
        }


	
		#region ReferenceObject

        /// <summary>
        /// The lightweight form used when an AccessRight is linked by reference instead of
        /// embedded. It adds no fields of its own.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityObjAccess.ReferenceObject
		{
			/// <summary>
			/// Casts to ObjAccess.AccessRight, which throws for any other entity type, and then
			/// leaves all filling to the base reference object.
			/// </summary>
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				var entity = (ObjAccess.AccessRight)e;
				base.FillAutomatically(entity);
			}
		}
        #endregion

    }
}
