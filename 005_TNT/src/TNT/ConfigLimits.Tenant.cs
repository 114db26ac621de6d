/*
 * Defines a per-tenant limits entity with two boolean flags, four long maximums and a relation to
 * Tenant that is maintained from the Tenant side. InitSchema builds the schema once. On full
 * initialisation it parents the schema to SellenorDBEntityTenant, tags every scalar element with
 * the "ExtendedData" sqlfield and adds a pure relation element named Tenant that points to
 * Tenant's schema. The Tenant property has no backing field. Its getter looks the tenant up in the
 * current DBContext by this object's ObjectID, and its setter works by assigning ConfigLimits on
 * the tenants involved. Scalar setters pass old and new values to SetChanged before storing, which
 * needs the MemberSchema elements filled first.
 */
namespace TNT
{
using System.Data.SqlTypes;

using static Root;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

public class ConfigLimits : SellenorDBEntityTenant
{
    #region Fields

    private bool m_blnDisallowTrailerDocumentChangeOnUse;
    private bool m_blnHideClerkOptionAlways;
    private long m_lngMaxActiveEngines;
    private long m_lngMaxActiveJobs;
    private long m_lngMaxClerkAbsencesPerUser;
    private long m_lngMaxQuarantines;

    /// <summary>
    /// Static, so one schema serves all ConfigLimits instances.
    /// </summary>
    private static SellenorRFLSchema _schema;
    #endregion

    #region Constructor

    ///	<summary>
    ///	Constructor.
    ///	</summary>
    public ConfigLimits()
    {
        // In a new instance every flag is false and every maximum is zero.
        m_blnDisallowTrailerDocumentChangeOnUse = false;
        m_blnHideClerkOptionAlways = false;
        m_lngMaxActiveEngines = 0;
        m_lngMaxActiveJobs = 0;
        m_lngMaxClerkAbsencesPerUser = 0;
        m_lngMaxQuarantines = 0;
    }

    ///	<summary>
    ///	Copy constructor.
    ///	</summary>
    public ConfigLimits( ConfigLimits other ) : base( other )
    {
        // Only the scalar fields are copied. The Tenant relation has no field and is looked up
        // again through the DBContext whenever it is read.
        m_blnDisallowTrailerDocumentChangeOnUse = other.m_blnDisallowTrailerDocumentChangeOnUse;
        m_blnHideClerkOptionAlways = other.m_blnHideClerkOptionAlways;
        m_lngMaxActiveEngines = other.m_lngMaxActiveEngines;
        m_lngMaxActiveJobs = other.m_lngMaxActiveJobs;
        m_lngMaxClerkAbsencesPerUser = other.m_lngMaxClerkAbsencesPerUser;
        m_lngMaxQuarantines = other.m_lngMaxQuarantines;
    }
    private static void InitSchema( bool ignoreInitialization )
    {
        if( _schema == null )
        {
            _schema = SellenorRFLSchema.Create(
                    new SellenorRFLSchema.GeminiFactory( CreateRFL ),
                    "none",
                    "ConfigLimits",
                    "urn:schemas:group-ag:content-classes:configlimits",
                    "ConfigLimits",
                    typeof( ConfigLimits ).Namespace );
        }

        // Runs at most once per full initialisation. A call with ignoreInitialization true leaves
        // every element below unassigned.
        if( !ignoreInitialization && !_schema.Complete )
            {
                _schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);
                _schema.Tags[ "classkey" ] = "none";

                MemberSchema.DisallowTrailerDocumentChangeOnUse = _schema.AddSchemaElement( typeof( bool ), "DisallowTrailerDocumentChangeOnUse", 0 );
                // Every scalar member of this class is tagged for the ExtendedData sqlfield,
                // unlike Config, where only some members are.
                MemberSchema.DisallowTrailerDocumentChangeOnUse.Tags[ "sqlfield" ] = "ExtendedData";
                MemberSchema.HideClerkOptionAlways = _schema.AddSchemaElement( typeof( bool ), "HideClerkOptionAlways", 0 );
                MemberSchema.HideClerkOptionAlways.Tags[ "sqlfield" ] = "ExtendedData";
                MemberSchema.MaxActiveEngines = _schema.AddSchemaElement( typeof( long ), "MaxActiveEngines", 0 );
                MemberSchema.MaxActiveEngines.Tags[ "sqlfield" ] = "ExtendedData";
                MemberSchema.MaxActiveJobs = _schema.AddSchemaElement( typeof( long ), "MaxActiveJobs", 0 );
                MemberSchema.MaxActiveJobs.Tags[ "sqlfield" ] = "ExtendedData";
                MemberSchema.MaxClerkAbsencesPerUser = _schema.AddSchemaElement( typeof( long ), "MaxClerkAbsencesPerUser", 0 );
                MemberSchema.MaxClerkAbsencesPerUser.Tags[ "sqlfield" ] = "ExtendedData";
                MemberSchema.MaxQuarantines = _schema.AddSchemaElement( typeof( long ), "MaxQuarantines", 0 );
                MemberSchema.MaxQuarantines.Tags[ "sqlfield" ] = "ExtendedData";
                // Asks for Tenant's schema with ignoreInitialization true, so the completion step
                // that false triggers in the classes shown here is not requested. The
                // "ConfigLimits" argument matches the name of the Tenant.MemberSchema.ConfigLimits
                // element that the Tenant getter uses.
                MemberSchema.Tenant = _schema.AddPureRelationElement( "Tenant", TNT.Tenant.GetRFLClassSchema(true), "ConfigLimits", "" );
                MemberSchema.Tenant.Tags[ "gemini::generated" ] = "true";
                // Both directions of the relation carry the "single" reference type tag.
                MemberSchema.Tenant.Tags[ "gemini::reftype" ] = "single";
                MemberSchema.Tenant.Tags[ "gemini::reversereftype" ] = "single";

                _schema.Complete = true;
            }
        }
    #endregion

