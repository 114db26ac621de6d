using MelvoRa.Gemini;
using System.Diagnostics;

namespace Clerk
{
  /*******************************************/
  /*** Class MN_Del_ToGroups ***/
  /*******************************************/

  /// <summary>
  /// A resource element representing a persistent DB entity (i.e. relational classes and attributes aswell as typed spaces).  The fact that an element is marked with persistent means that it is connected to a back-end that provides ‘persistence’ and is offering ‘Data Base’ features.
  /// </summary>
  public class MN_Del_ToGroups
    : SellenorDBEntityClerkMN
  {
    #region members
    /// <summary>
    /// Definitions of the referenc enames.  Reference names identify reference attributes at runtime (i.e. binding, getting, setting) and better represent the role of the referenced context within the referencing context.
    /// </summary>
    public class MemberSchema
      : MelvoRa.Gemini.SellenorDBEntity.MemberSchema
    {
      /// <summary>The reference definition for attribute MN_Delegation</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement MN_Delegation { get; internal set; }
      /// <summary>The reference definition for attribute MN_DirectoryGroup</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement MN_DirectoryGroup { get; internal set; }
    } // public class MemberSchema
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refMN_Delegation;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refMN_DirectoryGroup;
    #endregion // members

    #region schema
    private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;

    /// <summary>
    /// Schema setup runs in two stages. The schema object is always created on the first call, but
    /// its parent, tags and reference elements are filled in only when ignoreInitialization is
    /// false and the schema is not yet Complete. A call with true only ensures the object exists
    /// and returns it unfilled.
    /// </summary>
    private static void InitSchema( bool ignoreInitialization )
    {
      // create the representation instance...
      if ( _schema == null )
      {
        // The factory delegate lets the framework build empty MN_Del_ToGroups instances through
        // the parameterless constructor. The key "mn_del_togroups" is repeated as the classkey tag
        // below, so the two must be changed together.
        _schema = MelvoRa.Gemini.SellenorRFLSchema.CreateMN( new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory( CreateRFL ),
          "mn_del_togroups", "MN_Del_ToGroups", "urn:schemas:group-ag:content-classes:mn_del_togroups", "MN_Del_ToGroups", typeof( MN_Del_ToGroups ).Namespace );
      }
      // initialize the schema
      if ( !ignoreInitialization && !_schema.Complete )
      {
        // The parent schema is requested with false, so the base link schema is fully initialized
        // before this one builds on it.
        _schema.Parent = SellenorDBEntityClerkMN.GetRFLClassSchema( false );
        _schema.Tags["classkey"] = "mn_del_togroups";
        _schema.Tags["gemini::generated"] = "true";
        // The related class schema is requested with true, which asks only for the schema object
        // and not its full initialization. "DelegatedToGroups" names the opposite end of this link
        // as seen from Delegation.
        MN_Del_ToGroups.MemberSchema.MN_Delegation = _schema.AddRelationSchemaElement( typeof( Delegation ), "MN_Delegation_RefID", Delegation.GetRFLClassSchema( true ), "DelegatedToGroups" );
        // reftype "mn" marks this element as one side of a many-to-many link. reversereftype
        // "multi" says the opposite end holds many link rows.
        MN_Del_ToGroups.MemberSchema.MN_Delegation.Tags["gemini::reversereftype"] = "multi";
        MN_Del_ToGroups.MemberSchema.MN_Delegation.Tags["gemini::reftype"] = "mn";
        // "DelegatedBy" is the opposite end name on DirectoryGroup. MN_Del_ToUsers uses the same
        // name on DirectoryUser, which is a different class.
        MN_Del_ToGroups.MemberSchema.MN_DirectoryGroup = _schema.AddRelationSchemaElement( typeof( DirectoryGroup ), "MN_DirectoryGroup_RefID", DirectoryGroup.GetRFLClassSchema( true ), "DelegatedBy" );
        MN_Del_ToGroups.MemberSchema.MN_DirectoryGroup.Tags["gemini::reversereftype"] = "multi";
        MN_Del_ToGroups.MemberSchema.MN_DirectoryGroup.Tags["gemini::reftype"] = "mn";
        // mark attribute
        _schema.Complete = true;
      }
    } // private static void InitSchema(bool ignoreInitialization)

    /// <summary>
    /// Access to the MN_Delegation reference.
    /// </summary>
    public Delegation MN_Delegation
    {
      // Only the ID is stored, so the instance is looked up through DBContext on every read. An ID
      // of 0 stands for no reference, as set by the constructor.
      get { return MelvoRa.Gemini.Contexts.GetInstance<Delegation>( this.DBContext, m_refMN_Delegation ); }
      set
      {
        long lID = MelvoRa.Gemini.Contexts.GetObjectID( value );
        // SetChanged runs before the field is overwritten so it still receives the old ID next to
        // the new one. Swapping these two lines would pass the new ID twice.
        this.SetChanged( MemberSchema.MN_Delegation, m_refMN_Delegation, lID );
        m_refMN_Delegation = lID;
      }
    }

    /// <summary>
    /// Access to the actual reference index value.
    /// </summary>
    public long MN_Delegation_RefID
    {
      get { return m_refMN_Delegation; }
      set
      {
        // This sets the raw ID without resolving an object. It is tracked exactly like the object
        // setter, so both paths record the same change.
        this.SetChanged( MemberSchema.MN_Delegation, m_refMN_Delegation, value );
        m_refMN_Delegation = value;
      }
    }

    /// <summary>
    /// Access to the MN_DirectoryGroup reference.
    /// </summary>
    public DirectoryGroup MN_DirectoryGroup
    {
      get { return MelvoRa.Gemini.Contexts.GetInstance<DirectoryGroup>( this.DBContext, m_refMN_DirectoryGroup ); }
      set
      {
        // The object is reduced to its ID before change tracking, so the record holds only the ID.
        long lID = MelvoRa.Gemini.Contexts.GetObjectID( value );
        // Old value first, then the new one; the field is assigned only afterwards.
        this.SetChanged( MemberSchema.MN_DirectoryGroup, m_refMN_DirectoryGroup, lID );
        m_refMN_DirectoryGroup = lID;
      }
    }

    /// <summary>
    /// Access to the actual reference index value.
    /// </summary>
    public long MN_DirectoryGroup_RefID
    {
      get { return m_refMN_DirectoryGroup; }
      set
      {
        this.SetChanged( MemberSchema.MN_DirectoryGroup, m_refMN_DirectoryGroup, value );
        m_refMN_DirectoryGroup = value;
      }
    }
    #endregion schema

    #region construction
    /// <summary>
    /// Constructs an instance of this entity
    /// </summary>
    /// <returns>A new and empty instance of this entity.</returns>
    public MN_Del_ToGroups()
    {
      // ensure that all 'none' references are consistent...
      m_refMN_Delegation = 0;
      // Zero is the "no reference" value that both IDs hold until they are set.
      m_refMN_DirectoryGroup = 0;
    }

    /// <summary>
    /// Constructs an exact clone of another instance of this entity.
    /// </summary>
    public MN_Del_ToGroups( MN_Del_ToGroups other )
      : base( other )
    {
    }
    #endregion // construction

    #region RFL

    /// <summary>
    /// Get the representation object of the class schema describing the class.
    /// </summary>
    public static new MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      // Reading ClassSchema always requests full initialization, unlike GetRFLClassSchema(true).
      get { return GetRFLClassSchema( false ); }
    }

