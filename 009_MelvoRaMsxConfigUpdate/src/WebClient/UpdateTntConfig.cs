/*
 * Updates the tenant configuration held in a database context. Every tenant whose database
 * connection string names a deprecated provider is switched to MSOLEDBSQL19, with encryption and
 * data type compatibility settings added. RunUpdates runs this single update and reports whether
 * the context now holds changed entities.
 */
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using System.Data.Common;
using System.Linq;
using tnt = TNT;

namespace MelvoRa.Msx.ConfigUpdate.WebClient
{
    /// <summary>
    /// UpdateTntConfig.
    /// </summary>
    public class UpdateTntConfig
    {
        private readonly SellenorDBContext _ctx;
        private const string ProviderPartName = "Provider";
        private const string UseEncryption = "Use Encryption for Data";
        private const string UseEncryptionValue = "Optional";
        private const string DataTypeCompatibility = "DataTypeCompatibility";
        private const string DataTypeCompatibilityValue = "80";
        /// <summary>
        /// Compared case-insensitively against the connection string's Provider value.
        /// </summary>
        private readonly string[] _deprecatedProviders = new string[] { "SQLNCLI", "SQLNCLI11" };


        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateTntConfig"/> class.
        /// </summary>
        /// <param name="ctx">The database context.</param>
        public UpdateTntConfig(SellenorDBContext ctx)
        {
            _ctx = ctx;
        }

        /// <summary>
        /// Runs the updates for the tenant configuration
        /// </summary>
        /// <param name="report">The progress report.</param>
        /// <returns><c>true</c> when any update function has changed the configuration, <c>false</c> otherwise.</returns>
        public bool RunUpdates(IReport report = null)
        {
            var changed = false;
            // changed is always false here, so the short-circuit never skips Update_23_2_0.
            return changed
                || Update_23_2_0(report)
            ;
        }

        /// <summary>
        /// Replaces deprecated database providers by supported database providers.
        /// </summary>
        private bool Update_23_2_0(IReport report)
        {
            _ctx.LoadEntities(out SellenorDBCollection<tnt.Tenant> tenants);
            foreach (var tnt in tenants)
            {
                // The scope covers the whole edit of one tenant and is disposed before the next
                // tenant.
                using (new SellenorDBEntity.KeepValueIfUnchanged(tnt))
                {
                    // DbConnectionStringBuilder matches keys case-insensitively, so
                    // provider=SQLNCLI11 is also found under Provider.
                    var builder = new DbConnectionStringBuilder
                    {
                        ConnectionString = tnt.Database.ConnectionString
                    };
                    if (builder.ContainsKey(ProviderPartName))
                    {
                        var provider = (string)builder[ProviderPartName];
                        var isDeprecated = _deprecatedProviders.Any(p => string.Equals(provider, p, System.StringComparison.InvariantCultureIgnoreCase));
                        if (isDeprecated == true)
                        {
                            // Besides the provider, encryption is set to Optional and
                            // DataTypeCompatibility to 80 in the same string.
                            builder[ProviderPartName] = "MSOLEDBSQL19";
                            builder[UseEncryption] = UseEncryptionValue;
                            builder[DataTypeCompatibility] = DataTypeCompatibilityValue;

                            tnt.Database.ConnectionString = builder.ConnectionString;
                            // UpdateEntity is called only when assigning the rebuilt string
                            // actually changed the entity.
                            if (tnt.Database.IsChanged)
                            {
                                report?.AddVerbose($"[{tnt.DisplayName}] ConnectionString changed");
                                _ctx.UpdateEntity(tnt);
                            }
                        }
                    }
                }
            }

            // The result reflects every changed entity in the context, not only the tenants
            // changed here.
            return _ctx.HasChangedEntities();
        }
    }
}
