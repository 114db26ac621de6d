/*
 * Defines a persisted decryption job type that extends JobCrypt with a boolean archive-search flag
 * and an obsolete single reference to an ActionSequence, which is held as a numeric ID. A lazily
 * built static schema describes both members to the MelvoRa.Gemini framework. GetRFLClassSchema,
 * ClassSchema and the member setters all rely on InitSchema having completed, because the
 * MemberSchema elements stay null until then. Each setter reports the old and new value through
 * SetChanged before storing, and cloning goes through the copy constructor.
 */
namespace TC
{
  using MelvoRa.Gemini;
  using System;

  /// <summary>
  ///  Schema description for steering decryption (e. g. import).
  /// </summary>
  public class JobCryptImport : JobCrypt
  {
    #region Schema initialization
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	  private bool m_blnSearchInArchives  = false;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	  private System.Int64 m_refASSuccess  = 0;

    // turn obsolete warnings off
    #pragma warning disable 612, 618

    private static SellenorRFLSchema _schema;
    /// <summary>
    /// Builds the schema in two steps. The object is created on the first call whatever the flag
    /// is, while parent linking and element registration run only when ignoreInitialization is
    /// false and Complete is still unset, so repeated calls never add the elements twice.
    /// </summary>
    private static void InitSchema (bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema = SellenorRFLSchema.Create(CreateRFL, "jocyim", "JobCryptImport", "urn:schemas:group-ag:content-classes:jobcryptimport", "JobCryptImport", typeof(JobCryptImport).Namespace);
      }

      // fill in left parents
      if ((ignoreInitialization == false) && (_schema.Complete == false))
      {
        _schema.Parent = JobCrypt.GetRFLClassSchema(false);

        // classkey
        _schema.Tags["classkey"] = "jocyim";
    
        MemberSchema.SearchInArchives = ((SellenorRFLSchema) _schema).AddSchemaElement(typeof(System.Boolean), "SearchInArchives", 0);
        // Registers the relation under its stored ID column name and asks for the ActionSequence
        // schema with ignoreInitialization set to true; the opposite reference name given here
        // matches the oppositereferencename tag set below.
        MemberSchema.ASSuccess = ((SellenorRFLSchema) _schema).AddRelationSchemaElement(typeof(ActionSequence), "ASSuccess_RefID", ActionSequence.GetRFLClassSchema(true), "CryptImport");
        MemberSchema.ASSuccess.Tags["aggregate"] = "aggregate";
        MemberSchema.ASSuccess.Tags["XOR"] = "ActionSequence_group1";
        MemberSchema.ASSuccess.Tags["deprecated"] = "Version 8.0; replaced with JobCrypt.ASCryptSuccess relation";
        MemberSchema.ASSuccess.Tags["oppositereferencename"] = "CryptImport";
        MemberSchema.ASSuccess.Tags["ignore_language"] = "vb";
        MemberSchema.ASSuccess.Tags["poco"] = "custom_impl";
        MemberSchema.ASSuccess.Tags["gemini::reftype"] = "single";
        MemberSchema.ASSuccess.Tags["gemini::reversereftype"] = "single";
        _schema.Complete = true;
      }
    }
    #pragma warning restore 612, 618
    #endregion

    #region Access to schema internals
    public new class MemberSchema : JobCrypt.MemberSchema
    {
      public new static SellenorRFLSchemaElement SearchInArchives
      {
        get;
        internal set;

      }
      public new static SellenorRFLSchemaElement ASSuccess
      {
        get;
        internal set;

      }
    }
    #endregion

    #region Members

    public bool SearchInArchives
    {
      get
      {
        return m_blnSearchInArchives;
      }
      set
      {
        // SetChanged runs before the assignment so the old value it receives is the stored one;
        // swapping the two lines would pass the new value as both old and new.
        SetChanged(MemberSchema.SearchInArchives, m_blnSearchInArchives, value);

        m_blnSearchInArchives = value;
      }
    }

    #pragma warning disable 612, 618
    [Obsolete("Version 8.0; replaced with JobCrypt.ASCryptSuccess relation", false)]
    public ActionSequence ASSuccess
    {
      get
      {
        // Resolves the stored ID to an object through the current DBContext. ASSuccess_RefID
        // exposes the same field raw, so both properties read and write one value against one
        // schema element.
        return Contexts.GetInstance<ActionSequence>(DBContext, m_refASSuccess);
      }
      set
      {
        // Only the object's ID is kept: after assigning an instance whose ID is 42,
        // ASSuccess_RefID returns 42 and this getter looks up 42 again.
        System.Int64 refID = Contexts.GetObjectID(value);

        SetChanged(MemberSchema.ASSuccess, m_refASSuccess, refID);
        m_refASSuccess = refID;
      }
    }

    [Obsolete("Version 8.0; replaced with JobCrypt.ASCryptSuccess relation", false)]
    public System.Int64 ASSuccess_RefID
    {
      get
      {
        return m_refASSuccess;
      }
      set
      {
        SetChanged(MemberSchema.ASSuccess, m_refASSuccess, value);

        m_refASSuccess = value;
      }
    }
    #pragma warning restore 612, 618

    #endregion
    #region References

    #pragma warning disable 612, 618

    #pragma warning restore 612, 618
    #endregion

    #region Constructors
    public JobCryptImport () : base ()
    {
      m_blnSearchInArchives = false;
      m_refASSuccess = 0;
    }

    public JobCryptImport (JobCryptImport other) : base (other)
    {
      m_blnSearchInArchives = other.m_blnSearchInArchives;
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

    public static new SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    public override SellenorRFLSchema Schema
    {
      get
      {
        return _schema;
      }
    }
    #endregion



    #region Cloneable
    /// <summary>
    /// The cast relies on CloneRFL producing a JobCryptImport, which the override below does
    /// through the copy constructor.
    /// </summary>
    public new JobCryptImport Clone ()
    {
      return (JobCryptImport) this.CloneRFL();
    }

    public override SellenorReflection CloneRFL ()
    {
      return new JobCryptImport(this);
    }

    /// <summary>
    /// Handed to SellenorRFLSchema.Create in InitSchema as the factory for blank instances.
    /// </summary>
    private static SellenorReflection CreateRFL ()
    {
      return new JobCryptImport();
    }
    #endregion
  } // end of JobCryptImport
} // end of namespace TC
