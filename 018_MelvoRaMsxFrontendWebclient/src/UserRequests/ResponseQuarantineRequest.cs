using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ObjAccess.Poco;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.UserRequests
{
    /// <summary>
    /// Response Quarantine Request.
    /// </summary>
    public class ResponseQuarantineRequest : ResponseUserRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseQuarantineRequest" /> class.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="locationKey"></param>
        public ResponseQuarantineRequest(string type, Root.UserRequestAction action, string locationKey)
        {
            this.QuarantineType = type;
            // The action enum is sent as its name rather than its number.
            this.Action = action.ToString();
            this.LocationKey = locationKey;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseQuarantineRequest" /> class.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="taskLocation">The task location.</param>
        /// <param name="it">The quarantine item</param>
        public ResponseQuarantineRequest(string type, Root.UserRequestAction action, QuarantineItem it,
            Uri taskLocation = null)
        {
            this.QuarantineType = type;
            // TaskLocation has only a getter, so it can be set in this constructor alone; the
            // other constructors leave it null.
            this.TaskLocation = taskLocation;
            this.Action = action.ToString();
            this.LocationKey = it.LocationKey;
            // ID is turned into text so the JSON reply carries the key as a string.
            this.ItemKey = it.ID.ToString();
            this.Sender = it.Sender;
            // Recipients is stored as one delimited string; it is split on the schema's split
            // character and empty pieces are dropped, so "a;;b;" with ';' gives two entries. A
            // null Recipients string would throw here.
            this.Recipients = it.Recipients.Split(new[] { QuarantineItem.MemberSchema.Recipients.SplitChar },
                StringSplitOptions.RemoveEmptyEntries);
            this.Subject = it.Subject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseQuarantineRequest" /> class.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="changeLog">The change log.</param>
        /// <param name="locationKey"></param>
        public ResponseQuarantineRequest(string type, Root.UserRequestAction action, ICollection<ChangeLog> changeLog,
            string locationKey)
        {
            this.QuarantineType = type;
            this.Action = action.ToString();
            // The change log is serialized only when not null; an empty collection still appears
            // as an empty array.
            this.ChangeLog = changeLog;
            this.LocationKey = locationKey;
        }

        /// <summary>
        /// Gets or sets the type of the quarantine email or sms.
        /// </summary>
        public string QuarantineType { get; set; }

        /// <summary>
        /// Gets the location of the accepted task.
        /// </summary>
        public Uri TaskLocation { get; }


        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// Gets or sets the change log.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<ChangeLog> ChangeLog { get; set; }

        /// <summary>
        /// Gets or sets the key of the location item.
        /// </summary>
        public string LocationKey { get; set; }

        /// <summary>
        /// Gets or sets the item key.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ItemKey { get; set; }

        /// <summary>
        /// Gets or sets the sender.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Sender { get; set; }

        /// <summary>
        /// Gets or sets the recipients.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<string> Recipients { get; set; }

        /// <summary>
        /// Gets or sets the subject.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Subject { get; set; }

        /// <summary>
        /// Gets or sets the address of the response sentQuarantine email.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SentTo { get; set; }
    }
}
