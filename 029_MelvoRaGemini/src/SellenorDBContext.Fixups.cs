namespace MelvoRa.Gemini
{
    public partial class SellenorDBContext
    {
        /// <summary>
        /// This context itself: contexts here are not layered on a base context.
        /// </summary>
        public SellenorDBContext BaseContext => this;

        /// <summary>
        /// The entities this context holds in memory.
        /// </summary>
        public LocalCacheAccess LocalCache => new LocalCacheAccess(this);

        /// <summary>
        /// Whether reference fix-ups are switched on. This context resolves references when it
        /// writes in any case, so the switch only records what the caller asked for.
        /// </summary>
        public bool FixupsEnabled { get; private set; }

        public void EnableFixups() => FixupsEnabled = true;

        public void DisableFixups() => FixupsEnabled = false;

        public sealed class LocalCacheAccess
        {
            private readonly SellenorDBContext _context;

            internal LocalCacheAccess(SellenorDBContext context)
            {
                _context = context;
            }

            /// <summary>
            /// Drops every entity held in memory, so later loads read from the database again.
            /// </summary>
            public void UnlinkAll() => _context.Cache.Clear();
        }
    }
}
