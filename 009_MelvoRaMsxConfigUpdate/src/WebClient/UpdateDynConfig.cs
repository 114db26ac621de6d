using MelvoRa.Cymerel.Logging;
using MelvoRa.Msx.ConfigData.Webclient.DynamicConfigurations;
using System;
using System.Linq;

namespace MelvoRa.Msx.ConfigUpdate.WebClient
{
    /// <summary>
    /// Performs updates on the dynamic webclient configuration 
    /// </summary>
    public class UpdateDynConfig
    {
        private readonly IDynConfigInternal _cfg;
        private readonly string[] _deprecatedProviders = new string[] { "SQLNCLI", "SQLNCLI11" };

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateDynConfig"/> class.
        /// </summary>
        /// <param name="cfg">The dynamic configuration.</param>
        /// <exception cref="ArgumentNullException">cfg is <c>null</c></exception>
        public UpdateDynConfig(IDynConfigInternal cfg)
        {
            _cfg = cfg ?? throw new ArgumentNullException(nameof(cfg));
        }

        /// <summary>
        /// Runs the updates for the dynamic webclient configuration
        /// </summary>
        /// <returns><c>true</c> when any update function has changed the configuration, <c>false</c> otherwise.</returns>
        public bool RunUpdates()
        {
            var changed = false;
            // The non-short-circuit | operator makes every update method run even after an earlier
            // one reports a change. Using || would skip the later ones.
            return changed
                | Update_23_2_0()
                | Update_24_0_0()
            ;
        }

        // SQLNCLI is no longer supported, replace with MSOLEDBSQL19. All other providers are still supported.
        private bool Update_23_2_0()
        {
            var changed = false;
            // changed is shared by ref, so it ends up true if any one of the six providers was
            // replaced.
            _cfg.DatabaseProviderAdmin = ReplaceDeprecatedProvider(_cfg.DatabaseProviderAdmin, ref changed);
            _cfg.DatabaseProviderConfig = ReplaceDeprecatedProvider(_cfg.DatabaseProviderConfig, ref changed);
            _cfg.DatabaseProviderReviewer = ReplaceDeprecatedProvider(_cfg.DatabaseProviderReviewer, ref changed);
            _cfg.DatabaseProviderStatistics = ReplaceDeprecatedProvider(_cfg.DatabaseProviderStatistics, ref changed);
            _cfg.DatabaseProviderUser = ReplaceDeprecatedProvider(_cfg.DatabaseProviderUser, ref changed);
            _cfg.DatabaseProviderWebClientDB = ReplaceDeprecatedProvider(_cfg.DatabaseProviderWebClientDB, ref changed);
            if (changed)
                Log.Webservices.Debug("[UpdateDynConfig.Update_23_2_0] Dynamic configuration was changed");
            return changed;
        }

        private bool Update_24_0_0()
        {
            var changed = false;
            if (changed)
                Log.Webservices.Debug("[UpdateDynConfig.Update_24_0_0] Dynamic configuration was changed");
            return changed;
        }
        private string ReplaceDeprecatedProvider(string str, ref bool changed)
        {
            // Only whole-value, case-insensitive matches are replaced, e.g. "sqlncli11" is
            // replaced but "SQLNCLI10" is left alone. A null value never matches and is returned
            // unchanged.
            var isDeprecated = _deprecatedProviders
                .Any(p => string.Equals(str, p, StringComparison.InvariantCultureIgnoreCase))
                ;
            if (isDeprecated == false)
            {
                return str;
            }
            changed = true;
            return "MSOLEDBSQL19";
        }

    }
}
