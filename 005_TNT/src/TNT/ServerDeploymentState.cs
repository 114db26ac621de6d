/*
 * Defines ServerDeploymentState, an entity that links one Server and one Tenant through stored
 * object IDs. It also carries a fail reason, a deployment time and a numeric state. Server lists
 * these objects as its TenantStates by querying on the Server reference defined here, so changing
 * Server or Server_RefID changes which server lists the object. As in Server, each setter passes
 * the old value to SetChanged before writing. The schema is built lazily, and lookups of other
 * classes' schemas use the no-initialization mode.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TNT
{
	public class ServerDeploymentState : SellenorDBEntityTenant
	{ 
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrFailReason;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private SellenorDateTime m_datLastDeployment;
		/// <summary>
		/// Holds the number of the DeploymentState enum named in the schema tags.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuState;
		/// <summary>
		/// Object IDs, both 0 in a new instance; the Server and Tenant properties resolve them
		/// through Contexts on each read.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refServer;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refTenant;

		#region Class Member Schema

		public new class MemberSchema : SellenorDBEntityTenant.MemberSchema
		{ 
			public static SellenorRFLSchemaElement FailReason { get; internal set; }
			public static SellenorRFLSchemaElement LastDeployment { get; internal set; }
			public static SellenorRFLSchemaElement State { get; internal set; }
			/// <summary>
			/// This is the element that Server.TenantStates and its Add and Remove methods pass to
			/// Contexts, so changing it changes that collection.
			/// </summary>
			public static SellenorRFLSchemaElement Server { get; internal set; }
			public static SellenorRFLSchemaElement Tenant { get; internal set; }
		}

		public string FailReason
		{
			get
			{
				return m_wstrFailReason;
			}
			set
			{
				this.SetChanged( MemberSchema.FailReason, m_wstrFailReason, value );
				m_wstrFailReason = value;
			}
		}

		public SellenorDateTime LastDeployment
		{
			get
			{
				return m_datLastDeployment;
			}
			set
			{
				this.SetChanged( MemberSchema.LastDeployment, m_datLastDeployment, value );
				m_datLastDeployment = value;
			}
		}

		public long State
		{
			get
			{
				return m_enuState;
			}
			set
			{
				this.SetChanged( MemberSchema.State, m_enuState, value );
				m_enuState = value;
			}
		}

		public Server Server
		{
			get
			{
				return Contexts.GetInstance<Server>(this.DBContext, m_refServer);
			}
			set
			{
				// Only the ObjectID of the assigned Server is stored; the object itself is not
				// kept.
				long lngValue = Contexts.GetObjectID(value);
				this.SetChanged(MemberSchema.Server, m_refServer, lngValue);
				m_refServer = lngValue;
			}
		}

		/// <summary>
		/// Shares m_refServer and MemberSchema.Server with Server, so either property changes the
		/// same link.
		/// </summary>
		public long Server_RefID
		{
			get
			{
				return m_refServer;
			}
			set
			{
				this.SetChanged( MemberSchema.Server, m_refServer, value );
				m_refServer = value;
			}
		}

		public Tenant Tenant
		{
			get
			{
				return Contexts.GetInstance<Tenant>(this.DBContext, m_refTenant);
			}
			set
			{
				long lngValue = Contexts.GetObjectID(value);
				this.SetChanged(MemberSchema.Tenant, m_refTenant, lngValue);
				m_refTenant = lngValue;
			}
		}

		/// <summary>
		/// Shares m_refTenant and MemberSchema.Tenant with Tenant, so both properties always read
		/// the same ID.
		/// </summary>
		public long Tenant_RefID
		{
			get
			{
				return m_refTenant;
			}
			set
			{
				this.SetChanged( MemberSchema.Tenant, m_refTenant, value );
				m_refTenant = value;
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// A new record starts with both reference IDs at 0 and LastDeployment set to
		/// InvalidDateTime.
		/// </summary>
		public ServerDeploymentState( ) : base( )
		{
			m_wstrFailReason = "";
			m_datLastDeployment = SellenorDateTime.InvalidDateTime;
			m_enuState = 0;
			m_refServer = 0;
			m_refTenant = 0;	
		}

		#endregion

		#region Copy Constructor

		/// <summary>
		/// Copies only the three scalar fields. m_refServer and m_refTenant are not assigned, so a
		/// clone has Server_RefID and Tenant_RefID 0 until they are set.
		/// </summary>
		public ServerDeploymentState( ServerDeploymentState other ): base( other )
		{
			m_wstrFailReason = other.m_wstrFailReason;
			m_datLastDeployment = other.m_datLastDeployment;
			m_enuState = other.m_enuState;
		}

		#endregion

		#region Schema Stuff

		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create( CreateRFL,
					"srvprv", "ServerDeploymentState", "urn:schemas:group-ag:content-classes:serverdeploymentstate", "ServerDeploymentState", typeof(ServerDeploymentState).Namespace );
			}
			// A call with ignoreInitialization true stops after creating the empty schema.
			// Server.InitSchema makes such a call, which keeps the mutual references between the
			// two classes from recursing.
			if ( ignoreInitialization || _schema.Complete ) 
				return;
			_schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);
			_schema.Tags[ "classkey" ] = "srvprv";
			MemberSchema.FailReason = _schema.AddSchemaElement( typeof(string), "FailReason", 0 );
			MemberSchema.FailReason.Tags[ "sqlfield" ] = "ExtendedData";
			MemberSchema.LastDeployment = _schema.AddSchemaElement( typeof(SellenorDateTime), "LastDeployment", 0 );
			MemberSchema.LastDeployment.Tags[ "sqlfield" ] = "ExtendedData";
			MemberSchema.State = _schema.AddSchemaElement( typeof(long), "State", 0 );
			MemberSchema.State.Tags[ "sqlfield" ] = "ExtendedData";
			MemberSchema.State.Tags[ "gemini::enumtypename" ] = "DeploymentState";
			// The last argument names the reverse side, TenantStates on Server. Its reftype single
			// with reversereftype multi mirrors the multi TenantStates element that Server
			// defines.
			MemberSchema.Server = _schema.AddRelationSchemaElement( typeof(Server), "Server_RefID", TNT.Server.GetRFLClassSchema(true), "TenantStates" );
			MemberSchema.Server.Tags[ "gemini::generated" ] = "true";
			MemberSchema.Server.Tags[ "gemini::reftype" ] = "single";
			MemberSchema.Server.Tags[ "gemini::reversereftype" ] = "multi";
			// Same pattern toward Tenant, with ServerStates named as the reverse side.
			MemberSchema.Tenant = _schema.AddRelationSchemaElement( typeof(Tenant), "Tenant_RefID", TNT.Tenant.GetRFLClassSchema(true), "ServerStates" );
			MemberSchema.Tenant.Tags[ "gemini::generated" ] = "true";
			MemberSchema.Tenant.Tags[ "gemini::reftype" ] = "single";
			MemberSchema.Tenant.Tags[ "gemini::reversereftype" ] = "multi";
			// Set after all elements and tags are added, so later calls with false return at the
			// early check.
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

		/// <summary>
		/// Hides the base Clone to give a typed result; the cast holds because CloneRFL here calls
		/// the copy constructor.
		/// </summary>
		public new ServerDeploymentState Clone()
		{
			return (ServerDeploymentState)this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new ServerDeploymentState(this);
		}

		static private SellenorReflection CreateRFL()
		{
			return new ServerDeploymentState();
		}

		#endregion
	}
}
