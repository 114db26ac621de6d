/*
 * Turns a decoded request string into a concrete DecryptedData command. The string is split on
 * '&', the first field picks the request type, and a switch builds the matching command. The
 * command's services come from the injected service provider and are resolved again on every call,
 * so each command gets what the container hands out at that moment. The other fields go to the
 * command unparsed, and the DecryptedData constructor checks the action in field 1.
 */
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.PasswordManagers;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.UserListProcessors;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.UserRequests
{
    public class DecryptedDataFactory : IDecryptedDataFactory
    {
        private readonly IServiceProvider _serviceProvider;

        public DecryptedDataFactory(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Only quarantine commands receive requestBaseUri; the other request types do not use it.
        /// </summary>
        public DecryptedData Create(string requestBaseUri, string str)
        {
            // StringSplitOptions.None keeps empty fields, so positions stay fixed: "4&&" gives the
            // three fields "4", "" and "", which passes the length check below.
            var parameters = str.Split(new[] { "&" }, StringSplitOptions.None);

            // A request with fewer than three fields is rejected before any index is read, so
            // parameters[0] and parameters[1] exist in every constructor called below.
            if (parameters.Length < 3)
            {
                throw new ExceptionBadRequest("Invalid request string (decoded)");
            }

            // A value that is not a number and a number outside the defined request types both end
            // as a bad request, so an arbitrary integer is never cast to the enum.
            if (!int.TryParse(parameters[0], out int value) || !TC.Root.ValidateUserRequestType(value))
            {
                throw new ExceptionBadRequest("Request type is not a number *or* not a valid type");
            }

            var reqID = (TC.Root.UserRequestType)value;

            switch (reqID)
            {
                // Unknown passes the validation above, but it is still refused here as a command.
                case TC.Root.UserRequestType.Unknown:
                    throw new ExceptionBadRequest("Request type is 'unknown': invalid command");

                case TC.Root.UserRequestType.Quarantine:
                    // The three quarantine services are wrapped in Lazy, so each one is only built
                    // when the command first reads its Value.
                    return new QuarantineCommand(requestBaseUri, parameters,
                        _serviceProvider.GetRequiredService<Lazy<IReviewQuarantineService>>(),
                        _serviceProvider.GetRequiredService<Lazy<IUserQuarantineService>>(),
                        _serviceProvider.GetRequiredService<Lazy<IAdminQuarantineService>>(),
                        _serviceProvider.GetRequiredService<ICurrentUserService>(),
                        _serviceProvider.GetRequiredService<ITransactionFactory>(),
                        _serviceProvider.GetRequiredService<ITenantService>(),
                        _serviceProvider.GetRequiredService<IChangeLogService>(),
                        _serviceProvider.GetRequiredService<IOptionsMonitor<WebClientConfiguration>>(),
                        _serviceProvider.GetRequiredService<IAccessService>(),
                        _serviceProvider.GetRequiredService<ITasksService>()
                        );

                case TC.Root.UserRequestType.Whitelist:
                    {
                        var userService = _serviceProvider.GetRequiredService<ICurrentUserService>();
                        var usersListProcs = _serviceProvider.GetRequiredService<IUserlistProcessorsFactory>();
                        var accessService = _serviceProvider.GetRequiredService<IAccessService>();
                        // Whitelist and Blacklist share UserlistCommand and differ only in the
                        // list type passed in.
                        return new UserlistCommand(TC.Root.UserlistType.Whitelist, parameters,
                            userService,
                            accessService,
                            usersListProcs
                            );
                    }

                case TC.Root.UserRequestType.Blacklist:
                    {
                        var userService = _serviceProvider.GetRequiredService<ICurrentUserService>();
                        var usersListProcs = _serviceProvider.GetRequiredService<IUserlistProcessorsFactory>();
                        var accessService = _serviceProvider.GetRequiredService<IAccessService>();
                                                return new UserlistCommand(TC.Root.UserlistType.Blacklist, parameters,
                            userService,
                            accessService,
                            usersListProcs
                            );
                    }

                case TC.Root.UserRequestType.PasswordManager:
                    {
                        var userService = _serviceProvider.GetRequiredService<ICurrentUserService>();
                        var pwMgrProcs = _serviceProvider.GetRequiredService<IPasswordManagerProcessorFactory>();
                        return new PasswordManagerCommand(parameters, userService, pwMgrProcs);
                    }

                // Reached by a valid request type that has no case above.
                default:
                    throw new ExceptionNotImplemented($"Request type ({reqID}) is not implemented");
            }
        }

    }
}
