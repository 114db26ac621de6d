using MelvoRa.Gemini;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using Microsoft.Extensions.Logging;
using static ObjAccess.Root;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Update
{
    /// <summary>
    /// This service will update the structure of the strucutral database.
    /// </summary>
    public interface IUpdateStructural
    {
        /// <summary>
        ///  Transfers data having been stored in XML format into their SQLserver counterpart on the given connection.
        /// </summary>
        /// <param name="name">Name of the database presented to the UI</param>
        /// <param name="neededSchemata">Schemata that are in the sql database or are to be created.</param>
        /// <param name="connection">Connection on which to operate.</param>
        /// <param name="token">Login credentials to use.</param>
        /// <param name="postfix">Postfix to use for renaming the xml files.</param>
        /// <param name="RegisterSchema_Func">Register Schema Func for building a new sql server schema</param>
        bool TransferDataFromXmlToSql(string name, IEnumerable<SellenorRFLSchema> neededSchemata, DatabaseConnection connection, ITokenRepresentation token, string postfix, System.Action<SellenorRFLSchemaSet> RegisterSchema_Func);
        /// <summary>
        /// Transfers the security context from <b>xml</b> to <b>sql</b>.
        /// Additionally this service resets the security context of the structure database.
        /// </summary>
        /// <remarks>The reason why only structural will be resetted is that
        /// the MasterSecutiryContext is currently not working with SQL databases</remarks>
        /// <param name="logger">logger for reporting</param>
        /// <param name="tokenType">token type responsible for the security context</param>
        /// <param name="tenantId">tenant identifier</param>
        /// <param name="connection">connection string to sql db</param>
        /// <param name="allAccessPassword">password for using with all access user</param>
        /// <param name="checkOnly">if you want to check correct first</param>
        bool TransferSecCtxFromXmlToSql(ILogger logger, TokenType tokenType, string tenantId, DatabaseConnection connection, string allAccessPassword, bool checkOnly = false);
    }
}
