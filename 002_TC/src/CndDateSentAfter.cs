/*
 * Holds a condition with one date, SentAfter, on top of ConditionBase. The schema is created on
 * first use, linked to ConditionBase's schema and given a single SellenorDateTime element, which
 * the SentAfter setter passes to SetChanged along with the old and new dates. The copy constructor
 * carries the date over, and CloneRFL uses it.
 */
namespace TC
{
	using MelvoRa.Gemini;

	using MelvoRa.Cymerel;

	public class CndDateSentAfter : ConditionBase
	{
		public class MemberSchema : ConditionBase.MemberSchema
		{
			public static SellenorRFLSchemaElement SentAfter { get; internal set; } = null;
		}



		#region Member variables

#pragma warning disable 0414		// Disable compiler warning
		/// <summary>
		/// A new instance starts with SellenorDateTime.InvalidDateTime rather than a real date, so code
		/// reading SentAfter has to allow for the invalid value.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private SellenorDateTime m_datSentAfter = SellenorDateTime.InvalidDateTime;
#pragma warning restore 0414		// Re-enable compiler warning

		#endregion

		private static SellenorRFLSchema _schema = null;
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "coda", "CndDateSentAfter", "urn:schemas:group-ag:content-classes:cnddatesentafter", "CndDateSentAfter", typeof(CndDateSentAfter).Namespace);

			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "coda";

				// The element is typed as SellenorDateTime, so the stored value keeps that type
				// rather than a plain DateTime.
				MemberSchema.SentAfter = _schema.AddSchemaElement(typeof(SellenorDateTime), "SentAfter");

				_schema.Complete = true;
			}
		}

		public SellenorDateTime SentAfter
		{
			get { return m_datSentAfter; }
			set
			{
				// Reports the change before storing it; assigning InvalidDateTime is also reported
				// as an ordinary change.
				SetChanged(MemberSchema.SentAfter, m_datSentAfter, value);
				m_datSentAfter = value;
			}
		}

		public CndDateSentAfter()
			:base()
		{
			// From schema defaults
			m_datSentAfter = SellenorDateTime.InvalidDateTime;
		}

		/// <summary>
		/// Copies the date as well, so a clone of an unset condition still holds InvalidDateTime.
		/// </summary>
		public CndDateSentAfter(CndDateSentAfter other)
			:base(other)
		{
			this.m_datSentAfter = other.m_datSentAfter;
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
		/// The cast holds because CloneRFL here always builds a CndDateSentAfter.
		/// </summary>
		public new CndDateSentAfter Clone()
		{
			return (CndDateSentAfter) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new CndDateSentAfter(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new CndDateSentAfter();
		}
	}
}
