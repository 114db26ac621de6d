using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    /// <summary>
    /// A selector together with the schema it is applied to.
    /// </summary>
    public class ExtendedSelector
    {
        public ExtendedSelector(SellenorRFLSchema schema, SellenorDBSelector selector)
        {
            Schema = schema;
            Selector = selector;
        }

        public SellenorRFLSchema Schema { get; }
        public SellenorDBSelector Selector { get; }
    }
}
