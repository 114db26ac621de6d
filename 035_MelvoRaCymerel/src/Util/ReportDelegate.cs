namespace MelvoRa.Cymerel.Util
{
    /// <summary>
    /// Passes every line on to a parent report with a prefix in front; the lines added here are
    /// also kept for Reports. Verbose follows the parent.
    /// </summary>
    public class ReportDelegate : IReport
    {
        private readonly IReport _parent;
        private readonly string _prefix;
        private readonly Report _own;

        public ReportDelegate(IReport parent, string prefix = "")
        {
            _parent = parent;
            _prefix = prefix ?? string.Empty;
            _own = new Report(parent.Verbose);
        }

        public string[] Reports => _own.Reports;
        public bool Verbose => _parent.Verbose;
        public bool Empty => _own.Empty;
        public string AsString() => _own.AsString();

        public void Add(string str)
        {
            _own.Add(str);
            _parent.Add(_prefix + str);
        }

        public void AddVerbose(string str)
        {
            if (Verbose) Add(str);
        }

        public void Add(IReport rep, string prefix = "")
        {
            foreach (string line in rep.Reports) Add(prefix + line);
        }

        public void AddVerbose(IReport rep, string prefix = "")
        {
            if (Verbose) Add(rep, prefix);
        }
    }
}
