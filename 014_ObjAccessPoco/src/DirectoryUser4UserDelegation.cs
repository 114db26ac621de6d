/*
 * Directory item with an optional granted delegation that is serialized only when set; its
 * constructor clears import reference handling and calls DeactivateAllPoco2Gemini.
 */
using Newtonsoft.Json;

namespace ObjAccess.Poco
{
    public class DirectoryUser4UserDelegation : DirectoryItem
    {
        public DirectoryUser4UserDelegation()
        {
            this.ImportReferenceHandling.Clear();
            this.DeactivateAllPoco2Gemini();
        }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public GrantedUserDelegation GrantedDelegation { get; set; }
	}
}
