/*
 * Defines persistent entity classes that each describe their members through a lazily built static
 * reflection schema (SellenorRFLSchema) and expose them as change-tracked .NET properties. Each
 * class follows the same pattern: InitSchema creates the schema object once, then fills in parent,
 * tags and member elements the first time a full initialization is requested, and stores those
 * elements in the nested static MemberSchema class. Property setters pass the matching
 * MemberSchema element, old value and new value to SetChanged before overwriting the backing
 * field. Reference members hold object IDs resolved through Contexts and DBContext. Relation
 * members with no backing field are looked up from the other class's reference back to this
 * ObjectID.
 */
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{
  /*
   * (schema) ADMember  ... ADMember;
   * (schema) ADMember  ... Displayname:       string;
   * (schema) ADMember  ... EntryType:         MemberType;
   * (schema) ADMember  ... GUID:              string;
   * (schema) ADMember  ... IsArchiveMailbox:  bool;
   * (schema) ADMember  ... LDAP:              string;
   * (schema) ADMember  ... Mail:              string;
   * (schema) ADMember  ... PrincipalName:     string;
   * (schema) ADMember  ... Server:            string;
   */
  public class ADMember : SellenorDBEntityTC {
    // (member) Displayname      : string
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrDisplayname;
    // (member) EntryType        : MemberType
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_enuEntryType;
    // (member) GUID             : string
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrGUID;
    // (member) IsArchiveMailbox : bool
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool m_blnIsArchiveMailbox;
    // (member) LDAP             : string
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrLDAP;
    // (member) Mail             : string
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrMail;
    // (member) PrincipalName    : string
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrPrincipalName;
    // (member) Server           : string
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrServer;

    /// <summary>Reflection schema initialization</summary>
    private static SellenorRFLSchema _schema = null;
    /// <summary>
    /// Runs in two stages. The schema object is created whenever _schema is null, whatever the
    /// flag. Parent, tags and elements are filled in only when ignoreInitialization is false and
    /// the schema is not yet Complete. Callers that only need the schema object for a relation
    /// target pass true, so no element setup runs for that class.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization) {
      if (_schema == null) {
        // The factory delegate wraps CreateRFL, so the schema can build default ADMember
        // instances. The first key argument, "admb", is the same value stored below as the
        // "classkey" tag.
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "admb", "ADMember", "urn:schemas:group-ag:content-classes:admember", "ADMember", typeof(ADMember).Namespace);
      }
      // Complete is set only after every element is added. Until then each call with
      // ignoreInitialization false runs the whole block again, and a second run would call
      // AddSchemaElement again for the same names.
      if ((!ignoreInitialization) && (!_schema.Complete)) {
        // The parent schema is requested with false, so the base class's elements are set up
        // before this class's elements.
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "admb";
        // The MemberSchema elements stay null until this block runs. The property setters pass
        // them to SetChanged, so they see null if the schema was never fully initialized.
        MemberSchema.Displayname = _schema.AddSchemaElement(typeof(string), "Displayname", 0);
        MemberSchema.EntryType = _schema.AddSchemaElement(typeof(long), "EntryType", 0);
        // EntryType is stored as a long. The enum type's name is only attached as a tag on the
        // element, and the property has no enum type.
        MemberSchema.EntryType.Tags["gemini::enumtypename"] = "MemberType";
        MemberSchema.GUID = _schema.AddSchemaElement(typeof(string), "GUID", 0);
        MemberSchema.IsArchiveMailbox = _schema.AddSchemaElement(typeof(bool), "IsArchiveMailbox", 0);
        MemberSchema.LDAP = _schema.AddSchemaElement(typeof(string), "LDAP", 0);
        MemberSchema.Mail = _schema.AddSchemaElement(typeof(string), "Mail", 0);
        MemberSchema.PrincipalName = _schema.AddSchemaElement(typeof(string), "PrincipalName", 0);
        MemberSchema.Server = _schema.AddSchemaElement(typeof(string), "Server", 0);
        // Setting Complete last makes later calls with ignoreInitialization false skip the block.
        _schema.Complete = true;
      }
    }


    #region .Net properties
    public string Displayname {
      get { return m_wstrDisplayname; }
      // SetChanged receives the field's current value before the assignment. If the two statements
      // were swapped, the old and new values passed would be the same. Each setter below follows
      // this order.
      set { SetChanged(MemberSchema.Displayname, m_wstrDisplayname, value); m_wstrDisplayname = value; }
    }

    public long EntryType {
      get { return m_enuEntryType; }
      set { SetChanged(MemberSchema.EntryType, m_enuEntryType, value); m_enuEntryType = value; }
    }

    public string GUID {
      get { return m_wstrGUID; }
      set { SetChanged(MemberSchema.GUID, m_wstrGUID, value); m_wstrGUID = value; }
    }

    public bool IsArchiveMailbox {
      get { return m_blnIsArchiveMailbox; }
      set { SetChanged(MemberSchema.IsArchiveMailbox, m_blnIsArchiveMailbox, value); m_blnIsArchiveMailbox = value; }
    }

    public string LDAP {
      get { return m_wstrLDAP; }
      set { SetChanged(MemberSchema.LDAP, m_wstrLDAP, value); m_wstrLDAP = value; }
    }

    public string Mail {
      get { return m_wstrMail; }
      set { SetChanged(MemberSchema.Mail, m_wstrMail, value); m_wstrMail = value; }
    }

    public string PrincipalName {
      get { return m_wstrPrincipalName; }
      set { SetChanged(MemberSchema.PrincipalName, m_wstrPrincipalName, value); m_wstrPrincipalName = value; }
    }

    public string Server {
      get { return m_wstrServer; }
      set { SetChanged(MemberSchema.Server, m_wstrServer, value); m_wstrServer = value; }
    }


    #endregion
    #region shortcuts for delegation

    #endregion

    /// <summary>
    /// Holds the schema elements for ADMember as static properties. They are set inside InitSchema,
    /// and the property setters use them to say which member changed.
    /// </summary>
    public class MemberSchema : SellenorDBEntityTC.MemberSchema {
      #region properties

      public static SellenorRFLSchemaElement Displayname { get; internal set; }

      public static SellenorRFLSchemaElement EntryType { get; internal set; }

      public static SellenorRFLSchemaElement GUID { get; internal set; }

      public static SellenorRFLSchemaElement IsArchiveMailbox { get; internal set; }

      public static SellenorRFLSchemaElement LDAP { get; internal set; }

      public static SellenorRFLSchemaElement Mail { get; internal set; }

      public static SellenorRFLSchemaElement PrincipalName { get; internal set; }

      public static SellenorRFLSchemaElement Server { get; internal set; }

      #endregion
    }

    #region constructors / destructors
    /// <summary>
    /// String members start as empty strings rather than null, and EntryType starts at 0.
    /// </summary>
    public ADMember()
      : base() {
      m_wstrDisplayname = "";
      m_enuEntryType = 0;
      m_wstrGUID = "";
      m_blnIsArchiveMailbox = false;
      m_wstrLDAP = "";
      m_wstrMail = "";
      m_wstrPrincipalName = "";
      m_wstrServer = "";
    } // ADMember

    /// <summary>
    /// Copies every member field from other after base(other) has copied the inherited state. The
    /// copy constructor is what CloneRFL uses.
    /// </summary>
    public ADMember(ADMember other) : base(other) {
      m_wstrDisplayname = other.m_wstrDisplayname;
      m_enuEntryType = other.m_enuEntryType;
      m_wstrGUID = other.m_wstrGUID;
      m_blnIsArchiveMailbox = other.m_blnIsArchiveMailbox;
      m_wstrLDAP = other.m_wstrLDAP;
      m_wstrMail = other.m_wstrMail;
      m_wstrPrincipalName = other.m_wstrPrincipalName;
      m_wstrServer = other.m_wstrServer;
    }

    #endregion

    #region more stuff

    #endregion
    #region support Reflection

    #region class schema handling
    /// <summary>
    /// Passes false, so reading ClassSchema always builds the complete schema, including the parent
    /// chain.
    /// </summary>
    public static SellenorRFLSchema ClassSchema {
      get { return GetRFLClassSchema(false); }
    }

    /// <summary>
    /// Hides the base class's static method of the same name. Calling
    /// SellenorDBEntityTC.GetRFLClassSchema returns the base schema, not this one.
    /// </summary>
    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    /// <summary>
    /// Returns the static field as it is without calling InitSchema. It is null until
    /// GetRFLClassSchema or ClassSchema has run at least once for this class.
    /// </summary>
    public override SellenorRFLSchema Schema {
      get { return _schema; }
    }
    #endregion

    /// <summary>
    /// Returns the result of the virtual CloneRFL cast back to ADMember. Because of this, code
    /// holding an ADMember gets a typed copy without casting.
    /// </summary>
    public new ADMember Clone() { return (ADMember)CloneRFL(); }
    public override SellenorReflection CloneRFL() { return new ADMember(this); }

    /// <summary>Factory To create objects of our type</summary>
    private static SellenorReflection CreateRFL() { return new ADMember(); }
    #endregion
  }


  /*
   * (schema) AdminNotificationTPL
   *        ... [C#]: AdminNotificationTPL
   * (schema) AdminNotificationTPL  ::  NotificationTPL
   *        ... [C#]: Part of NotificationTPL
   * (schema) AdminNotificationTPL  ... AdminNotificationType:  AdminTemplateType
   *        ... [C#]: Part of AdminNotificationTPL
   */
  public class AdminNotificationTPL : NotificationTPL {
    // (member) AdminNotificationType : AdminTemplateType
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_enuAdminNotificationType;

    /// <summary>Reflection schema initialization</summary>
    private static SellenorRFLSchema _schema = null;
    /// <summary>
    /// Follows the same two-stage pattern as ADMember.InitSchema. The parent here is
    /// NotificationTPL rather than SellenorDBEntityTC.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization) {
      if (_schema == null) {
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "adnotp", "AdminNotificationTPL", "urn:schemas:group-ag:content-classes:adminnotificationtpl", "AdminNotificationTPL", typeof(AdminNotificationTPL).Namespace);
      }
      if ((!ignoreInitialization) && (!_schema.Complete)) {
        // The parent is NotificationTPL's schema, fully initialized, so this schema inherits the
        // notification template's elements.
        _schema.Parent = NotificationTPL.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "adnotp";
        // This class adds a "language" tag besides "classkey". The other classes here set only
        // "classkey".
        _schema.Tags["language"] = "lss";
        MemberSchema.AdminNotificationType = _schema.AddSchemaElement(typeof(long), "AdminNotificationType", 0);
        // The same enum-as-long convention as ADMember.EntryType: the value is a long, and
        // "AdminTemplateType" is only a tag on the element.
        MemberSchema.AdminNotificationType.Tags["gemini::enumtypename"] = "AdminTemplateType";
        _schema.Complete = true;
      }
    }

    #region .Net properties
    /// <summary>
    /// Stored as a long. Any value can be assigned, because nothing here checks it against
    /// AdminTemplateType.
    /// </summary>
    public long AdminNotificationType {
      get { return m_enuAdminNotificationType; }
      set { SetChanged(MemberSchema.AdminNotificationType, m_enuAdminNotificationType, value); m_enuAdminNotificationType = value; }
    }

    #endregion
    #region shortcuts for delegation
    #endregion

    /// <summary>
    /// Derives from NotificationTPL.MemberSchema, so the element properties of the parent classes
    /// stay reachable through this nested class as well.
    /// </summary>
    public new class MemberSchema : NotificationTPL.MemberSchema {
      #region properties

      public static SellenorRFLSchemaElement AdminNotificationType { get; internal set; }

      #endregion
    }

    #region constructors / destructors
    public AdminNotificationTPL()
      : base() {
      m_enuAdminNotificationType = 0;
    } // AdminNotificationTPL

    /// <summary>
    /// Only AdminNotificationType is copied here. Inherited members are handled by
    /// NotificationTPL's copy constructor through base(other).
    /// </summary>
    public AdminNotificationTPL(AdminNotificationTPL other) : base(other) {
      m_enuAdminNotificationType = other.m_enuAdminNotificationType;
    }

    #endregion

    #region more stuff

    #endregion
    #region support Reflection

    #region class schema handling
    /// <summary>
    /// Marked new because NotificationTPL also exposes a static ClassSchema. This one returns the
    /// AdminNotificationTPL schema.
    /// </summary>
    public static new SellenorRFLSchema ClassSchema {
      get { return GetRFLClassSchema(false); }
    }

    /// <summary>
    /// Same two-stage initialization as the other classes. Passing true returns the schema object
    /// without its parent or elements.
    /// </summary>
    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    public override SellenorRFLSchema Schema {
      get { return _schema; }
    }
    #endregion

    public new AdminNotificationTPL Clone() { return (AdminNotificationTPL)CloneRFL(); }
    public override SellenorReflection CloneRFL() { return new AdminNotificationTPL(this); }

    /// <summary>Factory To create objects of our type</summary>
    private static SellenorReflection CreateRFL() { return new AdminNotificationTPL(); }
    #endregion
  }

  /// <summary>
  /// An entity that holds four references as long object IDs. Three of them (AccessAdmin,
  /// AccessPers, Users) are tagged as containment, and AdmissionList links the entry back to the
  /// list that holds it. Each reference has an object-typed property and a raw _RefID property, and
  /// both share one schema element.
  /// </summary>
  public class AdmissionEntry : SellenorDBEntityTC {
    // ReferenceMember AccessAdmin: AccessAdministrator
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refAccessAdmin;
    // ReferenceMember AccessPers: AccessPersonal
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refAccessPers;
    // ReferenceMember AdmissionList: AdmissionList
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refAdmissionList;
    // ReferenceMember Users: AddressList
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refUsers;

    /// <summary>Reflection schema initialization</summary>
    private static SellenorRFLSchema _schema = null;
    /// <summary>
    /// The related classes' schemas are requested with true. AdmissionList.InitSchema in turn asks
    /// for this class's schema with true, so neither class's initialization starts the other's. If
    /// either passed false, each would re-enter the other's InitSchema before Complete was set, and
    /// the calls would recurse without end.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization) {
      if (_schema == null) {
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "accadment", "AdmissionEntry", "urn:schemas:group-ag:content-classes:admissionentry", "AdmissionEntry", typeof(AdmissionEntry).Namespace);
      }
      if ((!ignoreInitialization) && (!_schema.Complete)) {
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "accadment";
        // The element is registered under the stored field name "AccessAdmin_RefID", with
        // "Admission" as the name of the member on the other side. Both directions are tagged
        // single, which makes this a one-to-one link.
        MemberSchema.AccessAdmin = _schema.AddRelationSchemaElement(typeof(AccessAdministrator), "AccessAdmin_RefID", AccessAdministrator.GetRFLClassSchema(true), "Admission");
        MemberSchema.AccessAdmin.Tags["gemini::containment"] = "true";
        MemberSchema.AccessAdmin.Tags["gemini::reftype"] = "single";
        MemberSchema.AccessAdmin.Tags["gemini::reversereftype"] = "single";
        MemberSchema.AccessPers = _schema.AddRelationSchemaElement(typeof(AccessPersonal), "AccessPers_RefID", AccessPersonal.GetRFLClassSchema(true), "Admission");
        MemberSchema.AccessPers.Tags["gemini::containment"] = "true";
        MemberSchema.AccessPers.Tags["gemini::reftype"] = "single";
        MemberSchema.AccessPers.Tags["gemini::reversereftype"] = "single";
        // The namespace-qualified TC.AdmissionList refers to the class, not the property of the
        // same name. The tags make this side single and the reverse side multi. This matches
        // AdmissionList.Entries, which is tagged multi with reverse single.
        MemberSchema.AdmissionList = _schema.AddRelationSchemaElement(typeof(AdmissionList), "AdmissionList_RefID", TC.AdmissionList.GetRFLClassSchema(true), "Entries");
        MemberSchema.AdmissionList.Tags["gemini::reftype"] = "single";
        MemberSchema.AdmissionList.Tags["gemini::reversereftype"] = "multi";
        MemberSchema.Users = _schema.AddRelationSchemaElement(typeof(AddressList), "Users_RefID", AddressList.GetRFLClassSchema(true), "Admission");
        MemberSchema.Users.Tags["gemini::containment"] = "true";
        MemberSchema.Users.Tags["gemini::reftype"] = "single";
        MemberSchema.Users.Tags["gemini::reversereftype"] = "single";
        _schema.Complete = true;
      }
    }

    #region .Net properties
    #region AccessAdmin: AccessAdministrator

    /// <summary>
    /// The getter resolves the stored ID against DBContext on every read, so it gives no cached
    /// object. The setter turns the object back into an ID with Contexts.GetObjectID.
    /// </summary>
    public AccessAdministrator AccessAdmin {
      get { return Contexts.GetInstance<AccessAdministrator>(DBContext, m_refAccessAdmin); }
      // SetChanged is called with the old and new IDs, not objects. Assigning through AccessAdmin
      // or AccessAdmin_RefID marks the same schema element as changed.
      set { long newID = Contexts.GetObjectID(value); SetChanged(MemberSchema.AccessAdmin, m_refAccessAdmin, newID); m_refAccessAdmin = newID; }
    }

    /// <summary>
    /// Reads and writes the raw ID without looking up an object. Setting it has the same effect as
    /// setting AccessAdmin to the object with that ID.
    /// </summary>
    public long AccessAdmin_RefID {
      get { return m_refAccessAdmin; }
      set { SetChanged(MemberSchema.AccessAdmin, m_refAccessAdmin, value); m_refAccessAdmin = value; }
    }

    #endregion
    #region AccessPers: AccessPersonal

    public AccessPersonal AccessPers {
      get { return Contexts.GetInstance<AccessPersonal>(DBContext, m_refAccessPers); }
      set { long newID = Contexts.GetObjectID(value); SetChanged(MemberSchema.AccessPers, m_refAccessPers, newID); m_refAccessPers = newID; }
    }

    public long AccessPers_RefID {
      get { return m_refAccessPers; }
      set { SetChanged(MemberSchema.AccessPers, m_refAccessPers, value); m_refAccessPers = value; }
    }

    #endregion
    #region AdmissionList: AdmissionList

    public AdmissionList AdmissionList {
      get { return Contexts.GetInstance<AdmissionList>(DBContext, m_refAdmissionList); }
      set { long newID = Contexts.GetObjectID(value); SetChanged(MemberSchema.AdmissionList, m_refAdmissionList, newID); m_refAdmissionList = newID; }
    }

    public long AdmissionList_RefID {
      get { return m_refAdmissionList; }
      set { SetChanged(MemberSchema.AdmissionList, m_refAdmissionList, value); m_refAdmissionList = value; }
    }

    #endregion
    #region Users: AddressList

    public AddressList Users {
      get { return Contexts.GetInstance<AddressList>(DBContext, m_refUsers); }
      set { long newID = Contexts.GetObjectID(value); SetChanged(MemberSchema.Users, m_refUsers, newID); m_refUsers = newID; }
    }

    public long Users_RefID {
      get { return m_refUsers; }
      set { SetChanged(MemberSchema.Users, m_refUsers, value); m_refUsers = value; }
    }

    #endregion
    #endregion
    #region shortcuts for delegation
    #endregion

    /// <summary>
    /// Holds the four reference elements. Each one is set in InitSchema through
    /// AddRelationSchemaElement rather than AddSchemaElement.
    /// </summary>
    public class MemberSchema : SellenorDBEntityTC.MemberSchema {
      #region properties

      public static SellenorRFLSchemaElement AccessAdmin { get; internal set; }
      public static SellenorRFLSchemaElement AccessPers { get; internal set; }
      public static SellenorRFLSchemaElement AdmissionList { get; internal set; }
      public static SellenorRFLSchemaElement Users { get; internal set; }

      #endregion
    }

    #region constructors / destructors
    /// <summary>
    /// All four reference IDs start at 0.
    /// </summary>
    public AdmissionEntry()
      : base() {
      m_refAccessAdmin = 0;
      m_refAccessPers = 0;
      m_refAdmissionList = 0;
      m_refUsers = 0;
    } // AdmissionEntry

    public AdmissionEntry(AdmissionEntry other) : base(other) {
    }

    #endregion

    #region more stuff

    #endregion
    #region support Reflection

    #region class schema handling
    public static SellenorRFLSchema ClassSchema {
      get { return GetRFLClassSchema(false); }
    }

    /// <summary>
    /// The relation targets in InitSchema call this on other classes with true. This returns the
    /// schema object before its elements exist.
    /// </summary>
    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    public override SellenorRFLSchema Schema {
      get { return _schema; }
    }
    #endregion

    public new AdmissionEntry Clone() { return (AdmissionEntry)CloneRFL(); }
    public override SellenorReflection CloneRFL() { return new AdmissionEntry(this); }

    /// <summary>Factory To create objects of our type</summary>
    private static SellenorReflection CreateRFL() { return new AdmissionEntry(); }
    #endregion
  }

  /// <summary>
  /// Holds one stored field, Enabled. The other relations are computed: Entries, DomainAccess,
  /// LocationAccess and ServerAccess have no backing field. Each is found by asking Contexts for
  /// the objects whose reference member points at this ObjectID.
  /// </summary>
  public class AdmissionList : SellenorDBEntityTC {
    // (member) Enabled         : bool
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool m_blnEnabled;

    /// <summary>Reflection schema initialization</summary>
    private static SellenorRFLSchema _schema = null;
    /// <summary>
    /// The relation elements are added with AddPureRelationElement and get no stored column name.
    /// The target schemas are requested with true, which keeps the mutual reference with
    /// AdmissionEntry from recursing.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization) {
      if (_schema == null) {
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "accadmlst", "AdmissionList", "urn:schemas:group-ag:content-classes:admissionlist", "AdmissionList", typeof(AdmissionList).Namespace);
      }
      if ((!ignoreInitialization) && (!_schema.Complete)) {
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "accadmlst";
        MemberSchema.Enabled = _schema.AddSchemaElement(typeof(bool), "Enabled", 0);
        // DomainAccess is the reverse side of ToolDomain's "Access" member. LocationAccess and
        // ServerAccess below use the same "Access" name on their own classes.
        MemberSchema.DomainAccess = _schema.AddPureRelationElement("DomainAccess", ToolDomain.GetRFLClassSchema(true), "Access", string.Empty);
        MemberSchema.DomainAccess.Tags["gemini::reftype"] = "single";
        MemberSchema.DomainAccess.Tags["gemini::reversereftype"] = "single";
        // "AdmissionList" names the reference member on AdmissionEntry that this relation reads
        // back. The containment tag is on this multi side, the holder of the entries.
        MemberSchema.Entries = _schema.AddPureRelationElement("Entries", AdmissionEntry.GetRFLClassSchema(true), "AdmissionList", string.Empty);
        MemberSchema.Entries.Tags["gemini::containment"] = "true";
        MemberSchema.Entries.Tags["gemini::reftype"] = "multi";
        MemberSchema.Entries.Tags["gemini::reversereftype"] = "single";
        MemberSchema.LocationAccess = _schema.AddPureRelationElement("LocationAccess", LocationBase.GetRFLClassSchema(true), "Access", string.Empty);
        MemberSchema.LocationAccess.Tags["gemini::reftype"] = "single";
        MemberSchema.LocationAccess.Tags["gemini::reversereftype"] = "single";
        MemberSchema.ServerAccess = _schema.AddPureRelationElement("ServerAccess", ToolServer.GetRFLClassSchema(true), "Access", string.Empty);
        MemberSchema.ServerAccess.Tags["gemini::reftype"] = "single";
        MemberSchema.ServerAccess.Tags["gemini::reversereftype"] = "single";
        _schema.Complete = true;
      }
    }

    #region .Net properties
    public bool Enabled {
      get { return m_blnEnabled; }
      set { SetChanged(MemberSchema.Enabled, m_blnEnabled, value); m_blnEnabled = value; }
    }

    /// <summary>
    /// The getter finds the ToolDomain whose Access member refers to this list's ObjectID. Setting
    /// it changes that ToolDomain's Access, not a field of this class.
    /// </summary>
    public ToolDomain DomainAccess {
      get { return Contexts.GetInstanceFrom<ToolDomain>(DBContext, ToolDomain.MemberSchema.Access, ObjectID); }
      // For example, if domain A points here and B is assigned, A.Access becomes null, then
      // B.Access becomes this. Assigning A again skips the clearing but still sets A.Access.
      // Assigning null only clears A.
      set { ToolDomain oldValue = DomainAccess; if (oldValue != value) { if (oldValue != null) oldValue.Access = null; } if (value != null) value.Access = this; }
    }

    /// <summary>
    /// The getter returns every AdmissionEntry whose AdmissionList reference equals this ObjectID.
    /// </summary>
    public SellenorDBCollection<AdmissionEntry> Entries {
      get { return Contexts.GetInstances<AdmissionEntry>(DBContext, AdmissionEntry.MemberSchema.AdmissionList, ObjectID); }
      // The Set mode replaces the list's whole entry collection, while EntriesAdd and
      // EntriesRemove only add or remove the entries they are given.
      set { Contexts.MaintainInstances<AdmissionEntry>(DBContext, value, AdmissionEntry.GetRFLClassSchema(true), AdmissionEntry.MemberSchema.AdmissionList, ObjectID, Contexts.MaintenanceMode.Set); }
    }

    /// <summary>
    /// Passes Add mode to the same MaintainInstances call that the Entries setter uses. Only the
    /// entries in others are affected.
    /// </summary>
    public void EntriesAdd(SellenorDBCollection<AdmissionEntry> others) {
      Contexts.MaintainInstances<AdmissionEntry>(DBContext, others, AdmissionEntry.GetRFLClassSchema(true), AdmissionEntry.MemberSchema.AdmissionList, ObjectID, Contexts.MaintenanceMode.Add);
    }
    /// <summary>
    /// Remove mode, with the same arguments as EntriesAdd.
    /// </summary>
    public void EntriesRemove(SellenorDBCollection<AdmissionEntry> others) {
      Contexts.MaintainInstances<AdmissionEntry>(DBContext, others, AdmissionEntry.GetRFLClassSchema(true), AdmissionEntry.MemberSchema.AdmissionList, ObjectID, Contexts.MaintenanceMode.Remove);
    }

    /// <summary>
    /// Works like DomainAccess, here through LocationBase.MemberSchema.Access.
    /// </summary>
    public LocationBase LocationAccess {
      get { return Contexts.GetInstanceFrom<LocationBase>(DBContext, LocationBase.MemberSchema.Access, ObjectID); }
      set { LocationBase oldValue = LocationAccess; if (oldValue != value) { if (oldValue != null) oldValue.Access = null; } if (value != null) value.Access = this; }
    }

    /// <summary>
    /// Works like DomainAccess, here through ToolServer.MemberSchema.Access.
    /// </summary>
    public ToolServer ServerAccess {
      get { return Contexts.GetInstanceFrom<ToolServer>(DBContext, ToolServer.MemberSchema.Access, ObjectID); }
      set { ToolServer oldValue = ServerAccess; if (oldValue != value) { if (oldValue != null) oldValue.Access = null; } if (value != null) value.Access = this; }
    }

    #endregion
    #region shortcuts for delegation

    #endregion

    /// <summary>
    /// Enabled is the only stored member. The other four elements describe the computed relations.
    /// </summary>
    public class MemberSchema : SellenorDBEntityTC.MemberSchema {
      #region properties
      public static SellenorRFLSchemaElement Enabled { get; internal set; }

      public static SellenorRFLSchemaElement DomainAccess { get; internal set; }

      public static SellenorRFLSchemaElement Entries { get; internal set; }

      public static SellenorRFLSchemaElement LocationAccess { get; internal set; }

      public static SellenorRFLSchemaElement ServerAccess { get; internal set; }

      #endregion
    }

    #region constructors / destructors
    public AdmissionList()
      : base() {
      m_blnEnabled = false;
    } // AdmissionList

    public AdmissionList(AdmissionList other) : base(other) {
      m_blnEnabled = other.m_blnEnabled;
    }

    #endregion

    #region more stuff

    #endregion
    #region support Reflection

    #region class schema handling
    public static SellenorRFLSchema ClassSchema {
      get { return GetRFLClassSchema(false); }
    }

    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    public override SellenorRFLSchema Schema {
      get { return _schema; }
    }
    #endregion

    public new AdmissionList Clone() { return (AdmissionList)CloneRFL(); }
    public override SellenorReflection CloneRFL() { return new AdmissionList(this); }

    /// <summary>Factory To create objects of our type</summary>
    private static SellenorReflection CreateRFL() { return new AdmissionList(); }
    #endregion
  }

  /// <summary>
  /// Stores a byte array and exposes a single-to-single relation to a FingerPrint. The relation is
  /// read from FingerPrint's AllowedBytesPattern reference.
  /// </summary>
  public class AllowedBytesPattern : SellenorDBEntityTC {
    // (member) Data            : byte[]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private byte[] m_binData;

    /// <summary>Reflection schema initialization</summary>
    private static SellenorRFLSchema _schema = null;
    /// <summary>
    /// Same two-stage pattern. FingerPrint's schema is requested with true, so this class gets the
    /// schema object without triggering FingerPrint's element setup.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization) {
      if (_schema == null) {
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "albytpat", "AllowedBytesPattern", "urn:schemas:group-ag:content-classes:allowedbytespattern", "AllowedBytesPattern", typeof(AllowedBytesPattern).Namespace);
      }
      if ((!ignoreInitialization) && (!_schema.Complete)) {
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "albytpat";
        // Registered as a byte[] element. Data starts as null, unlike the string members in
        // ADMember, which start as "".
        MemberSchema.Data = _schema.AddSchemaElement(typeof(byte[]), "Data", 0);
        // The namespace-qualified TC.FingerPrint is needed because the FingerPrint property of
        // this class has the same name as the type.
        MemberSchema.FingerPrint = _schema.AddPureRelationElement("FingerPrint", TC.FingerPrint.GetRFLClassSchema(true), "AllowedBytesPattern", string.Empty);
        MemberSchema.FingerPrint.Tags["gemini::reftype"] = "single";
        MemberSchema.FingerPrint.Tags["gemini::reversereftype"] = "single";
        _schema.Complete = true;
      }
    }

    #region .Net properties
    /// <summary>
    /// The setter stores the array it receives and gives it to SetChanged as the new value.
    /// </summary>
    public byte[] Data {
      get { return m_binData; }
      set { SetChanged(MemberSchema.Data, m_binData, value); m_binData = value; }
    }

    public FingerPrint FingerPrint {
      // Finds the FingerPrint whose AllowedBytesPattern reference points at this ObjectID.
      get { return Contexts.GetInstanceFrom<FingerPrint>(DBContext, TC.FingerPrint.MemberSchema.AllowedBytesPattern, ObjectID); }
      // Reads the current partner through this.FingerPrint. The old partner is unlinked only when
      // a different value is assigned, and the new partner then gets this as its
      // AllowedBytesPattern.
      set { FingerPrint oldValue = this.FingerPrint; if (oldValue != value) { if (oldValue != null) oldValue.AllowedBytesPattern = null; } if (value != null) value.AllowedBytesPattern = this; }
    }

    #endregion
    #region shortcuts for delegation

    #endregion

    /// <summary>
    /// This class is marked `new` while the other MemberSchema classes that derive directly from
    /// SellenorDBEntityTC.MemberSchema are not. In both cases it hides the base nested class of the same
    /// name.
    /// </summary>
    public new class MemberSchema : SellenorDBEntityTC.MemberSchema {
      #region properties

      public static SellenorRFLSchemaElement Data { get; internal set; }

      public static SellenorRFLSchemaElement FingerPrint { get; internal set; }

      #endregion
    }

    #region constructors / destructors
    /// <summary>
    /// Data starts as null. The FingerPrint relation has no field to initialize.
    /// </summary>
    public AllowedBytesPattern()
      : base() {
      m_binData = null;
    } // AllowedBytesPattern

    public AllowedBytesPattern(AllowedBytesPattern other) : base(other) {
      m_binData = other.m_binData;
    }

    #endregion

    #region more stuff

    #endregion
    #region support Reflection

    #region class schema handling
    public static SellenorRFLSchema ClassSchema {
      get { return GetRFLClassSchema(false); }
    }

    /// <summary>
    /// Same as the other classes: passing false builds the full schema, with SellenorDBEntityTC's
    /// schema as its parent.
    /// </summary>
    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    public override SellenorRFLSchema Schema {
      get { return _schema; }
    }
    #endregion

    /// <summary>
    /// Returns CloneRFL's result cast to AllowedBytesPattern. CloneRFL builds the copy through the
    /// copy constructor.
    /// </summary>
    public new AllowedBytesPattern Clone() { return (AllowedBytesPattern)CloneRFL(); }
    public override SellenorReflection CloneRFL() { return new AllowedBytesPattern(this); }

    /// <summary>Factory To create objects of our type</summary>
    private static SellenorReflection CreateRFL() { return new AllowedBytesPattern(); }
    #endregion
  }

}
