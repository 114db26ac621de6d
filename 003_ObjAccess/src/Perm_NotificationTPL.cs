/*
 * Declares a PermissionConfiguration subtype whose only behaviour of its own is its reflection
 * schema. That schema is one static object, created when first asked for, then linked to the base
 * schema, tagged with a class key and flagged complete. Instances share it and clone through the
 * copy constructor.
 */
namespace ObjAccess
{
  public class Perm_NotificationTPL : PermissionConfiguration
  {
    public class MemberSchema : PermissionConfiguration.MemberSchema
    {
    }

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;

    private static void InitSchema(bool ignoreInitialization)
    {
      // With ignoreInitialization true the method returns after this step, which lets a caller get
      // the schema object before its parent link is set.
      if (null == _schema)
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "prmnotp", "Perm_NotificationTPL", "urn:schemas:group-ag:content-classes:perm_notificationtpl", "Perm_NotificationTPL", typeof(Perm_NotificationTPL).Namespace);
      }
      if (false == ignoreInitialization && false == _schema.Complete)
      {
        _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmnotp";
        _schema.Complete = true;
      }
    }

    public Perm_NotificationTPL()
    {
    }

    public Perm_NotificationTPL(Perm_NotificationTPL other)
      : base(other)
    {
    }

    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get
      {
        return ObjAccess.Perm_NotificationTPL.GetRFLClassSchema(false);
      }
    }

    /// <summary>
    /// ClassSchema and this method return the same static object. Only the flag decides whether
    /// InitSchema finishes it first.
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

    public Perm_NotificationTPL Clone()
    {
      return (Perm_NotificationTPL)CloneRFL();
    }

    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new Perm_NotificationTPL(this);
    }

    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new Perm_NotificationTPL();
    }
  }
}
