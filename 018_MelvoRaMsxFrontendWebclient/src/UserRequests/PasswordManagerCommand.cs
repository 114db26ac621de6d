/*
 * Handles a send-password user request: the constructor checks the action and parameter count and
 * keeps the entry and manager identifiers. Execute then picks a read-only password manager
 * processor by tenant, asks it for the password and returns it in a JSON 200 response. Anonymous
 * callers get only the password, while callers with a current user also get the identifiers back.
 */
using System;
using System.Net.Http;

using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.PasswordManagers;

using Newtonsoft.Json;

using static TC.Root;

namespace MelvoRa.Msx.Frontend.Webclient.UserRequests
{
    internal sealed class PasswordManagerCommand : DecryptedData
    {
        private readonly ICurrentUserService _currentUserService;
        private readonly IPasswordManagerProcessorFactory _passwordManagerProcessorFactory;
        private readonly string _passwordManagerIdentifier;
        private readonly string _passwordObjectId;


        public PasswordManagerCommand(string[] parameters, ICurrentUserService currentUserService,
            IPasswordManagerProcessorFactory passwordManagerProcessorFactory) : base(parameters)
        {
            // Action is read after the base constructor has run on the same parameters, so any
            // other action is rejected before anything is stored.
            if (Action != UserRequestAction.SendPassword)
            {
                throw new ExceptionBadRequest("Only valid action for password manager command is " + UserRequestAction.SendPassword);
            }

            // Five parameters are needed because indexes 3 and 4 are read below; for example, four
            // parameters fail here rather than with an index error.
            if (parameters.Length < 5)
            {
                throw new ExceptionBadRequest("Need 5 parameters for " + Action + " request");
            }

            _currentUserService = currentUserService;
            _passwordManagerProcessorFactory = passwordManagerProcessorFactory;
            _passwordObjectId = parameters[3];
            _passwordManagerIdentifier = parameters[4];
        }

        public override bool NeedsAuthentication()
        {
            return false;
        }

        public override HttpResponseMessage Execute()
        {
            // Tenant stays null when there is a current user and is "[Anonymous]" otherwise.
            string tenant = null;

            if (!_currentUserService.HasCurrentUser())
            {
                tenant = "[Anonymous]";
            }

            // This call sits outside the try, so its exceptions reach the caller unchanged instead
            // of becoming not-found.
            IPwdMgmtProcessor passwordManagerProcessor =
                _passwordManagerProcessorFactory.GetPasswordManagerProcessorReadOnlyByTenant(tenant,
                                                                                             _passwordManagerIdentifier,
                                                                                             out string passwordMgmtObjectId);

            try
            {
                string result = passwordManagerProcessor.RequestPassword(_passwordObjectId);
                ResponsePasswordRequest response = new ResponsePasswordRequest { Password = result };
                // Without a current user, the response leaves out the entry id, the manager object
                // id and the manager identifier.
                if (_currentUserService.HasCurrentUser())
                {
                    response.PasswordEntryObjectId = _passwordObjectId;
                    response.PasswordManagerObjectId = passwordMgmtObjectId;
                    response.PasswordManagerIdentifier = _passwordManagerIdentifier;
                }

                return ResponseHelper.RespondJsonObject(System.Net.HttpStatusCode.OK, response);
            }
            catch (Exception e)
            {
                // Any failure in the try, including building the response, is reported as
                // not-found, with the original message kept in Details.
                throw new ExceptionNotFound("Could not find password for identifier '" + _passwordObjectId + "'") {Details = e.Message};
            }
        }
    }
}
