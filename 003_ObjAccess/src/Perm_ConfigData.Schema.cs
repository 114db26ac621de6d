/*
 * Sets up the reflection schema for Perm_ConfigData, extending PermissionEditable with one long
 * member, Deploy. InitSchema builds the schema object once and, unless told to skip
 * initialization, completes it by linking the initialized PermissionEditable schema, setting the
 * class key and adding Deploy with default 0 and the Permissions and Access tags. Static accessors
 * initialize on demand; the instance Schema property only reads the field. Constructors keep
 * Deploy at the same default of 0 as the schema element, and the copy constructor backs CloneRFL
 * and Clone.
 */
using MelvoRa.Gemini;
using System.Diagnostics;
namespace ObjAccess
{
	public partial class Perm_ConfigData: PermissionEditable
	{

		// Private fields
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuDeploy;
		
		
		/// <summary>
		/// Provides information about the members of the object instance.
		/// </summary>
		public partial class MemberSchema: PermissionEditable.MemberSchema
		{
			#region Deploy
			public static SellenorRFLSchemaElement Deploy { get; internal set;}
			#endregion
		}
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmcfgd", "Perm_ConfigData", "urn:schemas:group-ag:content-classes:perm_configdata", "Perm_ConfigData", typeof(Perm_ConfigData).Namespace);
			}
			// Runs only once: after Complete is set, further calls return the existing schema
			// without re-adding Deploy.
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionEditable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmcfgd";
				MemberSchema.Deploy = _schema.AddSchemaElement(typeof(long), "Deploy", 0L);
				MemberSchema.Deploy.Tags["sqlfield"] = "Permissions";
				MemberSchema.Deploy.Tags["gemini::enumtypename"] = "Access";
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

		public Perm_ConfigData()
		{
			this.m_enuDeploy = 0L;
		}
		public Perm_ConfigData(Perm_ConfigData other): base(other)
		{
			this.m_enuDeploy = other.m_enuDeploy;
		}
		
		public Perm_ConfigData Clone()
		{
			return (Perm_ConfigData)this.CloneRFL();
		}
		
		override public SellenorReflection CloneRFL()
		{
			return new Perm_ConfigData(this);
		}

		/// <summary>
		/// Factory for blank instances, supplied to SellenorRFLSchema.Create.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_ConfigData();
		}
	}
}
