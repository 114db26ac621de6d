/*
 * Runs engine test and engine update requests against a remote server for the current user, and
 * wraps the answer in an EngineResult. Each public method hands off to one of two private helpers,
 * and the All variants pass engine id 0. A helper creates a remoting client and fetches an XML
 * answer. It then converts that XML to JSON using a freshly built schema set. If the conversion
 * throws GeminiException, the raw XML is returned as an error result instead. The injected client
 * factory is the only state shared between calls.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Threading.Tasks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Services = MelvoRa.Gemini.Poco.Services;
using MelvoRa.Mail.Msx.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json.Linq;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Engines
{
    public class EngineService : IEngineService
    {
        private readonly IRemotingClientFactory _remotingClientFactory;

        public EngineService(IRemotingClientFactory remotingClientFactory)
        {
            _remotingClientFactory = remotingClientFactory;
        }
        public async Task<EngineResult> TestAllEngines(string server)
        {
            return await TestEngineInternal(server, 0);
        }

        public async Task<EngineResult> TestEngineAsync(string server, long engineId)
        {
            return await TestEngineInternal(server, engineId);
        }

        public async Task<EngineResult> UpdateAllEnginesAsync(string server)
        {
            return await UpdateEngineInternal(server, 0);
        }

        public async Task<EngineResult> UpdateEngineAsync(string server, long engineId)
        {
            return await UpdateEngineInternal(server, engineId);
        }

        private async Task<EngineResult> UpdateEngineInternal(string server, long engineId)
        {
            Client cli = _remotingClientFactory.CreateRemotingClientForCurrentUser(server);

            // The remote call sits outside the try block, so failures from it reach the caller
            // rather than becoming an error result.
            string xml = cli.UpdateEnginesData(engineId);

            try
            {
                SellenorRFLSchemaSet schemaSet = await CreateSchemaSet();
                return EngineResult.CreateSuccessResult(Services.ConvertMultiObjectsXml2Json(xml, schemaSet, false));
            }
            catch (GeminiException)
            {
                return EngineResult.CreateErrorResult(xml);
            }
        }

        private async Task<EngineResult> TestEngineInternal(string server, long engineId)
        {
            Client cli = _remotingClientFactory.CreateRemotingClientForCurrentUser(server);

            string xml = cli.TestCurrentEnginesData(engineId);

            try
            {
                SellenorRFLSchemaSet schemaSet = await CreateSchemaSet();
                return EngineResult.CreateSuccessResult(Services.ConvertMultiObjectsXml2Json(xml, schemaSet, false));
            }
            catch (GeminiException)
            {
                return EngineResult.CreateErrorResult(xml);
            }
        }

        /// <summary>
        /// Builds a new schema set on every call and returns it as an already completed task, so
        /// awaiting it does no asynchronous work.
        /// </summary>
        private static Task<SellenorRFLSchemaSet> CreateSchemaSet()
        {
            SellenorRFLSchemaSet set = SellenorRFLSchemaSet.Create();
            Root.RegisterSchema(set);
            set.RegisterSchema(SellenorDBEntity.ClassSchema);

            return Task.FromResult(set);
        }
    }
}
