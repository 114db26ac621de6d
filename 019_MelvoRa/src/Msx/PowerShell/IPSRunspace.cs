/*
 * Abstracts how a PowerShell runspace is opened, returning a disposable wrapper that creates
 * pipelines on that runspace.
 */
using System.Management.Automation.Runspaces;
using System.Threading.Tasks;

namespace MelvoRa.Msx.PowerShell
{
    public interface IPSRunspace
    {
        Task<IRunspaceWrapper> OpenAsync();
    }

    public interface IRunspaceWrapper : System.IDisposable
    {
        Pipeline CreatePipeline();
    }
}
