namespace TC {
	using System.Diagnostics;
	using MelvoRa.Gemini;

	/// <summary>
	/// found in namespace: TC
	/// </summary>
	public class JobSpfValidate: JobBase {

//
// reflection information
//
		/// <summary>Nested class defining the members and attributes of this class.</summary>
		public new class MemberSchema: JobBase.MemberSchema {
			public static SellenorRFLSchemaElement AdditionalReceivedHeader { get; internal set; }
			public static SellenorRFLSchemaElement AlternativeDns { get; internal set; }
			public static SellenorRFLSchemaElement DebugSpfRecord { get; internal set; }
			public static SellenorRFLSchemaElement DnsMaxRequests { get; internal set; }
			public static SellenorRFLSchemaElement SpfRequestDepth { get; internal set; }
			public static SellenorRFLSchemaElement Validation { get; internal set; }
		}

		private static SellenorRFLSchema _schema;

		/// <summary>Initializes the class after successors' classes have been fully initialized. Called once only.</summary>
		/// <param name="ignoreInitialization">Prevents a second call from updating the schema.</param>
		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				// As with JobSpam, the schema is created on first use regardless of the flag, and
				// the key "jospfv" is repeated as the classkey tag.
				_schema = SellenorRFLSchema.Create(CreateRFL, "jospfv", "JobSpfValidate", "urn:schemas:group-ag:content-classes:jobspfvalidate", "JobSpfValidate", typeof(JobSpfValidate).Namespace);
			}
			// Members are built once, on the first call without ignoreInitialization. After
			// Complete is set, further calls change nothing.
			if (!ignoreInitialization && (!_schema.Complete)) {
				// initialize this class' schema
				_schema.Parent = JobBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "jospfv";
				
				// build member schema
				MemberSchema.AdditionalReceivedHeader = _schema.AddSchemaElement(typeof(string), "AdditionalReceivedHeader", 0);
				MemberSchema.AlternativeDns = _schema.AddSchemaElement(typeof(string), "AlternativeDns", 0);
				MemberSchema.DebugSpfRecord = _schema.AddSchemaElement(typeof(string), "DebugSpfRecord", 0);
				MemberSchema.DnsMaxRequests = _schema.AddSchemaElement(typeof(long), "DnsMaxRequests", 0);
				MemberSchema.SpfRequestDepth = _schema.AddSchemaElement(typeof(long), "SpfRequestDepth", 0);
				// Validation is stored as a plain long. The enum type name tag lets the framework
				// map it to SpfVerification, so the property itself accepts any long.
				MemberSchema.Validation = _schema.AddSchemaElement(typeof(long), "Validation", 0);
				MemberSchema.Validation.Tags["gemini::enumtypename"] = "SpfVerification";

				// finalize this class' schema
				_schema.Complete = true;
			}
		}

//
// object attributes
//
		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrAdditionalReceivedHeader;

		/// <summary>Getter and setter methods.</summary>
		public string AdditionalReceivedHeader {
			get { return m_wstrAdditionalReceivedHeader; }
			// Change tracking gets the previous value before the assignment, so the old and new
			// strings are both recorded.
			set { SetChanged(MemberSchema.AdditionalReceivedHeader, m_wstrAdditionalReceivedHeader, value); m_wstrAdditionalReceivedHeader = value; }
		}


		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrAlternativeDns;

		/// <summary>Getter and setter methods.</summary>
		public string AlternativeDns {
			get { return m_wstrAlternativeDns; }
			set { SetChanged(MemberSchema.AlternativeDns, m_wstrAlternativeDns, value); m_wstrAlternativeDns = value; }
		}


		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDebugSpfRecord;

		/// <summary>Getter and setter methods.</summary>
		public string DebugSpfRecord {
			get { return m_wstrDebugSpfRecord; }
			set { SetChanged(MemberSchema.DebugSpfRecord, m_wstrDebugSpfRecord, value); m_wstrDebugSpfRecord = value; }
		}


		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngDnsMaxRequests;

		/// <summary>Getter and setter methods.</summary>
		public long DnsMaxRequests {
			get { return m_lngDnsMaxRequests; }
			set { SetChanged(MemberSchema.DnsMaxRequests, m_lngDnsMaxRequests, value); m_lngDnsMaxRequests = value; }
		}


		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngSpfRequestDepth;

		/// <summary>Getter and setter methods.</summary>
		public long SpfRequestDepth {
			get { return m_lngSpfRequestDepth; }
			set { SetChanged(MemberSchema.SpfRequestDepth, m_lngSpfRequestDepth, value); m_lngSpfRequestDepth = value; }
		}


		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuValidation;

		/// <summary>Getter and setter methods.</summary>
		public long Validation {
			get { return m_enuValidation; }
			set { SetChanged(MemberSchema.Validation, m_enuValidation, value); m_enuValidation = value; }
		}


		public JobSpfValidate(): base() {
			// The strings start as empty, not null, so a new job never exposes null for these
			// three settings until a caller assigns null.
			m_wstrAdditionalReceivedHeader = "";
			m_wstrAlternativeDns = "";
			m_wstrDebugSpfRecord = "";
			// Request limit, depth and validation mode all default to 0.
			m_lngDnsMaxRequests = 0;
			m_lngSpfRequestDepth = 0;
			m_enuValidation = 0;
		}
		/// <summary>Initializes a new instance of the JobSpfValidate class with this instance.</summary>
		public JobSpfValidate(JobSpfValidate other): base(other) {
			// Strings are immutable, so sharing the references gives the clone independent values.
			m_wstrAdditionalReceivedHeader = other.m_wstrAdditionalReceivedHeader;
			m_wstrAlternativeDns = other.m_wstrAlternativeDns;
			m_wstrDebugSpfRecord = other.m_wstrDebugSpfRecord;
			m_lngDnsMaxRequests = other.m_lngDnsMaxRequests;
			m_lngSpfRequestDepth = other.m_lngSpfRequestDepth;
			m_enuValidation = other.m_enuValidation;
		}

		/// <summary>Returns this class' reflection information.</summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		/// <summary>
		/// A true argument skips member setup and may return an incomplete schema. ClassSchema
		/// always passes false.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
		/// <summary>Returns this instance's reflection information.</summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }

		/// <summary>Generic type safe clone method.</summary>
		public new JobSpfValidate Clone() { return (JobSpfValidate)CloneRFL(); }
		/// <summary>Returns a clone of this instance.</summary>
		public override SellenorReflection CloneRFL() { return new JobSpfValidate(this); }

		/// <summary>Creates an empty instance of this class.</summary>
		private static SellenorReflection CreateRFL() { return new JobSpfValidate(); }
	}
}
