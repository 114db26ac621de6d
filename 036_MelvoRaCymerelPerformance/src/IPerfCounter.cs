/*
 * Describes one performance counter: where it lives, an integer sample and disposal.
 */
using System;

namespace MelvoRa.Cymerel.Performance
{
    public interface IPerfCounter : IDisposable
    {
        string Machine { get; }
        string Category { get; }
        string CounterName { get; }
        string Instance { get; }
        int GetValue ();
    }
}
