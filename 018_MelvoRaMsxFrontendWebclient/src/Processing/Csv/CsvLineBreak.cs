/*
 * Gives a fixed choice of two line-break kinds, each a shared static instance whose Character
 * returns its terminator string.
 */
using MelvoRa.Cymerel.Seedwork;

namespace MelvoRa.Msx.Frontend.Webclient.Processing.Csv
{
    public abstract class CsvLineBreak : Enumeration
    {
        public static readonly CsvLineBreak Unix = new UnixCsvLineBreak();
        public static readonly CsvLineBreak Windows = new WindowsCsvLineBreak();

        public abstract string Character { get; }

        /// <summary>
        /// The constructor is private, so only the nested sealed classes can derive, which keeps
        /// Unix and Windows as the only instances.
        /// </summary>
        private CsvLineBreak(int id, string name) : base(id, name)
        {
        }

        private sealed class UnixCsvLineBreak : CsvLineBreak
        {
            /// <summary>
            /// Unix passes id 0 and Windows passes id 1, each with its name, to the Enumeration
            /// base.
            /// </summary>
            public UnixCsvLineBreak() : base(0, "UnixLineBreak")
            {
            }

            public override string Character => "\n";
        }

        private sealed class WindowsCsvLineBreak : CsvLineBreak
        {
            public WindowsCsvLineBreak() : base(1, "WindowsLineBreak")
            {
            }

            public override string Character => "\r\n";
        }
    }
}
