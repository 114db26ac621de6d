/*
 * Checks a password against a complexity setting: each category the setting enables (upper case,
 * special characters, lower case, digits) needs at least one character from its fixed set here,
 * and the first missing category makes the check return false.
 */
using System;

namespace MelvoRa.Msx.Frontend.Webclient.PasswordManagers;

public class PasswordComplexityChecker : IPasswordComplexityChecker
{
    private const string PwdCharsUpperCase = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
    private const string PwdCharsLowerCase = "abcdefghijklmnopqrstuvwxyz";
    /// <summary>
    /// Only these thirteen characters count as special, so a password whose only punctuation is '@'
    /// or '%' fails the special-character rule.
    /// </summary>
    private const string PwdCharsSpecialChars = "!$&/=?#*+-_<>";
    private const string PwdCharsNumbers = "0123456789";

    public bool Check(string pwd, TC.PwdMgmtComplex complexity)
    {
        // IndexOfAny returns -1 when no character of the set occurs, so "0 >" means the category
        // is absent; only ASCII letters count, so 'Ä' satisfies neither letter rule.
        if (complexity.UseUpperCase && 0 > pwd.IndexOfAny(PwdCharsUpperCase.ToCharArray()))
        {
            return false;
        }

        if (complexity.UseSpecialChars && 0 > pwd.IndexOfAny(PwdCharsSpecialChars.ToCharArray()))
        {
            return false;
        }

        if (complexity.UseLowerCase && 0 > pwd.IndexOfAny(PwdCharsLowerCase.ToCharArray()))
        {
            return false;
        }

        if (complexity.UseNumbers && 0 > pwd.IndexOfAny(PwdCharsNumbers.ToCharArray()))
        {
            return false;
        }

        return true;
    }
}
