/*
 * Sort strategy that works on a whole entity collection in one call.
 */
namespace MelvoRa.Gemini {
    public interface ISellenorDBSort {
        void Sort( SellenorDBEntityCollection col );
    }
}
