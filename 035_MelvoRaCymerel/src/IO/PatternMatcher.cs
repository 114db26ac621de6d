/*
 * Tests whether a wildcard expression with * and ? matches a file name by turning it into a
 * regular expression.
 */
using System.Text.RegularExpressions;
#nullable enable

namespace MelvoRa.Cymerel.IO;

public class PatternMatcher
{
	public static bool StrictMatchPattern( string expression, string filename )
	{
		// The expression is escaped first and then only the escaped * and ? are turned back into
		// ".*" and ".", so "*.ini" becomes ".*\.ini"; the pattern is not anchored, so it also
		// matches anywhere inside the name, such as "a.ini.bak".
		Regex regex = new( Regex.Escape( expression ).Replace( @"\?", "." ).Replace( @"\*", ".*" ) );
		return regex.IsMatch( filename );
	}
}
