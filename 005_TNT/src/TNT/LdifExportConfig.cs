/*
 * Holds one tenant-scoped settings record of thirteen scalar values and five relations to other
 * entities, described to the MelvoRa.Gemini layer through a schema that is built once and shared.
 * InitSchema fills the static MemberSchema elements, and every scalar setter passes one of those
 * elements, the old value and the new value to SetChanged before it stores the new value. So the
 * schema must be completed, through ClassSchema or GetRFLClassSchema(false), before any setter
 * runs. Relation properties keep no field of their own: each access goes through Contexts with
 * DBContext and this object's ObjectID. Clone and CloneRFL build copies through the copy
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TNT
{
/// <summary>A class representing the 'LdifExportConfig' type.
/// </summary>
public class LdifExportConfig : SellenorDBEntityTenant {
//
// Private fields
//

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool m_blnDisableLdifExport;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool m_blnDisableLocalConfiguration;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool m_blnExportContacts;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool m_blnExportDynamicGroups;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool m_blnExportGroups;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool m_blnExportUserThumbnails;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool m_blnExportUsers;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool m_blnExportUsersMailEnabledOnly;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool m_blnRetrieve365UserDataInBlocks;

    /// <summary>
    /// Stored as long to match the Int64 schema element registered for it in InitSchema; both
    /// constructors give it a start value, 0 for a new instance.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_lngRetryCountEmptyDynamicGroups;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_lngRetryWaitSecondsDynamicGroup;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool m_blnSyncMailboxProperties;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool m_blnSyncUserProperties;
//
// RFL Machinery //

    private static SellenorRFLSchema _schema;

    /// <summary>
    /// Builds the schema in two phases. The object is created on the first call of any kind.
    /// Elements are added only when the caller passes false and the schema is not yet Complete.
    /// With true the caller gets the bare schema object, whose MemberSchema properties may still be
    /// null. This class asks for its related classes' schemas with true, so referencing them does
    /// not force them to build.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization) {
        // CreateRFL is handed over as the factory, so the schema can make new blank
        // LdifExportConfig instances through the parameterless constructor.
        if (_schema == null) {
            _schema = SellenorRFLSchema.Create(CreateRFL, "ldifexcfg", "LdifExportConfig", "urn:schemas:group-ag:content-classes:ldifexportconfig", "LdifExportConfig", typeof(LdifExportConfig).Namespace);
        }
        // Complete is set only after the last element is added, so a later call with false returns
        // at once. Until then every MemberSchema property is null, and a setter called before this
        // point would pass null to SetChanged.
        if ((!ignoreInitialization && !_schema.Complete)) {
            // The parent is requested with false, so the base tenant schema is fully built before
            // this class adds its own elements on top of it.
            _schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "ldifexcfg";
            MemberSchema.DisableLdifExport = _schema.AddSchemaElement(typeof(System.Boolean), "DisableLdifExport", 0);
            // Every scalar element added here gets the same sqlfield tag, "ExtendedData", rather
            // than a column of its own; a new scalar setting added below should follow the same
            // two-line pattern.
            MemberSchema.DisableLdifExport.Tags["sqlfield"] = "ExtendedData";
            MemberSchema.DisableLocalConfiguration = _schema.AddSchemaElement(typeof(System.Boolean), "DisableLocalConfiguration", 0);
            MemberSchema.DisableLocalConfiguration.Tags["sqlfield"] = "ExtendedData";
            MemberSchema.ExportContacts = _schema.AddSchemaElement(typeof(System.Boolean), "ExportContacts", 0);
            MemberSchema.ExportContacts.Tags["sqlfield"] = "ExtendedData";
            MemberSchema.ExportDynamicGroups = _schema.AddSchemaElement(typeof(System.Boolean), "ExportDynamicGroups", 0);
            MemberSchema.ExportDynamicGroups.Tags["sqlfield"] = "ExtendedData";
            MemberSchema.ExportGroups = _schema.AddSchemaElement(typeof(System.Boolean), "ExportGroups", 0);
            MemberSchema.ExportGroups.Tags["sqlfield"] = "ExtendedData";
            MemberSchema.ExportUserThumbnails = _schema.AddSchemaElement(typeof(System.Boolean), "ExportUserThumbnails", 0);
            MemberSchema.ExportUserThumbnails.Tags["sqlfield"] = "ExtendedData";
            MemberSchema.ExportUsers = _schema.AddSchemaElement(typeof(System.Boolean), "ExportUsers", 0);
            MemberSchema.ExportUsers.Tags["sqlfield"] = "ExtendedData";
            MemberSchema.ExportUsersMailEnabledOnly = _schema.AddSchemaElement(typeof(System.Boolean), "ExportUsersMailEnabledOnly", 0);
            MemberSchema.ExportUsersMailEnabledOnly.Tags["sqlfield"] = "ExtendedData";
            MemberSchema.Retrieve365UserDataInBlocks = _schema.AddSchemaElement(typeof(System.Boolean), "Retrieve365UserDataInBlocks", 0);
            MemberSchema.Retrieve365UserDataInBlocks.Tags["sqlfield"] = "ExtendedData";
            MemberSchema.RetryCountEmptyDynamicGroups = _schema.AddSchemaElement(typeof(System.Int64), "RetryCountEmptyDynamicGroups", 0);
            MemberSchema.RetryCountEmptyDynamicGroups.Tags["sqlfield"] = "ExtendedData";
            MemberSchema.RetryWaitSecondsDynamicGroup = _schema.AddSchemaElement(typeof(System.Int64), "RetryWaitSecondsDynamicGroup", 0);
            MemberSchema.RetryWaitSecondsDynamicGroup.Tags["sqlfield"] = "ExtendedData";
            MemberSchema.SyncMailboxProperties = _schema.AddSchemaElement(typeof(System.Boolean), "SyncMailboxProperties", 0);
            MemberSchema.SyncMailboxProperties.Tags["sqlfield"] = "ExtendedData";
            MemberSchema.SyncUserProperties = _schema.AddSchemaElement(typeof(System.Boolean), "SyncUserProperties", 0);
            MemberSchema.SyncUserProperties.Tags["sqlfield"] = "ExtendedData";
            // LdifCustomProperty is the target of three relations. ContactCustomProperties,
            // MailboxCustomProperties and UserCustomProperties are told apart only by the element
            // on the far side, ContactConfig, MailboxConfig or UserConfig. Each one is tagged as a
            // multi-valued containment whose reverse side is single.
            MemberSchema.ContactCustomProperties = _schema.AddPureRelationElement("ContactCustomProperties", LdifCustomProperty.GetRFLClassSchema(true), "ContactConfig", String.Empty);
            MemberSchema.ContactCustomProperties.Tags["gemini::containment"] = "true";
            MemberSchema.ContactCustomProperties.Tags["gemini::reftype"] = "multi";
            MemberSchema.ContactCustomProperties.Tags["gemini::reversereftype"] = "single";
            // Unlike the collection relations, this link is tagged single in both directions,
            // carries "generated" instead of "containment", and is matched by the LdifExportConfig
            // element of DirectoryConnectionAzure.
            MemberSchema.DirectoryConnectionAzure = _schema.AddPureRelationElement("DirectoryConnectionAzure", TNT.DirectoryConnectionAzure.GetRFLClassSchema(true), "LdifExportConfig", String.Empty);
            MemberSchema.DirectoryConnectionAzure.Tags["gemini::generated"] = "true";
            MemberSchema.DirectoryConnectionAzure.Tags["gemini::reftype"] = "single";
            MemberSchema.DirectoryConnectionAzure.Tags["gemini::reversereftype"] = "single";
            MemberSchema.MailboxCustomProperties = _schema.AddPureRelationElement("MailboxCustomProperties", LdifCustomProperty.GetRFLClassSchema(true), "MailboxConfig", String.Empty);
            MemberSchema.MailboxCustomProperties.Tags["gemini::containment"] = "true";
            MemberSchema.MailboxCustomProperties.Tags["gemini::reftype"] = "multi";
            MemberSchema.MailboxCustomProperties.Tags["gemini::reversereftype"] = "single";
            MemberSchema.RegexReplaceActions = _schema.AddPureRelationElement("RegexReplaceActions", LdifRegexReplaceAction.GetRFLClassSchema(true), "RegExReplaceConfig", String.Empty);
            MemberSchema.RegexReplaceActions.Tags["gemini::containment"] = "true";
            MemberSchema.RegexReplaceActions.Tags["gemini::reftype"] = "multi";
            MemberSchema.RegexReplaceActions.Tags["gemini::reversereftype"] = "single";
            MemberSchema.UserCustomProperties = _schema.AddPureRelationElement("UserCustomProperties", LdifCustomProperty.GetRFLClassSchema(true), "UserConfig", String.Empty);
            MemberSchema.UserCustomProperties.Tags["gemini::containment"] = "true";
            MemberSchema.UserCustomProperties.Tags["gemini::reftype"] = "multi";
            MemberSchema.UserCustomProperties.Tags["gemini::reversereftype"] = "single";
            // Marking the schema complete last keeps a half-built schema from being treated as
            // finished by the early-return check above.
            _schema.Complete = true;
        }
    }

    /// <summary>
    /// Hides the base MemberSchema with "new", so code that names LdifExportConfig.MemberSchema
    /// sees both these elements and the inherited ones. Only InitSchema assigns these properties,
    /// through their internal setters.
    /// </summary>
    public new class MemberSchema : SellenorDBEntityTenant.MemberSchema {
        public static SellenorRFLSchemaElement DisableLdifExport { get; internal set; }

        public static SellenorRFLSchemaElement DisableLocalConfiguration { get; internal set; }

        public static SellenorRFLSchemaElement ExportContacts { get; internal set; }

        public static SellenorRFLSchemaElement ExportDynamicGroups { get; internal set; }

        public static SellenorRFLSchemaElement ExportGroups { get; internal set; }

        public static SellenorRFLSchemaElement ExportUserThumbnails { get; internal set; }

        public static SellenorRFLSchemaElement ExportUsers { get; internal set; }

        public static SellenorRFLSchemaElement ExportUsersMailEnabledOnly { get; internal set; }

        public static SellenorRFLSchemaElement Retrieve365UserDataInBlocks { get; internal set; }

        public static SellenorRFLSchemaElement RetryCountEmptyDynamicGroups { get; internal set; }

        public static SellenorRFLSchemaElement RetryWaitSecondsDynamicGroup { get; internal set; }

        public static SellenorRFLSchemaElement SyncMailboxProperties { get; internal set; }

        public static SellenorRFLSchemaElement SyncUserProperties { get; internal set; }

        public static SellenorRFLSchemaElement ContactCustomProperties { get; internal set; }

        public static SellenorRFLSchemaElement DirectoryConnectionAzure { get; internal set; }

        public static SellenorRFLSchemaElement MailboxCustomProperties { get; internal set; }

        public static SellenorRFLSchemaElement RegexReplaceActions { get; internal set; }

        public static SellenorRFLSchemaElement UserCustomProperties { get; internal set; }
    }
    /// <summary>
    /// Every scalar setter follows the same order: SetChanged receives the element, the current
    /// field value and the new value, and only then is the field overwritten. For example, if the
    /// field holds false and the property is set to true, SetChanged sees (DisableLdifExport,
    /// false, true). If the two lines were swapped, it would see true for both and the old value
    /// would be lost.
    /// </summary>
    public bool DisableLdifExport 
    {
        get { return m_blnDisableLdifExport; } 
        set {
            SetChanged(MemberSchema.DisableLdifExport, m_blnDisableLdifExport, value);
            m_blnDisableLdifExport = value;
        }
    }
    
    public bool DisableLocalConfiguration 
    {
        get { return m_blnDisableLocalConfiguration; } 
        set {
            SetChanged(MemberSchema.DisableLocalConfiguration, m_blnDisableLocalConfiguration, value);
            m_blnDisableLocalConfiguration = value;
        }
    }
    
    public bool ExportContacts 
    {
        get { return m_blnExportContacts; } 
        set {
            SetChanged(MemberSchema.ExportContacts, m_blnExportContacts, value);
            m_blnExportContacts = value;
        }
    }
    
    public bool ExportDynamicGroups 
    {
        get { return m_blnExportDynamicGroups; } 
        set {
            SetChanged(MemberSchema.ExportDynamicGroups, m_blnExportDynamicGroups, value);
            m_blnExportDynamicGroups = value;
        }
    }
    
    public bool ExportGroups 
    {
        get { return m_blnExportGroups; } 
        set {
            SetChanged(MemberSchema.ExportGroups, m_blnExportGroups, value);
            m_blnExportGroups = value;
        }
    }
    
    public bool ExportUserThumbnails 
    {
        get { return m_blnExportUserThumbnails; } 
        set {
            SetChanged(MemberSchema.ExportUserThumbnails, m_blnExportUserThumbnails, value);
            m_blnExportUserThumbnails = value;
        }
    }
    
    public bool ExportUsers 
    {
        get { return m_blnExportUsers; } 
        set {
            SetChanged(MemberSchema.ExportUsers, m_blnExportUsers, value);
            m_blnExportUsers = value;
        }
    }
    
    public bool ExportUsersMailEnabledOnly 
    {
        get { return m_blnExportUsersMailEnabledOnly; } 
        set {
            SetChanged(MemberSchema.ExportUsersMailEnabledOnly, m_blnExportUsersMailEnabledOnly, value);
            m_blnExportUsersMailEnabledOnly = value;
        }
    }
    
    public bool Retrieve365UserDataInBlocks 
    {
        get { return m_blnRetrieve365UserDataInBlocks; } 
        set {
            SetChanged(MemberSchema.Retrieve365UserDataInBlocks, m_blnRetrieve365UserDataInBlocks, value);
            m_blnRetrieve365UserDataInBlocks = value;
        }
    }
    
    /// <summary>
    /// The only setters besides the one below that take a long. SetChanged gets the same element,
    /// old, new ordering as the bool properties, for example (RetryCountEmptyDynamicGroups, 0, 3)
    /// when a new instance is set to 3.
    /// </summary>
    public long RetryCountEmptyDynamicGroups 
    {
        get { return m_lngRetryCountEmptyDynamicGroups; } 
        set {
            SetChanged(MemberSchema.RetryCountEmptyDynamicGroups, m_lngRetryCountEmptyDynamicGroups, value);
            m_lngRetryCountEmptyDynamicGroups = value;
        }
    }
    
    public long RetryWaitSecondsDynamicGroup 
    {
        get { return m_lngRetryWaitSecondsDynamicGroup; } 
        set {
            SetChanged(MemberSchema.RetryWaitSecondsDynamicGroup, m_lngRetryWaitSecondsDynamicGroup, value);
            m_lngRetryWaitSecondsDynamicGroup = value;
        }
    }
    
    public bool SyncMailboxProperties 
    {
        get { return m_blnSyncMailboxProperties; } 
        set {
            SetChanged(MemberSchema.SyncMailboxProperties, m_blnSyncMailboxProperties, value);
            m_blnSyncMailboxProperties = value;
        }
    }
    
    public bool SyncUserProperties 
    {
        get { return m_blnSyncUserProperties; } 
        set {
            SetChanged(MemberSchema.SyncUserProperties, m_blnSyncUserProperties, value);
            m_blnSyncUserProperties = value;
        }
    }
    
    /// <summary>
    /// The getter does not cache. Each read asks Contexts for the LdifCustomProperty instances
    /// whose ContactConfig element matches this ObjectID. The setter calls MaintainInstances in Set
    /// mode with the given collection, while the Add and Remove methods below call the same routine
    /// in the other two modes.
    /// </summary>
    public MelvoRa.Gemini.SellenorDBCollection<LdifCustomProperty> ContactCustomProperties
    {
        get { return MelvoRa.Gemini.Contexts.GetInstances<LdifCustomProperty>(DBContext, LdifCustomProperty.MemberSchema.ContactConfig, ObjectID); }
        set 
        { 
            MelvoRa.Gemini.Contexts.MaintainInstances<LdifCustomProperty>(DBContext, value, LdifCustomProperty.GetRFLClassSchema(true), LdifCustomProperty.MemberSchema.ContactConfig, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
        }
    }
    
    /// <summary>
    /// Same call as the setter but in Add mode, so the given instances are handled together with
    /// the ones already linked through ContactConfig rather than in Set mode.
    /// </summary>
    public void ContactCustomPropertiesAdd(MelvoRa.Gemini.SellenorDBCollection<LdifCustomProperty> others)
    {
        MelvoRa.Gemini.Contexts.MaintainInstances<LdifCustomProperty>(DBContext, others, LdifCustomProperty.GetRFLClassSchema(true), LdifCustomProperty.MemberSchema.ContactConfig, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
    }
    
    /// <summary>
    /// Remove mode of the same routine; it works on the ContactConfig link of this ObjectID, so
    /// mailbox and user properties are left alone.
    /// </summary>
    public void ContactCustomPropertiesRemove(MelvoRa.Gemini.SellenorDBCollection<LdifCustomProperty> others)
    {
        MelvoRa.Gemini.Contexts.MaintainInstances<LdifCustomProperty>(DBContext, others, LdifCustomProperty.GetRFLClassSchema(true), LdifCustomProperty.MemberSchema.ContactConfig, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
    }
    
    /// <summary>
    /// The link is kept only on the DirectoryConnectionAzure side. The getter looks up the instance
    /// whose LdifExportConfig element points at this ObjectID, and the setter writes that element
    /// on the other objects. For example, with A currently linked and B assigned,
    /// A.LdifExportConfig becomes null and B.LdifExportConfig becomes this. Assigning null only
    /// clears A.
    /// </summary>
    public DirectoryConnectionAzure DirectoryConnectionAzure
    {
        get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<DirectoryConnectionAzure>(DBContext, TNT.DirectoryConnectionAzure.MemberSchema.LdifExportConfig, ObjectID); }
        set
        { 
            // The previous instance is cleared only when it exists and differs from the new value,
            // so assigning the instance that is already linked does not unlink it.
            DirectoryConnectionAzure prev = DirectoryConnectionAzure; if (prev != value && prev != null) { prev.LdifExportConfig = null; };
            if (value != null) value.LdifExportConfig = this; 
        }
    }
    
    /// <summary>
    /// Works like ContactCustomProperties but on the MailboxConfig element of LdifCustomProperty,
    /// so mailbox properties form a separate set of the same type.
    /// </summary>
    public MelvoRa.Gemini.SellenorDBCollection<LdifCustomProperty> MailboxCustomProperties
    {
        get { return MelvoRa.Gemini.Contexts.GetInstances<LdifCustomProperty>(DBContext, LdifCustomProperty.MemberSchema.MailboxConfig, ObjectID); }
        set 
        { 
            MelvoRa.Gemini.Contexts.MaintainInstances<LdifCustomProperty>(DBContext, value, LdifCustomProperty.GetRFLClassSchema(true), LdifCustomProperty.MemberSchema.MailboxConfig, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
        }
    }
    
    /// <summary>
    /// Add mode on the MailboxConfig link of this ObjectID.
    /// </summary>
    public void MailboxCustomPropertiesAdd(MelvoRa.Gemini.SellenorDBCollection<LdifCustomProperty> others)
    {
        MelvoRa.Gemini.Contexts.MaintainInstances<LdifCustomProperty>(DBContext, others, LdifCustomProperty.GetRFLClassSchema(true), LdifCustomProperty.MemberSchema.MailboxConfig, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
    }
    
    /// <summary>
    /// Remove mode on the MailboxConfig link of this ObjectID.
    /// </summary>
    public void MailboxCustomPropertiesRemove(MelvoRa.Gemini.SellenorDBCollection<LdifCustomProperty> others)
    {
        MelvoRa.Gemini.Contexts.MaintainInstances<LdifCustomProperty>(DBContext, others, LdifCustomProperty.GetRFLClassSchema(true), LdifCustomProperty.MemberSchema.MailboxConfig, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
    }
    
    /// <summary>
    /// Regex replace actions are a separate target class, linked back through its
    /// RegExReplaceConfig element; reads and writes go through the same Contexts routines as the
    /// custom property collections.
    /// </summary>
    public MelvoRa.Gemini.SellenorDBCollection<LdifRegexReplaceAction> RegexReplaceActions
    {
        get { return MelvoRa.Gemini.Contexts.GetInstances<LdifRegexReplaceAction>(DBContext, LdifRegexReplaceAction.MemberSchema.RegExReplaceConfig, ObjectID); }
        set 
        { 
            MelvoRa.Gemini.Contexts.MaintainInstances<LdifRegexReplaceAction>(DBContext, value, LdifRegexReplaceAction.GetRFLClassSchema(true), LdifRegexReplaceAction.MemberSchema.RegExReplaceConfig, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
        }
    }
    
    /// <summary>
    /// Add mode on the RegExReplaceConfig link of this ObjectID.
    /// </summary>
    public void RegexReplaceActionsAdd(MelvoRa.Gemini.SellenorDBCollection<LdifRegexReplaceAction> others)
    {
        MelvoRa.Gemini.Contexts.MaintainInstances<LdifRegexReplaceAction>(DBContext, others, LdifRegexReplaceAction.GetRFLClassSchema(true), LdifRegexReplaceAction.MemberSchema.RegExReplaceConfig, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
    }
    
    /// <summary>
    /// Remove mode on the RegExReplaceConfig link of this ObjectID.
    /// </summary>
    public void RegexReplaceActionsRemove(MelvoRa.Gemini.SellenorDBCollection<LdifRegexReplaceAction> others)
    {
        MelvoRa.Gemini.Contexts.MaintainInstances<LdifRegexReplaceAction>(DBContext, others, LdifRegexReplaceAction.GetRFLClassSchema(true), LdifRegexReplaceAction.MemberSchema.RegExReplaceConfig, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
    }
    
    /// <summary>
    /// Third LdifCustomProperty collection, matched on UserConfig; items linked here do not show up
    /// in the contact or mailbox collections.
    /// </summary>
    public MelvoRa.Gemini.SellenorDBCollection<LdifCustomProperty> UserCustomProperties
    {
        get { return MelvoRa.Gemini.Contexts.GetInstances<LdifCustomProperty>(DBContext, LdifCustomProperty.MemberSchema.UserConfig, ObjectID); }
        set 
        { 
            MelvoRa.Gemini.Contexts.MaintainInstances<LdifCustomProperty>(DBContext, value, LdifCustomProperty.GetRFLClassSchema(true), LdifCustomProperty.MemberSchema.UserConfig, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
        }
    }
    
    /// <summary>
    /// Add mode on the UserConfig link of this ObjectID.
    /// </summary>
    public void UserCustomPropertiesAdd(MelvoRa.Gemini.SellenorDBCollection<LdifCustomProperty> others)
    {
        MelvoRa.Gemini.Contexts.MaintainInstances<LdifCustomProperty>(DBContext, others, LdifCustomProperty.GetRFLClassSchema(true), LdifCustomProperty.MemberSchema.UserConfig, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
    }
    
    /// <summary>
    /// Remove mode on the UserConfig link of this ObjectID.
    /// </summary>
    public void UserCustomPropertiesRemove(MelvoRa.Gemini.SellenorDBCollection<LdifCustomProperty> others)
    {
        MelvoRa.Gemini.Contexts.MaintainInstances<LdifCustomProperty>(DBContext, others, LdifCustomProperty.GetRFLClassSchema(true), LdifCustomProperty.MemberSchema.UserConfig, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
    }
//
// Constructors
//
    public LdifExportConfig() : base() {
        // Start values are written to the fields directly, not through the properties, so
        // SetChanged is not called while the object is being built.
        m_blnDisableLdifExport = false;
        m_blnDisableLocalConfiguration = false;
        m_blnExportContacts = false;
        m_blnExportDynamicGroups = false;
        m_blnExportGroups = false;
        m_blnExportUserThumbnails = false;
        m_blnExportUsers = false;
        m_blnExportUsersMailEnabledOnly = false;
        m_blnRetrieve365UserDataInBlocks = false;
        m_lngRetryCountEmptyDynamicGroups = 0;
        m_lngRetryWaitSecondsDynamicGroup = 0;
        m_blnSyncMailboxProperties = false;
        m_blnSyncUserProperties = false;
    }
//
// RFL extension
//
    public LdifExportConfig(LdifExportConfig other) : base(other) {
        // Copies only the scalar fields, again bypassing SetChanged. The relations are not fields:
        // on the copy they are looked up through its own DBContext and ObjectID, so what the copy
        // sees depends on what base(other) carries over.
        m_blnDisableLdifExport = other.m_blnDisableLdifExport;
        m_blnDisableLocalConfiguration = other.m_blnDisableLocalConfiguration;
        m_blnExportContacts = other.m_blnExportContacts;
        m_blnExportDynamicGroups = other.m_blnExportDynamicGroups;
        m_blnExportGroups = other.m_blnExportGroups;
        m_blnExportUserThumbnails = other.m_blnExportUserThumbnails;
        m_blnExportUsers = other.m_blnExportUsers;
        m_blnExportUsersMailEnabledOnly = other.m_blnExportUsersMailEnabledOnly;
        m_blnRetrieve365UserDataInBlocks = other.m_blnRetrieve365UserDataInBlocks;
        m_lngRetryCountEmptyDynamicGroups = other.m_lngRetryCountEmptyDynamicGroups;
        m_lngRetryWaitSecondsDynamicGroup = other.m_lngRetryWaitSecondsDynamicGroup;
        m_blnSyncMailboxProperties = other.m_blnSyncMailboxProperties;
        m_blnSyncUserProperties = other.m_blnSyncUserProperties;
    }
//
// RFL Machinery //

    public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

    /// <summary>
    /// Public entry point to the shared schema. It passes the flag through to InitSchema and
    /// returns the same static instance every time, built fully or not depending on the flag.
    /// </summary>
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
        InitSchema(ignoreInitialization);
        return _schema;
    }

    /// <summary>
    /// Returns the static field without calling InitSchema, so it stays null until some code has
    /// asked for the class schema through ClassSchema, GetRFLClassSchema or another schema that
    /// references this class.
    /// </summary>
    public override SellenorRFLSchema Schema {
        get
        { 
            return _schema; 
        }
    }
    
    /// <summary>
    /// Typed wrapper: CloneRFL always builds an LdifExportConfig here, so the cast holds unless a
    /// subclass overrides CloneRFL with another type.
    /// </summary>
    public LdifExportConfig Clone() {
        return (LdifExportConfig)this.CloneRFL();
    }

    /// <summary>
    /// Builds the copy through the copy constructor, so every field copied there is carried into
    /// the clone.
    /// </summary>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL() {
        return new LdifExportConfig(this);
    }
    
    /// <summary>
    /// Factory handed to SellenorRFLSchema.Create in InitSchema; it gives the schema a fresh
    /// instance with all start values from the parameterless constructor.
    /// </summary>
    private static SellenorReflection CreateRFL() {
        return new LdifExportConfig();
    }
}
}
