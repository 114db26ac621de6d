/*
 * Pairs a license name with its display name.
 */
using Newtonsoft.Json;
using ObjAccess.Poco;

namespace MelvoRa.Msx.Frontend.Serializing
{
	public class LicenseString
	{
		public string DisplayName { get; set; }

		public string LicenseName { get; set; }
	}
}
