/*
 * Defines a tenant configuration entity with a display name, an identifier and a locked-by string,
 * together with the lazily built reflection schema that maps them. InitSchema creates the schema
 * with class key "cfg". On full initialisation it parents the schema to SellenorDBEntityTenant and
 * tags it with sqltable "baseclass". It also routes DisplayName and LockedBy to the "ExtendedData"
 * sqlfield, while Identifier gets no sqlfield tag. Property setters pass old and new values
 * through the MemberSchema elements to SetChanged, so the schema has to be fully initialised
 * first.
 */
namespace TNT
{
using System.Data.SqlTypes;

using static Root;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

public class Config : SellenorDBEntityTenant
{
    #region Fields

    private string m_wstrDisplayName;
    private string m_wstrIdentifier;
    private string m_wstrLockedBy;

    private static SellenorRFLSchema _schema;
    #endregion

    #region Constructor

    ///	<summary>
    ///	Constructor.
    ///	</summary>
    public Config()
    {
        m_wstrDisplayName = "";
        m_wstrIdentifier = "";
        // All three strings start empty, never null, on a new instance.
        m_wstrLockedBy = "";
    }

    ///	<summary>
    ///	Copy constructor.
    ///	</summary>
    public Config( Config other ) : base( other )
    {
        m_wstrDisplayName = other.m_wstrDisplayName;
        m_wstrIdentifier = other.m_wstrIdentifier;
        m_wstrLockedBy = other.m_wstrLockedBy;
    }
    private static void InitSchema( bool ignoreInitialization )
    {
        if( _schema == null )
        {
            _schema = SellenorRFLSchema.Create(
                    new SellenorRFLSchema.GeminiFactory( CreateRFL ),
                    "cfg",
                    "Config",
                    "urn:schemas:group-ag:content-classes:config",
                    "Config",
                    typeof( Config ).Namespace );
        }

        // The tags and elements below are applied only once. Complete is set at the end to mark
        // that.
        if( !ignoreInitialization && !_schema.Complete )
            {
                _schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);
                _schema.Tags[ "classkey" ] = "cfg";
                // Sets the sqltable tag for the whole class. Identifier gets no element-level
                // sqlfield tag below, so only this class-level tag applies to it.
                _schema.Tags[ "sqltable" ] = "baseclass";

                MemberSchema.DisplayName = _schema.AddSchemaElement( typeof( string ), "DisplayName", 0 );
                // The tag goes on the element that was just stored in MemberSchema, so this line
                // must follow the AddSchemaElement call.
                MemberSchema.DisplayName.Tags[ "sqlfield" ] = "ExtendedData";
                MemberSchema.Identifier = _schema.AddSchemaElement( typeof( string ), "Identifier", 0 );
                MemberSchema.LockedBy = _schema.AddSchemaElement( typeof( string ), "LockedBy", 0 );
                MemberSchema.LockedBy.Tags[ "sqlfield" ] = "ExtendedData";

                _schema.Complete = true;
            }
        }
    #endregion

    #region Properties

    public string DisplayName {
        get {
            return m_wstrDisplayName;
        }
        set {
                SetChanged( Config.MemberSchema.DisplayName, m_wstrDisplayName, value );

                m_wstrDisplayName = value;
            }
    }
    public string Identifier {
        get {
            return m_wstrIdentifier;
        }
        set {
                SetChanged( Config.MemberSchema.Identifier, m_wstrIdentifier, value );

                m_wstrIdentifier = value;
            }
    }
    public string LockedBy {
        get {
            return m_wstrLockedBy;
        }
        set {
                // LockedBy is stored like the other strings; nothing in this class checks or
                // enforces a lock.
                SetChanged( Config.MemberSchema.LockedBy, m_wstrLockedBy, value );

                m_wstrLockedBy = value;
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
    /// Reads the field without initialising it, so it is null until ClassSchema or
    /// GetRFLClassSchema has run.
    /// </summary>
    public override SellenorRFLSchema Schema {
        get { return _schema; }
    }
    #endregion

    #region Methods

    public Config Clone()
    {
        return ( Config ) CloneRFL();
    }
    public override SellenorReflection CloneRFL()
    {
        return new Config( this );
    }
    /// <summary>
    /// Registered as the schema's factory delegate in InitSchema.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
        return new Config();
    }
    #endregion

    #region Nested Classes

    ///	<summary>
    ///	MemberSchema describes the RFL schema.
    ///	</summary>
    public new class MemberSchema : SellenorDBEntityTenant.MemberSchema
    {
        public static SellenorRFLSchemaElement DisplayName { get; internal set; }
        public static SellenorRFLSchemaElement Identifier { get; internal set; }
        public static SellenorRFLSchemaElement LockedBy { get; internal set; }
    }
    #endregion
}
}
