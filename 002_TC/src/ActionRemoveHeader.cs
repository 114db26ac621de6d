/*
 * Exposes TagName; the setter reports the old and new values to SetChanged first.
 */
namespace TC
{
	public partial class ActionRemoveHeader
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
	}
}