    /// <summary>
    /// Gets the actual schema object of the object instance.
    /// </summary>
    /// <returns>the schema of the object instance.</returns>
    public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
    {
      // The schema object is created here on first use. It is filled only when
      // ignoreInitialization is false.
      InitSchema( ignoreInitialization );
      return _schema;
    }

    /// <summary>
    /// Get the representation object of the class schema describing the dynamic type if the object.
    /// </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      // This returns the static field without triggering InitSchema. It stays null until
      // ClassSchema or GetRFLClassSchema has run at least once.
      get { return _schema; }
    }

    /// <summary>
    /// Clones this instance to a new instance with identical values.
    /// </summary>
    /// <returns>the cloned instance.</returns>
    public MN_Del_ToGroups Clone()
    {
      // The cast relies on CloneRFL returning a new MN_Del_ToGroups built through the copy
      // constructor.
      return (MN_Del_ToGroups)this.CloneRFL();
    }
    /// <summary>
    /// Clones the gemini object to a new instance of the same type with identical values.
    /// </summary>
    /// <returns>the cloned instance.</returns>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new MN_Del_ToGroups( this );
    }

    /// <summary>
    /// This is the factory handed to CreateMN. It produces an empty link with both IDs at 0.
    /// </summary>
    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new MN_Del_ToGroups();
    }
    #endregion // RFL
  } // public class MN_Del_ToGroups

  /*******************************************/
  /*** Class MN_Del_ToUsers ***/
  /*******************************************/

  /// <summary>
  /// A resource element representing a persistent DB entity (i.e. relational classes and attributes aswell as typed spaces).  The fact that an element is marked with persistent means that it is connected to a back-end that provides ‘persistence’ and is offering ‘Data Base’ features.
  /// </summary>
  public class MN_Del_ToUsers
    : SellenorDBEntityClerkMN
  {
    #region members
    /// <summary>
    /// Definitions of the referenc enames.  Reference names identify reference attributes at runtime (i.e. binding, getting, setting) and better represent the role of the referenced context within the referencing context.
    /// </summary>
    public class MemberSchema
      : MelvoRa.Gemini.SellenorDBEntity.MemberSchema
    {
      /// <summary>The reference definition for attribute MN_Delegation</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement MN_Delegation { get; internal set; }
      /// <summary>The reference definition for attribute MN_DirectoryUser</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement MN_DirectoryUser { get; internal set; }
    } // public class MemberSchema
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refMN_Delegation;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refMN_DirectoryUser;
    #endregion // members

    #region schema
    private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;

    /// <summary>
    /// This is the same two-stage setup as MN_Del_ToGroups. The object is always created, and the
    /// contents are added only once, when ignoreInitialization is false. Complete is set last, so
    /// if a step throws, a later call repeats the whole block.
    /// </summary>
    private static void InitSchema( bool ignoreInitialization )
    {
      // create the representation instance...
      if ( _schema == null )
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.CreateMN( new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory( CreateRFL ),
          "mn_del_tousers", "MN_Del_ToUsers", "urn:schemas:group-ag:content-classes:mn_del_tousers", "MN_Del_ToUsers", typeof( MN_Del_ToUsers ).Namespace );
      }
      // initialize the schema
      if ( !ignoreInitialization && !_schema.Complete )
      {
        // Requesting the parent with false completes the base link schema first.
        _schema.Parent = SellenorDBEntityClerkMN.GetRFLClassSchema( false );
        _schema.Tags["classkey"] = "mn_del_tousers";
        _schema.Tags["gemini::generated"] = "true";
        // "DelegatedToUsers" names this link on the Delegation side. The Delegation schema is
        // requested with true, so it is only fetched, not initialized.
        MN_Del_ToUsers.MemberSchema.MN_Delegation = _schema.AddRelationSchemaElement( typeof( Delegation ), "MN_Delegation_RefID", Delegation.GetRFLClassSchema( true ), "DelegatedToUsers" );
        MN_Del_ToUsers.MemberSchema.MN_Delegation.Tags["gemini::reversereftype"] = "multi";
        MN_Del_ToUsers.MemberSchema.MN_Delegation.Tags["gemini::reftype"] = "mn";
        // "DelegatedBy" names this link on the DirectoryUser side.
        MN_Del_ToUsers.MemberSchema.MN_DirectoryUser = _schema.AddRelationSchemaElement( typeof( DirectoryUser ), "MN_DirectoryUser_RefID", DirectoryUser.GetRFLClassSchema( true ), "DelegatedBy" );
        MN_Del_ToUsers.MemberSchema.MN_DirectoryUser.Tags["gemini::reversereftype"] = "multi";
        MN_Del_ToUsers.MemberSchema.MN_DirectoryUser.Tags["gemini::reftype"] = "mn";
        // mark attribute
        _schema.Complete = true;
      }
    } // private static void InitSchema(bool ignoreInitialization)

    /// <summary>
    /// Access to the MN_Delegation reference.
    /// </summary>
    public Delegation MN_Delegation
    {
      // The stored ID is resolved through DBContext on each read, and 0 means no reference.
      get { return MelvoRa.Gemini.Contexts.GetInstance<Delegation>( this.DBContext, m_refMN_Delegation ); }
      set
      {
        long lID = MelvoRa.Gemini.Contexts.GetObjectID( value );
        // The old ID must reach SetChanged before the field is replaced.
        this.SetChanged( MemberSchema.MN_Delegation, m_refMN_Delegation, lID );
        m_refMN_Delegation = lID;
      }
    }

    /// <summary>
    /// Access to the actual reference index value.
    /// </summary>
    public long MN_Delegation_RefID
    {
      get { return m_refMN_Delegation; }
      set
      {
        // The raw ID setter records the change the same way as the object setter.
        this.SetChanged( MemberSchema.MN_Delegation, m_refMN_Delegation, value );
        m_refMN_Delegation = value;
      }
    }

    /// <summary>
    /// Access to the MN_DirectoryUser reference.
    /// </summary>
    public DirectoryUser MN_DirectoryUser
    {
      get { return MelvoRa.Gemini.Contexts.GetInstance<DirectoryUser>( this.DBContext, m_refMN_DirectoryUser ); }
      set
      {
        long lID = MelvoRa.Gemini.Contexts.GetObjectID( value );
        // Change tracking gets the previous ID first, then the field is updated.
        this.SetChanged( MemberSchema.MN_DirectoryUser, m_refMN_DirectoryUser, lID );
        m_refMN_DirectoryUser = lID;
      }
    }

    /// <summary>
    /// Access to the actual reference index value.
    /// </summary>
    public long MN_DirectoryUser_RefID
    {
      get { return m_refMN_DirectoryUser; }
      set
      {
        this.SetChanged( MemberSchema.MN_DirectoryUser, m_refMN_DirectoryUser, value );
        m_refMN_DirectoryUser = value;
      }
    }
    #endregion schema

    #region construction
    /// <summary>
    /// Constructs an instance of this entity
    /// </summary>
    /// <returns>A new and empty instance of this entity.</returns>
    public MN_Del_ToUsers()
    {
      // ensure that all 'none' references are consistent...
      m_refMN_Delegation = 0;
      // Zero marks an unset reference on both ends.
      m_refMN_DirectoryUser = 0;
    }

    /// <summary>
    /// Constructs an exact clone of another instance of this entity.
    /// </summary>
    public MN_Del_ToUsers( MN_Del_ToUsers other )
      : base( other )
    {
    }
    #endregion // construction

    #region RFL

    /// <summary>
    /// Get the representation object of the class schema describing the class.
    /// </summary>
    public static new MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema( false ); }
    }

    /// <summary>
    /// Gets the actual schema object of the object instance.
    /// </summary>
    /// <returns>the schema of the object instance.</returns>
    public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
    {
      // Creates the schema object if it is absent. It is filled only when the argument is false.
      InitSchema( ignoreInitialization );
      return _schema;
    }

    /// <summary>
    /// Get the representation object of the class schema describing the dynamic type if the object.
    /// </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      // This does not trigger initialization and is null before any static schema access.
      get { return _schema; }
    }

    /// <summary>
    /// Clones this instance to a new instance with identical values.
    /// </summary>
    /// <returns>the cloned instance.</returns>
    public MN_Del_ToUsers Clone()
    {
      return (MN_Del_ToUsers)this.CloneRFL();
    }
    /// <summary>
    /// Clones the gemini object to a new instance of the same type with identical values.
    /// </summary>
    /// <returns>the cloned instance.</returns>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new MN_Del_ToUsers( this );
    }

    /// <summary>
    /// This is the factory given to CreateMN for building empty link rows.
    /// </summary>
    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new MN_Del_ToUsers();
    }
    #endregion // RFL
  } // public class MN_Del_ToUsers

  /*******************************************/
  /*** Class MN_Notification_Image ***/
  /*******************************************/

  /// <summary>
  /// A resource element representing a persistent DB entity (i.e. relational classes and attributes aswell as typed spaces).  The fact that an element is marked with persistent means that it is connected to a back-end that provides ‘persistence’ and is offering ‘Data Base’ features.
  /// </summary>
  public class MN_Notification_Image
    : SellenorDBEntityClerkMN
  {
    #region members
    /// <summary>
    /// Definitions of the referenc enames.  Reference names identify reference attributes at runtime (i.e. binding, getting, setting) and better represent the role of the referenced context within the referencing context.
    /// </summary>
    public class MemberSchema
      : MelvoRa.Gemini.SellenorDBEntity.MemberSchema
    {
      /// <summary>The reference definition for attribute MN_Image</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement MN_Image { get; internal set; }
      /// <summary>The reference definition for attribute MN_NotificationTpl</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement MN_NotificationTpl { get; internal set; }
    } // public class MemberSchema
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refMN_Image;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refMN_NotificationTpl;
    #endregion // members

    #region schema
    private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;

    /// <summary>
    /// Same two-stage setup: the object is created on the first call, and its parent, tags and both
    /// reference elements are added once when ignoreInitialization is false. Complete is set only
    /// at the end of that block.
    /// </summary>
    private static void InitSchema( bool ignoreInitialization )
    {
      // create the representation instance...
      if ( _schema == null )
      {
        // The key "mn_notification_image" must match the classkey tag written below.
        _schema = MelvoRa.Gemini.SellenorRFLSchema.CreateMN( new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory( CreateRFL ),
          "mn_notification_image", "MN_Notification_Image", "urn:schemas:group-ag:content-classes:mn_notification_image", "MN_Notification_Image", typeof( MN_Notification_Image ).Namespace );
      }
      // initialize the schema
      if ( !ignoreInitialization && !_schema.Complete )
      {
        _schema.Parent = SellenorDBEntityClerkMN.GetRFLClassSchema( false );
        _schema.Tags["classkey"] = "mn_notification_image";
        _schema.Tags["gemini::generated"] = "true";
        // "Notifications" names this link as seen from Image. The Image schema is requested with
        // true and so is not initialized here.
        MN_Notification_Image.MemberSchema.MN_Image = _schema.AddRelationSchemaElement( typeof( Image ), "MN_Image_RefID", Image.GetRFLClassSchema( true ), "Notifications" );
        MN_Notification_Image.MemberSchema.MN_Image.Tags["gemini::reversereftype"] = "multi";
        MN_Notification_Image.MemberSchema.MN_Image.Tags["gemini::reftype"] = "mn";
        // "Images" names this link as seen from NotificationTpl.
        MN_Notification_Image.MemberSchema.MN_NotificationTpl = _schema.AddRelationSchemaElement( typeof( NotificationTpl ), "MN_NotificationTpl_RefID", NotificationTpl.GetRFLClassSchema( true ), "Images" );
        MN_Notification_Image.MemberSchema.MN_NotificationTpl.Tags["gemini::reversereftype"] = "multi";
        MN_Notification_Image.MemberSchema.MN_NotificationTpl.Tags["gemini::reftype"] = "mn";
        // mark attribute
        _schema.Complete = true;
      }
    } // private static void InitSchema(bool ignoreInitialization)

    /// <summary>
    /// Access to the MN_Image reference.
    /// </summary>
    public Image MN_Image
    {
      // The Image is looked up from the stored ID through DBContext on each read, and 0 means
      // none.
      get { return MelvoRa.Gemini.Contexts.GetInstance<Image>( this.DBContext, m_refMN_Image ); }
      set
      {
        long lID = MelvoRa.Gemini.Contexts.GetObjectID( value );
        // The previous ID goes to SetChanged before the field changes.
        this.SetChanged( MemberSchema.MN_Image, m_refMN_Image, lID );
        m_refMN_Image = lID;
      }
    }

    /// <summary>
    /// Access to the actual reference index value.
    /// </summary>
    public long MN_Image_RefID
    {
      get { return m_refMN_Image; }
      set
      {
        // The raw ID path is tracked just like the object setter.
        this.SetChanged( MemberSchema.MN_Image, m_refMN_Image, value );
        m_refMN_Image = value;
      }
    }

    /// <summary>
    /// Access to the MN_NotificationTpl reference.
    /// </summary>
    public NotificationTpl MN_NotificationTpl
    {
      get { return MelvoRa.Gemini.Contexts.GetInstance<NotificationTpl>( this.DBContext, m_refMN_NotificationTpl ); }
      set
      {
        long lID = MelvoRa.Gemini.Contexts.GetObjectID( value );
        // The old ID is recorded first, then the field takes the new one.
        this.SetChanged( MemberSchema.MN_NotificationTpl, m_refMN_NotificationTpl, lID );
        m_refMN_NotificationTpl = lID;
      }
    }

    /// <summary>
    /// Access to the actual reference index value.
    /// </summary>
    public long MN_NotificationTpl_RefID
    {
      get { return m_refMN_NotificationTpl; }
      set
      {
        this.SetChanged( MemberSchema.MN_NotificationTpl, m_refMN_NotificationTpl, value );
        m_refMN_NotificationTpl = value;
      }
    }
    #endregion schema

    #region construction
    /// <summary>
    /// Constructs an instance of this entity
    /// </summary>
    /// <returns>A new and empty instance of this entity.</returns>
    public MN_Notification_Image()
    {
      // ensure that all 'none' references are consistent...
      m_refMN_Image = 0;
      // Both ends start at 0, the "no reference" value.
      m_refMN_NotificationTpl = 0;
    }

    /// <summary>
    /// Constructs an exact clone of another instance of this entity.
    /// </summary>
    public MN_Notification_Image( MN_Notification_Image other )
      : base( other )
    {
    }
    #endregion // construction

    #region RFL

    /// <summary>
    /// Get the representation object of the class schema describing the class.
    /// </summary>
    public static new MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema( false ); }
    }

    /// <summary>
    /// Gets the actual schema object of the object instance.
    /// </summary>
    /// <returns>the schema of the object instance.</returns>
    public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
    {
      // The schema is filled only when ignoreInitialization is false.
      InitSchema( ignoreInitialization );
      return _schema;
    }

    /// <summary>
    /// Get the representation object of the class schema describing the dynamic type if the object.
    /// </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      // Returns the field as is, which is null until the class schema has been requested.
      get { return _schema; }
    }

    /// <summary>
    /// Clones this instance to a new instance with identical values.
    /// </summary>
    /// <returns>the cloned instance.</returns>
    public MN_Notification_Image Clone()
    {
      return (MN_Notification_Image)this.CloneRFL();
    }
    /// <summary>
    /// Clones the gemini object to a new instance of the same type with identical values.
    /// </summary>
    /// <returns>the cloned instance.</returns>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new MN_Notification_Image( this );
    }

    /// <summary>
    /// This is the factory for empty instances used by CreateMN.
    /// </summary>
    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new MN_Notification_Image();
    }
    #endregion // RFL
  } // public class MN_Notification_Image

  /*******************************************/
  /*** Class MN_Pol_Groups ***/
  /*******************************************/

  /// <summary>
  /// A resource element representing a persistent DB entity (i.e. relational classes and attributes aswell as typed spaces).  The fact that an element is marked with persistent means that it is connected to a back-end that provides ‘persistence’ and is offering ‘Data Base’ features.
  /// </summary>
  public class MN_Pol_Groups
    : SellenorDBEntityClerkMN
  {
    #region members
    /// <summary>
    /// Definitions of the referenc enames.  Reference names identify reference attributes at runtime (i.e. binding, getting, setting) and better represent the role of the referenced context within the referencing context.
    /// </summary>
    public class MemberSchema
      : MelvoRa.Gemini.SellenorDBEntity.MemberSchema
    {
      /// <summary>The reference definition for attribute MN_DirectoryGroup</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement MN_DirectoryGroup { get; internal set; }
      /// <summary>The reference definition for attribute MN_PolicyItem</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement MN_PolicyItem { get; internal set; }
    } // public class MemberSchema
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refMN_DirectoryGroup;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refMN_PolicyItem;
    #endregion // members

    #region schema
    private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;

    /// <summary>
    /// Same two-stage setup. The schema object is always created, and its contents are added once,
    /// only when ignoreInitialization is false, with Complete marked last.
    /// </summary>
    private static void InitSchema( bool ignoreInitialization )
    {
      // create the representation instance...
      if ( _schema == null )
      {
        // "mn_pol_groups" is repeated as the classkey tag and must stay in step with it.
        _schema = MelvoRa.Gemini.SellenorRFLSchema.CreateMN( new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory( CreateRFL ),
          "mn_pol_groups", "MN_Pol_Groups", "urn:schemas:group-ag:content-classes:mn_pol_groups", "MN_Pol_Groups", typeof( MN_Pol_Groups ).Namespace );
      }
      // initialize the schema
      if ( !ignoreInitialization && !_schema.Complete )
      {
        _schema.Parent = SellenorDBEntityClerkMN.GetRFLClassSchema( false );
        _schema.Tags["classkey"] = "mn_pol_groups";
        _schema.Tags["gemini::generated"] = "true";
        // "PolicyItems" is the opposite end name on DirectoryGroup. MN_Pol_Users uses the same
        // name on DirectoryUser.
        MN_Pol_Groups.MemberSchema.MN_DirectoryGroup = _schema.AddRelationSchemaElement( typeof( DirectoryGroup ), "MN_DirectoryGroup_RefID", DirectoryGroup.GetRFLClassSchema( true ), "PolicyItems" );
        MN_Pol_Groups.MemberSchema.MN_DirectoryGroup.Tags["gemini::reversereftype"] = "multi";
        MN_Pol_Groups.MemberSchema.MN_DirectoryGroup.Tags["gemini::reftype"] = "mn";
        // "AffectedGroups" names this link on the PolicyItem side. The PolicyItem schema is only
        // fetched, with true.
        MN_Pol_Groups.MemberSchema.MN_PolicyItem = _schema.AddRelationSchemaElement( typeof( PolicyItem ), "MN_PolicyItem_RefID", PolicyItem.GetRFLClassSchema( true ), "AffectedGroups" );
        MN_Pol_Groups.MemberSchema.MN_PolicyItem.Tags["gemini::reversereftype"] = "multi";
        MN_Pol_Groups.MemberSchema.MN_PolicyItem.Tags["gemini::reftype"] = "mn";
        // mark attribute
        _schema.Complete = true;
      }
    } // private static void InitSchema(bool ignoreInitialization)

    /// <summary>
    /// Access to the MN_DirectoryGroup reference.
    /// </summary>
    public DirectoryGroup MN_DirectoryGroup
    {
      // Resolved from the stored ID on each read, and 0 means no group.
      get { return MelvoRa.Gemini.Contexts.GetInstance<DirectoryGroup>( this.DBContext, m_refMN_DirectoryGroup ); }
      set
      {
        long lID = MelvoRa.Gemini.Contexts.GetObjectID( value );
        // SetChanged needs the old ID, so it runs before the assignment.
        this.SetChanged( MemberSchema.MN_DirectoryGroup, m_refMN_DirectoryGroup, lID );
        m_refMN_DirectoryGroup = lID;
      }
    }

    /// <summary>
    /// Access to the actual reference index value.
    /// </summary>
    public long MN_DirectoryGroup_RefID
    {
      get { return m_refMN_DirectoryGroup; }
      set
      {
        // The raw ID setter keeps the same change tracking as the object setter.
        this.SetChanged( MemberSchema.MN_DirectoryGroup, m_refMN_DirectoryGroup, value );
        m_refMN_DirectoryGroup = value;
      }
    }

    /// <summary>
    /// Access to the MN_PolicyItem reference.
    /// </summary>
    public PolicyItem MN_PolicyItem
    {
      get { return MelvoRa.Gemini.Contexts.GetInstance<PolicyItem>( this.DBContext, m_refMN_PolicyItem ); }
      set
      {
        long lID = MelvoRa.Gemini.Contexts.GetObjectID( value );
        // The previous ID is recorded before the field is replaced.
        this.SetChanged( MemberSchema.MN_PolicyItem, m_refMN_PolicyItem, lID );
        m_refMN_PolicyItem = lID;
      }
    }

    /// <summary>
    /// Access to the actual reference index value.
    /// </summary>
    public long MN_PolicyItem_RefID
    {
      get { return m_refMN_PolicyItem; }
      set
      {
        this.SetChanged( MemberSchema.MN_PolicyItem, m_refMN_PolicyItem, value );
        m_refMN_PolicyItem = value;
      }
    }
    #endregion schema

    #region construction
    /// <summary>
    /// Constructs an instance of this entity
    /// </summary>
    /// <returns>A new and empty instance of this entity.</returns>
    public MN_Pol_Groups()
    {
      // ensure that all 'none' references are consistent...
      m_refMN_DirectoryGroup = 0;
      // Zero is the unset value for both references.
      m_refMN_PolicyItem = 0;
    }

    /// <summary>
    /// Constructs an exact clone of another instance of this entity.
    /// </summary>
    public MN_Pol_Groups( MN_Pol_Groups other )
      : base( other )
    {
    }
    #endregion // construction

    #region RFL

    /// <summary>
    /// Get the representation object of the class schema describing the class.
    /// </summary>
    public static new MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema( false ); }
    }

    /// <summary>
    /// Gets the actual schema object of the object instance.
    /// </summary>
    /// <returns>the schema of the object instance.</returns>
    public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
    {
      // Creates the schema object if needed and fills it only when the argument is false.
      InitSchema( ignoreInitialization );
      return _schema;
    }

    /// <summary>
    /// Get the representation object of the class schema describing the dynamic type if the object.
    /// </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      // This does not initialize the schema and is null before the first static schema access.
      get { return _schema; }
    }

    /// <summary>
    /// Clones this instance to a new instance with identical values.
    /// </summary>
    /// <returns>the cloned instance.</returns>
    public MN_Pol_Groups Clone()
    {
      return (MN_Pol_Groups)this.CloneRFL();
    }
    /// <summary>
    /// Clones the gemini object to a new instance of the same type with identical values.
    /// </summary>
    /// <returns>the cloned instance.</returns>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new MN_Pol_Groups( this );
    }

    /// <summary>
    /// This is the factory given to CreateMN.
    /// </summary>
    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new MN_Pol_Groups();
    }
    #endregion // RFL
  } // public class MN_Pol_Groups

  /*******************************************/
  /*** Class MN_Pol_Users ***/
  /*******************************************/

  /// <summary>
  /// A resource element representing a persistent DB entity (i.e. relational classes and attributes aswell as typed spaces).  The fact that an element is marked with persistent means that it is connected to a back-end that provides ‘persistence’ and is offering ‘Data Base’ features.
  /// </summary>
  public class MN_Pol_Users
    : SellenorDBEntityClerkMN
  {
    #region members
    /// <summary>
    /// Definitions of the referenc enames.  Reference names identify reference attributes at runtime (i.e. binding, getting, setting) and better represent the role of the referenced context within the referencing context.
    /// </summary>
    public class MemberSchema
      : MelvoRa.Gemini.SellenorDBEntity.MemberSchema
    {
      /// <summary>The reference definition for attribute MN_DirectoryUser</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement MN_DirectoryUser { get; internal set; }
      /// <summary>The reference definition for attribute MN_PolicyItem</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement MN_PolicyItem { get; internal set; }
    } // public class MemberSchema
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refMN_DirectoryUser;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refMN_PolicyItem;
    #endregion // members

    #region schema
    private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;

    /// <summary>
    /// Same two-stage setup. The schema is created on the first call and filled once when
    /// ignoreInitialization is false, with Complete set after all elements are added.
    /// </summary>
    private static void InitSchema( bool ignoreInitialization )
    {
      // create the representation instance...
      if ( _schema == null )
      {
        // The key "mn_pol_users" must match the classkey tag below.
        _schema = MelvoRa.Gemini.SellenorRFLSchema.CreateMN( new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory( CreateRFL ),
          "mn_pol_users", "MN_Pol_Users", "urn:schemas:group-ag:content-classes:mn_pol_users", "MN_Pol_Users", typeof( MN_Pol_Users ).Namespace );
      }
      // initialize the schema
      if ( !ignoreInitialization && !_schema.Complete )
      {
        _schema.Parent = SellenorDBEntityClerkMN.GetRFLClassSchema( false );
        _schema.Tags["classkey"] = "mn_pol_users";
        _schema.Tags["gemini::generated"] = "true";
        // "PolicyItems" names this link on the DirectoryUser side. The DirectoryUser schema is
        // requested with true, so it is not initialized here.
        MN_Pol_Users.MemberSchema.MN_DirectoryUser = _schema.AddRelationSchemaElement( typeof( DirectoryUser ), "MN_DirectoryUser_RefID", DirectoryUser.GetRFLClassSchema( true ), "PolicyItems" );
        MN_Pol_Users.MemberSchema.MN_DirectoryUser.Tags["gemini::reversereftype"] = "multi";
        MN_Pol_Users.MemberSchema.MN_DirectoryUser.Tags["gemini::reftype"] = "mn";
        // "AffectedUsers" names this link on the PolicyItem side.
        MN_Pol_Users.MemberSchema.MN_PolicyItem = _schema.AddRelationSchemaElement( typeof( PolicyItem ), "MN_PolicyItem_RefID", PolicyItem.GetRFLClassSchema( true ), "AffectedUsers" );
        MN_Pol_Users.MemberSchema.MN_PolicyItem.Tags["gemini::reversereftype"] = "multi";
        MN_Pol_Users.MemberSchema.MN_PolicyItem.Tags["gemini::reftype"] = "mn";
        // mark attribute
        _schema.Complete = true;
      }
    } // private static void InitSchema(bool ignoreInitialization)

    /// <summary>
    /// Access to the MN_DirectoryUser reference.
    /// </summary>
    public DirectoryUser MN_DirectoryUser
    {
      // Looked up from the stored ID through DBContext on each read, and 0 means no user.
      get { return MelvoRa.Gemini.Contexts.GetInstance<DirectoryUser>( this.DBContext, m_refMN_DirectoryUser ); }
      set
      {
        long lID = MelvoRa.Gemini.Contexts.GetObjectID( value );
        // The old ID must reach SetChanged before the field is overwritten.
        this.SetChanged( MemberSchema.MN_DirectoryUser, m_refMN_DirectoryUser, lID );
        m_refMN_DirectoryUser = lID;
      }
    }

    /// <summary>
    /// Access to the actual reference index value.
    /// </summary>
    public long MN_DirectoryUser_RefID
    {
      get { return m_refMN_DirectoryUser; }
      set
      {
        // The raw ID setter is tracked exactly like the object setter.
        this.SetChanged( MemberSchema.MN_DirectoryUser, m_refMN_DirectoryUser, value );
        m_refMN_DirectoryUser = value;
      }
    }

    /// <summary>
    /// Access to the MN_PolicyItem reference.
    /// </summary>
    public PolicyItem MN_PolicyItem
    {
      get { return MelvoRa.Gemini.Contexts.GetInstance<PolicyItem>( this.DBContext, m_refMN_PolicyItem ); }
      set
      {
        long lID = MelvoRa.Gemini.Contexts.GetObjectID( value );
        // Change tracking gets the previous ID first, then the field is set.
        this.SetChanged( MemberSchema.MN_PolicyItem, m_refMN_PolicyItem, lID );
        m_refMN_PolicyItem = lID;
      }
    }

    /// <summary>
    /// Access to the actual reference index value.
    /// </summary>
    public long MN_PolicyItem_RefID
    {
      get { return m_refMN_PolicyItem; }
      set
      {
        this.SetChanged( MemberSchema.MN_PolicyItem, m_refMN_PolicyItem, value );
        m_refMN_PolicyItem = value;
      }
    }
    #endregion schema

    #region construction
    /// <summary>
    /// Constructs an instance of this entity
    /// </summary>
    /// <returns>A new and empty instance of this entity.</returns>
    public MN_Pol_Users()
    {
      // ensure that all 'none' references are consistent...
      m_refMN_DirectoryUser = 0;
      // Both IDs start at 0, which stands for no reference.
      m_refMN_PolicyItem = 0;
    }

    /// <summary>
    /// Constructs an exact clone of another instance of this entity.
    /// </summary>
    public MN_Pol_Users( MN_Pol_Users other )
      : base( other )
    {
    }
    #endregion // construction

    #region RFL

    /// <summary>
    /// Get the representation object of the class schema describing the class.
    /// </summary>
    public static new MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema( false ); }
    }

    /// <summary>
    /// Gets the actual schema object of the object instance.
    /// </summary>
    /// <returns>the schema of the object instance.</returns>
    public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
    {
      // Fills the schema only when ignoreInitialization is false.
      InitSchema( ignoreInitialization );
      return _schema;
    }

    /// <summary>
    /// Get the representation object of the class schema describing the dynamic type if the object.
    /// </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      // This does not trigger InitSchema and stays null until the class schema has been requested.
      get { return _schema; }
    }

    /// <summary>
    /// Clones this instance to a new instance with identical values.
    /// </summary>
    /// <returns>the cloned instance.</returns>
    public MN_Pol_Users Clone()
    {
      return (MN_Pol_Users)this.CloneRFL();
    }
    /// <summary>
    /// Clones the gemini object to a new instance of the same type with identical values.
    /// </summary>
    /// <returns>the cloned instance.</returns>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new MN_Pol_Users( this );
    }

    /// <summary>
    /// This is the factory used by CreateMN to create empty link rows.
    /// </summary>
    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new MN_Pol_Users();
    }
    #endregion // RFL
  } // public class MN_Pol_Users
} // namespace Clerk
