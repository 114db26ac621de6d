/*
 * Exposes ApplyPolicy as a public property whose setter reports the old and new value through
 * SetChanged before storing it.
 */
using MelvoRa.Gemini;
namespace ObjAccess
{
    public partial class Perm_Clerk_Policy
    {
        public long ApplyPolicy
        {
            get
            {
                return m_enuApplyPolicy;
            }
            set
            {
                this.SetChanged(MemberSchema.ApplyPolicy, m_enuApplyPolicy, value);
                m_enuApplyPolicy = value;
            }
        }
    }
}
