/*
 * Describes a PermissionCreateable entity that extends PermissionEditable with two Int64 values,
 * Create and Delete, in the Gemini reflection schema. Both values default to 0L and are tagged
 * with 'Permissions' as sqlfield and 'Access' as enum type name. InitSchema builds the static
 * schema once, completing it only on a call with ignoreInitialization false. The setters pass old
 * and new values to SetChanged before storing them, and the copy constructor and Clone carry both
 * values over after the base copy.
 */
using System;
using System.Runtime.CompilerServices;
using MelvoRa.Gemini;


namespace ObjAccess
{
   public class PermissionCreateable : ObjAccess.PermissionEditable
   {
      public class MemberSchema : PermissionEditable.MemberSchema
      {
         public static MelvoRa.Gemini.SellenorRFLSchemaElement Create
         { get; internal set; }

         public static MelvoRa.Gemini.SellenorRFLSchemaElement Delete
         { get; internal set; }

      }



      private static SellenorRFLSchema _schema = null;

      /// <summary>
      /// A call with true returns the bare object. The parent link, tag and the Create and Delete
      /// elements are added once, then Complete short-circuits every later call.
      /// </summary>
      private static void InitSchema(bool ignoreInitialization)
      {
          if (_schema == null)
          {
             _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmcr", "PermissionCreateable", "urn:schemas:group-ag:content-classes:permissioncreateable",
             "PermissionCreateable", typeof(PermissionCreateable).Namespace);
          }

          if (ignoreInitialization || _schema.Complete)
          {
             return;
          }

          // The PermissionEditable schema is completed first, so its members exist before these
          // are layered on.
          _schema.Parent = PermissionEditable.GetRFLClassSchema(false);
          _schema.Tags["classkey"] = "prmcr";

          // The element type is Int64 with default 0L, matching the zeroed fields in the default
          // constructor.
          PermissionCreateable.MemberSchema.Create = _schema.AddSchemaElement(typeof(System.Int64), "Create", 0L);

          PermissionCreateable.MemberSchema.Create.Tags["sqlfield"] = "Permissions";
          PermissionCreateable.MemberSchema.Create.Tags["gemini::enumtypename"] = "Access";

          PermissionCreateable.MemberSchema.Delete = _schema.AddSchemaElement(typeof(System.Int64), "Delete", 0L);

          PermissionCreateable.MemberSchema.Delete.Tags["sqlfield"] = "Permissions";
          PermissionCreateable.MemberSchema.Delete.Tags["gemini::enumtypename"] = "Access";

          // This is flagged after both elements exist, so a repeated full call does not add them
          // again.
          _schema.Complete = true;
       }
   

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCreate;
    public long Create
    {
        get { return m_enuCreate; }
        set
        {
            // SetChanged sees the value still in the field. For example, setting Create from 0 to
            // 1 reports 0 and 1, then stores 1.
            SetChanged(MemberSchema.Create, this.m_enuCreate, value);
            this.m_enuCreate = value;
        }
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuDelete;
    public long Delete
    {
        get { return m_enuDelete; }
        set
        {
            SetChanged(MemberSchema.Delete, this.m_enuDelete, value);
            this.m_enuDelete = value;
        }
    }

    /// <summary>
    /// Both values begin at 0, the same default the schema gives.
    /// </summary>
    public PermissionCreateable ()
    {
       this.m_enuCreate = 0;
       this.m_enuDelete = 0;
    }

    /// <summary>
    /// After the base copy, Create and Delete are copied straight into the fields, without change
    /// tracking.
    /// </summary>
    public PermissionCreateable (PermissionCreateable other)
       : base (other)
    {
       this.m_enuCreate = other.m_enuCreate;
       this.m_enuDelete = other.m_enuDelete;
    }

    public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
       InitSchema(ignoreInitialization);
       return _schema;
    }

    public override SellenorRFLSchema Schema { get { return _schema; } }

    /// <summary>
    /// This returns a typed copy. Because CloneRFL is overridden in each subclass, cloning a
    /// PermissionConfiguration through this type still runs the subclass's copy constructor.
    /// </summary>
    public new PermissionCreateable Clone()
    {
       return (PermissionCreateable)CloneRFL();
    }

    public override SellenorReflection CloneRFL()
    {
       return new PermissionCreateable(this);
    }

    /// <summary>
    /// This is registered with the schema as the factory for empty instances.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
       return new PermissionCreateable();
    }
   }
}
