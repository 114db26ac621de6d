using System.Collections.Generic;

namespace MelvoRa.Gemini.Poco
{
    /// <summary>
    /// Protects/unprotect options for every single value
    /// </summary>
    public interface IDataProtector
    {
        #region protect methods

        /// <summary>
        /// Decides how to protect a single string value
        /// </summary>
        /// <param name="data">data to protect/encrypt</param>
        /// <returns>protected/encrypted value</returns>
        string Protect(string data);

        /// <summary>
        /// Decides how to protect a list of string values
        /// </summary>
        /// <param name="data">list of strings to protect/encrypt</param>
        /// <returns>protected/encrypted list of values</returns>
        List<string> Protect(List<string> data);

        #endregion

        #region unprotect methods

        /// <summary>
        /// Decides how to unprotect a single string value
        /// </summary>
        /// <param name="data">data to unprotect/decrypt</param>
        /// <returns>unprotected/decrypted value</returns>
        string Unprotect(string data);

        /// <summary>
        /// Decides how to unprotect a list of string values
        /// </summary>
        /// <param name="data">list of strings to unprotect/decrypt</param>
        /// <returns>unprotected/decrypted list of values</returns>
        List<string> Unprotect(List<string> data);

        #endregion
    }
}
