/*
 * Defines the reflection schema for Perm_DLPCritBase, a PermissionConfiguration subtype with no
 * members of its own. The schema object is created on the first InitSchema call and filled once,
 * when ignoreInitialization is false, with the parent schema and the class key prmdlpcb. The
 * Schema override returns the cached field without initializing it, and CloneRFL returns a copy
 * built by the base copy constructor.
 */
using MelvoRa.Gemini;
namespace ObjAccess
{
	public partial class Perm_DLPCritBase: PermissionConfiguration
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
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmdlpcb", "Perm_DLPCritBase", "urn:schemas:group-ag:content-classes:perm_dlpcritbase", "Perm_DLPCritBase", typeof(Perm_DLPCritBase).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmdlpcb";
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

		public Perm_DLPCritBase()
		{
		}
		public Perm_DLPCritBase(Perm_DLPCritBase other): base(other)
		{
		}
		
		/// <summary>
		/// The cast matches because CloneRFL, as written here, returns a new Perm_DLPCritBase.
		/// </summary>
		public Perm_DLPCritBase Clone()
		{
			return (Perm_DLPCritBase)this.CloneRFL();
		}
		
		override public SellenorReflection CloneRFL()
		{
			return new Perm_DLPCritBase(this);
		}

		/// <summary>
		/// Factory passed to SellenorRFLSchema.Create.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_DLPCritBase();
		}
	}
}
