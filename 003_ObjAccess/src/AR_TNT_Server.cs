using System.Diagnostics;

using MelvoRa.Gemini;

namespace ObjAccess
{
/// <summary>
/// Access right for servers with the Deploy, Impersonate and Provision rights, each a long in the
/// "Rights" SQL field with the "Access" enum type and a default of 0.
/// </summary>
public class AR_TNT_Server : AccessRightRemovable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_enuDeploy  ;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_enuImpersonate  ;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_enuProvision  ;
#region Schema Entries
    private static SellenorRFLSchema _schema;

    /// <summary>
    /// Builds the schema once; the members are added only on the first call with
    /// ignoreInitialization false, and Complete is set last.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
        if ((_schema == null))
        {
            _schema = SellenorRFLSchema.Create(CreateRFL, "artntsrv", "AR_TNT_Server", "urn:schemas:group-ag:content-classes:ar_tnt_server", "AR_TNT_Server", typeof(AR_TNT_Server).Namespace);
        }
        if ((ignoreInitialization == false && _schema.Complete == false))
        {
            // The parent schema is resolved before this class adds its own elements.
            _schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "artntsrv";
            // Each element must be assigned before its tags are set; tagging a null MemberSchema
            // entry would throw.
            MemberSchema.Deploy = _schema.AddSchemaElement(typeof(long), "Deploy", (long)0);
            MemberSchema.Deploy.Tags["sqlfield"] = "Rights";
            MemberSchema.Deploy.Tags["gemini::enumtypename"] = "Access";
            MemberSchema.Impersonate = _schema.AddSchemaElement(typeof(long), "Impersonate", (long)0);
            MemberSchema.Impersonate.Tags["sqlfield"] = "Rights";
            MemberSchema.Impersonate.Tags["gemini::enumtypename"] = "Access";
            MemberSchema.Provision = _schema.AddSchemaElement(typeof(long), "Provision", (long)0);
            MemberSchema.Provision.Tags["sqlfield"] = "Rights";
            MemberSchema.Provision.Tags["gemini::enumtypename"] = "Access";
            _schema.Complete = true;
        }
    }

#endregion
#region Properties

    /// <summary>
    /// Deploy
    /// Defines who is allowed to deploy menu structures to front ends.
    /// </summary>
    public long Deploy
    {
        get
        {
            return m_enuDeploy;
        }
        set
        {
            // The change is reported with the old value before the field is overwritten.
            SetChanged(MemberSchema.Deploy, m_enuDeploy, value);
            m_enuDeploy = value;
        }
    }

    /// <summary>
    /// Impersonate
    /// Defines who is allowed to impersonate servers.
    /// </summary>
    public long Impersonate
    {
        get
        {
            return m_enuImpersonate;
        }
        set
        {
            SetChanged(MemberSchema.Impersonate, m_enuImpersonate, value);
            m_enuImpersonate = value;
        }
    }

    /// <summary>
    /// Provision
    /// Defines who is allowed to assign service instances to server
    /// instances.
    /// </summary>
    public long Provision
    {
        get
        {
            return m_enuProvision;
        }
        set
        {
            SetChanged(MemberSchema.Provision, m_enuProvision, value);
            m_enuProvision = value;
        }
    }

    /// <summary>
    /// This call represents the well-known access right class AR_TNT_Server.
    /// </summary>
    public class MemberSchema : AccessRightRemovable.MemberSchema
    {
        /// <summary>
        /// These stay null until InitSchema has run with ignoreInitialization false.
        /// </summary>
        public static SellenorRFLSchemaElement Deploy { get; internal set; }
        public static SellenorRFLSchemaElement Impersonate { get; internal set; }
        public static SellenorRFLSchemaElement Provision { get; internal set; }
    }
#endregion
#region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="AR_TNT_Server"/> class.
    /// </summary>
    public AR_TNT_Server()  : base()
    {
        // Matches the schema default of 0 for all three rights.
        m_enuDeploy = (long)0;
        m_enuImpersonate = (long)0;
        m_enuProvision = (long)0;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AR_TNT_Server"/> class using the source object.
    /// </summary>
    /// <param name='other'>
    /// Reference to the original object.
    /// </param>
    public AR_TNT_Server(AR_TNT_Server other)  : base(other)
    {
        // Copies only this class's fields; base(other) copies the inherited state first.
        m_enuDeploy = other.m_enuDeploy;
        m_enuImpersonate = other.m_enuImpersonate;
        m_enuProvision = other.m_enuProvision;
    }
#endregion
#region Overridden Methods

    public static new SellenorRFLSchema ClassSchema
    {
        get
        {
            return GetRFLClassSchema(false);
        }
    }

    public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
        InitSchema(ignoreInitialization);
        return _schema;
    }

    /// <summary>
    /// Returns the static field without initializing it, so it is null until ClassSchema or
    /// GetRFLClassSchema has run.
    /// </summary>
    public override SellenorRFLSchema Schema
    {
        get
        {
            return _schema;
        }
    }

    /// <summary>
    /// Returns a new instance of the AR_TNT_Server type and initializes
    /// the instance with all atributes from this instance.
    /// <br/>
    /// <br/>
    /// <b>Tip:</b> If you want to cast the return value into a certain type
    /// you should use the strong typed version 'Clone()' instead.
    /// <br/>
    /// <br/>
    /// If the atributes should be empty, use the 'new' operator.
    /// </summary>
    /// <returns>Fresh AR_TNT_Server object</returns>
    public AR_TNT_Server Clone()
    {
        // The cast cannot fail because CloneRFL always returns an AR_TNT_Server.
        return (AR_TNT_Server)CloneRFL();
    }

    /// <summary>
    /// Returns a new instance of the type and initializes
    /// the instance with all atributes from this instance.
    /// </summary>
    /// <returns>Fresh Reflection object</returns>
    public override SellenorReflection CloneRFL()
    {
        return new AR_TNT_Server(this);
    }

    private static SellenorReflection CreateRFL()
    {
        return new AR_TNT_Server();
    }

#endregion
}
}
