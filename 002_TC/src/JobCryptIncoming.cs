/*
 * Defines a persisted incoming decryption configuration that extends JobCrypt with eleven
 * settings: seven boolean switches and four Int64 fields that carry enum values. A lazily built
 * static schema registers each setting as an element of the MelvoRa.Gemini class schema and tags
 * the Int64 ones with the name of the enum they hold. Property setters report the old and new
 * value to SetChanged against those elements, so the elements exist only once the schema has been
 * initialized. The copy constructor carries every setting over and backs cloning.
 */
namespace TC
{
  using MelvoRa.Gemini;
  using System;

  /// <summary>
  ///  Configuration for decrytion
  /// </summary>
  public class JobCryptIncoming : JobCrypt
  {
    #region Schema initialization
    /// <summary>
    /// Declared as Int64 rather than an enum type; the schema element records the enum name
    /// CryptAction in a tag, and 0 is the value a new instance starts with.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	  private System.Int64 m_enuActOnTnef  = 0;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	  private bool m_blnAllowInvalidCertsForVer  = false;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	  private bool m_blnAllowUnknownCertsForVer  = false;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	  private System.Int64 m_enuBodyHandling  = 0;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	  private System.Int64 m_enuClientHandling  = 0;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	  private bool m_blnDenyInvalidCertsForDec  = false;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	  private bool m_blnDetachSignature  = false;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	  private bool m_blnEnforceSecurity  = false;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	  private System.Int64 m_enuMailHandling  = 0;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	  private bool m_blnNoImportOnVer  = false;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	  private bool m_blnSenderMustMatchSigner  = false;

    private static SellenorRFLSchema _schema;
    /// <summary>
    /// Follows the same two-phase pattern: creation happens on the first call, but parent linking
    /// and the eleven element registrations happen once, only when ignoreInitialization is false,
    /// guarded by Complete.
    /// </summary>
    private static void InitSchema (bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema = SellenorRFLSchema.Create(CreateRFL, "jocyin", "JobCryptIncoming", "urn:schemas:group-ag:content-classes:jobcryptincoming", "JobCryptIncoming", typeof(JobCryptIncoming).Namespace);
      }

      // fill in left parents
      if ((ignoreInitialization == false) && (_schema.Complete == false))
      {
        // The parent is requested from JobCrypt with ignoreInitialization false before any element
        // of this schema is added.
        _schema.Parent = JobCrypt.GetRFLClassSchema(false);

        // classkey
        _schema.Tags["classkey"] = "jocyin";
    
        // Each enum-valued element is registered as Int64 and immediately tagged with its enum
        // type name under gemini::enumtypename; the boolean elements get no tag.
        MemberSchema.ActOnTnef = ((SellenorRFLSchema) _schema).AddSchemaElement(typeof(System.Int64), "ActOnTnef", 0);
        MemberSchema.ActOnTnef.Tags["gemini::enumtypename"] = "CryptAction";
        MemberSchema.AllowInvalidCertsForVer = ((SellenorRFLSchema) _schema).AddSchemaElement(typeof(System.Boolean), "AllowInvalidCertsForVer", 0);
        MemberSchema.AllowUnknownCertsForVer = ((SellenorRFLSchema) _schema).AddSchemaElement(typeof(System.Boolean), "AllowUnknownCertsForVer", 0);
        MemberSchema.BodyHandling = ((SellenorRFLSchema) _schema).AddSchemaElement(typeof(System.Int64), "BodyHandling", 0);
        MemberSchema.BodyHandling.Tags["gemini::enumtypename"] = "IncomingHandling";
        MemberSchema.ClientHandling = ((SellenorRFLSchema) _schema).AddSchemaElement(typeof(System.Int64), "ClientHandling", 0);
        MemberSchema.ClientHandling.Tags["gemini::enumtypename"] = "PGPClientHandling";
        MemberSchema.DenyInvalidCertsForDec = ((SellenorRFLSchema) _schema).AddSchemaElement(typeof(System.Boolean), "DenyInvalidCertsForDec", 0);
        MemberSchema.DetachSignature = ((SellenorRFLSchema) _schema).AddSchemaElement(typeof(System.Boolean), "DetachSignature", 0);
        MemberSchema.EnforceSecurity = ((SellenorRFLSchema) _schema).AddSchemaElement(typeof(System.Boolean), "EnforceSecurity", 0);
        MemberSchema.MailHandling = ((SellenorRFLSchema) _schema).AddSchemaElement(typeof(System.Int64), "MailHandling", 0);
        MemberSchema.MailHandling.Tags["gemini::enumtypename"] = "CryptInMode";
        MemberSchema.NoImportOnVer = ((SellenorRFLSchema) _schema).AddSchemaElement(typeof(System.Boolean), "NoImportOnVer", 0);
        MemberSchema.SenderMustMatchSigner = ((SellenorRFLSchema) _schema).AddSchemaElement(typeof(System.Boolean), "SenderMustMatchSigner", 0);
        // Complete is set only after all elements have been registered; later InitSchema calls
        // then skip registration entirely.
        _schema.Complete = true;
      }
    }
    #endregion

