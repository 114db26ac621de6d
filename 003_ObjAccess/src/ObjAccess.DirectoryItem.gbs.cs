/*
 * Provides the base for directory entries. It holds seven string fields, and each setter reports
 * the old and new value to SetChanged. One relation reads AccessRight objects whose Accessor
 * member equals this item's ObjectID. A static schema is built in two stages: the object is
 * created on any call, while a call with ignoreInitialization false chains to
 * SellenorDBEntityObjAccess's schema, tags the table and fields, stores each element in
 * MemberSchema and marks the schema Complete. DirectoryGroup's schema uses this one as its parent.
 */
using System;
using System.Diagnostics;
using System.Collections.Concurrent;

using MelvoRa.Gemini;

using MelvoRa.Cymerel;

namespace ObjAccess
{
/// <summary>
/// DirectoryGroup derives from this class, so the fields and AccessRightsByItem below also belong
/// to every group.
/// </summary>
public class DirectoryItem : SellenorDBEntityObjAccess
  {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private string m_wstrDirectoryIdentifier;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private string m_wstrDisplayName;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private string m_wstrExternalTenantIdentifier;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private string m_wstrMainEmailAddress;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private string m_wstrMobilePhone;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private string m_wstrTelephone;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private string m_wstrTitle;
  /// <summary>
  /// Null until the first InitSchema call; the Schema property reads it directly.
  /// </summary>
  private static SellenorRFLSchema _schema;
  private static void InitSchema(bool ignoreInitialization)
    {
    if (_schema == null)
      {
      // Factory and key are set here; nothing else is added until a call with ignoreInitialization
      // false.
      _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "diri", "DirectoryItem", "urn:schemas:group-ag:content-classes:directoryitem", "DirectoryItem", typeof(DirectoryItem).Namespace );
      }
    if (!ignoreInitialization && !_schema.Complete)
      {
      // The parent is completed first so inherited elements exist before these are added.
      _schema.Parent = SellenorDBEntityObjAccess.GetRFLClassSchema(false);
      _schema.Tags["classkey"] = "diri";
      // Only this class sets sqltable; DirectoryGroup's schema sets classkey but no sqltable.
      _schema.Tags["sqltable"] = "baseclass";
      MemberSchema.DirectoryIdentifier = _schema.AddSchemaElement(typeof(string), "DirectoryIdentifier", 0);
      MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);
      MemberSchema.ExternalTenantIdentifier = _schema.AddSchemaElement(typeof(string), "ExternalTenantIdentifier", 0);
      MemberSchema.MainEmailAddress = _schema.AddSchemaElement(typeof(string), "MainEmailAddress", 0);
      MemberSchema.MobilePhone = _schema.AddSchemaElement(typeof(string), "MobilePhone", 0);
      // MobilePhone, Telephone and Title carry sqlfield "Details", as does DirectoryGroup's
      // IsDynamic; the first four strings have no sqlfield tag.
      MemberSchema.MobilePhone.Tags["sqlfield"] = "Details";
      MemberSchema.Telephone = _schema.AddSchemaElement(typeof(string), "Telephone", 0);
      MemberSchema.Telephone.Tags["sqlfield"] = "Details";
      MemberSchema.Title = _schema.AddSchemaElement(typeof(string), "Title", 0);
      MemberSchema.Title.Tags["sqlfield"] = "Details";
      // Links through AccessRight's Accessor member, which is separate from the AccessorGroup
      // member that DirectoryGroup's AccessRights uses.
      MemberSchema.AccessRightsByItem = _schema.AddPureRelationElement("AccessRightsByItem", AccessRight.GetRFLClassSchema(true), "Accessor", String.Empty);
      MemberSchema.AccessRightsByItem.Tags["gemini::generated"] = "true";
      MemberSchema.AccessRightsByItem.Tags["gemini::reftype"] = "multi";
      MemberSchema.AccessRightsByItem.Tags["gemini::reversereftype"] = "single";
      // Set last; once set, later full calls skip this block.
      _schema.Complete = true;
      }
    }
  /// <summary>
  /// Each element stays null until the full InitSchema runs, so a setter called earlier passes null
  /// to SetChanged.
  /// </summary>
  public new class MemberSchema : SellenorDBEntityObjAccess.MemberSchema
    {
    public static SellenorRFLSchemaElement DirectoryIdentifier { get; internal set; }
    public static SellenorRFLSchemaElement DisplayName { get; internal set; }
    public static SellenorRFLSchemaElement ExternalTenantIdentifier { get; internal set; }
    public static SellenorRFLSchemaElement MainEmailAddress { get; internal set; }
    public static SellenorRFLSchemaElement MobilePhone { get; internal set; }
    public static SellenorRFLSchemaElement Telephone { get; internal set; }
    public static SellenorRFLSchemaElement Title { get; internal set; }
    public static SellenorRFLSchemaElement AccessRightsByItem { get; internal set; }
    
    }

  public string DirectoryIdentifier
    {
    get{ return m_wstrDirectoryIdentifier; }
    // Old value first, then assignment; every setter below keeps this order so SetChanged sees the
    // value being replaced.
    set{ SetChanged(MemberSchema.DirectoryIdentifier, m_wstrDirectoryIdentifier, value); m_wstrDirectoryIdentifier = value; }
    }
  public string DisplayName
    {
    get{ return m_wstrDisplayName; }
    set{ SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value); m_wstrDisplayName = value; }
    }
  public string ExternalTenantIdentifier
    {
    get{ return m_wstrExternalTenantIdentifier; }
    set{ SetChanged(MemberSchema.ExternalTenantIdentifier, m_wstrExternalTenantIdentifier, value); m_wstrExternalTenantIdentifier = value; }
    }
  public string MainEmailAddress
    {
    get{ return m_wstrMainEmailAddress; }
    set{ SetChanged(MemberSchema.MainEmailAddress, m_wstrMainEmailAddress, value); m_wstrMainEmailAddress = value; }
    }
  public string MobilePhone
    {
    get{ return m_wstrMobilePhone; }
    set{ SetChanged(MemberSchema.MobilePhone, m_wstrMobilePhone, value); m_wstrMobilePhone = value; }
    }
  public string Telephone
    {
    get{ return m_wstrTelephone; }
    set{ SetChanged(MemberSchema.Telephone, m_wstrTelephone, value); m_wstrTelephone = value; }
    }
  public string Title
    {
    get{ return m_wstrTitle; }
    set{ SetChanged(MemberSchema.Title, m_wstrTitle, value); m_wstrTitle = value; }
    }

  public SellenorDBCollection<AccessRight> AccessRightsByItem
    {
    get
      {
      // Runs on every access: asks Contexts for AccessRight objects whose Accessor equals this
      // ObjectID.
      return Contexts.GetInstances<AccessRight>( this.DBContext, AccessRight.MemberSchema.Accessor, this.ObjectID);
      }
    // Set mode replaces the relation with the given collection; Add and Remove below differ only
    // in the mode.
    set {  Contexts.MaintainInstances(DBContext, value, AccessRight.GetRFLClassSchema(true), AccessRight.MemberSchema.Accessor, this.ObjectID, Contexts.MaintenanceMode.Set);}
    }

  public void AccessRightsByItemAdd(SellenorDBCollection<AccessRight> others) {Contexts.MaintainInstances(DBContext, others, AccessRight.GetRFLClassSchema(true), AccessRight.MemberSchema.Accessor, this.ObjectID, Contexts.MaintenanceMode.Add);}
  public void AccessRightsByItemRemove(SellenorDBCollection<AccessRight> others) {Contexts.MaintainInstances(DBContext, others, AccessRight.GetRFLClassSchema(true), AccessRight.MemberSchema.Accessor, this.ObjectID, Contexts.MaintenanceMode.Remove);}

  /// <summary>
  /// Fields start as "" rather than null, so a new item's getters return empty strings until a
  /// setter stores something else, null included.
  /// </summary>
  public DirectoryItem() {m_wstrDirectoryIdentifier = ""; m_wstrDisplayName = ""; m_wstrExternalTenantIdentifier = ""; m_wstrMainEmailAddress = ""; m_wstrMobilePhone = ""; m_wstrTelephone = ""; m_wstrTitle = ""; }
  /// <summary>
  /// Copies string references; strings are immutable, so a later set on either object cannot change
  /// the other's value.
  /// </summary>
  public DirectoryItem(DirectoryItem other) 
   :base(other){m_wstrDirectoryIdentifier = other.m_wstrDirectoryIdentifier; m_wstrDisplayName = other.m_wstrDisplayName; m_wstrExternalTenantIdentifier = other.m_wstrExternalTenantIdentifier; m_wstrMainEmailAddress = other.m_wstrMainEmailAddress; m_wstrMobilePhone = other.m_wstrMobilePhone; m_wstrTelephone = other.m_wstrTelephone; m_wstrTitle = other.m_wstrTitle; }

  public new static SellenorRFLSchema ClassSchema 
    {
    [DebuggerStepThrough]
    get 
      {
      // Passes false, so reading ClassSchema completes this schema and its parent chain.
      return GetRFLClassSchema(false); 
      }
    }
  /// <summary>
  /// Public entry to InitSchema; true returns the bare object without parent or elements.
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
      // Returns the field without calling InitSchema, so it is null until a GetRFLClassSchema or
      // ClassSchema call has run.
      return _schema; 
      }
    }

  public new DirectoryItem Clone() 
    { 
    // The cast holds because CloneRFL here builds a DirectoryItem; DirectoryGroup overrides
    // CloneRFL with a derived type, which still satisfies the cast.
    return (DirectoryItem)CloneRFL(); 
    }

  public override SellenorReflection CloneRFL() 
    { 
    return new DirectoryItem(this); 
    }

  /// <summary>
  /// Handed to SellenorRFLSchema.Create as the factory for blank DirectoryItem objects.
  /// </summary>
  private static SellenorReflection CreateRFL() 
    { 
    return new DirectoryItem(); 
    }

  }
}
