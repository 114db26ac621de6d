/*
 * Describes a user login or logout as a changelog entry. UserLogInOutLogData captures the user's
 * display name, unique ID, the session auth key as SessionId, and an optional impersonation
 * context ID. UserLogInOutChangeLogEntry wraps that data, picks the login or logout action code
 * from IsLogin, and marks its content as nested JSON. AsString serializes only LogData and ignores
 * both the crypt engine and the date flag.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using Newtonsoft.Json;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.Changelog
{
    public class UserLogInOutChangeLogEntry : IChangeLogEntry
    {
        public UserLogInOutChangeLogEntry(UserLogInOutLogData logData, string geminiId, bool isLogin = true)
        {
            // A null logData throws immediately, so LogData is never null for AsString.
            this.LogData = logData ?? throw new ArgumentNullException(nameof(logData));
            this.IsLogin = isLogin;

            this.GeminiID = geminiId;
        }

        public bool IsLogin { get; private set; }

        public UserLogInOutLogData LogData { get; private set; }

        /// <summary>
        /// Always reports a change, so this entry type never signals that it can be skipped.
        /// </summary>
        public bool HasChanged()
        {
            return true;
        }

        public long Action
        {
            get
            {
                // IsLogin defaults to true in the constructor. Passing false makes the action
                // UserLogout.
                if (this.IsLogin)
                {
                    return (long)ObjAccess.Root.ChangeType.UserLogin;
                }
                else
                {
                    return (long)ObjAccess.Root.ChangeType.UserLogout;
                }
            }
        }

        public string GeminiID { get; }

        public long ContentType
        {
            get
            {
                return (long)ObjAccess.Root.ChangeLogContentType.NestedJson;
            }
        }

        public string AsString(SellenorDBICrypt cryptEngine, bool dateAsLocal)
        {
            return JsonConvert.SerializeObject(this.LogData);
        }
    }

    public class UserLogInOutLogData
    {
        private UserLogInOutLogData()
        {
        }

        public UserLogInOutLogData(User user, string impersionationContextId = null)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            // Session data is required because SessionId is taken from its AuthKey below.
            if (user.SessionData == null)
            {
                throw new ArgumentNullException(nameof(user.SessionData), "Value can not be null.");
            }

            this.ImpersionationContextId = impersionationContextId;
            this.UserDisplayName = user.DisplayName;
            this.UserId = user.UniqueId;
            this.SessionId = user.SessionData.AuthKey; 
          }

        public string UserDisplayName { get; private set; }
        
        public string UserId { get; private set; }

        public string SessionId { get; private set; }

        /// <summary>
        /// Omitted from the JSON when no impersonation context ID was passed, so plain logins carry
        /// no such field.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ImpersionationContextId { get; private set; }
    }    
}
