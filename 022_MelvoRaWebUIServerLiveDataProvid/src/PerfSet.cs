/*
 * Identifies one performance counter request by computer, category, name and instance, together
 * with its buffer size and sampling interval. It serves as the key in GlobalBuffer and in the
 * host's watcher map. Equality covers all six fields, so the same counter requested with another
 * buffer size or interval is a separate key with its own watcher and buffer. Computer is
 * upper-cased, so "srv1" and "SRV1" match.
 */
using System;
using MelvoRa.WebUI.Server.LiveDataProvider.Lib;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Server
{
    internal class PerfSet
    {
        internal PerfSet(string computer, PerfDataParams param)
        {
            Computer = computer.ToUpperInvariant(); // dns names are case insensitive
            Category = param.Category;
            Name = param.Name;
            Instance = param.Instance;
            BufferSize = param.BufferSize;
            // An interval of zero or less is raised to 1; for example, -5 becomes 1.
            Interval = param.Interval <= 0 ? 1 : param.Interval;
        }

        internal PerfSet(string computer, string category, string name, string instance, int bufferSize, int interval)
        {
            Computer = computer.ToUpperInvariant(); // dns names are case insensitive
            Category = category;
            Name = name;
            Instance = instance;
            BufferSize = bufferSize;
            Interval = interval <= 0 ? 1 : interval;
        }
        
        internal string Computer { get; private set; }
        internal string Category { get; private set; }
        internal string Name { get; private set; }
        internal string Instance { get; private set; }
        internal int BufferSize { get; private set; }
        internal int Interval { get; private set; }

        internal string AsString()
        {
            return string.Format("Computer='{0}'; Category='{1}'; Name='{2}'; Instance='{3}'; BufferSize={4}; Interval={5}",
                Computer,
                Category,
                Name,
                Instance,
                BufferSize,
                Interval);
        }

        public static bool operator ==(PerfSet a, PerfSet b)
        {
            // Both operators delegate to the left operand's Equals.
            return a.Equals(b);
        }

        public static bool operator !=(PerfSet a, PerfSet b)
        {
            return !a.Equals(b);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash is built from the same six fields joined with underscores, so equal
                // sets build the same string and get the same hash.
                return (Computer + "_" + Category + "_" + Name + "_" + Instance + "_" + BufferSize.ToString() + "_" + Interval.ToString()).GetHashCode();
            }
        }

        public override bool Equals(object obj)
        {
            PerfSet p = obj as PerfSet;

            // Category, name and instance compare ordinally and case-sensitively; only Computer is
            // normalised.
            return
                Computer.Equals(p.Computer) &&
                Category.Equals(p.Category) &&
                Name.Equals(p.Name) &&
                Instance.Equals(p.Instance) &&
                BufferSize.Equals(p.BufferSize) &&
                Interval.Equals(p.Interval);
        }
    }
}
