/*
 * Defines a persisted job type whose settings live in private fields and whose schema is built
 * once into a static SellenorRFLSchema. Scalar settings are stored directly. Links to other
 * entities are stored as long object IDs and resolved through Contexts against the instance's
 * DBContext on each read. Every setter reports the old and new value to SetChanged, keyed by the
 * matching MemberSchema element, before it overwrites the field. The criteria list has no backing
 * field and is read from and written to the UsedCriteria link table instead.
 */
namespace TC
{
	using System.Diagnostics;
	using System.IO;
	
	using MelvoRa.Gemini;


	public class JobDLPAnalyse : JobBase
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuActionOnMissingData;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnEnableLiveDataCollect;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnPreventAnalyseNoAtta;
		/// <summary>
		/// The m_ref fields hold object IDs of the referenced entities, not the entities
		/// themselves; the object-typed properties below translate between the two through
		/// Contexts.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refASDLPAUnrestricted;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refASDLPAWarning;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refAttachmentCondition;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refCollectConfig;
		
		
		
		/// <summary>
		/// Static handles to this class's schema elements, assigned by InitSchema; setters pass
		/// them to SetChanged to say which member changed.
		/// </summary>
		public class MemberSchema : JobBase.MemberSchema
		{
			public static SellenorRFLSchemaElement ActionOnMissingData { get; internal set; }
			public static SellenorRFLSchemaElement EnableLiveDataCollect { get; internal set; }
			public static SellenorRFLSchemaElement PreventAnalyseNoAtta { get; internal set; }
			public static SellenorRFLSchemaElement ASDLPAUnrestricted { get; internal set; }
			public static SellenorRFLSchemaElement ASDLPAWarning { get; internal set; }
			public static SellenorRFLSchemaElement AnalyseCriteria { get; internal set; }
			public static SellenorRFLSchemaElement AttachmentCondition { get; internal set; }
			public static SellenorRFLSchemaElement CollectConfig { get; internal set; }
		}
		/// <summary>
		/// Shared by all instances; created lazily by InitSchema and returned unchanged by the
		/// Schema property.
		/// </summary>
		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Builds the schema in two stages. The schema object is created on the first call whatever
		/// the argument. With ignoreInitialization true it then returns at once, so other classes
		/// can use it as a relation target before its members exist. With false, and unless
		/// Complete is already set, it links the JobBase parent, adds every member element with its
		/// tags, and finally sets Complete so later calls return early.
		/// </summary>
		private static void InitSchema(bool	ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "jodlpana", "JobDLPAnalyse", "urn:schemas:group-ag:content-classes:jobdlpanalyse", "JobDLPAnalyse", typeof(JobDLPAnalyse).Namespace);
			}
			
			if (ignoreInitialization || _schema.Complete) return;
			
			// The parent is requested with false, so JobBase's schema is fully built before this
			// schema is attached to it.
			_schema.Parent = JobBase.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "jodlpana";
			_schema.Tags["language"] = "lss";
			
			// Stored as a long; the enumtypename tag names DLPAnalyseActionType as the type its
			// values belong to.
			MemberSchema.ActionOnMissingData = _schema.AddSchemaElement(typeof(long), "ActionOnMissingData", 0);
			MemberSchema.ActionOnMissingData.Tags["gemini::enumtypename"] = "DLPAnalyseActionType";
			
			MemberSchema.EnableLiveDataCollect = _schema.AddSchemaElement(typeof(bool), "EnableLiveDataCollect", 0);
			
			MemberSchema.PreventAnalyseNoAtta = _schema.AddSchemaElement(typeof(bool), "PreventAnalyseNoAtta", 0);
			
			// Related schemas are fetched with ignoreInitialization true because only the schema
			// object is needed here as the relation target.
			MemberSchema.ASDLPAUnrestricted = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASDLPAUnrestricted_RefID", ActionSequence.GetRFLClassSchema(true), "JobDLPAnalyseUnrestricted");
			MemberSchema.ASDLPAUnrestricted.Tags["aggregate"] = "aggregate";
			MemberSchema.ASDLPAUnrestricted.Tags["oppositereferencename"] = "JobDLPAnalyseUnrestricted";
			MemberSchema.ASDLPAUnrestricted.Tags["LNDEmbedded"] = "true";
			MemberSchema.ASDLPAUnrestricted.Tags["poco"] = "custom_impl";
			MemberSchema.ASDLPAUnrestricted.Tags["gemini::reftype"] = "single";
			MemberSchema.ASDLPAUnrestricted.Tags["gemini::reversereftype"] = "single";
			
			MemberSchema.ASDLPAWarning = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASDLPAWarning_RefID", ActionSequence.GetRFLClassSchema(true), "JobDLPAnalyseWarning");
			MemberSchema.ASDLPAWarning.Tags["aggregate"] = "aggregate";
			MemberSchema.ASDLPAWarning.Tags["oppositereferencename"] = "JobDLPAnalyseWarning";
			MemberSchema.ASDLPAWarning.Tags["LNDEmbedded"] = "true";
			MemberSchema.ASDLPAWarning.Tags["poco"] = "custom_impl";
			MemberSchema.ASDLPAWarning.Tags["gemini::reftype"] = "single";
			MemberSchema.ASDLPAWarning.Tags["gemini::reversereftype"] = "single";
			
			// A pure relation has no field in this class: UsedCriteria rows link a Job to a
			// Criterion, which is why the tags name UsedCriteria as the MN table and Job as the
			// reference back to this job.
			MemberSchema.AnalyseCriteria = _schema.AddPureRelationElement("AnalyseCriteria", UsedCriteria.GetRFLClassSchema(true), "Job", "Criterion");
			MemberSchema.AnalyseCriteria.Tags["classkey"] = "udcrt";
			MemberSchema.AnalyseCriteria.Tags["priobased"] = "priority";
			MemberSchema.AnalyseCriteria.Tags["mntablename"] = "UsedCriteria";
			MemberSchema.AnalyseCriteria.Tags["mnreferencename"] = "Job";
			MemberSchema.AnalyseCriteria.Tags["gemini::reftype"] = "multi";
			MemberSchema.AnalyseCriteria.Tags["gemini::reversereftype"] = "mn";
			
			MemberSchema.AttachmentCondition = _schema.AddRelationSchemaElement(typeof(FPSlamaAttaDLPAna), "AttachmentCondition_RefID", FPSlamaAttaDLPAna.GetRFLClassSchema(true), "DLPAnalyseJob");
			MemberSchema.AttachmentCondition.Tags["oppositereferencename"] = "DLPAnalyseJob";
			MemberSchema.AttachmentCondition.Tags["LNDEmbedded"] = "true";
			MemberSchema.AttachmentCondition.Tags["gemini::containment"] = "true";
			MemberSchema.AttachmentCondition.Tags["gemini::reftype"] = "single";
			MemberSchema.AttachmentCondition.Tags["gemini::reversereftype"] = "single";
			
			MemberSchema.CollectConfig = _schema.AddRelationSchemaElement(typeof(DLPCollectConfig), "CollectConfig_RefID", DLPCollectConfig.GetRFLClassSchema(true), "DLPAnalyseJobs");
			MemberSchema.CollectConfig.Tags["oppositereferencename"] = "DLPAnalyseJobs";
			MemberSchema.CollectConfig.Tags["LNDEmbedded"] = "true";
			MemberSchema.CollectConfig.Tags["gemini::reftype"] = "single";
			MemberSchema.CollectConfig.Tags["gemini::reversereftype"] = "multi";
			
			// Set last, so the schema is marked complete only after every element above has been
			// added.
			_schema.Complete = true;
		}

		public long ActionOnMissingData
		{
			get
			{
				return m_enuActionOnMissingData;
			}
			set
			{
				// SetChanged receives the old value before the field is overwritten; swapping
				// these two lines would report the new value as the old one.
				SetChanged(MemberSchema.ActionOnMissingData, m_enuActionOnMissingData, value);
				m_enuActionOnMissingData = value;
			}
		}
		public bool EnableLiveDataCollect
		{
			get
			{
				return m_blnEnableLiveDataCollect;
			}
			set
			{
				SetChanged(MemberSchema.EnableLiveDataCollect, m_blnEnableLiveDataCollect, value);
				m_blnEnableLiveDataCollect = value;
			}
		}
		public bool PreventAnalyseNoAtta
		{
			get
			{
				return m_blnPreventAnalyseNoAtta;
			}
			set
			{
				SetChanged(MemberSchema.PreventAnalyseNoAtta, m_blnPreventAnalyseNoAtta, value);
				m_blnPreventAnalyseNoAtta = value;
			}
		}
		/// <summary>
		/// Each read resolves the stored ID through Contexts; the setter converts the object to its
		/// ID with GetObjectID. This property and ASDLPAUnrestricted_RefID share one field and one
		/// schema element, so change tracking sees the same member whichever of them is used.
		/// </summary>
		public ActionSequence ASDLPAUnrestricted
		{
			get
			{
				return Contexts.GetInstance<ActionSequence>(DBContext, m_refASDLPAUnrestricted);
			}
			set
			{
				// The ID is computed once and used for both SetChanged and the field, so both see
				// the same value.
				var id =  Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ASDLPAUnrestricted, m_refASDLPAUnrestricted, id);
				m_refASDLPAUnrestricted = id;
			}
		}
		/// <summary>
		/// Exposes the raw ID so the reference can be read or set without loading the referenced
		/// object.
		/// </summary>
		public long ASDLPAUnrestricted_RefID
		{
			get
			{
				return m_refASDLPAUnrestricted;
			}
			set
			{
				SetChanged(MemberSchema.ASDLPAUnrestricted, m_refASDLPAUnrestricted, value);
				m_refASDLPAUnrestricted = value;
			}
		}
		public ActionSequence ASDLPAWarning
		{
			get
			{
				return Contexts.GetInstance<ActionSequence>(DBContext, m_refASDLPAWarning);
			}
			set
			{
				var id =  Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ASDLPAWarning, m_refASDLPAWarning, id);
				m_refASDLPAWarning = id;
			}
		}
		public long ASDLPAWarning_RefID
		{
			get
			{
				return m_refASDLPAWarning;
			}
			set
			{
				SetChanged(MemberSchema.ASDLPAWarning, m_refASDLPAWarning, value);
				m_refASDLPAWarning = value;
			}
		}
		/// <summary>
		/// Each get queries the UsedCriteria rows whose Job matches this object's ObjectID and
		/// returns their Criterion objects, with nothing cached in this class. The setter passes
		/// MaintenanceMode.Set and does not go through SetChanged. AnalyseCriteriaAdd and
		/// AnalyseCriteriaRemove make the same call with the Add and Remove modes.
		/// </summary>
		public SellenorDBCollection<DLPCritBase> AnalyseCriteria
		{
			get
			{
				return Contexts.GetInstancesMN<DLPCritBase, UsedCriteria>(DBContext, UsedCriteria.GetRFLClassSchema(true), UsedCriteria.MemberSchema.Job, ObjectID, UsedCriteria.MemberSchema.Criterion);
			}
			set
			{
				Contexts.MaintainInstancesMN(DBContext, value, UsedCriteria.GetRFLClassSchema(true), UsedCriteria.MemberSchema.Job, ObjectID, UsedCriteria.MemberSchema.Criterion, Contexts.MaintenanceMode.Set);
			}
		}
		/// <summary>
		/// Same link-table arguments as the AnalyseCriteria setter, but in Add mode, so links can
		/// be added without passing the full list.
		/// </summary>
		public void AnalyseCriteriaAdd(SellenorDBCollection<DLPCritBase> others)
		{
			Contexts.MaintainInstancesMN(DBContext, others, UsedCriteria.GetRFLClassSchema(true), UsedCriteria.MemberSchema.Job, ObjectID, UsedCriteria.MemberSchema.Criterion, Contexts.MaintenanceMode.Add);
		}
		public void AnalyseCriteriaRemove(SellenorDBCollection<DLPCritBase> others)
		{
			Contexts.MaintainInstancesMN(DBContext, others, UsedCriteria.GetRFLClassSchema(true), UsedCriteria.MemberSchema.Job, ObjectID, UsedCriteria.MemberSchema.Criterion, Contexts.MaintenanceMode.Remove);
		}
		/// <summary>
		/// Resolved the same way as ASDLPAUnrestricted; the schema tags this relation as
		/// containment.
		/// </summary>
		public FPSlamaAttaDLPAna AttachmentCondition
		{
			get
			{
				return Contexts.GetInstance<FPSlamaAttaDLPAna>(DBContext, m_refAttachmentCondition);
			}
			set
			{
				var id =  Contexts.GetObjectID(value);
				SetChanged(MemberSchema.AttachmentCondition, m_refAttachmentCondition, id);
				m_refAttachmentCondition = id;
			}
		}
		public long AttachmentCondition_RefID
		{
			get
			{
				return m_refAttachmentCondition;
			}
			set
			{
				SetChanged(MemberSchema.AttachmentCondition, m_refAttachmentCondition, value);
				m_refAttachmentCondition = value;
			}
		}
		public DLPCollectConfig CollectConfig
		{
			get
			{
				return Contexts.GetInstance<DLPCollectConfig>(DBContext, m_refCollectConfig);
			}
			set
			{
				var id =  Contexts.GetObjectID(value);
				SetChanged(MemberSchema.CollectConfig, m_refCollectConfig, id);
				m_refCollectConfig = id;
			}
		}
		public long CollectConfig_RefID
		{
			get
			{
				return m_refCollectConfig;
			}
			set
			{
				SetChanged(MemberSchema.CollectConfig, m_refCollectConfig, value);
				m_refCollectConfig = value;
			}
		}
		/// <summary>
		/// Every field starts at zero or false, so a new job holds no references until they are
		/// assigned.
		/// </summary>
		public JobDLPAnalyse()
		{
			m_enuActionOnMissingData = 0;
			m_blnEnableLiveDataCollect = false;
			m_blnPreventAnalyseNoAtta = false;
			m_refASDLPAUnrestricted = 0;
			m_refASDLPAWarning = 0;
			m_refAttachmentCondition = 0;
			m_refCollectConfig = 0;
		}
		/// <summary>
		/// Copies only the three scalar settings; the four reference IDs are not assigned here and
		/// so keep their default of 0 in the copy.
		/// </summary>
		public JobDLPAnalyse(JobDLPAnalyse other): base(other)
		{
			m_enuActionOnMissingData = other.m_enuActionOnMissingData;
			m_blnEnableLiveDataCollect = other.m_blnEnableLiveDataCollect;
			m_blnPreventAnalyseNoAtta = other.m_blnPreventAnalyseNoAtta;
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
		/// <summary>
		/// Returns the static schema as it stands, without calling InitSchema; ClassSchema or
		/// GetRFLClassSchema(false) is what triggers full setup.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}
		/// <summary>
		/// Hides the base Clone to return the concrete type; the cast holds because CloneRFL always
		/// builds a JobDLPAnalyse through the copy constructor.
		/// </summary>
		public new JobDLPAnalyse Clone()
		{
			return (JobDLPAnalyse)CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new JobDLPAnalyse(this);
		}
		/// <summary>
		/// Factory passed to SellenorRFLSchema.Create so the schema can produce new,
		/// default-initialised instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new JobDLPAnalyse();
		}

	} // END class ?JobDLPAnalyse
} // END namespace TC
