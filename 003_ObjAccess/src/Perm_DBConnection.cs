/*
 * Provides the reflection schema and clone support for Perm_DBConnection, which inherits all
 * members from PermissionConfiguration and declares none itself. The schema is created once and
 * completed on the first call that does not ask to skip initialization, taking the initialized
 * PermissionConfiguration schema as parent and the class key prmdbc. CloneRFL builds a copy
 * through the copy constructor, which defers entirely to the base.
 */
using MelvoRa.Gemini;
namespace ObjAccess
{
	public partial class Perm_DBConnection: PermissionConfiguration
	{

		
		
		/// <summary>
		/// Provides information about the members of the object instance.
		/// </summary>
		public partial class MemberSchema: PermissionConfiguration.MemberSchema
		{
		}
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmdbc", "Perm_DBConnection", "urn:schemas:group-ag:content-classes:perm_dbconnection", "Perm_DBConnection", typeof(Perm_DBConnection).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				// The parent is requested with false so that it is complete before being linked
				// here.
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmdbc";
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

		public Perm_DBConnection()
		{
		}
		public Perm_DBConnection(Perm_DBConnection other): base(other)
		{
		}
		
		public Perm_DBConnection Clone()
		{
			return (Perm_DBConnection)this.CloneRFL();
		}
		
		override public SellenorReflection CloneRFL()
		{
			return new Perm_DBConnection(this);
		}

		/// <summary>
		/// Factory passed to SellenorRFLSchema.Create.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_DBConnection();
		}
	}
}
