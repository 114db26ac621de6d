/*
 * Reports the PowerShell engine version by creating a local runspace on each read, reading its
 * Version and disposing it.
 */
using System.Management.Automation.Runspaces;

namespace MelvoRa.Msx.PowerShell
{
    public class PSVersion
    {
        public static System.Version VersionInformation
        {
            get
            {
                using (System.Management.Automation.Runspaces.Runspace runspace = RunspaceFactory.CreateRunspace())
                {
                    return runspace.Version;
                }
            }
        }
    }
}
