/*
 * Holds a persisted record with a deleted flag, a last-used time, owner and restricted address
 * strings, and a use count. A lazily built static schema lists these members and sets a size tag
 * on both address strings. Setters report old and new values to the base class through the
 * MemberSchema elements that the full schema initialization assigns. The default and copy
 * constructors feed the schema factory and Clone respectively.
 */
using DBSchema;
using System.Diagnostics;
using System.Linq.Expressions;
using MelvoRa.Gemini;
using RFLClassSchema = MelvoRa.Gemini.SellenorRFLSchema;

namespace DBSchema
{
  public class Userlist : SellenorDBEntity
  {

    #region class schema definition

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   bool                  m_blnDeleted;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   MelvoRa.Cymerel.SellenorDateTime m_datLastUsed;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   string                m_wstrOwnerAddress;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   string                m_wstrRestrictedAddress;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private   long                  m_lngUseCount;
    /// <summary>
    /// Shared across all Userlist objects and null until InitSchema is first called.
    /// </summary>
    static        private RFLClassSchema _schema         = null;

    /// <summary>
    /// Creates the shell once with CreateRFL as its factory. When ignoreInitialization is false and
    /// Complete is unset, it adds the parent, tag and five elements. A second full call returns
    /// without adding duplicates.
    /// </summary>
    static private void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
	_schema = RFLClassSchema.Create(  new SellenorRFLSchema.GeminiFactory(CreateRFL), "ulst", "Userlist", "urn:schemas:group-ag:content-classes:userlist", "Userlist", typeof(Userlist).Namespace);
      }
      if (!ignoreInitialization)
      {
	if (!_schema.Complete)
	{
	  _schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
	  _schema.Tags["classkey"] = "ulst";
	  MemberSchema.Deleted = _schema.AddSchemaElement( typeof(bool), "Deleted");
	  MemberSchema.LastUsed = _schema.AddSchemaElement( typeof(MelvoRa.Cymerel.SellenorDateTime), "LastUsed");
	  MemberSchema.OwnerAddress = _schema.AddSchemaElement( typeof(string), "OwnerAddress");
	  // Both address members get a DBSize tag of "350". Unlike Task's display name, neither gets a
	  // DBSizeEnforce tag.
	  MemberSchema.OwnerAddress.Tags["DBSize"] = "350";
	  MemberSchema.RestrictedAddress = _schema.AddSchemaElement( typeof(string), "RestrictedAddress");
	  MemberSchema.RestrictedAddress.Tags["DBSize"] = "350";
	  MemberSchema.UseCount = _schema.AddSchemaElement( typeof(long), "UseCount");
	  // Marked complete only after all five elements exist, which is what stops InitSchema from
	  // adding them again.
	  _schema.Complete = true;
	}
      }
    }
    #endregion
    #region Native properties list 

    // No common interface definition assigned

    public bool Deleted 
    {
      get 
      { 
	return m_blnDeleted;
      }

      set 
      { 
	// SetChanged is given the field's current value before the assignment replaces it. The other
	// Userlist setters use the same order.
	base.SetChanged(MemberSchema.Deleted, m_blnDeleted, value);
	m_blnDeleted = value;
      }
    }

    public MelvoRa.Cymerel.SellenorDateTime LastUsed 
    {
      get 
      { 
	return m_datLastUsed;
      }

      set 
      { 
	base.SetChanged(MemberSchema.LastUsed, m_datLastUsed, value);
	m_datLastUsed = value;
      }
    }

    public string OwnerAddress 
    {
      get 
      { 
	return m_wstrOwnerAddress;
      }

      set 
      { 
	base.SetChanged(MemberSchema.OwnerAddress, m_wstrOwnerAddress, value);
	m_wstrOwnerAddress = value;
      }
    }

    public string RestrictedAddress 
    {
      get 
      { 
	return m_wstrRestrictedAddress;
      }

      set 
      { 
	base.SetChanged(MemberSchema.RestrictedAddress, m_wstrRestrictedAddress, value);
	m_wstrRestrictedAddress = value;
      }
    }

    public long UseCount 
    {
      get 
      { 
	return m_lngUseCount;
      }

      set 
      { 
	// UseCount is stored as given; nothing here increments it or checks for negative values.
	base.SetChanged(MemberSchema.UseCount, m_lngUseCount, value);
	m_lngUseCount = value;
      }
    }
    #endregion
    #region constructor implementation

    public Userlist() : base()
    {
      // New lists start not deleted, with LastUsed at InvalidDateTime, empty addresses and a use
      // count of 0.
      m_blnDeleted = false;      m_datLastUsed = MelvoRa.Cymerel.SellenorDateTime.InvalidDateTime;      m_wstrOwnerAddress = "";      m_wstrRestrictedAddress = "";      m_lngUseCount = 0;
    }

    public Userlist(Userlist other) : base(other)
    {
      // The copy constructor behind CloneRFL. Inherited state is copied by base(other) before
      // these assignments.
      m_blnDeleted = other.m_blnDeleted;      m_datLastUsed = other.m_datLastUsed;      m_wstrOwnerAddress = other.m_wstrOwnerAddress;      m_wstrRestrictedAddress = other.m_wstrRestrictedAddress;      m_lngUseCount = other.m_lngUseCount;
    }
    #endregion
    #region Class schema implementation

    // Retrieve this classes schema instance 
    static public RFLClassSchema ClassSchema
    {
      get
      {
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
	// This does not trigger InitSchema, so it is null unless ClassSchema or GetRFLClassSchema has
	// already run.
	return _schema;
      }
    }

    // Overloaded CloneRFL method returns a typed instance of this class
    public Userlist Clone()
    {
      return (Userlist)CloneRFL();
    }

    override public SellenorReflection CloneRFL() 
    {
      return new Userlist(this);
    }
 
    static private SellenorReflection CreateRFL()
    {
      return new Userlist();
    }
    #endregion
    #region class member schema definition

    /// <summary>
    /// Hides the base MemberSchema. Its elements are only assigned inside InitSchema and read null
    /// before full initialization.
    /// </summary>
    new public class MemberSchema : SellenorDBEntity.MemberSchema
    {
      static public SellenorRFLSchemaElement Deleted { get; internal set; }
      static public SellenorRFLSchemaElement LastUsed { get; internal set; }
      static public SellenorRFLSchemaElement OwnerAddress { get; internal set; }
      static public SellenorRFLSchemaElement RestrictedAddress { get; internal set; }
      static public SellenorRFLSchemaElement UseCount { get; internal set; }
    }
    #endregion
  }
}
