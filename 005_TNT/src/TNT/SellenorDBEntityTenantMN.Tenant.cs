namespace TNT
{
using static Root;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

public class SellenorDBEntityTenantMN : MelvoRa.Gemini.SellenorDBEntityMN
{
    protected SellenorDBEntityTenantMN() {}
    protected SellenorDBEntityTenantMN( SellenorDBEntityTenantMN other ) : base( other )
    {
    }
    /// <summary>
    /// Returns the shared SellenorDBEntityTenant schema rather than a schema of its own. The flag
    /// is passed on, but that method ignores it.
    /// </summary>
    public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
    {
        return SellenorDBEntityTenant.GetRFLClassSchema( ignoreInitialization );
    }
}

}
