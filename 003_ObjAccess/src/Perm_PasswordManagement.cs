/*
 * Defines a PermissionCreateable subtype that adds three long-valued permission members, each
 * registered as an element of a lazily built reflection schema and backed by a field. Completing
 * the schema creates the elements and publishes them through MemberSchema. Each property setter
 * reports the element, the old value and the new value to SetChanged before storing. Construction
 * starts all three at zero, matching the element defaults, and the copy constructor copies them
 * after the base copy.
 */
using System.Diagnostics;

namespace ObjAccess
{
  public class Perm_PasswordManagement : PermissionCreateable
  {
    public class MemberSchema : PermissionCreateable.MemberSchema
    {
      /// <summary>
      /// Assigned only inside InitSchema's completion step, so these stay null until ClassSchema or
      /// GetRFLClassSchema(false) has run.
      /// </summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Invalidate { get; internal set; }
      public static MelvoRa.Gemini.SellenorRFLSchemaElement ManuallySet { get; internal set; }
      public static MelvoRa.Gemini.SellenorRFLSchemaElement SeeForOthers { get; internal set; }
    }

    private static MelvoRa.Gemini.SellenorRFLSchema _schema;

    private static void InitSchema(bool ignoreInitialization)
    {
      if (null == _schema)
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "prmrempwd", "Perm_PasswordManagement", "urn:schemas:group-ag:content-classes:perm_passwordmanagement", "Perm_PasswordManagement", typeof(Perm_PasswordManagement).Namespace);
      }
      if (false == ignoreInitialization && false == _schema.Complete)
      {
        _schema.Parent = PermissionCreateable.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "prmrempwd";
        // Each element is a long with default 0L and carries the tags sqlfield Permissions and
        // gemini::enumtypename Access. The three blocks differ only in the element name and the
        // MemberSchema property they fill.
        MemberSchema.Invalidate = _schema.AddSchemaElement(typeof(long), "Invalidate", 0L);
        MemberSchema.Invalidate.Tags["sqlfield"] = "Permissions";
        MemberSchema.Invalidate.Tags["gemini::enumtypename"] = "Access";
        MemberSchema.ManuallySet = _schema.AddSchemaElement(typeof(long), "ManuallySet", 0L);
        MemberSchema.ManuallySet.Tags["sqlfield"] = "Permissions";
        MemberSchema.ManuallySet.Tags["gemini::enumtypename"] = "Access";
        MemberSchema.SeeForOthers = _schema.AddSchemaElement(typeof(long), "SeeForOthers", 0L);
        MemberSchema.SeeForOthers.Tags["sqlfield"] = "Permissions";
        MemberSchema.SeeForOthers.Tags["gemini::enumtypename"] = "Access";
        _schema.Complete = true;
      }
    }

    /// <summary>
    /// DebuggerBrowsable Never hides the backing field from debugger windows, leaving the property
    /// as the visible member.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_enuInvalidate;

    public long Invalidate
    {
      get
      {
        return m_enuInvalidate;
      }
      set
      {
        // SetChanged runs before the assignment because it needs the value being replaced.
        // Swapping the two lines would pass the new value as both old and new.
        SetChanged(MemberSchema.Invalidate, m_enuInvalidate, value);
        m_enuInvalidate = value;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_enuManuallySet;

    public long ManuallySet
    {
      get
      {
        return m_enuManuallySet;
      }
      set
      {
        SetChanged(MemberSchema.ManuallySet, m_enuManuallySet, value);
        m_enuManuallySet = value;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_enuSeeForOthers;

    public long SeeForOthers
    {
      get
      {
        return m_enuSeeForOthers;
      }
      set
      {
        SetChanged(MemberSchema.SeeForOthers, m_enuSeeForOthers, value);
        m_enuSeeForOthers = value;
      }
    }

    public Perm_PasswordManagement()
    {
      // These explicit zeros match the 0L defaults given to the schema elements.
      m_enuInvalidate = 0;
      m_enuManuallySet = 0;
      m_enuSeeForOthers = 0;
    }

    public Perm_PasswordManagement(Perm_PasswordManagement other)
      : base(other)
    {
      // Copied after the base copy constructor has run, so the clone carries both the inherited
      // values and this type's own.
      m_enuInvalidate = other.m_enuInvalidate;
      m_enuManuallySet = other.m_enuManuallySet;
      m_enuSeeForOthers = other.m_enuSeeForOthers;
    }

    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get
      {
        return ObjAccess.Perm_PasswordManagement.GetRFLClassSchema(false);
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

    public Perm_PasswordManagement Clone()
    {
      return (Perm_PasswordManagement)CloneRFL();
    }

    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new Perm_PasswordManagement(this);
    }

    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new Perm_PasswordManagement();
    }
  }
}
