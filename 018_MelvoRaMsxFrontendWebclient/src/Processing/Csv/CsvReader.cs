/*
 * Reads text lines from a stream and turns each one into a T through the injected converter. By
 * default the first line is a header. The single-line reads, sync and async, consume that header
 * on their first call and hand it to SetCurrentHeader, then read one data line; at the end of the
 * stream they return default. ReadAll and ReadAllAsync collect every remaining line into a list.
 * All methods share one StreamReader position and one header flag, so mixed calls carry on where
 * the last call stopped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using MelvoRa.Cymerel.IO;

namespace MelvoRa.Msx.Frontend.Webclient.Processing.Csv;

public class CsvReader<T> : ICsvReader<T>, IDisposable
{
	private readonly StreamReader _streamReader;

	protected readonly IFromCsvEntryConverter<T> FromCsvEntryConverter;

	/// <summary>
	/// Set once the header line has gone to the converter; every read method checks it, so the
	/// header is consumed only once.
	/// </summary>
	private bool _hasHeaderRead;

	/// <summary>
	/// When false, no line goes to SetCurrentHeader and the first line is converted like any other.
	/// </summary>
	public bool HasHeaderLine { get; set; } = true;

	public CsvReader(Stream inputStream, IFromCsvEntryConverter<T> fromCsvEntryConverter,
			Encoding encoding = null)
	{
		if (inputStream is null)
		{
			throw new ArgumentNullException(nameof(inputStream));
		}

		var encodingToUse = encoding ?? Encoding.UTF8;
		_streamReader = new StreamReader(inputStream, encodingToUse);

		FromCsvEntryConverter = fromCsvEntryConverter ?? throw new ArgumentNullException(nameof(fromCsvEntryConverter));
	}

	/// <summary>
	/// The MemoryStream is owned by the StreamReader and is closed when this reader is disposed.
	/// </summary>
	public CsvReader(byte[] input, IFromCsvEntryConverter<T> fromCsvEntryConverter, Encoding encoding = null) : this(new MemoryStream(input), fromCsvEntryConverter, encoding)
	{
	}

	/// <summary>
	/// Counts read attempts, header included; after the header and one data row it is 2, and a
	/// ReadLine that hits the end of the stream still adds one.
	/// </summary>
	public int CurrentLine
	{
		get;
		private set;
	}

	public async Task<T> ReadLineAsync()
	{
		// On an empty stream the header read yields null, and that null is passed to
		// SetCurrentHeader.
		if (IsHeaderNeedRead())
		{
			IncrementCurrentLine();
			var csvEntriesAsString = await _streamReader.ReadLineAsync().ConfigureAwait(false);

			FromCsvEntryConverter.SetCurrentHeader(csvEntriesAsString);
			_hasHeaderRead = true;
		}

		IncrementCurrentLine();
		var entityFromCsv = await _streamReader.ReadLineAsync().ConfigureAwait(false);

		// Returns default(T) at the end of the stream, for example null for reference types, which
		// callers can use to stop looping.
		return ConvertOrDefault(entityFromCsv);
	}

	private int IncrementCurrentLine()
	{
		return CurrentLine++;
	}

	private T ConvertOrDefault(string entityFromCsv)
	{
		return entityFromCsv is not null ? FromCsvEntryConverter.Convert(entityFromCsv) : default;
	}

	private bool IsHeaderNeedRead()
	{
		return HasHeaderLine && !_hasHeaderRead;
	}

	public T ReadLine()
	{
		if (IsHeaderNeedRead())
		{
			IncrementCurrentLine();
			var csvEntriesAsString = _streamReader.ReadLine();

			FromCsvEntryConverter.SetCurrentHeader(csvEntriesAsString);
			_hasHeaderRead = true;
		}

		IncrementCurrentLine();
		var entityFromCsv = _streamReader.ReadLine();

		return ConvertOrDefault(entityFromCsv);
	}

	public async Task<IEnumerable<T>> ReadAllAsync()
	{
		var convertedEntities = new List<T>();

		// The header check runs inside the loop, so when no header has been read yet, the first
		// line returned becomes the header and is not converted.
		while (await _streamReader.ReadLineAsync().ConfigureAwait(false) is { } csvEntriesAsString)
		{
			if (IsHeaderNeedRead())
			{
				IncrementCurrentLine();
				FromCsvEntryConverter.SetCurrentHeader(csvEntriesAsString);
				_hasHeaderRead = true;
			}
			else
			{
				IncrementCurrentLine();
				var convertedEntry = FromCsvEntryConverter.Convert(csvEntriesAsString);
				convertedEntities.Add(convertedEntry);
			}
		}

		return convertedEntities;
	}

	public IEnumerable<T> ReadAll()
	{
		var convertedEntities = new List<T>();

		while (_streamReader.ReadLine() is { } csvEntriesAsString)
		{
			if (IsHeaderNeedRead())
			{
				IncrementCurrentLine();
				FromCsvEntryConverter.SetCurrentHeader(csvEntriesAsString);
				_hasHeaderRead = true;
			}
			else
			{
				IncrementCurrentLine();
				var convertedEntry = FromCsvEntryConverter.Convert(csvEntriesAsString);
				convertedEntities.Add(convertedEntry);
			}
		}

		return convertedEntities;
	}

	public void Dispose()
	{
		_streamReader?.Dispose();
	}
}
