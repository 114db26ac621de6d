/*
 * Defines the reflection schema and copy support for Perm_Clerk_SenderNotificationTpl, a
 * PermissionConfiguration subtype with a single long member, SetTemplate. The static _schema is
 * created on the first InitSchema call and completed once, when ignoreInitialization is false. Its
 * parent is the fully initialized PermissionConfiguration schema, and SetTemplate is registered
 * with default 0, the sqlfield tag Permissions and the enum type name Access. The Schema override
 * reads _schema without initializing it. Cloning goes through CloneRFL and the copy constructor,
 * which copies the base members and then SetTemplate.
 */
using MelvoRa.Gemini;
using System.Diagnostics;
namespace ObjAccess
{
	public partial class Perm_Clerk_SenderNotificationTpl: PermissionConfiguration
	{

		// Private fields
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuSetTemplate;
		
		
		/// <summary>
		/// Provides information about the members of the object instance.
		/// </summary>
		public partial class MemberSchema: PermissionConfiguration.MemberSchema
		{
			#region SetTemplate
			public static SellenorRFLSchemaElement SetTemplate { get; internal set;}
			#endregion
		}
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmclsnt", "Perm_Clerk_SenderNotificationTpl", "urn:schemas:group-ag:content-classes:perm_clerk_sendernotificationtpl", "Perm_Clerk_SenderNotificationTpl", typeof(Perm_Clerk_SenderNotificationTpl).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmclsnt";
				MemberSchema.SetTemplate = _schema.AddSchemaElement(typeof(long), "SetTemplate", 0L);
				MemberSchema.SetTemplate.Tags["sqlfield"] = "Permissions";
				MemberSchema.SetTemplate.Tags["gemini::enumtypename"] = "Access";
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
				// Does not call InitSchema, so this is null until ClassSchema or GetRFLClassSchema
				// has run.
				return _schema;
			}
		}

		public Perm_Clerk_SenderNotificationTpl()
		{
			this.m_enuSetTemplate = 0L;
		}
		public Perm_Clerk_SenderNotificationTpl(Perm_Clerk_SenderNotificationTpl other): base(other)
		{
			this.m_enuSetTemplate = other.m_enuSetTemplate;
		}
		
		/// <summary>
		/// CloneRFL as written here returns a new Perm_Clerk_SenderNotificationTpl, so the cast
		/// matches.
		/// </summary>
		public Perm_Clerk_SenderNotificationTpl Clone()
		{
			return (Perm_Clerk_SenderNotificationTpl)this.CloneRFL();
		}
		
		override public SellenorReflection CloneRFL()
		{
			return new Perm_Clerk_SenderNotificationTpl(this);
		}

		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create for producing blank instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_Clerk_SenderNotificationTpl();
		}
	}
}
