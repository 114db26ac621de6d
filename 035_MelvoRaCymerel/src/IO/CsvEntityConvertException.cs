/*
 * A serializable Exception subtype with no state of its own, offering the usual constructor set
 * that forwards to Exception.
 */
using System;
using System.Runtime.Serialization;
#nullable enable

namespace MelvoRa.Cymerel.IO;

[Serializable]
public class CsvEntityConvertException : Exception
{
    public CsvEntityConvertException()
    {
    }

    public CsvEntityConvertException(string message)
        : base(message)
    {
    }

    public CsvEntityConvertException(string message, Exception inner)
        : base(message, inner)
    {
    }

    /// <summary>
    /// Rebuilds the exception from serialization data.
    /// </summary>
    protected CsvEntityConvertException(
        SerializationInfo info,
        StreamingContext context)
        : base(info, context)
    {
    }
}
