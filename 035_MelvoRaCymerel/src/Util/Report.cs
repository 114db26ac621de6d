using System;
using System.Collections.Generic;

namespace MelvoRa.Cymerel.Util
{
    /// <summary>
    /// Collects report lines in order. Verbose lines are kept only when verbose is set; every line
    /// gets the prefix and, if asked, a time stamp.
    /// </summary>
    public class Report : IReport
    {
        private readonly List<string> _lines = new List<string>();
        private readonly string _prefix;
        private readonly bool _timestamp;

        public Report(bool verbose = false, string prefix = "", bool timestamp = false)
        {
            Verbose = verbose;
            _prefix = prefix ?? string.Empty;
            _timestamp = timestamp;
        }

        public string[] Reports => _lines.ToArray();
        public bool Verbose { get; }
        public bool Empty => _lines.Count == 0;

        public string AsString() => string.Join(Environment.NewLine, _lines);

        public void Add(string str) => _lines.Add((_timestamp ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") : "") + _prefix + str);

        public void AddVerbose(string str)
        {
            if (Verbose) Add(str);
        }

        public void Add(IReport rep, string prefix = "")
        {
            foreach (string line in rep.Reports) _lines.Add(_prefix + prefix + line);
        }

        public void AddVerbose(IReport rep, string prefix = "")
        {
            if (Verbose) Add(rep, prefix);
        }
    }
}
