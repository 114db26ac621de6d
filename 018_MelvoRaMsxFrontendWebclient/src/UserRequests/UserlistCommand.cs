/*
 * Handles a decrypted user-list request for a blacklist or a whitelist. The constructor checks
 * that the parameter count fits the action and, for add or remove, keeps the address. Execute gets
 * the current user, obtains a processor by that user's email and checks the user's permission on
 * user lists. Add and remove then call the processor. Any request that passes answers 200 OK with
 * JSON echoing the list type, the action and the address.
 */
using System;
using System.Net;
using System.Net.Http;
using ObjAccess;
using TC;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.UserListProcessors;
using Root = TC.Root;
using Access = ObjAccess.Root.Access;

namespace MelvoRa.Msx.Frontend.Webclient.UserRequests
{
    internal sealed class UserlistCommand : DecryptedData
    {
        private readonly string _addressToProcess;
        private readonly ICurrentUserService _currentUserService;
        private readonly IAccessService _accessService;
        private readonly IUserlistProcessorsFactory _userlistProcessorsFactory;
        /// <summary>
        /// Blacklist selects the blacklist calls in Execute; every other value of this type goes to
        /// the whitelist calls.
        /// </summary>
        private readonly Root.UserlistType _userlistType;


        /// <summary>
        /// The base constructor runs first, so Action already comes from the parameters when the
        /// switch reads it. An unsupported action is rejected here, before Execute can run.
        /// </summary>
        public UserlistCommand(Root.UserlistType type, string[] parameters, ICurrentUserService currentUserService, IAccessService accessService, IUserlistProcessorsFactory userlistProcessorsFactory)
            : base(parameters)
        {
            this._userlistType = type;
            _currentUserService = currentUserService;
            _accessService = accessService;
            _userlistProcessorsFactory = userlistProcessorsFactory;
            
            switch (this.Action)
            {

                case Root.UserRequestAction.AddToUserlist:
                case Root.UserRequestAction.RemoveFromUserlist:
                    // The address is the sixth parameter: with 5 parameters this throws, and with
                    // 6 the address is parameters[5].
                    if (parameters.Length < 6)
                    {
                        throw new ExceptionBadRequest($"Need 6 parameters for {Action} request");
                    }
 
                    this._addressToProcess = parameters[5];
                    break;

                // SendUserlist needs six parameters too but keeps no address, so _addressToProcess
                // stays null and the reply has no Address.
                case Root.UserRequestAction.SendUserlist:
                    if (parameters.Length < 6)
                    {
                        throw new ExceptionBadRequest($"Need 6 parameters for {Action} request");
                    }

                    break;

                // ClearUserlist needs only five parameters and keeps no address.
                case Root.UserRequestAction.ClearUserlist:
                    
                    if (parameters.Length < 5)
                    {
                        throw new ExceptionBadRequest($"Need 5 parameters for {Action} request");
                    }

                    break;

                default:
                    throw new ExceptionBadRequest($"Invalid action '{Action}' for userlist request");
            }
        }

        /// <summary>
        /// Execute depends on the current user service to supply this authenticated user.
        /// </summary>
        public override bool NeedsAuthentication() => true;

        public override HttpResponseMessage Execute()
        {
            User currentUser = this._currentUserService.GetCurrentUser();
            // The processor is fetched before any permission check, so it is obtained even for a
            // request that is then refused.
            IUserlistProcessor userListProcessor = _userlistProcessorsFactory.GetUserlistProcessor(currentUser.Email);
            string unauthorizedMessage;

            switch (Action)
            {
                case Root.UserRequestAction.AddToUserlist:

                    // Adding needs Edit permission on user lists; any result other than Allowed
                    // throws a forbidden error before the list changes.
                    Access accessAdd = this._accessService.GetAccessByPermissionSchema(currentUser, Perm_UserLists.ClassSchema, PermissionEditable.MemberSchema.Edit, out unauthorizedMessage);
                    if (accessAdd != Access.Allowed)
                    {
                        throw new ExceptionForbidden(this.Action.ToString(), "Not allowed to add to user list");
                    }

                    if (_userlistType == Root.UserlistType.Blacklist)
                    {
                        userListProcessor.AddToBlacklist(currentUser.Email, this._addressToProcess, null);
                    }
                    else
                    {
                        userListProcessor.AddToWhitelist(currentUser.Email, this._addressToProcess, null);
                    }

                    break;

                case Root.UserRequestAction.RemoveFromUserlist:

                    // Removal uses the same Edit check as adding.
                    Access accessRemove = this._accessService.GetAccessByPermissionSchema(currentUser, Perm_UserLists.ClassSchema, PermissionEditable.MemberSchema.Edit, out unauthorizedMessage);
                    if (accessRemove != Access.Allowed)
                    {
                        throw new ExceptionForbidden(this.Action.ToString(), "Not allowed to remove from user list");
                    }

                    if (this._userlistType == Root.UserlistType.Blacklist)
                    {
                        userListProcessor.RemoveFromBlacklist(currentUser.Email, this._addressToProcess, null);
                    }
                    else
                    {
                        userListProcessor.RemoveFromWhitelist(currentUser.Email, this._addressToProcess, null);
                    }
                
                    break;

                case Root.UserRequestAction.SendUserlist:
                    // Sending and clearing check only View permission; once allowed, this method
                    // makes no processor call for them and goes straight to the reply.
                    Access accessShowList = this._accessService.GetAccessByPermissionSchema(currentUser,
                        Perm_UserLists.ClassSchema,
                        PermissionViewable.MemberSchema.View, out unauthorizedMessage);

                    if (accessShowList != Access.Allowed)
                    {
                        throw new ExceptionForbidden(this.Action.ToString(), "Not allowed to see user list");
                    }
                    break;

                case Root.UserRequestAction.ClearUserlist:
                    Access accessShowListChunk = this._accessService.GetAccessByPermissionSchema(currentUser,
                        Perm_UserLists.ClassSchema,
                        PermissionViewable.MemberSchema.View, out unauthorizedMessage);

                    if (accessShowListChunk != Access.Allowed)
                    {
                        throw new ExceptionForbidden(this.Action.ToString(), "Not allowed to see user list");
                    }
                    break;

                default:
                    throw new ExceptionBadRequest($"Invalid action '{Action}' for userlist request");
            }



            // Every action that passes its check gets 200 OK; refusals and bad actions leave by
            // exception instead.
            HttpStatusCode code = HttpStatusCode.OK;

            
            // The list type and action are sent as enum names. A null address, as for Send and
            // Clear, is dropped from the JSON by NullValueHandling.Ignore on Address.
            ResponseUserlistRequest result = new ResponseUserlistRequest()
            {
                UserlistType = this._userlistType.ToString(),
                Action = this.Action.ToString(),
                Address = this._addressToProcess,
            };

            return ResponseHelper.RespondJsonObject(code, result);
        }
    }
}
