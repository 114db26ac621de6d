/*
 * Wraps the LDIF configuration so the local machine login can reach the same directory when it
 * looks up users.
 */
using System.Diagnostics;

namespace MelvoRa.Quamevik.Directory.Machine
{
    using LDIF = MelvoRa.Msx.Directory.LDIF;

    [DebuggerDisplay("Machine Config")]
    class Configuration
    {
        public Configuration(LDIF.Configuration searchCfg)
        {
            SearchConfig = searchCfg;
        }
        public LDIF.Configuration SearchConfig { get; private set; }
    }
}
