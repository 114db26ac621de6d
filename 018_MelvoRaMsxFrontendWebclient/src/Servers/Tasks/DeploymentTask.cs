using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using static DBSchema.Root;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.Servers.Tasks
{
	/// <summary>
	/// Abstract base class for tasks that deploy data to servers and their tenants.
	/// </summary>
	/// <remarks>
	/// Container for the common deployment fields that are passed to the concrete services.
	/// </remarks>
	public abstract class DeploymentTask : TaskRunner
	{
		/// <summary> Gets the deployment servers to work with. </summary>
		protected readonly IEnumerable<ServerToDeploy> Servers;

		/// <summary>
		/// Constructs a new <see cref="DeploymentTask"/> instance
		/// </summary>
		/// <param name="name">The display name of the task</param>
		/// <param name="servers">The descriptions about the servers to deploy. Communication environment fields get read only.</param>
		/// <param name="redirectUri">The redirect URI for the new background task tab.</param>
		/// <param name="verbose">When set to true, the intermediate deployment state is persisted, to be able to resume after a possible failure.</param>
		/// <param name="waitTime">The time to wait after deploying each individual data set directory. Takes into account that
		/// consecutively starting a lot of compute processes can stress the system.</param>
		/// <param name="tasksService">The <see cref="ITasksService"/> needed to perform the task</param>
		/// <param name="runAsUser">The user will be assigned as runAs user</param>
		protected DeploymentTask(string name, IList<ServerToDeploy> servers, string redirectUri, bool verbose,
			int waitTime, ITasksService tasksService, Authentication.User runAsUser)
			: base(new Parameters(name, TaskType.TNT_DeployServer, redirectUri, runAsUser)
			{
				Verbose = verbose,
				WaitTimeSeconds = waitTime,
				InitialRelatedObjects = CreateInitialRelatedObjects(servers)
			}, tasksService)
		{
			// Kept as passed in; the same list also fed CreateInitialRelatedObjects, so later
			// changes to it do not update the related objects already handed to the base.
			Servers = servers;
		}

		/// <summary>
		/// Builds the Gemini ids the task is related to at creation: each server plus either the
		/// explicitly chosen tenants or, when none are chosen, every tenant in the server's tenant
		/// states.
		/// </summary>
		private static IEnumerable<string> CreateInitialRelatedObjects(IEnumerable<ServerToDeploy> servers) 
		{
			List<string> gids = new List<string>();
			foreach (var serverToDeploy in servers)
			{
				gids.Add(serverToDeploy.Server.GeminiID);
				// An empty TenantIds list means deploy to all tenants of the server, not to none.
				if (serverToDeploy.TenantIds.Count != 0)
				{
					// Tenant ids are turned into Gemini ids via the tenant class schema, since
					// only raw ids are given here.
					gids.AddRange(serverToDeploy.TenantIds.Select(id => TNT.Tenant.ClassSchema.CreateGeminiId(id)));
				}
				else
				{
					gids.AddRange(serverToDeploy.Server.TenantStates.Select(st => st.Tenant.GeminiID));
				}
			}
			// A tenant listed under two servers, or twice under one, appears only once; the
			// sequence is deferred, so it is evaluated when the base task reads it.
			return gids.Distinct();
		}

		/// <summary>
		/// Converts the deployed servers to POCOs first so the JSON holds plain data rather than
		/// database entities; output is indented for readability when persisted.
		/// </summary>
		protected static string Serialize(IEnumerable<TNT.DeployedServer> col)
		{
			SellenorList<TNT.Poco.DeployedServer> pocoList = PocoEntity.Import<TNT.Poco.DeployedServer, TNT.DeployedServer>(col, true);

			using (TextWriter textWriter = new StringWriter())
			{
				JsonSerializer serializer = JsonSerializer.Create();
				serializer.Formatting = Formatting.Indented;
				serializer.Serialize(textWriter, pocoList);
				textWriter.Flush();
				return textWriter.ToString();
			}
		}
	}
}
