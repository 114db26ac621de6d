using System;
using System.Linq;
using System.Net;
using MelvoRa.Cymerel;
using MelvoRa.Msx.Frontend.Webclient.Contracts;

namespace MelvoRa.Msx.Frontend.Webclient.Exceptions
{
    /// <summary>
    ///     Exception-Klasse, welche eine gezielte Fehlerantwort an den Client
    ///     formuliert. Der Code gibt den Statuscode und Description die
    ///     ausführliche Beschreibung von diesem an
    /// </summary>
    public abstract class ExceptionWeb : Exception
    {
        /// <summary>
        /// Captured once when the exception is built, so ReasonPhrase and the time inside JsonError
        /// show the moment of the error, not the moment of reading.
        /// </summary>
        private readonly SellenorDateTime _time;
        private string _jsonDetails;
        private string _jsonErrorCode;

        /// <summary>
        ///     Erzeugung
        /// </summary>
        protected ExceptionWeb(HttpStatusCode code, string domain, string description)
        {
            StatusCode = code;
            // The Date field of JsonError reads the clock again later and can therefore differ
            // from this time.
            _time = SellenorDateTime.UtcNow;
            Domain = domain;
            Description = description;
        }

        /// <summary>
        ///     Domain
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        ///     HTTP-Statuscode
        /// </summary>
        public HttpStatusCode StatusCode { get; }

        /// <summary>
        ///     ReasonPhrase der HTTP-Antwort
        /// </summary>
        public string ReasonPhrase
        {
            // A reason phrase has to be a single line, so line breaks are replaced with spaces and
            // the text is kept to at most 512 characters.
            get
            {
                string time = CreateTimeString();
                string reason = $"[{time}][{Domain}] {NormalizeReason(Description)}";
                if (reason.Length <= 512)
                {
                    return reason;
                }

                // 509 characters plus "..." makes exactly 512.
                return reason.Substring(0, 509) + "...";
            }
        }

        /// <summary>
        ///     Error-Code im JSON, welcher sich vom HTTP-Statuscode unterscheidet
        /// </summary>
        public string ErrorCode
        {
            // ErrorCode and Details are write-only; they are only read when JsonError is built and
            // are left out when blank.
            set { _jsonErrorCode = value; }
        }

        /// <summary>
        ///     Detailangabe zum Error
        /// </summary>
        public string Details
        {
            set { _jsonDetails = value; }
        }

        /// <summary>
        ///     Description der HTTP-Antwort im JSON
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        ///     Erstellt den Base Error Response als Vorlage die dann ergänzt und gesendet werden kann.
        ///     Siehe hierfür Utils.CreateResponse
        /// </summary>
        public ResponseError JsonError
        {
            get
            {
                string time = CreateTimeString();
                // Unlike ReasonPhrase, the JSON status string keeps the description's line breaks
                // and is not shortened.
                ResponseError json = new ResponseError
                {
                    Date = SellenorDateTime.UtcNow.AsString(false, false, false) + "Z",
                    HttpStatusString = $"[{time}][{Domain}] {Description}"
                };

                if (!string.IsNullOrWhiteSpace(_jsonErrorCode))
                {
                    json.ErrorCode = _jsonErrorCode;
                }

                if (!string.IsNullOrWhiteSpace(_jsonDetails))
                {
                    json.Details = _jsonDetails;
                }

                // Keys are turned into strings with ToString, so two different keys that print the
                // same text would make ToDictionary throw.
                if (Data != null && Data.Count > 0)
                {
                    //The key/value pairs contained here are currently not passed to the server, so they are useless.
                    //However they are still stored in the Exceptions data and used for logging.

                    //Additionally, MS_LoggedBy is also already being logged, and if we send through it along with AdditionalData
                    //we will get an error 500, since MS_LoggedBy can not obviously be transferred.
                    json.AdditionalData = Data.Cast<System.Collections.DictionaryEntry>().Where(item => item.Key.ToString() != "MS_LoggedBy").ToDictionary(item => item.Key.ToString(), item => item.Value);
                }

                return json;
            }
        }

        private string CreateTimeString()
        {
            return $"{_time.TimeOfDay.AsString(false, false)}Z";
        }

        /// <summary>
        /// "\r\n" is replaced first so that a Windows line break becomes one space instead of two.
        /// </summary>
        private static string NormalizeReason(string str)
        {
            return str.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " ");
        }
    }
}
