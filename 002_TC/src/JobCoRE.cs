using System.Diagnostics;

namespace TC
{
	/// <summary>
	/// Content-classification job. It holds a thresholds string, a flag and two links stored as
	/// object IDs: a contained restriction action sequence and a shared classificator.
	/// </summary>
	public class JobCoRE: JobBase
	{
#region Constructor

		public JobCoRE() : base()
		{
			m_blnRunActionAlways = false;
			m_wstrThresholds = "";
			// An ID of 0 means no linked object is set.
			m_refASCoReRestriction = 0;
			m_refClassificator = 0;
		}
#endregion

#region Public properties
		public bool RunActionAlways
		{
			get { return m_blnRunActionAlways; }
			set { SetChanged(JobCoRE.MemberSchema.RunActionAlways, this.m_blnRunActionAlways, value);
				this.m_blnRunActionAlways = value;
			}
		}

		public string Thresholds
		{
			get { return m_wstrThresholds; }
			// Thresholds is stored as an opaque string. Nothing here parses or validates it, so an
			// empty string is accepted.
			set { SetChanged(JobCoRE.MemberSchema.Thresholds, this.m_wstrThresholds, value);
				this.m_wstrThresholds = value;
			}
		}

		public ActionSequence ASCoReRestriction
		{
			// The linked sequence is resolved from DBContext on every read, using the stored ID.
			// Only the ID is kept in this object.
			get
			{
				return MelvoRa.Gemini.Contexts.GetInstance<ActionSequence>(this.DBContext, this.m_refASCoReRestriction);
			}
			set
			{
				// Only the object's ID is stored and tracked. The setter and
				// ASCoReRestriction_RefID change the same field and report under the same schema
				// element, so they are interchangeable.
				long lngValueId = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(JobCoRE.MemberSchema.ASCoReRestriction, this.m_refASCoReRestriction, lngValueId);
				this.m_refASCoReRestriction = lngValueId;
			}
		}

		public long ASCoReRestriction_RefID
		{
			get { return this.m_refASCoReRestriction; }
			// Sets the ID without loading the object. It is not checked against DBContext here.
			set { SetChanged(JobCoRE.MemberSchema.ASCoReRestriction, this.m_refASCoReRestriction, value);
				this.m_refASCoReRestriction = value;
			}
		}

		public ClassificatorBase Classificator
		{
			get
			{
				return MelvoRa.Gemini.Contexts.GetInstance<ClassificatorBase>(this.DBContext, this.m_refClassificator);
			}
			set
			{
				long lngValueId = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(JobCoRE.MemberSchema.Classificator, this.m_refClassificator, lngValueId);
				this.m_refClassificator = lngValueId;
			}
		}

		public long Classificator_RefID
		{
			get { return this.m_refClassificator; }
			set { SetChanged(JobCoRE.MemberSchema.Classificator, this.m_refClassificator, value);
				this.m_refClassificator = value;
			}
		}

#endregion

#region Privates
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnRunActionAlways;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrThresholds;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refASCoReRestriction;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refClassificator;
#endregion

#region RFL
		#region Schema
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(
					new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
					"jocore", "JobCoRE",
					"urn:schemas:group-ag:content-classes:jobcore",
					"JobCoRE",
					typeof(JobCoRE).Namespace
				);
			}

			// The early return is the same two-phase rule as in the other jobs. A partial schema
			// is handed out when initialization is skipped, and the members are added only once.
			if (ignoreInitialization || _schema.Complete)
				return;

			_schema.Parent = JobBase.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "jocore";

			// Create the schema
			MemberSchema.RunActionAlways = _schema.AddSchemaElement(
				typeof(bool), "RunActionAlways", 0	// Atomic member
			);

			MemberSchema.Thresholds = _schema.AddSchemaElement(
				typeof(string), "Thresholds", 0	// Atomic member
			);