    #region Access to schema internals
    /// <summary>
    /// Exposes the schema elements as static properties that can be set only within this assembly
    /// and are assigned here only by InitSchema; each stays null until the schema has been
    /// completed.
    /// </summary>
    public new class MemberSchema : JobCrypt.MemberSchema
    {
      public static SellenorRFLSchemaElement ActOnTnef
      {
        get;
        internal set;

      }
      public static SellenorRFLSchemaElement AllowInvalidCertsForVer
      {
        get;
        internal set;

      }
      public static SellenorRFLSchemaElement AllowUnknownCertsForVer
      {
        get;
        internal set;

      }
      public static SellenorRFLSchemaElement BodyHandling
      {
        get;
        internal set;

      }
      public static SellenorRFLSchemaElement ClientHandling
      {
        get;
        internal set;

      }
      public static SellenorRFLSchemaElement DenyInvalidCertsForDec
      {
        get;
        internal set;

      }
      public static SellenorRFLSchemaElement DetachSignature
      {
        get;
        internal set;

      }
      public static SellenorRFLSchemaElement EnforceSecurity
      {
        get;
        internal set;

      }
      public static SellenorRFLSchemaElement MailHandling
      {
        get;
        internal set;

      }
      public static SellenorRFLSchemaElement NoImportOnVer
      {
        get;
        internal set;

      }
      public static SellenorRFLSchemaElement SenderMustMatchSigner
      {
        get;
        internal set;

      }
    }
    #endregion

    #region Members

    /// <summary>
    /// Holds a raw Int64 with no range check, so any value, including one outside CryptAction, is
    /// stored as given.
    /// </summary>
    public System.Int64 ActOnTnef
    {
      get
      {
        return m_enuActOnTnef;
      }
      set
      {
        // SetChanged receives the element, the currently stored value and the new one before the
        // field is overwritten; reversing the order would hand it the new value as the old one.
        SetChanged(MemberSchema.ActOnTnef, m_enuActOnTnef, value);

        m_enuActOnTnef = value;
      }
    }

    public bool AllowInvalidCertsForVer
    {
      get
      {
        return m_blnAllowInvalidCertsForVer;
      }
      set
      {
        SetChanged(MemberSchema.AllowInvalidCertsForVer, m_blnAllowInvalidCertsForVer, value);

        m_blnAllowInvalidCertsForVer = value;
      }
    }

    public bool AllowUnknownCertsForVer
    {
      get
      {
        return m_blnAllowUnknownCertsForVer;
      }
      set
      {
        SetChanged(MemberSchema.AllowUnknownCertsForVer, m_blnAllowUnknownCertsForVer, value);

        m_blnAllowUnknownCertsForVer = value;
      }
    }

    /// <summary>
    /// BodyHandling, ClientHandling and MailHandling follow the ActOnTnef pattern, with the enum
    /// names IncomingHandling, PGPClientHandling and CryptInMode recorded in their schema tags.
    /// </summary>
    public System.Int64 BodyHandling
    {
      get
      {
        return m_enuBodyHandling;
      }
      set
      {
        SetChanged(MemberSchema.BodyHandling, m_enuBodyHandling, value);

        m_enuBodyHandling = value;
      }
    }

    public System.Int64 ClientHandling
    {
      get
      {
        return m_enuClientHandling;
      }
      set
      {
        SetChanged(MemberSchema.ClientHandling, m_enuClientHandling, value);

        m_enuClientHandling = value;
      }
    }

    public bool DenyInvalidCertsForDec
    {
      get
      {
        return m_blnDenyInvalidCertsForDec;
      }
      set
      {
        SetChanged(MemberSchema.DenyInvalidCertsForDec, m_blnDenyInvalidCertsForDec, value);

        m_blnDenyInvalidCertsForDec = value;
      }
    }

