/*
 * Builds remoting clients for a named server, setting tenant, credentials, timeout, user agent and
 * a URL whose host and port may be replaced by a database lookup. CreateRemotingClient chooses the
 * tenant and password, then either builds the client directly or, when the performance
 * optimization is enabled, goes through the registered IRemotingClientCache. The user, password,
 * transaction and cache services are resolved from the service provider on each call. The
 * configuration is read once from CurrentValue at construction.
 */
using System;
using System.Diagnostics;
using System.Net;
using MelvoRa.Gemini;
using MelvoRa.Mail.Msx.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Remoting;

public class RemotingClientFactory : IRemotingClientFactory
{
  private readonly ILogger<RemotingClientFactory> _logger;

  private readonly IServiceProvider _serviceProvider;

  private readonly WebClientConfiguration _webClientConfiguration;

  public RemotingClientFactory(ILogger<RemotingClientFactory> logger, IOptionsMonitor<WebClientConfiguration> webClientConfiguration, IServiceProvider serviceProvider)
  {
    _logger = logger;
    _webClientConfiguration = webClientConfiguration.CurrentValue;
    _serviceProvider = serviceProvider;
  }

  /// <summary>
  /// A null or empty server name raises ExceptionNotFound before any service is resolved. The
  /// finally block logs the elapsed milliseconds on every exit, failures included.
  /// </summary>
  public Client CreateRemotingClient(string serverName, string username = null, bool allowAnonymous = false)
  {

    var timestamp = Stopwatch.GetTimestamp();

    try
    {
      if (string.IsNullOrEmpty(serverName))
        throw new ExceptionNotFound("Cannot create Remoting client: no server name given");
      ICurrentUserService currentUserService = this._serviceProvider.GetRequiredService<ICurrentUserService>();
      ICurrentUserAllAccessPasswordService accessPasswordService = this._serviceProvider.GetRequiredService<ICurrentUserAllAccessPasswordService>();
      ITransactionFactory transactionFactory = this._serviceProvider.GetRequiredService<ITransactionFactory>();
      // The current user's name is looked up only when no username was passed.
      username ??= currentUserService.GetCurrentUser().Username;
      (string tenantId, string allAccessPassword) = this.GetCurrentRemotingTenantId(currentUserService, accessPasswordService, allowAnonymous);
      // With the optimization off, every call builds a new client and nothing is cached.
      if (!this._webClientConfiguration.RemotingConfiguration.UseRemotingPerformanceOptimization)
        return this.CreateRemotingClientForUser(tenantId, allAccessPassword, transactionFactory, serverName, username);
      IRemotingClientCache clientCache = this._serviceProvider.GetRequiredService<IRemotingClientCache>();
      // Example: server "mx1" with tenant "*" and user "u1" gives the key "mx1##*##u1". The username
      // is part of the key, so a cached client only serves the user whose credentials it carries.
      string key = serverName + "##" + tenantId + "##" + username;
      Client client;
      Client remotingClientForUser;
      // Either way the caller gets Clone() of a client rather than the reference the cache holds.
      // On a miss, the new client is stored first.
      if (clientCache.TryGetClient(key, out client))
      {
        remotingClientForUser = client.Clone();
      }
      else
      {
        Client other = this.CreateRemotingClientForUser(tenantId, allAccessPassword, transactionFactory, serverName, username);
        clientCache.Set(key, other);
        remotingClientForUser = other.Clone();
      }
      return remotingClientForUser;

    }
    finally
    {
      var endTimestamp = Stopwatch.GetTimestamp();
      var duration = endTimestamp - timestamp;
      
      // Stopwatch ticks are scaled into TimeSpan ticks. The method is found by reflection from its
      // name and exact parameter types, which must stay in step with this signature.
      TimeSpan elapsed = new TimeSpan((long) (MethodTimer.MethodTimerHelper.TimestampToTicks * duration));
      MethodTimeLogger.Log(typeof(RemotingClientFactory).GetMethod("CreateRemotingClient", new Type[] { typeof(string), typeof(string), typeof(bool) }), (long)elapsed.TotalMilliseconds);
    }
  }

  public Client CreateRemotingClientForCurrentUser(string serverName)
  {
    ICurrentUserService currentUserService = this._serviceProvider.GetRequiredService<ICurrentUserService>();
    bool hasServerName = !string.IsNullOrWhiteSpace(serverName);
    // A blank or whitespace-only server name falls back to the configured bridgehead, but only in
    // single-tenant mode; in multi-tenant mode it raises ExceptionServerError. Anonymous access is
    // never allowed on this path.
    if (this._webClientConfiguration.MultiTenant && !hasServerName)
      throw new ExceptionServerError("Server must be provided in MultiTenant-Mode");
    string effectiveServerName = hasServerName ? serverName : this._webClientConfiguration.RemotingConfiguration.BridgeHead;
    User currentUser = currentUserService.GetCurrentUser();
    return this.CreateRemotingClient(effectiveServerName, currentUser.Username);
  }

