/*
 * Defines a tenant database entity that pairs a key letter string with a long maximum id. It
 * follows the same lazily built schema pattern as the other entity classes in this namespace.
 * InitSchema creates the schema under the key "None". On full initialisation it parents the schema
 * to SellenorDBEntityTenant and publishes the KeyLetter and MaxId elements into MemberSchema, and
 * unlike the other entity classes it sets no classkey tag. Setters report each old and new value
 * to SetChanged through those elements, so the schema must be fully initialised before they are
 * used.
 */
namespace TNT
{
using static Root;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

public class ClassId : SellenorDBEntityTenant
{
    #region Fields

    private string m_wstrKeyLetter;
    private long m_lngMaxId;

    /// <summary>
    /// Static and lazily assigned, so one schema serves every ClassId instance.
    /// </summary>
    private static SellenorRFLSchema _schema;
    #endregion

    #region Constructor

    ///	<summary>
    ///	Constructor.
    ///	</summary>
    public ClassId()
    {
        m_wstrKeyLetter = "";
        // A new instance has an empty key letter and a MaxId of zero.
        m_lngMaxId = 0;
    }

    ///	<summary>
    ///	Copy constructor.
    ///	</summary>
    public ClassId( ClassId other ) : base( other )
    {
        m_wstrKeyLetter = other.m_wstrKeyLetter;
        m_lngMaxId = other.m_lngMaxId;
    }
    private static void InitSchema( bool ignoreInitialization )
    {
        if( _schema == null )
        {
            _schema = SellenorRFLSchema.Create(
                    new SellenorRFLSchema.GeminiFactory( CreateRFL ),
                    "None",
                    "ClassId",
                    "urn:schemas:group-ag:content-classes:classid",
                    "ClassId",
                    typeof( ClassId ).Namespace );
        }

        // Skipped when ignoreInitialization is true or when an earlier call already completed the
        // schema. In the first case the MemberSchema elements remain unassigned.
        if( !ignoreInitialization && !_schema.Complete )
            {
                _schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);

                MemberSchema.KeyLetter = _schema.AddSchemaElement( typeof( string ), "KeyLetter", 0 );
                MemberSchema.MaxId = _schema.AddSchemaElement( typeof( long ), "MaxId", 0 );

                _schema.Complete = true;
            }
        }
    #endregion

    #region Properties

    public string KeyLetter {
        get {
            return m_wstrKeyLetter;
        }
        set {
                SetChanged( ClassId.MemberSchema.KeyLetter, m_wstrKeyLetter, value );

                m_wstrKeyLetter = value;
            }
    }
    public long MaxId {
        get {
            return m_lngMaxId;
        }
        set {
                // Reported before the assignment, so SetChanged sees both the old and the new
                // MaxId.
                SetChanged( ClassId.MemberSchema.MaxId, m_lngMaxId, value );

                m_lngMaxId = value;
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
    /// Returns the static field without triggering InitSchema.
    /// </summary>
    public override SellenorRFLSchema Schema {
        get { return _schema; }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Relies on CloneRFL returning a ClassId built by the copy constructor.
    /// </summary>
    public ClassId Clone()
    {
        return ( ClassId ) CloneRFL();
    }
    public override SellenorReflection CloneRFL()
    {
        return new ClassId( this );
    }
    private static SellenorReflection CreateRFL()
    {
        return new ClassId();
    }
    #endregion

    #region Nested Classes

    ///	<summary>
    ///	MemberSchema describes the RFL schema.
    ///	</summary>
    public new class MemberSchema : SellenorDBEntityTenant.MemberSchema
    {
        public static SellenorRFLSchemaElement KeyLetter { get; internal set; }
        public static SellenorRFLSchemaElement MaxId { get; internal set; }
    }
    #endregion
}
}
