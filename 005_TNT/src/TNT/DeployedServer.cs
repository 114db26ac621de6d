using MelvoRa.Gemini;
using MelvoRa.Cymerel;
using System;
using System.Diagnostics;

namespace TNT {

	/// <summary>
	/// Represents stored deployment results for servers
	/// </summary>
	public partial class DeployedServer
		: SellenorDBEntityTenant {

		/// <summary>
    /// The one and only schema of this tenant class.
		/// Holds the necessary information to handle RFL operations such as Serialization, SetChanged or MergeChangesFrom.
		/// </summary>
		private static SellenorRFLSchema _schema;


        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDateTime m_datDeploymentDate;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrResult;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrServerName;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrTenant;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrTenantIdentifier;

		/// <summary>
		/// Initializes the schema fields of this class.
		/// Populates the _schema field with meta-information about the members of this class.
		/// </summary>
		/// <remarks>Needs to be called before the _schema is actually used from the outside.
		/// Use <see cref="GetRFLClassSchema"/> when accessing the static field from outside.</remarks>
		/// <param name="ignoreInitialization">Should normally be <code>false</code>
		/// and only set to <code>true</code> when the schema is referenced while another schema is initialized, to prevent a recursion.</param>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL)
					, "depsrv", "DeployedServer", "urn:schemas:group-ag:content-classes:deployedserver", "DeployedServer", typeof(DeployedServer).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
                _schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "depsrv";

				// This class sets no "sqltable" or "sqlfield" tags, so its members are stored
				// differently from the "ExtendedData" members of the connection classes.
				DeployedServer.MemberSchema.DeploymentDate = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorDateTime), "DeploymentDate", 0);

				DeployedServer.MemberSchema.Result = _schema.AddSchemaElement(typeof(System.String), "Result", 0);

				DeployedServer.MemberSchema.ServerName = _schema.AddSchemaElement(typeof(System.String), "ServerName", 0);

				// Tenant is a plain string here, not a relation like the Tenant member of
				// DatabaseConnectionTenant, so nothing keeps it in step with an actual tenant
				// record.
				DeployedServer.MemberSchema.Tenant = _schema.AddSchemaElement(typeof(System.String), "Tenant", 0);

				DeployedServer.MemberSchema.TenantIdentifier = _schema.AddSchemaElement(typeof(System.String), "TenantIdentifier", 0);

				_schema.Complete = true;
			}
		}

		#region Member properties
		
        public SellenorDateTime DeploymentDate
        {
            get { return m_datDeploymentDate; }
            set
            {
                // SetChanged is called before the assignment, so it sees the old value alongside
                // the new one.
                SetChanged(MemberSchema.DeploymentDate, m_datDeploymentDate, value);
                m_datDeploymentDate = value;
            }
        }
        public System.String Result
        {
            get { return m_wstrResult; }
            set
            {
                SetChanged(MemberSchema.Result, m_wstrResult, value);
                m_wstrResult = value;
            }
        }
        public System.String ServerName
        {
            get { return m_wstrServerName; }
            set
            {
                SetChanged(MemberSchema.ServerName, m_wstrServerName, value);
                m_wstrServerName = value;
            }
        }
        public System.String Tenant
        {
            get { return m_wstrTenant; }
            set
            {
                SetChanged(MemberSchema.Tenant, m_wstrTenant, value);
                m_wstrTenant = value;
            }
        }
        public System.String TenantIdentifier
        {
            get { return m_wstrTenantIdentifier; }
            set
            {
                SetChanged(MemberSchema.TenantIdentifier, m_wstrTenantIdentifier, value);
                m_wstrTenantIdentifier = value;
            }
        }
		
		#endregion Member properties
		#region Constructors

        public DeployedServer()
        {
			// The date starts out as SellenorDateTime.InvalidDateTime, so a record that has not yet
			// been deployed is recognizable by that value rather than by null.
			m_datDeploymentDate =  SellenorDateTime.InvalidDateTime;
			m_wstrResult =  "";
			m_wstrServerName =  "";
			m_wstrTenant =  "";
			m_wstrTenantIdentifier =  "";
        }

		/// <summary>
		/// Copies every field member by member; SellenorDateTime is assigned as it stands and strings
		/// are shared, since they are immutable.
		/// </summary>
		public DeployedServer(DeployedServer other) : base(other)
		{
			m_datDeploymentDate = other.m_datDeploymentDate;
			m_wstrResult = other.m_wstrResult;
			m_wstrServerName = other.m_wstrServerName;
			m_wstrTenant = other.m_wstrTenant;
			m_wstrTenantIdentifier = other.m_wstrTenantIdentifier;
		}

		#endregion Constructors

		#region Schema methods

		/// <summary>
        /// Gets the initialized schema of this class,
        /// same as <see cref="GetRFLClassSchema(bool)"/> called with <code>false</code>.
        /// </summary>
		public static new SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);

			return _schema;
		}

		/// <summary>
		/// The static field is returned directly and stays null until the class schema has been
		/// requested once.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
                return _schema;
			}
		}

        /// <summary>
        /// Goes through CloneRFL, so the copy is made by the copy constructor and comes back typed
        /// as DeployedServer.
        /// </summary>
        public new DeployedServer Clone()
        {
            return ((DeployedServer)(this.CloneRFL()));
        }

        public override SellenorReflection CloneRFL()
        {
            return new DeployedServer(this);
        }

		private new static SellenorReflection CreateRFL()
		{
			return new DeployedServer();
		}

		#endregion Schema methods
	}

	#region Member schema class

	public partial class DeployedServer
	{
		/// <summary>
		/// Holds the schema elements that are used to describe the members of the DeployedServer class.
		/// </summary>
        public new class MemberSchema : SellenorDBEntityTenant.MemberSchema
        {
            public static SellenorRFLSchemaElement DeploymentDate
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement Result
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement ServerName
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement Tenant
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement TenantIdentifier
            {
                get;
                internal set;
            }
        }
		#endregion Member schema class
	}
}
