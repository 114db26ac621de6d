/*
 * Maps a key-management server record, with its connection settings, to a schema-described
 * database entity and links it to KMSTenant records. Each KMSServer object keeps its scalar values
 * in private fields. Every setter passes the old and new value to SetChanged before it stores the
 * new one. Tenants are not held here: each access asks Contexts for KMSTenant rows whose Server
 * reference equals this object's ObjectID. One static schema is built on the first full request.
 * KMSServer and KMSTenant fetch each other's schema in shell-only mode, so building either one
 * does not recurse forever.
 */
using MelvoRa.Gemini;
using System.Collections.Generic;
using System.Diagnostics;

namespace TC
{
/// <summary>
/// SetChanged, DBContext and ObjectID are not declared in this class, so they come from
/// SellenorDBEntityTC.
/// </summary>
public class KMSServer : SellenorDBEntityTC
{
#region Members
    /// <summary>
    /// These static handles stay null until InitSchema runs with ignoreInitialization false, and
    /// every setter below passes one of them to SetChanged.
    /// </summary>
    public class MemberSchema : SellenorDBEntityTC.MemberSchema
    {
        public static SellenorRFLSchemaElement    Comment {get;internal set;}
        public static SellenorRFLSchemaElement    DisplayName {get;internal set;}
        public static SellenorRFLSchemaElement    Path {get;internal set;}
        public static SellenorRFLSchemaElement    ServerName {get;internal set;}
        public static SellenorRFLSchemaElement    ServerPort {get;internal set;}
        public static SellenorRFLSchemaElement    SharedServerSecret {get;internal set;}
        public static SellenorRFLSchemaElement    UseSecureConnection {get;internal set;}
        public static SellenorRFLSchemaElement    Tenants {get;internal set;}
    };
    
    /// <summary>
    /// Each field backs the property of the same meaning below, and the debugger hides the raw
    /// field.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrComment;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrDisplayName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrPath;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrServerName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_lngServerPort;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrSharedServerSecret;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool m_blnUseSecureConnection;
#endregion
#region schema definitions

    /// <summary>
    /// There is one schema for all KMSServer instances, created on the first call and populated at
    /// most once.
    /// </summary>
    private static SellenorRFLSchema? _schema;
    private static void InitSchema(bool ignoreInitialization)
    {
        // CreateRFL is handed to the factory so the schema can create blank KMSServer instances on
        // its own.
        if (_schema == null) _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "kmsser", "KMSServer", "urn:schemas:group-ag:content-classes:kmsserver", "KMSServer", typeof(KMSServer).Namespace);
        // A caller that passes true gets the bare shell, which breaks the cycle here: KMSTenant's
        // InitSchema requests this schema with true while this method is still adding elements.
        if (ignoreInitialization || _schema.Complete) return;
        // The parent is requested fully initialized so that inherited elements exist before this
        // class adds its own.
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "kmsser";
        _schema.Tags["language"] = "lss";
        MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment", 0);
        MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";
        MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
        MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);
        MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
        MemberSchema.Path = _schema.AddSchemaElement(typeof(string), "Path", 0);
        MemberSchema.ServerName = _schema.AddSchemaElement(typeof(string), "ServerName", 0);
        MemberSchema.ServerPort = _schema.AddSchemaElement(typeof(long), "ServerPort", 0);
        MemberSchema.SharedServerSecret = _schema.AddSchemaElement(typeof(string), "SharedServerSecret", 0);
        MemberSchema.SharedServerSecret.Tags["DBEncrypt"] = "true";
        MemberSchema.SharedServerSecret.Tags["extended_metadata::name"] = "XXX_IODisplay";
        MemberSchema.UseSecureConnection = _schema.AddSchemaElement(typeof(bool), "UseSecureConnection", 0);
        // This relation adds no column to the server. It is the reverse of KMSTenant's Server
        // element, and the tenant schema is fetched with true so that KMSTenant need not be
        // complete yet.
        MemberSchema.Tenants = _schema.AddPureRelationElement("Tenants", KMSTenant.GetRFLClassSchema(true), "Server", string.Empty);
        MemberSchema.Tenants.Tags["gemini::reftype"] = "multi";
        MemberSchema.Tenants.Tags["gemini::reversereftype"] = "single";
        // Complete is set only after every element is added, so any later call with false returns
        // at the guard above.
        _schema.Complete = true;
    }
    
