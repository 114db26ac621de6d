/*
 * Wraps identifiers in MariaDB backticks, so name becomes `name`; characters inside are not
 * escaped.
 */
#region using directives

using System.Text.RegularExpressions;

#endregion

namespace MelvoRa.Gemini.Serializer.Db.Blocks.MariaDB;

abstract class Services
{
    const  string QuoteStart = "`";
    const  string QuoteEnd   = "`";

    public static string QuoteString(string str)
    {
        return QuoteStart + str + QuoteEnd;
    }
}
