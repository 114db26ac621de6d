using MelvoRa.Cymerel;
using MelvoRa.Gemini;


namespace TC
{

    /// <summary>
    /// Automatically generated class <see cref="StatusReport"/>.<para/>
    /// </summary>
    public partial class StatusReport : SellenorDBEntityTC 
    {
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrHtmlReport;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnSuccess;


		/// <summary>
		/// One schema is shared by all StatusReport objects, created lazily and filled at most
		/// once.
		/// </summary>
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "statrep", "StatusReport", "urn:schemas:group-ag:content-classes:statusreport", "StatusReport", typeof(StatusReport).Namespace);
			}

			// Elements are added only on a full-initialisation request and only while Complete is
			// still false.
			if ((ignoreInitialization == false) && (_schema.Complete == false))
			{
				// The parent is the fully initialised base schema.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "statrep";

				// The report is kept as a single HTML string, with a separate boolean for the
				// outcome.
				MemberSchema.HtmlReport = _schema.AddSchemaElement(typeof(string), "HtmlReport", 0L);
				MemberSchema.Success = _schema.AddSchemaElement(typeof(bool), "Success", 0L);
				_schema.Complete = true;
			}
		}
		/// <summary>
		/// All schema information about element <see cref="HtmlReport"/>.<para/>
		/// </summary>
        public string HtmlReport
        {
            get
            {
				 return m_wstrHtmlReport;
            }
		
            set
            {
				// SetChanged must run before the assignment so it sees both the old and the new
				// value.
				SetChanged(MemberSchema.HtmlReport, m_wstrHtmlReport, value);
				m_wstrHtmlReport = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="Success"/>.<para/>
		/// </summary>
        public bool Success
        {
            get
            {
				 return m_blnSuccess;
            }
		
            set
            {
				SetChanged(MemberSchema.Success, m_blnSuccess, value);
				m_blnSuccess = value;		  
            }
        }

        /// <summary>
        /// Standard default constructor.
        /// </summary>
        public StatusReport()

        {
			// New reports start with an empty HTML string and Success false, so a report counts as
			// unsuccessful until Success is set.
			m_wstrHtmlReport = "";
			m_blnSuccess = false;
		}
		
        /// <summary>
        /// Standard copy constructor.
        /// </summary>
        public StatusReport(StatusReport other) : base(other)
        {
            // Both values are copied after the base copy constructor has run.
            m_wstrHtmlReport = other.m_wstrHtmlReport;
            m_blnSuccess = other.m_blnSuccess;
        }

        #region Methods

		/// <summary>
		/// Returns the associated SellenorRFLSchema instance.<para/>
		/// </summary>
        public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}

		/// <summary>
		/// Returns the associated SellenorRFLSchema instance.<para/>
		/// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the associated SellenorRFLSchema instance.<para/>
		/// </summary>
        public override SellenorRFLSchema Schema
		{
			get
			{
				// Returns the static field as it is; it is populated only after ClassSchema or
				// GetRFLClassSchema has run.
				return _schema;
			}
		}

		/// <summary>
		/// Clones itself.<para/>
		/// </summary>
        public new StatusReport Clone()
        {
            // The cast holds because CloneRFL always builds a StatusReport.
            return (StatusReport)CloneRFL();
        }

		/// <summary>
		/// Clones itself.<para/>
		/// </summary>
        public override SellenorReflection CloneRFL()
		{
			return new StatusReport(this);
		}

		/// <summary>
		/// Factory method used by the schema to create new instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
            // Factory passed to the schema, so schema-created reports start with the default
            // values.
            return new StatusReport();
		}

		#endregion Methods

	  
		/// <summary>
		/// This class provides access to the RFL schema.<para/>
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			/// <summary>
			/// Automatically generated element <see cref="HtmlReport"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement HtmlReport { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="Success"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement Success { get; internal set; }

        }
	}
}
