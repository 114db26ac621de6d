/*
 * Gives a PermissionConfiguration subtype its own reflection schema, held in one static field. The
 * schema is created with a factory and identifying strings, then completed by parenting it to the
 * PermissionConfiguration schema. Beyond the schema, the type only forwards copying and cloning to
 * its base.
 */
namespace ObjAccess
{
  public class Perm_NotifImageTxtGen : PermissionConfiguration
  {
    public class MemberSchema : PermissionConfiguration.MemberSchema
    {
    }

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;

    private static void InitSchema(bool ignoreInitialization)
    {
      if (null == _schema)
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "prmnoimggen", "Perm_NotifImageTxtGen", "urn:schemas:group-ag:content-classes:perm_notifimagetxtgen", "Perm_NotifImageTxtGen", typeof(Perm_NotifImageTxtGen).Namespace);
      }
      if (false == ignoreInitialization && false == _schema.Complete)
      {
        _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
        // The tag uses the same key string that was given to SellenorRFLSchema.Create above.
        _schema.Tags["classkey"] = "prmnoimggen";
        _schema.Complete = true;
      }
    }

    /// <summary>
    /// Default constructor, which CreateRFL uses to make blank instances.
    /// </summary>
    public Perm_NotifImageTxtGen()
    {
    }

    public Perm_NotifImageTxtGen(Perm_NotifImageTxtGen other)
      : base(other)
    {
    }

    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get
      {
        return ObjAccess.Perm_NotifImageTxtGen.GetRFLClassSchema(false);
      }
    }

    public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    /// <summary>
    /// Overrides the base Schema, so a Perm_NotifImageTxtGen reached through a base reference
    /// reports this type's schema.
    /// </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      get
      {
        return _schema;
      }
    }

    public Perm_NotifImageTxtGen Clone()
    {
      return (Perm_NotifImageTxtGen)CloneRFL();
    }

    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new Perm_NotifImageTxtGen(this);
    }

    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new Perm_NotifImageTxtGen();
    }
  }
}
