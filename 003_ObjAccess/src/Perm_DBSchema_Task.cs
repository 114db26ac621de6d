/*
 * Exposes m_enuPurge as the Purge property; the setter hands the old and new value to SetChanged
 * before storing.
 */
using MelvoRa.Gemini;
namespace ObjAccess
{
    public partial class Perm_DBSchema_Task
    {
        public long Purge
        {
            get
            {
                return m_enuPurge;
            }
            set
            {
                this.SetChanged(MemberSchema.Purge, m_enuPurge, value);
                m_enuPurge = value;
            }
        }
    }
}
