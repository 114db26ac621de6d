namespace MelvoRa.Msx.ConfigUpdate.WebClient
{
    /// <summary>
    /// Implement this interface for a class, if it should be run when the applicatino starts.
    /// </summary>
    public interface IUpdateOnStart
    {
        /// <summary>
        /// Name of the task that is executed on Start
        /// </summary>
        string Name { get; }

        /// <summary>
        /// the Start function is executed exactly once
        /// </summary>
        void Start();
    }
}
