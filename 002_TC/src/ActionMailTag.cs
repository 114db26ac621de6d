/*
 * Exposes TagName and TagValue; each setter reports the old and new value to SetChanged with its
 * schema element before assigning.
 */
namespace TC
{
	public partial class ActionMailTag
	{
		public string TagName
		{
			get => m_wstrTagName;
			set
			{
				SetChanged(MemberSchema.TagName, m_wstrTagName, value);
				m_wstrTagName = value;
			}
		}

		public string TagValue
		{
			get => m_wstrTagValue;
			set
			{
				SetChanged(MemberSchema.TagValue, m_wstrTagValue, value);
				m_wstrTagValue = value;
			}
		}
	}
}
