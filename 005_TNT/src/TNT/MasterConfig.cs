/*
 * Describes a stored configuration, derived from Config, that carries a multiline comment and two
 * groups of Tenant objects. Neither group is held in a field. Each group is found from the Tenant
 * side's reference to this object's ObjectID, one through AppliedMasterConfig and the other
 * through MasterConfig. Reads query those references, and the Set, Add and Remove members pass a
 * collection to Contexts.MaintainInstances with the matching mode. The static schema is built
 * lazily in two stages, first the bare object and then its elements once Complete is still false.
 */
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TNT
{
	public class MasterConfig : Config
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string       m_wstrComment;

		#region Schema

		public class MemberSchema : Config.MemberSchema
		{
			/// <summary>
			/// Das Element "Comment"
			/// </summary>
			public static SellenorRFLSchemaElement Comment { get; internal set; }
			/// <summary>
			/// Das Element "AppliedTenants"
			/// </summary>
			public static SellenorRFLSchemaElement AppliedTenants { get; internal set; }
			/// <summary>
			/// Das Element "Tenants"
			/// </summary>
			public static SellenorRFLSchemaElement Tenants { get; internal set; }
		}

		private static SellenorRFLSchema _schema = null;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "mstcfg", "MasterConfig", "urn:schemas:group-ag:content-classes:masterconfig", "MasterConfig", typeof(MasterConfig).Namespace);
			if (ignoreInitialization == false && _schema.Complete == false)
			{
				_schema.Parent = Config.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "mstcfg";
				// The comment shares the ExtendedData sqlfield tag and is marked MULTILINE for
				// editing.
				MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment", 0);
				MemberSchema.Comment.Tags["sqlfield"] = "ExtendedData";
				MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
				// A pure relation element adds no field to this class. AppliedMasterConfig names
				// the element on Tenant that holds the reference, and the tags mark it generated,
				// multi on this side and single on Tenant's side.
				MemberSchema.AppliedTenants = _schema.AddPureRelationElement("AppliedTenants", Tenant.GetRFLClassSchema(true), "AppliedMasterConfig", "");
				{
					MemberSchema.AppliedTenants.Tags["gemini::generated"] = "true";
					MemberSchema.AppliedTenants.Tags["gemini::reftype"] = "multi";
					MemberSchema.AppliedTenants.Tags["gemini::reversereftype"] = "single";
				}
				// Same shape as AppliedTenants but keyed on Tenant's MasterConfig element, so the
				// two groups are tracked through separate references.
				MemberSchema.Tenants = _schema.AddPureRelationElement("Tenants", Tenant.GetRFLClassSchema(true), "MasterConfig", "");
				{
					MemberSchema.Tenants.Tags["gemini::generated"] = "true";
					MemberSchema.Tenants.Tags["gemini::reftype"] = "multi";
					MemberSchema.Tenants.Tags["gemini::reversereftype"] = "single";
				}
				_schema.Complete = true;
			}
		}

		#endregion

		#region Properties

		public string Comment
		{
			get { return m_wstrComment; }
			set { SetChanged(MemberSchema.Comment, m_wstrComment, value); m_wstrComment = value; }
		}

		public SellenorDBCollection<Tenant> AppliedTenants
		{
			// Builds the collection on each read from the tenants whose AppliedMasterConfig
			// element holds this ObjectID.
			get { return Contexts.GetInstances<Tenant>(DBContext, Tenant.MemberSchema.AppliedMasterConfig, ObjectID); }
			// Passes MaintenanceMode.Set, while the Add and Remove methods below pass Add and
			// Remove with the same schema, element and ObjectID.
			set { Contexts.MaintainInstances(DBContext, value, Tenant.GetRFLClassSchema(true), Tenant.MemberSchema.AppliedMasterConfig, ObjectID, Contexts.MaintenanceMode.Set); }
		}

		public void AppliedTenantsAdd(SellenorDBCollection<Tenant> others)
		{
			Contexts.MaintainInstances(DBContext, others, Tenant.GetRFLClassSchema(true), Tenant.MemberSchema.AppliedMasterConfig, ObjectID, Contexts.MaintenanceMode.Add);
		}

		public void AppliedTenantsRemove(SellenorDBCollection<Tenant> others)
		{
			Contexts.MaintainInstances(DBContext, others, Tenant.GetRFLClassSchema(true), Tenant.MemberSchema.AppliedMasterConfig, ObjectID, Contexts.MaintenanceMode.Remove);
		}

		public SellenorDBCollection<Tenant> Tenants
		{
			// Same lookup as AppliedTenants, but matched on Tenant.MemberSchema.MasterConfig.
			get { return Contexts.GetInstances<Tenant>(DBContext, Tenant.MemberSchema.MasterConfig, ObjectID); }
			set { Contexts.MaintainInstances(DBContext, value, Tenant.GetRFLClassSchema(true), Tenant.MemberSchema.MasterConfig, ObjectID, Contexts.MaintenanceMode.Set); }
		}

		public void TenantsAdd(SellenorDBCollection<Tenant> others)
		{
			Contexts.MaintainInstances(DBContext, others, Tenant.GetRFLClassSchema(true), Tenant.MemberSchema.MasterConfig, ObjectID, Contexts.MaintenanceMode.Add);
		}

		public void TenantsRemove(SellenorDBCollection<Tenant> others)
		{
			Contexts.MaintainInstances(DBContext, others, Tenant.GetRFLClassSchema(true), Tenant.MemberSchema.MasterConfig, ObjectID, Contexts.MaintenanceMode.Remove);
		}

		#endregion

		#region Constructors

		public MasterConfig()
		{
			m_wstrComment = "";
		}

		public MasterConfig(MasterConfig other)
			: base(other)
		{
			// Only the comment is copied. The tenant groups are not fields, so they are looked up
			// by whatever ObjectID the copy has.
			m_wstrComment = other.m_wstrComment;
		}

		#endregion

		#region RFL

		public static SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema => _schema;

		public MasterConfig Clone()
		{
			return CloneRFL() as MasterConfig;
		}

		public override SellenorReflection CloneRFL()
		{
			return new MasterConfig(this);
		}

		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create for new blank instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new MasterConfig();
		}

		#endregion
	}
}
