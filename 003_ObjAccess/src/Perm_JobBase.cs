/*
 * Gives a PermissionConfiguration subtype its own lazily initialized reflection schema, linked to
 * the base schema as parent and tagged with a class key. All instances share the one static
 * schema. Cloning goes through the copy constructor into the base.
 */
namespace ObjAccess
{
  public class Perm_JobBase : PermissionConfiguration
  {
    public class MemberSchema : PermissionConfiguration.MemberSchema
    {
    }

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;

    private static void InitSchema(bool ignoreInitialization)
    {
      if (null == _schema)
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "prmjoba", "Perm_JobBase", "urn:schemas:group-ag:content-classes:perm_jobbase", "Perm_JobBase", typeof(Perm_JobBase).Namespace);
      }
      if (false == ignoreInitialization && false == _schema.Complete)
      {
        // The parent is requested with false whatever flag was passed in, since this block only
        // runs when completion was asked for.
        _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmjoba";
        _schema.Complete = true;
      }
    }

    public Perm_JobBase()
    {
    }

    public Perm_JobBase(Perm_JobBase other)
      : base(other)
    {
    }

    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get
      {
        return ObjAccess.Perm_JobBase.GetRFLClassSchema(false);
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

    /// <summary>
    /// Typed wrapper over CloneRFL, so callers get a Perm_JobBase without casting it themselves.
    /// </summary>
    public Perm_JobBase Clone()
    {
      return (Perm_JobBase)CloneRFL();
    }

    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new Perm_JobBase(this);
    }

    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new Perm_JobBase();
    }
  }
}
