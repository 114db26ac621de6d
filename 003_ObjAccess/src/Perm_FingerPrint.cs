/*
 * Defines a permission configuration type that adds nothing to its base except its own reflection
 * schema. That schema is identified by a class key and is a child of the PermissionConfiguration
 * schema. It is built lazily by the static accessors and read directly by the instance Schema
 * property.
 */
namespace ObjAccess
{
  public class Perm_FingerPrint : PermissionConfiguration
  {
    /// <summary>
    /// Declares no elements, so every member element reachable through it is inherited from
    /// PermissionConfiguration.MemberSchema.
    /// </summary>
    public class MemberSchema : PermissionConfiguration.MemberSchema
    {
    }

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;

    private static void InitSchema(bool ignoreInitialization)
    {
      if (null == _schema)
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "prmfprt", "Perm_FingerPrint", "urn:schemas:group-ag:content-classes:perm_fingerprint", "Perm_FingerPrint", typeof(Perm_FingerPrint).Namespace);
      }
      if (false == ignoreInitialization && false == _schema.Complete)
      {
        _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmfprt";
        _schema.Complete = true;
      }
    }

    public Perm_FingerPrint()
    {
    }

    /// <summary>
    /// The derived type holds no state, so the base copy constructor does the whole copy.
    /// </summary>
    public Perm_FingerPrint(Perm_FingerPrint other)
      : base(other)
    {
    }

    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get
      {
        return ObjAccess.Perm_FingerPrint.GetRFLClassSchema(false);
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

    public Perm_FingerPrint Clone()
    {
      return (Perm_FingerPrint)CloneRFL();
    }

    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new Perm_FingerPrint(this);
    }

    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new Perm_FingerPrint();
    }
  }
}
