/*
 * Matches responses read from a queue to waiting request tickets. Callers register a ticket under
 * an id; the worker thread gets the id from each response through a delegate and marks the
 * matching ticket ready with that response. A response with no registered ticket counts as
 * expired: it is logged and passed to an optional callback. The ticket dictionary is shared
 * between the worker thread and callers under a lock.
 */
using MelvoRa.Cymerel.Logging;

namespace MelvoRa.Cymerel
{
    using System.Collections.Generic;
    using Collections;

    public class ResponseMonitorWorker<responseType> : QueueWorker<responseType>
    {
        private Dictionary<string, ResponseTicket<responseType>> _tickets;
        private readonly object _ticketsLock = new object();
        private readonly RequestResponseQueueDelegates.getTicketIdFromResponseHandler _getTicketIdFromResponse;
        private readonly RequestResponseQueueDelegates.responseExpiredHandler _responseExpired;

        public ResponseMonitorWorker(IWorkerQueue<responseType> workerQueue,
            RequestResponseQueueDelegates.getTicketIdFromResponseHandler getTicketIdFromResponse,
            RequestResponseQueueDelegates.responseExpiredHandler responseExpired) : base(workerQueue)
        {
            _getTicketIdFromResponse = getTicketIdFromResponse;
            _responseExpired = responseExpired;
        }

        protected override void Initialize()
        {
            // This runs on the worker thread when it starts, so the worker must be started before
            // AddTicket or RemoveTicket is called.
            this._tickets = new Dictionary<string, ResponseTicket<responseType>>();
        }

        public override void ProcessQueueElement(responseType item)
        {
            // The placeholder keeps the log text meaningful if the id delegate itself throws
            // KeyNotFoundException.
            string ticketid = "unknown ticket Id";
            try
            {
                ticketid = _getTicketIdFromResponse(item);
                ResponseTicket<responseType> ticket;
                lock (_ticketsLock)
                {
                    ticket = _tickets[ticketid];
                }
                // Called after leaving the lock, so the ticket's work does not hold the
                // dictionary.
                ticket.SetResponseReady(item);
            }
            catch (KeyNotFoundException)
            {
                // Other exceptions pass up to the worker loop and end its thread.
                Log.CSB.InfoFormat("Response to Request '{0}' is expired. Ignoring", ticketid);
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

        /// <summary>
        /// Throws on a duplicate id; access to the dictionary is synchronised with the
        /// worker thread by a lock.
        /// </summary>
        public void AddTicket(string id, ResponseTicket<responseType> ticket)
        {
            lock (_ticketsLock)
            {
                _tickets.Add(id, ticket);
            }
        }

        public void RemoveTicket(string id)
        {
            lock (_ticketsLock)
            {
                _tickets.Remove(id);
            }
        }
    }
}
