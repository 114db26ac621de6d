/*
 * Pairs delete change-log data with a quarantine type and forwards both to the base constructor.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog
{
    public sealed class DeleteQuarantineChangeLogEntry : QuarantineChangeLogEntryBase
    {
        public DeleteQuarantineChangeLogEntry(
            DeleteQuarantineChangeLogData data,
            QuarantineType quarantineType) :
            base(data, quarantineType)
        {
        }

        /// <summary>
        /// A constant action code of 2, independent of the data.
        /// </summary>
        public override long Action => 2L;
    }
}
