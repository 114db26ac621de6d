/*
 * Pairs blocked change-log data with a quarantine type and passes both to the base class
 * unchanged.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog
{
    public sealed class BlockedQuarantineChangeLogEntry : QuarantineChangeLogEntryBase
    {
        public BlockedQuarantineChangeLogEntry(
            BlockedQuarantineChangeLogData data,
            QuarantineType quarantineType) :
            base(data, quarantineType)
        {
        }

        /// <summary>
        /// A fixed code that is always 16, whatever the data.
        /// </summary>
        public override long Action => 16L;
    }
}
