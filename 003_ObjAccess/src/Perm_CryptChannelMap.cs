/*
 * Declares the reflection schema for Perm_CryptChannelMap, a PermissionConfiguration subtype that
 * adds no members of its own. InitSchema creates the schema object on first call and, unless
 * ignoreInitialization is true, completes it once with only the parent schema and the class key.
 * Copying and cloning rely on the base copy constructor alone, since there are no fields here.
 */
using MelvoRa.Gemini;
namespace ObjAccess
{
	public partial class Perm_CryptChannelMap: PermissionConfiguration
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
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmccm", "Perm_CryptChannelMap", "urn:schemas:group-ag:content-classes:perm_cryptchannelmap", "Perm_CryptChannelMap", typeof(Perm_CryptChannelMap).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmccm";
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
				// Returns the cached schema without initializing it, so it is null before any
				// static accessor has run.
				return _schema;
			}
		}

		public Perm_CryptChannelMap()
		{
		}
		public Perm_CryptChannelMap(Perm_CryptChannelMap other): base(other)
		{
		}
		
		public Perm_CryptChannelMap Clone()
		{
			return (Perm_CryptChannelMap)this.CloneRFL();
		}
		
		override public SellenorReflection CloneRFL()
		{
			return new Perm_CryptChannelMap(this);
		}

		/// <summary>
		/// Factory supplied to SellenorRFLSchema.Create for blank instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_CryptChannelMap();
		}
	}
}
