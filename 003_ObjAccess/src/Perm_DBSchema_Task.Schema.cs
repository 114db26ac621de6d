/*
 * Builds the reflection schema for Perm_DBSchema_Task, a PermissionEditable subtype carrying one
 * long member, Purge. The first InitSchema call creates the schema; the first call with
 * ignoreInitialization false also completes it, linking the PermissionEditable schema as parent
 * and registering Purge with default 0, tagged for the Permissions SQL field and the Access enum
 * type. ClassSchema and GetRFLClassSchema initialize on demand, while Schema returns whatever is
 * cached. The copy constructor copies base members and then Purge, and CloneRFL and Clone both
 * rely on it.
 */
using MelvoRa.Gemini;
using System.Diagnostics;
namespace ObjAccess
{
	public partial class Perm_DBSchema_Task: PermissionEditable
	{

		// Private fields
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuPurge;
		
		
		/// <summary>
		/// Provides information about the members of the object instance.
		/// </summary>
		public partial class MemberSchema: PermissionEditable.MemberSchema
		{
			#region Purge
			public static SellenorRFLSchemaElement Purge { get; internal set;}
			#endregion
		}
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmdbtsk", "Perm_DBSchema_Task", "urn:schemas:group-ag:content-classes:perm_dbschema_task", "Perm_DBSchema_Task", typeof(Perm_DBSchema_Task).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionEditable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmdbtsk";
				// The element default of 0 matches the value the parameterless constructor assigns
				// to m_enuPurge.
				MemberSchema.Purge = _schema.AddSchemaElement(typeof(long), "Purge", 0L);
				MemberSchema.Purge.Tags["sqlfield"] = "Permissions";
				MemberSchema.Purge.Tags["gemini::enumtypename"] = "Access";
				_schema.Complete = true;
			}
		}

		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		override public SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}

		public Perm_DBSchema_Task()
		{
			this.m_enuPurge = 0L;
		}
		public Perm_DBSchema_Task(Perm_DBSchema_Task other): base(other)
		{
			this.m_enuPurge = other.m_enuPurge;
		}
		
		public Perm_DBSchema_Task Clone()
		{
			return (Perm_DBSchema_Task)this.CloneRFL();
		}
		
		override public SellenorReflection CloneRFL()
		{
			return new Perm_DBSchema_Task(this);
		}

		/// <summary>
		/// Factory for blank instances, handed to SellenorRFLSchema.Create.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_DBSchema_Task();
		}
	}
}
