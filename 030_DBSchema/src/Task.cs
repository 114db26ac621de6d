/*
 * Holds a persisted record with creator name and identifier strings, creation and finish dates,
 * data and data-type strings, deleted and seen flags, a processing-history string, a string array
 * of related objects, and two long codes tagged with enum type names. A lazily built static schema
 * records each member, with size tags on the two creator strings. Every setter reports the old and
 * new value to the base class through the matching MemberSchema element, so full schema
 * initialization has to happen before the first assignment. Clone and the static factory both
 * produce Task objects through this class's own constructors.
 */
using System.Threading.Tasks;
using DBSchema;
using System;
using System.Diagnostics;
using System.Linq.Expressions;
using MelvoRa.Gemini;
using RFLClassSchema = MelvoRa.Gemini.SellenorRFLSchema;

namespace DBSchema
{
  public class Task : SellenorDBEntity
  {

    #region class schema definition

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   string                m_wstrCreatedByDisplayName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   string                m_wstrCreatedByIdentifier;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   MelvoRa.Cymerel.SellenorDateTime m_datCreationDate;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   string                m_wstrData;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   string                m_wstrDataType;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   bool                  m_blnDeleted;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   MelvoRa.Cymerel.SellenorDateTime m_datFinishDate;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   string                m_wstrIdentifier;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   string                m_wstrProcessingHistory;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   MelvoRa.Cymerel.SellenorWStringArray m_warrRelatedObjects;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   bool                  m_blnSeen;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   long                  m_enuState;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   long                  m_enuType;
    /// <summary>
    /// One schema object for all Task instances. It is null until InitSchema first runs through
    /// GetRFLClassSchema or ClassSchema.
    /// </summary>
    static        private RFLClassSchema _schema         = null;

