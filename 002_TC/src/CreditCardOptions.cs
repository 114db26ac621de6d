/*
 * Stores the settings of a credit card check as a database entity: ten value members (counts,
 * flags, two string arrays and three enum-like longs) and a single relation to a JobCWCreditCard.
 * A lazily built static schema describes each member, and its elements, published through
 * MemberSchema, are what every setter hands to SetChanged. The job link is not a field; it is
 * found through DBContext and ObjectID and written on the job's side. New instances start at
 * zeros, false and empty arrays, and Clone copies the value fields through the copy constructor.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;

namespace TC
{
	public class CreditCardOptions :	SellenorDBEntityTC
	{
		#region Data represented by this entity

		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngDigitsToReveal;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuMatchType;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngMaximumKBytes;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuMissingIdealSeparatorPenalty;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private SellenorWStringArray m_warrProximityPhrases;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngProximitySize;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnReportUnknown;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnReportWellKnown;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuUnknownIssuerPenalty;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private SellenorWStringArray m_warrWhiteList;

		#endregion

		#region Metadata & Schema

		#region Class Schema

		/// <summary>
		/// Shared by every instance; null until the first InitSchema call creates it.
		/// </summary>
		private static SellenorRFLSchema _schema = null;

		#endregion

		/// <summary>
		/// Always creates the schema object when it is missing, with CreateRFL as the factory for
		/// blank instances; member elements are added only on a call with ignoreInitialization
		/// false.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(
					new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"ccopt",
					"CreditCardOptions",
					"urn:schemas:group-ag:content-classes:creditcardoptions",
					"CreditCardOptions",
					typeof(CreditCardOptions).Namespace);


			// Complete is set only after the last member element, including the Job relation, has
			// been added; a call that finds it true skips the whole block, and a call with true
			// never enters it.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Building the parent schema with false runs its full setup before this class's
				// members are added.
				_schema.Parent = TC.SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "ccopt";

				#region Schema für Member

				// Each call registers one member by type and name and stores the element in
				// MemberSchema; the setter of that member later passes the element to SetChanged.
				MemberSchema.DigitsToReveal = _schema.AddSchemaElement(typeof(long),
				                                                       "DigitsToReveal",
				                                                       0x0L);

				MemberSchema.MatchType = _schema.AddSchemaElement(typeof(long),
				                                                  "MatchType",
				                                                  0x0L);
				// The enum type name exists only as a tag; the field and property stay plain long
				// and accept any value.
				MemberSchema.MatchType.Tags["gemini::enumtypename"] = "CreditCardMatchType";

				MemberSchema.MaximumKBytes = _schema.AddSchemaElement(typeof(long),
				                                                      "MaximumKBytes",
				                                                      0x0L);

				MemberSchema.MissingIdealSeparatorPenalty = _schema.AddSchemaElement(typeof(long),
				                                                                     "MissingIdealSeparatorPenalty",
				                                                                     0x0L);
				MemberSchema.MissingIdealSeparatorPenalty.Tags["gemini::enumtypename"] = "CreditCardPenalty";

				// Both string array members carry the same MULTILINE EditHint tag, set right after
				// each is registered.
				MemberSchema.ProximityPhrases = _schema.AddSchemaElement(typeof(SellenorWStringArray),
				                                                         "ProximityPhrases",
				                                                         0x0L);
				MemberSchema.ProximityPhrases.Tags["EditHint"] = "MULTILINE";

				MemberSchema.ProximitySize = _schema.AddSchemaElement(typeof(long),
				                                                      "ProximitySize",
				                                                      0x0L);

				MemberSchema.ReportUnknown = _schema.AddSchemaElement(typeof(bool),
				                                                      "ReportUnknown",
				                                                      0x0L);

				MemberSchema.ReportWellKnown = _schema.AddSchemaElement(typeof(bool),
				                                                        "ReportWellKnown",
				                                                        0x0L);

				MemberSchema.UnknownIssuerPenalty = _schema.AddSchemaElement(typeof(long),
				                                                             "UnknownIssuerPenalty",
				                                                             0x0L);
				MemberSchema.UnknownIssuerPenalty.Tags["gemini::enumtypename"] = "CreditCardPenalty";

				MemberSchema.WhiteList = _schema.AddSchemaElement(typeof(SellenorWStringArray),
				                                                  "WhiteList",
				                                                  0x0L);
				MemberSchema.WhiteList.Tags["EditHint"] = "MULTILINE";

				// The relation is described from the job side: the job schema, fetched with true
				// so its member setup is not run, and its Options member.
				MemberSchema.Job = _schema.AddPureRelationElement(
					"Job", JobCWCreditCard.GetRFLClassSchema(true),
					"Options",
					String.Empty
					);
				// The tags mark the link as single in both directions, so at most one job refers
				// to one options object.
				MemberSchema.Job.Tags["gemini::generated"] = "true";
				MemberSchema.Job.Tags["gemini::reftype"] = "single";
				MemberSchema.Job.Tags["gemini::reversereftype"] = "single";

				#endregion Schema für Member

				// Set Complete = true als letztes:
				_schema.Complete = true;

			} // if
		}

		/// <summary>
		/// Hides the base MemberSchema so these names resolve to this class's elements; each stays
		/// null until InitSchema has completed with false.
		/// </summary>
		public new class MemberSchema : TC.SellenorDBEntityTC.MemberSchema
		{
			public new static SellenorRFLSchemaElement DigitsToReveal { get; internal set; } = null;
			public new static SellenorRFLSchemaElement MatchType { get; internal set; } = null;
			public new static SellenorRFLSchemaElement MaximumKBytes { get; internal set; } = null;
			public new static SellenorRFLSchemaElement MissingIdealSeparatorPenalty { get; internal set; } = null;
			public new static SellenorRFLSchemaElement ProximityPhrases { get; internal set; } = null;
			public new static SellenorRFLSchemaElement ProximitySize { get; internal set; } = null;
			public new static SellenorRFLSchemaElement ReportUnknown { get; internal set; } = null;
			public new static SellenorRFLSchemaElement ReportWellKnown { get; internal set; } = null;
			public new static SellenorRFLSchemaElement UnknownIssuerPenalty { get; internal set; } = null;
			public new static SellenorRFLSchemaElement WhiteList { get; internal set; } = null;
			public new static SellenorRFLSchemaElement Job { get; internal set; } = null;
		}
		
		#endregion

		#region Property based getters and setters

		public long DigitsToReveal
		{
			set
			{
				// SetChanged is called before the field is written, so it receives the old and the
				// new value; reversing the two lines would pass the new value twice.
				SetChanged(MemberSchema.DigitsToReveal, m_lngDigitsToReveal, value);
				m_lngDigitsToReveal = value;
			}
			get
			{
				return m_lngDigitsToReveal;
			}
		}

		/// <summary>
		/// Any long is accepted; nothing limits the value to the members of CreditCardMatchType.
		/// </summary>
		public long MatchType
		{
			set
			{
				SetChanged(MemberSchema.MatchType, m_enuMatchType, value);
				m_enuMatchType = value;
			}
			get
			{
				return m_enuMatchType;
			}
		}

		public long MaximumKBytes
		{
			set
			{
				SetChanged(MemberSchema.MaximumKBytes, m_lngMaximumKBytes, value);
				m_lngMaximumKBytes = value;
			}
			get
			{
				return m_lngMaximumKBytes;
			}
		}

		public long MissingIdealSeparatorPenalty
		{
			set
			{
				SetChanged(MemberSchema.MissingIdealSeparatorPenalty, m_enuMissingIdealSeparatorPenalty, value);
				m_enuMissingIdealSeparatorPenalty = value;
			}
			get
			{
				return m_enuMissingIdealSeparatorPenalty;
			}
		}

		public SellenorWStringArray ProximityPhrases
		{
			set
			{
				// The array reference itself is stored, so a caller holding the same array still
				// shares it with this object.
				SetChanged(MemberSchema.ProximityPhrases, m_warrProximityPhrases, value);
				m_warrProximityPhrases = value;
			}
			get
			{
				return m_warrProximityPhrases;
			}
		}

		public long ProximitySize
		{
			set
			{
				SetChanged(MemberSchema.ProximitySize, m_lngProximitySize, value);
				m_lngProximitySize = value;
			}
			get
			{
				return m_lngProximitySize;
			}
		}

		public bool ReportUnknown
		{
			set
			{
				SetChanged(MemberSchema.ReportUnknown, m_blnReportUnknown, value);
				m_blnReportUnknown = value;
			}
			get
			{
				return m_blnReportUnknown;
			}
		}

		public bool ReportWellKnown
		{
			set
			{
				SetChanged(MemberSchema.ReportWellKnown, m_blnReportWellKnown, value);
				m_blnReportWellKnown = value;
			}
			get
			{
				return m_blnReportWellKnown;
			}
		}

		public long UnknownIssuerPenalty
		{
			set
			{
				SetChanged(MemberSchema.UnknownIssuerPenalty, m_enuUnknownIssuerPenalty, value);
				m_enuUnknownIssuerPenalty = value;
			}
			get
			{
				return m_enuUnknownIssuerPenalty;
			}
		}

		public SellenorWStringArray WhiteList
		{
			set
			{
				SetChanged(MemberSchema.WhiteList, m_warrWhiteList, value);
				m_warrWhiteList = value;
			}
			get
			{
				return m_warrWhiteList;
			}
		}

		#endregion Property based getters and setters

		#region Navigation memeber support

		/// <summary>
		/// The getter finds the JobCWCreditCard whose Options member holds this ObjectID, so no
		/// field here holds the link.
		/// </summary>
		public JobCWCreditCard Job
		{
			get
			{
				return Contexts.GetInstanceFrom<JobCWCreditCard>(DBContext, JobCWCreditCard.MemberSchema.Options, ObjectID);
			}
			set
			{
				// Reads the current job first: if it differs from the new value its Options is
				// cleared, then the new job's Options is pointed here. Assigning null only
				// detaches the current job; assigning the same job sets Options again.
				JobCWCreditCard instance = Job;
				if (instance != value)
				{
					if (instance != null)
						instance.Options = null;
				}
				if (value != null)
					value.Options = this;
			}
		}
		
		#endregion Navigation memeber support

		#region Construction & Initialization
		
		public CreditCardOptions()
		{
			this.m_lngDigitsToReveal = 0;
			this.m_enuMatchType = 0;
			this.m_lngMaximumKBytes = 0;
			this.m_enuMissingIdealSeparatorPenalty = 0;
			// The arrays start as SellenorWStringArray.Empty rather than null, so a fresh instance
			// never holds a null list.
			this.m_warrProximityPhrases = SellenorWStringArray.Empty;
			this.m_lngProximitySize = 0;
			this.m_blnReportUnknown = false;
			this.m_blnReportWellKnown = false;
			this.m_enuUnknownIssuerPenalty = 0;
			this.m_warrWhiteList = SellenorWStringArray.Empty;
		}

		/// <summary>
		/// Value fields are assigned directly, so the two arrays are shared with the source rather
		/// than copied element by element; the job link is not copied here.
		/// </summary>
		public CreditCardOptions(CreditCardOptions other)
			: base(other)
		{
			this.m_lngDigitsToReveal = other.m_lngDigitsToReveal;
			this.m_enuMatchType = other.m_enuMatchType;
			this.m_lngMaximumKBytes = other.m_lngMaximumKBytes;
			this.m_enuMissingIdealSeparatorPenalty = other.m_enuMissingIdealSeparatorPenalty;
			this.m_warrProximityPhrases = other.m_warrProximityPhrases;
			this.m_lngProximitySize = other.m_lngProximitySize;
			this.m_blnReportUnknown = other.m_blnReportUnknown;
			this.m_blnReportWellKnown = other.m_blnReportWellKnown;
			this.m_enuUnknownIssuerPenalty = other.m_enuUnknownIssuerPenalty;
			this.m_warrWhiteList = other.m_warrWhiteList;
		}
		
		#endregion Construction & Initialization

		#region Overrides/implementations of the base class

		/// <summary>
		/// Returns the top level schema of this type. For detailed information consult
		/// the documentation of SellenorReflection.
		/// </summary>
		/// <see cref="SellenorReflection"/>
		public new static SellenorRFLSchema ClassSchema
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
		/// Returns the static field without calling InitSchema, unlike ClassSchema and
		/// GetRFLClassSchema.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}

		/// <summary>
		/// The as cast returns null only if CloneRFL is overridden to return another type.
		/// </summary>
		public new CreditCardOptions Clone()
		{
			return this.CloneRFL() as CreditCardOptions;
		}

		public override SellenorReflection CloneRFL()
		{
			return new CreditCardOptions(this);
		}


		/// <summary>
		/// Passed to the schema as its factory, so instances it creates start with the constructor
		/// defaults.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new CreditCardOptions();
		}
		#endregion Overrides/implementations of the base class

	} // class CreditCardOptions
} // namespace TC
