/*
 * Pairs released change-log data with a quarantine type and forwards both to the base constructor.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog
{
    public sealed class ReleasedQuarantineChangeLogEntry : QuarantineChangeLogEntryBase
    {
        public ReleasedQuarantineChangeLogEntry(
            ReleasedQuarantineChangeLogData data,
            QuarantineType quarantineType) :
            base(data, quarantineType)
        {
        }

        /// <summary>
        /// Returns 17, the same code that the released-to-mailbox entry returns.
        /// </summary>
        public override long Action => 17L;
    }
}
