/*
 * Compares the undeployed and the deployed configuration data to report whether unsaved changes
 * exist. It also exposes both modification dates as strings for JSON output.
 */
using MelvoRa.Cymerel;
using Newtonsoft.Json;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    /// <summary>
    /// Holds information about <see cref="TC.ConfigData">ConfigData</see> beeing modified.
    /// </summary>
    public class UnsavedConfigurationInformations
    {
        private readonly TC.ConfigData _deployedConfiguration;
        private readonly TC.ConfigData _undeployedConfiguration;

        public UnsavedConfigurationInformations(TC.ConfigData undeployedConfiguration, TC.ConfigData deployedConfiguration)
        {
            _undeployedConfiguration = undeployedConfiguration ?? throw new ArgumentNullException(nameof(undeployedConfiguration));
            _deployedConfiguration = deployedConfiguration ?? throw new ArgumentNullException(nameof(deployedConfiguration));
        }

        // This contructor is need for deserialization
        public UnsavedConfigurationInformations()
        {
        }

        public bool IsUnsaved
        {
            get
            {
                // Both fields stay null after the parameterless constructor, so this check covers
                // deserialized instances.
                if ( (_deployedConfiguration == null) || (_undeployedConfiguration == null) )
                {
                    return false;
                }

                // True only when the undeployed copy is more than one second newer. For example,
                // 10:00:05 against 10:00:03 is two seconds and gives true, while exactly one
                // second gives false.
                return (_undeployedConfiguration.LastModDate - _deployedConfiguration.LastModDate) > SellenorDuration.FromSeconds(1);
            }
        }

        /// <summary>
        /// Null when the undeployed data is missing, and then left out of the JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LastModified => _undeployedConfiguration?.LastModDate.AsString(false, false, false);

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LastDeployed => _deployedConfiguration?.LastModDate.AsString(false, false, false);
    }
}
