/*
 * Extends the classificator base with a single reference to a FileSystemLocation, held only as an
 * Int64 object ID. Location resolves that ID through Contexts.GetInstance on every read and turns
 * an assigned object back into its ID with Contexts.GetObjectID, while Location_RefID reads and
 * writes the raw ID. Both setters report the change against the same schema element, and the
 * schema is chained to the ClassificatorBase schema.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
  public class ClassificatorLocation : ClassificatorBase
  {
    #region Schema
    static SellenorRFLSchema _schema;

    public static SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema(false); }
    }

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
        _schema = SellenorRFLSchema.Create(CreateRFL, "clloc", "ClassificatorLocation", "urn:schemas:group-ag:content-classes:classificatorlocation", "ClassificatorLocation", typeof(ClassificatorLocation).Namespace);
      }

      if (!ignoreInitialization && !_schema.Complete)
      {
        _schema.Parent = ClassificatorBase.GetRFLClassSchema(false);

        _schema.Tags["classkey"] = "clloc";

        // The relation element is stored under the name Location_RefID and points back through
        // FileSystemLocation's Classificator element; the tags mark it as aggregate and single on
        // both sides.
        MemberSchema.Location = _schema.AddRelationSchemaElement(typeof(FileSystemLocation), "Location_RefID", FileSystemLocation.GetRFLClassSchema(true), "Classificator");
        MemberSchema.Location.Tags["aggregate"] = "aggregate";
        MemberSchema.Location.Tags["gemini::reftype"] = "single";
        MemberSchema.Location.Tags["gemini::reversereftype"] = "single";

        _schema.Complete = true;
      }

    }
    #endregion
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.Int64 m_refLocation;

    new public class MemberSchema : ClassificatorBase.MemberSchema
    {
      public static SellenorRFLSchemaElement Location { get; internal set; }
    }

    public FileSystemLocation Location
    {
      get { return Contexts.GetInstance<FileSystemLocation>(DBContext, m_refLocation); }
      set
      {
        // The ID is computed once and used for both SetChanged and the field, so the reported
        // change and the stored value match.
        var objectID = Contexts.GetObjectID(value);
        SetChanged(MemberSchema.Location, m_refLocation, objectID);
        m_refLocation = objectID;
      }
    }
    public long Location_RefID
    {
      get { return m_refLocation; }
      set
      {
        SetChanged(MemberSchema.Location, m_refLocation, value);
        m_refLocation = value;
      }
    }

    #region Constructors & clone
    public ClassificatorLocation()
    {
      // The reference starts at 0 until Location or Location_RefID is set.
      m_refLocation = 0;
    }

    public ClassificatorLocation(ClassificatorLocation other)
          : base(other)
    {
    }

    public ClassificatorLocation Clone()
    {
      return (ClassificatorLocation)CloneRFL();
    }

    public override SellenorReflection CloneRFL()
    {
      return new ClassificatorLocation(this);
    }

    static SellenorReflection CreateRFL()
    {
      return new ClassificatorLocation();
    }
    #endregion
  }
}
