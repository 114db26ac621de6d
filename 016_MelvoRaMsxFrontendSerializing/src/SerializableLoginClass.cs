/*
 * Data contract parameters for login and logout. Username, Password and AuthorizationKey have no
 * public setters and the constructors set them to null, so their values come from deserialization.
 * DebuggerBrowsable hides the raw members in the debugger, while DebuggerDisplay shows the type
 * name and, for UsernameParam and Login, the username.
 */
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MelvoRa.Msx.Frontend.Serializing
{
    [DataContract]
    [DebuggerDisplay("{GetType().Name,nq} parameter for {Username,nq}")]
    public class UsernameParam
    {
        public UsernameParam()
        {
            Username = null;
        }

        /// <summary>
        /// Read from the lowercase JSON name username. Login inherits this member.
        /// </summary>
        [DataMember(Name = "username")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string? Username { get; private set; }
    }

    [DataContract]
    [DebuggerDisplay("{GetType().Name,nq} parameter for {Username,nq}")]
    public class Login : UsernameParam
    {
        public Login()
        {
            Password_ = null;
        }

        /// <summary>
        /// Stored in a private readonly field read from the name password; the Password property
        /// only returns it.
        /// </summary>
        [DataMember(Name = "password")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string? Password_;
        public string? Password { get { return Password_; } }
    }

    [DataContract]
    [DebuggerDisplay("{GetType().Name,nq} parameter")]
    public class Logout
    {
        public Logout()
        {
            AuthorizationKey_ = null;
        }

        /// <summary>
        /// Read from the name AuthKey. The constructor's null stays unless deserialization writes
        /// the field.
        /// </summary>
        [DataMember(Name="AuthKey")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string? AuthorizationKey_;
        public string? AuthorizationKey { get { return AuthorizationKey_; } }
    }
}
