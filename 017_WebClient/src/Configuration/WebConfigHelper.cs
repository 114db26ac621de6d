using System.Configuration;
using System.IO;
using System.Web.Hosting;

namespace WebClient.Configuration
{
  /// <summary>
  /// Reads the web client's settings from the appSettings of Web.config; a missing or unreadable
  /// value gives the caller's default.
  /// </summary>
  public static class WebConfigHelper
  {
    /// <summary>
    /// The folder the site runs from (the folder of Web.config); outside a web host the folder of
    /// this assembly.
    /// </summary>
    public static string GetInstallPath()
    {
      return HostingEnvironment.ApplicationPhysicalPath ?? Path.GetDirectoryName(typeof(WebConfigHelper).Assembly.Location);
    }

    /// <summary>
    /// Setting DataPath; a relative path is taken from the install path.
    /// </summary>
    public static string GetDataPath()
    {
      return Path.Combine(GetInstallPath(), GetConfigurationString("DataPath", "App_Data"));
    }

    /// <summary>
    /// Setting DynamicConfigFile: the dynamic configuration file, relative to the data path.
    /// </summary>
    public static string GetDataDynamicConfig()
    {
      return Path.Combine(GetDataPath(), GetConfigurationString("DynamicConfigFile", "WebClient.config.xml"));
    }

    public static bool GetDevMode()
    {
      return GetConfigurationBool("DevMode", false);
    }

    public static string GetConfigurationString(string key, string defaultValue)
    {
      return ConfigurationManager.AppSettings[key] ?? defaultValue;
    }

    public static bool GetConfigurationBool(string key, bool defaultValue)
    {
      return bool.TryParse(ConfigurationManager.AppSettings[key], out var value) ? value : defaultValue;
    }

    public static int GetConfigurationInteger(string key, int defaultValue)
    {
      return int.TryParse(ConfigurationManager.AppSettings[key], out var value) ? value : defaultValue;
    }
  }
}
