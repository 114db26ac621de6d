using System.Collections.Generic;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Changelogs
{
    /// <summary>
    /// One changed entity as seen by the change log: the object, its changed values, the action and
    /// its id.
    /// </summary>
    public interface IEntityObject
    {
        /// <summary>
        /// Access to the MSX entity object
        /// </summary>
        SellenorDBEntity Object { get; }

        /// <summary>
        /// Changes performed on the object
        /// </summary>
        List<SellenorDBEntity.ChangedValue> Changes { get; }

        /// <summary>
        /// operation performed on the object
        /// </summary>
        long Action { get; }
        /// <summary>
        /// Identifier used to find the entity's log entries, as in GetChangeLogByGeminiId.
        /// </summary>
        string GeminiID { get; }
    }
}
