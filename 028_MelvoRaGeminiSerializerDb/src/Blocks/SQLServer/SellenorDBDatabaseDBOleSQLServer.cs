using System.Diagnostics;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.SQLServer
{
    /// <remarks>
    ///     All SQL parameter names MUST BE unique and CAN have the form @NAME, @NAME1, @NAME2...
    /// </remarks>
    [DebuggerDisplay("SQL Server: {Configuration.ConnectionString,nq}{IsTransaction ? \" (open transaction)\" : \"\",nq}")]
    internal class SellenorDBDatabaseDBOleSQLServer : SellenorDBDatabaseDBOle
    {
        /// <summary>
        /// OLE DB back-end for SQL Server; all behaviour comes from the base class.
        /// </summary>
        public SellenorDBDatabaseDBOleSQLServer(SellenorDBDatabaseDBOleConfigSQLServer cfg)
            : base(cfg)
        {
        }
    }
}
