/*
 * Adds a list of DirectoryItem users to the inherited license names.
 */
using ObjAccess.Poco;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Serializing
{
    public class RequestRemoveLicense : RequestByLicenses
    {
        public List<DirectoryItem>? Users { get; set; }
    }
}
