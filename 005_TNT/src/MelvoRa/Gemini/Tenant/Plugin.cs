/*
 * Plugin for the TNT.Root model; its provider creates a class-counter ID manager for each schema.
 */
namespace MelvoRa.Gemini.Tenant
{
    public class Plugin : PluginBase<TNT.Root>
    {
        protected override SellenorDBIdManagerProvider CreateProviderInternal(SellenorDBContext ctx)
        {
            return new SellenorDBIdManagerClassID.Provider(ctx);
        }
    }
}
