/*
 * Holds one buffered performance sample: either a counter value or the exception that replaced it.
 * Each sample is stamped with local time when it is built.
 */
using System;
using MelvoRa.Cymerel;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Server
{
    internal class DataSet
    {
        public DataSet(int value)
        {
            Value = value;
            Timestamp = SellenorDateTime.Now;
        }

        public DataSet(Exception ex)
        {
            Error = ex;
            Timestamp = SellenorDateTime.Now;
        }

        /// <summary>
        /// Null for samples built from a value, so readers test it to pick error or value.
        /// </summary>
        public Exception Error { get; protected set; }

        public SellenorDateTime Timestamp { get; }

        public int Value { get; }
    }
}
