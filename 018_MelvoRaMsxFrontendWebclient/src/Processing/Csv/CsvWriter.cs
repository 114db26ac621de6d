/*
 * Writes CSV text to a stream through a StreamWriter and hands the header and each entity's line
 * to the supplied converter. Lines end with the chosen line break, Unix by default, and text is
 * encoded as UTF-8 unless another encoding is given. Callers write the header first if they want
 * one, then append entities, then flush or dispose, because output stays buffered in the
 * StreamWriter until then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MelvoRa.Cymerel.IO;
using MelvoRa.Cymerel.Util;
namespace MelvoRa.Msx.Frontend.Webclient.Processing.Csv
{
    public class CsvWriter<T> : ICsvWriter<T>, IDisposable
    {
        private readonly IToCsvEntryConverter<T> _entryConverter;
        private readonly StreamWriter _streamWriter;
        public CsvWriter(Stream stream, IToCsvEntryConverter<T> entryConverter, Encoding? encoding = null, CsvLineBreak? csvLineBreak=null)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));

            _entryConverter = entryConverter ?? throw new ArgumentNullException(nameof(entryConverter));
            
            // Default values
            var actualEncoding = encoding ?? Encoding.UTF8;
            var actualCsvLineBreak = csvLineBreak ?? CsvLineBreak.Unix;
            
            // The StreamWriter takes ownership of the stream, so disposing this writer also closes
            // the stream.
            _streamWriter = new StreamWriter(stream, actualEncoding)
            {
                NewLine = actualCsvLineBreak.Character
            };
        }
        public async Task WriteHeaderAsync()
        {
            var header = _entryConverter.HeaderForType;
            await _streamWriter.WriteLineAsync(header).ConfigureAwait(false);
        }
        /// <summary>
        /// Needed before reading the written content back from the stream while this writer is
        /// still open.
        /// </summary>
        public async Task FlushAsync()
        {
            await _streamWriter.FlushAsync();
        }
        public async Task AppendAsync(T content)
        {
            if (content == null) throw new ArgumentNullException(nameof(content));
            var entry = _entryConverter.Convert(content);
            await _streamWriter.WriteLineAsync(entry).ConfigureAwait(false);
        }
        public async Task AppendAsync(IEnumerable<T> content)
        {
            if (content == null) throw new ArgumentNullException(nameof(content));
            // Entities are converted lazily, one at a time as each line is written.
            var entries = content.Select(c => _entryConverter.Convert(c));
            foreach (var entry in entries)
            {
                await _streamWriter.WriteLineAsync(entry).ConfigureAwait(false);
            }
        }
        public void Dispose()
        {
            _streamWriter?.Dispose();
        }
    }
}