			// The related class schema is fetched with true so registering this relation does not
			// trigger that class's full build. This avoids initialization loops between classes
			// that refer to each other. "CoRE" names the reverse reference on ActionSequence and
			// must match the "oppositereferencename" tag below.
			MemberSchema.ASCoReRestriction = _schema.AddRelationSchemaElement(
				typeof(ActionSequence), "ASCoReRestriction_RefID", ActionSequence.GetRFLClassSchema(true), "CoRE"
			);

			// The "containment" and "single"/"single" tags mark the sequence as owned one-to-one
			// by this job. The "XOR" group value is shared with the crypt job's sequence links.
			MemberSchema.ASCoReRestriction.Tags["aggregate"] = "aggregate";
			MemberSchema.ASCoReRestriction.Tags["XOR"] = "ActionSequence_group1";
			MemberSchema.ASCoReRestriction.Tags["oppositereferencename"] = "CoRE";
			MemberSchema.ASCoReRestriction.Tags["poco"] = "custom_impl";
			MemberSchema.ASCoReRestriction.Tags["gemini::containment"] = "true";
			MemberSchema.ASCoReRestriction.Tags["gemini::reftype"] = "single";
			MemberSchema.ASCoReRestriction.Tags["gemini::reversereftype"] = "single";

			// Unlike the restriction, the classificator is not contained, and its reverse side is
			// "multi": many jobs may point to one classificator.
			MemberSchema.Classificator = _schema.AddRelationSchemaElement(
				typeof(ClassificatorBase), "Classificator_RefID", ClassificatorBase.GetRFLClassSchema(true), "CoREJobs"
			);

			MemberSchema.Classificator.Tags["aggregate"] = "aggregate";
			MemberSchema.Classificator.Tags["gemini::reftype"] = "single";
			MemberSchema.Classificator.Tags["gemini::reversereftype"] = "multi";

			_schema.Complete = true;
		}

		/// <summary>Rfl schema information</summary>
		public class MemberSchema: JobBase.MemberSchema
		{
			/// <summary>Reflection information for the member RunActionAlways</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement RunActionAlways { get; internal set; }

			/// <summary>Reflection information for the member Thresholds</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement Thresholds { get; internal set; }

			/// <summary>Reflection information for the member ASCoReRestriction</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement ASCoReRestriction { get; internal set; }

			/// <summary>Reflection information for the member Classificator</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement Classificator { get; internal set; }
		} // MemberSchema

		/// <summary>Reflection information for the class</summary>
		public new static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

		/// <summary>Access to the RFL schema in a special initialization mode</summary>
		/// <param name="ignoreInitialization">if set to <c>true</c> this method does not perform
		/// any schema initialization and returns always a <c>SellenorRFLSchema</c> instance that
		/// must not be modified.</param>
		/// <returns>the schema information for this class</returns>
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			JobCoRE.InitSchema(ignoreInitialization);
			return _schema;
		}
		#endregion

		#region Overrides

		/// <summary>Returns the reflection information for this object</summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		/// <summary>Returns a new cloned instance of this object</summary>
		public new JobCoRE Clone()
		{
			return (JobCoRE) CloneRFL();
		}

		/// <summary>Creates a new copy of this object.</summary>
		/// <returns>a copy of this object. The returned type is a JobCoRE.</returns>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL()
		{
			// Cloning goes through the copy constructor, so what it leaves out is also missing
			// from Clone results.
			return new JobCoRE(this);
		}

		/// <summary>Copy Constructor</summary>
		/// <remarks>Avoids the object information in the database context when copying the object</remarks>
		/// <param name="other">The object to copy</param>
		public JobCoRE(JobCoRE other) : base(other)
		{
				// Only the value fields are copied. The two reference IDs are not assigned and
				// keep the long default of 0, so a copy starts with no restriction sequence and no
				// classificator linked.
				m_blnRunActionAlways = other.m_blnRunActionAlways;
				m_wstrThresholds = other.m_wstrThresholds;
		}
		#endregion

		#region Factory methods

		private static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new JobCoRE();
		}
		#endregion

#endregion
	} // JobCoRE
}
