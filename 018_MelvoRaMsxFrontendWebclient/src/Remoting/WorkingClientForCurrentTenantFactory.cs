/*
 * Finds a reachable remoting server for the current user's tenant and returns its client together
 * with the server name. Create takes names from the front of a queue of untried servers, first
 * filled by SetPrimaryServerNames, and probes each one with a short GetVersion call. Each tried
 * name moves to a used list. When the queue runs dry, the tenant's provisioned servers are loaded
 * once. If the queue empties again after that, Create logs a warning and returns null. After a
 * success, the tried names go back to the end of the queue so later calls can reach them again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using MelvoRa.Gemini.Tenant.Extensions;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using MelvoRa.Mail.Msx.Remoting;
using MethodTimer;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Remoting;

public class WorkingClientForCurrentTenantFactory : IWorkingClientForCurrentTenantFactory
{
    private readonly ILogger<WorkingClientForCurrentTenantFactory> _logger;
    private readonly IRemotingClientFactory _remotingClientFactory;
    private readonly string _tenantId;
    private readonly ITenantReaderService _tenantReaderService;
    private readonly WebClientConfiguration _webClientConfiguration;
            
    /// <summary>
    /// Candidates still to try, next one at index 0. The list is replaced rather than changed in
    /// place, so the field is not readonly.
    /// </summary>
    private List<string> _unusedServerNames = new();
    private readonly List<string> _usedServerNames = new();
    /// <summary>
    /// Set after the tenant list has been loaded, and never reset. From then on, an empty queue
    /// ends Create instead of loading the list again.
    /// </summary>
    private bool _usedTenantServers = false;
    private readonly string? _username;

    public WorkingClientForCurrentTenantFactory(
        ICurrentUserService currentUserService,
        ILogger<WorkingClientForCurrentTenantFactory> logger,
        IOptionsMonitor<WebClientConfiguration> optionsMonitor, 
        IRemotingClientFactory remotingClientFactory, 
        ITenantReaderService tenantReaderService)
    {
        // With a null currentUserService, both the username and the tenant id stay null.
        _username = currentUserService?.GetCurrentUser().Username;
        _logger = logger;
        _remotingClientFactory = remotingClientFactory;
        _tenantId = currentUserService?.GetCurrentTenantId();
        _tenantReaderService = tenantReaderService;
        // The configuration is read once here, so later option changes do not reach this instance.
        _webClientConfiguration = optionsMonitor.CurrentValue;
    }

    public void SetPrimaryServerNames(IEnumerable<string> serverNames)
    {
        // Only replaces the queue. It leaves the used names and the tenant flag as they are.
        _unusedServerNames = serverNames.ToList();
    }
        
    [Time]
    public WorkingClient? Create()
    {
        Client? retval = null;
        string? currentServerName = null;
        do
        {
            // The first time the queue empties, the tenant list is loaded. Any later time, the
            // search gives up.
            if (_unusedServerNames.Count==0)
            {
                if (_usedTenantServers)
                {
                    LogNoMoreServerAvailable();
                    return null;
                }
                GetServerListFromTenant();
                if (_unusedServerNames.Count == 0)
                {
                    LogNoMoreServerAvailable();
                    return null;
                }
            }

            currentServerName = _unusedServerNames[0];
            retval = CreateRemotingClient(currentServerName);

            // Example: with queue [A,B], trying A leaves used [A] and queue [B].
            _usedServerNames.Add(currentServerName);
            _unusedServerNames = _unusedServerNames.Skip(1).ToList();
        }
        while (!IsServerAvailable(retval, currentServerName));                
        // Continuing the example: if A fails and B answers, the queue is empty and used holds
        // [A,B], so the queue becomes [A,B]. The next Create starts with A again.
        _unusedServerNames=_unusedServerNames.Concat(_usedServerNames).ToList();
        _usedServerNames.Clear();

        return new WorkingClient(retval, currentServerName);
    }

    private void LogNoMoreServerAvailable()
    {
        _logger.LogWarning("No more servers to try");
    }

    [Time]
    private Client CreateRemotingClient(string currentServerName)
    {
        Client remotingClient = _remotingClientFactory.CreateRemotingClient(currentServerName, _username, true);
        return remotingClient;
    }

    [Time]
    private bool IsServerAvailable(Client retval, string currentServerName)
    {
        try
        {
            int timeout = retval.Timeout;
            // The probe runs with the shorter connection-test timeout. After a successful
            // GetVersion, the client's previous timeout is restored.
            retval.Timeout = _webClientConfiguration.RemotingConfiguration.RemotingTimeoutForConnectionTest;
            retval.GetVersion();
            retval.Timeout = timeout;
        }
        catch (FaultException ex)
        {
            LogServerNotAvailable(ex, currentServerName);
            return false;
        }
        catch (CommunicationException ex)
        {
            LogServerNotAvailable(ex, currentServerName);
            return false;
        }
        catch (System.Web.Services.Protocols.SoapException ex)
        {
            LogServerNotAvailable(ex, currentServerName);
            return false;
        }
        catch (System.Net.WebException ex)
        {
            LogServerNotAvailable(ex, currentServerName);
            return false;
        }
        catch (System.TimeoutException ex)
        {
            LogServerNotAvailable(ex, currentServerName);
            return false;
        }
        catch (Exception ex)
        {
            LogServerNotAvailable(ex, currentServerName);    
            return false;
        }

        return true;
    }

    [Time]
    private void GetServerListFromTenant()
    {
        var retval = _tenantReaderService.GetTenant(_tenantId, true);    
        // Keeps provisioned, non-null servers whose names have not been tried yet and shuffles
        // them randomly. The already-tried names are appended at the end, so with tried [A] and
        // tenant servers A, C and D the queue becomes C and D in random order, then A.
        _unusedServerNames = retval.ServerStates.WhereServerStateProvisioned().SelectServer().Where(server=>server!=null).SelectServerName().Except(_usedServerNames).OrderBy(server=>Guid.NewGuid()).Concat(_usedServerNames).ToList();
        // The tried names now sit in the queue, so keeping them here would list them twice.
        _usedServerNames.Clear();
        _usedTenantServers = true;
    }

    private void LogServerNotAvailable(Exception ex, string currentServerName)
    {
        _logger.LogWarning(ex,"Server '{Servername}' not available", currentServerName);
    }
}
