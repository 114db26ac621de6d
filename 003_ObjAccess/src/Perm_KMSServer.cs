/*
 * Defines a Permission_KMSServerBase subtype for the reflection layer. Its static schema is
 * created once and, on request, completed by setting its parent to the Permission_KMSServerBase
 * schema and adding a class key tag. The type has no fields of its own.
 */
namespace ObjAccess
{
  public class Perm_KMSServer : Permission_KMSServerBase
  {
    public class MemberSchema : Permission_KMSServerBase.MemberSchema
    {
    }

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;

    private static void InitSchema(bool ignoreInitialization)
    {
      if (null == _schema)
      {
        // The key string here equals the classkey tag written below. The class name is passed
        // twice, alongside the namespace taken from typeof.
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "prmkmssrv", "Perm_KMSServer", "urn:schemas:group-ag:content-classes:perm_kmsserver", "Perm_KMSServer", typeof(Perm_KMSServer).Namespace);
      }
      if (false == ignoreInitialization && false == _schema.Complete)
      {
        _schema.Parent = Permission_KMSServerBase.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmkmssrv";
        _schema.Complete = true;
      }
    }

    public Perm_KMSServer()
    {
    }

    public Perm_KMSServer(Perm_KMSServer other)
      : base(other)
    {
    }

    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get
      {
        return ObjAccess.Perm_KMSServer.GetRFLClassSchema(false);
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

    public Perm_KMSServer Clone()
    {
      return (Perm_KMSServer)CloneRFL();
    }

    /// <summary>
    /// Overrides the base CloneRFL, so copying through a base reference still produces a
    /// Perm_KMSServer.
    /// </summary>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new Perm_KMSServer(this);
    }

    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new Perm_KMSServer();
    }
  }
}
