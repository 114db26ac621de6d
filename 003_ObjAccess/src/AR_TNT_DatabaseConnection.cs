using System;

using MelvoRa.Gemini;

namespace ObjAccess
{
/// <summary>
/// has never been used
/// </summary>
[Obsolete("has never been used")]
public class AR_TNT_DatabaseConnection : AccessRightRemovable
{
#region Schema Entries
    /// <summary>
    /// Schema stays registered and loadable even though the class itself is marked Obsolete.
    /// </summary>
    private static SellenorRFLSchema _schema;

    /// <summary>
    /// Builds the schema once; the parent, class key and deprecated tag are set only on the first
    /// call with ignoreInitialization false.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
        if ((_schema == null))
        {
            _schema = SellenorRFLSchema.Create(CreateRFL, "artntdbc", "AR_TNT_DatabaseConnection", "urn:schemas:group-ag:content-classes:ar_tnt_databaseconnection", "AR_TNT_DatabaseConnection", typeof(AR_TNT_DatabaseConnection).Namespace);
        }
        if ((ignoreInitialization == false && _schema.Complete == false))
        {
            _schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "artntdbc";
            // Mirrors the Obsolete attribute in the schema tags, so schema readers see the same
            // deprecation text.
            _schema.Tags["deprecated"] = "has never been used";
            _schema.Complete = true;
        }
    }

#endregion
#region Properties

    /// <summary>
    /// This call represents the well-known access right class AR_TNT_DatabaseConnection.
    /// </summary>
    public class MemberSchema : AccessRightRemovable.MemberSchema
    {}
#endregion
#region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="AR_TNT_DatabaseConnection"/> class.
    /// </summary>
    public AR_TNT_DatabaseConnection()  : base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AR_TNT_DatabaseConnection"/> class using the source object.
    /// </summary>
    /// <param name='other'>
    /// Reference to the original object.
    /// </param>
    public AR_TNT_DatabaseConnection(AR_TNT_DatabaseConnection other)  : base(other)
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
    /// Returns a new instance of the AR_TNT_DatabaseConnection type and initializes
    /// the instance with all atributes from this instance.
    /// <br/>
    /// <br/>
    /// <b>Tip:</b> If you want to cast the return value into a certain type
    /// you should use the strong typed version 'Clone()' instead.
    /// <br/>
    /// <br/>
    /// If the atributes should be empty, use the 'new' operator.
    /// </summary>
    /// <returns>Fresh AR_TNT_DatabaseConnection object</returns>
    public AR_TNT_DatabaseConnection Clone()
    {
        // The cast cannot fail because CloneRFL always returns an AR_TNT_DatabaseConnection.
        return (AR_TNT_DatabaseConnection)CloneRFL();
    }

    /// <summary>
    /// Returns a new instance of the type and initializes
    /// the instance with all atributes from this instance.
    /// </summary>
    /// <returns>Fresh Reflection object</returns>
    public override SellenorReflection CloneRFL()
    {
        return new AR_TNT_DatabaseConnection(this);
    }

    private static SellenorReflection CreateRFL()
    {
        return new AR_TNT_DatabaseConnection();
    }

#endregion
}
}
