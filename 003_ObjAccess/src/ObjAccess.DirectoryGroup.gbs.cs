/*
 * Models a directory group on top of DirectoryItem. It holds one boolean field, tracked through
 * SetChanged, and four relation collections that are read and written through Contexts using the
 * group's ObjectID. A static schema is built lazily in two stages. A call with
 * ignoreInitialization true only hands out the bare schema object. A call with false first
 * completes DirectoryItem's schema as the parent, then registers this class's field and relations
 * once. CreateRFL is the factory given to the schema, and CloneRFL copies through the copy
 * constructor.
 */
using System;
using System.Diagnostics;
using System.Collections.Concurrent;

using MelvoRa.Gemini;

using MelvoRa.Cymerel;

namespace ObjAccess
{
/// <summary>
/// Inherits DirectoryItem's string fields and its AccessRightsByItem relation, so a group carries
/// both that relation and its own AccessRights.
/// </summary>
public class DirectoryGroup : DirectoryItem
  {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private bool m_blnIsDynamic;
  /// <summary>
  /// Shared by every DirectoryGroup instance; it is null until the first InitSchema call.
  /// </summary>
  private static SellenorRFLSchema _schema;
  /// <summary>
  /// With ignoreInitialization true only the first step runs, yielding a schema object with no
  /// parent or elements; once Complete is set, later false calls skip the element setup.
  /// </summary>
  private static void InitSchema(bool ignoreInitialization)
    {
    if (_schema == null)
      {
      // Create receives CreateRFL as the factory along with the class key and names; the object is
      // stored even when the caller only wants the bare schema.
      _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "dirg", "DirectoryGroup", "urn:schemas:group-ag:content-classes:directorygroup", "DirectoryGroup", typeof(DirectoryGroup).Namespace );
      }
    if (!ignoreInitialization && !_schema.Complete)
      {
      // Calling the base with false first ensures DirectoryItem's elements exist before this class
      // adds its own.
      _schema.Parent = DirectoryItem.GetRFLClassSchema(false);
      _schema.Tags["classkey"] = "dirg";
      // Stored in MemberSchema so the IsDynamic setter can pass it to SetChanged; until this line
      // runs, that property is null.
      MemberSchema.IsDynamic = _schema.AddSchemaElement(typeof(bool), "IsDynamic", 0);
      MemberSchema.IsDynamic.Tags["sqlfield"] = "Details";
      // AccessRight's schema is fetched with true, so only its bare object is needed here; the
      // relation links through AccessRight's AccessorGroup member, with an empty second name.
      MemberSchema.AccessRights = _schema.AddPureRelationElement("AccessRights", AccessRight.GetRFLClassSchema(true), "AccessorGroup", String.Empty);
      MemberSchema.AccessRights.Tags["gemini::generated"] = "true";
      MemberSchema.AccessRights.Tags["gemini::reftype"] = "multi";
      MemberSchema.AccessRights.Tags["gemini::reversereftype"] = "single";
      // DelegationsBy and DelegationsTo both name MN_DirectoryGroup and MN_DelegationUser but use
      // different link schemas; their reversereftype is "mn", where AccessRights has "single".
      MemberSchema.DelegationsBy = _schema.AddPureRelationElement("DelegationsBy", MN_DelegatedTo_Groups.GetRFLClassSchema(true), "MN_DirectoryGroup", "MN_DelegationUser");
      MemberSchema.DelegationsBy.Tags["gemini::generated"] = "true";
      MemberSchema.DelegationsBy.Tags["gemini::reftype"] = "multi";
      MemberSchema.DelegationsBy.Tags["gemini::reversereftype"] = "mn";
      MemberSchema.DelegationsTo = _schema.AddPureRelationElement("DelegationsTo", MN_DelegatedBy_Groups.GetRFLClassSchema(true), "MN_DirectoryGroup", "MN_DelegationUser");
      MemberSchema.DelegationsTo.Tags["gemini::generated"] = "true";
      MemberSchema.DelegationsTo.Tags["gemini::reftype"] = "multi";
      MemberSchema.DelegationsTo.Tags["gemini::reversereftype"] = "mn";
      MemberSchema.Roles = _schema.AddPureRelationElement("Roles", MN_Roles_Groups.GetRFLClassSchema(true), "MN_DirectoryGroup", "MN_Role");
      MemberSchema.Roles.Tags["gemini::generated"] = "true";
      MemberSchema.Roles.Tags["gemini::reftype"] = "multi";
      MemberSchema.Roles.Tags["gemini::reversereftype"] = "mn";
      // Set only after every element is added, so later full calls skip the whole block.
      _schema.Complete = true;
      }
    }
  /// <summary>
  /// Hides the base MemberSchema while deriving from it, so DirectoryGroup.MemberSchema also
  /// reaches inherited elements such as DisplayName.
  /// </summary>
  public new class MemberSchema : DirectoryItem.MemberSchema
    {
    public static SellenorRFLSchemaElement IsDynamic { get; internal set; }
    public static SellenorRFLSchemaElement AccessRights { get; internal set; }
    public static SellenorRFLSchemaElement DelegationsBy { get; internal set; }
    public static SellenorRFLSchemaElement DelegationsTo { get; internal set; }
    public static SellenorRFLSchemaElement Roles { get; internal set; }
    
    }

