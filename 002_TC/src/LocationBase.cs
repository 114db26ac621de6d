/*
 * Defines a persisted entity whose settings (text values, flags and numbers) live in private
 * fields and are exposed through properties. Each scalar setter passes the member's schema
 * element, the old value and the new value to SetChanged before it stores the new value. A static
 * schema is built lazily by InitSchema when GetRFLClassSchema or ClassSchema is called. It
 * registers each attribute and relation with descriptive tags, links to the base class schema, and
 * fills the static MemberSchema properties that the setters use as keys. Relations are resolved
 * through Contexts from DBContext and ObjectID: two references are held here as object IDs, while
 * collections and one-to-one links are found by querying the related class's back-reference to
 * this object.
 */
using System.Diagnostics;
using System;
using System.Xml.Serialization;
using MelvoRa.Gemini;
 
namespace TC {
  /// <summary>
  /// Entity class that adds location settings and relations on top of SellenorDBEntityTC. Its
  /// members depend on the static schema having been initialized, because the setters read their
  /// keys from MemberSchema.
  /// </summary>
  public   class LocationBase: SellenorDBEntityTC {

    #region declaration of members


/// <summary>
/// Backing fields are hidden from the debugger's variable view, so inspect the properties instead.
/// In this file they are written only by the constructors and the property setters.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
string m_wstrComment;

[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
bool m_blnCyclicDelete;

[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
long m_lngDevCompressionRatio;

[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
bool m_blnDevDBonly;

[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
string m_wstrDevEncryptionKey;

[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
string m_wstrDisplayName;

[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
bool m_blnEncryptData;

[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
bool m_blnHideAttachmentNames;

[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
bool m_blnHideRecipients;

[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
bool m_blnHideSender;

[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
bool m_blnHideSubject;

[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
bool m_blnIsGlobal;

/// <summary>
/// Held as a raw long. The schema tags this member with the enum type name LocationType, so its
/// value is that enum's number rather than a typed enum.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
long m_enuLocType;

[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
long m_lngMaxAge;

[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
bool m_blnPaused;

[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
bool m_blnShowInOutboundQuarantine;

[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
bool m_blnShowInUserQuarantine;

[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
bool m_blnSkipPurge;

/// <summary>
/// Object ID of the referenced ActionSequence, not the object itself; the ASResend getter turns it
/// back into an instance through Contexts on each read.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
long m_refASResend;

/// <summary>
/// Object ID of the referenced AdmissionList, which the Access and Access_RefID properties read and
/// write.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
long m_refAccess;

    #endregion

        #region schema definition

    /// <summary>
    /// One schema object shared by all instances. It stays null until the first InitSchema call
    /// creates it, and it is filled in only once.
    /// </summary>
    private static SellenorRFLSchema _schema = null;

    /// <summary>
    /// Works in two phases. It creates the schema object if it is missing, then fills in the
    /// elements unless ignoreInitialization is true or the schema is already Complete. With true
    /// the caller gets the bare schema object, possibly still without elements. This class asks
    /// related classes for their schemas with true when it builds its own relation elements.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null) { // must create schema instance
        // Registers the class key, names, URN and namespace, and hands over CreateRFL as the
        // factory the schema uses to make new instances.
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "loba", "LocationBase", "urn:schemas:group-ag:content-classes:locationbase", "LocationBase", typeof(LocationBase).Namespace);
      }

      // Complete is set only after the last element is added, so later calls with false after a
      // successful run skip the whole block instead of adding elements a second time.
      if ((ignoreInitialization == false) && (_schema.Complete == false)) { // initialize schema instance
        // The base class schema is requested with false, so it is fully initialized before it
        // becomes this schema's parent.
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

        _schema.Tags["classkey"] = "loba";
        _schema.Tags["language"] = "lss";
        // Each AddSchemaElement result is stored in the matching MemberSchema property. The
        // setters pass these to SetChanged, and until this block runs those static properties are
        // still null.
        MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment", 0);
        MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
        MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";
        MemberSchema.CyclicDelete = _schema.AddSchemaElement(typeof(bool), "CyclicDelete", 0);
        MemberSchema.DevCompressionRatio = _schema.AddSchemaElement(typeof(long), "DevCompressionRatio", 0);
        // The deprecated and ignore_language tags are metadata on the element. The element stays
        // registered and its property still reads and writes the field.
        MemberSchema.DevCompressionRatio.Tags["deprecated"] = "Version 8.0; attribute has never been used";
        MemberSchema.DevCompressionRatio.Tags["ignore_language"] = "vb";
        MemberSchema.DevDBonly = _schema.AddSchemaElement(typeof(bool), "DevDBonly", 0);
        MemberSchema.DevDBonly.Tags["deprecated"] = "Version 15.1; attribute was only set, never read";
        MemberSchema.DevEncryptionKey = _schema.AddSchemaElement(typeof(string), "DevEncryptionKey", 0);
        // Marks this string element with a DBEncrypt tag. The effect of the tag is left to
        // whatever code reads the schema tags.
        MemberSchema.DevEncryptionKey.Tags["DBEncrypt"] = "true";
        MemberSchema.DevEncryptionKey.Tags["deprecated"] = "Version 8.0; attribute has never been used";
        MemberSchema.DevEncryptionKey.Tags["ignore_language"] = "vb";
        MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);
        MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
        // Maps this element to the extended metadata name Name, while the member itself keeps the
        // name DisplayName.
        MemberSchema.DisplayName.Tags["extended_metadata::name"] = "Name";
        MemberSchema.EncryptData = _schema.AddSchemaElement(typeof(bool), "EncryptData", 0);
        MemberSchema.HideAttachmentNames = _schema.AddSchemaElement(typeof(bool), "HideAttachmentNames", 0);
        MemberSchema.HideRecipients = _schema.AddSchemaElement(typeof(bool), "HideRecipients", 0);
        MemberSchema.HideSender = _schema.AddSchemaElement(typeof(bool), "HideSender", 0);
        MemberSchema.HideSubject = _schema.AddSchemaElement(typeof(bool), "HideSubject", 0);
        MemberSchema.IsGlobal = _schema.AddSchemaElement(typeof(bool), "IsGlobal", 0);
        MemberSchema.LocType = _schema.AddSchemaElement(typeof(long), "LocType", 0);
        // Records which enum the raw long in LocType stands for, since the property type itself
        // carries no enum.
        MemberSchema.LocType.Tags["gemini::enumtypename"] = "LocationType";
        MemberSchema.MaxAge = _schema.AddSchemaElement(typeof(long), "MaxAge", 0);
        MemberSchema.Paused = _schema.AddSchemaElement(typeof(bool), "Paused", 0);
        MemberSchema.ShowInOutboundQuarantine = _schema.AddSchemaElement(typeof(bool), "ShowInOutboundQuarantine", 0);
        MemberSchema.ShowInUserQuarantine = _schema.AddSchemaElement(typeof(bool), "ShowInUserQuarantine", 0);
        MemberSchema.SkipPurge = _schema.AddSchemaElement(typeof(bool), "SkipPurge", 0);
        // A pure relation has no local field. Its fourth argument names the member on
        // ActionCopyToLocation that points back here, and the ACCopyToLocation getter queries by
        // that same ACLocation member. Tagged multi here and single in reverse: many copy actions
        // to one location.
        MemberSchema.ACCopyToLocation = _schema.AddPureRelationElement("ACCopyToLocation", TC.ActionCopyToLocation.GetRFLClassSchema(true), "ACLocation", string.Empty);
        MemberSchema.ACCopyToLocation.Tags["gemini::reftype"] = "multi";
        MemberSchema.ACCopyToLocation.Tags["gemini::reversereftype"] = "single";
        // Unlike the pure relations, this one is stored locally in the column ASResend_RefID,
        // which backs m_refASResend. It is tagged as aggregate containment, belongs to an XOR
        // group, and names ASLocation as the opposite reference.
        MemberSchema.ASResend = _schema.AddRelationSchemaElement(typeof(TC.ActionSequence), "ASResend_RefID", TC.ActionSequence.GetRFLClassSchema(true), "ASLocation");
        MemberSchema.ASResend.Tags["aggregate"] = "aggregate";
        MemberSchema.ASResend.Tags["deprecated"] = "Version 8.0; reference has never been used";
        MemberSchema.ASResend.Tags["XOR"] = "ActionSequence_group1";
        MemberSchema.ASResend.Tags["oppositereferencename"] = "ASLocation";
        MemberSchema.ASResend.Tags["ignore_language"] = "vb";
        MemberSchema.ASResend.Tags["gemini::containment"] = "true";
        MemberSchema.ASResend.Tags["gemini::reftype"] = "single";
        MemberSchema.ASResend.Tags["gemini::reversereftype"] = "single";
        // Same locally stored pattern as ASResend: Access_RefID backs m_refAccess, the relation is
        // tagged as containment, and LocationAccess is its opposite reference on AdmissionList.
        MemberSchema.Access = _schema.AddRelationSchemaElement(typeof(TC.AdmissionList), "Access_RefID", TC.AdmissionList.GetRFLClassSchema(true), "LocationAccess");
        MemberSchema.Access.Tags["gemini::containment"] = "true";
        MemberSchema.Access.Tags["gemini::reftype"] = "single";
        MemberSchema.Access.Tags["gemini::reversereftype"] = "single";
        // The back-reference member on JobClerkJournal is RetainDatabase rather than Location, and
        // the ClerkJobs property queries by that member.
        MemberSchema.ClerkJobs = _schema.AddPureRelationElement("ClerkJobs", TC.JobClerkJournal.GetRFLClassSchema(true), "RetainDatabase", string.Empty);
        MemberSchema.ClerkJobs.Tags["gemini::generated"] = "true";
        MemberSchema.ClerkJobs.Tags["gemini::reftype"] = "multi";
        MemberSchema.ClerkJobs.Tags["gemini::reversereftype"] = "single";
        // Single in both directions: one-to-one links whose reference is held on the other
        // object's Location member. ParkOptions, ReviewOptions and SafeOptions below follow the
        // same pattern.
        MemberSchema.CndQuarantineMail = _schema.AddPureRelationElement("CndQuarantineMail", TC.CndQuarantineMail.GetRFLClassSchema(true), "Location", string.Empty);
        MemberSchema.CndQuarantineMail.Tags["gemini::generated"] = "true";
        MemberSchema.CndQuarantineMail.Tags["gemini::reftype"] = "single";
        MemberSchema.CndQuarantineMail.Tags["gemini::reversereftype"] = "single";
        MemberSchema.ParkOptions = _schema.AddPureRelationElement("ParkOptions", TC.ParkOptions.GetRFLClassSchema(true), "Location", string.Empty);
        MemberSchema.ParkOptions.Tags["gemini::reftype"] = "single";
        MemberSchema.ParkOptions.Tags["gemini::reversereftype"] = "single";
        MemberSchema.ReviewOptions = _schema.AddPureRelationElement("ReviewOptions", TC.ReviewOptions.GetRFLClassSchema(true), "Location", string.Empty);
        MemberSchema.ReviewOptions.Tags["gemini::reftype"] = "single";
        MemberSchema.ReviewOptions.Tags["gemini::reversereftype"] = "single";
        // One-to-one like the options relations, but the back-reference on JobSafe is
        // SafeDatabase, and the SafeJob setter writes that member.
        MemberSchema.SafeJob = _schema.AddPureRelationElement("SafeJob", TC.JobSafe.GetRFLClassSchema(true), "SafeDatabase", string.Empty);
        MemberSchema.SafeJob.Tags["gemini::reftype"] = "single";
        MemberSchema.SafeJob.Tags["gemini::reversereftype"] = "single";
        MemberSchema.SafeOptions = _schema.AddPureRelationElement("SafeOptions", TC.SafeOptions.GetRFLClassSchema(true), "Location", string.Empty);
        MemberSchema.SafeOptions.Tags["gemini::reftype"] = "single";
        MemberSchema.SafeOptions.Tags["gemini::reversereftype"] = "single";

        // Set last so that only a fully populated schema counts as complete.
        _schema.Complete = true;
      }
    }

      /// <summary>
      /// Hides the base MemberSchema with this class's element keys. The setters are internal, so
      /// only code in this assembly can assign them, and InitSchema is where this file does so.
      /// </summary>
      public new class MemberSchema: SellenorDBEntityTC.MemberSchema {

        public static SellenorRFLSchemaElement Comment {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement CyclicDelete {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement DevCompressionRatio {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement DevDBonly {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement DevEncryptionKey {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement DisplayName {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement EncryptData {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement HideAttachmentNames {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement HideRecipients {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement HideSender {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement HideSubject {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement IsGlobal {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement LocType {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement MaxAge {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement Paused {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement ShowInOutboundQuarantine {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement ShowInUserQuarantine {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement SkipPurge {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement ACCopyToLocation {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement ASResend {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement Access {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement ClerkJobs {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement CndQuarantineMail {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement ParkOptions {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement ReviewOptions {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement SafeJob {
          get;
          internal set;
        }
        public static SellenorRFLSchemaElement SafeOptions {
          get;
          internal set;
        }
    }

    #endregion 


    #region declaration of properties

    /// <summary>
    /// The setter calls SetChanged while the field still holds the old value, so change tracking
    /// sees both old and new values. Storing the value first would pass the new value as the old
    /// one. Setting null stores null even though the constructor starts the field at "".
    /// </summary>
    public string Comment { 
      get {
        return m_wstrComment;
      }
      set {
        SetChanged(MemberSchema.Comment, m_wstrComment, value);
        m_wstrComment = value;
      }
    }
    public bool CyclicDelete { 
      get {
        return m_blnCyclicDelete;
      }
      set {
        SetChanged(MemberSchema.CyclicDelete, m_blnCyclicDelete, value);
        m_blnCyclicDelete = value;
      }
    }
    /// <summary>
    /// The Obsolete attribute mirrors the deprecated tag on the schema element. Reading and writing
    /// still work, and the setter still reports changes.
    /// </summary>
    [Obsolete("Version 8.0; attribute has never been used")]    
    public long DevCompressionRatio { 
      get {
        return m_lngDevCompressionRatio;
      }
      set {
        SetChanged(MemberSchema.DevCompressionRatio, m_lngDevCompressionRatio, value);
        m_lngDevCompressionRatio = value;
      }
    }
    [Obsolete("Version 15.1; attribute was only set, never read")]    
    public bool DevDBonly { 
      get {
        return m_blnDevDBonly;
      }
      set {
        SetChanged(MemberSchema.DevDBonly, m_blnDevDBonly, value);
        m_blnDevDBonly = value;
      }
    }
    /// <summary>
    /// The property hands back the string exactly as stored. The DBEncrypt tag sits on the schema
    /// element, not in this property.
    /// </summary>
    [Obsolete("Version 8.0; attribute has never been used")]    
    public string DevEncryptionKey { 
      get {
        return m_wstrDevEncryptionKey;
      }
      set {
        SetChanged(MemberSchema.DevEncryptionKey, m_wstrDevEncryptionKey, value);
        m_wstrDevEncryptionKey = value;
      }
    }
    public string DisplayName { 
      get {
        return m_wstrDisplayName;
      }
      set {
        SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
        m_wstrDisplayName = value;
      }
    }
    public bool EncryptData { 
      get {
        return m_blnEncryptData;
      }
      set {
        SetChanged(MemberSchema.EncryptData, m_blnEncryptData, value);
        m_blnEncryptData = value;
      }
    }
    public bool HideAttachmentNames { 
      get {
        return m_blnHideAttachmentNames;
      }
      set {
        SetChanged(MemberSchema.HideAttachmentNames, m_blnHideAttachmentNames, value);
        m_blnHideAttachmentNames = value;
      }
    }
    public bool HideRecipients { 
      get {
        return m_blnHideRecipients;
      }
      set {
        SetChanged(MemberSchema.HideRecipients, m_blnHideRecipients, value);
        m_blnHideRecipients = value;
      }
    }
    public bool HideSender { 
      get {
        return m_blnHideSender;
      }
      set {
        SetChanged(MemberSchema.HideSender, m_blnHideSender, value);
        m_blnHideSender = value;
      }
    }
    public bool HideSubject { 
      get {
        return m_blnHideSubject;
      }
      set {
        SetChanged(MemberSchema.HideSubject, m_blnHideSubject, value);
        m_blnHideSubject = value;
      }
    }
    public bool IsGlobal { 
      get {
        return m_blnIsGlobal;
      }
      set {
        SetChanged(MemberSchema.IsGlobal, m_blnIsGlobal, value);
        m_blnIsGlobal = value;
      }
    }
    /// <summary>
    /// Accepts any long without checking it against the LocationType enum.
    /// </summary>
    public long LocType { 
      get {
        return m_enuLocType;
      }
      set {
        SetChanged(MemberSchema.LocType, m_enuLocType, value);
        m_enuLocType = value;
      }
    }
    /// <summary>
    /// Stored and returned unchanged. This file sets no range or unit for it, apart from the
    /// default of 0 in the parameterless constructor.
    /// </summary>
    public long MaxAge { 
      get {
        return m_lngMaxAge;
      }
      set {
        SetChanged(MemberSchema.MaxAge, m_lngMaxAge, value);
        m_lngMaxAge = value;
      }
    }
    public bool Paused { 
      get {
        return m_blnPaused;
      }
      set {
        SetChanged(MemberSchema.Paused, m_blnPaused, value);
        m_blnPaused = value;
      }
    }
    public bool ShowInOutboundQuarantine { 
      get {
        return m_blnShowInOutboundQuarantine;
      }
      set {
        SetChanged(MemberSchema.ShowInOutboundQuarantine, m_blnShowInOutboundQuarantine, value);
        m_blnShowInOutboundQuarantine = value;
      }
    }
    public bool ShowInUserQuarantine { 
      get {
        return m_blnShowInUserQuarantine;
      }
      set {
        SetChanged(MemberSchema.ShowInUserQuarantine, m_blnShowInUserQuarantine, value);
        m_blnShowInUserQuarantine = value;
      }
    }
    public bool SkipPurge { 
      get {
        return m_blnSkipPurge;
      }
      set {
        SetChanged(MemberSchema.SkipPurge, m_blnSkipPurge, value);
        m_blnSkipPurge = value;
      }
    }

    /// <summary>
    /// Nothing is cached. Every get runs a lookup through Contexts for ActionCopyToLocation
    /// instances whose ACLocation refers to this ObjectID. The setter uses MaintenanceMode.Set to
    /// make the given collection the relation's content, whereas the Add and Remove methods below
    /// pass their own modes for the same relation.
    /// </summary>
    public SellenorDBCollection<TC.ActionCopyToLocation> ACCopyToLocation { 
      get {
        return Contexts.GetInstances<TC.ActionCopyToLocation>(DBContext, TC.ActionCopyToLocation.MemberSchema.ACLocation, ObjectID);
      }
      set {
        Contexts.MaintainInstances<TC.ActionCopyToLocation>(DBContext, value, TC.ActionCopyToLocation.GetRFLClassSchema(true), TC.ActionCopyToLocation.MemberSchema.ACLocation, ObjectID, Contexts.MaintenanceMode.Set);
      }
    }

    /// <summary>
    /// Same call as the setter but with MaintenanceMode.Add, so the given instances are added to
    /// the relation through Contexts.
    /// </summary>
    public void ACCopyToLocationAdd(SellenorDBCollection<TC.ActionCopyToLocation> others) {
      Contexts.MaintainInstances<TC.ActionCopyToLocation>(DBContext, others, TC.ActionCopyToLocation.GetRFLClassSchema(true), TC.ActionCopyToLocation.MemberSchema.ACLocation, ObjectID, Contexts.MaintenanceMode.Add);
    }

    /// <summary>
    /// Uses MaintenanceMode.Remove, so the given instances are removed from the relation through
    /// Contexts.
    /// </summary>
    public void ACCopyToLocationRemove(SellenorDBCollection<TC.ActionCopyToLocation> others) {
      Contexts.MaintainInstances<TC.ActionCopyToLocation>(DBContext, others, TC.ActionCopyToLocation.GetRFLClassSchema(true), TC.ActionCopyToLocation.MemberSchema.ACLocation, ObjectID, Contexts.MaintenanceMode.Remove);
    }

    [Obsolete("Version 8.0; reference has never been used")]    
    public TC.ActionSequence ASResend { 
      get {
        return Contexts.GetInstance<TC.ActionSequence>(DBContext, m_refASResend);
      }
      set {
        long lngID = Contexts.GetObjectID(value);
        SetChanged(MemberSchema.ASResend, m_refASResend, lngID);
        m_refASResend = lngID;
      }
    }
    /// <summary>
    /// Writes the ID directly without loading an object, and reports against the same ASResend
    /// element as the object property, so both paths count as the same change.
    /// </summary>
    [Obsolete("Version 8.0; reference has never been used")]    
    public long ASResend_RefID { 
      get {
        return m_refASResend;
      }
      set {
        SetChanged(MemberSchema.ASResend, m_refASResend, value);
        m_refASResend = value;
      }
    }
    /// <summary>
    /// Same ID-backed pattern as ASResend: the getter looks up m_refAccess on each read, and the
    /// setter stores only the ID that GetObjectID returns.
    /// </summary>
    public TC.AdmissionList Access { 
      get {
        return Contexts.GetInstance<TC.AdmissionList>(DBContext, m_refAccess);
      }
      set {
        long lngID = Contexts.GetObjectID(value);
        SetChanged(MemberSchema.Access, m_refAccess, lngID);
        m_refAccess = lngID;
      }
    }
    /// <summary>
    /// Direct ID access for Access. It shares the MemberSchema.Access key with the object property,
    /// so setting either one records a change to the same member.
    /// </summary>
    public long Access_RefID { 
      get {
        return m_refAccess;
      }
      set {
        SetChanged(MemberSchema.Access, m_refAccess, value);
        m_refAccess = value;
      }
    }

    /// <summary>
    /// Queried fresh on each get from JobClerkJournal instances whose RetainDatabase refers to this
    /// ObjectID. The setter and the Add and Remove methods work on the same relation through
    /// MaintainInstances.
    /// </summary>
    public SellenorDBCollection<TC.JobClerkJournal> ClerkJobs { 
      get {
        return Contexts.GetInstances<TC.JobClerkJournal>(DBContext, TC.JobClerkJournal.MemberSchema.RetainDatabase, ObjectID);
      }
      set {
        Contexts.MaintainInstances<TC.JobClerkJournal>(DBContext, value, TC.JobClerkJournal.GetRFLClassSchema(true), TC.JobClerkJournal.MemberSchema.RetainDatabase, ObjectID, Contexts.MaintenanceMode.Set);
      }
    }

    public void ClerkJobsAdd(SellenorDBCollection<TC.JobClerkJournal> others) {
      Contexts.MaintainInstances<TC.JobClerkJournal>(DBContext, others, TC.JobClerkJournal.GetRFLClassSchema(true), TC.JobClerkJournal.MemberSchema.RetainDatabase, ObjectID, Contexts.MaintenanceMode.Add);
    }

    public void ClerkJobsRemove(SellenorDBCollection<TC.JobClerkJournal> others) {
      Contexts.MaintainInstances<TC.JobClerkJournal>(DBContext, others, TC.JobClerkJournal.GetRFLClassSchema(true), TC.JobClerkJournal.MemberSchema.RetainDatabase, ObjectID, Contexts.MaintenanceMode.Remove);
    }

    /// <summary>
    /// Looks up the single CndQuarantineMail whose Location refers to this ObjectID. This object
    /// keeps no field for the link.
    /// </summary>
    public TC.CndQuarantineMail CndQuarantineMail { 
      get {
        return Contexts.GetInstanceFrom<TC.CndQuarantineMail>(DBContext, TC.CndQuarantineMail.MemberSchema.Location, ObjectID);
       }
      set {
        // The link is moved on the other objects, not here. Example: if A is linked and B is
        // assigned, A.Location becomes null and then B.Location becomes this. Assigning A again
        // skips the clearing and sets A.Location to this again. Assigning null only clears A.
        TC.CndQuarantineMail _CndQuarantineMail = CndQuarantineMail;
        if ((_CndQuarantineMail != value) && (_CndQuarantineMail != null)) {
          _CndQuarantineMail.Location = null;
        }
        if (value != null) {
          value.Location = this;
        }
      }
    }

    /// <summary>
    /// Same one-to-one pattern as CndQuarantineMail: the getter finds the ParkOptions whose
    /// Location is this object, and the setter unlinks the old one before linking the new one.
    /// </summary>
    public TC.ParkOptions ParkOptions { 
      get {
        return Contexts.GetInstanceFrom<TC.ParkOptions>(DBContext, TC.ParkOptions.MemberSchema.Location, ObjectID);
       }
      set {
        TC.ParkOptions _ParkOptions = ParkOptions;
        if ((_ParkOptions != value) && (_ParkOptions != null)) {
          _ParkOptions.Location = null;
        }
        if (value != null) {
          value.Location = this;
        }
      }
    }

    /// <summary>
    /// Same one-to-one pattern, here on ReviewOptions.Location.
    /// </summary>
    public TC.ReviewOptions ReviewOptions { 
      get {
        return Contexts.GetInstanceFrom<TC.ReviewOptions>(DBContext, TC.ReviewOptions.MemberSchema.Location, ObjectID);
       }
      set {
        TC.ReviewOptions _ReviewOptions = ReviewOptions;
        if ((_ReviewOptions != value) && (_ReviewOptions != null)) {
          _ReviewOptions.Location = null;
        }
        if (value != null) {
          value.Location = this;
        }
      }
    }

    /// <summary>
    /// Same one-to-one pattern, but the link is JobSafe.SafeDatabase, so the setter clears and
    /// assigns SafeDatabase instead of Location.
    /// </summary>
    public TC.JobSafe SafeJob { 
      get {
        return Contexts.GetInstanceFrom<TC.JobSafe>(DBContext, TC.JobSafe.MemberSchema.SafeDatabase, ObjectID);
       }
      set {
        TC.JobSafe _SafeJob = SafeJob;
        if ((_SafeJob != value) && (_SafeJob != null)) {
          _SafeJob.SafeDatabase = null;
        }
        if (value != null) {
          value.SafeDatabase = this;
        }
      }
    }

    /// <summary>
    /// Same one-to-one pattern, here on SafeOptions.Location.
    /// </summary>
    public TC.SafeOptions SafeOptions { 
      get {
        return Contexts.GetInstanceFrom<TC.SafeOptions>(DBContext, TC.SafeOptions.MemberSchema.Location, ObjectID);
       }
      set {
        TC.SafeOptions _SafeOptions = SafeOptions;
        if ((_SafeOptions != value) && (_SafeOptions != null)) {
          _SafeOptions.Location = null;
        }
        if (value != null) {
          value.Location = this;
        }
      }
    }

        #endregion

    #region constructor of the class
                            
      /// <summary>
      /// Starts strings as "" rather than null, numbers and reference IDs at 0, and flags at false.
      /// These are direct field writes, so no SetChanged call is made for them.
      /// </summary>
      public LocationBase(): base() {
        // initializations as specified in the DSL
        m_wstrComment = ""; 
        m_blnCyclicDelete = false; 
        m_lngDevCompressionRatio = 0; 
        m_blnDevDBonly = false; 
        m_wstrDevEncryptionKey = ""; 
        m_wstrDisplayName = ""; 
        m_blnEncryptData = false; 
        m_blnHideAttachmentNames = false; 
        m_blnHideRecipients = false; 
        m_blnHideSender = false; 
        m_blnHideSubject = false; 
        m_blnIsGlobal = false; 
        m_enuLocType = 0; 
        m_lngMaxAge = 0; 
        m_blnPaused = false; 
        m_blnShowInOutboundQuarantine = false; 
        m_blnShowInUserQuarantine = false; 
        m_blnSkipPurge = false; 
        m_refASResend = 0; 
        m_refAccess = 0; 
        m_blnPaused = false; 
      }

      /// <summary>
      /// Copies the listed attribute fields from other after the base copy. Strings are shared by
      /// reference, which is harmless because they are immutable. A null other ends in an
      /// exception.
      /// </summary>
      public LocationBase(LocationBase other): base(other) {
        m_wstrComment = other.m_wstrComment;
        m_blnCyclicDelete = other.m_blnCyclicDelete;
        m_lngDevCompressionRatio = other.m_lngDevCompressionRatio;
        m_blnDevDBonly = other.m_blnDevDBonly;
        m_wstrDevEncryptionKey = other.m_wstrDevEncryptionKey;
        m_wstrDisplayName = other.m_wstrDisplayName;
        m_blnEncryptData = other.m_blnEncryptData;
        m_blnHideAttachmentNames = other.m_blnHideAttachmentNames;
        m_blnHideRecipients = other.m_blnHideRecipients;
        m_blnHideSender = other.m_blnHideSender;
        m_blnHideSubject = other.m_blnHideSubject;
        m_blnIsGlobal = other.m_blnIsGlobal;
        m_enuLocType = other.m_enuLocType;
        m_lngMaxAge = other.m_lngMaxAge;
        m_blnPaused = other.m_blnPaused;
        m_blnShowInOutboundQuarantine = other.m_blnShowInOutboundQuarantine;
        m_blnShowInUserQuarantine = other.m_blnShowInUserQuarantine;
        m_blnSkipPurge = other.m_blnSkipPurge;
      }

        #endregion


    /// <summary>Returns the RFLClassSchema object that holds the complete reflected schema information of the class.</summary>
    public static SellenorRFLSchema ClassSchema { 
      // Asks for a fully initialized schema, so the first access builds it, including the base
      // class parent.
      get {
        return GetRFLClassSchema(false);
      }
    }

    /// <summary>Returns the RFLClassSchema object that holds the complete reflected schema information of the class.</summary>
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
      // With false it fills the schema if needed. With true it may return a schema that has no
      // elements yet.
      InitSchema(ignoreInitialization);
      return _schema;
    }

   /// <summary>This readonly property returns the class'es schema object.</summary>
    public override SellenorRFLSchema Schema { 
      // Returns the static field without calling InitSchema, so it shows whatever state the schema
      // is in and is null until some call has created it.
      get {
        return _schema;
      }
    }

    #region Clone

    /// <summary>Does a deep copy of the object.</summary>
    public new LocationBase Clone() {
      // Hides the base Clone to return the typed result. The cast succeeds because CloneRFL here
      // builds a LocationBase.
      return (LocationBase)CloneRFL();
    }

    /// <summary>Returns a deep copy of the object as a <see cref="SellenorReflection" />.</summary>
    public override SellenorReflection CloneRFL() {
      // The copy goes through the copy constructor, so the clone holds exactly what that
      // constructor assigns from this object.
      return new LocationBase(this);
    }

    #endregion

    static SellenorReflection CreateRFL() {
      // Factory handed to SellenorRFLSchema.Create. It produces an instance with the constructor
      // defaults.
      return new LocationBase();
    }

  }
}
