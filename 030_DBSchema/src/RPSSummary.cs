/*
 * Holds a persisted record of mail and recipient counts (in and out), a NameServer string and a
 * summary start and end time, plus a relation to RPSJob records. A static schema is built lazily
 * in two stages and shared by all instances. Each property setter reports the old and new value to
 * the base class through the matching MemberSchema element, so the schema must be fully
 * initialized before any setter runs. The RSJob relation has no backing field. It is resolved on
 * every access through the entity's DBContext and ObjectID.
 */
using DBSchema;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq.Expressions;
using MelvoRa.Gemini;
using RFLClassSchema = MelvoRa.Gemini.SellenorRFLSchema;

namespace DBSchema
{
  public class RPSSummary : SellenorDBEntity
  {

    #region class schema definition

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   long                  m_lngMailsIn;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   long                  m_lngMailsOut;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   string                m_wstrNameServer;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   long                  m_lngRecipientsIn;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   long                  m_lngRecipientsOut;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   MelvoRa.Cymerel.SellenorDateTime m_datSummaryEnd;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   MelvoRa.Cymerel.SellenorDateTime m_datSummaryStart;
    /// <summary>
    /// One schema object shared by every RPSSummary. It stays null until GetRFLClassSchema or
    /// ClassSchema first runs InitSchema.
    /// </summary>
    static        private RFLClassSchema _schema         = null;

