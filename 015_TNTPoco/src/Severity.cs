using Tellavel.Csb;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Poco;
using MelvoRa.Gemini;
using MelvoRa.Gemini.BoClasses;
using Newtonsoft.Json;

namespace TNT.Poco
{
  /// <summary>
  /// Members take their default values in order, from Error = 0 to Info = 2.
  /// </summary>
  public enum Severity
  {
    Error,
    Warning,
    Info
  }
} 
