/*
 * Supplies the reflection metadata for a PermissionConfiguration subtype: a single static schema,
 * built through a private factory, parented to the base schema and tagged with a class key. The
 * static and instance schema accessors share that one field, and clones come from the copy
 * constructor.
 */
namespace ObjAccess
{
  public class Perm_EPWinCert : PermissionConfiguration
  {
    public class MemberSchema : PermissionConfiguration.MemberSchema
    {
    }

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;

    private static void InitSchema(bool ignoreInitialization)
    {
      if (null == _schema)
      {
        // Passes CreateRFL, which returns a new default instance, as the factory delegate. The key
        // string given here is the same one stored in Tags below.
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "prmepwincert", "Perm_EPWinCert", "urn:schemas:group-ag:content-classes:perm_epwincert", "Perm_EPWinCert", typeof(Perm_EPWinCert).Namespace);
      }
      if (false == ignoreInitialization && false == _schema.Complete)
      {
        _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmepwincert";
        _schema.Complete = true;
      }
    }

    public Perm_EPWinCert()
    {
    }

    public Perm_EPWinCert(Perm_EPWinCert other)
      : base(other)
    {
    }

    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get
      {
        return ObjAccess.Perm_EPWinCert.GetRFLClassSchema(false);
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

    public Perm_EPWinCert Clone()
    {
      return (Perm_EPWinCert)CloneRFL();
    }

    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new Perm_EPWinCert(this);
    }

    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new Perm_EPWinCert();
    }
  }
}
