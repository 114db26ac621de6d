/*
 * Exposes the one-shot TNT migration flag through the option reader interface; a true read clears
 * it.
 */
using MelvoRa.Msx.Frontend.Webclient.Update;

namespace WebClient.Configuration
{
   internal class LegacyMigrateTntFromXmlToSqlOptionReader : IMigrateTntFromXmlToSqlOptionReader
   {
      public bool GetMigrateTntFromXmlToSql()
      {
         return ConfigurationWebClient.MigrateTntFromXmlToSql;
      }
   }
}
