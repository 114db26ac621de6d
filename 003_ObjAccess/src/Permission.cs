/*
 * Describes a Permission entity that points to a single Role by ID and registers itself with the
 * Gemini reflection schema under the base object-access class. The schema tags give 'baseclass' as
 * the SQL table and 'Permissions' as the field set. The Role link is tagged single on this side
 * and multi on the reverse, named 'Permissions'. InitSchema builds the schema lazily, and the Role
 * properties store and track changes to one long ID.
 */
using System.Runtime.CompilerServices;
using MelvoRa.Gemini;


namespace ObjAccess
{
   public class Permission : SellenorDBEntityObjAccess
   {
      public class MemberSchema : SellenorDBEntityObjAccess.MemberSchema
      {
         public static MelvoRa.Gemini.SellenorRFLSchemaElement Role
         { get; internal set; }

      }



      private static SellenorRFLSchema _schema = null;

      /// <summary>
      /// A call with true only ensures the object exists. The tags and Role element are added once,
      /// on the first call with false, before Complete is set.
      /// </summary>
      private static void InitSchema(bool ignoreInitialization)
      {
          if (_schema == null)
          {
             _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "perm", "Permission", "urn:schemas:group-ag:content-classes:permission",
             "Permission", typeof(Permission).Namespace);
          }

          if (ignoreInitialization || _schema.Complete)
          {
             return;
          }

          _schema.Parent = SellenorDBEntityObjAccess.GetRFLClassSchema(false);
          _schema.Tags["classkey"] = "perm";
          _schema.Tags["sqltable"] = "baseclass";
          _schema.Tags["sqlfields"] = "Permissions";

          // The Role schema is requested with true, so it is returned without its member setup
          // being run.
          Permission.MemberSchema.Role = _schema.AddRelationSchemaElement(typeof(Role), "Role_RefID", ObjAccess.Role.GetRFLClassSchema(true), "Permissions");

          Permission.MemberSchema.Role.Tags["gemini::generated"] = "true";
          Permission.MemberSchema.Role.Tags["gemini::reftype"] = "single";
          Permission.MemberSchema.Role.Tags["gemini::reversereftype"] = "multi";

          _schema.Complete = true;
       }
   

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refRole;
    public Role Role
    {
        // The Role is looked up by ID in DBContext on each read, since only the ID is stored.
        get { return Contexts.GetInstance<Role>(this.DBContext, m_refRole); }
        set
        {
            // The ID is taken from the entity and handed to SetChanged with the current ID before
            // the field is replaced.
            long iID = Contexts.GetObjectID((SellenorDBEntity)value);
            SetChanged(MemberSchema.Role, this.m_refRole, iID);
            m_refRole = iID;
        }
    }

    /// <summary>
    /// Writing a number here updates the same link, for example from 0 to 3, with the same change
    /// report.
    /// </summary>
    public long Role_RefID
    {
        get  { return m_refRole; }
        set
        {
            SetChanged(MemberSchema.Role, this.m_refRole, value);
            this.m_refRole = value;
        }
    }

    public Permission ()
    {
       this.m_refRole = 0;
    }

    public Permission (Permission other)
       : base (other)
    {
    }

    public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
       InitSchema(ignoreInitialization);
       return _schema;
    }

    public override SellenorRFLSchema Schema { get { return _schema; } }

    /// <summary>
    /// This returns a typed copy through CloneRFL and the copy constructor.
    /// </summary>
    public new Permission Clone()
    {
       return (Permission)CloneRFL();
    }

    public override SellenorReflection CloneRFL()
    {
       return new Permission(this);
    }

    private static SellenorReflection CreateRFL()
    {
       return new Permission();
    }
   }
}
