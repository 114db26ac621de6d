/*
 * Defines a link record that ties one DirectoryUser to one Role through their object IDs,
 * described to the Gemini reflection schema as an MN relation with 'multi' reverse references on
 * both ends. Its static schema is filled lazily. InitSchema creates the object on any call, but
 * only a call with ignoreInitialization false adds the parent, the tags and the two relation
 * elements before marking it Complete. Callers can reach each end as a resolved entity or as a raw
 * long ID. Both forms write the same field after calling SetChanged with the previous and new
 * value.
 */
using System.Runtime.CompilerServices;
using MelvoRa.Gemini;


namespace ObjAccess
{
   public class MN_Roles_Users : SellenorDBEntityObjAccessMN
   {
      public class MemberSchema : SellenorDBEntity.MemberSchema
      {
         public static MelvoRa.Gemini.SellenorRFLSchemaElement MN_DirectoryUser
         { get; internal set; }

         public static MelvoRa.Gemini.SellenorRFLSchemaElement MN_Role
         { get; internal set; }

      }



      private static SellenorRFLSchema _schema = null;

      /// <summary>
      /// The early return for true lets other schemas get this object without triggering member
      /// setup. Once Complete is set, later full calls also return right away.
      /// </summary>
      private static void InitSchema(bool ignoreInitialization)
      {
          if (_schema == null)
          {
             _schema = SellenorRFLSchema.CreateMN(new SellenorRFLSchema.GeminiFactory(CreateRFL), "mnrolusr", "MN_Roles_Users", "urn:schemas:group-ag:content-classes:mn_roles_users",
             "MN_Roles_Users", typeof(MN_Roles_Users).Namespace);
          }

          if (ignoreInitialization || _schema.Complete)
          {
             return;
          }

          // The parent is fetched fully initialized, so the inherited members exist before these
          // are added.
          _schema.Parent = SellenorDBEntityObjAccessMN.GetRFLClassSchema(false);
          _schema.Tags["classkey"] = "mnrolusr";
          _schema.Tags["gemini::generated"] = "true";

          // The DirectoryUser schema is obtained with true, that is without running its member
          // setup. 'Roles' names the reverse side on DirectoryUser.
          MN_Roles_Users.MemberSchema.MN_DirectoryUser = _schema.AddRelationSchemaElement(typeof(DirectoryUser), "MN_DirectoryUser_RefID", DirectoryUser.GetRFLClassSchema(true), "Roles");

          MN_Roles_Users.MemberSchema.MN_DirectoryUser.Tags["gemini::reversereftype"] = "multi";
          MN_Roles_Users.MemberSchema.MN_DirectoryUser.Tags["gemini::reftype"] = "mn";

          // For the Role end, 'Users' is the reverse-side name.
          MN_Roles_Users.MemberSchema.MN_Role = _schema.AddRelationSchemaElement(typeof(Role), "MN_Role_RefID", Role.GetRFLClassSchema(true), "Users");

          MN_Roles_Users.MemberSchema.MN_Role.Tags["gemini::reversereftype"] = "multi";
          MN_Roles_Users.MemberSchema.MN_Role.Tags["gemini::reftype"] = "mn";

          // This is set last, so a repeated full call does not register the elements twice.
          _schema.Complete = true;
       }
   

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refMN_DirectoryUser;
    public DirectoryUser MN_DirectoryUser
    {
        // Each read looks the Role-free side up in DBContext by the stored ID. Nothing but the ID
        // is kept on the record.
        get { return Contexts.GetInstance<DirectoryUser>(this.DBContext, m_refMN_DirectoryUser); }
        set
        {
            // The ID is computed before SetChanged, so the old ID still in the field can be
            // reported. For example, replacing ID 0 with user 15 reports 0 and 15.
            long iID = Contexts.GetObjectID((SellenorDBEntity)value);
            SetChanged(MemberSchema.MN_DirectoryUser, this.m_refMN_DirectoryUser, iID);
            m_refMN_DirectoryUser = iID;
        }
    }

    /// <summary>
    /// This is the numeric form of the DirectoryUser link and writes the same field, with change
    /// tracking.
    /// </summary>
    public long MN_DirectoryUser_RefID
    {
        get  { return m_refMN_DirectoryUser; }
        set
        {
            SetChanged(MemberSchema.MN_DirectoryUser, this.m_refMN_DirectoryUser, value);
            this.m_refMN_DirectoryUser = value;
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
    /// Both references start at ID 0 on a new record.
    /// </summary>
    public MN_Roles_Users ()
    {
       this.m_refMN_DirectoryUser = 0;
       this.m_refMN_Role = 0;
    }

    public MN_Roles_Users (MN_Roles_Users other)
       : base (other)
    {
    }

    public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

    /// <summary>
    /// ClassSchema relies on this with false. Passing true can yield a schema whose members are not
    /// built yet.
    /// </summary>
    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
       InitSchema(ignoreInitialization);
       return _schema;
    }

    public override SellenorRFLSchema Schema { get { return _schema; } }

    /// <summary>
    /// This gives a typed copy, produced by CloneRFL via the copy constructor.
    /// </summary>
    public new MN_Roles_Users Clone()
    {
       return (MN_Roles_Users)CloneRFL();
    }

    public override SellenorReflection CloneRFL()
    {
       return new MN_Roles_Users(this);
    }

    /// <summary>
    /// This is registered with the schema as the factory for new, empty instances.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
       return new MN_Roles_Users();
    }
   }
}
