/*
 * Holds three restriction settings for a PDF job: copy, edit and print. It links back to a
 * JobPdfCrypt2 and a JobPdfCryptSigEnc. The links are stored on the job side, in each job's
 * Restrictions reference, so the getters look a job up by ObjectID and the setters change the job
 * rather than this object. Scalar setters report old and new values to SetChanged through
 * MemberSchema elements that only a full InitSchema run assigns.
 */
namespace TC
{
  using System;
  using System.Diagnostics;

  using MelvoRa.Gemini;

  using TC;
  using static TC.Root;


  public class PdfRestrictions : SellenorDBEntityTC
  {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private System.Boolean m_blnDenyCopy;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private System.Int64 m_enuDenyEdit;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private System.Boolean m_blnDenyPrint;

#pragma warning disable 0649
    private static SellenorRFLSchema _schema;
#pragma warning restore 0649

    /// <summary>
    /// Two-stage lazy initialization, with SellenorDBEntityTC as the parent.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema = SellenorRFLSchema.Create(CreateRFL, "pdfrestr", "PdfRestrictions", "urn:schemas:group-ag:content-classes:pdfrestrictions", "PdfRestrictions", typeof(PdfRestrictions).Namespace);
      }

      // Skipped when ignoreInitialization is true, which is how the two job schemas are requested
      // below, and skipped again once Complete is set.
      if (!ignoreInitialization && !_schema.Complete)
      {
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

        _schema.Tags["classkey"] = "pdfrestr";
        _schema.Tags["language"] = "lss";

        MemberSchema.DenyCopy = _schema.AddSchemaElement(typeof(Boolean), "DenyCopy", 0);

        // DenyEdit is stored as Int64. The tag names PdfEditRestriction as the enum its values
        // belong to.
        MemberSchema.DenyEdit = _schema.AddSchemaElement(typeof(Int64), "DenyEdit", 0);

        MemberSchema.DenyEdit.Tags["gemini::enumtypename"] = "PdfEditRestriction";

        MemberSchema.DenyPrint = _schema.AddSchemaElement(typeof(Boolean), "DenyPrint", 0);
        // Reference type single on both sides: one job per restrictions object, read through the
        // job's Restrictions column.
        MemberSchema.JobPdfCrypt2 = _schema.AddPureRelationElement("JobPdfCrypt2", TC.JobPdfCrypt2.GetRFLClassSchema(true), "Restrictions", "");

        MemberSchema.JobPdfCrypt2.Tags["gemini::generated"] = "true";

        MemberSchema.JobPdfCrypt2.Tags["gemini::reftype"] = "single";

        MemberSchema.JobPdfCrypt2.Tags["gemini::reversereftype"] = "single";
        MemberSchema.JobPdfCryptSigEnc = _schema.AddPureRelationElement("JobPdfCryptSigEnc", TC.JobPdfCryptSigEnc.GetRFLClassSchema(true), "Restrictions", "");

        MemberSchema.JobPdfCryptSigEnc.Tags["gemini::generated"] = "true";

        MemberSchema.JobPdfCryptSigEnc.Tags["gemini::reftype"] = "single";

        MemberSchema.JobPdfCryptSigEnc.Tags["gemini::reversereftype"] = "single";
        _schema.Complete = true;
      }
    }

    public class MemberSchema : SellenorDBEntityTC.MemberSchema
    {
      public static SellenorRFLSchemaElement DenyCopy { get; internal set; }

      public static SellenorRFLSchemaElement DenyEdit { get; internal set; }

      public static SellenorRFLSchemaElement DenyPrint { get; internal set; }

      public static SellenorRFLSchemaElement JobPdfCrypt2 { get; internal set; }

      public static SellenorRFLSchemaElement JobPdfCryptSigEnc { get; internal set; }
    }

    public System.Boolean DenyCopy
    {
      get
      {
        return m_blnDenyCopy;
      }

          set
          {
        SetChanged(MemberSchema.DenyCopy, m_blnDenyCopy, value);

        m_blnDenyCopy = value;
      }
    }

    /// <summary>
    /// No conversion happens here. The value is kept as Int64, and the constructor casts from
    /// PdfEditRestriction to produce it.
    /// </summary>
    public System.Int64 DenyEdit
    {
      get
      {
        return m_enuDenyEdit;
      }

          set
          {
        SetChanged(MemberSchema.DenyEdit, m_enuDenyEdit, value);

        m_enuDenyEdit = value;
      }
    }

    public System.Boolean DenyPrint
    {
      get
      {
        return m_blnDenyPrint;
      }

          set
          {
        SetChanged(MemberSchema.DenyPrint, m_blnDenyPrint, value);

        m_blnDenyPrint = value;
      }
    }

    /// <summary>
    /// The setter detaches the job currently pointing here, then points the new job at this object,
    /// and setting null only detaches. Example: with job A linked and B assigned, A.Restrictions
    /// becomes null and then B.Restrictions becomes this.
    /// </summary>
    public JobPdfCrypt2 JobPdfCrypt2
    {
      get
      {
        return Contexts.GetInstanceFrom<JobPdfCrypt2>(DBContext, TC.JobPdfCrypt2.MemberSchema.Restrictions, ObjectID);
      }
      set
      {
        // Reads the current link through the getter, which is a database lookup, before any change
        // is made.
        var vold = JobPdfCrypt2;

        // Skipped when value is already the linked job, so reassigning the same job does not first
        // clear its reference.
        if (vold != value && vold != null)
        {
          vold.Restrictions = null;
        }
        if (value != null)
        {
          value.Restrictions = this;
        }
      }
    }

    /// <summary>
    /// Same detach-then-attach pattern as JobPdfCrypt2, but through JobPdfCryptSigEnc.Restrictions.
    /// </summary>
    public JobPdfCryptSigEnc JobPdfCryptSigEnc
    {
      get
      {
        return Contexts.GetInstanceFrom<JobPdfCryptSigEnc>(DBContext, TC.JobPdfCryptSigEnc.MemberSchema.Restrictions, ObjectID);
      }
      set
      {
        var vold = JobPdfCryptSigEnc;

        if (vold != value && vold != null)
        {
          vold.Restrictions = null;
        }
        if (value != null)
        {
          value.Restrictions = this;
        }
      }
    }
    #region Constructor

    /// <summary>
    /// The booleans start false, and DenyEdit holds the Int64 value of a PdfEditRestriction member.
    /// </summary>
    public PdfRestrictions()
    {
      m_blnDenyCopy = false;
      m_enuDenyEdit = (Int64)PdfEditRestriction.None;
      m_blnDenyPrint = false;
      m_blnDenyCopy = false;
      m_enuDenyEdit = (Int64)PdfEditRestriction.All;
      m_blnDenyPrint = false;
    }

    /// <summary>
    /// Copies the three restriction values. The job links live on the jobs and are not copied.
    /// </summary>
    public PdfRestrictions(PdfRestrictions other)
      : base(other)
    {
      m_blnDenyCopy = other.m_blnDenyCopy;
      m_enuDenyEdit = other.m_enuDenyEdit;
      m_blnDenyPrint = other.m_blnDenyPrint;
    }

    #endregion

    public static SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema(false); }
    }
    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);

      return _schema;
    }

    public override SellenorRFLSchema Schema
    {
      get { return _schema; }
    }


    public new PdfRestrictions Clone()
    {
      return (PdfRestrictions)CloneRFL();
    }

    /// <summary>
    /// Virtual, so Clone and any base-typed clone both build a PdfRestrictions through the copy
    /// constructor.
    /// </summary>
    public override SellenorReflection CloneRFL()
    {
      return new PdfRestrictions(this);
    }

    private static SellenorReflection CreateRFL()
    {
      return new PdfRestrictions();
    }
  }
}
