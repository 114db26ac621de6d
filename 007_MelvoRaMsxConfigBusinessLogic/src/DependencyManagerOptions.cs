using MelvoRa.Gemini;
using TC;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    /// <summary>
    /// System wide options for DependencyManager class
    /// </summary>
    public class DependencyManagerOptions
    {
        /// <summary>
        /// Max allow nested conditions in rule conditions
        /// </summary>
        public long MaxConditionsNesting { get; set; } = 0L;
    }
}
