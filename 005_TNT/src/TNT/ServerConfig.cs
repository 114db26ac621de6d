/*
 * Defines ServerConfig, a Config subtype with no fields of its own that knows its owning Server
 * only through a reverse lookup. The Server holds this object's ID, and this class finds the
 * Server whose Config points at it. Setting the Server property rewrites Config on the Server side
 * instead of storing anything here.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TNT
{
	public class ServerConfig : Config
	{ 
		#region Class Member Schema

		public new class MemberSchema : Config.MemberSchema
		{ 
			public static SellenorRFLSchemaElement Server { get; internal set; }
		}

		public Server Server
		{
			get
			{
				// TNT.Server is spelled out because inside this class the name Server means the
				// property. Each read queries for the Server whose Config element equals this
				// ObjectID.
				return Contexts.GetInstanceFrom<Server>(this.DBContext, TNT.Server.MemberSchema.Config, this.ObjectID);
			}
			set
			{
				Server oldReferenced = this.Server;
				// Example: config C is linked to S1, then C.Server = S2 sets S1.Config to null and
				// S2.Config to C. Assigning the same Server skips the clearing, and assigning null
				// only clears. Whatever config S2 held before is not touched.
				if ( ! object.ReferenceEquals( oldReferenced, value ) && oldReferenced != null )
				{
					oldReferenced.Config = null;
				}
				if ( value != null )
				{
					value.Config = this;
				}
			}
		}

		#endregion

		#region Constructor

		public ServerConfig( ) : base( )
		{	
		}

		#endregion

		#region Copy Constructor

		public ServerConfig( ServerConfig other ): base( other )
		{
		}

		#endregion

		#region Schema Stuff

		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create( CreateRFL,
					"srvcfg", "ServerConfig", "urn:schemas:group-ag:content-classes:serverconfig", "ServerConfig", typeof(ServerConfig).Namespace );
			}
			if ( ignoreInitialization || _schema.Complete ) 
				return;
			_schema.Parent = Config.GetRFLClassSchema(false);
			_schema.Tags[ "classkey" ] = "srvcfg";
			// A pure relation with no column of its own, pointing at Server's Config element as
			// the stored side. Server's schema is requested with true so that Server.InitSchema is
			// not re-entered.
			MemberSchema.Server = _schema.AddPureRelationElement( "Server", TNT.Server.GetRFLClassSchema(true), "Config", string.Empty );
			MemberSchema.Server.Tags[ "gemini::generated" ] = "true";
			MemberSchema.Server.Tags[ "gemini::reftype" ] = "single";
			MemberSchema.Server.Tags[ "gemini::reversereftype" ] = "single";
			_schema.Complete = true;
		}

		#endregion

		#region Class Management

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

		public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}

		public new ServerConfig Clone()
		{
			return (ServerConfig)this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new ServerConfig(this);
		}

		static private SellenorReflection CreateRFL()
		{
			return new ServerConfig();
		}

		#endregion
	}
}
