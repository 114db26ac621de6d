using MelvoRa.Gemini;
using System;

namespace TNT {

	/// <summary>
	/// Represents a a database connection
	/// </summary>
	public partial class DatabaseConnectionTenant
		: DatabaseConnection {

		/// <summary>
    /// The one and only schema of this tenant class.
		/// Holds the necessary information to handle RFL operations such as Serialization, SetChanged or MergeChangesFrom.
		/// </summary>
		private static SellenorRFLSchema _schema;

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
					, "dbcontnt", "DatabaseConnectionTenant", "urn:schemas:group-ag:content-classes:databaseconnectiontenant", "DatabaseConnectionTenant", typeof(DatabaseConnectionTenant).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
                _schema.Parent = DatabaseConnection.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "dbcontnt";

				// Pure relation: the link is stored on the Tenant side through its "Database"
				// member. Passing true asks for the Tenant schema without completing it, which
				// keeps two schemas that refer to each other from recursing.
				DatabaseConnectionTenant.MemberSchema.Tenant = _schema.AddPureRelationElement("Tenant", TNT.Tenant.GetRFLClassSchema(true), "Database", String.Empty);

				DatabaseConnectionTenant.MemberSchema.Tenant.Tags["gemini::generated"] = "true";

				// The reference type is "single" in both directions, so the link is one-to-one: a
				// tenant has at most one database connection and a connection at most one tenant.
				DatabaseConnectionTenant.MemberSchema.Tenant.Tags["gemini::reftype"] = "single";

				DatabaseConnectionTenant.MemberSchema.Tenant.Tags["gemini::reversereftype"] = "single";

				_schema.Complete = true;
			}
		}

		#region Member properties
		
        /// <summary>
        /// relation to Tenant accessed by property "Database" of related instance
        /// </summary>
        public Tenant Tenant
        {
            get
            {
                // The tenant is looked up on every read, searching for the instance whose Database
                // member holds this object's ID; nothing is cached on this side.
                return Contexts.GetInstanceFrom<Tenant>(DBContext, TNT.Tenant.MemberSchema.Database, ObjectID);
            }
            set
            {
				// Changing the link means editing the tenants, because this class stores no field
				// for the relation.
				var oldValue = Tenant;

				// The old tenant is detached only when a different tenant takes its place, so
				// assigning the same tenant again leaves it linked; assigning null just detaches
				// the current one.
				if (oldValue != value && oldValue != null)
				{
					oldValue.Database = null;
				}

				if (value != null)
				{
					value.Database = this;
				}
            }
        }
		#endregion Member properties
		#region Constructors

        public DatabaseConnectionTenant()
        {
        }

		/// <summary>
		/// No members of its own to copy; the relation lives on the Tenant and is not duplicated
		/// into the copy.
		/// </summary>
		public DatabaseConnectionTenant(DatabaseConnectionTenant other) : base(other)
		{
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

		public override SellenorRFLSchema Schema
		{
			get
			{
                return _schema;
			}
		}

        public new DatabaseConnectionTenant Clone()
        {
            return ((DatabaseConnectionTenant)(this.CloneRFL()));
        }

        public override SellenorReflection CloneRFL()
        {
            return new DatabaseConnectionTenant(this);
        }

		private new static SellenorReflection CreateRFL()
		{
			return new DatabaseConnectionTenant();
		}

		#endregion Schema methods
	}

	#region Member schema class

	public partial class DatabaseConnectionTenant
	{
		/// <summary>
		/// Holds the schema elements that are used to describe the members of the DatabaseConnectionTenant class.
		/// </summary>
        public new class MemberSchema : DatabaseConnection.MemberSchema
        {
            public static SellenorRFLSchemaElement Tenant
            {
                get;
                internal set;
            }
        }
		#endregion Member schema class
	}
}
