using System;
using System.Diagnostics;
using System.Security;

using MelvoRa.Gemini;

namespace TC
{
  public class ExternalProgram : SellenorDBEntityTC
  { /// <summary>
    /// Maximum number of calls to this EXTERNAL_PROGRAM before it is 
    /// shut down. To switch call limiting on, please also set the 
    /// UseCallLimit attribute to true
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.Int64 m_lngCallLimit;

    /// <summary>
    /// The comment for this EXTERNAL_PROGRAM.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.String m_wstrComment;

    /// <summary>
    /// Flag to disallow multiple instances from being started. When the 
    /// flag is set and there are either active or disabled instances of 
    /// this EXTERNAL_PROGRAM, starting a new instance will be denied by the 
    /// Invoker.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.Boolean m_blnDenyMultipleInstances;

    /// <summary>
    /// Name of the external program (eg. a certain command-line tool).
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.String m_wstrDisplayName;

    /// <summary>
    /// Password of the domain user under which the EXTERNAL_PROGRAM will 
    /// run. Please use the method provided in this class for setting the 
    /// password instead of setting the attribute directly. In the database 
    /// the passwords will be stored scrambled by a one-way-algorithm for 
    /// security reasons.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.String m_wstrDomainPassword;

    /// <summary>
    /// Domain user under which the EXTERNAL_PROGRAM will be invoked. For 
    /// security reasons the user should not be user with administrative 
    /// access to the host system.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.String m_wstrDomainUser;

    /// <summary>
    /// Flag whether or not this EXTERNAL_PROGRAM may be invoked.
    /// This flag will be set internally to true when the call limit counter 
    /// hits the configured limit.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.Boolean m_blnEnabled;

    /// <summary>
    /// This attribute can be set with a multiline input field, where the 
    /// user can input the environment variables to be used when creating a 
    /// process. Each Environment Variable must be on its own line, and the 
    /// user must declare the environment variables in the format<br></br>/// <br></br>/// 	EnvironmentVariableName=value<br></br>/// <br></br>/// for the Environment Variables to be gracefully used by the Process 
    /// Creator.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.String m_wstrEnvironmentVars;

    /// <summary>
    /// Maximum number of seconds an instance of this EXTERNAL_PROGRAM may be 
    /// idle before it is terminated. Idleness of an instance is checked 
    /// only at the time of its invocation or during the a PING request.
    /// If no IdleLimit is configured, instances of this EXTERNAL_PROGRAM have 
    /// an unlimited idle time.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.Int64 m_lngIdleLimit;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.Boolean m_blnIs32Bit;

    /// <summary>
    /// Flag to mark the EXTERNAL_PROGRAM and its client side components as 
    /// template(s).
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.Boolean m_blnIsTemplate;

    /// <summary>
    /// Not implemented for processes, value not used.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private System.Int64 m_lngLoadTimeOut;

    /// <summary>
    /// Maximum number of simultaneous invocations of THIS EXTERNAL_PROGRAM. 
    /// If set to zero, there is no limit.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.Int64 m_lngMaxInstanceCount;

    /// <summary>
    /// W-string containing all parameters which are manually (that is, not 
    /// by the mechanism of structured parameters) submitted along with 
    /// the invocation of THIS EXTERNAL_PROGRAM.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.String m_wstrParameters;

    /// <summary>
    /// File path and name of THIS EXTERNAL_PROGRAM.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.String m_wstrPathFilename;

    /// <summary>
    /// Flag indicating whether or not updating the service is required 
    /// before job execution.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.Boolean m_blnRequireInitialUpdate;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.Boolean m_blnSynchronizeCreateInstance;

    /// <summary>
    /// Not evaluated for external programs, this setting is used for the 
    /// process instance handling only.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private System.Int64 m_lngTimeOut;

    /// <summary>
    /// Flag to switch call limiting on (set to true) or off (set to false). 
    /// Please also set the CallLimit attribute to an integer greater than 
    /// zero.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.Boolean m_blnUseCallLimit;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.Boolean m_blnVerbose;

    /// <summary>
    /// Reference to the UPDATE_INFO instance in charge of the update 
    /// mechanism for this EXTERNAL_PROGRAM/SERVICE.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.Int64 m_refUpdater;

    /// <summary>
    /// Reference to the WEB_SERVICE_DEFINITION instance, defining the 
    /// service interface.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.Int64 m_refWebService;





    private static SellenorRFLSchema _schema = null;

