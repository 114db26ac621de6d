/*
 * Pairs a display name with an identifier for a configuration.
 */
namespace MelvoRa.Msx.Frontend.Serializing
{
	public class ConfigurationNameData
	{
		public string DisplayName { get; set; }

		public string Identifier { get; set; }
	}
}
