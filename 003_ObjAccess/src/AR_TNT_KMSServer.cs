using MelvoRa.Gemini;

namespace ObjAccess
{
/// <summary>
/// Access right for key-management servers; its members come from AccessRight_KMSServerBase, not
/// AccessRightRemovable.
/// </summary>
public class AR_TNT_KMSServer : AccessRight_KMSServerBase
{
#region Schema Entries
    private static SellenorRFLSchema _schema;

    /// <summary>
    /// Builds the schema once; the parent and class key are set only on the first call with
    /// ignoreInitialization false.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
        if ((_schema == null))
        {
            _schema = SellenorRFLSchema.Create(CreateRFL, "artntkmssrv", "AR_TNT_KMSServer", "urn:schemas:group-ag:content-classes:ar_tnt_kmsserver", "AR_TNT_KMSServer", typeof(AR_TNT_KMSServer).Namespace);
        }
        if ((ignoreInitialization == false && _schema.Complete == false))
        {
            // Parent is the KMS server base schema, so the inherited members come from that class.
            _schema.Parent = AccessRight_KMSServerBase.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "artntkmssrv";
            _schema.Complete = true;
        }
    }

#endregion
#region Properties

    /// <summary>
    /// This call represents the well-known access right class AR_TNT_KMSServer.
    /// </summary>
    public class MemberSchema : AccessRight_KMSServerBase.MemberSchema
    {}
#endregion
#region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="AR_TNT_KMSServer"/> class.
    /// </summary>
    public AR_TNT_KMSServer()  : base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AR_TNT_KMSServer"/> class using the source object.
    /// </summary>
    /// <param name='other'>
    /// Reference to the original object.
    /// </param>
    public AR_TNT_KMSServer(AR_TNT_KMSServer other)  : base(other)
    {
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
    /// Returns a new instance of the AR_TNT_KMSServer type and initializes
    /// the instance with all atributes from this instance.
    /// <br/>
    /// <br/>
    /// <b>Tip:</b> If you want to cast the return value into a certain type
    /// you should use the strong typed version 'Clone()' instead.
    /// <br/>
    /// <br/>
    /// If the atributes should be empty, use the 'new' operator.
    /// </summary>
    /// <returns>Fresh AR_TNT_KMSServer object</returns>
    public AR_TNT_KMSServer Clone()
    {
        // The cast cannot fail because CloneRFL always returns an AR_TNT_KMSServer.
        return (AR_TNT_KMSServer)CloneRFL();
    }

    /// <summary>
    /// Returns a new instance of the type and initializes
    /// the instance with all atributes from this instance.
    /// </summary>
    /// <returns>Fresh Reflection object</returns>
    public override SellenorReflection CloneRFL()
    {
        return new AR_TNT_KMSServer(this);
    }

    private static SellenorReflection CreateRFL()
    {
        return new AR_TNT_KMSServer();
    }

#endregion
}
}
