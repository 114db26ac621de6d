using MelvoRa.Cymerel.Logging;

namespace MelvoRa.Cymerel
{
    using System.Collections.Generic;
    using Collections;

    /// <summary>
    /// Routes each dequeued response to the ticket registered under its id; responses with no
    /// ticket count as expired.
    /// </summary>
    public class ResponseMonitorWorker<responseType> : QueueWorker<responseType>
    {
        private Dictionary<string, ResponseTicket<responseType>> _tickets;
        private readonly RequestResponseQueueDelegates.getTicketIdFromResponseHandler _getTicketIdFromResponse;
        private readonly RequestResponseQueueDelegates.responseExpiredHandler _responseExpired;

        public ResponseMonitorWorker(IWorkerQueue<responseType> workerQueue,
            RequestResponseQueueDelegates.getTicketIdFromResponseHandler getTicketIdFromResponse,
            RequestResponseQueueDelegates.responseExpiredHandler responseExpired) : base(workerQueue)
        {
            _getTicketIdFromResponse = getTicketIdFromResponse;
            _responseExpired = responseExpired;
        }

        /// <summary>
        /// The dictionary is created on the worker thread at start, so tickets can only be added
        /// after Start has run Initialize.
        /// </summary>
        protected override void Initialize()
        {
            this._tickets = new Dictionary<string, ResponseTicket<responseType>>();
        }

        public override void ProcessQueueElement(responseType item)
        {
            string ticketid = "unknown ticket Id";
            try
            {
                // If the id delegate throws, ticketid keeps its placeholder text only for the log,
                // and the exception is not caught here.
                ticketid = _getTicketIdFromResponse(item);
                _tickets[ticketid].SetResponseReady(item);
            }
            catch (KeyNotFoundException)
            {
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
            _tickets.Clear();
        }

        /// <summary>
        /// Throws on a duplicate id; the dictionary has no lock, so concurrent calls with the
        /// worker thread are not synchronised.
        /// </summary>
        public void AddTicket(string id, ResponseTicket<responseType> ticket)
        {
            _tickets.Add(id, ticket);
        }

        public void RemoveTicket(string id)
        {
            _tickets.Remove(id);
        }
    }
}
