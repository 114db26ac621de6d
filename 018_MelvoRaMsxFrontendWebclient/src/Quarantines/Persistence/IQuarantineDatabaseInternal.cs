using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence
{
    /// <summary>
    /// use-Scenario this was created for: <br></br>
    /// inside of requested transaction to get correct last status change, get the provider and manually set properties of 
    /// underlying loaded database instance.
    /// </summary>
    public interface IQuarantineDatabaseInternal<T> : IQuarantineDatabase<T>
        where T : SellenorDBEntity
    {
        /// <summary>
        /// should just be used if you are sure about what you do!
        /// </summary>
        bool IgnoreAllowedLocations { get; }
        /// <summary>
        /// should just be used if you are sure about what you do!
        /// </summary>
        bool DisregardUser { get; }

        /// <summary>
        /// Builds the pseudo quarantine that represents all quarantines, carrying the given item
        /// count.
        /// </summary>
        QuarantineIdentifier CreateAllQuarantine(int itemCount);
    }
}
