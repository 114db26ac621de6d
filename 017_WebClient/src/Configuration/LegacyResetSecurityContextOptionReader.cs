using MelvoRa.Msx.Frontend.Webclient.Authentication;

namespace WebClient.Configuration
{
   /// <summary>
   /// Reading this option consumes it, like LegacyMigrateTntFromXmlToSqlOptionReader.
   /// </summary>
   internal class LegacyResetSecurityContextOptionReader : IResetSecurityContextOptionReader
   {
      public bool GetResetSecurityContext()
      {
         return ConfigurationWebClient.ResetSecurityContext;
      }
   }
}
