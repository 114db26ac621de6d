/*
 * Maps an ObjAccess role entity to and from a JSON-serializable object, including its permissions,
 * directory groups, users and access rights. Import runs through FillAutomatically: it reads the
 * scalar values and then, for each collection, fills either embedded objects or reference objects,
 * depending on the entry in ImportReferenceHandling. Export calls ExportToGeminiObject for the
 * scalars and then ExportReferencedObjects for the collections, following ExportReferenceHandling.
 * The constructor fills both tables, and NoReferences or ConfigureForReadOnly must run before
 * filling to have any effect. Permissions are exported by a custom routine that matches supplied
 * and existing permissions by runtime type, then updates, deletes or adds them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Poco.Framework;
using MelvoRa.Gemini.ObjectAccess;

using Newtonsoft.Json;
using MemberSchema = ObjAccess.Role.MemberSchema;



namespace ObjAccess.Poco
{
  /// <summary>
  /// Scalar values are nullable so that an unset value can be told apart from a default one on
  /// export. Each collection has a full-object list and a _Ref list, and the handling tables decide
  /// which of the two is filled or read.
  /// </summary>
  public class Role : SellenorDBEntityObjAccess
  {
    /// <summary>
    /// Null fields are left out of the JSON, and ExportToGeminiObject writes RoleId back only when
    /// it has a value.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? RoleId;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string DisplayName;

    /// <summary>
    /// Read from the entity on import, but the constructor turns off writing it back, so a value
    /// sent by a client is ignored on export.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public bool? ReadOnly;

    /// <summary>
    /// Filled with embedded permission objects when the Permissions import entry is non-null. On
    /// export, each entry needs its own distinct _SchemaName.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<Permission> Permissions;

    /// <summary>
    /// Filled instead of Permissions when the Permissions import entry is present but null.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<Permission.ReferenceObject> Permissions_Ref;

    /// <summary>
    /// Exported to DirectoryGroup entities, while Users uses the same DirectoryItem type but
    /// targets DirectoryUser.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<DirectoryItem> Groups;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<DirectoryItem.ReferenceObject> Groups_Ref;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<DirectoryItem> Users;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<DirectoryItem.ReferenceObject> Users_Ref;

    /// <summary>
    /// The constructor registers no AccessRights entry, so this list and AccessRights_Ref stay null
    /// on import and are skipped on export unless an entry is added later.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<AccessRight> AccessRights;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<AccessRight.ReferenceObject> AccessRights_Ref;

    public Role()
    {
      // A non-null ImportInfo imports the collection as embedded objects, a null entry gives
      // reference objects, and a missing key skips the collection entirely.
      ImportReferenceHandling[MemberSchema.Permissions] = new ImportInfo();
      ImportReferenceHandling[MemberSchema.Users] = new ImportInfo();
      ImportReferenceHandling[MemberSchema.Groups] = new ImportInfo();
      // Sends permission export through Permissions_Poco2Gemini_CustomExport instead of the
      // generic multi-object export.
      Permissions_Poco2Gemini_AsCustom = true;
      ExportReferenceHandling[MemberSchema.Permissions] = new ExportInfo();
      // Users and groups are exported with CreateMissing, a selector on DirectoryIdentifier and
      // LogAsReference. ExportReferencedObjects passes these settings to Services.SetMultiObject
      // and SetChangeLogObject.
      ExportReferenceHandling[MemberSchema.Users] = new ExportInfo { CreateMissing = true, Selector = new ObjectSelector { SE = ObjAccess.DirectoryItem.MemberSchema.DirectoryIdentifier }, LogAsReference = true };
      ExportReferenceHandling[MemberSchema.Groups] = new ExportInfo { CreateMissing = true, Selector = new ObjectSelector { SE = ObjAccess.DirectoryItem.MemberSchema.DirectoryIdentifier }, LogAsReference = true };
      ReadOnly_Poco2Gemini_Ignore = true;
    }

    /// <summary>
    /// If the Role is used for visualizing the current role of the active impersonation, use this to remove data whose access might not be allowed.
    /// </summary>
    public void ConfigureForReadOnly()
    {
      // Keeps DisplayName from being written back on export.
      DisplayName_Poco2Gemini_Ignore = true;
      // Removing these entries makes a later Fill leave Users and Groups null. Permissions import
      // stays on, so this must be called before Fill.
      ImportReferenceHandling.Remove(MemberSchema.Users);
      ImportReferenceHandling.Remove(MemberSchema.Groups);
    }

    /// <summary>
    /// Builds one new Role per entity, in input order; an empty input gives an empty list.
    /// </summary>
    public static List<Role> Import(IEnumerable<ObjAccess.Role> roles, bool noReferences)
    {
      var result = new List<Role>();
      foreach(var role in roles)
      {
        var role_p = new Role();
        // Must run before Fill, because Fill reads the import table to decide which collections to
        // load.
        if(noReferences) role_p.NoReferences();
        role_p.Fill(role, false);
        result.Add(role_p);
      }
      return result;
    }
    /// <summary>
    /// Leaves only the scalar values to import. AccessRights is not removed here, but the
    /// constructor never registers it.
    /// </summary>
    void NoReferences()
    {
      ImportReferenceHandling.Remove(MemberSchema.Permissions);
      ImportReferenceHandling.Remove(MemberSchema.Users);
      ImportReferenceHandling.Remove(MemberSchema.Groups);
    }

    private static void Permissions_Poco2Gemini_CustomExport(SellenorDBContext ctx, List<Permission> permissions, ObjAccess.Role role, SellenorRFLSchemaElement tgtSe, bool isCreating, ExportInfo info)
    {
      // A null list leaves the role's permissions untouched.
      if(permissions == null)
        return;
      // Request permissions are first built in a memory context, so they can be compared with the
      // role's existing ones without adding anything to ctx.
      SellenorDBContext dummyCtx = InternalServices.CreateMemoryContext();
      // Both maps are keyed by runtime entity type, so at most one permission per type is matched.
      // After the first loop, remainingPermissions holds every supplied type; the second loop
      // removes the types the role already has.
      Dictionary<Type, Permission> pocoPermissions = new Dictionary<Type, Permission>();
      Dictionary<Type, ObjAccess.Permission> remainingPermissions = new Dictionary<Type, ObjAccess.Permission>();
      HashSet<string> geminiSchemaNames = new HashSet<string>();
      foreach(var perm_p in permissions)
      {
        // A missing or repeated schema name rejects the whole request with 400 before anything in
        // ctx is changed.
        if(perm_p._SchemaName == null)
          throw new ResponseException(HttpStatusCode.BadRequest, "Schema name must be set for permission objects!");
        else if(geminiSchemaNames.Contains(perm_p._SchemaName))
        {
          string failMsg = "Found multiple permission objects with schema " + perm_p._SchemaName + "!";
          throw new ResponseException(HttpStatusCode.BadRequest, failMsg);
        }
        else
          geminiSchemaNames.Add(perm_p._SchemaName);
        // The schema name picks the concrete permission type, and that type is the key used for
        // matching below.
        ObjAccess.Permission permission = MelvoRa.Gemini.ObjectAccess.Services.CreateEntityBySchema<ObjAccess.Permission>(dummyCtx, perm_p._SchemaName, false);
        perm_p.ExportToGeminiObject(permission);
        remainingPermissions.Add(permission.GetType(), permission);
        // The change log first points at the temporary entity and is re-pointed to the existing
        // one if a match is found.
        perm_p.ChangeLogData.SetEntity(permission);
        pocoPermissions[permission.GetType()] = perm_p;
      }

      // Example: the request has schemas giving types A and B, and the role holds A and C. A is
      // updated in place, C is deleted, and B is left over and added in the last loop.
      foreach(var perm in role.Permissions)
      {
        if(remainingPermissions.ContainsKey(perm.GetType()))
        {
          Permission perm_p = pocoPermissions[perm.GetType()];
          perm_p.ChangeLogData.SetEntity(perm);
          // AddChanges runs on the existing entity before the copy and, unless the role is
          // read-only, again after it.
          perm_p.ChangeLogData.AddChanges(perm);

          ObjAccess.Permission perm_remain = remainingPermissions[perm.GetType()];
          remainingPermissions.Remove(perm.GetType());
          if(!role.ReadOnly)
          {
            // The copy runs inside a KeepValueIfUnchanged scope on the existing permission. On a
            // read-only role the existing permission is not copied into.
            using(new SellenorDBEntity.KeepValueIfUnchanged(perm))
              PermissionServices.CopyData(perm, perm_remain);
            if(!role.ReadOnly)
              perm_p.ChangeLogData.AddChanges(perm);
          }
        }
        else
        {
          // Existing permissions whose type was not supplied are deleted from ctx, whether or not
          // the role is read-only.
          ctx.DeleteEntity(perm);
        }
      }
      foreach(var perm_remain in remainingPermissions.Values)
      {
        // On a read-only role, new types are not added, and the target schema element is removed
        // from the change log parent.
        if(role.ReadOnly)
        {
          pocoPermissions[perm_remain.GetType()].ChangeLogData.Parent.Remove(tgtSe);
        }
        else
        {
          // New types are copied from the memory context into ctx and attached to the role; the
          // temporary originals stay in the memory context.
          var permission_copy = Contexts.CopyToContext(ctx, perm_remain);
          permission_copy.Role = role;
        }
      }

    }
    private static void Permissions_Poco2Gemini_CustomExportReference(SellenorDBContext ctx, List<Permission.ReferenceObject> permissions, ObjAccess.Role role, SellenorRFLSchemaElement tgt_se, bool is_creating)
    {
    }

    /// <summary>
    /// A collection list is replaced only when its key is present and the entity's collection is
    /// non-empty. An empty collection leaves the list as it was, normally null, so it is left out
    /// of the JSON.
    /// </summary>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      var role = (ObjAccess.Role)e;
      base.FillAutomatically(role, noid);
      // Each scalar is read unless its Gemini2Poco ignore flag is set.
      if(!RoleId_Gemini2Poco_Ignore)
        RoleId = role.RoleId;
      if(!DisplayName_Gemini2Poco_Ignore)
        DisplayName = role.DisplayName;
      if(!ReadOnly_Gemini2Poco_Ignore)
        ReadOnly = role.ReadOnly;
      if(ImportReferenceHandling.ContainsKey(MemberSchema.Permissions))
      {
        var permissions = role.Permissions;
        if(permissions.Count > 0)
        {
          var gemini2poco = ImportReferenceHandling[MemberSchema.Permissions];
          // A null entry yields reference objects. A non-null entry is passed to FillEmbedded, so
          // the child applies its own nested handling.
          if(gemini2poco == null)
          {
            Permissions_Ref = new List<Permission.ReferenceObject>();
            foreach(var permission in permissions)
            {
              var permission_p = new Permission.ReferenceObject();
              permission_p.Fill(permission);
              Permissions_Ref.Add(permission_p);
            }
          }
          else
          {
            Permissions = new List<Permission>();
            foreach(var permission in permissions)
            {
              var permission_p = new Permission();
              permission_p.FillEmbedded(permission, noid, gemini2poco);
              Permissions.Add(permission_p);
            }
          }
        }
      }
      // Groups, Users and AccessRights follow the same pattern as permissions, each under its own
      // import entry.
      if(ImportReferenceHandling.ContainsKey(MemberSchema.Groups))
      {
        var groups = role.Groups;
        if(groups.Count > 0)
        {
          var gemini2poco = ImportReferenceHandling[MemberSchema.Groups];
          if(gemini2poco == null)
          {
            Groups_Ref = new List<DirectoryItem.ReferenceObject>();
            foreach(var group in groups)
            {
              var group_p = new DirectoryItem.ReferenceObject();
              group_p.Fill(group);
              Groups_Ref.Add(group_p);
            }
          }
          else
          {
            Groups = new List<DirectoryItem>();
            foreach(var group in groups)
            {
              var group_p = new DirectoryItem();
              group_p.FillEmbedded(group, noid, gemini2poco);
              Groups.Add(group_p);
            }
          }
        }
      }
      if(ImportReferenceHandling.ContainsKey(MemberSchema.Users))
      {
        var users = role.Users;
        if(users.Count > 0)
        {
          var gemini2poco = ImportReferenceHandling[MemberSchema.Users];
          if(gemini2poco == null)
          {
            Users_Ref = new List<DirectoryItem.ReferenceObject>();
            foreach(var user in users)
            {
              var user_p = new DirectoryItem.ReferenceObject();
              user_p.Fill(user);
              Users_Ref.Add(user_p);
            }
          }
          else
          {
            Users = new List<DirectoryItem>();
            foreach(var user in users)
            {
              var user_p = new DirectoryItem();
              user_p.FillEmbedded(user, noid, gemini2poco);
              Users.Add(user_p);
            }
          }
        }
      }
      // Runs only if an AccessRights entry was added after construction.
      if(ImportReferenceHandling.ContainsKey(MemberSchema.AccessRights))
      {
        var accessRights = role.AccessRights;
        if(accessRights.Count > 0)
        {
          var gemini2poco = ImportReferenceHandling[MemberSchema.AccessRights];
          if(gemini2poco == null)
          {
            AccessRights_Ref = new List<AccessRight.ReferenceObject>();
            foreach(var accessRight in accessRights)
            {
              var accessRight_p = new AccessRight.ReferenceObject();
              accessRight_p.Fill(accessRight);
              AccessRights_Ref.Add(accessRight_p);
            }
          }
          else
          {
            AccessRights = new List<AccessRight>();
            foreach(var accessRight in accessRights)
            {
              var accessRight_p = new AccessRight();
              accessRight_p.FillEmbedded(accessRight, noid, gemini2poco);
              AccessRights.Add(accessRight_p);
            }
          }
        }
      }
    }

    /// <summary>
    /// Only the embedded lists are passed to the protector, never the _Ref lists. When an import
    /// key is present, its entry decides even if it is null, and the export entry is checked only
    /// when there is no import key. Example: after NoReferences, Users has no import key, so its
    /// non-null export entry makes embedded users get protected.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
      if(Permissions != null)
      {
        if(ImportReferenceHandling.ContainsKey(MemberSchema.Permissions))
        {
          var gemini2poco = ImportReferenceHandling[MemberSchema.Permissions];
          if(gemini2poco != null)
            foreach(var permission in Permissions)
            {
              // Null items in a list are skipped rather than failing.
              if(permission == null)
                continue;
              permission.Protect(dataProtector);
            }
        }
        else if(ExportReferenceHandling.ContainsKey(MemberSchema.Permissions))
        {
          var poco2Gemini = ExportReferenceHandling[MemberSchema.Permissions];
          if(poco2Gemini != null)
            foreach(var permission in Permissions)
            {
              if(permission == null)
                continue;
              permission.Protect(dataProtector);
            }
        }
      }
      if(Groups != null)
      {
        if(ImportReferenceHandling.ContainsKey(MemberSchema.Groups))
        {
          var gemini2poco = ImportReferenceHandling[MemberSchema.Groups];
          if(gemini2poco != null)
            foreach(var group in Groups)
            {
              if(group == null)
                continue;
              group.Protect(dataProtector);
            }
        }
        else if(ExportReferenceHandling.ContainsKey(MemberSchema.Groups))
        {
          var poco2Gemini = ExportReferenceHandling[MemberSchema.Groups];
          if(poco2Gemini != null)
            foreach(var group in Groups)
            {
              if(group == null)
                continue;
              group.Protect(dataProtector);
            }
        }
      }
      if(Users != null)
      {
        if(ImportReferenceHandling.ContainsKey(MemberSchema.Users))
        {
          var gemini2poco = ImportReferenceHandling[MemberSchema.Users];
          if(gemini2poco != null)
            foreach(var user in Users)
            {
              if(user == null)
                continue;
              user.Protect(dataProtector);
            }
        }
        else if(ExportReferenceHandling.ContainsKey(MemberSchema.Users))
        {
          var poco2Gemini = ExportReferenceHandling[MemberSchema.Users];
          if(poco2Gemini != null)
            foreach(var user in Users)
            {
              if(user == null)
                continue;
              user.Protect(dataProtector);
            }
        }
      }
      if(AccessRights != null)
      {
        if(ImportReferenceHandling.ContainsKey(MemberSchema.AccessRights))
        {
          var gemini2poco = ImportReferenceHandling[MemberSchema.AccessRights];
          if(gemini2poco != null)
            foreach(var accessRight in AccessRights)
            {
              if(accessRight == null)
                continue;
              accessRight.Protect(dataProtector);
            }
        }
        else if(ExportReferenceHandling.ContainsKey(MemberSchema.AccessRights))
        {
          var poco2Gemini = ExportReferenceHandling[MemberSchema.AccessRights];
          if(poco2Gemini != null)
            foreach(var accessRight in AccessRights)
            {
              if(accessRight == null)
                continue;
              accessRight.Protect(dataProtector);
            }
        }
      }
    }

    /// <summary>
    /// Mirrors ProtectAutomatically, choosing between the import and export entry in the same way,
    /// so protect and unprotect reach the same objects.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      if(Permissions != null)
      {
        if(ImportReferenceHandling.ContainsKey(MemberSchema.Permissions))
        {
          var gemini2poco = ImportReferenceHandling[MemberSchema.Permissions];
          if(gemini2poco != null)
            foreach(var permission in Permissions)
            {
              if(permission == null)
                continue;
              permission.Unprotect(dataProtector);
            }
        }
        else if(ExportReferenceHandling.ContainsKey(MemberSchema.Permissions))
        {
          var poco2Gemini = ExportReferenceHandling[MemberSchema.Permissions];
          if(poco2Gemini != null)
            foreach(var permission in Permissions)
            {
              if(permission == null)
                continue;
              permission.Unprotect(dataProtector);
            }
        }
      }
      if(Groups != null)
      {
        if(ImportReferenceHandling.ContainsKey(MemberSchema.Groups))
        {
          var gemini2poco = ImportReferenceHandling[MemberSchema.Groups];
          if(gemini2poco != null)
            foreach(var group in Groups)
            {
              if(group == null)
                continue;
              group.Unprotect(dataProtector);
            }
        }
        else if(ExportReferenceHandling.ContainsKey(MemberSchema.Groups))
        {
          var poco2Gemini = ExportReferenceHandling[MemberSchema.Groups];
          if(poco2Gemini != null)
            foreach(var group in Groups)
            {
              if(group == null)
                continue;
              group.Unprotect(dataProtector);
            }
        }
      }
      if(Users != null)
      {
        if(ImportReferenceHandling.ContainsKey(MemberSchema.Users))
        {
          var gemini2poco = ImportReferenceHandling[MemberSchema.Users];
          if(gemini2poco != null)
            foreach(var user in Users)
            {
              if(user == null)
                continue;
              user.Unprotect(dataProtector);
            }
        }
        else if(ExportReferenceHandling.ContainsKey(MemberSchema.Users))
        {
          var poco2Gemini = ExportReferenceHandling[MemberSchema.Users];
          if(poco2Gemini != null)
            foreach(var user in Users)
            {
              if(user == null)
                continue;
              user.Unprotect(dataProtector);
            }
        }
      }
      if(AccessRights != null)
      {
        if(ImportReferenceHandling.ContainsKey(MemberSchema.AccessRights))
        {
          var gemini2poco = ImportReferenceHandling[MemberSchema.AccessRights];
          if(gemini2poco != null)
            foreach(var accessRight in AccessRights)
            {
              if(accessRight == null)
                continue;
              accessRight.Unprotect(dataProtector);
            }
        }
        else if(ExportReferenceHandling.ContainsKey(MemberSchema.AccessRights))
        {
          var poco2Gemini = ExportReferenceHandling[MemberSchema.AccessRights];
          if(poco2Gemini != null)
            foreach(var accessRight in AccessRights)
            {
              if(accessRight == null)
                continue;
              accessRight.Unprotect(dataProtector);
            }
        }
      }
    }

    /// <summary>
    /// Not serialized; setting one keeps that value from being read from the entity on import.
    /// </summary>
    [JsonIgnore]
    protected bool RoleId_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool ReadOnly_Gemini2Poco_Ignore { get; set; }

    /// <summary>
    /// Covers only the scalar fields; collections are controlled through ImportReferenceHandling.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      RoleId_Gemini2Poco_Ignore = true;
      DisplayName_Gemini2Poco_Ignore = true;
      ReadOnly_Gemini2Poco_Ignore = true;
    }

    /// <summary>
    /// Not serialized; setting one keeps that value from being written to the entity on export.
    /// </summary>
    [JsonIgnore]
    protected bool RoleId_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool ReadOnly_Poco2Gemini_Ignore { get; set; }
    /// <summary>
    /// Set by the constructor; DeactivateAllPoco2Gemini does not clear it.
    /// </summary>
    [JsonIgnore]
    protected bool Permissions_Poco2Gemini_AsCustom { get; set; }

    protected void DeactivateAllPoco2Gemini()
    {
      RoleId_Poco2Gemini_Ignore = true;
      DisplayName_Poco2Gemini_Ignore = true;
      ReadOnly_Poco2Gemini_Ignore = true;
    }

    /// <summary>
    /// A null value leaves the entity's value as it is, so a partial object changes only the fields
    /// it carries.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      var role = (ObjAccess.Role)entity;
      base.ExportToGeminiObject(role);
      if(!RoleId_Poco2Gemini_Ignore && RoleId.HasValue)
        role.RoleId = RoleId.Value;
      if(!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
        role.DisplayName = DisplayName;
      if(!ReadOnly_Poco2Gemini_Ignore && ReadOnly.HasValue)
        role.ReadOnly = ReadOnly.Value;
    }
    /// <summary>
    /// In each branch the change log is set before the entity's collection is changed, and a null
    /// list is skipped, except in the custom permissions branch.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      var role = (ObjAccess.Role)entity;
      base.ExportReferencedObjects(ctx, role);

      // With the constructor defaults this branch runs with an empty, non-null ExportInfo.
      if(Permissions_Poco2Gemini_AsCustom && ExportReferenceHandling.ContainsKey(MemberSchema.Permissions))
      {
        ExportInfo poco2Gemini = ExportReferenceHandling[MemberSchema.Permissions];
        if(poco2Gemini is not null) //custom export with embed config
        {
          // Unlike the generic branch, this runs even when Permissions is null; the custom export
          // then returns without changing the role.
          Services.SetChangeLogObject<Role, Permission>(this, MemberSchema.Permissions, Permissions, poco2Gemini.LogAsReference);
          Permissions_Poco2Gemini_CustomExport(ctx, Permissions, role, MemberSchema.Permissions, this.IsCreating(role), poco2Gemini);
        }
        else
        {
          // Reached when the Permissions export entry is present but null; Permissions_Ref is
          // recorded in the change log.
          Services.SetChangeLogReference<Role, Permission.ReferenceObject>(this, MemberSchema.Permissions, Permissions_Ref);
          Permissions_Poco2Gemini_CustomExportReference(ctx, Permissions_Ref, role, MemberSchema.Permissions, this.IsCreating(role));
        }
      }
      else if(ExportReferenceHandling.ContainsKey(MemberSchema.Permissions))
      {
        ExportInfo poco2Gemini = ExportReferenceHandling[MemberSchema.Permissions];
        if(poco2Gemini is not null) //custom export with embed config
        {
          if(Permissions != null)
          {
            Services.SetChangeLogObject<Role, Permission>(this, MemberSchema.Permissions, Permissions, poco2Gemini.LogAsReference);
            Services.SetMultiObject<Permission, ObjAccess.Permission>(ctx, Permissions, role, MemberSchema.Permissions, this.IsCreating(role), poco2Gemini);
          }
        }
        else
        {
          if(Permissions_Ref != null)
          {
            Services.SetChangeLogReference<Role, Permission.ReferenceObject>(this, MemberSchema.Permissions, Permissions_Ref);
            Services.SetMultiReference<Permission.ReferenceObject, ObjAccess.Permission>(ctx, Permissions_Ref, role, MemberSchema.Permissions);
          }
        }
      }
      // Groups and Users both use the DirectoryItem type but target DirectoryGroup and
      // DirectoryUser entities, respectively.
      if(ExportReferenceHandling.ContainsKey(MemberSchema.Groups))
      {
        ExportInfo poco2Gemini = ExportReferenceHandling[MemberSchema.Groups];
        if(poco2Gemini is not null) //custom export with embed config
        {
          if(Groups != null)
          {
            Services.SetChangeLogObject<Role, DirectoryItem>(this, MemberSchema.Groups, Groups, poco2Gemini.LogAsReference);
            Services.SetMultiObject<DirectoryItem, DirectoryGroup>(ctx, Groups, role, MemberSchema.Groups, this.IsCreating(role), poco2Gemini);
          }
        }
        else
        {
          if(Groups_Ref != null)
          {
            Services.SetChangeLogReference<Role, DirectoryItem.ReferenceObject>(this, MemberSchema.Groups, Groups_Ref);
            Services.SetMultiReference<DirectoryItem.ReferenceObject, DirectoryGroup>(ctx, Groups_Ref, role, MemberSchema.Groups);
          }
        }
      }
      if(ExportReferenceHandling.ContainsKey(MemberSchema.Users))
      {
        ExportInfo poco2Gemini = ExportReferenceHandling[MemberSchema.Users];
        if(poco2Gemini is not null) //custom export with embed config
        {
          if(Users != null)
          {
            Services.SetChangeLogObject<Role, DirectoryItem>(this, MemberSchema.Users, Users, poco2Gemini.LogAsReference);
            Services.SetMultiObject<DirectoryItem, DirectoryUser>(ctx, Users, role, MemberSchema.Users, this.IsCreating(role), poco2Gemini);
          }
        }
        else
        {
          if(Users_Ref != null)
          {
            Services.SetChangeLogReference<Role, DirectoryItem.ReferenceObject>(this, MemberSchema.Users, Users_Ref);
            Services.SetMultiReference<DirectoryItem.ReferenceObject, DirectoryUser>(ctx, Users_Ref, role, MemberSchema.Users);
          }
        }
      }
      // Runs only if an AccessRights export entry was added after construction.
      if(ExportReferenceHandling.ContainsKey(MemberSchema.AccessRights))
      {
        ExportInfo poco2Gemini = ExportReferenceHandling[MemberSchema.AccessRights];
        if(poco2Gemini is not null) //custom export with embed config
        {
          if(AccessRights != null)
          {
            Services.SetChangeLogObject<Role, AccessRight>(this, MemberSchema.AccessRights, AccessRights, poco2Gemini.LogAsReference);
            Services.SetMultiObject<AccessRight, ObjAccess.AccessRight>(ctx, AccessRights, role, MemberSchema.AccessRights, this.IsCreating(role), poco2Gemini);
          }
        }
        else
        {
          if(AccessRights_Ref != null)
          {
            Services.SetChangeLogReference<Role, AccessRight.ReferenceObject>(this, MemberSchema.AccessRights, AccessRights_Ref);
            Services.SetMultiReference<AccessRight.ReferenceObject, ObjAccess.AccessRight>(ctx, AccessRights_Ref, role, MemberSchema.AccessRights);
          }
        }
      }
    }


    /// <summary>
    /// Hides the base ReferenceObject with one that also carries the role's DisplayName.
    /// </summary>
    public new class ReferenceObject : SellenorDBEntityObjAccess.ReferenceObject
    {
      public static List<Role.ReferenceObject> Import(IEnumerable<ObjAccess.Role> entities)
      {
        // Delegates to the generic reference import, typed for role entities.
        return PocoEntity.ReferenceObject.Import<Role.ReferenceObject, ObjAccess.Role>(entities);
      }


      protected override void FillAutomatically(SellenorDBEntity e)
      {
        var role = (ObjAccess.Role)e;
        base.FillAutomatically(role);
        // DisplayName is not declared in this nested class, so it belongs to the base reference
        // type.
        this.DisplayName = role.DisplayName;
      }
    }

  }
}
