namespace MelvoRa.Msx.ConfigUpdate.WebClient
{
    /// <summary>
    /// IUpdateOnStart
    /// </summary>
    /// <seealso cref="MelvoRa.Msx.ConfigUpdate.WebClient.IUpdateOnStart" />
    public abstract class UpdateOnStartBase : IUpdateOnStart
    {
        /// <summary>
        /// Starts this instance.
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public virtual string Name => this.GetType().Name;
    }
}
