/*
 * Defines a PermissionManageable subtype whose reflection schema is created lazily, parented to
 * the PermissionManageable schema and tagged with its class key. The static accessors run the
 * initialization. Instances share the schema and clone through the base copy constructor.
 */
namespace ObjAccess
{
  public class Perm_FingerPrintCategory : PermissionManageable
  {
    public class MemberSchema : PermissionManageable.MemberSchema
    {
    }

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;

    private static void InitSchema(bool ignoreInitialization)
    {
      if (null == _schema)
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "prmfprc", "Perm_FingerPrintCategory", "urn:schemas:group-ag:content-classes:perm_fingerprintcategory", "Perm_FingerPrintCategory", typeof(Perm_FingerPrintCategory).Namespace);
      }
      // Both conditions are needed: a true flag skips completion entirely, and the Complete check
      // keeps a second call with false from rewriting Parent and the tag.
      if (false == ignoreInitialization && false == _schema.Complete)
      {
        _schema.Parent = PermissionManageable.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmfprc";
        _schema.Complete = true;
      }
    }

    public Perm_FingerPrintCategory()
    {
    }

    public Perm_FingerPrintCategory(Perm_FingerPrintCategory other)
      : base(other)
    {
    }

    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get
      {
        return ObjAccess.Perm_FingerPrintCategory.GetRFLClassSchema(false);
      }
    }

    public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    /// <summary>
    /// Reads the field without initializing it, so it stays null until a static accessor has built
    /// the schema.
    /// </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      get
      {
        return _schema;
      }
    }

    public Perm_FingerPrintCategory Clone()
    {
      return (Perm_FingerPrintCategory)CloneRFL();
    }

    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new Perm_FingerPrintCategory(this);
    }

    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new Perm_FingerPrintCategory();
    }
  }
}
