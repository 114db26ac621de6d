/*
 * Three severity levels, declared in the order Error, Warning, Info.
 */
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini;
using Newtonsoft.Json;

namespace TNT.Poco
{
  public enum Severity
  {
    Error,
    Warning,
    Info
  }
} 
