/*
 * Holds a condition with one date, SentBefore, on top of ConditionBase, in the same shape as
 * CndDateSentAfter but with its own class key and schema. InitSchema creates the schema once,
 * links it to ConditionBase's schema and registers the SentBefore element, which the setter uses
 * when it calls SetChanged. Copying goes through the copy constructor, which carries the date
 * over.
 */
namespace TC
{
	using MelvoRa.Gemini;

	using MelvoRa.Cymerel;

	public class CndDateSentBefore : ConditionBase
	{
		public class MemberSchema : ConditionBase.MemberSchema
		{
			public static SellenorRFLSchemaElement SentBefore { get; internal set; } = null;
		}



		#region Member variables

#pragma warning disable 0414		// Disable compiler warning
		/// <summary>
		/// Starts as SellenorDateTime.InvalidDateTime, so a new condition holds no real date until one
		/// is assigned.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private SellenorDateTime m_datSentBefore = SellenorDateTime.InvalidDateTime;
#pragma warning restore 0414		// Re-enable compiler warning

		#endregion

		private static SellenorRFLSchema _schema = null;
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "codb", "CndDateSentBefore", "urn:schemas:group-ag:content-classes:cnddatesentbefore", "CndDateSentBefore", typeof(CndDateSentBefore).Namespace);

			// Registration runs only on a call with ignoreInitialization false while Complete is
			// unset, so the element is added exactly once.
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "codb";

				MemberSchema.SentBefore = _schema.AddSchemaElement(typeof(SellenorDateTime), "SentBefore");

				_schema.Complete = true;
			}
		}

		public SellenorDateTime SentBefore
		{
			get { return m_datSentBefore; }
			set
			{
				// The old date is handed to SetChanged before the field is replaced.
				SetChanged(MemberSchema.SentBefore, m_datSentBefore, value);
				m_datSentBefore = value;
			}
		}

		public CndDateSentBefore()
			:base()
		{
			// From schema defaults
			m_datSentBefore = SellenorDateTime.InvalidDateTime;
		}

		public CndDateSentBefore(CndDateSentBefore other)
			:base(other)
		{
			// Carries the date over unchanged, InvalidDateTime included.
			this.m_datSentBefore = other.m_datSentBefore;
		}

		public new static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema
		{
			// Returns the static schema as is, null if the class schema has not been requested
			// yet.
			get { return _schema; }
		}

		public new CndDateSentBefore Clone()
		{
			return (CndDateSentBefore) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new CndDateSentBefore(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new CndDateSentBefore();
		}
	}
}
