/*
 * SQL Server settings: parameter names enabled, wide characters by default, and escaping that
 * doubles single quotes and turns "[" into "[[]".
 */
using System;

namespace MelvoRa.Gemini.Serializer.Db
{
    public class SellenorDBDatabaseDBConfigSQLServer : SellenorDBDatabaseDBConfig
    {
        public bool UseWideCharacters { get; set; } = true;

        public SellenorDBDatabaseDBConfigSQLServer()
        {
            this.UseParameterNames = true;
        }

        public override string EscapeSqlParameter(string str)
            => str?
                      .Replace("[", "[[]")
                      .Replace("'", "''");
    }
}
