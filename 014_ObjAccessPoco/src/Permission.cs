/*
 * Converts permission entities of the ObjAccess hierarchy to and from one flat, JSON-serializable
 * object that holds every permission flag of every subtype as a nullable long. FillAutomatically
 * reads an entity into these fields by walking nested runtime type tests, and ExportToGeminiObject
 * writes them back under the same nesting, copying only values that are non-null. Each field has
 * two ignore flags, one per direction, that switch its copy off, and the two DeactivateAll methods
 * set all flags of one direction at once. The linked Role travels either as an embedded Role or as
 * a Role.ReferenceObject, chosen by the Role entry in ImportReferenceHandling or
 * ExportReferenceHandling, and ProtectAutomatically and UnprotectAutomatically pass the data
 * protector on to an embedded Role only.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.ObjectAccess;
using Newtonsoft.Json;

namespace ObjAccess.Poco
{
  /// <summary>
  /// One instance can stand for any permission subtype: fields for members that the entity's
  /// runtime type lacks are not assigned during a fill, so they stay null and, through
  /// NullValueHandling.Ignore, do not appear in the JSON. Several subtypes have a member of the
  /// same name, such as SeeForOthers, Edit, Delete, Deploy or Purge, and all of them map to the one
  /// field of that name here.
  /// </summary>
  public class Permission : SellenorDBEntityObjAccess
  {

    #region Constructors

    public Permission() : base()
    {
      // The null entry selects the reference form for the Role link, so by default a fill stores
      // the role in Role_Ref and leaves Role alone. Replacing this entry with a non-null
      // ImportInfo before a fill switches to the embedded form; removing the key skips the Role
      // step entirely.
      ImportReferenceHandling[ObjAccess.Permission.MemberSchema.Role] = null;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Copies the flags of entity e into this object after the base class has filled its own
    /// members, then resolves the Role link. The type tests are separate if statements, not else-if
    /// chains, so an entity that passes several tests has every matching block applied; where two
    /// blocks set the same field, the block that comes later in this method decides the result. A
    /// field whose Gemini2Poco ignore flag is true keeps whatever value it already had, which on a
    /// fresh instance is null. The noid argument is only passed on, to the base fill and to the
    /// embedded Role fill.
    /// </summary>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      // The cast throws InvalidCastException when e is not an ObjAccess.Permission, before any
      // field of this object has been touched.
      ObjAccess.Permission obj = (ObjAccess.Permission) e;
      // The base fill runs first, so whatever it sets is in place before any subtype flag is
      // copied or the Role link is resolved.
      base.FillAutomatically(obj, noid);
      // Every subtype test below sits inside this one, so for an entity that is not a
      // PermissionViewable this method copies no flags at all and only the base members and the
      // Role link are filled.
      if (obj is ObjAccess.PermissionViewable perm_viewable)
      {
        if (obj is ObjAccess.Perm_TrailerPreview perm_trailerPreview)
        {
          // SeeForOthers is also read from Perm_UserLists, Perm_Role, Perm_PasswordManagement and
          // Perm_Clerk_Delegation further down; the single SeeForOthers_Gemini2Poco_Ignore flag
          // switches off all five sources together.
          if (!SeeForOthers_Gemini2Poco_Ignore) SeeForOthers = perm_trailerPreview.SeeForOthers;
        }
        // Edit read here is read again from Perm_AdminQuarantine and from PermissionEditable later
        // in this method; for an entity that also passes the PermissionEditable test, the value
        // from PermissionEditable is assigned last and is the one that remains.
        if (obj is ObjAccess.Perm_ServerAdmin perm_serverAdmin)
        {
          if (!Edit_Gemini2Poco_Ignore) Edit = perm_serverAdmin.Edit;
          if (!StartTasks_Gemini2Poco_Ignore) StartTasks = perm_serverAdmin.StartTasks;
          if (!DirInfoEx_Gemini2Poco_Ignore) DirInfoEx = perm_serverAdmin.DirInfoEx;
          if (!StartUpdate_Gemini2Poco_Ignore) StartUpdate = perm_serverAdmin.StartUpdate;
          if (!ViewProcessingHistory_Gemini2Poco_Ignore) ViewProcessingHistory = perm_serverAdmin.ViewProcessingHistory;
        }
        if (obj is ObjAccess.Perm_Dlp perm_dlp)
        {
          if (!SeePersonal_Gemini2Poco_Ignore) SeePersonal = perm_dlp.SeePersonal;
        }
        // Subtype blocks come first and the members shared by every PermissionQuarantine follow
        // them, so the shared members are copied whichever of the three quarantine subtypes
        // matched, including when none did.
        if (obj is ObjAccess.PermissionQuarantine perm_quarantine)
        {
          if (obj is ObjAccess.Perm_UserQuarantine perm_userQuarantine)
          {
            // DownloadMail, PreviewMail, DownloadAttachment and PreviewAttachment are read here
            // and again in the review and admin quarantine blocks; each maps to one field, so for
            // an entity passing more than one of these tests the block that runs last sets them.
            if (!DeleteOutbox_Gemini2Poco_Ignore) DeleteOutbox = perm_userQuarantine.DeleteOutbox;
            if (!RequestWithInjectionTarget_Gemini2Poco_Ignore) RequestWithInjectionTarget = perm_userQuarantine.RequestWithInjectionTarget;
            if (!DownloadMail_Gemini2Poco_Ignore) DownloadMail = perm_userQuarantine.DownloadMail;
            if (!PreviewMail_Gemini2Poco_Ignore) PreviewMail = perm_userQuarantine.PreviewMail;
            if (!DownloadAttachment_Gemini2Poco_Ignore) DownloadAttachment = perm_userQuarantine.DownloadAttachment;
            if (!PreviewAttachment_Gemini2Poco_Ignore) PreviewAttachment = perm_userQuarantine.PreviewAttachment;
          }
          // Block is read only in this block; the four mail and attachment fields set here
          // overwrite the values from the user quarantine block for an entity that passes both
          // tests.
          if (obj is ObjAccess.Perm_ReviewQuarantine perm_reviewQuarantine)
          {
            if (!Block_Gemini2Poco_Ignore) Block = perm_reviewQuarantine.Block;
            if (!DownloadMail_Gemini2Poco_Ignore) DownloadMail = perm_reviewQuarantine.DownloadMail;
            if (!PreviewMail_Gemini2Poco_Ignore) PreviewMail = perm_reviewQuarantine.PreviewMail;
            if (!DownloadAttachment_Gemini2Poco_Ignore) DownloadAttachment = perm_reviewQuarantine.DownloadAttachment;
            if (!PreviewAttachment_Gemini2Poco_Ignore) PreviewAttachment = perm_reviewQuarantine.PreviewAttachment;
          }
          // Runs last of the three quarantine subtype blocks, so its mail and attachment values
          // win over earlier ones for an entity passing several tests; its Edit value is still
          // overwritten later by the PermissionEditable read.
          if (obj is ObjAccess.Perm_AdminQuarantine perm_adminQuarantine)
          {
            if (!Edit_Gemini2Poco_Ignore) Edit = perm_adminQuarantine.Edit;
            if (!ViewOutboxConfidential_Gemini2Poco_Ignore) ViewOutboxConfidential = perm_adminQuarantine.ViewOutboxConfidential;
            if (!DownloadMail_Gemini2Poco_Ignore) DownloadMail = perm_adminQuarantine.DownloadMail;
            if (!PreviewMail_Gemini2Poco_Ignore) PreviewMail = perm_adminQuarantine.PreviewMail;
            if (!DownloadAttachment_Gemini2Poco_Ignore) DownloadAttachment = perm_adminQuarantine.DownloadAttachment;
            if (!PreviewAttachment_Gemini2Poco_Ignore) PreviewAttachment = perm_adminQuarantine.PreviewAttachment;
            if (!CanAddDomainToAddresslist_Gemini2Poco_Ignore) CanAddDomainToAddresslist = perm_adminQuarantine.CanAddDomainToAddresslist;
          }
          // Request, Resend, Release, Delete and PutToMailbox come from the PermissionQuarantine
          // view itself. Delete is read again at the PermissionCreateable level below, which
          // overwrites this value for an entity that passes both tests.
          if (!Request_Gemini2Poco_Ignore) Request = perm_quarantine.Request;
          if (!Resend_Gemini2Poco_Ignore) Resend = perm_quarantine.Resend;
          if (!Release_Gemini2Poco_Ignore) Release = perm_quarantine.Release;
          if (!Delete_Gemini2Poco_Ignore) Delete = perm_quarantine.Delete;
          if (!PutToMailbox_Gemini2Poco_Ignore) PutToMailbox = perm_quarantine.PutToMailbox;
        }
        // Holds the PermissionEditable blocks with PermissionCreateable and
        // PermissionConfiguration nested inside; each inner level is reached only when every
        // enclosing test succeeded, and the shared members of each level are read after its inner
        // blocks.
        if (obj is ObjAccess.PermissionEditable perm_editable)
        {
          if (obj is ObjAccess.Perm_UserLists perm_userLists)
          {
            if (!SeeForOthers_Gemini2Poco_Ignore) SeeForOthers = perm_userLists.SeeForOthers;
          }
          if (obj is ObjAccess.Perm_UserLicensing perm_userLicensing)
          {
            if (!Monitor_Gemini2Poco_Ignore) Monitor = perm_userLicensing.Monitor;
          }
          if (obj is ObjAccess.Perm_TNT_History perm_tnt_History)
          {
            // Purge has two sources, Perm_TNT_History here and Perm_DBSchema_Task below, both
            // gated by the one Purge_Gemini2Poco_Ignore flag; the second wins for an entity that
            // passes both tests.
            if (!Purge_Gemini2Poco_Ignore) Purge = perm_tnt_History.Purge;
          }
          if (obj is ObjAccess.Perm_DBSchema_Task perm_dBSchema_Task)
          {
            if (!Purge_Gemini2Poco_Ignore) Purge = perm_dBSchema_Task.Purge;
          }
          if (obj is ObjAccess.Perm_ConfigData perm_configData)
          {
            // Deploy is also read from Perm_TNT_Tenant and Perm_TNT_Server inside the
            // configuration block; those reads run later, so for an entity passing more than one
            // of these tests the later value is kept.
            if (!Deploy_Gemini2Poco_Ignore) Deploy = perm_configData.Deploy;
          }
          if (obj is ObjAccess.Perm_ClerkAdmin perm_clerkAdmin)
          {
            if (!CleanConfiguration_Gemini2Poco_Ignore) CleanConfiguration = perm_clerkAdmin.CleanConfiguration;
          }
          // Reached only by entities that pass both the PermissionEditable and
          // PermissionCreateable tests; Create and Delete are read at the end of this block, after
          // all nested subtype blocks.
          if (obj is ObjAccess.PermissionCreateable perm_createable)
          {
            if (obj is ObjAccess.Perm_Role perm_role)
            {
              if (!SeeForOthers_Gemini2Poco_Ignore) SeeForOthers = perm_role.SeeForOthers;
            }
            if (obj is ObjAccess.Perm_PasswordManagement perm_passwordManagement)
            {
              if (!SeeForOthers_Gemini2Poco_Ignore) SeeForOthers = perm_passwordManagement.SeeForOthers;
              if (!ManuallySet_Gemini2Poco_Ignore) ManuallySet = perm_passwordManagement.ManuallySet;
              if (!Invalidate_Gemini2Poco_Ignore) Invalidate = perm_passwordManagement.Invalidate;
            }
            if (obj is ObjAccess.Perm_DelegationUser perm_delegationUser)
            {
              if (!ViewOthers_Gemini2Poco_Ignore) ViewOthers = perm_delegationUser.ViewOthers;
              if (!EditOthers_Gemini2Poco_Ignore) EditOthers = perm_delegationUser.EditOthers;
            }
            if (obj is ObjAccess.Perm_Clerk_Policy perm_clerk_Policy)
            {
              if (!ApplyPolicy_Gemini2Poco_Ignore) ApplyPolicy = perm_clerk_Policy.ApplyPolicy;
            }
            if (obj is ObjAccess.Perm_Clerk_Delegation perm_clerk_Delegation)
            {
              if (!SeeForOthers_Gemini2Poco_Ignore) SeeForOthers = perm_clerk_Delegation.SeeForOthers;
            }
            // Nested four type tests deep: reached only for an entity that is PermissionViewable,
            // PermissionEditable, PermissionCreateable and PermissionConfiguration at the same
            // time.
            if (obj is ObjAccess.PermissionConfiguration perm_configuration)
            {
              if (obj is ObjAccess.Perm_TrailerDataSource perm_trailerDataSource)
              {
                if (!ContentView_Gemini2Poco_Ignore) ContentView = perm_trailerDataSource.ContentView;
                if (!ContentEdit_Gemini2Poco_Ignore) ContentEdit = perm_trailerDataSource.ContentEdit;
                if (!ContentSeeForOthers_Gemini2Poco_Ignore) ContentSeeForOthers = perm_trailerDataSource.ContentSeeForOthers;
              }
              if (obj is ObjAccess.Perm_TNT_Tenant perm_tnt_Tenant)
              {
                // Deploy, Impersonate and Provision read here share fields with the
                // Perm_TNT_Server and Perm_TNT_MasterConfig blocks that follow, so the order of
                // these blocks decides which value is kept when the tests overlap.
                if (!Deploy_Gemini2Poco_Ignore) Deploy = perm_tnt_Tenant.Deploy;
                if (!DeployConfig_Gemini2Poco_Ignore) DeployConfig = perm_tnt_Tenant.DeployConfig;
                if (!Impersonate_Gemini2Poco_Ignore) Impersonate = perm_tnt_Tenant.Impersonate;
                if (!LicenseView_Gemini2Poco_Ignore) LicenseView = perm_tnt_Tenant.LicenseView;
                if (!LicenseEdit_Gemini2Poco_Ignore) LicenseEdit = perm_tnt_Tenant.LicenseEdit;
                if (!Provision_Gemini2Poco_Ignore) Provision = perm_tnt_Tenant.Provision;
                if (!RolesEdit_Gemini2Poco_Ignore) RolesEdit = perm_tnt_Tenant.RolesEdit;
              }
              if (obj is ObjAccess.Perm_TNT_Server perm_tnt_Server)
              {
                // Provision, Deploy and Impersonate set here overwrite the values from the
                // Perm_TNT_Tenant block for an entity that passes both tests.
                if (!Provision_Gemini2Poco_Ignore) Provision = perm_tnt_Server.Provision;
                if (!Deploy_Gemini2Poco_Ignore) Deploy = perm_tnt_Server.Deploy;
                if (!Impersonate_Gemini2Poco_Ignore) Impersonate = perm_tnt_Server.Impersonate;
              }
              if (obj is ObjAccess.Perm_TNT_MasterConfig perm_tnt_MasterConfig)
              {
                // This is the last of the three Impersonate sources, so its value is the one kept
                // for an entity matching several of them.
                if (!Impersonate_Gemini2Poco_Ignore) Impersonate = perm_tnt_MasterConfig.Impersonate;
                if (!Apply_Gemini2Poco_Ignore) Apply = perm_tnt_MasterConfig.Apply;
              }
              if (obj is ObjAccess.Perm_TNT_Admin perm_tnt_Admin)
              {
                if (!StartSupportCollector_Gemini2Poco_Ignore) StartSupportCollector = perm_tnt_Admin.StartSupportCollector;
              }
              if (obj is ObjAccess.Perm_Clerk_SenderNotificationTpl perm_clerk_SenderNotificationTpl)
              {
                // SetTemplate comes from either notification template type; both use the same
                // SetTemplate field and its single ignore flag, and the deputy block, run second,
                // wins if both match.
                if (!SetTemplate_Gemini2Poco_Ignore) SetTemplate = perm_clerk_SenderNotificationTpl.SetTemplate;
              }
              if (obj is ObjAccess.Perm_Clerk_DeputyNotificationTpl perm_clerk_DeputyNotificationTpl)
              {
                if (!SetTemplate_Gemini2Poco_Ignore) SetTemplate = perm_clerk_DeputyNotificationTpl.SetTemplate;
              }
              if (obj is ObjAccess.Perm_Clerk_Absence perm_clerk_Absence)
              {
                if (!CreatePeriodic_Gemini2Poco_Ignore) CreatePeriodic = perm_clerk_Absence.CreatePeriodic;
                if (!SetRetroactive_Gemini2Poco_Ignore) SetRetroactive = perm_clerk_Absence.SetRetroactive;
              }
              if (obj is ObjAccess.Perm_AddressListBase perm_addressListBase)
              {
                if (!EditSimple_Gemini2Poco_Ignore) EditSimple = perm_addressListBase.EditSimple;
              }
              // Copies the twenty-one upper-case tenant flags one to one into fields of the same
              // names, each behind its own ignore flag; the server-level counterpart that follows
              // carries just GLOBAL_CONFIGURE_CONNECTORS.
              if (obj is ObjAccess.Permission_KMSTenantBase permission_KMSTenantBase)
              {
                if (!TENANT_CONFIGURE_CONNECTORS_Gemini2Poco_Ignore) TENANT_CONFIGURE_CONNECTORS = permission_KMSTenantBase.TENANT_CONFIGURE_CONNECTORS;
                if (!CERT_SMIME_LIST_Gemini2Poco_Ignore) CERT_SMIME_LIST = permission_KMSTenantBase.CERT_SMIME_LIST;
                if (!CERT_SMIME_UPDATE_Gemini2Poco_Ignore) CERT_SMIME_UPDATE = permission_KMSTenantBase.CERT_SMIME_UPDATE;
                if (!CERT_SMIME_REVOKE_Gemini2Poco_Ignore) CERT_SMIME_REVOKE = permission_KMSTenantBase.CERT_SMIME_REVOKE;
                if (!CERT_SMIME_RENEW_Gemini2Poco_Ignore) CERT_SMIME_RENEW = permission_KMSTenantBase.CERT_SMIME_RENEW;
                if (!CERT_SMIME_OWN_CHANGE_TRUST_Gemini2Poco_Ignore) CERT_SMIME_OWN_CHANGE_TRUST = permission_KMSTenantBase.CERT_SMIME_OWN_CHANGE_TRUST;
                if (!CERT_SMIME_EXTERNAL_CHANGE_TRUST_Gemini2Poco_Ignore) CERT_SMIME_EXTERNAL_CHANGE_TRUST = permission_KMSTenantBase.CERT_SMIME_EXTERNAL_CHANGE_TRUST;
                if (!CERT_SMIME_ROOT_CHANGE_TRUST_Gemini2Poco_Ignore) CERT_SMIME_ROOT_CHANGE_TRUST = permission_KMSTenantBase.CERT_SMIME_ROOT_CHANGE_TRUST;
                if (!CERT_SMIME_DELETE_Gemini2Poco_Ignore) CERT_SMIME_DELETE = permission_KMSTenantBase.CERT_SMIME_DELETE;
                if (!CERT_SMIME_EXPORT_Gemini2Poco_Ignore) CERT_SMIME_EXPORT = permission_KMSTenantBase.CERT_SMIME_EXPORT;
                if (!CERT_SMIME_IMPORT_Gemini2Poco_Ignore) CERT_SMIME_IMPORT = permission_KMSTenantBase.CERT_SMIME_IMPORT;
                if (!CERT_SMIME_REQUEST_LIST_Gemini2Poco_Ignore) CERT_SMIME_REQUEST_LIST = permission_KMSTenantBase.CERT_SMIME_REQUEST_LIST;
                if (!CERT_SMIME_REQUEST_OTHER_Gemini2Poco_Ignore) CERT_SMIME_REQUEST_OTHER = permission_KMSTenantBase.CERT_SMIME_REQUEST_OTHER;
                if (!CERT_SMIME_REQUEST_SELF_Gemini2Poco_Ignore) CERT_SMIME_REQUEST_SELF = permission_KMSTenantBase.CERT_SMIME_REQUEST_SELF;
                if (!CERT_SMIME_REQUEST_DELETE_Gemini2Poco_Ignore) CERT_SMIME_REQUEST_DELETE = permission_KMSTenantBase.CERT_SMIME_REQUEST_DELETE;
                if (!CERT_SMIME_REQUEST_STATUS_CHANGE_Gemini2Poco_Ignore) CERT_SMIME_REQUEST_STATUS_CHANGE = permission_KMSTenantBase.CERT_SMIME_REQUEST_STATUS_CHANGE;
                if (!CERT_PGP_LIST_Gemini2Poco_Ignore) CERT_PGP_LIST = permission_KMSTenantBase.CERT_PGP_LIST;
                if (!CERT_PGP_DELETE_Gemini2Poco_Ignore) CERT_PGP_DELETE = permission_KMSTenantBase.CERT_PGP_DELETE;
                if (!CERT_PGP_IMPORT_Gemini2Poco_Ignore) CERT_PGP_IMPORT = permission_KMSTenantBase.CERT_PGP_IMPORT;
                if (!CERT_PGP_EXPORT_Gemini2Poco_Ignore) CERT_PGP_EXPORT = permission_KMSTenantBase.CERT_PGP_EXPORT;
                if (!CERT_PGP_CHANGE_TRUST_Gemini2Poco_Ignore) CERT_PGP_CHANGE_TRUST = permission_KMSTenantBase.CERT_PGP_CHANGE_TRUST;
              }
              if (obj is ObjAccess.Permission_KMSServerBase permission_KMSServerBase)
              {
                if (!GLOBAL_CONFIGURE_CONNECTORS_Gemini2Poco_Ignore) GLOBAL_CONFIGURE_CONNECTORS = permission_KMSServerBase.GLOBAL_CONFIGURE_CONNECTORS;
              }
              // PermissionManageable is tested only inside the configuration block, so Manage is
              // copied only for an entity that is also a PermissionConfiguration; the export uses
              // the same nesting.
              if (obj is ObjAccess.PermissionManageable permissionManageable)
              {
                if (!Manage_Gemini2Poco_Ignore) Manage = permissionManageable.Manage;
              }
              // Shared configuration members, read for any PermissionConfiguration after all of
              // its subtype blocks have run.
              if (!ViewAccess_Gemini2Poco_Ignore) ViewAccess = perm_configuration.ViewAccess;
              if (!ChangeAccess_Gemini2Poco_Ignore) ChangeAccess = perm_configuration.ChangeAccess;
              if (!SeeAll_Gemini2Poco_Ignore) SeeAll = perm_configuration.SeeAll;
              if (!SeeOrphaned_Gemini2Poco_Ignore) SeeOrphaned = perm_configuration.SeeOrphaned;
            }
            // Delete read here overwrites any Delete set from the quarantine block for an entity
            // that passes both the quarantine and the createable tests.
            if (!Create_Gemini2Poco_Ignore) Create = perm_createable.Create;
            if (!Delete_Gemini2Poco_Ignore) Delete = perm_createable.Delete;
          }
          // Edit from PermissionEditable is assigned after the Perm_ServerAdmin and
          // Perm_AdminQuarantine reads, so it is the value that remains for an entity that passes
          // one of those tests as well.
          if (!Edit_Gemini2Poco_Ignore) Edit = perm_editable.Edit;
        }
        // View is read last of all flags and applies to every PermissionViewable, whatever further
        // subtype it is.
        if (!View_Gemini2Poco_Ignore) View = perm_viewable.View;
      }
      // The constructor adds a Role entry to ImportReferenceHandling, so this branch runs unless
      // that key has been removed; without the key the Role and Role_Ref fields are not touched at
      // all.
      if (ImportReferenceHandling.ContainsKey(ObjAccess.Permission.MemberSchema.Role)) {
        ObjAccess.Role ref_role = obj.Role;
        // An entity without a role leaves both Role and Role_Ref unchanged, which on a fresh
        // instance means both stay null and are left out of the JSON.
        if (ref_role != null) {
          ImportInfo importInfo = ImportReferenceHandling[ObjAccess.Permission.MemberSchema.Role];
          // With the null entry from the constructor, a new Role.ReferenceObject is built from the
          // entity's role, and Role stays as it was.
          if (importInfo == null) {
            Role_Ref = new Role.ReferenceObject();
            Role_Ref.Fill(ref_role);
          }
          else {
            // A non-null ImportInfo selects the embedded form: a full Role is created and filled
            // with the same noid value and the ImportInfo, and Role_Ref stays as it was. Example:
            // with ImportReferenceHandling[Role] set to an ImportInfo, filling a fresh instance
            // from a permission whose role is R yields Role filled from R and Role_Ref null.
            Role = new Role();
            Role.FillEmbedded(ref_role, noid, importInfo);
          }
        }
      }
    }

    /// <summary>
    /// Passes the data protector to Role only when the handling entry for Role is non-null, the
    /// case in which Role holds an embedded object; Role_Ref is not protected by this method. The
    /// import map is checked first and, once it holds the key, decides alone: with
    /// ImportReferenceHandling[Role] null and ExportReferenceHandling[Role] non-null, nothing is
    /// protected. The null-conditional call skips a Role that is null.
    /// </summary>
    protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector) {
      if (ImportReferenceHandling.ContainsKey(ObjAccess.Permission.MemberSchema.Role)) {
        if (ImportReferenceHandling[ObjAccess.Permission.MemberSchema.Role] != null) Role?.Protect(dataProtector);
      }
      else if (ExportReferenceHandling.ContainsKey(ObjAccess.Permission.MemberSchema.Role)) {
        if (ExportReferenceHandling[ObjAccess.Permission.MemberSchema.Role] != null) Role?.Protect(dataProtector);
      }
    }

    /// <summary>
    /// Mirrors ProtectAutomatically with the same key order and null checks but calls Unprotect, so
    /// both methods act on the same Role as long as the handling maps have not changed between the
    /// two calls.
    /// </summary>
    protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector) {
      if (ImportReferenceHandling.ContainsKey(ObjAccess.Permission.MemberSchema.Role)) {
        if (ImportReferenceHandling[ObjAccess.Permission.MemberSchema.Role] != null) Role?.Unprotect(dataProtector);
      }
      else if (ExportReferenceHandling.ContainsKey(ObjAccess.Permission.MemberSchema.Role)) {
        if (ExportReferenceHandling[ObjAccess.Permission.MemberSchema.Role] != null) Role?.Unprotect(dataProtector);
      }
    }

    /// <summary>
    /// Each permission flag is a nullable long. Null means the flag was not filled, either because
    /// the entity's type has no such member or because its Gemini2Poco ignore flag was set, and
    /// NullValueHandling.Ignore leaves such fields out of the serialized JSON. On export, null
    /// means the entity's member keeps its value.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? DeleteOutbox = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? RequestWithInjectionTarget = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? DownloadMail = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? PreviewMail = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? DownloadAttachment = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? PreviewAttachment = null;

    /// <summary>
    /// One field for the SeeForOthers members of five different permission types; which entity
    /// member it is read from or written to depends only on the runtime type tests.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? SeeForOthers = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Monitor = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? ContentView = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? ContentEdit = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? ContentSeeForOthers = null;

    /// <summary>
    /// Deploy maps to Perm_ConfigData, Perm_TNT_Tenant and Perm_TNT_Server alike.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Deploy = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? DeployConfig = null;

    /// <summary>
    /// Impersonate maps to Perm_TNT_Tenant, Perm_TNT_Server and Perm_TNT_MasterConfig; Provision
    /// below is shared by the tenant and server types.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Impersonate = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? LicenseView = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? LicenseEdit = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Provision = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? RolesEdit = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Apply = null;

    /// <summary>
    /// Purge maps to both Perm_TNT_History and Perm_DBSchema_Task.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Purge = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? StartSupportCollector = null;

    /// <summary>
    /// Edit maps to Perm_ServerAdmin, Perm_AdminQuarantine and PermissionEditable.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Edit = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? StartTasks = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? DirInfoEx = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? StartUpdate = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? ViewProcessingHistory = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Block = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? ManuallySet = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Invalidate = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? SeePersonal = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? ViewOthers = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? EditOthers = null;

    /// <summary>
    /// SetTemplate maps to both notification template permission types, the sender one and the
    /// deputy one.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? SetTemplate = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? ApplyPolicy = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CreatePeriodic = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? SetRetroactive = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CleanConfiguration = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? ViewOutboxConfidential = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CanAddDomainToAddresslist = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? EditSimple = null;

    /// <summary>
    /// First of the twenty-one tenant flags copied one to one with Permission_KMSTenantBase; the
    /// field names match the entity member names exactly.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? TENANT_CONFIGURE_CONNECTORS = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_SMIME_LIST = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_SMIME_UPDATE = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_SMIME_REVOKE = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_SMIME_RENEW = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_SMIME_OWN_CHANGE_TRUST = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_SMIME_EXTERNAL_CHANGE_TRUST = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_SMIME_ROOT_CHANGE_TRUST = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_SMIME_DELETE = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_SMIME_EXPORT = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_SMIME_IMPORT = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_SMIME_REQUEST_LIST = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_SMIME_REQUEST_OTHER = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_SMIME_REQUEST_SELF = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_SMIME_REQUEST_DELETE = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_SMIME_REQUEST_STATUS_CHANGE = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_PGP_LIST = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_PGP_DELETE = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_PGP_IMPORT = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_PGP_EXPORT = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? CERT_PGP_CHANGE_TRUST = null;

    /// <summary>
    /// Copied only with Permission_KMSServerBase, which in this mapping has no other member.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? GLOBAL_CONFIGURE_CONNECTORS = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Request = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Resend = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Release = null;

    /// <summary>
    /// Delete maps to both PermissionQuarantine and PermissionCreateable.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Delete = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? PutToMailbox = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Manage = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? ViewAccess = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? ChangeAccess = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? SeeAll = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? SeeOrphaned = null;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? Create = null;

    /// <summary>
    /// Filled for every PermissionViewable while View_Gemini2Poco_Ignore is false, so it is the one
    /// flag present for every viewable entity.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? View = null;

    /// <summary>
    /// Holds the role in embedded form; filled only when the import handling entry for Role is
    /// non-null, and written back only when the export entry for Role is non-null.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Role Role = null;

    /// <summary>
    /// Holds the role in reference form; filled when the import entry for Role is null, and written
    /// back only when the export entry for Role is null. One fill of a fresh instance sets at most
    /// one of Role and Role_Ref.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Role.ReferenceObject Role_Ref = null;

    /// <summary>
    /// Gemini2Poco flags: when one is true, FillAutomatically skips the copy of its field from the
    /// entity, so the field keeps its present value. They default to false, can be set only from
    /// this class or a subclass, and JsonIgnore keeps them out of the JSON.
    /// </summary>
    [JsonIgnore]
    protected bool DeleteOutbox_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool RequestWithInjectionTarget_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool DownloadMail_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool PreviewMail_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool DownloadAttachment_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool PreviewAttachment_Gemini2Poco_Ignore { get; set; }

    /// <summary>
    /// Gates all five SeeForOthers reads in FillAutomatically at once; no flag here skips only one
    /// of those sources.
    /// </summary>
    [JsonIgnore]
    protected bool SeeForOthers_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool Monitor_Gemini2Poco_Ignore { get; set; }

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
    protected bool Purge_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool StartSupportCollector_Gemini2Poco_Ignore { get; set; }

    /// <summary>
    /// Stops all three Edit reads in FillAutomatically, including the one from PermissionEditable.
    /// </summary>
    [JsonIgnore]
    protected bool Edit_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool StartTasks_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool DirInfoEx_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool StartUpdate_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool ViewProcessingHistory_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool Block_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool ManuallySet_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool Invalidate_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool SeePersonal_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool ViewOthers_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool EditOthers_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool SetTemplate_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool ApplyPolicy_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool CreatePeriodic_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool SetRetroactive_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool CleanConfiguration_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool ViewOutboxConfidential_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool CanAddDomainToAddresslist_Gemini2Poco_Ignore { get; set; }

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
    protected bool Request_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool Resend_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool Release_Gemini2Poco_Ignore { get; set; }

    /// <summary>
    /// Stops both Delete reads, the quarantine one and the createable one.
    /// </summary>
    [JsonIgnore]
    protected bool Delete_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool PutToMailbox_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool Manage_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool ViewAccess_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool ChangeAccess_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool SeeAll_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool SeeOrphaned_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool Create_Gemini2Poco_Ignore { get; set; }

    [JsonIgnore]
    protected bool View_Gemini2Poco_Ignore { get; set; }

    /// <summary>
    /// Sets every Gemini2Poco flag to true, so a following FillAutomatically copies no permission
    /// flags and only runs the base fill and the Role step. A subclass can call this and then set
    /// chosen flags back to false to copy just those fields; nothing in this class resets them.
    /// Example: after this call and View_Gemini2Poco_Ignore = false, a fill from any
    /// PermissionViewable sets View and no other flag field.
    /// </summary>
    protected void DeactivateAllGemini2Poco() {
      DeleteOutbox_Gemini2Poco_Ignore = true;
      RequestWithInjectionTarget_Gemini2Poco_Ignore = true;
      DownloadMail_Gemini2Poco_Ignore = true;
      PreviewMail_Gemini2Poco_Ignore = true;
      DownloadAttachment_Gemini2Poco_Ignore = true;
      PreviewAttachment_Gemini2Poco_Ignore = true;
      SeeForOthers_Gemini2Poco_Ignore = true;
      Monitor_Gemini2Poco_Ignore = true;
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
      Purge_Gemini2Poco_Ignore = true;
      StartSupportCollector_Gemini2Poco_Ignore = true;
      Edit_Gemini2Poco_Ignore = true;
      StartTasks_Gemini2Poco_Ignore = true;
      DirInfoEx_Gemini2Poco_Ignore = true;
      StartUpdate_Gemini2Poco_Ignore = true;
      ViewProcessingHistory_Gemini2Poco_Ignore = true;
      Block_Gemini2Poco_Ignore = true;
      ManuallySet_Gemini2Poco_Ignore = true;
      Invalidate_Gemini2Poco_Ignore = true;
      SeePersonal_Gemini2Poco_Ignore = true;
      ViewOthers_Gemini2Poco_Ignore = true;
      EditOthers_Gemini2Poco_Ignore = true;
      SetTemplate_Gemini2Poco_Ignore = true;
      ApplyPolicy_Gemini2Poco_Ignore = true;
      CreatePeriodic_Gemini2Poco_Ignore = true;
      SetRetroactive_Gemini2Poco_Ignore = true;
      CleanConfiguration_Gemini2Poco_Ignore = true;
      ViewOutboxConfidential_Gemini2Poco_Ignore = true;
      CanAddDomainToAddresslist_Gemini2Poco_Ignore = true;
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
      Request_Gemini2Poco_Ignore = true;
      Resend_Gemini2Poco_Ignore = true;
      Release_Gemini2Poco_Ignore = true;
      Delete_Gemini2Poco_Ignore = true;
      PutToMailbox_Gemini2Poco_Ignore = true;
      Manage_Gemini2Poco_Ignore = true;
      ViewAccess_Gemini2Poco_Ignore = true;
      ChangeAccess_Gemini2Poco_Ignore = true;
      SeeAll_Gemini2Poco_Ignore = true;
      SeeOrphaned_Gemini2Poco_Ignore = true;
      Create_Gemini2Poco_Ignore = true;
      View_Gemini2Poco_Ignore = true;
    }

    /// <summary>
    /// Poco2Gemini flags: when one is true, ExportToGeminiObject does not write its field to the
    /// entity even when the field holds a value. Like the Gemini2Poco set they default to false,
    /// can be set only from this class or a subclass, and are left out of the JSON.
    /// </summary>
    [JsonIgnore]
    protected bool DeleteOutbox_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool RequestWithInjectionTarget_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool DownloadMail_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool PreviewMail_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool DownloadAttachment_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool PreviewAttachment_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool SeeForOthers_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool Monitor_Poco2Gemini_Ignore { get; set; }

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
    protected bool Purge_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool StartSupportCollector_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool Edit_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool StartTasks_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool DirInfoEx_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool StartUpdate_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool ViewProcessingHistory_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool Block_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool ManuallySet_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool Invalidate_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool SeePersonal_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool ViewOthers_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool EditOthers_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool SetTemplate_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool ApplyPolicy_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool CreatePeriodic_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool SetRetroactive_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool CleanConfiguration_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool ViewOutboxConfidential_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool CanAddDomainToAddresslist_Poco2Gemini_Ignore { get; set; }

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
    protected bool Request_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool Resend_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool Release_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool Delete_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool PutToMailbox_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool Manage_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool ViewAccess_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool ChangeAccess_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool SeeAll_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool SeeOrphaned_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool Create_Poco2Gemini_Ignore { get; set; }

    [JsonIgnore]
    protected bool View_Poco2Gemini_Ignore { get; set; }

    /// <summary>
    /// Sets every Poco2Gemini flag to true, so a following ExportToGeminiObject writes no
    /// permission flags and only runs the base export; clearing single flags afterwards limits the
    /// export to those fields.
    /// </summary>
    protected void DeactivateAllPoco2Gemini() {
      DeleteOutbox_Poco2Gemini_Ignore = true;
      RequestWithInjectionTarget_Poco2Gemini_Ignore = true;
      DownloadMail_Poco2Gemini_Ignore = true;
      PreviewMail_Poco2Gemini_Ignore = true;
      DownloadAttachment_Poco2Gemini_Ignore = true;
      PreviewAttachment_Poco2Gemini_Ignore = true;
      SeeForOthers_Poco2Gemini_Ignore = true;
      Monitor_Poco2Gemini_Ignore = true;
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
      Purge_Poco2Gemini_Ignore = true;
      StartSupportCollector_Poco2Gemini_Ignore = true;
      Edit_Poco2Gemini_Ignore = true;
      StartTasks_Poco2Gemini_Ignore = true;
      DirInfoEx_Poco2Gemini_Ignore = true;
      StartUpdate_Poco2Gemini_Ignore = true;
      ViewProcessingHistory_Poco2Gemini_Ignore = true;
      Block_Poco2Gemini_Ignore = true;
      ManuallySet_Poco2Gemini_Ignore = true;
      Invalidate_Poco2Gemini_Ignore = true;
      SeePersonal_Poco2Gemini_Ignore = true;
      ViewOthers_Poco2Gemini_Ignore = true;
      EditOthers_Poco2Gemini_Ignore = true;
      SetTemplate_Poco2Gemini_Ignore = true;
      ApplyPolicy_Poco2Gemini_Ignore = true;
      CreatePeriodic_Poco2Gemini_Ignore = true;
      SetRetroactive_Poco2Gemini_Ignore = true;
      CleanConfiguration_Poco2Gemini_Ignore = true;
      ViewOutboxConfidential_Poco2Gemini_Ignore = true;
      CanAddDomainToAddresslist_Poco2Gemini_Ignore = true;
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
      Request_Poco2Gemini_Ignore = true;
      Resend_Poco2Gemini_Ignore = true;
      Release_Poco2Gemini_Ignore = true;
      Delete_Poco2Gemini_Ignore = true;
      PutToMailbox_Poco2Gemini_Ignore = true;
      Manage_Poco2Gemini_Ignore = true;
      ViewAccess_Poco2Gemini_Ignore = true;
      ChangeAccess_Poco2Gemini_Ignore = true;
      SeeAll_Poco2Gemini_Ignore = true;
      SeeOrphaned_Poco2Gemini_Ignore = true;
      Create_Poco2Gemini_Ignore = true;
      View_Poco2Gemini_Ignore = true;
    }

    /// <summary>
    /// Writes this object's flags into the entity under the same nesting of type tests as the fill.
    /// A field is written only when its Poco2Gemini flag is false and its value is non-null, so a
    /// partly populated object changes only the members it holds. Example: after deserializing JSON
    /// that carries only "View": 1, a call on any PermissionViewable sets View to 1 and leaves
    /// every other member as it was. Fields for members the entity's type lacks are skipped by the
    /// type tests even when set.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity) {
      // The cast throws before anything is written when entity is not an ObjAccess.Permission.
      ObjAccess.Permission obj = (ObjAccess.Permission) entity; 
      // The base export runs first; the Role link is not written here but in
      // ExportReferencedObjects.
      base.ExportToGeminiObject(obj);
      if (obj is ObjAccess.PermissionViewable perm_viewable)
      {
        if (obj is ObjAccess.Perm_TrailerPreview perm_trailerPreview)
        {
          // The single SeeForOthers value is written to whichever of its five owner types the
          // entity passes; if it passes several, each receives the same value.
          if (!SeeForOthers_Poco2Gemini_Ignore && SeeForOthers != null) perm_trailerPreview.SeeForOthers = SeeForOthers.Value;
        }
        if (obj is ObjAccess.Perm_ServerAdmin perm_serverAdmin)
        {
          // Edit is written here and again for Perm_AdminQuarantine and PermissionEditable; unlike
          // the fill, where the last source wins, every matching target receives the same Edit
          // value, so the order of these blocks does not change the result.
          if (!Edit_Poco2Gemini_Ignore && Edit != null) perm_serverAdmin.Edit = Edit.Value;
          if (!StartTasks_Poco2Gemini_Ignore && StartTasks != null) perm_serverAdmin.StartTasks = StartTasks.Value;
          if (!DirInfoEx_Poco2Gemini_Ignore && DirInfoEx != null) perm_serverAdmin.DirInfoEx = DirInfoEx.Value;
          if (!StartUpdate_Poco2Gemini_Ignore && StartUpdate != null) perm_serverAdmin.StartUpdate = StartUpdate.Value;
          if (!ViewProcessingHistory_Poco2Gemini_Ignore && ViewProcessingHistory != null) perm_serverAdmin.ViewProcessingHistory = ViewProcessingHistory.Value;
        }
        if (obj is ObjAccess.Perm_Dlp perm_dlp)
        {
          if (!SeePersonal_Poco2Gemini_Ignore && SeePersonal != null) perm_dlp.SeePersonal = SeePersonal.Value;
        }
        // Subtype members first, then the members common to every quarantine type, the same order
        // as in the fill.
        if (obj is ObjAccess.PermissionQuarantine perm_quarantine)
        {
          if (obj is ObjAccess.Perm_UserQuarantine perm_userQuarantine)
          {
            if (!DeleteOutbox_Poco2Gemini_Ignore && DeleteOutbox != null) perm_userQuarantine.DeleteOutbox = DeleteOutbox.Value;
            if (!RequestWithInjectionTarget_Poco2Gemini_Ignore && RequestWithInjectionTarget != null) perm_userQuarantine.RequestWithInjectionTarget = RequestWithInjectionTarget.Value;
            if (!DownloadMail_Poco2Gemini_Ignore && DownloadMail != null) perm_userQuarantine.DownloadMail = DownloadMail.Value;
            if (!PreviewMail_Poco2Gemini_Ignore && PreviewMail != null) perm_userQuarantine.PreviewMail = PreviewMail.Value;
            if (!DownloadAttachment_Poco2Gemini_Ignore && DownloadAttachment != null) perm_userQuarantine.DownloadAttachment = DownloadAttachment.Value;
            if (!PreviewAttachment_Poco2Gemini_Ignore && PreviewAttachment != null) perm_userQuarantine.PreviewAttachment = PreviewAttachment.Value;
          }
          if (obj is ObjAccess.Perm_ReviewQuarantine perm_reviewQuarantine)
          {
            if (!Block_Poco2Gemini_Ignore && Block != null) perm_reviewQuarantine.Block = Block.Value;
            if (!DownloadMail_Poco2Gemini_Ignore && DownloadMail != null) perm_reviewQuarantine.DownloadMail = DownloadMail.Value;
            if (!PreviewMail_Poco2Gemini_Ignore && PreviewMail != null) perm_reviewQuarantine.PreviewMail = PreviewMail.Value;
            if (!DownloadAttachment_Poco2Gemini_Ignore && DownloadAttachment != null) perm_reviewQuarantine.DownloadAttachment = DownloadAttachment.Value;
            if (!PreviewAttachment_Poco2Gemini_Ignore && PreviewAttachment != null) perm_reviewQuarantine.PreviewAttachment = PreviewAttachment.Value;
          }
          if (obj is ObjAccess.Perm_AdminQuarantine perm_adminQuarantine)
          {
            // The Edit, mail and attachment values written here are the same ones written for the
            // user and review quarantine types, since each comes from a single field.
            if (!Edit_Poco2Gemini_Ignore && Edit != null) perm_adminQuarantine.Edit = Edit.Value;
            if (!ViewOutboxConfidential_Poco2Gemini_Ignore && ViewOutboxConfidential != null) perm_adminQuarantine.ViewOutboxConfidential = ViewOutboxConfidential.Value;
            if (!DownloadMail_Poco2Gemini_Ignore && DownloadMail != null) perm_adminQuarantine.DownloadMail = DownloadMail.Value;
            if (!PreviewMail_Poco2Gemini_Ignore && PreviewMail != null) perm_adminQuarantine.PreviewMail = PreviewMail.Value;
            if (!DownloadAttachment_Poco2Gemini_Ignore && DownloadAttachment != null) perm_adminQuarantine.DownloadAttachment = DownloadAttachment.Value;
            if (!PreviewAttachment_Poco2Gemini_Ignore && PreviewAttachment != null) perm_adminQuarantine.PreviewAttachment = PreviewAttachment.Value;
            if (!CanAddDomainToAddresslist_Poco2Gemini_Ignore && CanAddDomainToAddresslist != null) perm_adminQuarantine.CanAddDomainToAddresslist = CanAddDomainToAddresslist.Value;
          }
          if (!Request_Poco2Gemini_Ignore && Request != null) perm_quarantine.Request = Request.Value;
          if (!Resend_Poco2Gemini_Ignore && Resend != null) perm_quarantine.Resend = Resend.Value;
          if (!Release_Poco2Gemini_Ignore && Release != null) perm_quarantine.Release = Release.Value;
          // Delete is written to the quarantine level here and again to the createable level
          // below; an entity passing both tests gets the same value in both places.
          if (!Delete_Poco2Gemini_Ignore && Delete != null) perm_quarantine.Delete = Delete.Value;
          if (!PutToMailbox_Poco2Gemini_Ignore && PutToMailbox != null) perm_quarantine.PutToMailbox = PutToMailbox.Value;
        }
        if (obj is ObjAccess.PermissionEditable perm_editable)
        {
          if (obj is ObjAccess.Perm_UserLists perm_userLists)
          {
            if (!SeeForOthers_Poco2Gemini_Ignore && SeeForOthers != null) perm_userLists.SeeForOthers = SeeForOthers.Value;
          }
          if (obj is ObjAccess.Perm_UserLicensing perm_userLicensing)
          {
            if (!Monitor_Poco2Gemini_Ignore && Monitor != null) perm_userLicensing.Monitor = Monitor.Value;
          }
          if (obj is ObjAccess.Perm_TNT_History perm_tnt_History)
          {
            if (!Purge_Poco2Gemini_Ignore && Purge != null) perm_tnt_History.Purge = Purge.Value;
          }
          if (obj is ObjAccess.Perm_DBSchema_Task perm_dBSchema_Task)
          {
            if (!Purge_Poco2Gemini_Ignore && Purge != null) perm_dBSchema_Task.Purge = Purge.Value;
          }
          if (obj is ObjAccess.Perm_ConfigData perm_configData)
          {
            // Deploy goes to Perm_ConfigData here and to the tenant and server types below, one
            // value for all of them.
            if (!Deploy_Poco2Gemini_Ignore && Deploy != null) perm_configData.Deploy = Deploy.Value;
          }
          if (obj is ObjAccess.Perm_ClerkAdmin perm_clerkAdmin)
          {
            if (!CleanConfiguration_Poco2Gemini_Ignore && CleanConfiguration != null) perm_clerkAdmin.CleanConfiguration = CleanConfiguration.Value;
          }
          // Create and Delete are written after the nested configuration block, and Edit and View
          // after that, matching the order of the fill.
          if (obj is ObjAccess.PermissionCreateable perm_createable)
          {
            if (obj is ObjAccess.Perm_Role perm_role)
            {
              if (!SeeForOthers_Poco2Gemini_Ignore && SeeForOthers != null) perm_role.SeeForOthers = SeeForOthers.Value;
            }
            if (obj is ObjAccess.Perm_PasswordManagement perm_passwordManagement)
            {
              if (!SeeForOthers_Poco2Gemini_Ignore && SeeForOthers != null) perm_passwordManagement.SeeForOthers = SeeForOthers.Value;
              if (!ManuallySet_Poco2Gemini_Ignore && ManuallySet != null) perm_passwordManagement.ManuallySet = ManuallySet.Value;
              if (!Invalidate_Poco2Gemini_Ignore && Invalidate != null) perm_passwordManagement.Invalidate = Invalidate.Value;
            }
            if (obj is ObjAccess.Perm_DelegationUser perm_delegationUser)
            {
              if (!ViewOthers_Poco2Gemini_Ignore && ViewOthers != null) perm_delegationUser.ViewOthers = ViewOthers.Value;
              if (!EditOthers_Poco2Gemini_Ignore && EditOthers != null) perm_delegationUser.EditOthers = EditOthers.Value;
            }
            if (obj is ObjAccess.Perm_Clerk_Policy perm_clerk_Policy)
            {
              if (!ApplyPolicy_Poco2Gemini_Ignore && ApplyPolicy != null) perm_clerk_Policy.ApplyPolicy = ApplyPolicy.Value;
            }
            if (obj is ObjAccess.Perm_Clerk_Delegation perm_clerk_Delegation)
            {
              if (!SeeForOthers_Poco2Gemini_Ignore && SeeForOthers != null) perm_clerk_Delegation.SeeForOthers = SeeForOthers.Value;
            }
            if (obj is ObjAccess.PermissionConfiguration perm_configuration)
            {
              if (obj is ObjAccess.Perm_TrailerDataSource perm_trailerDataSource)
              {
                if (!ContentView_Poco2Gemini_Ignore && ContentView != null) perm_trailerDataSource.ContentView = ContentView.Value;
                if (!ContentEdit_Poco2Gemini_Ignore && ContentEdit != null) perm_trailerDataSource.ContentEdit = ContentEdit.Value;
                if (!ContentSeeForOthers_Poco2Gemini_Ignore && ContentSeeForOthers != null) perm_trailerDataSource.ContentSeeForOthers = ContentSeeForOthers.Value;
              }
              if (obj is ObjAccess.Perm_TNT_Tenant perm_tnt_Tenant)
              {
                if (!Deploy_Poco2Gemini_Ignore && Deploy != null) perm_tnt_Tenant.Deploy = Deploy.Value;
                if (!DeployConfig_Poco2Gemini_Ignore && DeployConfig != null) perm_tnt_Tenant.DeployConfig = DeployConfig.Value;
                if (!Impersonate_Poco2Gemini_Ignore && Impersonate != null) perm_tnt_Tenant.Impersonate = Impersonate.Value;
                if (!LicenseView_Poco2Gemini_Ignore && LicenseView != null) perm_tnt_Tenant.LicenseView = LicenseView.Value;
                if (!LicenseEdit_Poco2Gemini_Ignore && LicenseEdit != null) perm_tnt_Tenant.LicenseEdit = LicenseEdit.Value;
                if (!Provision_Poco2Gemini_Ignore && Provision != null) perm_tnt_Tenant.Provision = Provision.Value;
                if (!RolesEdit_Poco2Gemini_Ignore && RolesEdit != null) perm_tnt_Tenant.RolesEdit = RolesEdit.Value;
              }
              if (obj is ObjAccess.Perm_TNT_Server perm_tnt_Server)
              {
                // Provision and Deploy are written in a different order than in the tenant block;
                // since each comes from one field, the order has no effect on the values.
                if (!Provision_Poco2Gemini_Ignore && Provision != null) perm_tnt_Server.Provision = Provision.Value;
                if (!Deploy_Poco2Gemini_Ignore && Deploy != null) perm_tnt_Server.Deploy = Deploy.Value;
                if (!Impersonate_Poco2Gemini_Ignore && Impersonate != null) perm_tnt_Server.Impersonate = Impersonate.Value;
              }
              if (obj is ObjAccess.Perm_TNT_MasterConfig perm_tnt_MasterConfig)
              {
                if (!Impersonate_Poco2Gemini_Ignore && Impersonate != null) perm_tnt_MasterConfig.Impersonate = Impersonate.Value;
                if (!Apply_Poco2Gemini_Ignore && Apply != null) perm_tnt_MasterConfig.Apply = Apply.Value;
              }
              if (obj is ObjAccess.Perm_TNT_Admin perm_tnt_Admin)
              {
                if (!StartSupportCollector_Poco2Gemini_Ignore && StartSupportCollector != null) perm_tnt_Admin.StartSupportCollector = StartSupportCollector.Value;
              }
              if (obj is ObjAccess.Perm_Clerk_SenderNotificationTpl perm_clerk_SenderNotificationTpl)
              {
                if (!SetTemplate_Poco2Gemini_Ignore && SetTemplate != null) perm_clerk_SenderNotificationTpl.SetTemplate = SetTemplate.Value;
              }
              if (obj is ObjAccess.Perm_Clerk_DeputyNotificationTpl perm_clerk_DeputyNotificationTpl)
              {
                if (!SetTemplate_Poco2Gemini_Ignore && SetTemplate != null) perm_clerk_DeputyNotificationTpl.SetTemplate = SetTemplate.Value;
              }
              if (obj is ObjAccess.Perm_Clerk_Absence perm_clerk_Absence)
              {
                if (!CreatePeriodic_Poco2Gemini_Ignore && CreatePeriodic != null) perm_clerk_Absence.CreatePeriodic = CreatePeriodic.Value;
                if (!SetRetroactive_Poco2Gemini_Ignore && SetRetroactive != null) perm_clerk_Absence.SetRetroactive = SetRetroactive.Value;
              }
              if (obj is ObjAccess.Perm_AddressListBase perm_addressListBase)
              {
                if (!EditSimple_Poco2Gemini_Ignore && EditSimple != null) perm_addressListBase.EditSimple = EditSimple.Value;
              }
              if (obj is ObjAccess.Permission_KMSTenantBase permission_KMSTenantBase)
              {
                // The tenant flags are written one to one; a null field leaves the matching entity
                // member unchanged, so an object filled while some of these ignore flags were set
                // does not clear those members on export.
                if (!TENANT_CONFIGURE_CONNECTORS_Poco2Gemini_Ignore && TENANT_CONFIGURE_CONNECTORS != null) permission_KMSTenantBase.TENANT_CONFIGURE_CONNECTORS = TENANT_CONFIGURE_CONNECTORS.Value;
                if (!CERT_SMIME_LIST_Poco2Gemini_Ignore && CERT_SMIME_LIST != null) permission_KMSTenantBase.CERT_SMIME_LIST = CERT_SMIME_LIST.Value;
                if (!CERT_SMIME_UPDATE_Poco2Gemini_Ignore && CERT_SMIME_UPDATE != null) permission_KMSTenantBase.CERT_SMIME_UPDATE = CERT_SMIME_UPDATE.Value;
                if (!CERT_SMIME_REVOKE_Poco2Gemini_Ignore && CERT_SMIME_REVOKE != null) permission_KMSTenantBase.CERT_SMIME_REVOKE = CERT_SMIME_REVOKE.Value;
                if (!CERT_SMIME_RENEW_Poco2Gemini_Ignore && CERT_SMIME_RENEW != null) permission_KMSTenantBase.CERT_SMIME_RENEW = CERT_SMIME_RENEW.Value;
                if (!CERT_SMIME_OWN_CHANGE_TRUST_Poco2Gemini_Ignore && CERT_SMIME_OWN_CHANGE_TRUST != null) permission_KMSTenantBase.CERT_SMIME_OWN_CHANGE_TRUST = CERT_SMIME_OWN_CHANGE_TRUST.Value;
                if (!CERT_SMIME_EXTERNAL_CHANGE_TRUST_Poco2Gemini_Ignore && CERT_SMIME_EXTERNAL_CHANGE_TRUST != null) permission_KMSTenantBase.CERT_SMIME_EXTERNAL_CHANGE_TRUST = CERT_SMIME_EXTERNAL_CHANGE_TRUST.Value;
                if (!CERT_SMIME_ROOT_CHANGE_TRUST_Poco2Gemini_Ignore && CERT_SMIME_ROOT_CHANGE_TRUST != null) permission_KMSTenantBase.CERT_SMIME_ROOT_CHANGE_TRUST = CERT_SMIME_ROOT_CHANGE_TRUST.Value;
                if (!CERT_SMIME_DELETE_Poco2Gemini_Ignore && CERT_SMIME_DELETE != null) permission_KMSTenantBase.CERT_SMIME_DELETE = CERT_SMIME_DELETE.Value;
                if (!CERT_SMIME_EXPORT_Poco2Gemini_Ignore && CERT_SMIME_EXPORT != null) permission_KMSTenantBase.CERT_SMIME_EXPORT = CERT_SMIME_EXPORT.Value;
                if (!CERT_SMIME_IMPORT_Poco2Gemini_Ignore && CERT_SMIME_IMPORT != null) permission_KMSTenantBase.CERT_SMIME_IMPORT = CERT_SMIME_IMPORT.Value;
                if (!CERT_SMIME_REQUEST_LIST_Poco2Gemini_Ignore && CERT_SMIME_REQUEST_LIST != null) permission_KMSTenantBase.CERT_SMIME_REQUEST_LIST = CERT_SMIME_REQUEST_LIST.Value;
                if (!CERT_SMIME_REQUEST_OTHER_Poco2Gemini_Ignore && CERT_SMIME_REQUEST_OTHER != null) permission_KMSTenantBase.CERT_SMIME_REQUEST_OTHER = CERT_SMIME_REQUEST_OTHER.Value;
                if (!CERT_SMIME_REQUEST_SELF_Poco2Gemini_Ignore && CERT_SMIME_REQUEST_SELF != null) permission_KMSTenantBase.CERT_SMIME_REQUEST_SELF = CERT_SMIME_REQUEST_SELF.Value;
                if (!CERT_SMIME_REQUEST_DELETE_Poco2Gemini_Ignore && CERT_SMIME_REQUEST_DELETE != null) permission_KMSTenantBase.CERT_SMIME_REQUEST_DELETE = CERT_SMIME_REQUEST_DELETE.Value;
                if (!CERT_SMIME_REQUEST_STATUS_CHANGE_Poco2Gemini_Ignore && CERT_SMIME_REQUEST_STATUS_CHANGE != null) permission_KMSTenantBase.CERT_SMIME_REQUEST_STATUS_CHANGE = CERT_SMIME_REQUEST_STATUS_CHANGE.Value;
                if (!CERT_PGP_LIST_Poco2Gemini_Ignore && CERT_PGP_LIST != null) permission_KMSTenantBase.CERT_PGP_LIST = CERT_PGP_LIST.Value;
                if (!CERT_PGP_DELETE_Poco2Gemini_Ignore && CERT_PGP_DELETE != null) permission_KMSTenantBase.CERT_PGP_DELETE = CERT_PGP_DELETE.Value;
                if (!CERT_PGP_IMPORT_Poco2Gemini_Ignore && CERT_PGP_IMPORT != null) permission_KMSTenantBase.CERT_PGP_IMPORT = CERT_PGP_IMPORT.Value;
                if (!CERT_PGP_EXPORT_Poco2Gemini_Ignore && CERT_PGP_EXPORT != null) permission_KMSTenantBase.CERT_PGP_EXPORT = CERT_PGP_EXPORT.Value;
                if (!CERT_PGP_CHANGE_TRUST_Poco2Gemini_Ignore && CERT_PGP_CHANGE_TRUST != null) permission_KMSTenantBase.CERT_PGP_CHANGE_TRUST = CERT_PGP_CHANGE_TRUST.Value;
              }
              if (obj is ObjAccess.Permission_KMSServerBase permission_KMSServerBase)
              {
                if (!GLOBAL_CONFIGURE_CONNECTORS_Poco2Gemini_Ignore && GLOBAL_CONFIGURE_CONNECTORS != null) permission_KMSServerBase.GLOBAL_CONFIGURE_CONNECTORS = GLOBAL_CONFIGURE_CONNECTORS.Value;
              }
              if (obj is ObjAccess.PermissionManageable permissionManageable)
              {
                // Manage is written only for entities that are also PermissionConfiguration, as in
                // the fill.
                if (!Manage_Poco2Gemini_Ignore && Manage != null) permissionManageable.Manage = Manage.Value;
              }
              // Shared configuration members, written for any PermissionConfiguration after its
              // subtype blocks.
              if (!ViewAccess_Poco2Gemini_Ignore && ViewAccess != null) perm_configuration.ViewAccess = ViewAccess.Value;
              if (!ChangeAccess_Poco2Gemini_Ignore && ChangeAccess != null) perm_configuration.ChangeAccess = ChangeAccess.Value;
              if (!SeeAll_Poco2Gemini_Ignore && SeeAll != null) perm_configuration.SeeAll = SeeAll.Value;
              if (!SeeOrphaned_Poco2Gemini_Ignore && SeeOrphaned != null) perm_configuration.SeeOrphaned = SeeOrphaned.Value;
            }
            if (!Create_Poco2Gemini_Ignore && Create != null) perm_createable.Create = Create.Value;
            if (!Delete_Poco2Gemini_Ignore && Delete != null) perm_createable.Delete = Delete.Value;
          }
          // Edit for PermissionEditable, gated by the same Edit_Poco2Gemini_Ignore flag as the
          // server admin and admin quarantine writes.
          if (!Edit_Poco2Gemini_Ignore && Edit != null) perm_editable.Edit = Edit.Value;
        }
        // View is written last and for every PermissionViewable, whatever its subtype.
        if (!View_Poco2Gemini_Ignore && View != null) perm_viewable.View = View.Value;
      }
    }

    /// <summary>
    /// Writes the Role link to the entity through the context, choosing the embedded or the
    /// reference form by the export handling entry for Role. The constructor seeds only the import
    /// map, so this step does nothing until an entry for Role is present in
    /// ExportReferenceHandling. In both forms the change-log call comes before the call that sets
    /// the link on the entity.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity) {
      ObjAccess.Permission obj = (ObjAccess.Permission) entity; 
      // Base referenced objects are exported before the Role link.
      base.ExportReferencedObjects(ctx, obj);
      if (ExportReferenceHandling.ContainsKey(ObjAccess.Permission.MemberSchema.Role)) {
        ExportInfo exportInfo = ExportReferenceHandling[ObjAccess.Permission.MemberSchema.Role];
        // A non-null ExportInfo selects the embedded Role; Role_Ref is not looked at in this
        // branch.
        if (exportInfo != null) {
          // With no embedded Role nothing is written, even when Role_Ref is set.
          if (Role != null) {
            // Records the embedded Role in the change log, passing exportInfo.LogAsReference on to
            // decide how it is logged.
            Services.SetChangeLogObject<Permission, Role>(this, ObjAccess.Permission.MemberSchema.Role, Role, exportInfo.LogAsReference);
            // Sets the Role on the entity, passing IsCreating(obj) and exportInfo on to the
            // service together with the context.
            Services.SetSingleObject<Role, ObjAccess.Role>(ctx, Role, obj, ObjAccess.Permission.MemberSchema.Role, IsCreating(obj), exportInfo);
          }
        }
        else if (Role_Ref != null) {
          // A null ExportInfo selects the reference form: Role_Ref is first logged as a reference
          // and then set as the entity's single Role reference; a null Role_Ref writes nothing.
          Services.SetChangeLogReference<Permission, Role.ReferenceObject>(this, ObjAccess.Permission.MemberSchema.Role, Role_Ref);
          Services.SetSingleReference<Role.ReferenceObject, ObjAccess.Role>(ctx, Role_Ref, obj, ObjAccess.Permission.MemberSchema.Role);
        }
      }
    }

    /// <summary>
    /// Reference form of a permission: it adds no members of its own, and its fill only delegates
    /// to the base reference fill, so a reference carries exactly what the base reference type
    /// fills.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityObjAccess.ReferenceObject
    {

      protected override void FillAutomatically(SellenorDBEntity e)
      {
        // The cast throws when e is not an ObjAccess.Permission, before the base fill runs.
        ObjAccess.Permission obj = (ObjAccess.Permission) e;
        base.FillAutomatically(obj);
      }

  }

    #endregion

  }

}
