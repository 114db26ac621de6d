/*
 * Plugs TC.Root into the plugin base and has contexts assign IDs through the class-ID manager
 * provider.
 */
using MelvoRa.Gemini.ToolConfiguration;

namespace MelvoRa.Gemini.ToolConfiguration
{
    public class Plugin : PluginBase<TC.Root>
    {
        protected override SellenorDBIdManagerProvider CreateProviderInternal(SellenorDBContext ctx)
        {
            return new SellenorDBIdManagerClassID.Provider(ctx);
        }
    }
}
