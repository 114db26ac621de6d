/*
 * A format exception whose message quotes the time period name that was not recognized.
 */
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Commons
{
    public sealed class IllegalTimePeriodException : FormatException
    {
        public IllegalTimePeriodException(string period) : base($"Unknown time period \"{period}\"!")
        {
            
        }
    }
}
