using System;
using System.Text;

namespace MelvoRa.Msx.ConfigUpdate
{
    /// <summary>
    /// Provides smple helper functions to work with strings used or required in this code.
    /// </summary>
    internal static class StringHelper
    {
        /// <summary>
        /// Checks whether a string contains another string with case insensitivity.
        /// </summary>
        internal static bool ContainsInsensitive( string originalValue, string value )
        {
            // Ordinal, case-insensitive; throws if either argument is null, and an empty value
            // always matches.
            return -1 != originalValue.IndexOf( value, StringComparison.OrdinalIgnoreCase );
        }
        /// <summary>
        /// Replaces a string in a string with case insensitivity.
        /// </summary>
        internal static string ReplaceInsensitive( string originalValue, string oldValue, string newValue )
        {
            StringBuilder _res = new StringBuilder();
            StringComparison _comparisonType = StringComparison.OrdinalIgnoreCase;
            int _cur = 0;
            // oldValue must be non-empty: with an empty string IndexOf keeps returning the same
            // position and the loop never ends.
            int _next = originalValue.IndexOf( oldValue, _comparisonType );
            while( -1 != _next )
            {
                _res.Append( originalValue.Substring( _cur, _next - _cur ) );
                _res.Append( newValue );

                // Searching resumes after the replaced text, so matches never overlap; replacing
                // "aa" in "aaa" with "b" gives "ba".
                _next += oldValue.Length;
                _cur = _next;
                _next = originalValue.IndexOf( oldValue, _next, _comparisonType );
            }
            //Append Remainder
            _res.Append( originalValue.Substring( _cur ) );

            return _res.ToString();
        }
        /// <summary>
        /// Replaces a string in a string with or without case sensitivity as specified.
        /// </summary>
        internal static string ReplaceRegex( string originalValue, string oldValue, string newValue, bool ignoreCase)
        {
            if( ignoreCase )
            {
                return System.Text.RegularExpressions.Regex.Replace( originalValue, oldValue, newValue, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
            }
            return System.Text.RegularExpressions.Regex.Replace( originalValue, oldValue, newValue );
        }
    }
}
