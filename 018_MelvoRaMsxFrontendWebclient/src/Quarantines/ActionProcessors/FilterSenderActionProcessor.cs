/*
 * Wraps another action processor and lets a release through only when SenderFilter allows the
 * sender of every item. If any item is refused, the whole request fails with a bad-request error
 * and nothing is passed on. Only releasing is overridden here.
 */
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using System.Linq;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors
{
    public class FilterSenderActionProcessor : ActionProcessorDelegate
    {
        public FilterSenderActionProcessor(IActionProcessor parent, ICurrentUserService currentUserService, ITransactionFactory transactionFactory, IDisallowedSenderCache disallowedSenderCache) : base(parent)
        {
            _currentUserService = currentUserService;
            _transactionFactory = transactionFactory;
            _disallowedSenderCache = disallowedSenderCache;
        }

        public override ActionResult ReleaseItems(System.Collections.Generic.ICollection<QuarantineItem> items, long injectTo, bool move, bool extendSubject, QuarantineType quarantineType, ProcessingBehaviour processingBehaviour, DirectionOption direction = DirectionOption.Inbox)
        {
            // Every item is checked before any is released, so one refused sender blocks the whole
            // batch. For example, 5 items with 2 refused throw "Not allowed to release 2 item(s)"
            // and release none.
            var deniedItems = items.Where(qi => !SenderFilter.IsSenderAllowedToRelease(qi, _currentUserService, _transactionFactory, _disallowedSenderCache)).ToList();
            if(deniedItems.Count != 0)
            {
                throw new ExceptionBadRequest($"Not allowed to release {deniedItems.Count} item(s)");
            }

            return base.ReleaseItems(items, injectTo, move, extendSubject, quarantineType, processingBehaviour, direction);
        }

        private readonly ICurrentUserService _currentUserService;
        private readonly ITransactionFactory _transactionFactory;
        private readonly IDisallowedSenderCache _disallowedSenderCache;
    }
}
