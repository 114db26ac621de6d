/*
 * Pairs released-with-subject change-log data with a quarantine type and forwards both to the base
 * class; unlike its siblings, this class is not sealed.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog
{
    public class ReleasedWithSubjectQuarantineChangeLogEntry : QuarantineChangeLogEntryBase
    {
        public ReleasedWithSubjectQuarantineChangeLogEntry(
            ReleasedWithSubjectQuarantineChangeLogData data, 
            QuarantineType quarantineType)
            : base(data, quarantineType)
        {
        }

        /// <summary>
        /// A constant action code of 25 for every instance.
        /// </summary>
        public override long Action => 25L;
    }
}