  public bool IsDynamic
    {
    get{ return m_blnIsDynamic; }
    // SetChanged receives the old value before the field is overwritten; swapping the two
    // statements would report the new value as both old and new.
    set{ SetChanged(MemberSchema.IsDynamic, m_blnIsDynamic, value); m_blnIsDynamic = value; }
    }

  public SellenorDBCollection<AccessRight> AccessRights
    {
    get
      {
      // Runs on every access: asks Contexts for AccessRight objects whose AccessorGroup member
      // equals this group's ObjectID.
      return Contexts.GetInstances<AccessRight>( this.DBContext, AccessRight.MemberSchema.AccessorGroup, this.ObjectID);
      }
    // Set mode passes the whole collection; the Add and Remove methods below use the same
    // arguments with their own mode.
    set {  Contexts.MaintainInstances(DBContext, value, AccessRight.GetRFLClassSchema(true), AccessRight.MemberSchema.AccessorGroup, this.ObjectID, Contexts.MaintenanceMode.Set);}
    }

  public void AccessRightsAdd(SellenorDBCollection<AccessRight> others) {Contexts.MaintainInstances(DBContext, others, AccessRight.GetRFLClassSchema(true), AccessRight.MemberSchema.AccessorGroup, this.ObjectID, Contexts.MaintenanceMode.Add);}
  public void AccessRightsRemove(SellenorDBCollection<AccessRight> others) {Contexts.MaintainInstances(DBContext, others, AccessRight.GetRFLClassSchema(true), AccessRight.MemberSchema.AccessorGroup, this.ObjectID, Contexts.MaintenanceMode.Remove);}


  public SellenorDBCollection<DelegationUser> DelegationsBy
    {
    get
      {
      // Goes through the MN_DelegatedTo_Groups link schema, matching MN_DirectoryGroup to this
      // ObjectID and returning DelegationUser objects from the MN_DelegationUser side.
      return Contexts.GetInstancesMN<DelegationUser, MN_DelegatedTo_Groups>(DBContext, MN_DelegatedTo_Groups.GetRFLClassSchema(true), MN_DelegatedTo_Groups.MemberSchema.MN_DirectoryGroup, this.ObjectID, MN_DelegatedTo_Groups.MemberSchema.MN_DelegationUser);
      }
    set {  Contexts.MaintainInstancesMN(DBContext, value, MN_DelegatedTo_Groups.GetRFLClassSchema(true), MN_DelegatedTo_Groups.MemberSchema.MN_DirectoryGroup, this.ObjectID, MN_DelegatedTo_Groups.MemberSchema.MN_DelegationUser, Contexts.MaintenanceMode.Set);}
    }

  public void DelegationsByAdd(SellenorDBCollection<DelegationUser> others) {Contexts.MaintainInstancesMN(DBContext, others, MN_DelegatedTo_Groups.GetRFLClassSchema(true), MN_DelegatedTo_Groups.MemberSchema.MN_DirectoryGroup, this.ObjectID, MN_DelegatedTo_Groups.MemberSchema.MN_DelegationUser, Contexts.MaintenanceMode.Add);}
  public void DelegationsByRemove(SellenorDBCollection<DelegationUser> others) {Contexts.MaintainInstancesMN(DBContext, others, MN_DelegatedTo_Groups.GetRFLClassSchema(true), MN_DelegatedTo_Groups.MemberSchema.MN_DirectoryGroup, this.ObjectID, MN_DelegatedTo_Groups.MemberSchema.MN_DelegationUser, Contexts.MaintenanceMode.Remove);}


  public SellenorDBCollection<DelegationUser> DelegationsTo
    {
    get
      {
      // Same shape as DelegationsBy, but through MN_DelegatedBy_Groups.
      return Contexts.GetInstancesMN<DelegationUser, MN_DelegatedBy_Groups>(DBContext, MN_DelegatedBy_Groups.GetRFLClassSchema(true), MN_DelegatedBy_Groups.MemberSchema.MN_DirectoryGroup, this.ObjectID, MN_DelegatedBy_Groups.MemberSchema.MN_DelegationUser);
      }
    set {  Contexts.MaintainInstancesMN(DBContext, value, MN_DelegatedBy_Groups.GetRFLClassSchema(true), MN_DelegatedBy_Groups.MemberSchema.MN_DirectoryGroup, this.ObjectID, MN_DelegatedBy_Groups.MemberSchema.MN_DelegationUser, Contexts.MaintenanceMode.Set);}
    }

