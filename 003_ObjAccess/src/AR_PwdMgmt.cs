using System.Diagnostics;

using MelvoRa.Gemini;

namespace ObjAccess
{
/// <summary>
/// Access right for password management; each right is a long stored under the "Rights" SQL field
/// and typed by the "Access" enum, and all default to 0.
/// </summary>
public class AR_PwdMgmt : AccessRightRemovable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_enuDeleteItem  ;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_enuInvalidateItem  ;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_enuManuallySetPassword  ;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_enuSeeForOthers  ;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_enuViewInMonitor  ;
#region Schema Entries
    private static SellenorRFLSchema _schema;

    /// <summary>
    /// Creates the schema once, then fills it only when ignoreInitialization is false and it is not
    /// yet complete, so repeated calls do no work once Complete is set.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
        if ((_schema == null))
        {
            // CreateRFL is handed to the schema as the factory, so the schema can build fresh
            // AR_PwdMgmt instances itself.
            _schema = SellenorRFLSchema.Create(CreateRFL, "arpwdmgm", "AR_PwdMgmt", "urn:schemas:group-ag:content-classes:ar_pwdmgmt", "AR_PwdMgmt", typeof(AR_PwdMgmt).Namespace);
        }
        if ((ignoreInitialization == false && _schema.Complete == false))
        {
            // The parent schema is resolved first so that inherited members exist before this
            // class adds its own elements.
            _schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "arpwdmgm";
            // The element must be assigned before its tags are set; tagging a null MemberSchema
            // entry would throw.
            MemberSchema.DeleteItem = _schema.AddSchemaElement(typeof(long), "DeleteItem", (long)0);
            MemberSchema.DeleteItem.Tags["sqlfield"] = "Rights";
            MemberSchema.DeleteItem.Tags["gemini::enumtypename"] = "Access";
            MemberSchema.InvalidateItem = _schema.AddSchemaElement(typeof(long), "InvalidateItem", (long)0);
            MemberSchema.InvalidateItem.Tags["sqlfield"] = "Rights";
            MemberSchema.InvalidateItem.Tags["gemini::enumtypename"] = "Access";
            MemberSchema.ManuallySetPassword = _schema.AddSchemaElement(typeof(long), "ManuallySetPassword", (long)0);
            MemberSchema.ManuallySetPassword.Tags["sqlfield"] = "Rights";
            MemberSchema.ManuallySetPassword.Tags["gemini::enumtypename"] = "Access";
            MemberSchema.SeeForOthers = _schema.AddSchemaElement(typeof(long), "SeeForOthers", (long)0);
            MemberSchema.SeeForOthers.Tags["sqlfield"] = "Rights";
            MemberSchema.SeeForOthers.Tags["gemini::enumtypename"] = "Access";
            MemberSchema.ViewInMonitor = _schema.AddSchemaElement(typeof(long), "ViewInMonitor", (long)0);
            MemberSchema.ViewInMonitor.Tags["sqlfield"] = "Rights";
            MemberSchema.ViewInMonitor.Tags["gemini::enumtypename"] = "Access";
            // Setting Complete last means a schema fetched with ignoreInitialization true can
            // still have no members and be finished on a later call.
            _schema.Complete = true;
        }
    }

