/*
 * Defines a link record that joins one DelegationUser to one DirectoryUser by holding their two
 * object IDs, and describes it to the Gemini reflection schema as an MN relation with a 'multi'
 * reverse type on each side. The static schema is built lazily. InitSchema creates the object
 * once, and a later call that asks for full setup adds the parent, tags and both relation
 * elements, then flags it Complete. Each side is exposed twice, as an entity looked up through the
 * object's DBContext and as a raw ID. Both setters report the old and new ID to SetChanged before
 * overwriting the shared field.
 */
using System.Runtime.CompilerServices;
using MelvoRa.Gemini;


namespace ObjAccess
{
   public class MN_DelegatedTo_Users : SellenorDBEntityObjAccessMN
   {
      public class MemberSchema : SellenorDBEntity.MemberSchema
      {
         public static MelvoRa.Gemini.SellenorRFLSchemaElement MN_DelegationUser
         { get; internal set; }

         public static MelvoRa.Gemini.SellenorRFLSchemaElement MN_DirectoryUser
         { get; internal set; }

      }



      private static SellenorRFLSchema _schema = null;

      /// <summary>
      /// Passing true only makes sure the schema object exists. The parent, tags and elements are
      /// added on the first call with false, and every later call finds Complete set and returns at
      /// once.
      /// </summary>
      private static void InitSchema(bool ignoreInitialization)
      {
          if (_schema == null)
          {
             _schema = SellenorRFLSchema.CreateMN(new SellenorRFLSchema.GeminiFactory(CreateRFL), "mndelusto", "MN_DelegatedTo_Users", "urn:schemas:group-ag:content-classes:mn_delegatedto_users",
             "MN_DelegatedTo_Users", typeof(MN_DelegatedTo_Users).Namespace);
          }

          if (ignoreInitialization || _schema.Complete)
          {
             return;
          }

          // The parent schema is requested fully initialized, so the base chain is complete before
          // this schema builds on it.
          _schema.Parent = SellenorDBEntityObjAccessMN.GetRFLClassSchema(false);
          _schema.Tags["classkey"] = "mndelusto";
          _schema.Tags["gemini::generated"] = "true";

          // The target schema is fetched with true, which returns the DelegationUser schema object
          // without running its member setup. 'DelegatedToUsers' is passed as the name for the
          // reverse side, matching the reversereftype tag set below.
          MN_DelegatedTo_Users.MemberSchema.MN_DelegationUser = _schema.AddRelationSchemaElement(typeof(DelegationUser), "MN_DelegationUser_RefID", DelegationUser.GetRFLClassSchema(true), "DelegatedToUsers");

          MN_DelegatedTo_Users.MemberSchema.MN_DelegationUser.Tags["gemini::reversereftype"] = "multi";
          MN_DelegatedTo_Users.MemberSchema.MN_DelegationUser.Tags["gemini::reftype"] = "mn";

          MN_DelegatedTo_Users.MemberSchema.MN_DirectoryUser = _schema.AddRelationSchemaElement(typeof(DirectoryUser), "MN_DirectoryUser_RefID", DirectoryUser.GetRFLClassSchema(true), "DelegationsBy");

          MN_DelegatedTo_Users.MemberSchema.MN_DirectoryUser.Tags["gemini::reversereftype"] = "multi";
          MN_DelegatedTo_Users.MemberSchema.MN_DirectoryUser.Tags["gemini::reftype"] = "mn";

          // Complete is set only after both elements exist, so a second full call skips the whole
          // setup instead of adding the elements again.
          _schema.Complete = true;
       }
   

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refMN_DelegationUser;
    public DelegationUser MN_DelegationUser
    {
        // Only the ID is kept in the field. The entity is looked up by that ID in this object's
        // DBContext on every read.
        get { return Contexts.GetInstance<DelegationUser>(this.DBContext, m_refMN_DelegationUser); }
        set
        {
            long iID = Contexts.GetObjectID((SellenorDBEntity)value);
            // The previous ID is reported before the field changes. For example, assigning an
            // entity with ID 42 over ID 0 calls SetChanged with 0 and 42, then stores 42.
            SetChanged(MemberSchema.MN_DelegationUser, this.m_refMN_DelegationUser, iID);
            m_refMN_DelegationUser = iID;
        }
    }

    /// <summary>
    /// This writes the same field as MN_DelegationUser but takes a number directly, so no entity
    /// has to be loaded to relink.
    /// </summary>
    public long MN_DelegationUser_RefID
    {
        get  { return m_refMN_DelegationUser; }
        set
        {
            SetChanged(MemberSchema.MN_DelegationUser, this.m_refMN_DelegationUser, value);
            this.m_refMN_DelegationUser = value;
        }
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refMN_DirectoryUser;
    public DirectoryUser MN_DirectoryUser
    {
        get { return Contexts.GetInstance<DirectoryUser>(this.DBContext, m_refMN_DirectoryUser); }
        set
        {
            long iID = Contexts.GetObjectID((SellenorDBEntity)value);
            SetChanged(MemberSchema.MN_DirectoryUser, this.m_refMN_DirectoryUser, iID);
            m_refMN_DirectoryUser = iID;
        }
    }

    public long MN_DirectoryUser_RefID
    {
        get  { return m_refMN_DirectoryUser; }
        set
        {
            SetChanged(MemberSchema.MN_DirectoryUser, this.m_refMN_DirectoryUser, value);
            this.m_refMN_DirectoryUser = value;
        }
    }

    /// <summary>
    /// Both links start as ID 0 until a side is assigned.
    /// </summary>
    public MN_DelegatedTo_Users ()
    {
       this.m_refMN_DelegationUser = 0;
       this.m_refMN_DirectoryUser = 0;
    }

    public MN_DelegatedTo_Users (MN_DelegatedTo_Users other)
       : base (other)
    {
    }

    /// <summary>
    /// ClassSchema always requests the completed schema, while GetRFLClassSchema hides the base
    /// static method and returns a bare schema when passed true.
    /// </summary>
    public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
       InitSchema(ignoreInitialization);
       return _schema;
    }

    public override SellenorRFLSchema Schema { get { return _schema; } }

    /// <summary>
    /// This is a typed wrapper over CloneRFL, which produces the copy through the copy constructor.
    /// </summary>
    public new MN_DelegatedTo_Users Clone()
    {
       return (MN_DelegatedTo_Users)CloneRFL();
    }

    public override SellenorReflection CloneRFL()
    {
       return new MN_DelegatedTo_Users(this);
    }

    /// <summary>
    /// This is handed to the schema as its factory delegate, so the framework can create blank
    /// instances through the default constructor.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
       return new MN_DelegatedTo_Users();
    }
   }
}
