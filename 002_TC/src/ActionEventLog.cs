/*
 * Exposes the event-log fields as properties; each setter calls SetChanged with the schema element
 * and the old value before the field is overwritten.
 */
namespace TC
{
	public partial class ActionEventLog
	{
		public long EventLevel
		{
			get => m_enuEventLevel;
			set
			{
				SetChanged(MemberSchema.EventLevel, m_enuEventLevel, value);
				m_enuEventLevel = value;
			}
		}

		public long EventNumber
		{
			get => m_lngEventNumber;
			set
			{
				SetChanged(MemberSchema.EventNumber, m_lngEventNumber, value);
				m_lngEventNumber = value;
			}
		}

		public string EventText
		{
			get => m_wstrEventText;
			set
			{
				SetChanged(MemberSchema.EventText, m_wstrEventText, value);
				m_wstrEventText = value;
			}
		}
	}
}
