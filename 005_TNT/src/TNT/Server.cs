/*
 * Defines the persisted Server entity. It has change-tracked scalar properties, one contained
 * ServerConfig held only as an object ID, and two collections that are not stored on the object.
 * Those collections are queried from other entities that point back at it. Every setter passes the
 * old and new value to SetChanged before writing its field. The static schema describes each
 * member to the framework and is built lazily by InitSchema. Its elements are what the setters and
 * collection queries pass around, so the MemberSchema entries stay null until a full schema
 * initialization has run. CreateRFL and CloneRFL give the framework its factories for fresh and
 * copied instances.
 */
using System.Collections.Generic;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TNT
{
	/// <summary>
	/// Derives from SellenorDBEntityTenant, whose schema InitSchema makes the parent of this one.
	/// </summary>
	public class Server : SellenorDBEntityTenant
	{ 
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrAddress;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private SellenorWStringArray m_warrAdministrators;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrComment;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrDisplayName;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private SellenorDateTime m_datLastDeployment;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrNotificationReplyTo;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrNotificationSender;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngPort;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngProcHistMaxCount;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngProcHistMaxHours;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrServerName;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuState;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrTemplatePoco;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refConfig;

		#region Class Member Schema

		/// <summary>
		/// Static handles for each member's schema element, assigned by InitSchema. TenantStates
		/// and TenantsDedicatedTo have no backing field, because their elements describe relations
		/// stored on other classes.
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTenant.MemberSchema
		{ 
			public static SellenorRFLSchemaElement Address { get; internal set; }
			public static SellenorRFLSchemaElement Administrators { get; internal set; }
			public static SellenorRFLSchemaElement Comment { get; internal set; }
			public static SellenorRFLSchemaElement DisplayName { get; internal set; }
			public static SellenorRFLSchemaElement LastDeployment { get; internal set; }
			public static SellenorRFLSchemaElement NotificationReplyTo { get; internal set; }
			public static SellenorRFLSchemaElement NotificationSender { get; internal set; }
			public static SellenorRFLSchemaElement Port { get; internal set; }
			public static SellenorRFLSchemaElement ProcHistMaxCount { get; internal set; }
			public static SellenorRFLSchemaElement ProcHistMaxHours { get; internal set; }
			public static SellenorRFLSchemaElement ServerName { get; internal set; }
			public static SellenorRFLSchemaElement State { get; internal set; }
			public static SellenorRFLSchemaElement TemplatePoco { get; internal set; }
			public static SellenorRFLSchemaElement Config { get; internal set; }
			public static SellenorRFLSchemaElement TenantStates { get; internal set; }
			public static SellenorRFLSchemaElement TenantsDedicatedTo { get; internal set; }
		}

		public string Address
		{
			get
			{
				return m_wstrAddress;
			}
			set
			{
				// The old value reaches SetChanged before the field is overwritten; reversing
				// these two lines would report the new value as both old and new. Every scalar
				// setter below keeps this same order.
				this.SetChanged( MemberSchema.Address, m_wstrAddress, value );
				m_wstrAddress = value;
			}
		}

		public SellenorWStringArray Administrators
		{
			get
			{
				return m_warrAdministrators;
			}
			set
			{
				this.SetChanged( MemberSchema.Administrators, m_warrAdministrators, value );
				m_warrAdministrators = value;
			}
		}

		public string Comment
		{
			get
			{
				return m_wstrComment;
			}
			set
			{
				this.SetChanged( MemberSchema.Comment, m_wstrComment, value );
				m_wstrComment = value;
			}
		}

		public string DisplayName
		{
			get
			{
				return m_wstrDisplayName;
			}
			set
			{
				this.SetChanged( MemberSchema.DisplayName, m_wstrDisplayName, value );
				m_wstrDisplayName = value;
			}
		}

		/// <summary>
		/// A new Server starts with InvalidDateTime here, set by the constructor.
		/// </summary>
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

		public string NotificationReplyTo
		{
			get
			{
				return m_wstrNotificationReplyTo;
			}
			set
			{
				this.SetChanged( MemberSchema.NotificationReplyTo, m_wstrNotificationReplyTo, value );
				m_wstrNotificationReplyTo = value;
			}
		}

		public string NotificationSender
		{
			get
			{
				return m_wstrNotificationSender;
			}
			set
			{
				this.SetChanged( MemberSchema.NotificationSender, m_wstrNotificationSender, value );
				m_wstrNotificationSender = value;
			}
		}

		public long Port
		{
			get
			{
				return m_lngPort;
			}
			set
			{
				this.SetChanged( MemberSchema.Port, m_lngPort, value );
				m_lngPort = value;
			}
		}

		public long ProcHistMaxCount
		{
			get
			{
				return m_lngProcHistMaxCount;
			}
			set
			{
				this.SetChanged( MemberSchema.ProcHistMaxCount, m_lngProcHistMaxCount, value );
				m_lngProcHistMaxCount = value;
			}
		}

		public long ProcHistMaxHours
		{
			get
			{
				return m_lngProcHistMaxHours;
			}
			set
			{
				this.SetChanged( MemberSchema.ProcHistMaxHours, m_lngProcHistMaxHours, value );
				m_lngProcHistMaxHours = value;
			}
		}

		public string ServerName
		{
			get
			{
				return m_wstrServerName;
			}
			set
			{
				this.SetChanged( MemberSchema.ServerName, m_wstrServerName, value );
				m_wstrServerName = value;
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

		public string TemplatePoco
		{
			get
			{
				return m_wstrTemplatePoco;
			}
			set
			{
				this.SetChanged( MemberSchema.TemplatePoco, m_wstrTemplatePoco, value );
				m_wstrTemplatePoco = value;
			}
		}

		public ServerConfig Config
		{
			get
			{
				// Resolves the stored ID to an instance in this entity's DBContext on each read;
				// nothing is cached in the object.
				return Contexts.GetInstance<ServerConfig>(this.DBContext, m_refConfig);
			}
			set
			{
				// The link is kept as an ID only, so the assigned object is reduced to its
				// ObjectID before change tracking. ServerConfig.Server calls this setter, with
				// null as well, to move a config between servers.
				long lngValue = Contexts.GetObjectID(value);
				this.SetChanged(MemberSchema.Config, m_refConfig, lngValue);
				m_refConfig = lngValue;
			}
		}

		/// <summary>
		/// Shares m_refConfig and MemberSchema.Config with Config, for callers that hold the ID
		/// without loading the object; the two properties always read the same field.
		/// </summary>
		public long Config_RefID
		{
			get
			{
				return m_refConfig;
			}
			set
			{
				this.SetChanged( MemberSchema.Config, m_refConfig, value );
				m_refConfig = value;
			}
		}

		public SellenorDBCollection<ServerDeploymentState> TenantStates
		{
			get
			{
			        // Queries the ServerDeploymentState objects whose Server reference equals this
			        // ObjectID, so the collection follows those objects' Server_RefID and not a
			        // field here. For example, states with Server_RefID 42 appear under the Server
			        // whose ObjectID is 42.
			        return Contexts.GetInstances<ServerDeploymentState>(this.DBContext, ServerDeploymentState.MemberSchema.Server, this.ObjectID);
			}
			set
			{
				// Set mode hands the whole collection to MaintainInstances against
				// ServerDeploymentState's Server reference. The Add and Remove methods below make
				// the same call with another mode.
				Contexts.MaintainInstances(this.DBContext, value, ServerDeploymentState.GetRFLClassSchema(true), ServerDeploymentState.MemberSchema.Server, this.ObjectID, Contexts.MaintenanceMode.Set);
			}
		}
		public void TenantStatesAdd(SellenorDBCollection<ServerDeploymentState> others)
		{
			Contexts.MaintainInstances(this.DBContext, others, ServerDeploymentState.GetRFLClassSchema(true), ServerDeploymentState.MemberSchema.Server, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
		}
		public void TenantStatesRemove(SellenorDBCollection<ServerDeploymentState> others)
		{
			Contexts.MaintainInstances(this.DBContext, others, ServerDeploymentState.GetRFLClassSchema(true), ServerDeploymentState.MemberSchema.Server, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
		}

		public SellenorDBCollection<Tenant> TenantsDedicatedTo
		{
			get
			{
			        // Same reverse lookup, keyed on Tenant's DedicatedServer reference instead.
			        return Contexts.GetInstances<Tenant>(this.DBContext, Tenant.MemberSchema.DedicatedServer, this.ObjectID);
			}
			set
			{
				Contexts.MaintainInstances(this.DBContext, value, Tenant.GetRFLClassSchema(true), Tenant.MemberSchema.DedicatedServer, this.ObjectID, Contexts.MaintenanceMode.Set);
			}
		}
		public void TenantsDedicatedToAdd(SellenorDBCollection<Tenant> others)
		{
			Contexts.MaintainInstances(this.DBContext, others, Tenant.GetRFLClassSchema(true), Tenant.MemberSchema.DedicatedServer, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
		}
		public void TenantsDedicatedToRemove(SellenorDBCollection<Tenant> others)
		{
			Contexts.MaintainInstances(this.DBContext, others, Tenant.GetRFLClassSchema(true), Tenant.MemberSchema.DedicatedServer, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Strings start empty rather than null, the date as InvalidDateTime, and the number and ID
		/// fields as 0.
		/// </summary>
		public Server( ) : base( )
		{
			m_wstrAddress = "";
			m_warrAdministrators = SellenorWStringArray.Empty;
			m_wstrComment = "";
			m_wstrDisplayName = "";
			m_datLastDeployment = SellenorDateTime.InvalidDateTime;
			m_wstrNotificationReplyTo = "";
			m_wstrNotificationSender = "";
			m_lngPort = 0;
			m_lngProcHistMaxCount = 0;
			m_lngProcHistMaxHours = 0;
			m_wstrServerName = "";
			m_enuState = 0;
			m_wstrTemplatePoco = "";
			m_refConfig = 0;
			// These two assignments override the zeros written just above, so a new Server starts
			// with ProcHistMaxCount 1000 and ProcHistMaxHours 72.
			m_lngProcHistMaxCount = 1000;
			m_lngProcHistMaxHours = 72;	
		}

		#endregion

		#region Copy Constructor

		/// <summary>
		/// Assigns each scalar field from the other instance. m_refConfig is not assigned here, so
		/// the copy's Config_RefID is 0. The two collections need no copying, since they are looked
		/// up by ObjectID.
		/// </summary>
		public Server( Server other ): base( other )
		{
			m_wstrAddress = other.m_wstrAddress;
			m_warrAdministrators = other.m_warrAdministrators;
			m_wstrComment = other.m_wstrComment;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_datLastDeployment = other.m_datLastDeployment;
			m_wstrNotificationReplyTo = other.m_wstrNotificationReplyTo;
			m_wstrNotificationSender = other.m_wstrNotificationSender;
			m_lngPort = other.m_lngPort;
			m_lngProcHistMaxCount = other.m_lngProcHistMaxCount;
			m_lngProcHistMaxHours = other.m_lngProcHistMaxHours;
			m_wstrServerName = other.m_wstrServerName;
			m_enuState = other.m_enuState;
			m_wstrTemplatePoco = other.m_wstrTemplatePoco;
		}

		#endregion

		#region Schema Stuff

		/// <summary>
		/// Shared by all Server instances; created on the first GetRFLClassSchema call and filled
		/// in only while Complete is still false.
		/// </summary>
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Runs in two stages: it creates the empty schema on the first call, then fills it unless
		/// ignoreInitialization is true or Complete is already set. This method asks for
		/// ServerConfig's schema with true, and ServerConfig's InitSchema asks for this one with
		/// true, so neither call fills the other and the mutual reference does not recurse. A call
		/// with true can therefore return a schema that has no elements yet.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create( CreateRFL,
					"srv", "Server", "urn:schemas:group-ag:content-classes:server", "Server", typeof(Server).Namespace );
			}
			if ( ignoreInitialization || _schema.Complete ) 
				return;
			// The parent is requested with false, so the base schema is fully built before this
			// one inherits from it.
			_schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);
			_schema.Tags[ "classkey" ] = "srv";
			// The sqlfield tag ExtendedData goes on most scalar elements; DisplayName,
			// LastDeployment, ServerName and State get no such tag.
			MemberSchema.Address = _schema.AddSchemaElement( typeof(string), "Address", 0 );
			MemberSchema.Address.Tags[ "sqlfield" ] = "ExtendedData";
			MemberSchema.Administrators = _schema.AddSchemaElement( typeof(SellenorWStringArray), "Administrators", 0 );
			MemberSchema.Administrators.Tags[ "sqlfield" ] = "ExtendedData";
			MemberSchema.Comment = _schema.AddSchemaElement( typeof(string), "Comment", 0 );
			MemberSchema.Comment.Tags[ "sqlfield" ] = "ExtendedData";
			MemberSchema.Comment.Tags[ "EditHint" ] = "MULTILINE";
			MemberSchema.DisplayName = _schema.AddSchemaElement( typeof(string), "DisplayName", 0 );
			MemberSchema.LastDeployment = _schema.AddSchemaElement( typeof(SellenorDateTime), "LastDeployment", 0 );
			MemberSchema.NotificationReplyTo = _schema.AddSchemaElement( typeof(string), "NotificationReplyTo", 0 );
			MemberSchema.NotificationReplyTo.Tags[ "sqlfield" ] = "ExtendedData";
			MemberSchema.NotificationSender = _schema.AddSchemaElement( typeof(string), "NotificationSender", 0 );
			MemberSchema.NotificationSender.Tags[ "sqlfield" ] = "ExtendedData";
			MemberSchema.Port = _schema.AddSchemaElement( typeof(long), "Port", 0 );
			MemberSchema.Port.Tags[ "sqlfield" ] = "ExtendedData";
			MemberSchema.ProcHistMaxCount = _schema.AddSchemaElement( typeof(long), "ProcHistMaxCount", 0 );
			MemberSchema.ProcHistMaxCount.Tags[ "sqlfield" ] = "ExtendedData";
			MemberSchema.ProcHistMaxHours = _schema.AddSchemaElement( typeof(long), "ProcHistMaxHours", 0 );
			MemberSchema.ProcHistMaxHours.Tags[ "sqlfield" ] = "ExtendedData";
			MemberSchema.ServerName = _schema.AddSchemaElement( typeof(string), "ServerName", 0 );
			MemberSchema.State = _schema.AddSchemaElement( typeof(long), "State", 0 );
			MemberSchema.State.Tags[ "gemini::enumtypename" ] = "ServerState";
			MemberSchema.TemplatePoco = _schema.AddSchemaElement( typeof(string), "TemplatePoco", 0 );
			MemberSchema.TemplatePoco.Tags[ "sqlfield" ] = "ExtendedData";
			MemberSchema.TemplatePoco.Tags[ "EditHint" ] = "MULTILINE";
			// The element is named Config_RefID to match the property sharing m_refConfig. Server
			// is the name of the pure relation on ServerConfig that reads this link backwards.
			MemberSchema.Config = _schema.AddRelationSchemaElement( typeof(ServerConfig), "Config_RefID", ServerConfig.GetRFLClassSchema(true), "Server" );
			MemberSchema.Config.Tags[ "oppositereferencename" ] = "Server";
			MemberSchema.Config.Tags[ "gemini::containment" ] = "true";
			MemberSchema.Config.Tags[ "gemini::reftype" ] = "single";
			MemberSchema.Config.Tags[ "gemini::reversereftype" ] = "single";
			// Adds no column on Server: TenantStates is backed by ServerDeploymentState's Server
			// element, named by the third argument, with one Server to many states.
			MemberSchema.TenantStates = _schema.AddPureRelationElement( "TenantStates", ServerDeploymentState.GetRFLClassSchema(true), "Server", string.Empty );
			MemberSchema.TenantStates.Tags[ "oppositereferencename" ] = "Server";
			MemberSchema.TenantStates.Tags[ "poco" ] = "custom_impl";
			MemberSchema.TenantStates.Tags[ "gemini::containment" ] = "true";
			MemberSchema.TenantStates.Tags[ "gemini::reftype" ] = "multi";
			MemberSchema.TenantStates.Tags[ "gemini::reversereftype" ] = "single";
			// Backed the same way by Tenant's DedicatedServer element, with one Server to many
			// tenants.
			MemberSchema.TenantsDedicatedTo = _schema.AddPureRelationElement( "TenantsDedicatedTo", Tenant.GetRFLClassSchema(true), "DedicatedServer", string.Empty );
			MemberSchema.TenantsDedicatedTo.Tags[ "gemini::generated" ] = "true";
			MemberSchema.TenantsDedicatedTo.Tags[ "gemini::reftype" ] = "multi";
			MemberSchema.TenantsDedicatedTo.Tags[ "gemini::reversereftype" ] = "single";
			// Marked Complete only after every element and tag exists, so any later call with
			// false returns at the early check.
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

		/// <summary>
		/// Returns the static field directly without running InitSchema, so it shows whatever
		/// initialization GetRFLClassSchema has already done.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}

		/// <summary>
		/// Hides the base Clone to give a typed result; the cast holds because CloneRFL here builds
		/// a Server through the copy constructor.
		/// </summary>
		public new Server Clone()
		{
			return (Server)this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new Server(this);
		}

		/// <summary>
		/// The factory passed to SellenorRFLSchema.Create, so the framework can build an empty
		/// Server with the constructor's defaults.
		/// </summary>
		static private SellenorReflection CreateRFL()
		{
			return new Server();
		}

		#endregion
	}
}
