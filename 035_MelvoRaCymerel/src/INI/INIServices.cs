using System.IO;
#nullable enable

namespace MelvoRa.Cymerel.INI;

public enum SectionHandling
{
	DisallowNoSection,
	AllowNoSection
}

public interface ISection
{
	void AddContent( string key, string value );
}

public interface ISectionManager
{
	ISection? AddSection( string name );
}

public static class INIServices
{
	/// <summary>
	///     Reads "[section]" and "key=value" lines; empty lines and lines starting with ';' or '#' are skipped.
	///     Keys before the first section go to section "" if sectionHandling allows it, else they are dropped.
	/// </summary>
	public static void Read( TextReader reader, ISectionManager manager, SectionHandling sectionHandling )
	{
		ISection? section = null;
		bool noSectionTried = false;

		for( string? line = reader.ReadLine(); line != null; line = reader.ReadLine() )
		{
			line = line.Trim();
			if( line.Length == 0 || line[ 0 ] == ';' || line[ 0 ] == '#' )
				continue;

			if( line[ 0 ] == '[' && line[ line.Length - 1 ] == ']' )
			{
				section = manager.AddSection( line.Substring( 1, line.Length - 2 ).Trim() );
				noSectionTried = true;
				continue;
			}

			int pos = line.IndexOf( '=' );
			if( pos <= 0 )
				continue;

			if( section == null && !noSectionTried && sectionHandling == SectionHandling.AllowNoSection )
				section = manager.AddSection( string.Empty );
			noSectionTried = true;

			section?.AddContent( line.Substring( 0, pos ).Trim(), line.Substring( pos + 1 ).Trim() );
		}
	}
}
