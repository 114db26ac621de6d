/*
 * Subclass of DirectoryConnection whose constructor sets LastConsentedId_Poco2Gemini_Ignore to
 * false, leaving that member's export flag cleared.
 */
using System.ComponentModel.DataAnnotations;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace TNT.Poco
{
    public class AzureAdminConsentChangeDirectoryConnection : DirectoryConnection
	{

		public AzureAdminConsentChangeDirectoryConnection()
		{
			LastConsentedId_Poco2Gemini_Ignore = false;
			
		}
	}
}
