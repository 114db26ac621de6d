/*
 * Base for decoded user requests: the constructor validates the second field as the action, and
 * subclasses say whether authentication is needed and produce the HTTP response.
 */
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using System.Net.Http;

namespace MelvoRa.Msx.Frontend.Webclient.UserRequests
{
    public abstract class DecryptedData
    {
        protected DecryptedData(string[] parameters)
        {
            // Index 1 holds the action, and DecryptedDataFactory has already required at least
            // three fields.
            if (!int.TryParse(parameters[1], out int value) || !TC.Root.ValidateUserRequestAction(value))
            {
                throw new ExceptionBadRequest("Request action is not a number *or* not a valid action");
            }

            Action = (TC.Root.UserRequestAction)value;
        }

        public long Ver { get; set; }

        public string Id { get; set; }

        protected TC.Root.UserRequestAction Action { get; }

        public abstract bool NeedsAuthentication();

        public abstract HttpResponseMessage Execute();
    }
}
