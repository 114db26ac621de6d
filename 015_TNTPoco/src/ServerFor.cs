/*
 * Each class prepares a Server transfer object in its constructor for one task by choosing which
 * fields and links it writes to the entity. Three of the classes clear all export handling and
 * block every scalar first, then reopen one piece.
 */
using TNT;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace TNT.Poco
{
	public class ServerForConfigLocking : TNT.Poco.Server
	{
		public ServerForConfigLocking()
		{
			DeactivateAllPoco2Gemini();

			// exports
			ExportReferenceHandling.Clear();

			ExportReferenceHandling[TNT.Server.MemberSchema.Config] = new ExportInfo
				{
				ExportData = true,
				CreateMissing = true,
				DeleteUnused = true,
				};

			TenantStates_Poco2Gemini_AsCustom = false;
		}
	}

	public class ServerForCreation : TNT.Poco.Server
	{
		/// <summary>
		/// No Clear here, so any export entries the base already holds stay in force alongside
		/// Config.
		/// </summary>
		public ServerForCreation()
		{
			// exports
			ExportReferenceHandling[TNT.Server.MemberSchema.Config] = new ExportInfo
				{
				ExportData = true,
				CreateMissing = true,
				DeleteUnused = true,
				};
		}
	}

	public class ServerForDeployment : TNT.Poco.Server
	{
		public ServerForDeployment()
		{
			DeactivateAllPoco2Gemini();

			// exports
			ExportReferenceHandling.Clear();

			TenantStates_Poco2Gemini_AsCustom = false;

			LastDeployment_Poco2Gemini_Ignore = false;

			ExportReferenceHandling[TNT.Server.MemberSchema.TenantStates] = new ExportInfo
				{
				ExportData = true,
				};
		}
	}

	public class ServerForStateChange : TNT.Poco.Server
	{
		public ServerForStateChange()
		{
			DeactivateAllPoco2Gemini();

			State_Poco2Gemini_Ignore = false;

			// exports
			ExportReferenceHandling.Clear();

			TenantStates_Poco2Gemini_AsCustom = false;
		}
	}
}
