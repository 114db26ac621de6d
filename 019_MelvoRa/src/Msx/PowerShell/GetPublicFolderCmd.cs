/*
 * Reads public folders and public folder databases through a PSCommand connection.
 * GetPublicFolders runs Get-PublicFolder with -Recurse and wraps each result as a PublicFolder,
 * whose name, entry id and paths are read from the object each time they are accessed.
 * GetPublicFolderDatabases runs Get-PublicFolderDatabase, optionally limited to one server, and
 * copies each database's Identity once when it is built.
 */
using System.Collections.Generic;
using System.Management.Automation;

namespace MelvoRa.Msx.PowerShell
{
    using static Cymerel.Logging.Log;

    public class GetPublicFolderCmd : PSCommand
    {
        public GetPublicFolderCmd(bool connectExchangeOnline, string remoteServerName, string user, string password) :
            base(connectExchangeOnline, remoteServerName, user, password)
        {
        }
        public GetPublicFolderCmd(Connection connection) : base(connection)
        {
        }

        public class PublicFolder : PSObject
        {
            internal PublicFolder(PSObject obj) : base(obj.AutomationPSObject) { }

            public string Name => GetPropertyAsString("Name", NotSetText);
            public string EntryId => GetPropertyAsString("EntryId", NotSetText);
            public string ParentPath => GetPropertyAsString("ParentPath", NotSetText);
            public string FolderPath => GetPropertyAsString("FolderPath", NotSetText);
        }

        public List<PublicFolder> GetPublicFolders()
        {
            var result = new List<PublicFolder>();
            // -Recurse also returns the subfolders, but they come back in a flat list, so any
            // hierarchy has to be rebuilt from ParentPath and FolderPath.
            var param = new List<Param> { new Param("-Recurse") };
            foreach (var psObject in this.RunCommand(new Cmd("Get-PublicFolder", param)))
            {
                result.Add(new PublicFolder(psObject));
            }
            return result;
        }

        public class PublicFolderDB : PSObject
        {
            public string Identity { get; set; }
            internal PublicFolderDB(PSObject obj) : base(obj.AutomationPSObject)
            {
                Identity = GetPropertyAsString("Identity", NotSetText);
            }

        }
        public List<PublicFolderDB> GetPublicFolderDatabases(string server)
        {
            var result = new List<PublicFolderDB>();
            var param = new List<Param>();
            // Unlike the mailbox commands, -Server is sent whenever a server is given, whatever
            // the connection type.
            if (!string.IsNullOrEmpty(server))
            {
                param.Add(new Param("-Server", server));
            }
            foreach (var psObject in this.RunCommand(new Cmd("Get-PublicFolderDatabase", param)))
            {
                result.Add(new PublicFolderDB(psObject));
            }
            return result;
        }

    }
}
