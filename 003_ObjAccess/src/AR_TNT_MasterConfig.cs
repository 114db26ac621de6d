using System.Diagnostics;

using MelvoRa.Gemini;

namespace ObjAccess
{
/// <summary>
/// Access right for master configurations with the Apply and Impersonate rights, each a long in the
/// "Rights" SQL field with the "Access" enum type.
/// </summary>
public class AR_TNT_MasterConfig : AccessRightRemovable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_enuApply  ;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_enuImpersonate  ;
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
            _schema = SellenorRFLSchema.Create(CreateRFL, "artntmcnf", "AR_TNT_MasterConfig", "urn:schemas:group-ag:content-classes:ar_tnt_masterconfig", "AR_TNT_MasterConfig", typeof(AR_TNT_MasterConfig).Namespace);
        }
        if ((ignoreInitialization == false && _schema.Complete == false))
        {
            _schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "artntmcnf";
            // The element must be assigned before its tags are set; tagging a null MemberSchema
            // entry would throw.
            MemberSchema.Apply = _schema.AddSchemaElement(typeof(long), "Apply", (long)0);
            MemberSchema.Apply.Tags["sqlfield"] = "Rights";
            MemberSchema.Apply.Tags["gemini::enumtypename"] = "Access";
            MemberSchema.Impersonate = _schema.AddSchemaElement(typeof(long), "Impersonate", (long)0);
            MemberSchema.Impersonate.Tags["sqlfield"] = "Rights";
            MemberSchema.Impersonate.Tags["gemini::enumtypename"] = "Access";
            _schema.Complete = true;
        }
    }

#endregion
#region Properties

    /// <summary>
    /// Apply
    /// Defines who is allowed to apply configurations.
    /// </summary>
    public long Apply
    {
        get
        {
            return m_enuApply;
        }
        set
        {
            // The change is reported with the old value before the field is overwritten.
            SetChanged(MemberSchema.Apply, m_enuApply, value);
            m_enuApply = value;
        }
    }

    /// <summary>
    /// Impersonate
    /// Defines who is allowed to impersonate.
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
    /// This call represents the well-known access right class AR_TNT_MasterConfig.
    /// </summary>
    public class MemberSchema : AccessRightRemovable.MemberSchema
    {
        /// <summary>
        /// These stay null until InitSchema has run with ignoreInitialization false, and setters
        /// passing null would then report against no element.
        /// </summary>
        public static SellenorRFLSchemaElement Apply { get; internal set; }
        public static SellenorRFLSchemaElement Impersonate { get; internal set; }
    }
#endregion
#region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="AR_TNT_MasterConfig"/> class.
    /// </summary>
    public AR_TNT_MasterConfig()  : base()
    {
        // Matches the schema default of 0.
        m_enuApply = (long)0;
        m_enuImpersonate = (long)0;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AR_TNT_MasterConfig"/> class using the source object.
    /// </summary>
    /// <param name='other'>
    /// Reference to the original object.
    /// </param>
    public AR_TNT_MasterConfig(AR_TNT_MasterConfig other)  : base(other)
    {
        // Copies only this class's fields; base(other) copies the inherited state first.
        m_enuApply = other.m_enuApply;
        m_enuImpersonate = other.m_enuImpersonate;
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
    /// Returns a new instance of the AR_TNT_MasterConfig type and initializes
    /// the instance with all atributes from this instance.
    /// <br/>
    /// <br/>
    /// <b>Tip:</b> If you want to cast the return value into a certain type
    /// you should use the strong typed version 'Clone()' instead.
    /// <br/>
    /// <br/>
    /// If the atributes should be empty, use the 'new' operator.
    /// </summary>
    /// <returns>Fresh AR_TNT_MasterConfig object</returns>
    public AR_TNT_MasterConfig Clone()
    {
        // The cast cannot fail because CloneRFL always returns an AR_TNT_MasterConfig.
        return (AR_TNT_MasterConfig)CloneRFL();
    }

    /// <summary>
    /// Returns a new instance of the type and initializes
    /// the instance with all atributes from this instance.
    /// </summary>
    /// <returns>Fresh Reflection object</returns>
    public override SellenorReflection CloneRFL()
    {
        return new AR_TNT_MasterConfig(this);
    }

    private static SellenorReflection CreateRFL()
    {
        return new AR_TNT_MasterConfig();
    }

#endregion
}
}
