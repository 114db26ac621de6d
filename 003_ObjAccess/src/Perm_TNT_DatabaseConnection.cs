using MelvoRa.Gemini;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ObjAccess {
  /// <Summary>
  /// ContentClass Object Access Access of Class Perm_TNT_DatabaseConnection to the Database in Gemini objects
  /// </Summary>
  public class Perm_TNT_DatabaseConnection : PermissionConfiguration {
    #region Schema

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;
    private static void InitSchema(Boolean ignoreInitialization) {
      if (_schema == null) {
        // Runs only while _schema is null, so the factory, short key, name and namespace are fixed
        // by the first call. Later calls reuse the same object even if it is still incomplete.
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmtntdbc", "Perm_TNT_DatabaseConnection", "urn:schemas:group-ag:content-classes:perm_tnt_databaseconnection", "Perm_TNT_DatabaseConnection", typeof (Perm_TNT_DatabaseConnection).Namespace);

      }
      // The second phase is skipped when ignoreInitialization is true, so such a caller gets a
      // schema with no parent and no tags. Complete is set only as the last step, so if anything
      // in this block throws, it stays false and the next call runs the whole block again.
      if (!ignoreInitialization && !_schema.Complete) {

        // Passing false makes the base class finish its own schema before it becomes the parent.
        // The base schema is therefore complete before this one can be marked complete.
        _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
        // The classkey tag repeats the short key passed to Create; keep the two the same if either
        // changes.
        _schema.Tags["classkey"] = "prmtntdbc";

        _schema.Complete = true;
      }
    }


    /// <summary>
    /// Constructor Perm_TNT_DatabaseConnection()
    /// </summary>
    public Perm_TNT_DatabaseConnection()
      : base() {

    }



    /// <summary>
    /// Constructor Perm_TNT_DatabaseConnection(Perm_TNT_DatabaseConnection )
    /// </summary>
    public Perm_TNT_DatabaseConnection(Perm_TNT_DatabaseConnection other)
      : base(other) {
    }

    /// <summary cref="GemClasses.Perm_TNT_DatabaseConnection.Schema">
    /// Return the schema of the class.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
      // Always asks for full initialization, so this property never returns a schema that lacks
      // its parent.
      get { return GetRFLClassSchema(false); }
    }

    /// <summary cref="GemClasses.Perm_TNT_DatabaseConnection.Schema">
    /// Return the schema of the class.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization) {
      // Builds or completes the schema on demand; when ignoreInitialization is true, the returned
      // schema may still have Complete false.
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>
    /// Return the schema of the object.
    /// </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema {
      // Returns the static field without initializing it, so this is null until ClassSchema or
      // GetRFLClassSchema has been called at least once.
      get { return _schema; }
    }





    /// <summary>
    /// The cast holds because CloneRFL below returns this exact type. An override in a subclass
    /// must return this type or a derived one, or this throws InvalidCastException.
    /// </summary>
    public Perm_TNT_DatabaseConnection Clone() {
      return (Perm_TNT_DatabaseConnection)CloneRFL();
    }

    //CloneRFL
    /// <summary>
    /// Clone into a new object.
    /// </summary>
    public override SellenorReflection CloneRFL() {
      // The copy constructor assigns the fields directly and never goes through the property
      // setters, so the copy starts without any SetChanged calls for these values.
      return new Perm_TNT_DatabaseConnection(this);
    }

    /// <summary>
    /// Handed to SellenorRFLSchema.Create as the factory, so the framework can create empty instances
    /// through the schema alone.
    /// </summary>
    private static SellenorReflection CreateRFL() {
      return new Perm_TNT_DatabaseConnection();
    }



    /// <summary> 
    /// GemClasses.Perm_TNT_DatabaseConnection.MemberSchema
    /// </summary>
    public new class MemberSchema : PermissionConfiguration.MemberSchema {
    } // schemaelements

    #endregion


  }

  /// <Summary>
  /// ContentClass Object Access Access of Class Perm_TNT_History to the  in Gemini objects
  /// </Summary>
  [Obsolete("has never been used", false)]
  public class Perm_TNT_History : PermissionEditable {
    #region Schema

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;
    private static void InitSchema(Boolean ignoreInitialization) {
      if (_schema == null) {
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmtnthist", "Perm_TNT_History", "urn:schemas:group-ag:content-classes:perm_tnt_history", "Perm_TNT_History", typeof (Perm_TNT_History).Namespace);

      }
      // Same two-phase rule as the other classes: the elements below are added only on a full
      // initialization and only once Complete is false.
      if (!ignoreInitialization && !_schema.Complete) {

        _schema.Parent = PermissionEditable.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmtnthist";
        // Mirrors the Obsolete attribute text on the class, so code that reads only the schema
        // also sees the deprecation.
        _schema.Tags["deprecated"] = "has never been used";
        // The default of 0L matches the zero the constructor assigns. MemberSchema.Purge stays
        // null until this line has run.
        MemberSchema.Purge = _schema.AddSchemaElement(typeof(System.Int64), "Purge", 0L);
        // The sqlfield tag holds "Permissions", the same value every access element in these
        // classes uses.
        MemberSchema.Purge.Tags["sqlfield"] = "Permissions";
        MemberSchema.Purge.Tags["gemini::enumtypename"] = "Access";

        _schema.Complete = true;
      }
    }
    /// <summary>
    /// Complete SchemaElement Purge
    /// </summary>
    public Int64 Purge {
      get { return this.m_enuPurge; }
      set {
        // SetChanged is called before the field is overwritten because it needs both the old and
        // the new value. Swapping the two lines would pass the new value twice. Its element
        // argument is null if the schema was never fully initialized.
        SetChanged(MemberSchema.Purge, this.m_enuPurge, value);
        this.m_enuPurge = value;}
    } // Purge



    /// <summary>
    /// Constructor Perm_TNT_History()
    /// </summary>
    public Perm_TNT_History()
        : base() {
      // Keeps the object in step with the schema default of 0L.
      this.m_enuPurge = 0;
    }



    /// <summary>
    /// Constructor Perm_TNT_History(Perm_TNT_History )
    /// </summary>
    public Perm_TNT_History(Perm_TNT_History other)
        : base(other) {
      // A direct field copy, so the clone does not record a change for Purge.
      this.m_enuPurge = other.m_enuPurge;
    }

    /// <summary cref="GemClasses.Perm_TNT_History.Schema">
    /// Return the schema of the class.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
      get { return GetRFLClassSchema(false); }
    }

    /// <summary cref="GemClasses.Perm_TNT_History.Schema">
    /// Return the schema of the class.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization) {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>
    /// Return the schema of the object.
    /// </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema {
      get { return _schema; }
    }





    public Perm_TNT_History Clone() {
      return (Perm_TNT_History)CloneRFL();
    }

    //CloneRFL
    /// <summary>
    /// Clone into a new object.
    /// </summary>
    public override SellenorReflection CloneRFL() {
      return new Perm_TNT_History(this);
    }

    private static SellenorReflection CreateRFL() {
      return new Perm_TNT_History();
    }



    /// <summary> 
    /// GemClasses.Perm_TNT_History.MemberSchema
    /// </summary>
    public new class MemberSchema : PermissionEditable.MemberSchema {

      /// <summary>
      /// Element: Purge
      /// </summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Purge { get; internal set; }
    } // schemaelements

    #endregion


    #region Attributes

    /// <summary>
    /// Hides the backing field in the debugger, so the value is seen through the Purge property.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Int64 m_enuPurge;


    #endregion
  }

  /// <Summary>
  /// ContentClass Object Access Access of Class Perm_TNT_KMSServer to the  in Gemini objects
  /// </Summary>
  public class Perm_TNT_KMSServer : Permission_KMSServerBase {
    #region Schema

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;
    private static void InitSchema(Boolean ignoreInitialization) {
      if (_schema == null) {
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmtntkmssrv", "Perm_TNT_KMSServer", "urn:schemas:group-ag:content-classes:perm_tnt_kmsserver", "Perm_TNT_KMSServer", typeof (Perm_TNT_KMSServer).Namespace);

      }
      if (!ignoreInitialization && !_schema.Complete) {

        // Takes its parent and inherited elements from Permission_KMSServerBase and adds no
        // elements of its own.
        _schema.Parent = Permission_KMSServerBase.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmtntkmssrv";

        _schema.Complete = true;
      }
    }


    /// <summary>
    /// Constructor Perm_TNT_KMSServer()
    /// </summary>
    public Perm_TNT_KMSServer()
      : base() {

    }



    /// <summary>
    /// Constructor Perm_TNT_KMSServer(Perm_TNT_KMSServer )
    /// </summary>
    public Perm_TNT_KMSServer(Perm_TNT_KMSServer other)
      : base(other) {
    }

    /// <summary cref="GemClasses.Perm_TNT_KMSServer.Schema">
    /// Return the schema of the class.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
      get { return GetRFLClassSchema(false); }
    }

    /// <summary cref="GemClasses.Perm_TNT_KMSServer.Schema">
    /// Return the schema of the class.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization) {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>
    /// Return the schema of the object.
    /// </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema {
      get { return _schema; }
    }





    public Perm_TNT_KMSServer Clone() {
      return (Perm_TNT_KMSServer)CloneRFL();
    }

    //CloneRFL
    /// <summary>
    /// Clone into a new object.
    /// </summary>
    public override SellenorReflection CloneRFL() {
      return new Perm_TNT_KMSServer(this);
    }

    private static SellenorReflection CreateRFL() {
      return new Perm_TNT_KMSServer();
    }



    /// <summary> 
    /// GemClasses.Perm_TNT_KMSServer.MemberSchema
    /// </summary>
    public new class MemberSchema : Permission_KMSServerBase.MemberSchema {
    } // schemaelements

    #endregion


  }

  /// <Summary>
  /// ContentClass Object Access Access of Class Perm_TNT_KMSTenant to the  in Gemini objects
  /// </Summary>
  public class Perm_TNT_KMSTenant : Permission_KMSTenantBase {
    #region Schema

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;
    private static void InitSchema(Boolean ignoreInitialization) {
      if (_schema == null) {
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmtntkmstnt", "Perm_TNT_KMSTenant", "urn:schemas:group-ag:content-classes:perm_tnt_kmstenant", "Perm_TNT_KMSTenant", typeof (Perm_TNT_KMSTenant).Namespace);

      }
      if (!ignoreInitialization && !_schema.Complete) {

        // Takes its parent and inherited elements from Permission_KMSTenantBase and adds no
        // elements of its own.
        _schema.Parent = Permission_KMSTenantBase.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmtntkmstnt";

        _schema.Complete = true;
      }
    }


    /// <summary>
    /// Constructor Perm_TNT_KMSTenant()
    /// </summary>
    public Perm_TNT_KMSTenant()
      : base() {

    }



    /// <summary>
    /// Constructor Perm_TNT_KMSTenant(Perm_TNT_KMSTenant )
    /// </summary>
    public Perm_TNT_KMSTenant(Perm_TNT_KMSTenant other)
      : base(other) {
    }

    /// <summary cref="GemClasses.Perm_TNT_KMSTenant.Schema">
    /// Return the schema of the class.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
      get { return GetRFLClassSchema(false); }
    }

    /// <summary cref="GemClasses.Perm_TNT_KMSTenant.Schema">
    /// Return the schema of the class.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization) {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>
    /// Return the schema of the object.
    /// </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema {
      get { return _schema; }
    }





    public Perm_TNT_KMSTenant Clone() {
      return (Perm_TNT_KMSTenant)CloneRFL();
    }

    //CloneRFL
    /// <summary>
    /// Clone into a new object.
    /// </summary>
    public override SellenorReflection CloneRFL() {
      return new Perm_TNT_KMSTenant(this);
    }

    private static SellenorReflection CreateRFL() {
      return new Perm_TNT_KMSTenant();
    }



    /// <summary> 
    /// GemClasses.Perm_TNT_KMSTenant.MemberSchema
    /// </summary>
    public new class MemberSchema : Permission_KMSTenantBase.MemberSchema {
    } // schemaelements

    #endregion


  }

  /// <Summary>
  /// ContentClass Object Access Access of Class Perm_TNT_MasterConfig to the  in Gemini objects
  /// </Summary>
  public class Perm_TNT_MasterConfig : PermissionConfiguration {
    #region Schema

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;
    private static void InitSchema(Boolean ignoreInitialization) {
      if (_schema == null) {
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmtntmcnf", "Perm_TNT_MasterConfig", "urn:schemas:group-ag:content-classes:perm_tnt_masterconfig", "Perm_TNT_MasterConfig", typeof (Perm_TNT_MasterConfig).Namespace);

      }
      if (!ignoreInitialization && !_schema.Complete) {

        _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmtntmcnf";
        // Apply and Impersonate are both Int64 values with the "Access" enum type name and a
        // default of 0L. Their order here is the order in which they are added to the schema.
        MemberSchema.Apply = _schema.AddSchemaElement(typeof(System.Int64), "Apply", 0L);
        MemberSchema.Apply.Tags["sqlfield"] = "Permissions";
        MemberSchema.Apply.Tags["gemini::enumtypename"] = "Access";
        // The same element name also appears in Perm_TNT_Server and Perm_TNT_Tenant. Each is a
        // separate static on its own MemberSchema, so setting one class's element does not affect
        // the others.
        MemberSchema.Impersonate = _schema.AddSchemaElement(typeof(System.Int64), "Impersonate", 0L);
        MemberSchema.Impersonate.Tags["sqlfield"] = "Permissions";
        MemberSchema.Impersonate.Tags["gemini::enumtypename"] = "Access";

        _schema.Complete = true;
      }
    }
    /// <summary>
    /// Complete SchemaElement Apply
    /// </summary>
    public Int64 Apply {
      get { return this.m_enuApply; }
      set {
        // The old value is passed before the field is overwritten; keep this order.
        SetChanged(MemberSchema.Apply, this.m_enuApply, value);
        this.m_enuApply = value;}
    } // Apply
    /// <summary>
    /// Complete SchemaElement Impersonate
    /// </summary>
    public Int64 Impersonate {
      get { return this.m_enuImpersonate; }
      set {
        // The old value is passed before the field is overwritten; keep this order.
        SetChanged(MemberSchema.Impersonate, this.m_enuImpersonate, value);
        this.m_enuImpersonate = value;}
    } // Impersonate



    /// <summary>
    /// Constructor Perm_TNT_MasterConfig()
    /// </summary>
    public Perm_TNT_MasterConfig()
        : base() {
      // Both fields start at 0 to match the 0L defaults registered in InitSchema.
      this.m_enuApply = 0;
      this.m_enuImpersonate = 0;
    }



    /// <summary>
    /// Constructor Perm_TNT_MasterConfig(Perm_TNT_MasterConfig )
    /// </summary>
    public Perm_TNT_MasterConfig(Perm_TNT_MasterConfig other)
        : base(other) {
      // Fields are copied directly, so no change is recorded on the clone.
      this.m_enuApply = other.m_enuApply;
      this.m_enuImpersonate = other.m_enuImpersonate;
    }

    /// <summary cref="GemClasses.Perm_TNT_MasterConfig.Schema">
    /// Return the schema of the class.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
      get { return GetRFLClassSchema(false); }
    }

    /// <summary cref="GemClasses.Perm_TNT_MasterConfig.Schema">
    /// Return the schema of the class.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization) {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>
    /// Return the schema of the object.
    /// </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema {
      get { return _schema; }
    }





    public Perm_TNT_MasterConfig Clone() {
      return (Perm_TNT_MasterConfig)CloneRFL();
    }

    //CloneRFL
    /// <summary>
    /// Clone into a new object.
    /// </summary>
    public override SellenorReflection CloneRFL() {
      return new Perm_TNT_MasterConfig(this);
    }

    private static SellenorReflection CreateRFL() {
      return new Perm_TNT_MasterConfig();
    }



    /// <summary> 
    /// GemClasses.Perm_TNT_MasterConfig.MemberSchema
    /// </summary>
    public new class MemberSchema : PermissionConfiguration.MemberSchema {

      /// <summary>
      /// Element: Apply
      /// </summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Apply { get; internal set; }

      /// <summary>
      /// Element: Impersonate
      /// </summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Impersonate { get; internal set; }
    } // schemaelements

    #endregion


    #region Attributes

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Int64 m_enuApply;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Int64 m_enuImpersonate;


    #endregion
  }

  /// <Summary>
  /// ContentClass Object Access Access of Class Perm_TNT_Server to the  in Gemini objects
  /// </Summary>
  public class Perm_TNT_Server : PermissionConfiguration {
    #region Schema

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;
    private static void InitSchema(Boolean ignoreInitialization) {
      if (_schema == null) {
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmtntsrv", "Perm_TNT_Server", "urn:schemas:group-ag:content-classes:perm_tnt_server", "Perm_TNT_Server", typeof (Perm_TNT_Server).Namespace);

      }
      if (!ignoreInitialization && !_schema.Complete) {

        _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmtntsrv";
        // Deploy, Impersonate and Provision each share the "Permissions" sqlfield and the "Access"
        // enum type name. A new access element should follow the same three steps: add the
        // element, then set its sqlfield and enumtypename tags.
        MemberSchema.Deploy = _schema.AddSchemaElement(typeof(System.Int64), "Deploy", 0L);
        MemberSchema.Deploy.Tags["sqlfield"] = "Permissions";
        MemberSchema.Deploy.Tags["gemini::enumtypename"] = "Access";
        MemberSchema.Impersonate = _schema.AddSchemaElement(typeof(System.Int64), "Impersonate", 0L);
        MemberSchema.Impersonate.Tags["sqlfield"] = "Permissions";
        MemberSchema.Impersonate.Tags["gemini::enumtypename"] = "Access";
        MemberSchema.Provision = _schema.AddSchemaElement(typeof(System.Int64), "Provision", 0L);
        MemberSchema.Provision.Tags["sqlfield"] = "Permissions";
        MemberSchema.Provision.Tags["gemini::enumtypename"] = "Access";

        _schema.Complete = true;
      }
    }
    /// <summary>
    /// Complete SchemaElement Deploy
    /// </summary>
    public Int64 Deploy {
      get { return this.m_enuDeploy; }
      set {
        // The old value is passed before the field is overwritten; keep this order.
        SetChanged(MemberSchema.Deploy, this.m_enuDeploy, value);
        this.m_enuDeploy = value;}
    } // Deploy
    /// <summary>
    /// Complete SchemaElement Impersonate
    /// </summary>
    public Int64 Impersonate {
      get { return this.m_enuImpersonate; }
      set {
        // The old value is passed before the field is overwritten; keep this order.
        SetChanged(MemberSchema.Impersonate, this.m_enuImpersonate, value);
        this.m_enuImpersonate = value;}
    } // Impersonate
    /// <summary>
    /// Complete SchemaElement Provision
    /// </summary>
    public Int64 Provision {
      get { return this.m_enuProvision; }
      set {
        // The old value is passed before the field is overwritten; keep this order.
        SetChanged(MemberSchema.Provision, this.m_enuProvision, value);
        this.m_enuProvision = value;}
    } // Provision



    /// <summary>
    /// Constructor Perm_TNT_Server()
    /// </summary>
    public Perm_TNT_Server()
        : base() {
      // Each field starts at 0 to match the 0L defaults registered in InitSchema.
      this.m_enuDeploy = 0;
      this.m_enuImpersonate = 0;
      this.m_enuProvision = 0;
    }



    /// <summary>
    /// Constructor Perm_TNT_Server(Perm_TNT_Server )
    /// </summary>
    public Perm_TNT_Server(Perm_TNT_Server other)
        : base(other) {
      // Fields are copied directly, so no change is recorded on the clone.
      this.m_enuDeploy = other.m_enuDeploy;
      this.m_enuImpersonate = other.m_enuImpersonate;
      this.m_enuProvision = other.m_enuProvision;
    }

    /// <summary cref="GemClasses.Perm_TNT_Server.Schema">
    /// Return the schema of the class.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
      get { return GetRFLClassSchema(false); }
    }

    /// <summary cref="GemClasses.Perm_TNT_Server.Schema">
    /// Return the schema of the class.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization) {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>
    /// Return the schema of the object.
    /// </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema {
      get { return _schema; }
    }





    public Perm_TNT_Server Clone() {
      return (Perm_TNT_Server)CloneRFL();
    }

    //CloneRFL
    /// <summary>
    /// Clone into a new object.
    /// </summary>
    public override SellenorReflection CloneRFL() {
      return new Perm_TNT_Server(this);
    }

    private static SellenorReflection CreateRFL() {
      return new Perm_TNT_Server();
    }



    /// <summary> 
    /// GemClasses.Perm_TNT_Server.MemberSchema
    /// </summary>
    public new class MemberSchema : PermissionConfiguration.MemberSchema {

      /// <summary>
      /// Element: Deploy
      /// </summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Deploy { get; internal set; }

      /// <summary>
      /// Element: Impersonate
      /// </summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Impersonate { get; internal set; }

      /// <summary>
      /// Element: Provision
      /// </summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Provision { get; internal set; }
    } // schemaelements

    #endregion


    #region Attributes

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Int64 m_enuDeploy;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Int64 m_enuImpersonate;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Int64 m_enuProvision;


    #endregion
  }

  /// <Summary>
  /// ContentClass Object Access Access of Class Perm_TNT_Tenant to the  in Gemini objects
  /// </Summary>
  public class Perm_TNT_Tenant : PermissionConfiguration {
    #region Schema

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;
    private static void InitSchema(Boolean ignoreInitialization) {
      if (_schema == null) {
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmtnttnt", "Perm_TNT_Tenant", "urn:schemas:group-ag:content-classes:perm_tnt_tenant", "Perm_TNT_Tenant", typeof (Perm_TNT_Tenant).Namespace);

      }
      if (!ignoreInitialization && !_schema.Complete) {

        _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmtnttnt";
        // Seven access elements are added, each with the "Permissions" sqlfield, the "Access" enum
        // type name and a default of 0L. Each needs a matching MemberSchema property, backing
        // field, constructor default and copy line.
        MemberSchema.Deploy = _schema.AddSchemaElement(typeof(System.Int64), "Deploy", 0L);
        MemberSchema.Deploy.Tags["sqlfield"] = "Permissions";
        MemberSchema.Deploy.Tags["gemini::enumtypename"] = "Access";
        MemberSchema.DeployConfig = _schema.AddSchemaElement(typeof(System.Int64), "DeployConfig", 0L);
        MemberSchema.DeployConfig.Tags["sqlfield"] = "Permissions";
        MemberSchema.DeployConfig.Tags["gemini::enumtypename"] = "Access";
        MemberSchema.Impersonate = _schema.AddSchemaElement(typeof(System.Int64), "Impersonate", 0L);
        MemberSchema.Impersonate.Tags["sqlfield"] = "Permissions";
        MemberSchema.Impersonate.Tags["gemini::enumtypename"] = "Access";
        MemberSchema.LicenseEdit = _schema.AddSchemaElement(typeof(System.Int64), "LicenseEdit", 0L);
        MemberSchema.LicenseEdit.Tags["sqlfield"] = "Permissions";
        MemberSchema.LicenseEdit.Tags["gemini::enumtypename"] = "Access";
        MemberSchema.LicenseView = _schema.AddSchemaElement(typeof(System.Int64), "LicenseView", 0L);
        MemberSchema.LicenseView.Tags["sqlfield"] = "Permissions";
        MemberSchema.LicenseView.Tags["gemini::enumtypename"] = "Access";
        MemberSchema.Provision = _schema.AddSchemaElement(typeof(System.Int64), "Provision", 0L);
        MemberSchema.Provision.Tags["sqlfield"] = "Permissions";
        MemberSchema.Provision.Tags["gemini::enumtypename"] = "Access";
        MemberSchema.RolesEdit = _schema.AddSchemaElement(typeof(System.Int64), "RolesEdit", 0L);
        MemberSchema.RolesEdit.Tags["sqlfield"] = "Permissions";
        MemberSchema.RolesEdit.Tags["gemini::enumtypename"] = "Access";

        _schema.Complete = true;
      }
    }
    /// <summary>
    /// Complete SchemaElement Deploy
    /// </summary>
    public Int64 Deploy {
      get { return this.m_enuDeploy; }
      set {
        // Every setter here calls SetChanged with the old value before storing the new one, so the
        // order of the two lines must stay as it is.
        SetChanged(MemberSchema.Deploy, this.m_enuDeploy, value);
        this.m_enuDeploy = value;}
    } // Deploy
    /// <summary>
    /// Complete SchemaElement DeployConfig
    /// </summary>
    public Int64 DeployConfig {
      get { return this.m_enuDeployConfig; }
      set {
        SetChanged(MemberSchema.DeployConfig, this.m_enuDeployConfig, value);
        this.m_enuDeployConfig = value;}
    } // DeployConfig
    /// <summary>
    /// Complete SchemaElement Impersonate
    /// </summary>
    public Int64 Impersonate {
      get { return this.m_enuImpersonate; }
      set {
        SetChanged(MemberSchema.Impersonate, this.m_enuImpersonate, value);
        this.m_enuImpersonate = value;}
    } // Impersonate
    /// <summary>
    /// Complete SchemaElement LicenseEdit
    /// </summary>
    public Int64 LicenseEdit {
      get { return this.m_enuLicenseEdit; }
      set {
        SetChanged(MemberSchema.LicenseEdit, this.m_enuLicenseEdit, value);
        this.m_enuLicenseEdit = value;}
    } // LicenseEdit
    /// <summary>
    /// Complete SchemaElement LicenseView
    /// </summary>
    public Int64 LicenseView {
      get { return this.m_enuLicenseView; }
      set {
        SetChanged(MemberSchema.LicenseView, this.m_enuLicenseView, value);
        this.m_enuLicenseView = value;}
    } // LicenseView
    /// <summary>
    /// Complete SchemaElement Provision
    /// </summary>
    public Int64 Provision {
      get { return this.m_enuProvision; }
      set {
        SetChanged(MemberSchema.Provision, this.m_enuProvision, value);
        this.m_enuProvision = value;}
    } // Provision
    /// <summary>
    /// Complete SchemaElement RolesEdit
    /// </summary>
    public Int64 RolesEdit {
      get { return this.m_enuRolesEdit; }
      set {
        SetChanged(MemberSchema.RolesEdit, this.m_enuRolesEdit, value);
        this.m_enuRolesEdit = value;}
    } // RolesEdit



    /// <summary>
    /// Constructor Perm_TNT_Tenant()
    /// </summary>
    public Perm_TNT_Tenant()
        : base() {
      // The seven fields are zeroed to match the schema defaults; a field added to the schema but
      // left out here would depend on the Int64 default, which is also zero.
      this.m_enuDeploy = 0;
      this.m_enuDeployConfig = 0;
      this.m_enuImpersonate = 0;
      this.m_enuLicenseEdit = 0;
      this.m_enuLicenseView = 0;
      this.m_enuProvision = 0;
      this.m_enuRolesEdit = 0;
    }



    /// <summary>
    /// Constructor Perm_TNT_Tenant(Perm_TNT_Tenant )
    /// </summary>
    public Perm_TNT_Tenant(Perm_TNT_Tenant other)
        : base(other) {
      // Every access field must be copied here, or a clone silently falls back to 0 for any field
      // left out.
      this.m_enuDeploy = other.m_enuDeploy;
      this.m_enuDeployConfig = other.m_enuDeployConfig;
      this.m_enuImpersonate = other.m_enuImpersonate;
      this.m_enuLicenseEdit = other.m_enuLicenseEdit;
      this.m_enuLicenseView = other.m_enuLicenseView;
      this.m_enuProvision = other.m_enuProvision;
      this.m_enuRolesEdit = other.m_enuRolesEdit;
    }

    /// <summary cref="GemClasses.Perm_TNT_Tenant.Schema">
    /// Return the schema of the class.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
      get { return GetRFLClassSchema(false); }
    }

    /// <summary cref="GemClasses.Perm_TNT_Tenant.Schema">
    /// Return the schema of the class.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization) {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>
    /// Return the schema of the object.
    /// </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema {
      get { return _schema; }
    }





    public Perm_TNT_Tenant Clone() {
      return (Perm_TNT_Tenant)CloneRFL();
    }

    //CloneRFL
    /// <summary>
    /// Clone into a new object.
    /// </summary>
    public override SellenorReflection CloneRFL() {
      return new Perm_TNT_Tenant(this);
    }

    private static SellenorReflection CreateRFL() {
      return new Perm_TNT_Tenant();
    }



    /// <summary> 
    /// GemClasses.Perm_TNT_Tenant.MemberSchema
    /// </summary>
    public new class MemberSchema : PermissionConfiguration.MemberSchema {

      /// <summary>
      /// Element: Deploy
      /// </summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Deploy { get; internal set; }

      /// <summary>
      /// Element: DeployConfig
      /// </summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement DeployConfig { get; internal set; }

      /// <summary>
      /// Element: Impersonate
      /// </summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Impersonate { get; internal set; }

      /// <summary>
      /// Element: LicenseEdit
      /// </summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement LicenseEdit { get; internal set; }

      /// <summary>
      /// Element: LicenseView
      /// </summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement LicenseView { get; internal set; }

      /// <summary>
      /// Element: Provision
      /// </summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Provision { get; internal set; }

      /// <summary>
      /// Element: RolesEdit
      /// </summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement RolesEdit { get; internal set; }
    } // schemaelements

    #endregion


    #region Attributes

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Int64 m_enuDeploy;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Int64 m_enuDeployConfig;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Int64 m_enuImpersonate;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Int64 m_enuLicenseEdit;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Int64 m_enuLicenseView;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Int64 m_enuProvision;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Int64 m_enuRolesEdit;


    #endregion
  }

  /// <Summary>
  /// ContentClass Object Access Access of Class Perm_TrailerAtta to the  in Gemini objects
  /// </Summary>
  public class Perm_TrailerAtta : PermissionConfiguration {
    #region Schema

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;
    private static void InitSchema(Boolean ignoreInitialization) {
      if (_schema == null) {
        // The short key uses "prmcfg" rather than "prmtnt" like the other classes in this area,
        // and the classkey tag below repeats it; keep the two the same.
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmcfgtrat", "Perm_TrailerAtta", "urn:schemas:group-ag:content-classes:perm_traileratta", "Perm_TrailerAtta", typeof (Perm_TrailerAtta).Namespace);

      }
      if (!ignoreInitialization && !_schema.Complete) {

        // Takes its parent from PermissionConfiguration and adds no elements of its own.
        _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmcfgtrat";

        _schema.Complete = true;
      }
    }


    /// <summary>
    /// Constructor Perm_TrailerAtta()
    /// </summary>
    public Perm_TrailerAtta()
      : base() {

    }



    /// <summary>
    /// Constructor Perm_TrailerAtta(Perm_TrailerAtta )
    /// </summary>
    public Perm_TrailerAtta(Perm_TrailerAtta other)
      : base(other) {
    }

    /// <summary cref="GemClasses.Perm_TrailerAtta.Schema">
    /// Return the schema of the class.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
      get { return GetRFLClassSchema(false); }
    }

    /// <summary cref="GemClasses.Perm_TrailerAtta.Schema">
    /// Return the schema of the class.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization) {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>
    /// Return the schema of the object.
    /// </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema {
      get { return _schema; }
    }





    public Perm_TrailerAtta Clone() {
      return (Perm_TrailerAtta)CloneRFL();
    }

    //CloneRFL
    /// <summary>
    /// Clone into a new object.
    /// </summary>
    public override SellenorReflection CloneRFL() {
      return new Perm_TrailerAtta(this);
    }

    private static SellenorReflection CreateRFL() {
      return new Perm_TrailerAtta();
    }



    /// <summary> 
    /// GemClasses.Perm_TrailerAtta.MemberSchema
    /// </summary>
    public new class MemberSchema : PermissionConfiguration.MemberSchema {
    } // schemaelements

    #endregion


  }

}
