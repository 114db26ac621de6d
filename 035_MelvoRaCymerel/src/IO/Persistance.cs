/*
 * Ties the lifetime of a file or directory to a using block: on Dispose the path is deleted unless
 * ToKeep is set. The factories choose between a file that must already exist, a file that may or
 * may not exist, and a directory deleted with or without its contents. Delete failures are logged
 * and swallowed, so Dispose does not throw for them.
 */
using MelvoRa.Cymerel.Logging;
using System;
using System.IO;
#nullable enable
#pragma warning disable 612, 618

namespace MelvoRa.Cymerel.IO;

#pragma warning disable CA1001 // Disposable fields should be disposed
public class Persistance : IDisposable
#pragma warning restore CA1001 // Disposable fields should be disposed
{
	readonly bool _isdirectory;
	readonly bool _recursivedelete;

	string _path;

	private Persistance( string path, bool tokeep, bool filemustexist, bool isdir, bool recursivedelete )
    {
		_path = path;
		ToKeep = tokeep;
		_isdirectory = isdir;
		_recursivedelete = recursivedelete;

		// Only files are checked for existence here; a directory path is accepted whether or not
		// it exists.
		if( !_isdirectory )
		{
			if( filemustexist && !File.Exists( _path ) )
			{
				throw new Exception( $"File '{_path}' does not exists" );
			}
		}

		Log.CYMEREL.DebugFormat(
			@"Creating Persistance on '{0}', ToKeep={1}, IsDir={2}, RecursiveDel={3}",
			_path, ToKeep, _isdirectory, _recursivedelete );
	}


	/// <summary>
	/// Can be changed up to the moment of Dispose, for example set to true once a temporary result
	/// should be kept.
	/// </summary>
	public bool ToKeep { get; set; }


	/// <summary>
	/// Filename and Directoryname read and write the same path; which one is used makes no
	/// difference to Dispose.
	/// </summary>
	public string Filename
	{
		get => _path;
        set
		{
			Log.CYMEREL.DebugFormat( "Reset Filename to '{0}'", value );
			_path = value;
		}
	}


	public string Directoryname
	{
		get => _path;
        set
		{
			Log.CYMEREL.DebugFormat( "Reset Directoryname to '{0}'", value );
			_path = value;
		}
	}


	public void Dispose()
	{
		if( ToKeep )
		{
			Log.CYMEREL.Debug( "ToKeep=TRUE nothing to do" );
			return;
		}

		if( string.IsNullOrEmpty( _path ) )
		{
			Log.CYMEREL.WarnFormat( "Path is NULL - not deleting anything" );
			return;
		}

		// Errors such as a missing path, a non-empty directory without recursive delete, or a
		// locked file end up in the catch below and are only logged.
		try
		{
			if( _isdirectory )
			{
				Log.CYMEREL.DebugFormat( "Deleting directory '{0}', recursive={1}", _path,_recursivedelete );
				Directory.Delete( _path, _recursivedelete );
			}
			else
			{
				Log.CYMEREL.DebugFormat( "Deleting file '{0}'", _path );
				File.Delete( _path );
			}
		}
		catch( Exception e )
		{
			Log.CYMEREL.ErrorFormat( "Delete guarded path '{0}' failed", e, _path );
		}
	}


	public static Persistance CreateFromFile( string filename, bool tokeep ) => new(filename, tokeep, true, false, false);


    public static Persistance CreateFromDirectory( string dirname, bool tokeep, bool recursivedelete ) =>
        new(dirname, tokeep, false, true, recursivedelete);


    // Filename may exist
    public static Persistance CreateToSecureFile( string filename, bool tokeep ) => new(filename, tokeep, false, false, false);
}
