/*
 * Wraps m_enuSetTemplate in the public SetTemplate property; the setter passes the schema element,
 * old value and new value to SetChanged before storing.
 */
using MelvoRa.Gemini;
namespace ObjAccess
{
    public partial class Perm_Clerk_SenderNotificationTpl
    {
        public long SetTemplate
        {
            get
            {
                return m_enuSetTemplate;
            }
            set
            {
                this.SetChanged(MemberSchema.SetTemplate, m_enuSetTemplate, value);
                m_enuSetTemplate = value;
            }
        }
    }
}
