/*
 * Role holds three scalar fields (display name, read-only flag, role id) and reaches four
 * relations through Contexts, keyed by its ObjectID and DBContext. A static schema shared by all
 * instances is built on first request: GetRFLClassSchema(false) creates it, sets its parent and
 * tags, and fills the MemberSchema elements that setters and relation calls pass along.
 * AccessRights and Permissions find rows whose back-reference member points at this role. Groups
 * and Users go through the link classes MN_Roles_Groups and MN_Roles_Users. Copying and cloning
 * carry only the scalar fields on top of what the base constructor copies.
 */
using System.Collections.Generic;
using System.Diagnostics;
using MelvoRa.Gemini;
// GENERATED with Gemini 25.0.0.1055 -- DO NOT MODIFY
namespace ObjAccess {
  /// <summary>
  /// Implements the SchemaRoot-Entity "Role" of the Gemini Schema.
  /// </summary>
  public class Role: SellenorDBEntityObjAccess {
    /// <summary>
    /// Read and written only through DisplayName, so every write passes through SetChanged.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrDisplayName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnReadOnly;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_lngRoleId;
    /// <summary>
    /// One schema object for the whole Role class. It is created once and filled once, and every
    /// instance and every static accessor shares it.
    /// </summary>
    private static SellenorRFLSchema _schema;                                                              // complete class schema
    /// <summary>
    /// Works in two phases. With ignoreInitialization true it only ensures the schema object
    /// exists. With false it also sets the parent, tags and elements, unless Complete already shows
    /// they were added.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization) { // schema initialization
      // The null check means later calls reuse the same object, so references handed out by a true
      // call stay valid after filling.
      if (_schema == null) {
        // CreateRFL is handed over as the factory, together with the class key "rol", the names
        // and the urn.
        _schema = SellenorRFLSchema.Create(CreateRFL, "rol", "Role", "urn:schemas:group-ag:content-classes:role", "Role", typeof(Role).Namespace);
      }
      // Because Complete is set only at the very end, a second call with false after a finished
      // fill skips all element and tag additions. This avoids duplicates.
      if (!ignoreInitialization && !_schema.Complete) {
        // The parent is requested with false, so the base class schema is fully filled before
        // Role's own elements are added.
        _schema.Parent = SellenorDBEntityObjAccess.GetRFLClassSchema(false);
        ((Dictionary<string, string>)_schema.Tags)["classkey"] = "rol";
        // The assignments store the returned elements in MemberSchema, so property setters and
        // relation code can pass them later. The element type given here matches the field's C#
        // type: string, bool, long.
        MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);
        MemberSchema.ReadOnly = _schema.AddSchemaElement(typeof(bool), "ReadOnly", 0);
        MemberSchema.RoleId = _schema.AddSchemaElement(typeof(long), "RoleId", 0);
        // The related schemas are requested with true, so filling Role's schema only creates the
        // AccessRight, MN_Roles_Groups, Permission and MN_Roles_Users schema objects without
        // filling them. AccessorRole is the member on AccessRight that points back to a role.
        MemberSchema.AccessRights = _schema.AddPureRelationElement("AccessRights", AccessRight.GetRFLClassSchema(true), "AccessorRole", "");
        ((Dictionary<string, string>)MemberSchema.AccessRights.Tags)["gemini::generated"] = "true";
        ((Dictionary<string, string>)MemberSchema.AccessRights.Tags)["gemini::reftype"] = "multi";
        ((Dictionary<string, string>)MemberSchema.AccessRights.Tags)["gemini::reversereftype"] = "single";
        // Many-to-many through MN_Roles_Groups, where MN_Role points at the role and
        // MN_DirectoryGroup at the group. The tags name the opposite side "Roles" and the link
        // table.
        MemberSchema.Groups = _schema.AddPureRelationElement("Groups", MN_Roles_Groups.GetRFLClassSchema(true), "MN_Role", "MN_DirectoryGroup");
        ((Dictionary<string, string>)MemberSchema.Groups.Tags)["oppositereferencename"] = "Roles";
        ((Dictionary<string, string>)MemberSchema.Groups.Tags)["mntablename"] = "MN_Roles_Groups";
        ((Dictionary<string, string>)MemberSchema.Groups.Tags)["classkey"] = "mnrolgrp";
        ((Dictionary<string, string>)MemberSchema.Groups.Tags)["gemini::reftype"] = "multi";
        ((Dictionary<string, string>)MemberSchema.Groups.Tags)["gemini::reversereftype"] = "mn";
        // Unlike AccessRights, this relation is tagged as containment, with Permission.Role as the
        // back-reference.
        MemberSchema.Permissions = _schema.AddPureRelationElement("Permissions", Permission.GetRFLClassSchema(true), "Role", "");
        ((Dictionary<string, string>)MemberSchema.Permissions.Tags)["oppositereferencename"] = "Role";
        ((Dictionary<string, string>)MemberSchema.Permissions.Tags)["poco"] = "custom_impl";
        ((Dictionary<string, string>)MemberSchema.Permissions.Tags)["pojo"] = "custom_impl";
        ((Dictionary<string, string>)MemberSchema.Permissions.Tags)["gemini::containment"] = "true";
        ((Dictionary<string, string>)MemberSchema.Permissions.Tags)["gemini::reftype"] = "multi";
        ((Dictionary<string, string>)MemberSchema.Permissions.Tags)["gemini::reversereftype"] = "single";
        // Built the same way as Groups, with MN_DirectoryUser as the far end of each link.
        MemberSchema.Users = _schema.AddPureRelationElement("Users", MN_Roles_Users.GetRFLClassSchema(true), "MN_Role", "MN_DirectoryUser");
        ((Dictionary<string, string>)MemberSchema.Users.Tags)["oppositereferencename"] = "Roles";
        ((Dictionary<string, string>)MemberSchema.Users.Tags)["mntablename"] = "MN_Roles_Users";
        ((Dictionary<string, string>)MemberSchema.Users.Tags)["classkey"] = "mnrolusr";
        ((Dictionary<string, string>)MemberSchema.Users.Tags)["gemini::reftype"] = "multi";
        ((Dictionary<string, string>)MemberSchema.Users.Tags)["gemini::reversereftype"] = "mn";
        // Marked last, so an exception above leaves Complete false, and the next call with false
        // tries again.
        _schema.Complete = true;
      }
    }
    /// <summary>
    /// SetChanged receives the element, old value and new value before the field is overwritten.
    /// Swapping the two statements would hand it the new value twice.
    /// </summary>
    public string DisplayName             { get { return m_wstrDisplayName; } set { SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value); m_wstrDisplayName = value; } }
    public bool ReadOnly                  { get { return m_blnReadOnly; } set { SetChanged(MemberSchema.ReadOnly, m_blnReadOnly, value); m_blnReadOnly = value; } }
    public long RoleId                    { get { return m_lngRoleId; } set { SetChanged(MemberSchema.RoleId, m_lngRoleId, value); m_lngRoleId = value; } }
    /// <summary>
    /// Nothing is cached in the Role. Each read and write goes to Contexts with the current
    /// DBContext and ObjectID.
    /// </summary>
    public SellenorDBCollection<AccessRight> AccessRights {
      // Selects AccessRight instances whose AccessorRole equals this role's ObjectID.
      get { return Contexts.GetInstances<AccessRight>(DBContext, AccessRight.MemberSchema.AccessorRole, ObjectID); }
      // Assigning passes the collection with Set mode. AccessRightsAdd and AccessRightsRemove
      // differ only in using Add and Remove.
      set { Contexts.MaintainInstances<AccessRight>(DBContext, value, AccessRight.GetRFLClassSchema(true), AccessRight.MemberSchema.AccessorRole, ObjectID, Contexts.MaintenanceMode.Set); }
    }
    /// <summary>add relationmember AccessRight</summary>
    public void AccessRightsAdd(SellenorDBCollection<AccessRight> others) {
      Contexts.MaintainInstances<AccessRight>(DBContext, others, AccessRight.GetRFLClassSchema(true), AccessRight.MemberSchema.AccessorRole, ObjectID, Contexts.MaintenanceMode.Add);
    }
    /// <summary>remove relationmember AccessRight</summary>
    public void AccessRightsRemove(SellenorDBCollection<AccessRight> others) {
      Contexts.MaintainInstances<AccessRight>(DBContext, others, AccessRight.GetRFLClassSchema(true), AccessRight.MemberSchema.AccessorRole, ObjectID, Contexts.MaintenanceMode.Remove);
    }
    /// <summary>
    /// Reads go through the link schema: links whose MN_Role matches ObjectID lead to groups via
    /// MN_DirectoryGroup.
    /// </summary>
    public SellenorDBCollection<DirectoryGroup> Groups {
      get { return Contexts.GetInstancesMN<DirectoryGroup, MN_Roles_Groups>(DBContext, MN_Roles_Groups.GetRFLClassSchema(true), MN_Roles_Groups.MemberSchema.MN_Role, ObjectID, MN_Roles_Groups.MemberSchema.MN_DirectoryGroup); }
      // The setter and GroupsAdd and GroupsRemove all pass the link schema and both link members.
      // They differ only in the mode.
      set { Contexts.MaintainInstancesMN<DirectoryGroup>(DBContext, value, MN_Roles_Groups.GetRFLClassSchema(true), MN_Roles_Groups.MemberSchema.MN_Role, ObjectID, MN_Roles_Groups.MemberSchema.MN_DirectoryGroup, Contexts.MaintenanceMode.Set); }
    }
    /// <summary>add relationmember DirectoryGroup</summary>
    public void GroupsAdd(SellenorDBCollection<DirectoryGroup> others) {
      Contexts.MaintainInstancesMN<DirectoryGroup>(DBContext, others, MN_Roles_Groups.GetRFLClassSchema(true), MN_Roles_Groups.MemberSchema.MN_Role, ObjectID, MN_Roles_Groups.MemberSchema.MN_DirectoryGroup, Contexts.MaintenanceMode.Add);
    }
    /// <summary>remove relationmember DirectoryGroup</summary>
    public void GroupsRemove(SellenorDBCollection<DirectoryGroup> others) {
      // On a many-to-many relation the mode is applied through the link schema MN_Roles_Groups.
      Contexts.MaintainInstancesMN<DirectoryGroup>(DBContext, others, MN_Roles_Groups.GetRFLClassSchema(true), MN_Roles_Groups.MemberSchema.MN_Role, ObjectID, MN_Roles_Groups.MemberSchema.MN_DirectoryGroup, Contexts.MaintenanceMode.Remove);
    }
    /// <summary>
    /// Same pattern as AccessRights, but matched on Permission.Role.
    /// </summary>
    public SellenorDBCollection<Permission> Permissions {
      get { return Contexts.GetInstances<Permission>(DBContext, Permission.MemberSchema.Role, ObjectID); }
      set { Contexts.MaintainInstances<Permission>(DBContext, value, Permission.GetRFLClassSchema(true), Permission.MemberSchema.Role, ObjectID, Contexts.MaintenanceMode.Set); }
    }
    /// <summary>add relationmember Permission</summary>
    public void PermissionsAdd(SellenorDBCollection<Permission> others) {
      Contexts.MaintainInstances<Permission>(DBContext, others, Permission.GetRFLClassSchema(true), Permission.MemberSchema.Role, ObjectID, Contexts.MaintenanceMode.Add);
    }
    /// <summary>remove relationmember Permission</summary>
    public void PermissionsRemove(SellenorDBCollection<Permission> others) {
      Contexts.MaintainInstances<Permission>(DBContext, others, Permission.GetRFLClassSchema(true), Permission.MemberSchema.Role, ObjectID, Contexts.MaintenanceMode.Remove);
    }
    /// <summary>
    /// Same shape as Groups, using MN_Roles_Users and its MN_DirectoryUser member.
    /// </summary>
    public SellenorDBCollection<DirectoryUser> Users {
      get { return Contexts.GetInstancesMN<DirectoryUser, MN_Roles_Users>(DBContext, MN_Roles_Users.GetRFLClassSchema(true), MN_Roles_Users.MemberSchema.MN_Role, ObjectID, MN_Roles_Users.MemberSchema.MN_DirectoryUser); }
      set { Contexts.MaintainInstancesMN<DirectoryUser>(DBContext, value, MN_Roles_Users.GetRFLClassSchema(true), MN_Roles_Users.MemberSchema.MN_Role, ObjectID, MN_Roles_Users.MemberSchema.MN_DirectoryUser, Contexts.MaintenanceMode.Set); }
    }
    /// <summary>add relationmember DirectoryUser</summary>
    public void UsersAdd(SellenorDBCollection<DirectoryUser> others) {
      Contexts.MaintainInstancesMN<DirectoryUser>(DBContext, others, MN_Roles_Users.GetRFLClassSchema(true), MN_Roles_Users.MemberSchema.MN_Role, ObjectID, MN_Roles_Users.MemberSchema.MN_DirectoryUser, Contexts.MaintenanceMode.Add);
    }
    /// <summary>remove relationmember DirectoryUser</summary>
    public void UsersRemove(SellenorDBCollection<DirectoryUser> others) {
      // Removal of users uses the same Remove mode as groups, applied through
      // MN_Roles_Users.
      Contexts.MaintainInstancesMN<DirectoryUser>(DBContext, others, MN_Roles_Users.GetRFLClassSchema(true), MN_Roles_Users.MemberSchema.MN_Role, ObjectID, MN_Roles_Users.MemberSchema.MN_DirectoryUser, Contexts.MaintenanceMode.Remove);
    }
    /// <summary>Creates a new instance of Role.</summary>
    public Role() : base() {
      // An empty string rather than null, so a fresh Role has a non-null DisplayName.
      m_wstrDisplayName = "";
      m_blnReadOnly = false;
      m_lngRoleId = 0;
    }
    /// <summary>Deep copy constructor. Try to use the Clone() operator whenever possible!</summary>
    public Role(Role other) : base(other) {
      // Only the three scalar fields are copied here. Relations are not held in the object but are
      // looked up through ObjectID, so the copy sees whatever the base copy gives it there.
      m_wstrDisplayName = other.m_wstrDisplayName;
      m_blnReadOnly = other.m_blnReadOnly;
      m_lngRoleId = other.m_lngRoleId;
    }
    /// <summary>Reflection: Returns the schema object which defines the structure and the characteristics of this class.</summary>
    public new static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
    /// <summary>Special function used by Contexts.GetSchemas() during initialization to look for all schemas recursively.</summary>
    new public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
      // Runs InitSchema first, so a call with false returns a filled schema, while a call with
      // true may return an unfilled one.
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>Reflection: Returns the schema object which defines the structure and the characteristics of this class.</summary>
    public override SellenorRFLSchema Schema { get { return _schema; } }
    /// <summary>Clone operator.</summary>
    new public Role Clone() { return (Role)CloneRFL(); }
    /// <summary>Clone operator.</summary>
    public override SellenorReflection CloneRFL() { return new Role(this); }
    /// <summary>
    /// This factory is given to SellenorRFLSchema.Create so the schema can create empty Role instances.
    /// </summary>
    private static SellenorReflection CreateRFL() { return new Role(); }
    /// <summary>Compile-safe member schema definition.</summary>
    new public class MemberSchema: SellenorDBEntityObjAccess.MemberSchema {
      /// <summary>
      /// These stay null until InitSchema runs with false. A setter used before that passes null to
      /// SetChanged.
      /// </summary>
      public static SellenorRFLSchemaElement DisplayName { get; internal set; }
      public static SellenorRFLSchemaElement ReadOnly { get; internal set; }
      public static SellenorRFLSchemaElement RoleId { get; internal set; }
      public static SellenorRFLSchemaElement AccessRights { get; internal set; }
      public static SellenorRFLSchemaElement Groups { get; internal set; }
      public static SellenorRFLSchemaElement Permissions { get; internal set; }
      public static SellenorRFLSchemaElement Users { get; internal set; }
    }
  }
}
