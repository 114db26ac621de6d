/*
 * Maps a tenant entry of a key-management server as a database entity that holds two single
 * references, one to a TenantProvisioned and one to its KMSServer. Each reference is stored as a
 * long object ID. Object properties resolve that ID through Contexts on every get, and _RefID
 * properties expose the raw ID. Both kinds of setter report to the same schema element. The schema
 * is built lazily and fetches related schemas in shell-only mode, which lets it reference
 * KMSServer while KMSServer is still building its own schema.
 */
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{
public class KMSTenant : SellenorDBEntityTC
{
#region Members
    public class MemberSchema : SellenorDBEntityTC.MemberSchema
    {
        public static SellenorRFLSchemaElement    DisplayName {get;internal set;}
        public static SellenorRFLSchemaElement    TenantID {get;internal set;}
        public static SellenorRFLSchemaElement    RealTenant {get;internal set;}
        public static SellenorRFLSchemaElement    Server {get;internal set;}
    };
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrDisplayName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrTenantID;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refRealTenant; 
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refServer;
#endregion
#region schema definitions

    private static SellenorRFLSchema? _schema;
    private static void InitSchema(bool ignoreInitialization)
    {
        if (_schema == null) _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "kmsten", "KMSTenant", "urn:schemas:group-ag:content-classes:kmstenant", "KMSTenant", typeof(KMSTenant).Namespace);
        // With true, a caller such as KMSServer's InitSchema gets this shell back without waiting
        // for the elements added below.
        if (ignoreInitialization || _schema.Complete) return;
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "kmsten";
        _schema.Tags["language"] = "lss";
        MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);
        MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
        MemberSchema.TenantID = _schema.AddSchemaElement(typeof(string), "TenantID", 0);
        // The column is named RealTenant_RefID, and the reverse side appears on TenantProvisioned
        // as KeymanagerTenants.
        MemberSchema.RealTenant = _schema.AddRelationSchemaElement(typeof(TenantProvisioned), "RealTenant_RefID", TenantProvisioned.GetRFLClassSchema(true), "KeymanagerTenants");
        MemberSchema.RealTenant.Tags["gemini::reftype"] = "single";
        MemberSchema.RealTenant.Tags["gemini::reversereftype"] = "multi";
        // The reverse name Tenants matches KMSServer's pure relation element, and KMSServer
        // queries tenants through this Server element.
        MemberSchema.Server = _schema.AddRelationSchemaElement(typeof(KMSServer), "Server_RefID", KMSServer.GetRFLClassSchema(true), "Tenants");
        MemberSchema.Server.Tags["gemini::reftype"] = "single";
        MemberSchema.Server.Tags["gemini::reversereftype"] = "multi";
        _schema.Complete = true;
    }
    
#endregion
#region member access

    public string DisplayName
    {
        get
        {
            return m_wstrDisplayName;
        }
        set
        {
            SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
            m_wstrDisplayName = value;
        }
    }
    
    public string TenantID
    {
        get
        {
            return m_wstrTenantID;
        }
        set
        {
            SetChanged(MemberSchema.TenantID, m_wstrTenantID, value);
            m_wstrTenantID = value;
        }
    }
    
    public TenantProvisioned RealTenant
    {
        get
        {
            // The instance is looked up from the stored ID on every get, and nothing is kept on
            // this object.
            return Contexts.GetInstance<TenantProvisioned>(DBContext, m_refRealTenant);
        }
        set
        {
            // Only the object ID of the assigned server is kept. It is then reported and stored in
            // the same way as through RealTenant_RefID.
            long  id = Contexts.GetObjectID(value);
            SetChanged(MemberSchema.RealTenant, m_refRealTenant, id);
            m_refRealTenant = id;
        }
    }
    
    public long RealTenant_RefID
    {
        get
        {
            return m_refRealTenant;
        }
        set
        {
            // This setter shares the RealTenant element with the object setter, so either route
            // records the same kind of change.
            SetChanged(MemberSchema.RealTenant, m_refRealTenant, value);
            m_refRealTenant = value;
        }
    }

    public KMSServer Server
    {
        get
        {
            // Resolves the stored m_refServer ID through Contexts in the current DBContext on each
            // get.
            return Contexts.GetInstance<KMSServer>(DBContext, m_refServer);
        }
        set
        {
            long  id = Contexts.GetObjectID(value);
            SetChanged(MemberSchema.Server, m_refServer, id);
            m_refServer = id;
        }
    }
    
    public long Server_RefID
    {
        get
        {
            return m_refServer;
        }
        set
        {
            // Setting the raw ID changes the value that KMSServer's Tenants lookup matches against
            // ObjectID.
            SetChanged(MemberSchema.Server, m_refServer, value);
            m_refServer = value;
        }
    }

#endregion
#region constructor

    public KMSTenant() : base()
    {
        // String fields start empty and both references start at 0.
        m_wstrDisplayName = "";
        m_wstrTenantID = "";
        m_refRealTenant = 0;
        m_refServer = 0;
    }
    
    public KMSTenant(KMSTenant other) : base(other)
    {
       this.m_wstrDisplayName = other.m_wstrDisplayName;
       this.m_wstrTenantID = other.m_wstrTenantID;
    }
#endregion
#region reflection

public static SellenorRFLSchema ClassSchema 
    {
        get
        {
            return GetRFLClassSchema(false);
        }
    }

    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
        InitSchema(ignoreInitialization);
        return _schema!;
    }

    /// <summary>
    /// Returns the cached schema without initializing it, so the static schema accessors must have
    /// run first.
    /// </summary>
    public override SellenorRFLSchema Schema
    {
        get
        {
            return _schema!;
        }
    }

    public new KMSTenant Clone()
    {
        // The cast holds because CloneRFL is overridden to return a KMSTenant.
        return (KMSTenant) CloneRFL();
    }

    public override SellenorReflection CloneRFL()
    {
        return new KMSTenant(this);
    }

    /// <summary>
    /// Used only as the schema factory delegate set up in InitSchema.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
        return new KMSTenant();
    }

#endregion
}
}
