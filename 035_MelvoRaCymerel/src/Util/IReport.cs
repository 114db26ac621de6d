/*
 * Declares a report that collects lines, with verbose-only variants and adding another report's
 * lines under a prefix.
 */
namespace MelvoRa.Cymerel.Util
{
    public interface IReport
    {
        string[] Reports { get; }
        bool Verbose { get; }
        bool Empty { get; }
        string AsString();
        void Add(string str);
        void AddVerbose(string str);
        void Add(IReport rep, string prefix = "");
        void AddVerbose(IReport rep, string prefix = "");
    }
}
