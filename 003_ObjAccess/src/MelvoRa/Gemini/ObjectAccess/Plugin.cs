namespace MelvoRa.Gemini.ObjectAccess
{
  /// <summary>
  /// gemini plugin for framework classes - registers ID manager
  /// </summary>
  public class Plugin : PluginBase<ObjAccess.Root>
  {
    /// <inheritdoc cref="PluginBase{Root}"/>
    protected override SellenorDBIdManagerProvider CreateProviderInternal(SellenorDBContext ctx)
    {
      // Every context set up by this plugin gets its IDs from per-class counter rows.
      return new SellenorDBIdManagerClassID.Provider(ctx);
    }
  }
}
