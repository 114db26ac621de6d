/*
 * Defines the persisted job type JobDlpAi, which follows the same pattern as JobDLPAnalyse. Its
 * three scalar settings live in private fields. Its four references, to an ActionSequence, an
 * EPAiClassifier, an EPAiGuardrail and a NamedPrompt, are stored as long object IDs. Its static
 * schema is built once by InitSchema. Setters report old and new values to SetChanged under the
 * matching MemberSchema element before writing the field, and object-typed getters resolve IDs
 * through Contexts against DBContext on each read.
 */
namespace TC
{
	using System.Diagnostics;
	using System.IO;
	
	using MelvoRa.Gemini;


	public class JobDlpAi : JobBase
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_lngConfidence;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuMethod;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_lngProbable;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refASProbable;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refClassifier;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refGuardrail;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refUsedPrompt;
		
		
		
		/// <summary>
		/// Static handles to the schema elements, assigned in InitSchema and passed to SetChanged
		/// by the setters.
		/// </summary>
		public class MemberSchema : JobBase.MemberSchema
		{
			public static SellenorRFLSchemaElement Confidence { get; internal set; }
			public static SellenorRFLSchemaElement Method { get; internal set; }
			public static SellenorRFLSchemaElement Probable { get; internal set; }
			public static SellenorRFLSchemaElement ASProbable { get; internal set; }
			public static SellenorRFLSchemaElement Classifier { get; internal set; }
			public static SellenorRFLSchemaElement Guardrail { get; internal set; }
			public static SellenorRFLSchemaElement UsedPrompt { get; internal set; }
		}
		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Two-stage build: the schema object is created on the first call. With
		/// ignoreInitialization true it is returned without members. Otherwise the parent and all
		/// members are added once, and Complete is set at the end so later calls return early.
		/// </summary>
		private static void InitSchema(bool	ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "jodlpai", "JobDlpAi", "urn:schemas:group-ag:content-classes:jobdlpai", "JobDlpAi", typeof(JobDlpAi).Namespace);
			}
			
			if (ignoreInitialization || _schema.Complete) return;
			
			_schema.Parent = JobBase.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "jodlpai";
			_schema.Tags["ignore_language"] = "vb";
			
			// Confidence and Probable are plain longs with no enum tag, while Method is stored as
			// a long but tagged with the enum name DataProtectionMethod.
			MemberSchema.Confidence = _schema.AddSchemaElement(typeof(long), "Confidence", 0);
			
			MemberSchema.Method = _schema.AddSchemaElement(typeof(long), "Method", 0);
			MemberSchema.Method.Tags["gemini::enumtypename"] = "DataProtectionMethod";
			
			MemberSchema.Probable = _schema.AddSchemaElement(typeof(long), "Probable", 0);
			
			// ASProbable and UsedPrompt are tagged as containment relations; UsedPrompt has no
			// oppositereferencename tag.
			MemberSchema.ASProbable = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASProbable_RefID", ActionSequence.GetRFLClassSchema(true), "JobDlpAiProbable");
			MemberSchema.ASProbable.Tags["aggregate"] = "aggregate";
			MemberSchema.ASProbable.Tags["oppositereferencename"] = "JobDlpAiProbable";
			MemberSchema.ASProbable.Tags["poco"] = "custom_impl";
			MemberSchema.ASProbable.Tags["gemini::containment"] = "true";
			MemberSchema.ASProbable.Tags["gemini::reftype"] = "single";
			MemberSchema.ASProbable.Tags["gemini::reversereftype"] = "single";
			
			// Classifier and Guardrail carry a multi reverse reference type and no containment
			// tag, unlike ASProbable and UsedPrompt.
			MemberSchema.Classifier = _schema.AddRelationSchemaElement(typeof(EPAiClassifier), "Classifier_RefID", EPAiClassifier.GetRFLClassSchema(true), "JobDlpAi");
			MemberSchema.Classifier.Tags["oppositereferencename"] = "JobDlpAi";
			MemberSchema.Classifier.Tags["gemini::reftype"] = "single";
			MemberSchema.Classifier.Tags["gemini::reversereftype"] = "multi";
			
			MemberSchema.Guardrail = _schema.AddRelationSchemaElement(typeof(EPAiGuardrail), "Guardrail_RefID", EPAiGuardrail.GetRFLClassSchema(true), "JobDlpAi");
			MemberSchema.Guardrail.Tags["oppositereferencename"] = "JobDlpAi";
			MemberSchema.Guardrail.Tags["gemini::reftype"] = "single";
			MemberSchema.Guardrail.Tags["gemini::reversereftype"] = "multi";
			
			MemberSchema.UsedPrompt = _schema.AddRelationSchemaElement(typeof(NamedPrompt), "UsedPrompt_RefID", NamedPrompt.GetRFLClassSchema(true), "JobDlpAi");
			MemberSchema.UsedPrompt.Tags["gemini::containment"] = "true";
			MemberSchema.UsedPrompt.Tags["gemini::reftype"] = "single";
			MemberSchema.UsedPrompt.Tags["gemini::reversereftype"] = "single";
			
			_schema.Complete = true;
		}

		public long Confidence
		{
			get
			{
				return m_lngConfidence;
			}
			set
			{
				SetChanged(MemberSchema.Confidence, m_lngConfidence, value);
				m_lngConfidence = value;
			}
		}
		public long Method
		{
			get
			{
				return m_enuMethod;
			}
			set
			{
				SetChanged(MemberSchema.Method, m_enuMethod, value);
				m_enuMethod = value;
			}
		}
		public long Probable
		{
			get
			{
				return m_lngProbable;
			}
			set
			{
				SetChanged(MemberSchema.Probable, m_lngProbable, value);
				m_lngProbable = value;
			}
		}
		/// <summary>
		/// The object and _RefID views share m_refASProbable and the ASProbable schema element; the
		/// object setter stores only GetObjectID(value).
		/// </summary>
		public ActionSequence ASProbable
		{
			get
			{
				return Contexts.GetInstance<ActionSequence>(DBContext, m_refASProbable);
			}
			set
			{
				var id =  Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ASProbable, m_refASProbable, id);
				m_refASProbable = id;
			}
		}
		public long ASProbable_RefID
		{
			get
			{
				return m_refASProbable;
			}
			set
			{
				SetChanged(MemberSchema.ASProbable, m_refASProbable, value);
				m_refASProbable = value;
			}
		}
		/// <summary>
		/// Same ID-backed pattern as ASProbable; each read looks the classifier up again through
		/// Contexts.
		/// </summary>
		public EPAiClassifier Classifier
		{
			get
			{
				return Contexts.GetInstance<EPAiClassifier>(DBContext, m_refClassifier);
			}
			set
			{
				var id =  Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Classifier, m_refClassifier, id);
				m_refClassifier = id;
			}
		}
		public long Classifier_RefID
		{
			get
			{
				return m_refClassifier;
			}
			set
			{
				SetChanged(MemberSchema.Classifier, m_refClassifier, value);
				m_refClassifier = value;
			}
		}
		public EPAiGuardrail Guardrail
		{
			get
			{
				return Contexts.GetInstance<EPAiGuardrail>(DBContext, m_refGuardrail);
			}
			set
			{
				var id =  Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Guardrail, m_refGuardrail, id);
				m_refGuardrail = id;
			}
		}
		public long Guardrail_RefID
		{
			get
			{
				return m_refGuardrail;
			}
			set
			{
				SetChanged(MemberSchema.Guardrail, m_refGuardrail, value);
				m_refGuardrail = value;
			}
		}
		public NamedPrompt UsedPrompt
		{
			get
			{
				return Contexts.GetInstance<NamedPrompt>(DBContext, m_refUsedPrompt);
			}
			set
			{
				var id =  Contexts.GetObjectID(value);
				SetChanged(MemberSchema.UsedPrompt, m_refUsedPrompt, id);
				m_refUsedPrompt = id;
			}
		}
		public long UsedPrompt_RefID
		{
			get
			{
				return m_refUsedPrompt;
			}
			set
			{
				SetChanged(MemberSchema.UsedPrompt, m_refUsedPrompt, value);
				m_refUsedPrompt = value;
			}
		}
		/// <summary>
		/// All fields are zeroed first and Method is then set to 1, so a new job starts with Method
		/// 1 and no references.
		/// </summary>
		public JobDlpAi()
		{
			m_lngConfidence = 0;
			m_enuMethod = 0;
			m_lngProbable = 0;
			m_refASProbable = 0;
			m_refClassifier = 0;
			m_refGuardrail = 0;
			m_refUsedPrompt = 0;
			m_enuMethod = 1;
		}
		/// <summary>
		/// Copies the three scalar settings, Method included; the four reference IDs are not
		/// assigned here and keep their default of 0.
		/// </summary>
		public JobDlpAi(JobDlpAi other): base(other)
		{
			m_lngConfidence = other.m_lngConfidence;
			m_enuMethod = other.m_enuMethod;
			m_lngProbable = other.m_lngProbable;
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
		/// Returns the static schema as it stands, without running InitSchema.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}
		/// <summary>
		/// Hides the base Clone to return JobDlpAi; the cast holds because CloneRFL always builds
		/// one through the copy constructor.
		/// </summary>
		public new JobDlpAi Clone()
		{
			return (JobDlpAi)CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new JobDlpAi(this);
		}
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create, so the framework can build instances from the
		/// schema.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new JobDlpAi();
		}

	} // END class ?JobDlpAi
} // END namespace TC
