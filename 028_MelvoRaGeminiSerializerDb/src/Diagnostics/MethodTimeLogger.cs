using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace MelvoRa.Gemini.Serializer.Db.Diagnostics;

/// <summary>
/// Simple method benchmarker
/// <para>It requires some method to log the result though</para>
/// </summary>
public static class MethodTimeLogger
{
    static Action<MethodBase, long> _log;
    public static void SetLogger(Action<MethodBase, long> f) => _log = f;
    /// <summary>
    /// Does nothing until SetLogger is called; passing null to SetLogger turns logging off again.
    /// </summary>
    public static void Log(MethodBase methodBase, long milliseconds) => _log?.Invoke(methodBase, milliseconds);
}