    public bool DetachSignature
    {
      get
      {
        return m_blnDetachSignature;
      }
      set
      {
        SetChanged(MemberSchema.DetachSignature, m_blnDetachSignature, value);

        m_blnDetachSignature = value;
      }
    }

    public bool EnforceSecurity
    {
      get
      {
        return m_blnEnforceSecurity;
      }
      set
      {
        SetChanged(MemberSchema.EnforceSecurity, m_blnEnforceSecurity, value);

        m_blnEnforceSecurity = value;
      }
    }

    public System.Int64 MailHandling
    {
      get
      {
        return m_enuMailHandling;
      }
      set
      {
        SetChanged(MemberSchema.MailHandling, m_enuMailHandling, value);

        m_enuMailHandling = value;
      }
    }

    public bool NoImportOnVer
    {
      get
      {
        return m_blnNoImportOnVer;
      }
      set
      {
        SetChanged(MemberSchema.NoImportOnVer, m_blnNoImportOnVer, value);

        m_blnNoImportOnVer = value;
      }
    }

    public bool SenderMustMatchSigner
    {
      get
      {
        return m_blnSenderMustMatchSigner;
      }
      set
      {
        SetChanged(MemberSchema.SenderMustMatchSigner, m_blnSenderMustMatchSigner, value);

        m_blnSenderMustMatchSigner = value;
      }
    }

    #endregion
    #region References

    #endregion
    #region Constructors
    /// <summary>
    /// Assigns the same defaults as the field initializers: 0 for the four Int64 settings and false
    /// for the seven booleans.
    /// </summary>
    public JobCryptIncoming () : base ()
    {
      m_enuActOnTnef = 0;
      m_blnAllowInvalidCertsForVer = false;
      m_blnAllowUnknownCertsForVer = false;
      m_enuBodyHandling = 0;
      m_enuClientHandling = 0;
      m_blnDenyInvalidCertsForDec = false;
      m_blnDetachSignature = false;
      m_blnEnforceSecurity = false;
      m_enuMailHandling = 0;
      m_blnNoImportOnVer = false;
      m_blnSenderMustMatchSigner = false;
    }

    /// <summary>
    /// Copies all eleven settings field by field, bypassing the setters so no SetChanged call is
    /// made for the copy; inherited members are left to base(other).
    /// </summary>
    public JobCryptIncoming (JobCryptIncoming other) : base (other)
    {
      m_enuActOnTnef = other.m_enuActOnTnef;
      m_blnAllowInvalidCertsForVer = other.m_blnAllowInvalidCertsForVer;
      m_blnAllowUnknownCertsForVer = other.m_blnAllowUnknownCertsForVer;
      m_enuBodyHandling = other.m_enuBodyHandling;
      m_enuClientHandling = other.m_enuClientHandling;
      m_blnDenyInvalidCertsForDec = other.m_blnDenyInvalidCertsForDec;
      m_blnDetachSignature = other.m_blnDetachSignature;
      m_blnEnforceSecurity = other.m_blnEnforceSecurity;
      m_enuMailHandling = other.m_enuMailHandling;
      m_blnNoImportOnVer = other.m_blnNoImportOnVer;
      m_blnSenderMustMatchSigner = other.m_blnSenderMustMatchSigner;
    }


    #endregion

    #region Schema handling
    public static SellenorRFLSchema ClassSchema
    {
      get
      {
        return GetRFLClassSchema(false);
      }
    }

    /// <summary>
    /// Runs InitSchema on every call; with ignoreInitialization true it may return a schema that
    /// has no parent or elements yet.
    /// </summary>
    public static new SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    /// <summary>
    /// Returns the cached static field without calling InitSchema, so it is null until
    /// GetRFLClassSchema has run at least once.
    /// </summary>
    public override SellenorRFLSchema Schema
    {
      get
      {
        return _schema;
      }
    }
    #endregion



    #region Cloneable
    public new JobCryptIncoming Clone ()
    {
      return (JobCryptIncoming) this.CloneRFL();
    }

    /// <summary>
    /// Makes the copy through the copy constructor, so the clone has the same settings but is a
    /// separate object; Clone casts this result back to JobCryptIncoming.
    /// </summary>
    public override SellenorReflection CloneRFL ()
    {
      return new JobCryptIncoming(this);
    }

    /// <summary>
    /// Passed to SellenorRFLSchema.Create as the factory for new instances, which start with the
    /// constructor defaults.
    /// </summary>
    private static SellenorReflection CreateRFL ()
    {
      return new JobCryptIncoming();
    }
    #endregion

  } // end of JobCryptIncoming
} // end of namespace TC
