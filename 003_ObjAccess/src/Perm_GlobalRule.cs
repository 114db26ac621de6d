/*
 * Registers a permission configuration type with the reflection layer through one static schema.
 * The schema is made on demand, parented to the PermissionConfiguration schema and given a class
 * key tag. Copying and cloning add nothing beyond the base copy.
 */
namespace ObjAccess
{
  public class Perm_GlobalRule : PermissionConfiguration
  {
    public class MemberSchema : PermissionConfiguration.MemberSchema
    {
    }

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;

    private static void InitSchema(bool ignoreInitialization)
    {
      if (null == _schema)
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "prmglrule", "Perm_GlobalRule", "urn:schemas:group-ag:content-classes:perm_globalrule", "Perm_GlobalRule", typeof(Perm_GlobalRule).Namespace);
      }
      if (false == ignoreInitialization && false == _schema.Complete)
      {
        _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmglrule";
        _schema.Complete = true;
      }
    }

    public Perm_GlobalRule()
    {
    }

    public Perm_GlobalRule(Perm_GlobalRule other)
      : base(other)
    {
    }

    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get
      {
        return ObjAccess.Perm_GlobalRule.GetRFLClassSchema(false);
      }
    }

    /// <summary>
    /// ClassSchema is this call with false. Passing true returns the schema object as soon as it
    /// exists, possibly still without its parent or tag.
    /// </summary>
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

    public Perm_GlobalRule Clone()
    {
      return (Perm_GlobalRule)CloneRFL();
    }

    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new Perm_GlobalRule(this);
    }

    /// <summary>
    /// Used only as the factory delegate handed to SellenorRFLSchema.Create in InitSchema, which is
    /// why it can stay private and static.
    /// </summary>
    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new Perm_GlobalRule();
    }
  }
}
