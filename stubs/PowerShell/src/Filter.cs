// Part of the PowerShell stand-in: evaluates the filters callers send, Exchange OPATH filters (-Filter,
// -RecipientPreviewFilter) and Where-Object script blocks ("$_.Name -ne 'x' -and ..."): property, -eq -ne -like
// -notlike, quoted value, -and -or -not and parentheses, case-insensitive as in PowerShell.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management.Automation
{
    internal class Filter
    {
        private readonly List<string> _tokens;
        private readonly PSObject _object;
        private int _next;

        private Filter(string text, PSObject obj)
        {
            _tokens = Regex.Matches(text, @"'(?:[^']|'')*'|[()]|[^\s()]+").Cast<Match>().Select(m => m.Value).ToList();
            _object = obj;
        }

        internal static bool Match(PSObject obj, string text)
        {
            var filter = new Filter(text, obj);
            var result = filter.Or();
            if (filter._next != filter._tokens.Count)
                throw new RuntimeException($"Invalid filter '{text}'.");
            return result;
        }

        private string Next() =>
            _next < _tokens.Count ? _tokens[_next++] : throw new RuntimeException("The filter ends too early.");

        private bool Take(string token)
        {
            if (_next >= _tokens.Count || !string.Equals(_tokens[_next], token, StringComparison.OrdinalIgnoreCase))
                return false;
            _next++;
            return true;
        }

        /// <summary>
        /// Here -and binds tighter than -or, and both sides are always evaluated, while PowerShell
        /// script blocks give -and and -or equal precedence, read left to right and short-circuit.
        /// </summary>
        private bool Or()
        {
            var result = And();
            while (Take("-or"))
                result = And() | result;
            return result;
        }

        private bool And()
        {
            var result = Unary();
            while (Take("-and"))
                result = Unary() & result;
            return result;
        }

        private bool Unary()
        {
            if (Take("-not"))
                return !Unary();
            if (Take("("))
            {
                var result = Or();
                if (!Take(")"))
                    throw new RuntimeException("Missing ')' in filter.");
                return result;
            }

            var left = Value(Next());
            var op = Next().ToLowerInvariant();
            var right = Value(Next());
            switch (op)
            {
                case "-eq": return string.Equals(left, right, StringComparison.OrdinalIgnoreCase);
                case "-ne": return !string.Equals(left, right, StringComparison.OrdinalIgnoreCase);
                case "-like": return Like(left, right);
                case "-notlike": return !Like(left, right);
                default: throw new RuntimeException($"Unsupported filter operator '{op}'.");
            }
        }

        /// <summary>A quoted literal, or a property ($_.Name or Name) of the object.</summary>
        private string Value(string token)
        {
            if (token.StartsWith("'"))
                return token.Substring(1, token.Length - 2).Replace("''", "'");
            var name = token.StartsWith("$_.") ? token.Substring(3) : token;
            return _object.Properties[name]?.Value?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Only * and ? act as wildcards here, while PowerShell's -like also takes [ ] character
        /// sets and backtick escapes.
        /// </summary>
        private static bool Like(string value, string pattern) =>
            Regex.IsMatch(value, "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
    }
}
