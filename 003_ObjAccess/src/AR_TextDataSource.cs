using MelvoRa.Gemini;

namespace ObjAccess
{
/// <summary>
/// Access right for text data sources; it adds no members of its own and only registers its class
/// key under the AccessRightRemovable schema.
/// </summary>
public class AR_TextDataSource : AccessRightRemovable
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
            _schema = SellenorRFLSchema.Create(CreateRFL, "artxtds", "AR_TextDataSource", "urn:schemas:group-ag:content-classes:ar_textdatasource", "AR_TextDataSource", typeof(AR_TextDataSource).Namespace);
        }
        if ((ignoreInitialization == false && _schema.Complete == false))
        {
            // The parent schema must be resolved before Complete is set, because this schema holds
            // nothing else.
            _schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "artxtds";
            _schema.Complete = true;
        }
    }

#endregion
#region Properties

    /// <summary>
    /// This call represents the well-known access right class AR_TextDataSource.
    /// </summary>
    public class MemberSchema : AccessRightRemovable.MemberSchema
    {}
#endregion
#region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="AR_TextDataSource"/> class.
    /// </summary>
    public AR_TextDataSource()  : base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AR_TextDataSource"/> class using the source object.
    /// </summary>
    /// <param name='other'>
    /// Reference to the original object.
    /// </param>
    public AR_TextDataSource(AR_TextDataSource other)  : base(other)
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
    /// Returns a new instance of the AR_TextDataSource type and initializes
    /// the instance with all atributes from this instance.
    /// <br/>
    /// <br/>
    /// <b>Tip:</b> If you want to cast the return value into a certain type
    /// you should use the strong typed version 'Clone()' instead.
    /// <br/>
    /// <br/>
    /// If the atributes should be empty, use the 'new' operator.
    /// </summary>
    /// <returns>Fresh AR_TextDataSource object</returns>
    public AR_TextDataSource Clone()
    {
        // The cast cannot fail because CloneRFL always returns an AR_TextDataSource.
        return (AR_TextDataSource)CloneRFL();
    }

    /// <summary>
    /// Returns a new instance of the type and initializes
    /// the instance with all atributes from this instance.
    /// </summary>
    /// <returns>Fresh Reflection object</returns>
    public override SellenorReflection CloneRFL()
    {
        return new AR_TextDataSource(this);
    }

    private static SellenorReflection CreateRFL()
    {
        return new AR_TextDataSource();
    }

#endregion
}
}
