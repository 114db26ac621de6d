/*
 * Defines a stored entity that owns two child collections, request entities and request relations,
 * and reaches them through its DB context. GetRFLClassSchema builds the static schema lazily in
 * two steps. On the first call it creates the schema object. Unless told to skip, it then adds the
 * parent, the tags and the two relation elements once, guarded by Complete. The collection
 * accessors read and write the children by matching each child's Request element against this
 * object's ObjectID, so no child data is held in fields.
 */
namespace TC
{
	#region Class Definition

	public class CfgManip_Request
		: SellenorDBEntityTC
	{
		#region Schema Information

		/// <summary>
		/// Shared by every instance; stays null until GetRFLClassSchema or ClassSchema has run
		/// InitSchema.
		/// </summary>
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;

		/// <summary>
		/// With ignoreInitialization true only the bare schema object is created, so other types
		/// can reference it before its members exist. With false the members are added, and once
		/// Complete is set later calls leave the schema unchanged.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "cmrq", "CfgManip_Request", "urn:schemas:group-ag:content-classes:cfgmanip_request", "CfgManip_Request", typeof(CfgManip_Request).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				// Fetched with false so the parent schema is completed before this one links to
				// it.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "cmrq";
				_schema.Tags["ignore_language"] = "vb";
				// The child schema is fetched with true, which only creates its object and does
				// not run the child's member setup from here. The tags below record a contained
				// one-to-many link whose back-reference on the child is named Request.
				MemberSchema.Entities = _schema.AddPureRelationElement("Entities", SerRequestEntity.GetRFLClassSchema(true), "Request", string.Empty);
				MemberSchema.Entities.Tags["oppositereferencename"] = "Request";
				MemberSchema.Entities.Tags["gemini::containment"] = "true";
				MemberSchema.Entities.Tags["gemini::reftype"] = "multi";
				MemberSchema.Entities.Tags["gemini::reversereftype"] = "single";
				MemberSchema.Relations = _schema.AddPureRelationElement("Relations", SerRequestRelation.GetRFLClassSchema(true), "Request", string.Empty);
				MemberSchema.Relations.Tags["oppositereferencename"] = "Request";
				MemberSchema.Relations.Tags["gemini::containment"] = "true";
				MemberSchema.Relations.Tags["gemini::reftype"] = "multi";
				MemberSchema.Relations.Tags["gemini::reversereftype"] = "single";
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Holds the schema elements of this type's members, which stay null until InitSchema has
		/// completed the schema. CS0109 is disabled because new is written even where no inherited
		/// member is hidden.
		/// </summary>
		public new class MemberSchema
			: SellenorDBEntityTC.MemberSchema
		{
#pragma warning disable CS0109
			public static new MelvoRa.Gemini.SellenorRFLSchemaElement Entities
			{
				get; internal set;
			}

			public static new MelvoRa.Gemini.SellenorRFLSchemaElement Relations
			{
				get; internal set;
			}
#pragma warning restore CS0109
		}

		#endregion
		#region Properties

		public new MelvoRa.Gemini.SellenorDBCollection<SerRequestEntity> Entities
		{
			// Queries the context for SerRequestEntity instances whose Request element equals this
			// ObjectID.
			get	{ return MelvoRa.Gemini.Contexts.GetInstances<SerRequestEntity>(this.DBContext, SerRequestEntity.MemberSchema.Request, this.ObjectID); }
			set	{ MelvoRa.Gemini.Contexts.MaintainInstances<SerRequestEntity>(this.DBContext, value, SerRequestEntity.GetRFLClassSchema(true), SerRequestEntity.MemberSchema.Request, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
		}

		/// <summary>
		/// EntitiesAdd, EntitiesRemove and the Entities setter make the same MaintainInstances call
		/// and differ only in the MaintenanceMode passed.
		/// </summary>
		public void EntitiesAdd(MelvoRa.Gemini.SellenorDBCollection<SerRequestEntity> others)
		{
			MelvoRa.Gemini.Contexts.MaintainInstances<SerRequestEntity>(this.DBContext, others, SerRequestEntity.GetRFLClassSchema(true), SerRequestEntity.MemberSchema.Request, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
		}

		public void EntitiesRemove(MelvoRa.Gemini.SellenorDBCollection<SerRequestEntity> others)
		{
			MelvoRa.Gemini.Contexts.MaintainInstances<SerRequestEntity>(this.DBContext, others, SerRequestEntity.GetRFLClassSchema(true), SerRequestEntity.MemberSchema.Request, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
		}

		public new MelvoRa.Gemini.SellenorDBCollection<SerRequestRelation> Relations
		{
			// Same pattern as Entities, matching SerRequestRelation instances on their Request
			// element.
			get	{ return MelvoRa.Gemini.Contexts.GetInstances<SerRequestRelation>(this.DBContext, SerRequestRelation.MemberSchema.Request, this.ObjectID); }
			set	{ MelvoRa.Gemini.Contexts.MaintainInstances<SerRequestRelation>(this.DBContext, value, SerRequestRelation.GetRFLClassSchema(true), SerRequestRelation.MemberSchema.Request, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
		}

		public void RelationsAdd(MelvoRa.Gemini.SellenorDBCollection<SerRequestRelation> others)
		{
			MelvoRa.Gemini.Contexts.MaintainInstances<SerRequestRelation>(this.DBContext, others, SerRequestRelation.GetRFLClassSchema(true), SerRequestRelation.MemberSchema.Request, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
		}

		public void RelationsRemove(MelvoRa.Gemini.SellenorDBCollection<SerRequestRelation> others)
		{
			MelvoRa.Gemini.Contexts.MaintainInstances<SerRequestRelation>(this.DBContext, others, SerRequestRelation.GetRFLClassSchema(true), SerRequestRelation.MemberSchema.Request, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
		}

		#endregion
		#region Constructors

		public CfgManip_Request()
		{
		}

		/// <summary>
		/// Only forwards to the base copy constructor. This type has no fields of its own, and its
		/// collections are looked up by ObjectID rather than copied.
		/// </summary>
		public CfgManip_Request(CfgManip_Request other)
			: base(other)
		{
		}

		#endregion
		#region RFL Overrides

		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
		{
			get	{ return CfgManip_Request.GetRFLClassSchema(false); }
		}

		public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			CfgManip_Request.InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the static field without initialising it, so it is null if no schema call has
		/// run yet.
		/// </summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema
		{
			get	{ return _schema; }
		}

		public new CfgManip_Request Clone()
		{
			return (CfgManip_Request) this.CloneRFL();
		}

		/// <summary>
		/// Clone casts this result back to CfgManip_Request, so it must return that exact type.
		/// </summary>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL()
		{
			return new CfgManip_Request(this);
		}

		/// <summary>
		/// Passed as the factory delegate when InitSchema creates the schema.
		/// </summary>
		private static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new CfgManip_Request();
		}

		#endregion
	}

	#endregion
}
