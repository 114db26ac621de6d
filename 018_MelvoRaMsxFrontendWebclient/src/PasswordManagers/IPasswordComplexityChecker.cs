using TC;

namespace MelvoRa.Msx.Frontend.Webclient.PasswordManagers
{
    /// <summary>
    /// Checks if complexity value is in valid state
    /// </summary>
    public interface IPasswordComplexityChecker
    {
        /// <summary>
        /// True if valid else false
        /// </summary>
        /// <param name="pwd">Password to be checked</param>
        /// <param name="complexity">Complexity level</param>
        bool Check(string pwd, PwdMgmtComplex complexity);
    }
}
