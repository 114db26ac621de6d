/*
 * Extends the PdfCrypt2Tpl template with a UsePlainText flag and a one-to-many Jobs relation,
 * where each JobPdfCrypt2 names this template through its Header reference. Its schema chains to
 * the PdfCrypt2Tpl schema as parent, so the base members and inherited MemberSchema elements apply
 * here too. The same two-stage lazy initialization fills the elements that the setters pass to
 * SetChanged.
 */
namespace TC
{
  using System;
  using System.Diagnostics;

  using MelvoRa.Gemini;

  using TC;


  public class PdfCrypt2TplHeader : PdfCrypt2Tpl
  {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private System.Boolean m_blnUsePlainText;

#pragma warning disable 0649
    private static SellenorRFLSchema _schema;
#pragma warning restore 0649

    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema = SellenorRFLSchema.Create(CreateRFL, "pdfc2tplh", "PdfCrypt2TplHeader", "urn:schemas:group-ag:content-classes:pdfcrypt2tplheader", "PdfCrypt2TplHeader", typeof(PdfCrypt2TplHeader).Namespace);
      }

      if (!ignoreInitialization && !_schema.Complete)
      {
        // Forces full initialization of the PdfCrypt2Tpl schema first, which in turn completes its
        // own parent before this schema adds members.
        _schema.Parent = PdfCrypt2Tpl.GetRFLClassSchema(false);

        _schema.Tags["classkey"] = "pdfc2tplh";
        _schema.Tags["language"] = "lss";

        MemberSchema.UsePlainText = _schema.AddSchemaElement(typeof(Boolean), "UsePlainText", 0);
        // Jobs is stored on the JobPdfCrypt2 side: the Header column there holds this template's
        // ID, hence the single reverse reference type.
        MemberSchema.Jobs = _schema.AddPureRelationElement("Jobs", JobPdfCrypt2.GetRFLClassSchema(true), "Header", "");

        MemberSchema.Jobs.Tags["gemini::generated"] = "true";

        MemberSchema.Jobs.Tags["gemini::reftype"] = "multi";

        MemberSchema.Jobs.Tags["gemini::reversereftype"] = "single";
        _schema.Complete = true;
      }
    }

    public class MemberSchema : PdfCrypt2Tpl.MemberSchema
    {
      public static SellenorRFLSchemaElement UsePlainText { get; internal set; }

      public static SellenorRFLSchemaElement Jobs { get; internal set; }
    }

    public System.Boolean UsePlainText
    {
      get
      {
        return m_blnUsePlainText;
      }

          set
          {
        SetChanged(MemberSchema.UsePlainText, m_blnUsePlainText, value);

        m_blnUsePlainText = value;
      }
    }

    /// <summary>
    /// The getter fetches every JobPdfCrypt2 whose Header equals ObjectID. The setter, JobsAdd and
    /// JobsRemove make the same call and differ only in MaintenanceMode.
    /// </summary>
    public SellenorDBCollection<JobPdfCrypt2> Jobs
    {
      get
      {
        return Contexts.GetInstances<JobPdfCrypt2>(DBContext, JobPdfCrypt2.MemberSchema.Header, ObjectID);
      }
      set
      {
        Contexts.MaintainInstances<JobPdfCrypt2>(DBContext, value, JobPdfCrypt2.GetRFLClassSchema(true), JobPdfCrypt2.MemberSchema.Header, ObjectID, Contexts.MaintenanceMode.Set);
      }
    }
    public void JobsAdd(SellenorDBCollection<JobPdfCrypt2> others)
    {
      Contexts.MaintainInstances<JobPdfCrypt2>(DBContext, others, JobPdfCrypt2.GetRFLClassSchema(true), JobPdfCrypt2.MemberSchema.Header, ObjectID, Contexts.MaintenanceMode.Add);
    }
    public void JobsRemove(SellenorDBCollection<JobPdfCrypt2> others)
    {
      Contexts.MaintainInstances<JobPdfCrypt2>(DBContext, others, JobPdfCrypt2.GetRFLClassSchema(true), JobPdfCrypt2.MemberSchema.Header, ObjectID, Contexts.MaintenanceMode.Remove);
    }
    #region Constructor

    public PdfCrypt2TplHeader()
    {
      m_blnUsePlainText = false;
    }

    /// <summary>
    /// The base copy constructor already copies the template fields, so only UsePlainText is added
    /// here. Jobs is looked up by ObjectID, not copied.
    /// </summary>
    public PdfCrypt2TplHeader(PdfCrypt2TplHeader other)
      : base(other)
    {
      m_blnUsePlainText = other.m_blnUsePlainText;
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


    public new PdfCrypt2TplHeader Clone()
    {
      return (PdfCrypt2TplHeader)CloneRFL();
    }

    /// <summary>
    /// Overrides the base version, so cloning through a PdfCrypt2Tpl reference still yields a
    /// header template.
    /// </summary>
    public override SellenorReflection CloneRFL()
    {
      return new PdfCrypt2TplHeader(this);
    }

    private static SellenorReflection CreateRFL()
    {
      return new PdfCrypt2TplHeader();
    }
  }
}
