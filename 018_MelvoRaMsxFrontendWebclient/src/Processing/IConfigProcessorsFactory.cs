namespace MelvoRa.Msx.Frontend.Webclient.Processing
{
    /// <summary>
    /// Factory that gets Config Processor
    /// </summary>
    public interface IConfigProcessorsFactory
    {
        /// <summary>
        /// Gets Config Processor
        /// </summary>
        /// <param name="username">Specific user name</param>
        IEntityProcessor GetConfigProcessor(string username);
    }
}
