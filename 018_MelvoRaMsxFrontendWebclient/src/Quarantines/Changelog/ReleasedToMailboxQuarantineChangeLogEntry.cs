/*
 * Pairs released-to-mailbox change-log data with a quarantine type and forwards both to the base
 * class.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog
{
    public sealed class ReleasedToMailboxQuarantineChangeLogEntry : QuarantineChangeLogEntryBase
    {
        public ReleasedToMailboxQuarantineChangeLogEntry(
            ReleasedToMailboxQuarantineChangeLogData data,
            QuarantineType quarantineType) :
            base(data, quarantineType)
        {
        }

        /// <summary>
        /// Shares 17 with the plain released entry, so Action alone cannot tell the two apart.
        /// </summary>
        public override long Action => 17L;
    }
}
