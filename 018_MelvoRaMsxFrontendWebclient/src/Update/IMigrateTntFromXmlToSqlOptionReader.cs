namespace MelvoRa.Msx.Frontend.Webclient.Update
{
    /// <summary>
    /// This service organizes the reading of MigrateTntFromXmlToSql option depending
    /// on databases and DataRetreiver.
    /// </summary>
    public interface IMigrateTntFromXmlToSqlOptionReader
    {
        /// <summary>
        /// Reads the MigrateTntFromXmlToSql content.
        /// </summary>
        bool GetMigrateTntFromXmlToSql();
    }
}
