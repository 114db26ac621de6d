using System.Collections.Generic;
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Licensing
{
    /// <summary>
    /// Service that provides get available license strings
    /// </summary>
    public interface ILicenseStringsService
    {
        /// <summary>
        /// All splitting characters for licenses
        /// </summary>
        string[] LicenseSplitCharArray { get; }
        
        /// <summary>
        /// Gets all available license strings
        /// </summary>
        IEnumerable<LicenseString> GetAll();
        
        /// <summary>
        /// Get license from license name
        /// </summary>
        /// <param name="licenseName"><see cref="PwdMgmtLicense"/>-Name</param>
        LicenseString Get(string licenseName);
    }
}
