/*
 * Defines the framework base class for tenant entities and its schema. Each entity class shown
 * here uses that schema as the parent of its own, and SellenorDBEntityTenantMN hands it out
 * directly.
 */
namespace TNT
{
using static Root;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

public class SellenorDBEntityTenant : MelvoRa.Gemini.SellenorDBEntity
{
    private static MelvoRa.Gemini.SellenorRFLSchema MyRFLSchema;

    protected SellenorDBEntityTenant() {}
    protected SellenorDBEntityTenant( SellenorDBEntityTenant other ) : base( other )
    {
    }

    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
        get { return GetRFLClassSchema( false ); }
    }
    /// <summary>
    /// The ignoreInitialization flag has no effect here; the schema is always fully built and
    /// Complete.
    /// </summary>
    public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
    {
        InitSchema();

        return MyRFLSchema;
    }
    public override MelvoRa.Gemini.SellenorRFLSchema Schema {
        get { return MyRFLSchema; }
    }

    /// <summary>
    /// The static constructor builds the schema on first use of the type, so Schema is never null
    /// on an instance.
    /// </summary>
    static SellenorDBEntityTenant()
    {
        InitSchema();
    }

    private static void InitSchema()
    {
        if( MyRFLSchema != null )
        {
            return;
        }

        // Created without a factory delegate, under the class key "tenent".
        MyRFLSchema = SellenorRFLSchema.Create(
                        null,
                        "tenent",
                        "SellenorDBEntityTenant",
                        "urn:schemas:group-ag:content-classes:tenant",
                        "SellenorDBEntityTenant",
                         typeof( SellenorDBEntityTenant ).Namespace );
        MyRFLSchema.IsFrameworkClass = true;
        // Places this schema under SellenorDBEntity's fully initialised schema.
        MyRFLSchema.Parent = SellenorDBEntity.GetRFLClassSchema( false );

        MyRFLSchema.Tags[ "classkey" ] = "tenent";

        MyRFLSchema.Complete = true;

        return;
    }
    public override SellenorReflection CloneRFL()
    {
        return new SellenorDBEntityTenant( this );
    }
    private static SellenorReflection CreateRFL()
    {
        return new SellenorDBEntityTenant();
    }

    public new class MemberSchema : MelvoRa.Gemini.SellenorDBEntity.MemberSchema
    {
    }
}

}
