using MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant.Configuration;
using System.Text;
using static TC.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Commons
{
    /// <summary>
    /// Hilfsmethoden für die Aktionen vom SingleTenant ConfigurationController
    /// </summary>
    public static class UploadConfigurationCommandExtensions
    {
        /// <summary>
        /// Erstellt den SellenorDB Kontext des Upload Load Config Post Aktion samt der Konfiguration Datei Inhalt
        /// </summary>
        /// <param name="req">Der UploadConfigurationCommand der im Config Controller in der LoadConfig Aktion verwendet wird</param>
        /// <param name="type">Typ des Kontext der geliefert werden soll. Konfiguration oder Organigram Konfiguration</param>
        /// <returns>Das Tupel beinhaltet den SellenorDB Kontext und den gesamten Dateiinhalt als string</returns>
        public static (Gemini.SellenorDBContext context, string filecontent) GetConfigContext(this UploadConfigurationCommand req, ConfigType type)
        {
            // The upload bytes are always read as UTF-8, whatever the encoding of the file.
            string filecontent = Encoding.UTF8.GetString(req.Data);
            // The same decoded text is both parsed into the context and returned, so the caller
            // gets exactly what was parsed.
            return (RequestWithByteArrayExtensions.GetConfigContext(filecontent, type), filecontent);
        }
    }
}
