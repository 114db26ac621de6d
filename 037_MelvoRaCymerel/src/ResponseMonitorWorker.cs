/*
 * Routes each response taken from the queue to the ticket registered under the id that the
 * supplied delegate extracts from it. Callers register tickets with AddTicket and remove them with
 * RemoveTicket. A response whose id has no ticket counts as expired: it is logged and passed to
 * the optional expiry delegate. Every access to the ticket map is serialized by one lock.
 */
namespace MelvoRa.Cymerel
{
    using System.Collections.Generic;

    using Collections;

    using Logging;

    /// <summary>
    ///     Worker that processes all received <see cref="ResponseTicket" />s.
    ///     When a response arrives, the corresponding response ticket gets activated and a thread waiting in
    ///     ResponseTicket.GetResponse() continues execution.
    /// </summary>
    public class ResponseMonitorWorker<TResponse> : QueueWorker<TResponse>
    {
        private readonly RequestResponseQueueDelegates.getTicketIdFromResponseHandler _getTicketIdFromResponse;
        private readonly RequestResponseQueueDelegates.responseExpiredHandler _responseExpired;

        /// <summary>
        /// Created in Initialize on the worker thread and cleared in Terminate, so it exists only
        /// while the worker is running.
        /// </summary>
        private Dictionary<string, ResponseTicket<TResponse>> _tickets;

        private readonly object _ticketsLock = new object();

        public ResponseMonitorWorker(
            IWorkerQueue<TResponse> workerQueue,
            RequestResponseQueueDelegates.getTicketIdFromResponseHandler getTicketIdFromResponse,
            RequestResponseQueueDelegates.responseExpiredHandler responseExpired)
            : base(workerQueue)
        {
            _getTicketIdFromResponse = getTicketIdFromResponse;
            _responseExpired = responseExpired;
        }

        protected override void Initialize()
        {
            lock (_ticketsLock)
            {
                _tickets = new Dictionary<string, ResponseTicket<TResponse>>();
            }
        }

        public override void ProcessQueueElement(TResponse item)
        {
            // Kept for the log message when the lookup fails before an id is obtained.
            var ticketId = "unknown ticket Id";

            try
            {
                ticketId = _getTicketIdFromResponse(item);
                ResponseTicket<TResponse> ticket;
                lock (_ticketsLock)
                {
                    // The indexer throws KeyNotFoundException for an unknown id, which the catch
                    // below treats as an expired response.
                    ticket = _tickets[ticketId];
                }
                // Called outside the lock, so signalling the waiting thread does not block other
                // ticket changes.
                ticket.SetResponseReady(item);
            }
            catch (KeyNotFoundException)
            {
                Log.CSB.InfoFormat("Response to Request '{0}' is expired. Ignoring", ticketId);
                // The expiry delegate is optional; when it is null, expired responses are only
                // logged.
                if (_responseExpired != null)
                {
                    Log.CSB.Info("Calling ResponseExpired delegate");
                    _responseExpired(item);
                }
            }
        }

        protected override void Terminate()
        {
            lock (_ticketsLock)
            {
                _tickets.Clear();
            }
        }

        public void AddTicket(string id, ResponseTicket<TResponse> ticket)
        {
            lock (_ticketsLock)
            {
                // Dictionary.Add throws ArgumentException if a ticket is already registered under
                // this id.
                _tickets.Add(id, ticket);
            }
        }

        public void RemoveTicket(string id)
        {
            lock (_ticketsLock)
            {
                // Removing an id that is not present is a no-op.
                _tickets.Remove(id);
            }
        }
    }
}
