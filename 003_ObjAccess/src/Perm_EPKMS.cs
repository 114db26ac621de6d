/*
 * Declares a permission configuration type whose only logic of its own is a reflection schema,
 * built lazily, shared process-wide and chained under the PermissionConfiguration schema. The
 * static accessors build and finish that schema on first use. Instances read the same field and
 * copy themselves through the base copy constructor.
 */
namespace ObjAccess
{
  public class Perm_EPKMS : PermissionConfiguration
  {
    public class MemberSchema : PermissionConfiguration.MemberSchema
    {
    }

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;

    private static void InitSchema(bool ignoreInitialization)
    {
      // The schema object is created at most once. A call with ignoreInitialization true stops
      // after this step and leaves Parent, the class key tag and Complete for a later call with
      // false.
      if (null == _schema)
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "prmepkms", "Perm_EPKMS", "urn:schemas:group-ag:content-classes:perm_epkms", "Perm_EPKMS", typeof(Perm_EPKMS).Namespace);
      }
      if (false == ignoreInitialization && false == _schema.Complete)
      {
        _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmepkms";
        _schema.Complete = true;
      }
    }

    public Perm_EPKMS()
    {
    }

    public Perm_EPKMS(Perm_EPKMS other)
      : base(other)
    {
    }

    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get
      {
        return ObjAccess.Perm_EPKMS.GetRFLClassSchema(false);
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
        // Returns the static field without calling InitSchema, so it relies on ClassSchema or
        // GetRFLClassSchema having run first.
        return _schema;
      }
    }

    public Perm_EPKMS Clone()
    {
      return (Perm_EPKMS)CloneRFL();
    }

    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new Perm_EPKMS(this);
    }

    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new Perm_EPKMS();
    }
  }
}
