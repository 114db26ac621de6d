/*
 * Defines a persisted entity with a string KeyLetter and an Int64 MaxID, described by a reflection
 * schema built on first use. Static access through ClassSchema or GetRFLClassSchema(false) creates
 * the schema, makes the SellenorDBEntityTC schema its parent and registers both members. Property
 * setters report each change through SetChanged before storing the value, and copies are made
 * through CloneRFL.
 */
namespace TC
{
  using System;
  using System.Diagnostics;
  using MelvoRa.Gemini;

  public class ClassIDs : SellenorDBEntityTC
  {
    #region Schema
    static SellenorRFLSchema _schema;

    public static SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema(false); }
    }

    /// <summary>
    /// Passing true only makes sure the schema object exists; its parent, tags and members stay
    /// unset until a later call with false.
    /// </summary>
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    public override SellenorRFLSchema Schema
    {
      get { return _schema; }
    }

    static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema = SellenorRFLSchema.Create(CreateRFL, "aci", "ClassIDs", "urn:schemas:group-ag:content-classes:storeclassid", "ClassIDs", typeof(ClassIDs).Namespace);
      }

      // Complete is set only after every member is added, so a second call with false finds it
      // true and skips this block.
      if (!ignoreInitialization && !_schema.Complete)
      {
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

        _schema.Tags["classkey"] = "aci";
        _schema.Tags["NameSpace"] = "urn:schemas:group-ag:content-classes:storeclassid";
        _schema.Tags["ignore_language"] = "VB";

        MemberSchema.KeyLetter = _schema.AddSchemaElement(typeof(System.String), "KeyLetter", 0);
        MemberSchema.MaxID = _schema.AddSchemaElement(typeof(System.Int64), "MaxID", 0);

        _schema.Complete = true;
      }

    }
    #endregion
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.String m_wstrKeyLetter;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.Int64 m_lngMaxID;

    new public class MemberSchema : SellenorDBEntityTC.MemberSchema
    {
      public static SellenorRFLSchemaElement KeyLetter { get; internal set; }
      public static SellenorRFLSchemaElement MaxID { get; internal set; }
    }

    public string KeyLetter
    {
      get { return m_wstrKeyLetter; }
      set
      {
        // SetChanged gets the old value before the field is overwritten; swapping these two lines
        // would pass the new value twice.
        SetChanged(MemberSchema.KeyLetter, m_wstrKeyLetter, value);
        m_wstrKeyLetter = value;
      }
    }
    public Int64 MaxID
    {
      get { return m_lngMaxID; }
      set
      {
        SetChanged(MemberSchema.MaxID, m_lngMaxID, value);
        m_lngMaxID = value;
      }
    }

    #region Constructors & clone
    public ClassIDs()
    {
      m_wstrKeyLetter = string.Empty;
      m_lngMaxID = 0;
    }

    public ClassIDs(ClassIDs other)
          : base(other)
    {
      m_wstrKeyLetter = other.m_wstrKeyLetter;
      m_lngMaxID = other.m_lngMaxID;
    }

    public ClassIDs Clone()
    {
      return (ClassIDs)CloneRFL();
    }

    public override SellenorReflection CloneRFL()
    {
      return new ClassIDs(this);
    }

    static SellenorReflection CreateRFL()
    {
      return new ClassIDs();
    }
    #endregion
  }
}
