using MelvoRa.Gemini;
using static MelvoRa.Msx.Frontend.Serializing.Server;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Servers.Extensions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TC;
using static TC.Poco.ToolServer;

namespace MelvoRa.Msx.Frontend.Webclient.Servers
{
	/// <summary>
	/// A service which retreives the valid <see cref="TC.ToolServer"/> instances for the current environment
	/// </summary>
	public class SingleTenantValidServersService : IValidServersService
	{
		private readonly ITransactionFactory _transactionFactory;

		/// <summary>
		/// Constructs a new <see cref="SingleTenantValidServersService"/> instance.
		/// </summary>
		/// <param name="transactionFactory">The transaction factory to use</param>
		public SingleTenantValidServersService(ITransactionFactory transactionFactory)
		{
			_transactionFactory = transactionFactory;
		}

		/// <see cref="IValidServersService.GetValidServers"/>
		public List GetValidServers()
		{
			// Each call loads all tool servers again through a new read-only context; nothing is
			// cached between calls.
			return LoadToolServers().AsServerList();
		}

		/// <see cref="IValidServersService.GetComputationServers"/>
		public async Task<IEnumerable<ReferenceObject>> GetComputationServers()
		{
			// The load runs synchronously on the calling thread; the task is already completed
			// when returned, so awaiting it adds no concurrency.
			var servers = LoadToolServers().AsReferenceObjects() ;
			return await Task.FromResult(servers);
		}

		/// <summary>
		/// The read-only context is created per call and not disposed here.
		/// </summary>
		private SellenorDBCollection<TC.ToolServer> LoadToolServers()
		{
			// The collection comes back through the out parameter, not a return value.
			_transactionFactory
				.CreateReadonlyContextTC().LoadEntities(out SellenorDBCollection<TC.ToolServer> toolservers);

			return toolservers;
		}

	}
}