    /// <summary>
    /// The two stages are as follows. The shell is created once, with CreateRFL as its factory. The
    /// parent, tags and elements are added only when ignoreInitialization is false and Complete is
    /// not yet set, so later calls leave the populated schema unchanged.
    /// </summary>
    static private void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
	_schema = RFLClassSchema.Create(  new SellenorRFLSchema.GeminiFactory(CreateRFL), "tsk", "Task", "urn:schemas:group-ag:content-classes:task", "Task", typeof(Task).Namespace);
      }
      if (!ignoreInitialization)
      {
	if (!_schema.Complete)
	{
	  // The base entity's schema is requested fully initialized, so it is complete before this
	  // class's elements are added to it.
	  _schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
	  _schema.Tags["classkey"] = "tsk";
	  MemberSchema.CreatedByDisplayName = _schema.AddSchemaElement( typeof(string), "CreatedByDisplayName");
	  // The size tag is "80" for both creator strings, but only CreatedByDisplayName also carries
	  // DBSizeEnforce.
	  MemberSchema.CreatedByDisplayName.Tags["DBSize"] = "80";
	  MemberSchema.CreatedByDisplayName.Tags["DBSizeEnforce"] = "true";
	  MemberSchema.CreatedByIdentifier = _schema.AddSchemaElement( typeof(string), "CreatedByIdentifier");
	  MemberSchema.CreatedByIdentifier.Tags["DBSize"] = "80";
	  // Date members carry no tags. Their unset value is InvalidDateTime, assigned in the default
	  // constructor.
	  MemberSchema.CreationDate = _schema.AddSchemaElement( typeof(MelvoRa.Cymerel.SellenorDateTime), "CreationDate");
	  MemberSchema.Data = _schema.AddSchemaElement( typeof(string), "Data");
	  MemberSchema.DataType = _schema.AddSchemaElement( typeof(string), "DataType");
	  MemberSchema.Deleted = _schema.AddSchemaElement( typeof(bool), "Deleted");
	  MemberSchema.FinishDate = _schema.AddSchemaElement( typeof(MelvoRa.Cymerel.SellenorDateTime), "FinishDate");
	  MemberSchema.Identifier = _schema.AddSchemaElement( typeof(string), "Identifier");
	  MemberSchema.ProcessingHistory = _schema.AddSchemaElement( typeof(string), "ProcessingHistory");
	  // The schema element type is the string-array type, not string, so this member is described
	  // differently from the plain text members.
	  MemberSchema.RelatedObjects = _schema.AddSchemaElement( typeof(MelvoRa.Cymerel.SellenorWStringArray), "RelatedObjects");
	  MemberSchema.Seen = _schema.AddSchemaElement( typeof(bool), "Seen");
	  MemberSchema.State = _schema.AddSchemaElement( typeof(long), "State");
	  // State and Type are stored as plain long values. Only this tag ties them to the TaskState
	  // and TaskType enum names, so the C# properties accept any long.
	  MemberSchema.State.Tags["gemini::enumtypename"] = "TaskState";
	  MemberSchema.Type = _schema.AddSchemaElement( typeof(long), "Type");
	  MemberSchema.Type.Tags["gemini::enumtypename"] = "TaskType";
	  // Set after the last element, so the schema never reports Complete while elements are still
	  // missing.
	  _schema.Complete = true;
	}
      }
    }
    #endregion
    #region Native properties list 

    // No common interface definition assigned

    public string CreatedByDisplayName 
    {
      get 
      { 
	return m_wstrCreatedByDisplayName;
      }

      set 
      { 
	// The old value is passed before the field is replaced. The order matters because SetChanged
	// receives the field's value at the moment of the call. The same order holds in every setter
	// of this class.
	base.SetChanged(MemberSchema.CreatedByDisplayName, m_wstrCreatedByDisplayName, value);
	m_wstrCreatedByDisplayName = value;
      }
    }

    public string CreatedByIdentifier 
    {
      get 
      { 
	return m_wstrCreatedByIdentifier;
      }

      set 
      { 
	base.SetChanged(MemberSchema.CreatedByIdentifier, m_wstrCreatedByIdentifier, value);
	m_wstrCreatedByIdentifier = value;
      }
    }

    public MelvoRa.Cymerel.SellenorDateTime CreationDate 
    {
      get 
      { 
	return m_datCreationDate;
      }

      set 
      { 
	base.SetChanged(MemberSchema.CreationDate, m_datCreationDate, value);
	m_datCreationDate = value;
      }
    }

    public string Data 
    {
      get 
      { 
	return m_wstrData;
      }

      set 
      { 
	base.SetChanged(MemberSchema.Data, m_wstrData, value);
	m_wstrData = value;
      }
    }

    public string DataType 
    {
      get 
      { 
	return m_wstrDataType;
      }

      set 
      { 
	base.SetChanged(MemberSchema.DataType, m_wstrDataType, value);
	m_wstrDataType = value;
      }
    }

    public bool Deleted 
    {
      get 
      { 
	return m_blnDeleted;
      }

      set 
      { 
	base.SetChanged(MemberSchema.Deleted, m_blnDeleted, value);
	m_blnDeleted = value;
      }
    }

    public MelvoRa.Cymerel.SellenorDateTime FinishDate 
    {
      get 
      { 
	return m_datFinishDate;
      }

      set 
      { 
	base.SetChanged(MemberSchema.FinishDate, m_datFinishDate, value);
	m_datFinishDate = value;
      }
    }

    public string Identifier 
    {
      get 
      { 
	return m_wstrIdentifier;
      }

      set 
      { 
	base.SetChanged(MemberSchema.Identifier, m_wstrIdentifier, value);
	m_wstrIdentifier = value;
      }
    }

    public string ProcessingHistory 
    {
      get 
      { 
	return m_wstrProcessingHistory;
      }

      set 
      { 
	base.SetChanged(MemberSchema.ProcessingHistory, m_wstrProcessingHistory, value);
	m_wstrProcessingHistory = value;
      }
    }

    public MelvoRa.Cymerel.SellenorWStringArray RelatedObjects 
    {
      get 
      { 
	return m_warrRelatedObjects;
      }

      set 
      { 
	// Like the other setters, this passes the current array and the incoming one to SetChanged and
	// then stores the incoming reference in the field.
	base.SetChanged(MemberSchema.RelatedObjects, m_warrRelatedObjects, value);
	m_warrRelatedObjects = value;
      }
    }

    public bool Seen 
    {
      get 
      { 
	return m_blnSeen;
      }

      set 
      { 
	base.SetChanged(MemberSchema.Seen, m_blnSeen, value);
	m_blnSeen = value;
      }
    }

    public long State 
    {
      get 
      { 
	return m_enuState;
      }

      set 
      { 
	// No range check is made here, so any long, including one outside the tagged enum, is reported
	// and stored.
	base.SetChanged(MemberSchema.State, m_enuState, value);
	m_enuState = value;
      }
    }

    public long Type 
    {
      get 
      { 
	return m_enuType;
      }

      set 
      { 
	base.SetChanged(MemberSchema.Type, m_enuType, value);
	m_enuType = value;
      }
    }
    #endregion
    #region constructor implementation

    public Task() : base()
    {
      // Defaults: empty strings, false flags, InvalidDateTime for both dates,
      // SellenorWStringArray.Empty for RelatedObjects, and 0 for State and Type.
      m_wstrCreatedByDisplayName = "";      m_wstrCreatedByIdentifier = "";      m_datCreationDate = MelvoRa.Cymerel.SellenorDateTime.InvalidDateTime;      m_wstrData = "";      m_wstrDataType = "";      m_blnDeleted = false;      m_datFinishDate = MelvoRa.Cymerel.SellenorDateTime.InvalidDateTime;      m_wstrIdentifier = "";      m_wstrProcessingHistory = "";      m_warrRelatedObjects = MelvoRa.Cymerel.SellenorWStringArray.Empty;      m_blnSeen = false;      m_enuState = 0;      m_enuType = 0;
    }

    public Task(Task other) : base(other)
    {
      // Used by CloneRFL. The base part is copied by base(other), and each field here is assigned
      // from other's field.
      m_wstrCreatedByDisplayName = other.m_wstrCreatedByDisplayName;      m_wstrCreatedByIdentifier = other.m_wstrCreatedByIdentifier;      m_datCreationDate = other.m_datCreationDate;      m_wstrData = other.m_wstrData;      m_wstrDataType = other.m_wstrDataType;      m_blnDeleted = other.m_blnDeleted;      m_datFinishDate = other.m_datFinishDate;      m_wstrIdentifier = other.m_wstrIdentifier;      m_wstrProcessingHistory = other.m_wstrProcessingHistory;      m_warrRelatedObjects = other.m_warrRelatedObjects;      m_blnSeen = other.m_blnSeen;      m_enuState = other.m_enuState;      m_enuType = other.m_enuType;
    }
    #endregion
    #region Class schema implementation

    // Retrieve this classes schema instance 
    static public RFLClassSchema ClassSchema
    {
      get
      {
	// Passes false, so reading ClassSchema always completes the schema.
	return GetRFLClassSchema(false);
      }
    }

    static public RFLClassSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      // With true, the returned schema may still have no elements; with false it is complete on
      // return.
      InitSchema(ignoreInitialization);
      return _schema;
    }

    // Retrieve this classes schema instance 
    public override RFLClassSchema Schema
    {
      get
      {
	// Returns _schema without initializing it, so it is null until some static schema access has
	// happened.
	return _schema;
      }
    }

    // Overloaded CloneRFL method returns a typed instance of this class
    public Task Clone()
    {
      // The cast is valid because this class's CloneRFL builds the result with the Task copy
      // constructor.
      return (Task)CloneRFL();
    }

    override public SellenorReflection CloneRFL() 
    {
      return new Task(this);
    }
 
    static private SellenorReflection CreateRFL()
    {
      // The schema's factory, supplied when the shell is created in InitSchema.
      return new Task();
    }
    #endregion
    #region class member schema definition

    /// <summary>
    /// Replaces the inherited MemberSchema name. Each element is null until InitSchema assigns it
    /// during full initialization.
    /// </summary>
    new public class MemberSchema : SellenorDBEntity.MemberSchema
    {
      static public SellenorRFLSchemaElement CreatedByDisplayName { get; internal set; }
      static public SellenorRFLSchemaElement CreatedByIdentifier { get; internal set; }
      static public SellenorRFLSchemaElement CreationDate { get; internal set; }
      static public SellenorRFLSchemaElement Data { get; internal set; }
      static public SellenorRFLSchemaElement DataType { get; internal set; }
      static public SellenorRFLSchemaElement Deleted { get; internal set; }
      static public SellenorRFLSchemaElement FinishDate { get; internal set; }
      static public SellenorRFLSchemaElement Identifier { get; internal set; }
      static public SellenorRFLSchemaElement ProcessingHistory { get; internal set; }
      static public SellenorRFLSchemaElement RelatedObjects { get; internal set; }
      static public SellenorRFLSchemaElement Seen { get; internal set; }
      static public SellenorRFLSchemaElement State { get; internal set; }
      static public SellenorRFLSchemaElement Type { get; internal set; }
    }
    #endregion
  }
}
