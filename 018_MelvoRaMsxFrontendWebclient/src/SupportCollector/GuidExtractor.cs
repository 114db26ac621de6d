/*
 * Pulls identifiers out of unique-id strings: either the first GUID-shaped token, or the text
 * after the first '+' made usable as a file name. Both methods return an empty string, never null,
 * when nothing is found.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;

namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public class GuidExtractor
    {
        /// <summary>
        /// Under (?i), [^a-z] excludes capitals too, so the GUID must touch a string edge or a
        /// non-letter on each side. In mc-&lt;guid&gt;-wrk, for example, the hyphens qualify it,
        /// while a letter directly next to it prevents a match.
        /// </summary>
        private const string IdFilterRegexPattern =
            @"(?i)(?<=^|[^a-z])[A-Fa-f0-9]{8}(?:-[A-Fa-f0-9]{4}){3}-[A-Fa-f0-9]{12}(?=$|[^a-z])";

        public string Extract(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return string.Empty;
            }

            var regex = new Regex(IdFilterRegexPattern, RegexOptions.None);
            var match = regex.Match(input.Trim()).Value;

            if (!string.IsNullOrWhiteSpace(match))
            {
                return match;
            }

            return string.Empty;
        }

        public string ExtractBackupId(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return string.Empty;
            }

            var value = input.Trim();

            var plusPos = value.IndexOf('+');

            if (plusPos == -1 || plusPos + 1 > value.Length)
            {
                return string.Empty;
            }

            // For example, "abc+x/y" yields "x_y". When the '+' is the last character, the
            // substring is empty, so the result is empty.
            return Path.GetInvalidFileNameChars().Aggregate(value.Substring(plusPos + 1),
                (current, invalidChar) => current.Replace(invalidChar, '_'));
        }
    }
}
