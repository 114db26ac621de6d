/*
 * Flattens an exception and its chain of InnerException values into messages, outermost first,
 * returned either as a list or joined by a separator.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace System
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// A null exception gives an empty list. Only the InnerException chain is followed, so the
        /// other inner exceptions of an AggregateException are not listed.
        /// </summary>
        public static List<string> GetAllErrMessages(this Exception exception, bool detailed = false)
        {
            if (exception == null)
            {
                return new List<string>();
            }

            var allErrMessages = new List<string>();
            var str = ComposeExceptionMessage(exception, detailed);
            allErrMessages.Add(str);

            for (var innerException = exception.InnerException;
                 innerException != null;
                 innerException = innerException.InnerException)
            {
                var concatenatedMessage = ComposeExceptionMessage(innerException, detailed);
                allErrMessages.Add(concatenatedMessage);
            }

            return allErrMessages;
        }

        /// <summary>
        /// A null exception gives an empty string, because the list overload returns an empty list.
        /// </summary>
        public static string GetAllErrMessages(this Exception exception, string separator, bool detailed = false)
        {
            var allErrMessages = exception.GetAllErrMessages(detailed);
            return string.Join(separator, allErrMessages);
        }

        /// <summary>
        /// With detailed set, exception.ToString() is appended. That adds the type and stack trace,
        /// so inner messages can also appear inside an outer entry.
        /// </summary>
        private static string ComposeExceptionMessage(Exception exception, bool detailed)
        {
            var sb = new StringBuilder(exception.Message);

            if (detailed) sb.Append(" [Details: " + exception + "]");

            return sb.ToString();
        }
    }
}
