/*
 * Defines a PermissionViewable subtype and its reflection schema. The schema is built on first
 * request, made a child of the PermissionViewable schema and tagged with a class key. The instance
 * Schema property and the static accessors share one field.
 */
namespace ObjAccess
{
  public class Perm_LiveData : PermissionViewable
  {
    public class MemberSchema : PermissionViewable.MemberSchema
    {
    }

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;

    private static void InitSchema(bool ignoreInitialization)
    {
      if (null == _schema)
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "prmremlv", "Perm_LiveData", "urn:schemas:group-ag:content-classes:perm_livedata", "Perm_LiveData", typeof(Perm_LiveData).Namespace);
      }
      if (false == ignoreInitialization && false == _schema.Complete)
      {
        // Parent is assigned from the base type's schema before Complete is set, so once Complete
        // is true the link is in place.
        _schema.Parent = PermissionViewable.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmremlv";
        _schema.Complete = true;
      }
    }

    public Perm_LiveData()
    {
    }

    public Perm_LiveData(Perm_LiveData other)
      : base(other)
    {
    }

    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get
      {
        return ObjAccess.Perm_LiveData.GetRFLClassSchema(false);
      }
    }

    public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      get
      {
        return _schema;
      }
    }

    public Perm_LiveData Clone()
    {
      return (Perm_LiveData)CloneRFL();
    }

    /// <summary>
    /// The copy constructor passes straight to the PermissionViewable copy constructor, because
    /// this type has no fields.
    /// </summary>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new Perm_LiveData(this);
    }

    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new Perm_LiveData();
    }
  }
}