#endregion
#region Properties

    /// <summary>
    /// Delete item
    /// Grants the right to delete a specific password.
    /// </summary>
    public long DeleteItem
    {
        get
        {
            return m_enuDeleteItem;
        }
        set
        {
            // The change is reported with the old value before the field is overwritten; reversing
            // the two lines would report the new value as the old one.
            SetChanged(MemberSchema.DeleteItem, m_enuDeleteItem, value);
            m_enuDeleteItem = value;
        }
    }

    /// <summary>
    /// Invalidate item
    /// Grants the right to invalidate a specific password.
    /// </summary>
    public long InvalidateItem
    {
        get
        {
            return m_enuInvalidateItem;
        }
        set
        {
            SetChanged(MemberSchema.InvalidateItem, m_enuInvalidateItem, value);
            m_enuInvalidateItem = value;
        }
    }

    /// <summary>
    /// Manually set password
    /// Grants the right to manually set a password.
    /// </summary>
    public long ManuallySetPassword
    {
        get
        {
            return m_enuManuallySetPassword;
        }
        set
        {
            SetChanged(MemberSchema.ManuallySetPassword, m_enuManuallySetPassword, value);
            m_enuManuallySetPassword = value;
        }
    }

    /// <summary>
    /// See passwords managed by other users
    /// Grants the right to see passwords that are managed by others.
    /// </summary>
    public long SeeForOthers
    {
        get
        {
            return m_enuSeeForOthers;
        }
        set
        {
            SetChanged(MemberSchema.SeeForOthers, m_enuSeeForOthers, value);
            m_enuSeeForOthers = value;
        }
    }

    /// <summary>
    /// View in monitor
    /// </summary>
    public long ViewInMonitor
    {
        get
        {
            return m_enuViewInMonitor;
        }
        set
        {
            SetChanged(MemberSchema.ViewInMonitor, m_enuViewInMonitor, value);
            m_enuViewInMonitor = value;
        }
    }

    /// <summary>
    /// This call represents the well-known access right class AR_PwdMgmt.
    /// </summary>
    public class MemberSchema : AccessRightRemovable.MemberSchema
    {
        /// <summary>
        /// These hide base members of the same name with 'new' and stay null until InitSchema has
        /// run with ignoreInitialization false.
        /// </summary>
        public new static SellenorRFLSchemaElement DeleteItem { get; internal set; }
        public new static SellenorRFLSchemaElement InvalidateItem { get; internal set; }
        public new static SellenorRFLSchemaElement ManuallySetPassword { get; internal set; }
        public new static SellenorRFLSchemaElement SeeForOthers { get; internal set; }
        public new static SellenorRFLSchemaElement ViewInMonitor { get; internal set; }
    }
#endregion
#region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="AR_PwdMgmt"/> class.
    /// </summary>
    public AR_PwdMgmt()  : base()
    {
        // Matches the schema default of 0 so a new object and the schema agree on unset rights.
        m_enuDeleteItem = (long)0;
        m_enuInvalidateItem = (long)0;
        m_enuManuallySetPassword = (long)0;
        m_enuSeeForOthers = (long)0;
        m_enuViewInMonitor = (long)0;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AR_PwdMgmt"/> class using the source object.
    /// </summary>
    /// <param name='other'>
    /// Reference to the original object.
    /// </param>
    public AR_PwdMgmt(AR_PwdMgmt other)  : base(other)
    {
        // Copies only this class's fields; base(other) copies the inherited state first.
        m_enuDeleteItem = other.m_enuDeleteItem;
        m_enuInvalidateItem = other.m_enuInvalidateItem;
        m_enuManuallySetPassword = other.m_enuManuallySetPassword;
        m_enuSeeForOthers = other.m_enuSeeForOthers;
        m_enuViewInMonitor = other.m_enuViewInMonitor;
    }
#endregion
#region Overridden Methods

    /// <summary>
    /// Always forces full initialization, unlike Schema, which returns the field as it stands.
    /// </summary>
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
    /// GetRFLClassSchema has been called.
    /// </summary>
    public override SellenorRFLSchema Schema
    {
        get
        {
            return _schema;
        }
    }

    /// <summary>
    /// Returns a new instance of the AR_PwdMgmt type and initializes
    /// the instance with all atributes from this instance.
    /// <br/>
    /// <br/>
    /// <b>Tip:</b> If you want to cast the return value into a certain type
    /// you should use the strong typed version 'Clone()' instead.
    /// <br/>
    /// <br/>
    /// If the atributes should be empty, use the 'new' operator.
    /// </summary>
    /// <returns>Fresh AR_PwdMgmt object</returns>
    public AR_PwdMgmt Clone()
    {
        // The cast cannot fail here because CloneRFL always returns an AR_PwdMgmt.
        return (AR_PwdMgmt)CloneRFL();
    }

    /// <summary>
    /// Returns a new instance of the type and initializes
    /// the instance with all atributes from this instance.
    /// </summary>
    /// <returns>Fresh Reflection object</returns>
    public override SellenorReflection CloneRFL()
    {
        return new AR_PwdMgmt(this);
    }

    private static SellenorReflection CreateRFL()
    {
        return new AR_PwdMgmt();
    }

#endregion
}
}
