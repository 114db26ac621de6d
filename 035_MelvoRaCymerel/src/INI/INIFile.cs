/*
 * Holds an INI document in memory as an ordered map of named sections, each an ordered map of keys
 * to string values, loaded from a file or a string and written back to the file. Parsing is left
 * to INIServices.Read, which is handed this object as the ISectionManager together with
 * SectionHandling. All typed getters go through GetString and convert its text, and defaultUsed
 * reports whether the section or key was missing. Setters only write into sections that already
 * exist, so CreateSection or AddSection must come first. Sections and keys are written back in the
 * order they were added.
 */
using MelvoRa.Cymerel.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
#nullable enable

namespace MelvoRa.Cymerel.INI;

/// <summary>
///     Currently does not support multi line keys or sections
/// </summary>
public class INIFile : IINI, ISectionManager
{
	/// <summary>
	/// Keyed by section name; the insertion order is the order Write and GetAsString emit sections
	/// in.
	/// </summary>
	readonly OrderedDictionary< Section > _sections;

	string? _filename;


	/// <summary>
	/// Loads at once, so a missing file makes the constructor throw InvalidDataException.
	/// </summary>
	public INIFile( string filename, SectionHandling sectionHandling = SectionHandling.DisallowNoSection )
		: this()
	{
		_filename = filename;
		SectionHandling = sectionHandling;

		LoadInternal( _filename );
	}


	/// <summary>
	/// Used by CreateEmpty and FromMemory; SectionHandling is not set here and keeps the enum's
	/// default value unless the caller sets it.
	/// </summary>
	private INIFile()
	{
		_sections = new OrderedDictionary< Section >();
		_filename = null;
	}


	public SectionHandling SectionHandling { get; private set; }


	public void Write()
	{
		// StreamWriter creates or truncates the file, so whatever was on disk is replaced by the
		// in-memory content.
		using var writer = new StreamWriter( _filename! );
		Write( writer );
        writer.Close();
    }


	/// <summary>
	/// _sections is not cleared first, so what the reader adds lands on top of the content already
	/// held.
	/// </summary>
	public void Read() => LoadInternal( _filename );

    public void Remove()
	{
		if( File.Exists( _filename! ) )
			File.Delete( _filename );
	}

    public IINI CreateNewSubIni( string section ) => throw new InvalidOperationException( "Cannot have subini in INI file" );

    public bool ExistKey( string section, string key ) => ExistSection( section ) && _sections[ section ].HasKey( key );

    public bool ExistSection( string section ) => _sections.ContainsKey( section );

    /// <summary>
    /// Returns false and leaves the existing section untouched when the name is taken.
    /// </summary>
    public bool CreateSection( string section )
	{
		if( ExistSection( section ) ) return false;
		_sections[ section ] = new Section( section );
		return true;
	}

	public bool RemoveSection( string section ) => ExistSection( section ) && _sections.Remove( section );


	public bool GetBool( string section, string key, bool defaultValue ) => GetBool( section, key, defaultValue, out var defaultUsed );

    /// <summary>
    /// A numeric value is tried first, so "0" reads as false and any other integer, such as "2", as
    /// true; otherwise Convert.ToBoolean accepts only "True" or "False" in any case and throws
    /// FormatException for anything else, such as "yes".
    /// </summary>
    public bool GetBool( string section, string key, bool defaultValue, out bool defaultUsed )
	{
		bool result;

		string value = GetString( section, key, Convert.ToString( defaultValue ), out defaultUsed );

		if( defaultUsed )
			return defaultValue;

		if( !long.TryParse( value, out long numValue ) )
			result = Convert.ToBoolean( value );
		else
			result = Convert.ToBoolean( numValue );

		return result;
	}


	public T GetEnum< T >( string section, string key, T defaultValue ) => GetEnum( section, key, defaultValue, out var defaultUsed );

    /// <summary>
    /// The stored number is read as a long and narrowed with Convert.ToInt32, which throws
    /// OverflowException outside the int range; a missing key returns defaultValue without calling
    /// Services.EnumFromInt.
    /// </summary>
    public T GetEnum< T >( string section, string key, T defaultValue, out bool defaultUsed )
	{
		var value = Convert.ToInt32( GetLong( section, key, Convert.ToInt64( defaultValue ), out defaultUsed ) );

		return defaultUsed ? defaultValue : Services.EnumFromInt( value, defaultValue );
	}


	public string[] GetKeys( string section ) => ExistSection( section ) ? _sections[ section ].GetKeys() : Array.Empty<string>();

	public long GetLong( string section, string key, long defaultValue ) => GetLong( section, key, defaultValue, out var defaultUsed );


	/// <summary>
	/// A present key whose value is not an integer, including an empty value, makes Convert.ToInt64
	/// throw FormatException rather than fall back to defaultValue.
	/// </summary>
	public long GetLong( string section, string key, long defaultValue, out bool defaultUsed )
	{
		var value = GetString( section, key, string.Empty, out defaultUsed );

		return defaultUsed ? defaultValue : Convert.ToInt64( value );
	}


	public string[] GetSections() => _sections.Keys.ToArray();

	public string GetString( string section, string key, string defaultValue ) => GetString( section, key, defaultValue, out var defaultUsed );


	/// <summary>
	/// A missing section and a missing key are handled alike: defaultValue comes back and
	/// defaultUsed is true.
	/// </summary>
	public string GetString( string section, string key, string defaultValue, out bool defaultUsed )
	{
		if( !ExistSection( section ) )
		{
			defaultUsed = true;
			return defaultValue;
		}

		return _sections[ section ].GetValue( key, defaultValue, out defaultUsed );
	}

