/*
 * Represents a PermissionConfiguration subtype to the reflection layer through a lazily made
 * static schema whose parent is the PermissionConfiguration schema. Creating the schema object and
 * completing it are two separate steps, controlled by the ignoreInitialization flag.
 */
namespace ObjAccess
{
  public class Perm_LocationBase : PermissionConfiguration
  {
    public class MemberSchema : PermissionConfiguration.MemberSchema
    {
    }

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;

    private static void InitSchema(bool ignoreInitialization)
    {
      // The null check means creation happens once. Later calls reuse the same object, whatever
      // flag they pass.
      if (null == _schema)
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "prmloba", "Perm_LocationBase", "urn:schemas:group-ag:content-classes:perm_locationbase", "Perm_LocationBase", typeof(Perm_LocationBase).Namespace);
      }
      if (false == ignoreInitialization && false == _schema.Complete)
      {
        _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmloba";
        _schema.Complete = true;
      }
    }

    public Perm_LocationBase()
    {
    }

    public Perm_LocationBase(Perm_LocationBase other)
      : base(other)
    {
    }

    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get
      {
        // Same as GetRFLClassSchema(false), so callers get the completed form.
        return ObjAccess.Perm_LocationBase.GetRFLClassSchema(false);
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

    public Perm_LocationBase Clone()
    {
      // Goes through the virtual CloneRFL, so an override in a derived type decides what gets
      // built.
      return (Perm_LocationBase)CloneRFL();
    }

    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new Perm_LocationBase(this);
    }

    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new Perm_LocationBase();
    }
  }
}
