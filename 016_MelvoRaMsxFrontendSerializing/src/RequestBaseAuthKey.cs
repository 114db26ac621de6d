/*
 * Empty abstract data contract base. RequestPwdMgmtByFilter, RequestPwdMgmtDelByIds and
 * RequestPwdMgmtSetDomain derive from it; it declares no members.
 */
using System.Runtime.Serialization;

namespace MelvoRa.Msx.Frontend.Serializing
{
    [DataContract]
    public abstract class RequestBaseAuthKey
    {
    }
}
