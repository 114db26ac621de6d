/*
 * Pairs copy change-log data with a quarantine type and hands both straight to the base class.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog
{
    public sealed class CopyQuarantineChangeLogEntry : QuarantineChangeLogEntryBase
    {
        public CopyQuarantineChangeLogEntry(
            CopyQuarantineChangeLogData data,
            QuarantineType quarantineType) :
            base(data, quarantineType)
        {
        }

        /// <summary>
        /// A constant action code of 15 for every instance.
        /// </summary>
        public override long Action => 15L;
    }
}
