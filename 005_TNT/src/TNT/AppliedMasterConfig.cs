/*
 * Defines a tenant database entity that holds an application date and three strings: a tenant, a
 * tenant identifier and a master config. InitSchema creates the static schema once and, unless
 * told to skip that step, parents it to the SellenorDBEntityTenant schema, tags it and publishes
 * one element per field into MemberSchema. Each property setter hands its MemberSchema element,
 * with the old and new value, to SetChanged before storing. Those elements stay null until
 * ClassSchema or GetRFLClassSchema(false) has run, so that call has to come before any setter.
 * Clone and CloneRFL go through the copy constructor, and CreateRFL is handed to the schema as its
 * factory for blank instances.
 */
namespace TNT
{
using System.Data.SqlTypes;

using static Root;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

public class AppliedMasterConfig : SellenorDBEntityTenant
{
    #region Fields

    private SellenorDateTime m_datApplicationDate;
    private string m_wstrAppliedToTenant;
    private string m_wstrAppliedToTenantIdentifier;
    private string m_wstrMasterConfig;

    /// <summary>
    /// Shared by all instances. It is null until the first InitSchema call, and the Schema property
    /// returns it as it is.
    /// </summary>
    private static SellenorRFLSchema _schema;
    #endregion

    #region Constructor

    ///	<summary>
    ///	Constructor.
    ///	</summary>
    public AppliedMasterConfig()
    {
        // A new instance starts with an invalid date and empty strings, never nulls.
        m_datApplicationDate = SellenorDateTime.InvalidDateTime;
        m_wstrAppliedToTenant = "";
        m_wstrAppliedToTenantIdentifier = "";
        m_wstrMasterConfig = "";
    }

    ///	<summary>
    ///	Copy constructor.
    ///	</summary>
    public AppliedMasterConfig( AppliedMasterConfig other ) : base( other )
    {
        // These four fields are copied after base( other ) has run, and the copy shares the same
        // string references.
        m_datApplicationDate = other.m_datApplicationDate;
        m_wstrAppliedToTenant = other.m_wstrAppliedToTenant;
        m_wstrAppliedToTenantIdentifier = other.m_wstrAppliedToTenantIdentifier;
        m_wstrMasterConfig = other.m_wstrMasterConfig;
    }
    /// <summary>
    /// Works in two steps. The schema object is created on the first call whatever the flag says.
    /// The parent link, the tag and the elements are added only when ignoreInitialization is false
    /// and the schema is not yet Complete. Complete is set last, so later calls skip the second
    /// step and the elements are added exactly once.
    /// </summary>
    private static void InitSchema( bool ignoreInitialization )
    {
        if( _schema == null )
        {
            _schema = SellenorRFLSchema.Create(
                    new SellenorRFLSchema.GeminiFactory( CreateRFL ),
                    "apmc",
                    "AppliedMasterConfig",
                    "urn:schemas:group-ag:content-classes:appliedmasterconfig",
                    "AppliedMasterConfig",
                    typeof( AppliedMasterConfig ).Namespace );
        }

        if( !ignoreInitialization && !_schema.Complete )
            {
                // Makes the SellenorDBEntityTenant schema the parent, asking for it fully
                // initialised.
                _schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);
                _schema.Tags[ "classkey" ] = "apmc";

                // The returned elements are kept in MemberSchema, and the property setters pass
                // them on to SetChanged.
                MemberSchema.ApplicationDate = _schema.AddSchemaElement( typeof( SellenorDateTime ), "ApplicationDate", 0 );
                MemberSchema.AppliedToTenant = _schema.AddSchemaElement( typeof( string ), "AppliedToTenant", 0 );
                MemberSchema.AppliedToTenantIdentifier = _schema.AddSchemaElement( typeof( string ), "AppliedToTenantIdentifier", 0 );
                MemberSchema.MasterConfig = _schema.AddSchemaElement( typeof( string ), "MasterConfig", 0 );

                _schema.Complete = true;
            }
        }
    #endregion

    #region Properties

    public SellenorDateTime ApplicationDate {
        get {
            return m_datApplicationDate;
        }
        set {
                // SetChanged is called before the assignment, so it still gets the previous value
                // alongside the new one.
                SetChanged( AppliedMasterConfig.MemberSchema.ApplicationDate, m_datApplicationDate, value );

                m_datApplicationDate = value;
            }
    }
    public string AppliedToTenant {
        get {
            return m_wstrAppliedToTenant;
        }
        set {
                SetChanged( AppliedMasterConfig.MemberSchema.AppliedToTenant, m_wstrAppliedToTenant, value );

                m_wstrAppliedToTenant = value;
            }
    }
    public string AppliedToTenantIdentifier {
        get {
            return m_wstrAppliedToTenantIdentifier;
        }
        set {
                SetChanged( AppliedMasterConfig.MemberSchema.AppliedToTenantIdentifier, m_wstrAppliedToTenantIdentifier, value );

                m_wstrAppliedToTenantIdentifier = value;
            }
    }
    public string MasterConfig {
        get {
            return m_wstrMasterConfig;
        }
        set {
                SetChanged( AppliedMasterConfig.MemberSchema.MasterConfig, m_wstrMasterConfig, value );

                m_wstrMasterConfig = value;
            }
    }

    /// <summary>
    /// Forces full initialisation, unlike the Schema property.
    /// </summary>
    public static new SellenorRFLSchema ClassSchema {
        get { return GetRFLClassSchema( false ); }
    }

    public static new SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
    {
        InitSchema( ignoreInitialization );

        return _schema;
    }
    /// <summary>
    /// Does not initialise anything, so it returns null if no static schema call has happened yet.
    /// </summary>
    public override SellenorRFLSchema Schema {
        get { return _schema; }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Typed wrapper. The cast holds because CloneRFL always builds an AppliedMasterConfig.
    /// </summary>
    public AppliedMasterConfig Clone()
    {
        return ( AppliedMasterConfig ) CloneRFL();
    }
    public override SellenorReflection CloneRFL()
    {
        return new AppliedMasterConfig( this );
    }
    /// <summary>
    /// Passed to SellenorRFLSchema.Create as the GeminiFactory, so the schema has a delegate that
    /// builds blank instances.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
        return new AppliedMasterConfig();
    }
    #endregion

    #region Nested Classes

    ///	<summary>
    ///	MemberSchema describes the RFL schema.
    ///	</summary>
    public new class MemberSchema : SellenorDBEntityTenant.MemberSchema
    {
        public static SellenorRFLSchemaElement ApplicationDate { get; internal set; }
        public static SellenorRFLSchemaElement AppliedToTenant { get; internal set; }
        public static SellenorRFLSchemaElement AppliedToTenantIdentifier { get; internal set; }
        public static SellenorRFLSchemaElement MasterConfig { get; internal set; }
    }
    #endregion
}
}