    /// <summary>
    /// Builds the schema in two phases. A call with ignoreInitialization true only creates the
    /// empty schema object, so related classes can point at it without populating it. Otherwise the
    /// fields and relations are added once, and Complete is set after the last one.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      // The schema object is created at most once per process and shared by all instances.
      // CreateRFL is the factory the schema uses to make blank instances.
      if (_schema == null)
      {
        _schema =  SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "expr", "ExternalProgram", "urn:schemas:group-ag:content-classes:externalprogram", "ExternalProgram", typeof(ExternalProgram).Namespace);
      }
      // When the schema is already complete, this block is skipped, so repeated calls never add
      // elements twice.
      if(!ignoreInitialization && !_schema.Complete)
      {
        // The parent schema is fully initialized, passing false, before any local element is
        // added, so inherited members are in place first.
        _schema.Parent =  SellenorDBEntityTC.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "expr";
        _schema.Tags["language"] = "lss";
        // Each MemberSchema property stays null until this block has run. SetChanged calls in the
        // setters depend on these elements, so code should reach the schema through ClassSchema or
        // GetRFLClassSchema(false) before it changes properties.
        MemberSchema.CallLimit =  _schema.AddSchemaElement(typeof(System.Int64), "CallLimit", 0);
        MemberSchema.Comment =  _schema.AddSchemaElement(typeof(System.String), "Comment", 0);
        MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
        MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";
        MemberSchema.DenyMultipleInstances =  _schema.AddSchemaElement(typeof(System.Boolean), "DenyMultipleInstances", 0);
        MemberSchema.DisplayName =  _schema.AddSchemaElement(typeof(System.String), "DisplayName", 0);
        MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
        MemberSchema.DomainPassword =  _schema.AddSchemaElement(typeof(System.String), "DomainPassword", 0);
        // Only the password element carries the DBEncrypt tag. Its handling happens wherever the
        // persistence layer reads this tag.
        MemberSchema.DomainPassword.Tags["DBEncrypt"] = "true";
        MemberSchema.DomainPassword.Tags["extended_metadata::name"] = "XXX_IODisplay";
        MemberSchema.DomainUser =  _schema.AddSchemaElement(typeof(System.String), "DomainUser", 0);
        MemberSchema.Enabled =  _schema.AddSchemaElement(typeof(System.Boolean), "Enabled", 0);
        MemberSchema.EnvironmentVars =  _schema.AddSchemaElement(typeof(System.String), "EnvironmentVars", 0);
        MemberSchema.EnvironmentVars.Tags["EditHint"] = "MULTILINE";
        MemberSchema.IdleLimit =  _schema.AddSchemaElement(typeof(System.Int64), "IdleLimit", 0);
        MemberSchema.Is32Bit =  _schema.AddSchemaElement(typeof(System.Boolean), "Is32Bit", 0);
        MemberSchema.IsTemplate =  _schema.AddSchemaElement(typeof(System.Boolean), "IsTemplate", 0);
        MemberSchema.LoadTimeOut =  _schema.AddSchemaElement(typeof(System.Int64), "LoadTimeOut", 0);
        MemberSchema.MaxInstanceCount =  _schema.AddSchemaElement(typeof(System.Int64), "MaxInstanceCount", 0);
        MemberSchema.Parameters =  _schema.AddSchemaElement(typeof(System.String), "Parameters", 0);
        MemberSchema.PathFilename =  _schema.AddSchemaElement(typeof(System.String), "PathFilename", 0);
        MemberSchema.RequireInitialUpdate =  _schema.AddSchemaElement(typeof(System.Boolean), "RequireInitialUpdate", 0);
        MemberSchema.SynchronizeCreateInstance =  _schema.AddSchemaElement(typeof(System.Boolean), "SynchronizeCreateInstance", 0);
        MemberSchema.TimeOut =  _schema.AddSchemaElement(typeof(System.Int64), "TimeOut", 0);
        MemberSchema.UseCallLimit =  _schema.AddSchemaElement(typeof(System.Boolean), "UseCallLimit", 0);
        MemberSchema.Verbose =  _schema.AddSchemaElement(typeof(System.Boolean), "Verbose", 0);
        // There is no local field for this relation. Its rows are found through
        // ReturnCodeMap.ExternalProgram pointing back at this ObjectID. The related schema is
        // requested with true, so it is only created here and not populated.
        MemberSchema.ReturnCodeMaps =  _schema.AddPureRelationElement("ReturnCodeMaps", TC.ReturnCodeMap.GetRFLClassSchema(true),"ExternalProgram","");
        MemberSchema.ReturnCodeMaps.Tags["gemini::reftype"] = "multi";
        MemberSchema.ReturnCodeMaps.Tags["gemini::reversereftype"] = "single";
        // The relation is stored as an Int64 object ID in m_refUpdater under the column name
        // "Updater_RefID". "EPUpdate" is the name of the opposite reference on UpdateInfo.
        MemberSchema.Updater =  _schema.AddRelationSchemaElement(typeof(TC.UpdateInfo), "Updater_RefID", TC.UpdateInfo.GetRFLClassSchema(true),"EPUpdate");
        MemberSchema.Updater.Tags["aggregate"] = "aggregate";
        MemberSchema.Updater.Tags["oppositereferencename"] = "EPUpdate";
        MemberSchema.Updater.Tags["gemini::containment"] = "true";
        MemberSchema.Updater.Tags["gemini::reftype"] = "single";
        MemberSchema.Updater.Tags["gemini::reversereftype"] = "single";
        // Like Updater, this is stored as an object ID, in m_refWebService. "ExtProgram" names the
        // opposite reference on WebServiceDefinition.
        MemberSchema.WebService =  _schema.AddRelationSchemaElement(typeof(TC.WebServiceDefinition), "WebService_RefID", TC.WebServiceDefinition.GetRFLClassSchema(true),"ExtProgram");
        MemberSchema.WebService.Tags["aggregate"] = "aggregate";
        MemberSchema.WebService.Tags["LNDEmbedded"] = "true";
        MemberSchema.WebService.Tags["oppositereferencename"] = "ExtProgram";
        MemberSchema.WebService.Tags["gemini::containment"] = "true";
        MemberSchema.WebService.Tags["gemini::reftype"] = "single";
        MemberSchema.WebService.Tags["gemini::reversereftype"] = "single";

        // Complete is set last, so it turns true only after every element above has been added.
        _schema.Complete = true;
      }
    }


    /// <summary>
    /// Maximum number of calls to this EXTERNAL_PROGRAM before it is 
    /// shut down. To switch call limiting on, please also set the 
    /// UseCallLimit attribute to true
    /// </summary>
    public System.Int64 CallLimit
    {
        get { return m_lngCallLimit; }
        set 
        { 
          // SetChanged receives the old value before the field is overwritten. Swapping these two
          // lines would pass the new value as both old and new. The same order holds in every
          // setter below.
          SetChanged(MemberSchema.CallLimit,m_lngCallLimit,value);
          m_lngCallLimit = value;
        }
    }


    /// <summary>
    /// The comment for this EXTERNAL_PROGRAM.
    /// </summary>
    public System.String Comment
    {
        get { return m_wstrComment; }
        set 
        { 
          SetChanged(MemberSchema.Comment,m_wstrComment,value);
          m_wstrComment = value;
        }
    }


    /// <summary>
    /// Flag to disallow multiple instances from being started. When the 
    /// flag is set and there are either active or disabled instances of 
    /// this EXTERNAL_PROGRAM, starting a new instance will be denied by the 
    /// Invoker.
    /// </summary>
    public System.Boolean DenyMultipleInstances
    {
        get { return m_blnDenyMultipleInstances; }
        set 
        { 
          SetChanged(MemberSchema.DenyMultipleInstances,m_blnDenyMultipleInstances,value);
          m_blnDenyMultipleInstances = value;
        }
    }


    /// <summary>
    /// Name of the external program (eg. a certain command-line tool).
    /// </summary>
    public System.String DisplayName
    {
        get { return m_wstrDisplayName; }
        set 
        { 
          SetChanged(MemberSchema.DisplayName,m_wstrDisplayName,value);
          m_wstrDisplayName = value;
        }
    }


    /// <summary>
    /// Password of the domain user under which the EXTERNAL_PROGRAM will 
    /// run. Please use the method provided in this class for setting the 
    /// password instead of setting the attribute directly. In the database 
    /// the passwords will be stored scrambled by a one-way-algorithm for 
    /// security reasons.
    /// </summary>
    public System.String DomainPassword
    {
        get { return m_wstrDomainPassword; }
        set 
        { 
          SetChanged(MemberSchema.DomainPassword,m_wstrDomainPassword,value);
          m_wstrDomainPassword = value;
        }
    }


    /// <summary>
    /// Domain user under which the EXTERNAL_PROGRAM will be invoked. For 
    /// security reasons the user should not be user with administrative 
    /// access to the host system.
    /// </summary>
    public System.String DomainUser
    {
        get { return m_wstrDomainUser; }
        set 
        { 
          SetChanged(MemberSchema.DomainUser,m_wstrDomainUser,value);
          m_wstrDomainUser = value;
        }
    }


    /// <summary>
    /// Flag whether or not this EXTERNAL_PROGRAM may be invoked.
    /// This flag will be set internally to true when the call limit counter 
    /// hits the configured limit.
    /// </summary>
    public System.Boolean Enabled
    {
        get { return m_blnEnabled; }
        set 
        { 
          SetChanged(MemberSchema.Enabled,m_blnEnabled,value);
          m_blnEnabled = value;
        }
    }


    /// <summary>
    /// This attribute can be set with a multiline input field, where the 
    /// user can input the environment variables to be used when creating a 
    /// process. Each Environment Variable must be on its own line, and the 
    /// user must declare the environment variables in the format
    /// 
    /// 	EnvironmentVariableName=value
    /// 
    /// for the Environment Variables to be gracefully used by the Process 
    /// Creator.
    /// </summary>
    public System.String EnvironmentVars
    {
        get { return m_wstrEnvironmentVars; }
        set 
        { 
          SetChanged(MemberSchema.EnvironmentVars,m_wstrEnvironmentVars,value);
          m_wstrEnvironmentVars = value;
        }
    }


    /// <summary>
    /// Maximum number of seconds an instance of this EXTERNAL_PROGRAM may be 
    /// idle before it is terminated. Idleness of an instance is checked 
    /// only at the time of its invocation or during the a PING request.
    /// If no IdleLimit is configured, instances of this EXTERNAL_PROGRAM have 
    /// an unlimited idle time.
    /// </summary>
    public System.Int64 IdleLimit
    {
        get { return m_lngIdleLimit; }
        set 
        { 
          SetChanged(MemberSchema.IdleLimit,m_lngIdleLimit,value);
          m_lngIdleLimit = value;
        }
    }


    public System.Boolean Is32Bit
    {
        get { return m_blnIs32Bit; }
        set 
        { 
          SetChanged(MemberSchema.Is32Bit,m_blnIs32Bit,value);
          m_blnIs32Bit = value;
        }
    }


    /// <summary>
    /// Flag to mark the EXTERNAL_PROGRAM and its client side components as 
    /// template(s).
    /// </summary>
    public System.Boolean IsTemplate
    {
        get { return m_blnIsTemplate; }
        set 
        { 
          SetChanged(MemberSchema.IsTemplate,m_blnIsTemplate,value);
          m_blnIsTemplate = value;
        }
    }


    /// <summary>
    /// Not implemented for processes, value not used.
    /// </summary>
    public System.Int64 LoadTimeOut
    {
        get { return m_lngLoadTimeOut; }
        set 
        { 
          SetChanged(MemberSchema.LoadTimeOut,m_lngLoadTimeOut,value);
          m_lngLoadTimeOut = value;
        }
    }


    /// <summary>
    /// Maximum number of simultaneous invocations of THIS EXTERNAL_PROGRAM. 
    /// If set to zero, there is no limit.
    /// </summary>
    public System.Int64 MaxInstanceCount
    {
        get { return m_lngMaxInstanceCount; }
        set 
        { 
          SetChanged(MemberSchema.MaxInstanceCount,m_lngMaxInstanceCount,value);
          m_lngMaxInstanceCount = value;
        }
    }


    /// <summary>
    /// W-string containing all parameters which are manually (that is, not 
    /// by the mechanism of structured parameters) submitted along with 
    /// the invocation of THIS EXTERNAL_PROGRAM.
    /// </summary>
    public System.String Parameters
    {
        get { return m_wstrParameters; }
        set 
        { 
          SetChanged(MemberSchema.Parameters,m_wstrParameters,value);
          m_wstrParameters = value;
        }
    }


    /// <summary>
    /// File path and name of THIS EXTERNAL_PROGRAM.
    /// </summary>
    public System.String PathFilename
    {
        get { return m_wstrPathFilename; }
        set 
        { 
          SetChanged(MemberSchema.PathFilename,m_wstrPathFilename,value);
          m_wstrPathFilename = value;
        }
    }


    /// <summary>
    /// Flag indicating whether or not updating the service is required 
    /// before job execution.
    /// </summary>
    public System.Boolean RequireInitialUpdate
    {
        get { return m_blnRequireInitialUpdate; }
        set 
        { 
          SetChanged(MemberSchema.RequireInitialUpdate,m_blnRequireInitialUpdate,value);
          m_blnRequireInitialUpdate = value;
        }
    }


    public System.Boolean SynchronizeCreateInstance
    {
        get { return m_blnSynchronizeCreateInstance; }
        set 
        { 
          SetChanged(MemberSchema.SynchronizeCreateInstance,m_blnSynchronizeCreateInstance,value);
          m_blnSynchronizeCreateInstance = value;
        }
    }


    /// <summary>
    /// Not evaluated for external programs, this setting is used for the 
    /// process instance handling only.
    /// </summary>
    public System.Int64 TimeOut
    {
        get { return m_lngTimeOut; }
        set 
        { 
          SetChanged(MemberSchema.TimeOut,m_lngTimeOut,value);
          m_lngTimeOut = value;
        }
    }


    /// <summary>
    /// Flag to switch call limiting on (set to true) or off (set to false). 
    /// Please also set the CallLimit attribute to an integer greater than 
    /// zero.
    /// </summary>
    public System.Boolean UseCallLimit
    {
        get { return m_blnUseCallLimit; }
        set 
        { 
          SetChanged(MemberSchema.UseCallLimit,m_blnUseCallLimit,value);
          m_blnUseCallLimit = value;
        }
    }


    public System.Boolean Verbose
    {
        get { return m_blnVerbose; }
        set 
        { 
          SetChanged(MemberSchema.Verbose,m_blnVerbose,value);
          m_blnVerbose = value;
        }
    }


    public SellenorDBCollection<TC.ReturnCodeMap> ReturnCodeMaps
    {
        get
        {
          // This getter queries the context each time and does not cache the collection. It
          // returns the ReturnCodeMap instances whose ExternalProgram equals this ObjectID.
          return ((SellenorDBCollection<TC.ReturnCodeMap>)Contexts.GetInstances<TC.ReturnCodeMap>(DBContext, TC.ReturnCodeMap.MemberSchema.ExternalProgram, ObjectID));
        }
        set
        {
          // SetMode makes the stored set of related maps match the given collection. AddMode and
          // RemoveMode in the two methods below only add or take away the given items.
          Contexts.MaintainInstances<TC.ReturnCodeMap>(DBContext, value, TC.ReturnCodeMap.GetRFLClassSchema(true), TC.ReturnCodeMap.MemberSchema.ExternalProgram, ObjectID, Contexts.MaintenanceMode.Set);
        }
    }

    /// <summary>
    /// Adds the given maps to this program's ReturnCodeMaps without touching the ones already
    /// related.
    /// </summary>
    public void ReturnCodeMapsAdd(SellenorDBCollection<TC.ReturnCodeMap> others)
    {
      Contexts.MaintainInstances<TC.ReturnCodeMap>(DBContext, others, TC.ReturnCodeMap.GetRFLClassSchema(true), TC.ReturnCodeMap.MemberSchema.ExternalProgram, ObjectID, Contexts.MaintenanceMode.Add);
    }

    /// <summary>
    /// Takes the given maps away from this program's ReturnCodeMaps and leaves the rest in place.
    /// </summary>
    public void ReturnCodeMapsRemove(SellenorDBCollection<TC.ReturnCodeMap> others)
    {
      Contexts.MaintainInstances<TC.ReturnCodeMap>(DBContext, others, TC.ReturnCodeMap.GetRFLClassSchema(true), TC.ReturnCodeMap.MemberSchema.ExternalProgram, ObjectID, Contexts.MaintenanceMode.Remove);
    }


    /// <summary>
    /// Reference to the UPDATE_INFO instance in charge of the update 
    /// mechanism for this EXTERNAL_PROGRAM/SERVICE.
    /// </summary>
    public TC.UpdateInfo Updater
    {
        get 
        { 
          // Resolves the stored ID through the context on every read. An ID of 0, the constructor
          // default, means no updater has been set.
          return ((TC.UpdateInfo)Contexts.GetInstance<TC.UpdateInfo>(DBContext,m_refUpdater));
        }
        set 
        {
          // Only the object ID of the entity is kept. Change tracking therefore compares IDs, not
          // entity instances.
          System.Int64 refl = MelvoRa.Gemini.Contexts.GetObjectID((SellenorDBEntity)value);
          SetChanged(MemberSchema.Updater, m_refUpdater, refl);
          m_refUpdater = refl;
        }
    }

    /// <summary>
    /// Reference to the UPDATE_INFO instance in charge of the update 
    /// mechanism for this EXTERNAL_PROGRAM/SERVICE.
    /// </summary>
    public System.Int64 Updater_RefID
    {
      get { return m_refUpdater; }
      set
      {
        // Shares MemberSchema.Updater with the Updater property. Setting the ID directly is
        // tracked the same way as assigning an entity.
        SetChanged(MemberSchema.Updater, m_refUpdater, value);
        m_refUpdater = value;
      }
    }


    /// <summary>
    /// Reference to the WEB_SERVICE_DEFINITION instance, defining the 
    /// service interface.
    /// </summary>
    public TC.WebServiceDefinition WebService
    {
        get 
        { 
          // Resolves m_refWebService through the context on every read. An ID of 0 means no
          // definition has been set.
          return ((TC.WebServiceDefinition)Contexts.GetInstance<TC.WebServiceDefinition>(DBContext,m_refWebService));
        }
        set 
        {
          // Stores only the object ID of the assigned entity, so change tracking compares IDs.
          System.Int64 refl = MelvoRa.Gemini.Contexts.GetObjectID((SellenorDBEntity)value);
          SetChanged(MemberSchema.WebService, m_refWebService, refl);
          m_refWebService = refl;
        }
    }

    /// <summary>
    /// Reference to the WEB_SERVICE_DEFINITION instance, defining the 
    /// service interface.
    /// </summary>
    public System.Int64 WebService_RefID
    {
      get { return m_refWebService; }
      set
      {
        // Shares MemberSchema.WebService with the WebService property, so both paths record the
        // same change.
        SetChanged(MemberSchema.WebService, m_refWebService, value);
        m_refWebService = value;
      }
    }


    #region Constructors / Destructors

    /// <summary>
    /// Strings start as empty rather than null, and numbers, flags and references start at 0 or
    /// false. A new instance is therefore Enabled false and has no call, idle or instance limit
    /// set.
    /// </summary>
    public ExternalProgram()
    {
      m_lngCallLimit = (long)0;
      m_wstrComment = "";
      m_blnDenyMultipleInstances = false;
      m_wstrDisplayName = "";
      m_wstrDomainPassword = "";
      m_wstrDomainUser = "";
      m_blnEnabled = false;
      m_wstrEnvironmentVars = "";
      m_lngIdleLimit = (long)0;
      m_blnIs32Bit = false;
      m_blnIsTemplate = false;
      m_lngLoadTimeOut = (long)0;
      m_lngMaxInstanceCount = (long)0;
      m_wstrParameters = "";
      m_wstrPathFilename = "";
      m_blnRequireInitialUpdate = false;
      m_blnSynchronizeCreateInstance = false;
      m_lngTimeOut = (long)0;
      m_blnUseCallLimit = false;
      m_blnVerbose = false;
      m_refUpdater = (System.Int64)0;
      m_refWebService = (System.Int64)0;

    }

    /// <summary>
    /// The base copy is done first. This body then copies the scalar attributes of this class field
    /// by field.
    /// </summary>
    public ExternalProgram(ExternalProgram other) 
      : base(other)
    {
      this.m_lngCallLimit = other.m_lngCallLimit;
      this.m_wstrComment = other.m_wstrComment;
      this.m_blnDenyMultipleInstances = other.m_blnDenyMultipleInstances;
      this.m_wstrDisplayName = other.m_wstrDisplayName;
      this.m_wstrDomainPassword = other.m_wstrDomainPassword;
      this.m_wstrDomainUser = other.m_wstrDomainUser;
      this.m_blnEnabled = other.m_blnEnabled;
      this.m_wstrEnvironmentVars = other.m_wstrEnvironmentVars;
      this.m_lngIdleLimit = other.m_lngIdleLimit;
      this.m_blnIs32Bit = other.m_blnIs32Bit;
      this.m_blnIsTemplate = other.m_blnIsTemplate;
      this.m_lngLoadTimeOut = other.m_lngLoadTimeOut;
      this.m_lngMaxInstanceCount = other.m_lngMaxInstanceCount;
      this.m_wstrParameters = other.m_wstrParameters;
      this.m_wstrPathFilename = other.m_wstrPathFilename;
      this.m_blnRequireInitialUpdate = other.m_blnRequireInitialUpdate;
      this.m_blnSynchronizeCreateInstance = other.m_blnSynchronizeCreateInstance;
      this.m_lngTimeOut = other.m_lngTimeOut;
      this.m_blnUseCallLimit = other.m_blnUseCallLimit;
      this.m_blnVerbose = other.m_blnVerbose;
    }
    #endregion

    #region Reflection Section
    /// <summary>
    /// This is the entry point that guarantees a fully populated schema.
    /// </summary>
    public  static SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema(false); }
    }

    /// <summary>
    /// Hides the base class method of the same name. Each class keeps its own static schema, and
    /// this returns the one for ExternalProgram.
    /// </summary>
    public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    /// <summary>
    /// Returns the shared static schema as it stands. It is only populated once InitSchema has run
    /// with false.
    /// </summary>
    public override SellenorRFLSchema Schema
    {
      get { return _schema; }
    }

    /// <summary>
    /// Typed wrapper over CloneRFL, so callers get an ExternalProgram without casting.
    /// </summary>
    public new TC.ExternalProgram Clone()
    {
      return (TC.ExternalProgram)CloneRFL();
    }

    /// <summary>
    /// Cloning goes through the copy constructor, so it copies exactly what that constructor
    /// copies.
    /// </summary>
    public override SellenorReflection CloneRFL()
    {
      return (SellenorReflection)new TC.ExternalProgram(this);
    }

    /// <summary>
    /// The factory handed to SellenorRFLSchema.Create. It builds instances with the defaults from the
    /// parameterless constructor.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
      return (SellenorReflection)new TC.ExternalProgram();
    }


    /// <summary>
    /// Static handles to this class's schema elements, assigned only inside InitSchema. They derive
    /// from the base MemberSchema so inherited elements can be reached through the same type.
    /// </summary>
    public class MemberSchema : SellenorDBEntityTC.MemberSchema
    {
      public static SellenorRFLSchemaElement CallLimit { get; internal set; }
      public static SellenorRFLSchemaElement Comment { get; internal set; }
      public static SellenorRFLSchemaElement DenyMultipleInstances { get; internal set; }
      public static SellenorRFLSchemaElement DisplayName { get; internal set; }
      public static SellenorRFLSchemaElement DomainPassword { get; internal set; }
      public static SellenorRFLSchemaElement DomainUser { get; internal set; }
      public static SellenorRFLSchemaElement Enabled { get; internal set; }
      public static SellenorRFLSchemaElement EnvironmentVars { get; internal set; }
      public static SellenorRFLSchemaElement IdleLimit { get; internal set; }
      public static SellenorRFLSchemaElement Is32Bit { get; internal set; }
      public static SellenorRFLSchemaElement IsTemplate { get; internal set; }
      public static SellenorRFLSchemaElement LoadTimeOut { get; internal set; }
      public static SellenorRFLSchemaElement MaxInstanceCount { get; internal set; }
      public static SellenorRFLSchemaElement Parameters { get; internal set; }
      public static SellenorRFLSchemaElement PathFilename { get; internal set; }
      public static SellenorRFLSchemaElement RequireInitialUpdate { get; internal set; }
      public static SellenorRFLSchemaElement SynchronizeCreateInstance { get; internal set; }
      public static SellenorRFLSchemaElement TimeOut { get; internal set; }
      public static SellenorRFLSchemaElement UseCallLimit { get; internal set; }
      public static SellenorRFLSchemaElement Verbose { get; internal set; }
      public static SellenorRFLSchemaElement ReturnCodeMaps { get; internal set; }
      public static SellenorRFLSchemaElement Updater { get; internal set; }
      public static SellenorRFLSchemaElement WebService { get; internal set; }
    }



    #endregion
  }


  /// <summary>
  /// Holds a named variable taken from job output. It builds on RegExHeader and links to one
  /// JobExtractVariable.
  /// </summary>
  public class ExtractedVariable : RegExHeader
  { [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.Boolean m_blnIsJobLocal;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.String m_wstrVariableName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private System.Int64 m_refJobExtractVar;





    private static SellenorRFLSchema _schema = null;

    /// <summary>
    /// Uses the same two-phase scheme as ExternalProgram.InitSchema. Passing true only creates the
    /// schema, and passing false populates it once, with Complete set last.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema =  SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "exvr", "ExtractedVariable", "urn:schemas:group-ag:content-classes:extractedvariable", "ExtractedVariable", typeof(ExtractedVariable).Namespace);
      }
      if(!ignoreInitialization && !_schema.Complete)
      {
        // RegExHeader is fully initialized first, so its elements are inherited before IsJobLocal
        // and VariableName are added.
        _schema.Parent =  RegExHeader.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "exvr";
        MemberSchema.IsJobLocal =  _schema.AddSchemaElement(typeof(System.Boolean), "IsJobLocal", 0);
        MemberSchema.VariableName =  _schema.AddSchemaElement(typeof(System.String), "VariableName", 0);
        // Stored as an Int64 object ID in m_refJobExtractVar. "Variables" names the reverse side
        // on JobExtractVariable, tagged as multi, so one JobExtractVariable can own many of these.
        MemberSchema.JobExtractVar =  _schema.AddRelationSchemaElement(typeof(TC.JobExtractVariable), "JobExtractVar_RefID", TC.JobExtractVariable.GetRFLClassSchema(true),"Variables");
        MemberSchema.JobExtractVar.Tags["gemini::generated"] = "true";
        MemberSchema.JobExtractVar.Tags["gemini::reftype"] = "single";
        MemberSchema.JobExtractVar.Tags["gemini::reversereftype"] = "multi";

        _schema.Complete = true;
      }
    }


    public System.Boolean IsJobLocal
    {
        get { return m_blnIsJobLocal; }
        set 
        { 
          // The old value is passed to SetChanged before the field is overwritten.
          SetChanged(MemberSchema.IsJobLocal,m_blnIsJobLocal,value);
          m_blnIsJobLocal = value;
        }
    }


    public System.String VariableName
    {
        get { return m_wstrVariableName; }
        set 
        { 
          SetChanged(MemberSchema.VariableName,m_wstrVariableName,value);
          m_wstrVariableName = value;
        }
    }


    public TC.JobExtractVariable JobExtractVar
    {
        get 
        { 
          // Resolved from the context on every read. 0, the default, means the variable is not
          // linked.
          return ((TC.JobExtractVariable)Contexts.GetInstance<TC.JobExtractVariable>(DBContext,m_refJobExtractVar));
        }
        set 
        {
          // Only the object ID of the entity is kept, and change tracking compares IDs.
          System.Int64 refl = MelvoRa.Gemini.Contexts.GetObjectID((SellenorDBEntity)value);
          SetChanged(MemberSchema.JobExtractVar, m_refJobExtractVar, refl);
          m_refJobExtractVar = refl;
        }
    }

    public System.Int64 JobExtractVar_RefID
    {
      get { return m_refJobExtractVar; }
      set
      {
        // Shares MemberSchema.JobExtractVar with the entity setter, so both record the same
        // change.
        SetChanged(MemberSchema.JobExtractVar, m_refJobExtractVar, value);
        m_refJobExtractVar = value;
      }
    }


    #region Constructors / Destructors

    /// <summary>
    /// The name starts as an empty string rather than null. The link to a JobExtractVariable starts
    /// at 0.
    /// </summary>
    public ExtractedVariable()
    {
      m_blnIsJobLocal = false;
      m_wstrVariableName = "";
      m_refJobExtractVar = (System.Int64)0;
    }

    /// <summary>
    /// The base copy runs first. This body then copies IsJobLocal and VariableName.
    /// </summary>
    public ExtractedVariable(ExtractedVariable other) 
      : base(other)
    {
      this.m_blnIsJobLocal = other.m_blnIsJobLocal;
      this.m_wstrVariableName = other.m_wstrVariableName;
    }
    #endregion

    #region Reflection Section
    public  static SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema(false); }
    }

    /// <summary>
    /// Hides the base method of the same name and returns the ExtractedVariable schema, populated
    /// unless ignoreInitialization is true.
    /// </summary>
    public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    public override SellenorRFLSchema Schema
    {
      get { return _schema; }
    }

    public new TC.ExtractedVariable Clone()
    {
      return (TC.ExtractedVariable)CloneRFL();
    }

    /// <summary>
    /// Cloning goes through the copy constructor, so it copies exactly what that constructor
    /// copies.
    /// </summary>
    public override SellenorReflection CloneRFL()
    {
      return (SellenorReflection)new TC.ExtractedVariable(this);
    }

    private static SellenorReflection CreateRFL()
    {
      return (SellenorReflection)new TC.ExtractedVariable();
    }


    /// <summary>
    /// Element handles assigned in InitSchema. They are null until InitSchema has run with false.
    /// </summary>
    public class MemberSchema : RegExHeader.MemberSchema
    {
      public static SellenorRFLSchemaElement IsJobLocal { get; internal set; }
      public static SellenorRFLSchemaElement VariableName { get; internal set; }
      public static SellenorRFLSchemaElement JobExtractVar { get; internal set; }
    }



    #endregion
  }
}
