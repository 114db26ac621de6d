/*
 * Lists chain references visible to the current user. ChainListSelector builds a database filter
 * from the caller's token type. GetAllReferenceObjectsAsync runs that filter through the chain
 * base service, collects each raw ChainBase and converts the collection to reference objects. A
 * master token sees chains of the ChainMasterTrsprtBef and ChainMasterTrsprtAft classes, and any
 * other token gets a filter that matches nothing.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TC;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs
{
    public class ChainsService : IChainsService
    {
        private readonly IControllerServices<TC.Poco.ChainBase, TC.ChainBase> _chainBaseService;
        private readonly ICurrentUserService _currentUserService;

        public ChainsService(
            IControllerServices<TC.Poco.ChainBase, TC.ChainBase> chainBaseService,
            ICurrentUserService currentUserService)
        {
            _chainBaseService = chainBaseService;
            _currentUserService = currentUserService;
        }

        private SellenorDBSelector ChainListSelector
        {
            get
            {
                // OR binding lets either class-key node match; the selector is rebuilt on every
                // get, so the current token type is read each time.
                SellenorDBSelector selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);

                if (_currentUserService.GetCurrentTokenType() == ObjAccess.Root.TokenType.Master)
                {
                    selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ClassKey, ChainMasterTrsprtBef.ClassSchema.ClassKey));
                    selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ClassKey, ChainMasterTrsprtAft.ClassSchema.ClassKey));
                }
                else
                {
                    // Choosing an ID that can never exist to enforce an empty list.
                    selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -2));
                }

                return selector;
            }
        }

        public Task<IEnumerable<TC.Poco.ChainBase.ReferenceObject>> GetAllReferenceObjectsAsync(CancellationToken cancellationToken = default)
        {
            // Gets all objects without paging.
            List<TC.ChainBase> retval = new List<TC.ChainBase>();
            _chainBaseService.GetFiltered(ChainListSelector, parameters =>
            {
                // The hook appends each ChainBase to retval as GetFiltered produces it, before any
                // POCO is built, so the list holds every matching chain.
                parameters.BeforePocoCreation = chainBase => retval.Add(chainBase);
            });

            // The work is finished once GetFiltered returns, so the result is wrapped in an
            // already-completed Task.
            return Task.FromResult(PocoEntity.ReferenceObject.Import<TC.Poco.ChainBase.ReferenceObject, TC.ChainBase>(retval).AsEnumerable());
        }
    }
}
