/*
 * Puts an LDIF directory and the local Windows machine behind one directory export that MEF
 * discovers under the type name "ldif". Startup installs the method-time logger before the base
 * startup runs. Init must then receive LDIF-typed parameters: it builds one LDIF configuration
 * from the file name and assigns search and text resolution to the LDIF directory. Password login
 * and Windows identity validation go to the local machine, and token validation is not offered.
 */
using MelvoRa.Msx.Directory;
using MelvoRa.Quamevik.Directory.Machine;
using System.ComponentModel.Composition;

namespace MelvoRa.Quamevik.Directory.LDIF
{
    using LDIF = MelvoRa.Msx.Directory.LDIF;
    using Configuration = MelvoRa.Msx.Directory.LDIF.Configuration;

    [Export(typeof(IDirectory))]
    public class MefDirectory : DirectoryDelegate
    {
        public override string DirectoryTypeName
        {
            get
            {
                return @"ldif";
            }
        }
        public override string DisplayName
        {
            get
            {
                return "LDIF and local machine";
            }
        }
        public override void Startup(DirectoryStartupParameters p)
        {
            MethodTimeLogger.SetLogger(p.MethodTimeLogger);
            base.Startup(p);
        }
        public override IDirectory Init(IDirectoryInitParameters p)
        {
            // Any other parameter type is logged as fatal and rejected with an exception, so no
            // parent is assigned.
            if (!(p is IDirectoryInitParametersLDIF pTyped))
            {
                var m = @"Given initialization parameter is not of type " + typeof(IDirectoryInitParametersLDIF).FullName;
                Logging.Fatal(DisplayName, m);
                throw new ExceptionInvalid(DisplayName, m + "! Throwing exception.");
            }

            var cfg = new Configuration() { Filename = pTyped.Filename };

            var searchDir = LDIF.Directory.GetInstance(cfg);
            // The machine side keeps the same LDIF configuration so it can look up logged-in
            // accounts in that directory.
            var localMachine = new LocalMachine(new Machine.Configuration(cfg));

            base.SearchParent = searchDir;
            base.LoginParent = localMachine;

            base.TextResolverParent = searchDir;

            base.IdentityValidatorParent = localMachine;

            return this;
        }
        public override Token ValidateToken(string token, out string reason)
        {
            throw new ExceptionInvalid(DisplayName, "Local machine does not supprt token validation! (validate)");
        }
        public override User TryGetUserByToken(string token, out string reason)
        {
            throw new ExceptionInvalid(DisplayName, "Local machine does not supprt token validation! (user)");
        }
    }
}
