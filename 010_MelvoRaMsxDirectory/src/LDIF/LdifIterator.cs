/*
 * Enumerates an LDIF file as logical lines. A physical line that starts with a space or tab is
 * folded onto the line before it, after its first character is dropped. The enumerator opens the
 * file in its constructor and closes it in Dispose. LdifParser gets one from GetEnumerator and
 * walks it with foreach.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace MelvoRa.Msx.Directory.LDIF
{
    [DebuggerDisplay("{DebuggerDisplayString,nq}")]
    internal class LdifIterator : IEnumerator<LdifLine>
    {
        private int _lineNo, _currLineNo;
        private string _line;
        readonly string _filename;
        /// <summary>
        /// Stored as ints because StreamReader.Peek returns the next character as an int, or -1 at
        /// end of stream.
        /// </summary>
        private static readonly int[] Whitespace = { ' ', '\t' };
        StreamReader _myFile;

        public LdifIterator(string filename)
        {
            _filename = filename;
            _myFile = File.OpenText(_filename);
        }

        /// <summary>
        /// Each read builds a fresh LdifLine from the current state; the lines are not cached.
        /// </summary>
        public LdifLine Current => new LdifLine(_line, _lineNo, _currLineNo);


        object IEnumerator.Current => new LdifLine(_line, _lineNo, _currLineNo);

        public void Dispose()
        {
            _myFile.Close();
        }

        public bool MoveNext()
        {
            if (_myFile.EndOfStream)
            {
                _line = string.Empty;
                return false;
            }

            _currLineNo += 1;
            _lineNo = _currLineNo;
            _line = _myFile.ReadLine();
            while (!_myFile.EndOfStream && Whitespace.Contains(_myFile.Peek()))
            {
                _currLineNo += 1;
                var spaceline = _myFile.ReadLine();
                // Drops exactly one leading whitespace character, so any further indentation stays
                // part of the value.
                spaceline = spaceline.Substring(1, spaceline.Length - 1);
                _line += spaceline;
            }

            // An empty line in the middle of the file still returns true, because blank lines
            // separate records. Only an empty final line ends the iteration.
            return ((!string.IsNullOrEmpty(_line) || !_myFile.EndOfStream));
        }

        public void Reset()
        {
            _myFile.Close();
            _myFile = File.OpenText(_filename);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string DebuggerDisplayString
        {
            get
            {
                var lines = $"{_lineNo}" + (_currLineNo != _lineNo ? "-" + _currLineNo : "");
                return $"Ldif ({lines}): {(_line.Length > 20 ? _line.Substring(0, 20) + "..." : _line)}";
            }
        }
    }
}
