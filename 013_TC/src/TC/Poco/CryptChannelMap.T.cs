/*
 * A CryptChannelMap variant for updates that touch many rows. It reads only DisplayName, Pattern,
 * Priority and one reference entry, and it writes back only Priority.
 */
namespace TC.Poco
{
	using System.Linq.Expressions;
	using Newtonsoft.Json;
	using MelvoRa.Gemini.Poco;
		
	public partial class CryptChannelMap4UpdateMultiple: CryptChannelMap
	{
		public CryptChannelMap4UpdateMultiple()
		{
            // The deactivate calls run first, and then chosen switches are cleared. Reversing that
            // order would leave every field switched off.
            DeactivateAllGemini2Poco();
            ImportReferenceHandling.Clear();
            // A null value here means the entry is handled as a reference, not as an embedded
            // object.
            ImportReferenceHandling[TC.JobBase.MemberSchema.Chain] = null;
            DisplayName_Gemini2Poco_Ignore = false;
            Pattern_Gemini2Poco_Ignore = false;
            Priority_Gemini2Poco_Ignore = false;
            DeactivateAllPoco2Gemini();
            ExportReferenceHandling.Clear();
            Priority_Poco2Gemini_Ignore = false;
		}
	}
}
