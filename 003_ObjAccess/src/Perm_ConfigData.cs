/*
 * Publishes m_enuDeploy as the Deploy property, reporting each assignment to SetChanged with the
 * old value before the field changes.
 */
using MelvoRa.Gemini;
namespace ObjAccess
{
    public partial class Perm_ConfigData
    {
        public long Deploy
        {
            get
            {
                return m_enuDeploy;
            }
            set
            {
                this.SetChanged(MemberSchema.Deploy, m_enuDeploy, value);
                m_enuDeploy = value;
            }
        }
    }
}
