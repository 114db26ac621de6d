/*
 * Adds a Token string to a configuration's name and identifier.
 */
using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Serializing
{
	public class ConfigurationProcessingTokenData : ConfigurationNameData, IConfigurationProcessingTokenData
	{
		public string Token { get; set; }
	}
}
