/*
 * Entity filter: Match tests one entity, and Empty reports whether the filter is empty.
 */
namespace MelvoRa.Gemini {
    public interface ISellenorDBFilter {
        bool Empty { get; }
        bool Match( SellenorDBEntity item );
    }
}
