/*
 * Fetches lists of processed emails from a given mail server for the current user: the latest, the
 * biggest and the slowest. Each public method creates a remoting client for the server and the
 * user name and receives the list as an XML string. It passes that string to
 * CreateContextFromData, which loads it into an in-memory database that has a crypt engine built
 * from the user's all-access password. The resulting entity collection is then wrapped in
 * TC.Poco.ProcessedEmail objects. The calls run synchronously and return completed tasks.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Attributes;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.LiveData
{
  [Service(ServiceType.Client)]
  public class LiveDataService : ILiveDataService
  {
    private readonly ICurrentUserService _currentUserService;
    private readonly ICurrentUserAllAccessPasswordService _allAccessPasswordService;
    private readonly IRemotingClientFactory _remotingClientFactory;

    public LiveDataService(ICurrentUserService currentUserService, ICurrentUserAllAccessPasswordService allAccessPasswordService, IRemotingClientFactory remotingClientFactory)
    {
      _currentUserService = currentUserService;
      _allAccessPasswordService = allAccessPasswordService;
      _remotingClientFactory = remotingClientFactory;
    }

    public Task<IEnumerable<TC.Poco.ProcessedEmail>> GetLatestAsync(string server, CancellationToken cancellationToken = default)
    {
      User user = _currentUserService.GetCurrentUser();

      Mail.Msx.Remoting.Client remotingClient = _remotingClientFactory.CreateRemotingClient(server, user.Username, false);

      var data = remotingClient.GetProcessedLatest();

      // The entity collection is turned into a TC.Poco.ProcessedEmail collection and returned as
      // an enumerable; all three methods end with the same conversion.
      return Task.FromResult<IEnumerable<TC.Poco.ProcessedEmail>>(new TC.Poco.ProcessedEmail.Collection(CreateContextFromData(data)).AsEnumerable());
    }

    public Task<IEnumerable<TC.Poco.ProcessedEmail>> GetBiggestAsync(string server, CancellationToken cancellationToken = default)
    {
      User user = _currentUserService.GetCurrentUser();

      Mail.Msx.Remoting.Client remotingClient = _remotingClientFactory.CreateRemotingClient(server, user.Username, false);

      var data = remotingClient.GetProcessedBiggest();

      return Task.FromResult<IEnumerable<TC.Poco.ProcessedEmail>>(new TC.Poco.ProcessedEmail.Collection(CreateContextFromData(data)).AsEnumerable());
    }

    public Task<IEnumerable<TC.Poco.ProcessedEmail>> GetSlowestAsync(string server, CancellationToken cancellationToken = default)
    {
      User user = _currentUserService.GetCurrentUser();

      Mail.Msx.Remoting.Client remotingClient = _remotingClientFactory.CreateRemotingClient(server, user.Username, false);

      var data = remotingClient.GetProcessedSlowest();

      return Task.FromResult<IEnumerable<TC.Poco.ProcessedEmail>>(new TC.Poco.ProcessedEmail.Collection(CreateContextFromData(data)).AsEnumerable());
    }


    /// <summary>
    /// Builds an XML-backed database from the server reply and reads every ProcessedEmail entity
    /// from it. The TC schema is registered before Open. The crypt engine is set before the context
    /// is created and the entities are loaded, so loading goes through the password-based engine.
    /// </summary>
    private SellenorDBCollection<TC.ProcessedEmail> CreateContextFromData(String xml)
    {
      SellenorDBDatabase database = new SellenorDBDatabaseXML(xml, null);
      TC.Root.RegisterSchema(database.SchemaSet);
      database.Open();
     
      var password = _allAccessPasswordService.GetAllAccessPassword();
      database.CryptEngine = new SellenorDBCryptPassword(password);
      SellenorDBContext context = database.CreateContext();
      context.CacheAllSchemata(true);
      context.LoadEntities<TC.ProcessedEmail>(out SellenorDBCollection<TC.ProcessedEmail> processedMailsCollection);

      return processedMailsCollection;
    }
  }
}