    /// <summary>
    /// A call with ignoreInitialization true only ensures the shell exists, registered with
    /// CreateRFL as its factory. A call with false also adds the parent link, tags and member
    /// elements, but only once because of the Complete guard. Every call leaves _schema pointing at
    /// the same object.
    /// </summary>
    static private void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
	_schema = RFLClassSchema.Create(  new SellenorRFLSchema.GeminiFactory(CreateRFL), "rpsmrp", "RPSSummary", "urn:schemas:group-ag:content-classes:rpssummary", "RPSSummary", typeof(RPSSummary).Namespace);
      }
      if (!ignoreInitialization)
      {
	if (!_schema.Complete)
	{
	  // The parent is requested with false, so the base entity's schema is completed before this
	  // one gains its own elements.
	  _schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
	  _schema.Tags["dbbased"] = "reporting";
	  _schema.Tags["classkey"] = "rpsmrp";
	  // Setters hand these stored elements to SetChanged, so until this block has run they are
	  // null.
	  MemberSchema.MailsIn = _schema.AddSchemaElement( typeof(long), "MailsIn");
	  MemberSchema.MailsOut = _schema.AddSchemaElement( typeof(long), "MailsOut");
	  MemberSchema.NameServer = _schema.AddSchemaElement( typeof(string), "NameServer");
	  MemberSchema.RecipientsIn = _schema.AddSchemaElement( typeof(long), "RecipientsIn");
	  MemberSchema.RecipientsOut = _schema.AddSchemaElement( typeof(long), "RecipientsOut");
	  MemberSchema.SummaryEnd = _schema.AddSchemaElement( typeof(MelvoRa.Cymerel.SellenorDateTime), "SummaryEnd");
	  MemberSchema.SummaryStart = _schema.AddSchemaElement( typeof(MelvoRa.Cymerel.SellenorDateTime), "SummaryStart");
	  // RPSJob's schema is requested with true, so only its shell has to exist here. "Summary"
	  // names the RPSJob member on the other side of the relation, the same element the RSJob
	  // getter filters on.
	  MemberSchema.RSJob = _schema.AddPureRelationElement( "RSJob", DBSchema.RPSJob.GetRFLClassSchema(true), "Summary");
	  MemberSchema.RSJob.Tags["gemini::reftype"] = "multi";
	  MemberSchema.RSJob.Tags["gemini::reversereftype"] = "single";
	  // This flag is set last, so the schema is marked Complete only after every element and tag
	  // has been added.
	  _schema.Complete = true;
	}
      }
    }
    #endregion
    #region Native properties list 

    // No common interface definition assigned

    public long MailsIn 
    {
      get 
      { 
	return m_lngMailsIn;
      }

      // SetChanged must receive the current field value before it is overwritten, and every setter
      // below keeps this order. Swapping the two lines would pass the new value as the old one.
      set 
      { 
	base.SetChanged(MemberSchema.MailsIn, m_lngMailsIn, value);
	m_lngMailsIn = value;
      }
    }

    public long MailsOut 
    {
      get 
      { 
	return m_lngMailsOut;
      }

      set 
      { 
	base.SetChanged(MemberSchema.MailsOut, m_lngMailsOut, value);
	m_lngMailsOut = value;
      }
    }

    public string NameServer 
    {
      get 
      { 
	return m_wstrNameServer;
      }

      set 
      { 
	base.SetChanged(MemberSchema.NameServer, m_wstrNameServer, value);
	m_wstrNameServer = value;
      }
    }

    public long RecipientsIn 
    {
      get 
      { 
	return m_lngRecipientsIn;
      }

      set 
      { 
	base.SetChanged(MemberSchema.RecipientsIn, m_lngRecipientsIn, value);
	m_lngRecipientsIn = value;
      }
    }

    public long RecipientsOut 
    {
      get 
      { 
	return m_lngRecipientsOut;
      }

      set 
      { 
	base.SetChanged(MemberSchema.RecipientsOut, m_lngRecipientsOut, value);
	m_lngRecipientsOut = value;
      }
    }

    public MelvoRa.Cymerel.SellenorDateTime SummaryEnd 
    {
      get 
      { 
	return m_datSummaryEnd;
      }

      set 
      { 
	base.SetChanged(MemberSchema.SummaryEnd, m_datSummaryEnd, value);
	m_datSummaryEnd = value;
      }
    }

    public MelvoRa.Cymerel.SellenorDateTime SummaryStart 
    {
      get 
      { 
	return m_datSummaryStart;
      }

      set 
      { 
	base.SetChanged(MemberSchema.SummaryStart, m_datSummaryStart, value);
	m_datSummaryStart = value;
      }
    }
    #endregion
    #region Native relationship list (can't use Factory methods)

    /// <summary>
    /// The result is not cached. Each read looks up, in DBContext, the RPSJob objects whose Summary
    /// member equals this ObjectID, so it reflects the context at the moment of the call.
    /// </summary>
    public MelvoRa.Gemini.SellenorDBCollection<DBSchema.RPSJob> RSJob 
    {
      get
      {
	return MelvoRa.Gemini.Contexts.GetInstances<DBSchema.RPSJob>(this.DBContext, DBSchema.RPSJob.MemberSchema.Summary, this.ObjectID);
      }
      set
      {
	// Assignment goes through MaintainInstances with mode Set, keyed on the same Summary element
	// and ObjectID as the getter.
	MelvoRa.Gemini.Contexts.MaintainInstances<DBSchema.RPSJob>(this.DBContext, value, DBSchema.RPSJob.GetRFLClassSchema(true), DBSchema.RPSJob.MemberSchema.Summary, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
      }
    }

    /// <summary>
    /// This is the same call as the RSJob setter, with mode Add instead of Set.
    /// </summary>
    public void RSJobAdd(MelvoRa.Gemini.SellenorDBCollection<DBSchema.RPSJob> others)
    {
	MelvoRa.Gemini.Contexts.MaintainInstances<DBSchema.RPSJob>(this.DBContext, others, DBSchema.RPSJob.GetRFLClassSchema(true), DBSchema.RPSJob.MemberSchema.Summary, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
    }
    /// <summary>
    /// This is the same call as the RSJob setter, with mode Remove.
    /// </summary>
    public void RSJobRemove(MelvoRa.Gemini.SellenorDBCollection<DBSchema.RPSJob> others)
    {
	MelvoRa.Gemini.Contexts.MaintainInstances<DBSchema.RPSJob>(this.DBContext, others, DBSchema.RPSJob.GetRFLClassSchema(true), DBSchema.RPSJob.MemberSchema.Summary, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
    }
    #endregion
    #region constructor implementation

    public RPSSummary() : base()
    {
      // New objects start with zero counts, an empty NameServer and both summary times at
      // InvalidDateTime rather than a real date.
      m_lngMailsIn = 0;      m_lngMailsOut = 0;      m_wstrNameServer = "";      m_lngRecipientsIn = 0;      m_lngRecipientsOut = 0;      m_datSummaryEnd = MelvoRa.Cymerel.SellenorDateTime.InvalidDateTime;      m_datSummaryStart = MelvoRa.Cymerel.SellenorDateTime.InvalidDateTime;
    }

    public RPSSummary(RPSSummary other) : base(other)
    {
      // The copy constructor used by CloneRFL. The base constructor handles inherited state first,
      // then each field is assigned from other.
      m_lngMailsIn = other.m_lngMailsIn;      m_lngMailsOut = other.m_lngMailsOut;      m_wstrNameServer = other.m_wstrNameServer;      m_lngRecipientsIn = other.m_lngRecipientsIn;      m_lngRecipientsOut = other.m_lngRecipientsOut;      m_datSummaryEnd = other.m_datSummaryEnd;      m_datSummaryStart = other.m_datSummaryStart;
    }
    #endregion
    #region Class schema implementation

    // Retrieve this classes schema instance 
    static public RFLClassSchema ClassSchema
    {
      get
      {
	// Always asks for full initialization, unlike GetRFLClassSchema(true).
	return GetRFLClassSchema(false);
      }
    }

    static public RFLClassSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    // Retrieve this classes schema instance 
    public override RFLClassSchema Schema
    {
      get
      {
	// Reads the static field without calling InitSchema, so it returns null if no static schema
	// access has happened yet.
	return _schema;
      }
    }

    // Overloaded CloneRFL method returns a typed instance of this class
    public RPSSummary Clone()
    {
      // The cast holds because CloneRFL in this class returns an object built by the RPSSummary
      // copy constructor.
      return (RPSSummary)CloneRFL();
    }

    override public SellenorReflection CloneRFL() 
    {
      return new RPSSummary(this);
    }
 
    static private SellenorReflection CreateRFL()
    {
      // Passed to the schema at creation as its factory, so the schema can produce blank
      // RPSSummary instances.
      return new RPSSummary();
    }
    #endregion
    #region class member schema definition

    /// <summary>
    /// Hides the base MemberSchema. The setters are internal and are called only from InitSchema,
    /// so every element reads null until full initialization.
    /// </summary>
    new public class MemberSchema : SellenorDBEntity.MemberSchema
    {
      static public SellenorRFLSchemaElement MailsIn { get; internal set; }
      static public SellenorRFLSchemaElement MailsOut { get; internal set; }
      static public SellenorRFLSchemaElement NameServer { get; internal set; }
      static public SellenorRFLSchemaElement RecipientsIn { get; internal set; }
      static public SellenorRFLSchemaElement RecipientsOut { get; internal set; }
      static public SellenorRFLSchemaElement SummaryEnd { get; internal set; }
      static public SellenorRFLSchemaElement SummaryStart { get; internal set; }
      static public SellenorRFLSchemaElement RSJob { get; internal set; }
    }
    #endregion
  }
}
