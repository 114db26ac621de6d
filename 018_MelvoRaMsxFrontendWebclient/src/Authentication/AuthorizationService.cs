/*
 * Authenticates users against their tenant's directory or against configured scripting accounts,
 * and records logins and logouts in the changelog. Login and LoginScriptingUser each run a private
 * validator that returns either a User or null with a reason string. On null they log and throw
 * ExceptionUnauthorized; otherwise they hand the user to CheckAndRegister, which registers it with
 * the user manager and writes a login entry. Logout mirrors this by writing logout entries before
 * unregistering. Configuration is read once at construction.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MelvoRa.Msx.ConfigData.WebClient;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using MethodTimer;
using TNT;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

public class AuthorizationService : IAuthorizationService
{
    private readonly IChangeLogService _changeLogService;
    private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;
    private readonly IDirectoryServicesManager _directoryServicesManager;
    private readonly IAccessDirectoryFactory _accessDirectoryFactory;
    private readonly ILoginDirectoryFactory _loginDirectoryFactory;
    private readonly ILogger<AuthorizationService> _logger;
    private readonly ISessionDataEncyptor _sessionDataEncyptor;
    private readonly ITenantService _tenantService;
    private readonly IUserManager _userManager;
    private readonly WebClientConfiguration _webClientConfiguration;

    public AuthorizationService(
        ILogger<AuthorizationService> logger,
        ITenantService tenantService,
        IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
        IChangeLogService changeLogService,
        IUserManager userManager,
        ISessionDataEncyptor sessionDataEncyptor,
        IDirectoryInitParametersFactory directoryInitParametersFactory,
        IDirectoryServicesManager directoryServicesManager,
        ILoginDirectoryFactory loginDirectoryFactory,
        IAccessDirectoryFactory accessDirectoryFactory)
    {
        _logger = logger;
        _tenantService = tenantService;
        // Takes a snapshot of CurrentValue, so a later change to MultiTenant or ScriptingUsers is
        // not seen by this instance.
        _webClientConfiguration = webClientConfiguration.CurrentValue;
        _changeLogService = changeLogService;
        _userManager = userManager;
        _sessionDataEncyptor = sessionDataEncyptor;
        _directoryInitParametersFactory = directoryInitParametersFactory;
        _directoryServicesManager = directoryServicesManager;
        _loginDirectoryFactory = loginDirectoryFactory;
        _accessDirectoryFactory = accessDirectoryFactory;
    }

    [Time]
    public async Task<User> Login(string username,
                                  string password)
    {
        // The out reason matters only when the result is null, and then it goes unchanged into
        // both the log entry and the exception message.
        User user = ValidateUser(username,
                                 password,
                                 out string reason);
        if (user is null)
        {
            _logger.LogInformation("User '{Username}' could not be validated! Reason: {UserValidationFailedReason}", username, reason);
            throw new ExceptionUnauthorized($"User '{username}' could not be validated! Reason: {reason}");
        }

        // Registration runs only after validation succeeds, so a failed attempt never reaches the
        // user manager or the changelog.
        await CheckAndRegister(user).ConfigureAwait(false);

        return user;
    }

    [Time]
    public async Task<User> LoginScriptingUser(string username,
                                               string password)
    {
        User user = ValidateScriptingUser(username,
                                          password,
                                          out string reason);
        if (user is null)
        {
            _logger.LogInformation("Scripting user '{Username}' could not be validated! Reason: {UserValidationFailedReason}", username, reason);
            throw new ExceptionUnauthorized($"Scripting user '{username}' could not be validated! Reason: {reason}");
        }

        await CheckAndRegister(user).ConfigureAwait(false);

        return user;
    }

    [Time]
    public Task<User> CheckAndRegister(User user)
    {
        // The user is registered before the login entry is written, and the same instance is
        // returned in an already completed task.
        _userManager.CheckAndRegisterUser(user);
        _changeLogService.AddUserLogin(user,
                                       null);
        return Task.FromResult(user);
    }

    [Time]
    public Task<User> Logout(User user)
    {
        if (user is null)
        {
            throw new ArgumentNullException(nameof(user));
        }

        // A tenant token owned by a master user gets an extra logout entry carrying
        // TokenRepresentationByMaster, in addition to the ordinary entry below; every other
        // combination gets only the ordinary one.
        if (user.OwnerType == TokenType.Master && user.TokenType == TokenType.Tenant)
        {
            _changeLogService.AddUserLogout(user, new TokenRepresentationByMaster());
        }

        _changeLogService.AddUserLogout(user,
                                        null);
        // Unregistering comes last, so the user is still registered while both changelog entries
        // are written.
        _userManager.UnregisterUser(user);

        return Task.FromResult(user);
    }

    [Time]
    private User ValidateUser(string username,
                              string password,
                              out string reason)
    {
        // The tenant is resolved from the login name itself, and its init parameters decide which
        // login directory checks the password.
        Tenant tenant = _tenantService.GetTenantForLogin(username);
        DirectoryInitParameters initParams = _directoryInitParametersFactory.ByTenant(tenant);
        // A directory of type "Azure" is refused before any password check; the string comparison
        // is exact and case-sensitive.
        if (initParams.DirectoryType.Equals("Azure"))
        {
            reason = "Microsoft Entra ID user can not be authenticated via this API.";
            return null;
        }

        // The login directory sets reason when it fails, and a null user ends validation with that
        // reason.
        Msx.Directory.User directoryUser = _loginDirectoryFactory.GetLoginDirectory(initParams)
                                                                 .ValidateUser(username,
                                                                               password,
                                                                               out reason);
        if (directoryUser is null)
        {
            return null;
        }

        User user = new User(directoryUser,
                             initParams,
                             _sessionDataEncyptor);

        // Only in multi-tenant mode and only for master tokens, the login name must also resolve
        // in the access directory with this user's additional parameters; if it does not, the
        // validator returns null with a not-found reason.
        if (_webClientConfiguration.MultiTenant && user.TokenType == TokenType.Master)
        {
            // a user that is not known to the master directory would fail later on, so check here
            IAdditionalParameters param = _directoryServicesManager.GetAdditionalParameters(user);
            IAccessDirectory directory = _accessDirectoryFactory.GetDirectory(initParams);

            ObjAccess.DirectoryUser clerk = directory.GetUserByLogin(username, param);
            if (clerk == null)
            {
                reason = $"User '{user.Username}' was not found!";
                _logger.LogInformation("User '{Username}' was not found! Not a master user.", user.Username);
                return null;
            }
        }

        // On success, reason still holds whatever the login directory set.
        return user;
    }

    [Time]
    private User ValidateScriptingUser(string username,
                                       string password,
                                       out string reason)
    {
        // Scripting users come only from configuration; the login name is matched ignoring case,
        // and the first match wins if names repeat.
        ScriptingUser? scriptingUser = _webClientConfiguration.ScriptingUsers.FirstOrDefault(scu => string.Equals(scu.LoginName, username, StringComparison.InvariantCultureIgnoreCase));
        if (scriptingUser == null)
        {
            reason = $"Scripting user '{username}' was not found";
            return null;
        }

        if (string.IsNullOrWhiteSpace(scriptingUser.UserIdRepresenting))
        {
            // 'UserIdRepresenting' is required for scripting users
            reason = "No user ID assigned";
            return null;
        }

        // now we need to find the 'UserIdRepresenting' correct tenant
        Tenant tenant = _tenantService.GetTenantForLogin(scriptingUser.UserIdRepresenting);
        // The tenant and directory are chosen by the represented user ID, not the scripting login
        // name, so the scripting account acts inside that user's tenant.
        DirectoryInitParameters initParams = _directoryInitParametersFactory.ByTenant(tenant);

        IAccessDirectory directory = _accessDirectoryFactory.GetDirectory(initParams);

        // Looked up without additional parameters; the failure reason names the tenant only when
        // one was resolved.
        ObjAccess.DirectoryUser directoryUser = directory.GetUserByLogin(scriptingUser.UserIdRepresenting, p: null);
        if (directoryUser == null)
        {
            reason = $"User '{scriptingUser.UserIdRepresenting}' assigned to scripting user '{username}' was not found";
            if (tenant != null)
            {
                reason += $" using tenant '{tenant.DisplayName}'";
            }

            return null;
        }

        // The result of this second lookup by identifier, not the login lookup, becomes the
        // returned User.
        Msx.Directory.User dtUser = directory.GetDirectoryUserByIdentifier(directoryUser.DirectoryIdentifier,p: null);
        if (dtUser == null)
        {
            // this sometimes should happen since 'GetUserByLogin' uses user settings and GetUserByIdentifier does NOT
            reason = $"User '{scriptingUser.UserIdRepresenting}' (ID: {directoryUser.DirectoryIdentifier}) assigned to scripting user '{username}' was not found";
            if (tenant != null)
            {
                reason += $" using tenant '{tenant.DisplayName}'";
            }

            return null;
        }

        // The password is checked only after both lookups succeed, so a missing represented user
        // is reported even if the password is wrong. The configured hash and the SHA-256 hash of
        // the given password are compared ignoring case, so either letter case matches.
        string passwordHash = Commons.HashingHelper.CreateSha256Hash(password);
        if (!string.Equals(scriptingUser.PasswordHash, passwordHash, StringComparison.InvariantCultureIgnoreCase))
        {
            reason = $"Invalid password";
            return null;
        }

        // no error = success and display name
        reason = null;

        // we change the display name
        dtUser.DisplayName = $"'{scriptingUser.LoginName}' as '{dtUser.DisplayName}'";

        // The display name was changed on the directory object itself; for login ci representing a
        // user shown as Build Account, the user appears as 'ci' as 'Build Account'.
        return new User(dtUser, initParams, _sessionDataEncyptor);
    }
}