    #region Properties

    public bool DisallowTrailerDocumentChangeOnUse {
        get {
            return m_blnDisallowTrailerDocumentChangeOnUse;
        }
        set {
                SetChanged( ConfigLimits.MemberSchema.DisallowTrailerDocumentChangeOnUse, m_blnDisallowTrailerDocumentChangeOnUse, value );

                m_blnDisallowTrailerDocumentChangeOnUse = value;
            }
    }
    public bool HideClerkOptionAlways {
        get {
            return m_blnHideClerkOptionAlways;
        }
        set {
                SetChanged( ConfigLimits.MemberSchema.HideClerkOptionAlways, m_blnHideClerkOptionAlways, value );

                m_blnHideClerkOptionAlways = value;
            }
    }
    public long MaxActiveEngines {
        get {
            return m_lngMaxActiveEngines;
        }
        set {
                SetChanged( ConfigLimits.MemberSchema.MaxActiveEngines, m_lngMaxActiveEngines, value );

                m_lngMaxActiveEngines = value;
            }
    }
    public long MaxActiveJobs {
        get {
            return m_lngMaxActiveJobs;
        }
        set {
                SetChanged( ConfigLimits.MemberSchema.MaxActiveJobs, m_lngMaxActiveJobs, value );

                m_lngMaxActiveJobs = value;
            }
    }
    public long MaxClerkAbsencesPerUser {
        get {
            return m_lngMaxClerkAbsencesPerUser;
        }
        set {
                SetChanged( ConfigLimits.MemberSchema.MaxClerkAbsencesPerUser, m_lngMaxClerkAbsencesPerUser, value );

                m_lngMaxClerkAbsencesPerUser = value;
            }
    }
    public long MaxQuarantines {
        get {
            return m_lngMaxQuarantines;
        }
        set {
                SetChanged( ConfigLimits.MemberSchema.MaxQuarantines, m_lngMaxQuarantines, value );

                m_lngMaxQuarantines = value;
            }
    }
    public Tenant Tenant {
        get {
            // Looks up, in the current DBContext, the Tenant whose ConfigLimits relation refers to
            // this object's ObjectID.
            return MelvoRa.Gemini.Contexts.GetInstanceFrom<Tenant>( DBContext, TNT.Tenant.MemberSchema.ConfigLimits, ObjectID );
        }
        set {
                // Reads the currently linked tenant first so that it can be detached before a new
                // one is attached.
                Tenant element = this.Tenant;

                // Detaches only when the tenant actually changes; assigning the same tenant skips
                // this step and just sets its ConfigLimits again. Example: linked to A and set to
                // B, the setter sets A.ConfigLimits = null and then B.ConfigLimits = this. Linked
                // to A and set to null, it only sets A.ConfigLimits = null.
                if( element != value
                    && null != element )
                {
                    element.ConfigLimits = null;
                }

                // A null value only unlinks; no tenant is attached.
                if ( null != value )
                {
                    value.ConfigLimits = this;
                }
            }
    }

    public static new SellenorRFLSchema ClassSchema {
        get { return GetRFLClassSchema( false ); }
    }

    public static new SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
    {
        InitSchema( ignoreInitialization );

        return _schema;
    }
    /// <summary>
    /// Returns the static schema without initialising it.
    /// </summary>
    public override SellenorRFLSchema Schema {
        get { return _schema; }
    }
    #endregion

    #region Methods

    /// <summary>
    /// CloneRFL always returns a ConfigLimits, so the cast holds.
    /// </summary>
    public ConfigLimits Clone()
    {
        return ( ConfigLimits ) CloneRFL();
    }
    public override SellenorReflection CloneRFL()
    {
        return new ConfigLimits( this );
    }
    /// <summary>
    /// Factory delegate given to SellenorRFLSchema.Create in InitSchema.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
        return new ConfigLimits();
    }
    #endregion

    #region Nested Classes

    ///	<summary>
    ///	MemberSchema describes the RFL schema.
    ///	</summary>
    public new class MemberSchema : SellenorDBEntityTenant.MemberSchema
    {
        public static SellenorRFLSchemaElement DisallowTrailerDocumentChangeOnUse { get; internal set; }
        public static SellenorRFLSchemaElement HideClerkOptionAlways { get; internal set; }
        public static SellenorRFLSchemaElement MaxActiveEngines { get; internal set; }
        public static SellenorRFLSchemaElement MaxActiveJobs { get; internal set; }
        public static SellenorRFLSchemaElement MaxClerkAbsencesPerUser { get; internal set; }
        public static SellenorRFLSchemaElement MaxQuarantines { get; internal set; }
        /// <summary>
        /// Relation element, assigned only by a full InitSchema. The Tenant getter and setter go
        /// through Tenant.MemberSchema.ConfigLimits instead of this element.
        /// </summary>
        public static SellenorRFLSchemaElement Tenant { get; internal set; }
    }
    #endregion
}
}
