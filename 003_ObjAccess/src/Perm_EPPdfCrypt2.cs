/*
 * Describes a permission configuration class to the reflection layer through one static schema.
 * The schema is created on demand and linked to the PermissionConfiguration schema as its parent.
 * Instances add no fields, so cloning and copying fall entirely to the base class.
 */
namespace ObjAccess
{
  public class Perm_EPPdfCrypt2 : PermissionConfiguration
  {
    public class MemberSchema : PermissionConfiguration.MemberSchema
    {
    }

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;

    private static void InitSchema(bool ignoreInitialization)
    {
      if (null == _schema)
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "prmpdfcrypteng", "Perm_EPPdfCrypt2", "urn:schemas:group-ag:content-classes:perm_eppdfcrypt2", "Perm_EPPdfCrypt2", typeof(Perm_EPPdfCrypt2).Namespace);
      }
      if (false == ignoreInitialization && false == _schema.Complete)
      {
        _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmpdfcrypteng";
        // Set last, so the guard above skips this block on every later call and the parent link
        // and tag are written only once.
        _schema.Complete = true;
      }
    }

    public Perm_EPPdfCrypt2()
    {
    }

    public Perm_EPPdfCrypt2(Perm_EPPdfCrypt2 other)
      : base(other)
    {
    }

    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get
      {
        return ObjAccess.Perm_EPPdfCrypt2.GetRFLClassSchema(false);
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

    public Perm_EPPdfCrypt2 Clone()
    {
      // The cast holds as long as CloneRFL returns this type, which the override below does by way
      // of the copy constructor.
      return (Perm_EPPdfCrypt2)CloneRFL();
    }

    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new Perm_EPPdfCrypt2(this);
    }

    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new Perm_EPPdfCrypt2();
    }
  }
}
