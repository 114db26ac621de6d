/*
 * Describes a PermissionConfiguration entity that adds four Int64 settings, ChangeAccess, SeeAll,
 * SeeOrphaned and ViewAccess, on top of the create and delete values it inherits from
 * PermissionCreateable. Each setting is registered in the Gemini reflection schema with a default
 * of 0L, an sqlfield tag of 'Permissions' and an enum type name of 'Access'. As in its parent
 * classes, the static schema is created once and fully populated only when requested with
 * ignoreInitialization false. Every setter reports the old and new value to SetChanged before
 * storing it. The copy constructor carries all four values over after the base copy, which is how
 * Clone produces its result.
 */
using System;
using System.Runtime.CompilerServices;
using MelvoRa.Gemini;


namespace ObjAccess
{
   public class PermissionConfiguration : ObjAccess.PermissionCreateable
   {
      public class MemberSchema : PermissionCreateable.MemberSchema
      {
         public static MelvoRa.Gemini.SellenorRFLSchemaElement ChangeAccess
         { get; internal set; }

         public static MelvoRa.Gemini.SellenorRFLSchemaElement SeeAll
         { get; internal set; }

         public static MelvoRa.Gemini.SellenorRFLSchemaElement SeeOrphaned
         { get; internal set; }

         public static MelvoRa.Gemini.SellenorRFLSchemaElement ViewAccess
         { get; internal set; }

      }



      private static SellenorRFLSchema _schema = null;

      /// <summary>
      /// The first call creates the schema object. The parent, tag and the four elements are added
      /// on the first call with false, and Complete then makes every later call return early.
      /// </summary>
      private static void InitSchema(bool ignoreInitialization)
      {
          if (_schema == null)
          {
             _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmcfg", "PermissionConfiguration", "urn:schemas:group-ag:content-classes:permissionconfiguration",
             "PermissionConfiguration", typeof(PermissionConfiguration).Namespace);
          }

          if (ignoreInitialization || _schema.Complete)
          {
             return;
          }

          // The parent is fully initialized first, so Create and Delete from PermissionCreateable
          // are already registered when this schema is built.
          _schema.Parent = PermissionCreateable.GetRFLClassSchema(false);
          _schema.Tags["classkey"] = "prmcfg";

          // Each element is declared as Int64 with a default of 0L, which matches the zeroing in
          // the default constructor.
          PermissionConfiguration.MemberSchema.ChangeAccess = _schema.AddSchemaElement(typeof(System.Int64), "ChangeAccess", 0L);

          // All four settings carry the same sqlfield and enumtypename tags as the inherited
          // Create and Delete members.
          PermissionConfiguration.MemberSchema.ChangeAccess.Tags["sqlfield"] = "Permissions";
          PermissionConfiguration.MemberSchema.ChangeAccess.Tags["gemini::enumtypename"] = "Access";

          PermissionConfiguration.MemberSchema.SeeAll = _schema.AddSchemaElement(typeof(System.Int64), "SeeAll", 0L);

          PermissionConfiguration.MemberSchema.SeeAll.Tags["sqlfield"] = "Permissions";
          PermissionConfiguration.MemberSchema.SeeAll.Tags["gemini::enumtypename"] = "Access";

          PermissionConfiguration.MemberSchema.SeeOrphaned = _schema.AddSchemaElement(typeof(System.Int64), "SeeOrphaned", 0L);

          PermissionConfiguration.MemberSchema.SeeOrphaned.Tags["sqlfield"] = "Permissions";
          PermissionConfiguration.MemberSchema.SeeOrphaned.Tags["gemini::enumtypename"] = "Access";

          PermissionConfiguration.MemberSchema.ViewAccess = _schema.AddSchemaElement(typeof(System.Int64), "ViewAccess", 0L);

          PermissionConfiguration.MemberSchema.ViewAccess.Tags["sqlfield"] = "Permissions";
          PermissionConfiguration.MemberSchema.ViewAccess.Tags["gemini::enumtypename"] = "Access";

          // Complete is set only after the fourth element is added, so a repeated full call skips
          // the setup.
          _schema.Complete = true;
       }
   

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuChangeAccess;
    public long ChangeAccess
    {
        get { return m_enuChangeAccess; }
        set
        {
            // The old value is passed before the field is overwritten. For example, raising
            // ChangeAccess from 0 to 2 reports 0 and 2.
            SetChanged(MemberSchema.ChangeAccess, this.m_enuChangeAccess, value);
            this.m_enuChangeAccess = value;
        }
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuSeeAll;
    /// <summary>
    /// SeeAll, SeeOrphaned and ViewAccess follow the same pattern: a long field behind a setter
    /// that calls SetChanged with the old value first.
    /// </summary>
    public long SeeAll
    {
        get { return m_enuSeeAll; }
        set
        {
            SetChanged(MemberSchema.SeeAll, this.m_enuSeeAll, value);
            this.m_enuSeeAll = value;
        }
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuSeeOrphaned;
    public long SeeOrphaned
    {
        get { return m_enuSeeOrphaned; }
        set
        {
            SetChanged(MemberSchema.SeeOrphaned, this.m_enuSeeOrphaned, value);
            this.m_enuSeeOrphaned = value;
        }
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuViewAccess;
    public long ViewAccess
    {
        get { return m_enuViewAccess; }
        set
        {
            SetChanged(MemberSchema.ViewAccess, this.m_enuViewAccess, value);
            this.m_enuViewAccess = value;
        }
    }

    /// <summary>
    /// All four settings start at 0, the same default the schema declares.
    /// </summary>
    public PermissionConfiguration ()
    {
       this.m_enuChangeAccess = 0;
       this.m_enuSeeAll = 0;
       this.m_enuSeeOrphaned = 0;
       this.m_enuViewAccess = 0;
    }

    /// <summary>
    /// The base constructor copies the inherited state, then the four settings are copied field by
    /// field. Assigning the fields directly means SetChanged is not called for the copy.
    /// </summary>
    public PermissionConfiguration (PermissionConfiguration other)
       : base (other)
    {
       this.m_enuChangeAccess = other.m_enuChangeAccess;
       this.m_enuSeeAll = other.m_enuSeeAll;
       this.m_enuSeeOrphaned = other.m_enuSeeOrphaned;
       this.m_enuViewAccess = other.m_enuViewAccess;
    }

    public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

    /// <summary>
    /// This hides the parent's static version. Passing false returns a schema with all six access
    /// members in place across this class and its parent.
    /// </summary>
    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
       InitSchema(ignoreInitialization);
       return _schema;
    }

    public override SellenorRFLSchema Schema { get { return _schema; } }

    /// <summary>
    /// This is a typed wrapper over CloneRFL. The override guarantees the copy constructor of this
    /// class runs, so the four settings are kept.
    /// </summary>
    public new PermissionConfiguration Clone()
    {
       return (PermissionConfiguration)CloneRFL();
    }

    public override SellenorReflection CloneRFL()
    {
       return new PermissionConfiguration(this);
    }

    /// <summary>
    /// The schema uses this as its factory to build blank instances.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
       return new PermissionConfiguration();
    }
   }
}
