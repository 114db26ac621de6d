/*
 * Creates an Absence whose outbound field copying is switched off except for Priority.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace Clerk.Poco {
	public class Absence4Order : Absence {
		public Absence4Order() : base() {
			DeactivateAllPoco2Gemini();

			Priority_Poco2Gemini_Ignore = false;
		}
	}
} // Clerk.Poco namespace
