/*
 * Exposes EditOthers and ViewOthers as public properties over their backing fields; each setter
 * reports its own schema element with the old and new value to SetChanged before the field is
 * assigned.
 */
using MelvoRa.Gemini;
namespace ObjAccess
{
    public partial class Perm_DelegationUser
    {
        public long EditOthers
        {
            get
            {
                return m_enuEditOthers;
            }
            set
            {
                this.SetChanged(MemberSchema.EditOthers, m_enuEditOthers, value);
                m_enuEditOthers = value;
            }
        }
        public long ViewOthers
        {
            get
            {
                return m_enuViewOthers;
            }
            set
            {
                this.SetChanged(MemberSchema.ViewOthers, m_enuViewOthers, value);
                m_enuViewOthers = value;
            }
        }
    }
}
