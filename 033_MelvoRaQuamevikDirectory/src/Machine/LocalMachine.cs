/*
 * Validates users against the local Windows machine account store and maps each success to a user
 * record in the LDIF directory. Both entry points open a fresh machine principal context and find
 * the account's principal. They turn its name and the machine name into a DN-based identifier and
 * look that identifier up in the directory built from the stored configuration. A failed step
 * returns null with a reason, and success returns the user with a null reason.
 */
using System;
using System.Diagnostics;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;

namespace MelvoRa.Quamevik.Directory.Machine
{
    using MelvoRa.Msx.Directory;
    using LDIF = MelvoRa.Msx.Directory.LDIF;

    class LocalMachine : ILoginDirectory, IIdentityValidator
    {
        private Configuration Config_;

        private const string StatusDomain = @"Local machine auth";

        internal LocalMachine(Configuration cfg)
        {
            Config_ = cfg;
        }

        public void TestConnection()
        {

        }

        public User ValidateUser(string username, string password, out string reason)
        {
            // MachineContext builds a new context on every read, so this block disposes it once
            // the lookup ends.
            using (var machineContext = MachineContext)
            {
                var v = machineContext.ValidateCredentials(username, password);
                if (!v)
                {
                    reason = "Could not validate credentials.";
                    return null;
                }

                // The credentials have already passed, but the principal is still fetched because
                // its Name, not the typed username, feeds the identifier.
                using (var userPrincipal = UserPrincipal.FindByIdentity(machineContext, username))
                {
                    if (userPrincipal == null)
                    {
                        reason = "Could not retrieve SAM user principal for " + username + "!";
                        Logging.Error(StatusDomain, reason);
                        return null;
                    }
                    reason = null;
                    var dn = CreateIdentifier(userPrincipal, out string dnn);
                    var user = LDIF.Directory.GetInstance(Config_.SearchConfig).GetInternalUserByIdentifier(dn, null);
                    if (user == null)
                    {
                        reason = "User '" + userPrincipal.Name + "' was not found in directory using DN '" + dnn + "'.";
                        Logging.Error(StatusDomain, reason);
                        return null;
                    }
                    return user;
                }
            }
        }

        public User ValidateIdentity(WindowsIdentity identity, bool useUpnAsUsername, out string reason)
        {
            using (var machineContext = MachineContext)
            {
                // The account is matched by its SID rather than by name.
                string sid = identity.User.Value;
                using (var userPrincipal = UserPrincipal.FindByIdentity(machineContext, IdentityType.Sid, sid))
                {
                    if (userPrincipal == null)
                    {
                        reason = "Could not retrieve SAM user principal for " + sid + "!";
                        Logging.Error(StatusDomain, reason);
                        return null;
                    }
                    reason = null;
                    var dn = CreateIdentifier(userPrincipal, out string dnn);
                    var user = LDIF.Directory.GetInstance(Config_.SearchConfig).GetInternalUserByIdentifier(dn, null);
                    if (user == null)
                    {
                        reason = "User '" + userPrincipal.Name + "' was not found in directory using DN '" + dnn + "'.";
                        Logging.Error(StatusDomain, reason);
                        return null;
                    }
                    return user;
                }
            }
        }

        /// <summary>
        /// For principal Name "Operator" on machine "WS01" the DN is "CN=Operator,CN=WS01". It is
        /// returned through dn for error messages, while the converted identifier is used for the
        /// lookup.
        /// </summary>
        private string CreateIdentifier(UserPrincipal p, out string dn)
        {
            dn = @"CN=" + p.Name + @",CN=" + Environment.MachineName;
            return DirectoryServices.CreateIdentifierFromDN(dn);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static PrincipalContext MachineContext
        {
            get
            {
                // The caller owns the returned context and must dispose it.
                return new PrincipalContext(ContextType.Machine, Environment.MachineName);
            }
        }
    }
}
