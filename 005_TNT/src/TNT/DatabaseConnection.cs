/*
 * DatabaseConnection is an entity that holds the settings of one database connection: connection
 * string, numeric database type, database, display name, template flag, password, server and user.
 * Its member metadata lives in one static schema. InitSchema builds that schema in two steps: it
 * creates the object, then registers each member and its tags. The created elements are stored in
 * the static MemberSchema properties. Each property setter passes its element, the old value and
 * the new value to SetChanged before storing the new value. Cloning goes from Clone through
 * CloneRFL to the copy constructor, and the schema builds empty instances through the CreateRFL
 * factory.
 */
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
using System;
using System.Diagnostics;

namespace TNT {

	/// <summary>
	/// Represents a a database connection
	/// </summary>
	public partial class DatabaseConnection
		: SellenorDBEntityTenant {

		/// <summary>
    /// The one and only schema of this tenant class.
		/// Holds the necessary information to handle RFL operations such as Serialization, SetChanged or MergeChangesFrom.
		/// </summary>
		private static SellenorRFLSchema _schema;


        /// <summary>
        /// The backing fields are hidden from the debugger, so their values appear only through the
        /// public properties below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrConnectionString;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_enuDBType;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrDatabase;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrDisplayName;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnIsTemplate;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrPassword;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrServer;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrUser;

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
            // Creating the schema object is kept apart from filling it. A call with
            // ignoreInitialization true, made while another schema is being built, still gets a
            // non-null reference, and that schema is filled later.
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL)
					, "dbcon", "DatabaseConnection", "urn:schemas:group-ag:content-classes:databaseconnection", "DatabaseConnection", typeof(DatabaseConnection).Namespace);
			}

			// The Complete flag limits filling to one run. For example, GetRFLClassSchema(true)
			// followed by GetRFLClassSchema(false) first creates an empty schema, then fills it,
			// and any later call only returns it.
			if (!ignoreInitialization && !_schema.Complete)
			{
                // The parent is requested with false, so the base class schema is fully built
                // before this class adds its own elements.
                _schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "dbcon";

				_schema.Tags["sqltable"] = "baseclass";

				// Each element returned here is stored in MemberSchema. The setters pass these
				// elements to SetChanged, and they stay null until this block has run.
				DatabaseConnection.MemberSchema.ConnectionString = _schema.AddSchemaElement(typeof(System.String), "ConnectionString", 0);

				DatabaseConnection.MemberSchema.ConnectionString.Tags["sqlfield"] = "ExtendedData";

				DatabaseConnection.MemberSchema.DBType = _schema.AddSchemaElement(typeof(System.Int64), "DBType", 0);

				// DBType is held as a plain Int64; the enum type name exists only as this tag.
				DatabaseConnection.MemberSchema.DBType.Tags["gemini::enumtypename"] = "DatabaseType";

				DatabaseConnection.MemberSchema.Database = _schema.AddSchemaElement(typeof(System.String), "Database", 0);

				DatabaseConnection.MemberSchema.Database.Tags["sqlfield"] = "ExtendedData";

				DatabaseConnection.MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(System.String), "DisplayName", 0);

				DatabaseConnection.MemberSchema.DisplayName.Tags["sqlfield"] = "ExtendedData";

				DatabaseConnection.MemberSchema.IsTemplate = _schema.AddSchemaElement(typeof(System.Boolean), "IsTemplate", 0);

				DatabaseConnection.MemberSchema.Password = _schema.AddSchemaElement(typeof(System.String), "Password", 0);

				DatabaseConnection.MemberSchema.Password.Tags["sqlfield"] = "ExtendedData";

				// Password is the only member of this class tagged DBEncrypt. Otherwise it is
				// registered like the other string members.
				DatabaseConnection.MemberSchema.Password.Tags["DBEncrypt"] = "true";

				DatabaseConnection.MemberSchema.Server = _schema.AddSchemaElement(typeof(System.String), "Server", 0);

				DatabaseConnection.MemberSchema.Server.Tags["sqlfield"] = "ExtendedData";

				DatabaseConnection.MemberSchema.User = _schema.AddSchemaElement(typeof(System.String), "User", 0);

				DatabaseConnection.MemberSchema.User.Tags["sqlfield"] = "ExtendedData";

				// Complete is set only after every element and tag above has been registered.
				_schema.Complete = true;
			}
		}

		#region Member properties
		
        public System.String ConnectionString
        {
            get { return m_wstrConnectionString; }
            set
            {
                // SetChanged receives the old field value before the field is overwritten, so
                // swapping these two lines would report the new value as both old and new. The
                // setter does no comparison of its own and reports every assignment.
                SetChanged(MemberSchema.ConnectionString, m_wstrConnectionString, value);
                m_wstrConnectionString = value;
            }
        }
        public System.Int64 DBType
        {
            get { return m_enuDBType; }
            set
            {
                SetChanged(MemberSchema.DBType, m_enuDBType, value);
                m_enuDBType = value;
            }
        }
        public System.String Database
        {
            get { return m_wstrDatabase; }
            set
            {
                SetChanged(MemberSchema.Database, m_wstrDatabase, value);
                m_wstrDatabase = value;
            }
        }
        public System.String DisplayName
        {
            get { return m_wstrDisplayName; }
            set
            {
                SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
                m_wstrDisplayName = value;
            }
        }
        public System.Boolean IsTemplate
        {
            get { return m_blnIsTemplate; }
            set
            {
                SetChanged(MemberSchema.IsTemplate, m_blnIsTemplate, value);
                m_blnIsTemplate = value;
            }
        }
        public System.String Password
        {
            get { return m_wstrPassword; }
            set
            {
                SetChanged(MemberSchema.Password, m_wstrPassword, value);
                m_wstrPassword = value;
            }
        }
        public System.String Server
        {
            get { return m_wstrServer; }
            set
            {
                SetChanged(MemberSchema.Server, m_wstrServer, value);
                m_wstrServer = value;
            }
        }
        public System.String User
        {
            get { return m_wstrUser; }
            set
            {
                SetChanged(MemberSchema.User, m_wstrUser, value);
                m_wstrUser = value;
            }
        }
		
		#endregion Member properties
		#region Constructors

        /// <summary>
        /// A new instance, including one made by CreateRFL, starts with empty strings rather than
        /// null, DBType 0 and IsTemplate false. The fields are set directly, so nothing is reported
        /// through SetChanged.
        /// </summary>
        public DatabaseConnection()
        {
			m_wstrConnectionString =  "";
			m_enuDBType =  0;
			m_wstrDatabase =  "";
			m_wstrDisplayName =  "";
			m_blnIsTemplate =  false;
			m_wstrPassword =  "";
			m_wstrServer =  "";
			m_wstrUser =  "";
        }

		/// <summary>
		/// The fields are copied directly, which bypasses the setters and their SetChanged calls,
		/// and the string references are shared. base(other) copies the inherited part.
		/// </summary>
		public DatabaseConnection(DatabaseConnection other) : base(other)
		{
			m_wstrConnectionString = other.m_wstrConnectionString;
			m_enuDBType = other.m_enuDBType;
			m_wstrDatabase = other.m_wstrDatabase;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_blnIsTemplate = other.m_blnIsTemplate;
			m_wstrPassword = other.m_wstrPassword;
			m_wstrServer = other.m_wstrServer;
			m_wstrUser = other.m_wstrUser;
		}

		#endregion Constructors

		#region Schema methods

		/// <summary>
        /// Gets the initialized schema of this class,
        /// same as <see cref="GetRFLClassSchema(bool)"/> called with <code>false</code>.
        /// </summary>
		public static new SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// With ignoreInitialization true, the returned schema may exist but still lack its
		/// elements, because only the creation step is guaranteed to have run.
		/// </summary>
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);

			return _schema;
		}

		/// <summary>
		/// The static field is returned without calling InitSchema, so it is null until ClassSchema
		/// or GetRFLClassSchema has run at least once.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
                return _schema;
			}
		}

        /// <summary>
        /// The cast cannot fail here, because CloneRFL below always builds a DatabaseConnection
        /// through the copy constructor.
        /// </summary>
        public new DatabaseConnection Clone()
        {
            return ((DatabaseConnection)(this.CloneRFL()));
        }

        public override SellenorReflection CloneRFL()
        {
            return new DatabaseConnection(this);
        }

		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create, so the schema can build empty instances of this
		/// exact type.
		/// </summary>
		private new static SellenorReflection CreateRFL()
		{
			// The instance starts with the defaults from the parameterless constructor.
			return new DatabaseConnection();
		}

		#endregion Schema methods
	}

	#region Member schema class

	public partial class DatabaseConnection
	{
		/// <summary>
		/// Holds the schema elements that are used to describe the members of the DatabaseConnection class.
		/// </summary>
        public new class MemberSchema : SellenorDBEntityTenant.MemberSchema
        {
            /// <summary>
            /// These elements are static, so all instances share one set. They are assigned only
            /// inside the assembly, which in practice means InitSchema. Because MemberSchema
            /// inherits the base MemberSchema, the inherited elements can be reached through this
            /// class as well.
            /// </summary>
            public static SellenorRFLSchemaElement ConnectionString
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement DBType
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement Database
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement DisplayName
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement IsTemplate
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement Password
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement Server
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement User
            {
                get;
                internal set;
            }
        }
		#endregion Member schema class
	}
}