    /// <summary>
    /// Returns false only when the key is missing; a present but empty value gives true with an
    /// empty list, and empty parts are dropped, so "a;;b" split on ";" gives [a, b].
    /// </summary>
    public bool GetStringList(string section, string key, string separator, out List<string> result)
	{
		result = new List< string >();
        string resultString = GetString(section, key, string.Empty, out bool deafultused);

        if( deafultused )
			return false;

		if (!string.IsNullOrEmpty(resultString))
		{
			result.AddRange(resultString.Split(
				new[] {separator}, StringSplitOptions.RemoveEmptyEntries));
		}

		return true;
	}

	public bool RemoveValue( string section, string key ) => ExistSection( section ) && _sections[ section ].RemoveKey( key );

    public bool SetBool( string section, string key, bool value ) => SetString( section, key, Convert.ToString( value ) );

    public bool SetLong( string section, string key, long value ) => SetString( section, key, Convert.ToString( value ) );

    /// <summary>
    /// Returns false without creating anything when the section does not exist.
    /// </summary>
    public bool SetString( string section, string key, string value ) => ExistSection( section ) && _sections[ section ].SetValue( key, value );

    /// <summary>
    /// A null or empty list stores nothing and returns false, so a key cannot be set to an empty
    /// list this way.
    /// </summary>
    public bool SetStringList( string section, string key, string separator, List< string > value ) =>
		value != null && value.Count > 0 && SetString( section, key, string.Join( separator, value ) );

    public string GetPath() => _filename!;

    /// <summary>
    /// An empty name is accepted only under AllowNoSection; a section with the same name is
    /// replaced by a fresh, empty one, so its keys are lost.
    /// </summary>
    public ISection? AddSection(string name)
    {
        if (name.Length > 0 || SectionHandling == SectionHandling.AllowNoSection)
		{
			Section section = new (name);
			_sections[ section.Name ] = section;

			return section;
		}

		return null;
    }

    private void LoadInternal(string? filename)
	{
		// File.Exists is false for a null path, so a file-less instance ends up here with this
		// exception.
		if( !File.Exists( filename ) )
			throw new InvalidDataException( $"Ini file does not exist: {filename}" );

		using var reader = new StreamReader( filename! );
		Read( reader );
        reader.Close();
    }

	private void Read(TextReader reader) => INIServices.Read(reader, this, SectionHandling);

	/// <summary>
	/// Writes "[name]" and then "key = value" lines with spaces around the equals sign; only stored
	/// sections and keys are written.
	/// </summary>
	private void Write( TextWriter writer )
    {
        foreach( var section in _sections )
		{
			writer.WriteLine( "[" + section.Key + "]" );
			section.Value.Serialize( writer );
		}
	}


	private sealed class Section : ISection
    {
        internal Section( string name )
		{
			Name = name;
			_content = new OrderedDictionary< string >();
		}


		internal string Name { get; }

		readonly OrderedDictionary< string > _content;


		/// <summary>
		/// Assignment through the indexer means a repeated key keeps its last value.
		/// </summary>
		public void AddContent( string key, string value ) => _content[ key ] = value;


		internal void Serialize( TextWriter writer )
		{
            foreach( var pair in _content )
				writer.WriteLine( pair.Key + " = " + pair.Value );
		}


		internal bool HasKey( string key ) => _content.ContainsKey( key );


		internal string[] GetKeys() => _content.Keys.ToArray();


		internal string GetValue( string key, string defaultValue, out bool defaultUsed )
		{
			defaultUsed = !_content.TryGetValue( key, out string? out_value );

			return defaultUsed ? defaultValue : out_value!;
		}


		internal bool SetValue( string key, string value )
		{
			if( !_content.ContainsKey( key ) )
			{
				_content[ key ] = value;
				return true;
			}

			_content[ key ] = value;
			return true;
		}


		internal bool RemoveKey( string key ) => _content.ContainsKey( key ) && _content.Remove( key );
    }

	/// <summary>
	/// Touches no file; the first Write creates it.
	/// </summary>
	public static INIFile CreateEmpty( string filename, SectionHandling sectionHandling = SectionHandling.DisallowNoSection )
	{
		return new() { _filename = filename, SectionHandling = sectionHandling };
	}

	/// <summary>
	/// No file name is kept, so this instance is meant for reading values, not for Write, Read or
	/// Remove.
	/// </summary>
	public static INIFile FromMemory( string data )
	{
		INIFile initest = new();
		StringReader reader = new(data);

		initest.Read(reader);
		reader.Close();

		return initest;
	}

	/// <summary>
	/// Sections are skipped when their name equals excludeSection ignoring case; stripData trims
	/// only spaces and tabs at both ends, and lines come out as "key=value" without the spaces
	/// Write puts in.
	/// </summary>
	public string GetAsString( bool withComments = true, bool stripData = false, string excludeSection = "" )
	{
		StringBuilder sb = new();

		foreach( var sectionKeyPair in from sectionKeyPair in _sections.Values
				let onlySectionPart = !string.Equals( sectionKeyPair.Name, excludeSection, StringComparison.InvariantCultureIgnoreCase )
				where onlySectionPart
				select sectionKeyPair )
		{
			sb.AppendLine( $"[{sectionKeyPair.Name}]" );

			foreach( var keyValuePair in sectionKeyPair.GetKeys() )
			{
				string val = sectionKeyPair.GetValue(
					keyValuePair, string.Empty, out bool defaultUsed );

				if( stripData )
					val = val.Trim( ' ', '\t' );

				sb.AppendLine( $"{keyValuePair}={val}" );
			}
		}

		return sb.ToString();
	}
}
