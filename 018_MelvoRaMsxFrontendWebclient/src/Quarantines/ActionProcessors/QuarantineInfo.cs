/*
 * Holds a quarantine's ID together with its display name; the constructor sets both, and they stay
 * writable afterwards.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors
{
    internal sealed class QuarantineInfo
    {
        public QuarantineInfo(string id, string displayName)
        {
            this.ID = id;
            this.DisplayName = displayName;
        }

        public string ID { get; set; }

        public string DisplayName { get; set; }
    }
}
