/*
 * Provides the reflection schema and cloning for Perm_EPCrypt, a PermissionConfiguration subtype
 * without its own members. InitSchema creates the schema once and, unless ignoreInitialization is
 * true, fills it a single time with the initialized parent schema and the class key prmepcrypt.
 * ClassSchema and GetRFLClassSchema initialize on demand, Schema only reads the field, and
 * CloneRFL copies through the base copy constructor.
 */
using MelvoRa.Gemini;
namespace ObjAccess
{
	public partial class Perm_EPCrypt: PermissionConfiguration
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
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmepcrypt", "Perm_EPCrypt", "urn:schemas:group-ag:content-classes:perm_epcrypt", "Perm_EPCrypt", typeof(Perm_EPCrypt).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmepcrypt";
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

		public Perm_EPCrypt()
		{
		}
		public Perm_EPCrypt(Perm_EPCrypt other): base(other)
		{
		}
		
		/// <summary>
		/// The cast matches because CloneRFL here returns a new Perm_EPCrypt.
		/// </summary>
		public Perm_EPCrypt Clone()
		{
			return (Perm_EPCrypt)this.CloneRFL();
		}
		
		override public SellenorReflection CloneRFL()
		{
			return new Perm_EPCrypt(this);
		}

		/// <summary>
		/// Factory supplied to SellenorRFLSchema.Create for blank instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_EPCrypt();
		}
	}
}