#endregion
#region member access

    public string Comment
    {
        get
        {
            return m_wstrComment;
        }
        set
        {
            // Old and new values go to SetChanged before the field changes, so the change record
            // sees the value being replaced.
            SetChanged(MemberSchema.Comment, m_wstrComment, value);
            m_wstrComment = value;
        }
    }
    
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
    
    public string Path
    {
        get
        {
            return m_wstrPath;
        }
        set
        {
            SetChanged(MemberSchema.Path, m_wstrPath, value);
            m_wstrPath = value;
        }
    }
    
    public string ServerName
    {
        get
        {
            return m_wstrServerName;
        }
        set
        {
            SetChanged(MemberSchema.ServerName, m_wstrServerName, value);
            m_wstrServerName = value;
        }
    }
    
    public long ServerPort
    {
        get
        {
            return m_lngServerPort;
        }
        set
        {
            // Raising the port from the default 0 to 443, for example, passes (ServerPort element,
            // 0, 443) to SetChanged and then stores 443.
            SetChanged(MemberSchema.ServerPort, m_lngServerPort, value);
            m_lngServerPort = value;
        }
    }
    
    public string SharedServerSecret
    {
        get
        {
            return m_wstrSharedServerSecret;
        }
        set
        {
            SetChanged(MemberSchema.SharedServerSecret, m_wstrSharedServerSecret, value);
            m_wstrSharedServerSecret = value;
        }
    }
    
    public bool UseSecureConnection
    {
        get
        {
            return m_blnUseSecureConnection;
        }
        set
        {
            SetChanged(MemberSchema.UseSecureConnection, m_blnUseSecureConnection, value);
            m_blnUseSecureConnection = value;
        }
    }
    
    public SellenorDBCollection<KMSTenant> Tenants
    {
        get
        {
            // Nothing is cached: every get runs the lookup by this server's ObjectID, so it
            // reflects the tenants whose Server_RefID currently holds that ID.
            return Contexts.GetInstances<KMSTenant>(DBContext, KMSTenant.MemberSchema.Server, ObjectID);
        }
        // Set mode makes the stored tenant set match the given collection, not just extend it.
        set
        {
            Contexts.MaintainInstances<KMSTenant>(DBContext, value, KMSTenant.GetRFLClassSchema(true), KMSTenant.MemberSchema.Server, ObjectID, Contexts.MaintenanceMode.Set);
        }
    }
    
    public void TenantsAdd(SellenorDBCollection<KMSTenant> others)
    {
        // This is the setter's call with Add passed as the mode instead of Set.
        Contexts.MaintainInstances<KMSTenant>(DBContext, others, KMSTenant.GetRFLClassSchema(true), KMSTenant.MemberSchema.Server, ObjectID, Contexts.MaintenanceMode.Add);
    }
    
    public void TenantsRemove(SellenorDBCollection<KMSTenant> others)
    {
        // This is the same call with Remove as the mode. The tenants in others are maintained
        // against this server's ObjectID.
        Contexts.MaintainInstances<KMSTenant>(DBContext, others, KMSTenant.GetRFLClassSchema(true), KMSTenant.MemberSchema.Server, ObjectID, Contexts.MaintenanceMode.Remove);
    }
    
#endregion
#region constructor

    /// <summary>
    /// Strings start empty rather than null, the port starts at 0 and secure connection starts off,
    /// so a new instance has defined values for every scalar.
    /// </summary>
    public KMSServer() : base()
    {
        m_wstrComment = "";
        m_wstrDisplayName = "";
        m_wstrPath = "";
        m_wstrServerName = "";
        m_lngServerPort = 0;
        m_wstrSharedServerSecret = "";
        m_blnUseSecureConnection = false;
    }
    
    /// <summary>
    /// Only scalar fields are copied, because tenants are found through ObjectID lookups and are
    /// not stored in this object.
    /// </summary>
    public KMSServer(KMSServer other) : base(other)
    {
       this.m_wstrComment = other.m_wstrComment;
       this.m_wstrDisplayName = other.m_wstrDisplayName;
       this.m_wstrPath = other.m_wstrPath;
       this.m_wstrServerName = other.m_wstrServerName;
       this.m_lngServerPort = other.m_lngServerPort;
       this.m_wstrSharedServerSecret = other.m_wstrSharedServerSecret;
       this.m_blnUseSecureConnection = other.m_blnUseSecureConnection;
    }
#endregion
#region reflection

/// <summary>
/// Forces full schema initialization, unlike the shell-only GetRFLClassSchema(true).
/// </summary>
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
    /// Returns the cached schema without building it, so a ClassSchema or GetRFLClassSchema call
    /// must have run first.
    /// </summary>
    public override SellenorRFLSchema Schema
    {
        get
        {
            return _schema!;
        }
    }

    public new KMSServer Clone()
    {
        // The cast holds because CloneRFL is overridden to return a KMSServer built by the copy
        // constructor.
        return (KMSServer) CloneRFL();
    }

    public override SellenorReflection CloneRFL()
    {
        return new KMSServer(this);
    }

    /// <summary>
    /// Used only as the schema factory delegate set up in InitSchema.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
        return new KMSServer();
    }

#endregion
}
}
