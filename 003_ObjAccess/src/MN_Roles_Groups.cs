/*
 * Defines a link record that pairs one DirectoryGroup with one Role by storing both object IDs,
 * registered with the Gemini reflection schema as an MN relation whose two ends are tagged 'mn'
 * with a 'multi' reverse type. The schema is a lazily built static. InitSchema first creates the
 * bare object, and on a call with ignoreInitialization false it attaches the parent, tags and the
 * two relation elements, then marks it Complete. Each link has an entity property resolved through
 * DBContext and a RefID property over the same long field. Every write passes through SetChanged
 * with the old and new ID.
 */
using System.Runtime.CompilerServices;
using MelvoRa.Gemini;


namespace ObjAccess
{
   public class MN_Roles_Groups : SellenorDBEntityObjAccessMN
   {
      public class MemberSchema : SellenorDBEntity.MemberSchema
      {
         public static MelvoRa.Gemini.SellenorRFLSchemaElement MN_DirectoryGroup
         { get; internal set; }

         public static MelvoRa.Gemini.SellenorRFLSchemaElement MN_Role
         { get; internal set; }

      }



      private static SellenorRFLSchema _schema = null;

      /// <summary>
      /// A call with true returns early once the object exists, leaving members unset. The full
      /// body runs at most until Complete is set.
      /// </summary>
      private static void InitSchema(bool ignoreInitialization)
      {
          if (_schema == null)
          {
             _schema = SellenorRFLSchema.CreateMN(new SellenorRFLSchema.GeminiFactory(CreateRFL), "mnrolgrp", "MN_Roles_Groups", "urn:schemas:group-ag:content-classes:mn_roles_groups",
             "MN_Roles_Groups", typeof(MN_Roles_Groups).Namespace);
          }

          if (ignoreInitialization || _schema.Complete)
          {
             return;
          }

          // The parent is asked for with false so its own members are in place first.
          _schema.Parent = SellenorDBEntityObjAccessMN.GetRFLClassSchema(false);
          _schema.Tags["classkey"] = "mnrolgrp";
          _schema.Tags["gemini::generated"] = "true";

          // The DirectoryGroup schema is fetched with true, giving the object without forcing its
          // members to be built. 'Roles' is passed as the reverse-side name.
          MN_Roles_Groups.MemberSchema.MN_DirectoryGroup = _schema.AddRelationSchemaElement(typeof(DirectoryGroup), "MN_DirectoryGroup_RefID", DirectoryGroup.GetRFLClassSchema(true), "Roles");

          MN_Roles_Groups.MemberSchema.MN_DirectoryGroup.Tags["gemini::reversereftype"] = "multi";
          MN_Roles_Groups.MemberSchema.MN_DirectoryGroup.Tags["gemini::reftype"] = "mn";

          // The same pattern applies for the Role end, with 'Groups' as its reverse-side name.
          MN_Roles_Groups.MemberSchema.MN_Role = _schema.AddRelationSchemaElement(typeof(Role), "MN_Role_RefID", Role.GetRFLClassSchema(true), "Groups");

          MN_Roles_Groups.MemberSchema.MN_Role.Tags["gemini::reversereftype"] = "multi";
          MN_Roles_Groups.MemberSchema.MN_Role.Tags["gemini::reftype"] = "mn";

          // Complete is flagged last, so later full calls take the early return.
          _schema.Complete = true;
       }
   

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refMN_DirectoryGroup;
    public DirectoryGroup MN_DirectoryGroup
    {
        // The field holds only the ID, and the getter resolves it through DBContext each time.
        get { return Contexts.GetInstance<DirectoryGroup>(this.DBContext, m_refMN_DirectoryGroup); }
        set
        {
            // The entity is converted to its ID first, so the old ID still in the field can be
            // passed to SetChanged. For example, going from 7 to 9 reports 7 and 9.
            long iID = Contexts.GetObjectID((SellenorDBEntity)value);
            SetChanged(MemberSchema.MN_DirectoryGroup, this.m_refMN_DirectoryGroup, iID);
            m_refMN_DirectoryGroup = iID;
        }
    }

    /// <summary>
    /// This is a raw-ID view of the same field, letting callers relink by number without loading a
    /// DirectoryGroup.
    /// </summary>
    public long MN_DirectoryGroup_RefID
    {
        get  { return m_refMN_DirectoryGroup; }
        set
        {
            SetChanged(MemberSchema.MN_DirectoryGroup, this.m_refMN_DirectoryGroup, value);
            this.m_refMN_DirectoryGroup = value;
        }
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refMN_Role;
    public Role MN_Role
    {
        get { return Contexts.GetInstance<Role>(this.DBContext, m_refMN_Role); }
        set
        {
            long iID = Contexts.GetObjectID((SellenorDBEntity)value);
            SetChanged(MemberSchema.MN_Role, this.m_refMN_Role, iID);
            m_refMN_Role = iID;
        }
    }

    public long MN_Role_RefID
    {
        get  { return m_refMN_Role; }
        set
        {
            SetChanged(MemberSchema.MN_Role, this.m_refMN_Role, value);
            this.m_refMN_Role = value;
        }
    }

    /// <summary>
    /// Both IDs are zeroed explicitly when the record is created.
    /// </summary>
    public MN_Roles_Groups ()
    {
       this.m_refMN_DirectoryGroup = 0;
       this.m_refMN_Role = 0;
    }

    public MN_Roles_Groups (MN_Roles_Groups other)
       : base (other)
    {
    }

    public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

    /// <summary>
    /// This hides the base static version. With false the schema comes back completed, and with
    /// true it may have no members yet.
    /// </summary>
    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
       InitSchema(ignoreInitialization);
       return _schema;
    }

    public override SellenorRFLSchema Schema { get { return _schema; } }

    /// <summary>
    /// This returns the copy as MN_Roles_Groups rather than the base type, and is built through
    /// CloneRFL.
    /// </summary>
    public new MN_Roles_Groups Clone()
    {
       return (MN_Roles_Groups)CloneRFL();
    }

    public override SellenorReflection CloneRFL()
    {
       return new MN_Roles_Groups(this);
    }

    /// <summary>
    /// The schema receives this as its factory to create empty instances.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
       return new MN_Roles_Groups();
    }
   }
}
