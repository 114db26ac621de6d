/*
 * Keeps lines in an inner Report built with the same verbose flag and echoes each added line to
 * standard output.
 */
using System;

namespace MelvoRa.Cymerel.Util
{
    /// <summary>
    /// A report that also writes every line it keeps to standard output as it is added.
    /// </summary>
    public class ReportStdOut : IReport
    {
        private readonly Report _report;

        public ReportStdOut(bool verbose = false)
        {
            _report = new Report(verbose);
        }

        public string[] Reports => _report.Reports;
        public bool Verbose => _report.Verbose;
        public bool Empty => _report.Empty;
        public string AsString() => _report.AsString();

        public void Add(string str)
        {
            _report.Add(str);
            Console.Out.WriteLine(str);
        }

        public void AddVerbose(string str)
        {
            // Verbose lines pass through Add, so they are stored and echoed only when Verbose is
            // on.
            if (Verbose) Add(str);
        }

        public void Add(IReport rep, string prefix = "")
        {
            // Each line of the other report is added and echoed separately, with the prefix in
            // front.
            foreach (string line in rep.Reports) Add(prefix + line);
        }

        public void AddVerbose(IReport rep, string prefix = "")
        {
            if (Verbose) Add(rep, prefix);
        }
    }
}