  public void DelegationsToAdd(SellenorDBCollection<DelegationUser> others) {Contexts.MaintainInstancesMN(DBContext, others, MN_DelegatedBy_Groups.GetRFLClassSchema(true), MN_DelegatedBy_Groups.MemberSchema.MN_DirectoryGroup, this.ObjectID, MN_DelegatedBy_Groups.MemberSchema.MN_DelegationUser, Contexts.MaintenanceMode.Add);}
  public void DelegationsToRemove(SellenorDBCollection<DelegationUser> others) {Contexts.MaintainInstancesMN(DBContext, others, MN_DelegatedBy_Groups.GetRFLClassSchema(true), MN_DelegatedBy_Groups.MemberSchema.MN_DirectoryGroup, this.ObjectID, MN_DelegatedBy_Groups.MemberSchema.MN_DelegationUser, Contexts.MaintenanceMode.Remove);}


  public SellenorDBCollection<Role> Roles
    {
    get
      {
      // Goes through MN_Roles_Groups, matching MN_DirectoryGroup and returning Role objects from
      // the MN_Role side.
      return Contexts.GetInstancesMN<Role, MN_Roles_Groups>(DBContext, MN_Roles_Groups.GetRFLClassSchema(true), MN_Roles_Groups.MemberSchema.MN_DirectoryGroup, this.ObjectID, MN_Roles_Groups.MemberSchema.MN_Role);
      }
      set {  Contexts.MaintainInstancesMN(DBContext, value, MN_Roles_Groups.GetRFLClassSchema(true), MN_Roles_Groups.MemberSchema.MN_DirectoryGroup, this.ObjectID, MN_Roles_Groups.MemberSchema.MN_Role, Contexts.MaintenanceMode.Set);}
    }

  public void RolesAdd(SellenorDBCollection<Role> others) {Contexts.MaintainInstancesMN(DBContext, others, MN_Roles_Groups.GetRFLClassSchema(true), MN_Roles_Groups.MemberSchema.MN_DirectoryGroup, this.ObjectID, MN_Roles_Groups.MemberSchema.MN_Role, Contexts.MaintenanceMode.Add);}
  public void RolesRemove(SellenorDBCollection<Role> others) {Contexts.MaintainInstancesMN(DBContext, others, MN_Roles_Groups.GetRFLClassSchema(true), MN_Roles_Groups.MemberSchema.MN_DirectoryGroup, this.ObjectID, MN_Roles_Groups.MemberSchema.MN_Role, Contexts.MaintenanceMode.Remove);}

  /// <summary>
  /// default(bool) is false, so a new group starts with IsDynamic false; the base constructor sets
  /// the inherited strings.
  /// </summary>
  public DirectoryGroup() {m_blnIsDynamic = default(bool); }
  /// <summary>
  /// base(other) copies inherited state first, then the one field declared here; relation
  /// collections have no stored field and are fetched on access.
  /// </summary>
  public DirectoryGroup(DirectoryGroup other) 
   :base(other){m_blnIsDynamic = other.m_blnIsDynamic; }

  public new static SellenorRFLSchema ClassSchema 
    {
    [DebuggerStepThrough]
    get 
      {
      // Passes false, so reading ClassSchema always completes both this schema and
      // DirectoryItem's.
      return GetRFLClassSchema(false); 
      }
    }
  /// <summary>
  /// Public entry to InitSchema; true serves callers that only need the reference, as relation
  /// setup here does with AccessRight and the link schemas.
  /// </summary>
  [DebuggerStepThrough]
  public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    { 
    InitSchema(ignoreInitialization);
    return _schema; 
    }

  public override SellenorRFLSchema Schema
    {
    [DebuggerStepThrough]
    get 
      {
      // Returns the field without calling InitSchema, so it is null until some GetRFLClassSchema
      // or ClassSchema call has run.
      return _schema; 
      }
    }

  public new DirectoryGroup Clone() 
    { 
    // The cast holds because CloneRFL here builds a DirectoryGroup; a subclass override returning
    // an unrelated type would make it throw InvalidCastException.
    return (DirectoryGroup)CloneRFL(); 
    }

  public override SellenorReflection CloneRFL() 
    { 
    return new DirectoryGroup(this); 
    }

  /// <summary>
  /// Handed to SellenorRFLSchema.Create as the factory for blank DirectoryGroup objects.
  /// </summary>
  private static SellenorReflection CreateRFL() 
    { 
    return new DirectoryGroup(); 
    }

  }
}
