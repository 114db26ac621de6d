/*
 * Gives a Permission_KMSTenantBase subtype its reflection schema. The schema is created lazily
 * from a factory and identifier strings, then completed once by linking it to the
 * Permission_KMSTenantBase schema and tagging the class key. Instances add no state and clone
 * through the base copy constructor.
 */
namespace ObjAccess
{
  public class Perm_KMSTenant : Permission_KMSTenantBase
  {
    public class MemberSchema : Permission_KMSTenantBase.MemberSchema
    {
    }

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;

    private static void InitSchema(bool ignoreInitialization)
    {
      if (null == _schema)
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "prmkmstnt", "Perm_KMSTenant", "urn:schemas:group-ag:content-classes:perm_kmstenant", "Perm_KMSTenant", typeof(Perm_KMSTenant).Namespace);
      }
      // Runs at most once, because Complete is set at the end. A call with ignoreInitialization
      // true never enters this block.
      if (false == ignoreInitialization && false == _schema.Complete)
      {
        _schema.Parent = Permission_KMSTenantBase.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmkmstnt";
        _schema.Complete = true;
      }
    }

    public Perm_KMSTenant()
    {
    }

    public Perm_KMSTenant(Perm_KMSTenant other)
      : base(other)
    {
    }

    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get
      {
        // Always requests the finished schema, never the bare object that a true flag would
        // return.
        return ObjAccess.Perm_KMSTenant.GetRFLClassSchema(false);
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

    public Perm_KMSTenant Clone()
    {
      return (Perm_KMSTenant)CloneRFL();
    }

    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new Perm_KMSTenant(this);
    }

    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new Perm_KMSTenant();
    }
  }
}
