/*
 * Holds a condition with three settings, a name, an operator and a value, on top of ConditionBase.
 * InitSchema builds a static schema on first use, and on a full initialization links it to
 * ConditionBase's schema and registers one element per setting in MemberSchema. Each property
 * setter reports the old and new value to SetChanged with the matching element before storing the
 * value. Copies go through CloneRFL and the copy constructor.
 */
namespace TC
{
	using MelvoRa.Gemini;

	using MelvoRa.Cymerel;

	public class CndADField : ConditionBase
	{
		/// <summary>
		/// These elements stay null until InitSchema has run with ignoreInitialization false, so a
		/// property set before that hands SetChanged a null element.
		/// </summary>
		public class MemberSchema : ConditionBase.MemberSchema
		{
			public static SellenorRFLSchemaElement Name { get; internal set; } = null;
			public static SellenorRFLSchemaElement Operator { get; internal set; } = null;
			public static SellenorRFLSchemaElement Value { get; internal set; } = null;
		}



		#region Member variables

#pragma warning disable 0414		// Disable compiler warning
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrName = "";
#pragma warning restore 0414		// Re-enable compiler warning

#pragma warning disable 0414		// Disable compiler warning
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuOperator = 0L;
#pragma warning restore 0414		// Re-enable compiler warning

#pragma warning disable 0414		// Disable compiler warning
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrValue = "";
#pragma warning restore 0414		// Re-enable compiler warning

		#endregion

		private static SellenorRFLSchema _schema = null;
		/// <summary>
		/// With ignoreInitialization true only the bare schema object is created, and the Complete
		/// flag stops the elements from being registered a second time on later calls.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "coadf", "CndADField", "urn:schemas:group-ag:content-classes:cndadfield", "CndADField", typeof(CndADField).Namespace);

			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				// Asking for the parent schema with false completes ConditionBase's schema first.
				_schema.Parent = ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "coadf";

				MemberSchema.Name = _schema.AddSchemaElement(typeof(string), "Name");
				MemberSchema.Operator = _schema.AddSchemaElement(typeof(long), "Operator");
				// Tags the operator element with COND_CONTENTOP as its enum type name, while the
				// field itself stays a plain long.
				MemberSchema.Operator.Tags["gemini::enumtypename"] = "COND_CONTENTOP";
				MemberSchema.Value = _schema.AddSchemaElement(typeof(string), "Value");

				_schema.Complete = true;
			}
		}

		public string Name
		{
			get { return m_wstrName; }
			set
			{
				// The old value is read before the field is overwritten; swapping the two lines
				// would report the new value as both old and new.
				SetChanged(MemberSchema.Name, m_wstrName, value);
				m_wstrName = value;
			}
		}

		public long Operator
		{
			get { return m_enuOperator; }
			set
			{
				SetChanged(MemberSchema.Operator, m_enuOperator, value);
				m_enuOperator = value;
			}
		}

		public string Value
		{
			get { return m_wstrValue; }
			set
			{
				SetChanged(MemberSchema.Value, m_wstrValue, value);
				m_wstrValue = value;
			}
		}

		public CndADField()
			:base()
		{
			// From schema defaults
			m_wstrName = "";
			m_enuOperator = 0L;
			m_wstrValue = "";

			// Replaces the zero just set from the schema defaults, so a new instance starts with
			// Operator equal to 1.
			m_enuOperator = 1L;
		}

		public CndADField(CndADField other)
			:base(other)
		{
			this.m_wstrName = other.m_wstrName;
			this.m_enuOperator = other.m_enuOperator;
			this.m_wstrValue = other.m_wstrValue;
		}

		public new static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		/// <summary>
		/// Hides the base Clone and casts the result of CloneRFL, which is always a CndADField
		/// because CloneRFL calls this class's copy constructor.
		/// </summary>
		public new CndADField Clone()
		{
			return (CndADField) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new CndADField(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new CndADField();
		}
	}
}
