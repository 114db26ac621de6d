/*
 * Wraps m_enuSeePersonal in the SeePersonal property, passing the schema element, old value and
 * new value to SetChanged before storing.
 */
using MelvoRa.Gemini;
namespace ObjAccess
{
    public partial class Perm_Dlp
    {
        public long SeePersonal
        {
            get
            {
                return m_enuSeePersonal;
            }
            set
            {
                this.SetChanged(MemberSchema.SeePersonal, m_enuSeePersonal, value);
                m_enuSeePersonal = value;
            }
        }
    }
}