  private Client CreateRemotingClientForUser(
    string tenantId,
    string allAccessPassword,
    ITransactionFactory transactionFactory,
    string serverName,
    string username)
  {
    string userAgent = "WebUI @ " + Environment.MachineName;
    int port;
    string resolvedServerName = this.ResolveServerName(transactionFactory, serverName, out port);
    return (Client) new ClientImpl()
    {
      TenantId = tenantId,
      TimeoutSeconds = this._webClientConfiguration.RemotingConfiguration.RemotingTimeoutSeconds,
      UserAgent = userAgent,
      Url = string.Format("{0}://{1}:{2}/", this._webClientConfiguration.RemotingConfiguration.Protocol, resolvedServerName, port),
      Credentials = new NetworkCredential(username, allAccessPassword)
    };
  }

  private string ResolveServerName(ITransactionFactory transactionFactory, string serverName, out int port)
  {
    return !this._webClientConfiguration.MultiTenant ? this.ResolveServerNameSingleTenant(transactionFactory, serverName, out port) : this.ResolveServerNameMultiTenant(transactionFactory, serverName, out port);
  }

  private string ResolveServerNameSingleTenant(
    ITransactionFactory transactionFactory,
    string serverName,
    out int port)
  {
    // Without database configuration, the name is used as given, with the configured port.
    if (!this._webClientConfiguration.UseConfigDataFromDatabase)
    {
      port = this._webClientConfiguration.RemotingConfiguration.RemotingPort;
      return serverName;
    }
    // In single-tenant mode the port is always the configured one; the tool-server lookup can only
    // replace the host with its IP address.
    port = this._webClientConfiguration.RemotingConfiguration.RemotingPort;
    SellenorDBContext readonlyContextTc = transactionFactory.CreateReadonlyContextTC();
    SellenorDBSelector sellenorDbSelector = new SellenorDBSelector(true);
    sellenorDbSelector.AddNode(SellenorDBFilter.F(TC.ToolServer.MemberSchema.Name, serverName, SellenorDBFilter.Compare.EQ));
    SellenorDBCollection<TC.ToolServer> db;
    readonlyContextTc.LoadEntities<TC.ToolServer>(out db, sellenorDbSelector);
    // No match, or a match with an empty IPAddress, keeps the given name. With several matches,
    // the first is used and a warning is logged.
    if (db.Count == 0)
      return serverName;
    TC.ToolServer toolServer = db[0];
    if (db.Count > 1)
      this._logger.LogWarning("Found multiple servers with ServerName '{Servername}'. Using object ID {ServerObjectID}", serverName, toolServer.ObjectID);
    return string.IsNullOrEmpty(toolServer.IPAddress) ? serverName : toolServer.IPAddress;
  }

  private string ResolveServerNameMultiTenant(
    ITransactionFactory transactionFactory,
    string serverName,
    out int port)
  {
    using (ReadonlyContext readonlyContextTnt = transactionFactory.CreateReadonlyContextTNT())
    {
      // A server matches when either its display name or its server name equals the given name.
      SellenorDBSelector sellenorDbSelector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
      sellenorDbSelector.AddNode(SellenorDBFilter.F(TNT.Server.MemberSchema.DisplayName, serverName, SellenorDBFilter.Compare.EQ));
      sellenorDbSelector.AddNode(SellenorDBFilter.F(TNT.Server.MemberSchema.ServerName, serverName, SellenorDBFilter.Compare.EQ));
      SellenorDBCollection<TNT.Server> db;
      readonlyContextTnt.Context.LoadEntities<TNT.Server>(out db, sellenorDbSelector);
      if (db.Count == 0)
      {
        port = this._webClientConfiguration.RemotingConfiguration.RemotingPort;
        return serverName;
      }
      TNT.Server server = db[0];
      if (db.Count > 1)
        this._logger.LogWarning("Found multiple servers with ServerName '{Servername}'. Using object ID {ServerObjectID}", serverName, server.ObjectID);
      if (string.IsNullOrEmpty(server.Address))
      {
        port = this._webClientConfiguration.RemotingConfiguration.RemotingPort;
        return serverName;
      }
      port = server.Port != 0L ? (int) server.Port : this._webClientConfiguration.RemotingConfiguration.RemotingPort;
      return server.Address;
    }
  }

  private(string tenantId, string allAccessPassword) GetCurrentRemotingTenantId(
    ICurrentUserService currentUserService,
    ICurrentUserAllAccessPasswordService accessPasswordService,
    bool allowAnonymous)
  {
    // Because & binds tighter than ||, the wildcard tenant * and the configured all-access
    // password are returned in single-tenant mode, or when there is no current user and anonymous
    // access is allowed.
    if (!currentUserService.HasCurrentUser() & allowAnonymous || !this._webClientConfiguration.MultiTenant)
      return ("*", this._webClientConfiguration.RemotingConfiguration.AllAccessPassword);
    // Otherwise a missing tenant id becomes *, one fixed tenant id is also mapped to *, and the
    // password comes from the per-user all-access password service.
    string tenantId = currentUserService.GetCurrentUser().TenantId ?? "*";
    if (tenantId == "4D17CC4A-9E75-4DFE-82E6-9FB284155279")
      tenantId = "*";
    string allAccessPassword = accessPasswordService.GetAllAccessPassword();
    return (tenantId, allAccessPassword);
  }
}
