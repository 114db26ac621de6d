/*
 * Extends the PdfCrypt2Tpl template with a Subject string and two relations. The first is a
 * many-to-many set of NotifImageTxtGen images through the MNPdfC2Res_GenImg link entity. The
 * second is a one-to-many Jobs set, where each JobPdfCrypt2 names this template through its
 * ResultMailBody reference. Like the header template, it chains its schema to PdfCrypt2Tpl, so a
 * job can point at a header template and a result-mail template through two separate columns.
 * Relation collections are never held on the instance; every access queries DBContext by ObjectID.
 */
namespace TC
{
  using System;
  using System.Diagnostics;

  using MelvoRa.Gemini;

  using TC;


  public class PdfCrypt2TplResultMail : PdfCrypt2Tpl
  {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private System.String m_wstrSubject;

#pragma warning disable 0649
    private static SellenorRFLSchema _schema;
#pragma warning restore 0649

    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema = SellenorRFLSchema.Create(CreateRFL, "pdfc2tplrm", "PdfCrypt2TplResultMail", "urn:schemas:group-ag:content-classes:pdfcrypt2tplresultmail", "PdfCrypt2TplResultMail", typeof(PdfCrypt2TplResultMail).Namespace);
      }

      if (!ignoreInitialization && !_schema.Complete)
      {
        // Completes the PdfCrypt2Tpl schema first, so the inherited body, comment and image
        // elements exist before Subject is added.
        _schema.Parent = PdfCrypt2Tpl.GetRFLClassSchema(false);

        _schema.Tags["classkey"] = "pdfc2tplrm";
        _schema.Tags["language"] = "lss";

        MemberSchema.Subject = _schema.AddSchemaElement(typeof(String), "Subject", 0);

        MemberSchema.Subject.Tags["LanguageHint"] = "EXPORT";
        // Link rows of MNPdfC2Res_GenImg carry this template on the MN_PdfCrypt2TplResultMail side
        // and the generated image on the MN_NotifImageTxtGen side. The opposite reference name
        // tags the reverse navigation.
        MemberSchema.GeneratedImages = _schema.AddPureRelationElement("GeneratedImages", MNPdfC2Res_GenImg.GetRFLClassSchema(true), "MN_PdfCrypt2TplResultMail", "MN_NotifImageTxtGen");

        MemberSchema.GeneratedImages.Tags["oppositereferencename"] = "PdfCrypt2ResMails";

        MemberSchema.GeneratedImages.Tags["mntablename"] = "MNPdfC2Res_GenImg";

        MemberSchema.GeneratedImages.Tags["gemini::reftype"] = "multi";

        MemberSchema.GeneratedImages.Tags["gemini::reversereftype"] = "mn";
        // Same JobPdfCrypt2 class as the header template's Jobs, but matched on the ResultMailBody
        // column instead of Header.
        MemberSchema.Jobs = _schema.AddPureRelationElement("Jobs", JobPdfCrypt2.GetRFLClassSchema(true), "ResultMailBody", "");

        MemberSchema.Jobs.Tags["gemini::generated"] = "true";

        MemberSchema.Jobs.Tags["gemini::reftype"] = "multi";

        MemberSchema.Jobs.Tags["gemini::reversereftype"] = "single";
        _schema.Complete = true;
      }
    }

    /// <summary>
    /// Its Jobs element is distinct from the header template's Jobs element, even though both
    /// derive from the same base MemberSchema.
    /// </summary>
    public class MemberSchema : PdfCrypt2Tpl.MemberSchema
    {
      public static SellenorRFLSchemaElement Subject { get; internal set; }

      public static SellenorRFLSchemaElement GeneratedImages { get; internal set; }

      public static SellenorRFLSchemaElement Jobs { get; internal set; }
    }

    public System.String Subject
    {
      get
      {
        return m_wstrSubject;
      }

          set
          {
        SetChanged(MemberSchema.Subject, m_wstrSubject, value);

        m_wstrSubject = value;
      }
    }

    /// <summary>
    /// The getter reads images through MNPdfC2Res_GenImg rows whose template side equals ObjectID.
    /// The setter and the two methods below repeat the call with Set, Add or Remove as the
    /// MaintenanceMode.
    /// </summary>
    public SellenorDBCollection<NotifImageTxtGen> GeneratedImages
    {
      get
      {
        return Contexts.GetInstancesMN<NotifImageTxtGen, MNPdfC2Res_GenImg>(DBContext, MNPdfC2Res_GenImg.GetRFLClassSchema(true), MNPdfC2Res_GenImg.MemberSchema.MN_PdfCrypt2TplResultMail, ObjectID, MNPdfC2Res_GenImg.MemberSchema.MN_NotifImageTxtGen);
      }
      set
      {
        Contexts.MaintainInstancesMN(DBContext, value, MNPdfC2Res_GenImg.GetRFLClassSchema(true), MNPdfC2Res_GenImg.MemberSchema.MN_PdfCrypt2TplResultMail, ObjectID, MNPdfC2Res_GenImg.MemberSchema.MN_NotifImageTxtGen, Contexts.MaintenanceMode.Set);
      }
    }
    public void GeneratedImagesAdd(SellenorDBCollection<NotifImageTxtGen> others)
    {
      Contexts.MaintainInstancesMN(DBContext, others, MNPdfC2Res_GenImg.GetRFLClassSchema(true), MNPdfC2Res_GenImg.MemberSchema.MN_PdfCrypt2TplResultMail, ObjectID, MNPdfC2Res_GenImg.MemberSchema.MN_NotifImageTxtGen, Contexts.MaintenanceMode.Add);
    }
    public void GeneratedImagesRemove(SellenorDBCollection<NotifImageTxtGen> others)
    {
      Contexts.MaintainInstancesMN(DBContext, others, MNPdfC2Res_GenImg.GetRFLClassSchema(true), MNPdfC2Res_GenImg.MemberSchema.MN_PdfCrypt2TplResultMail, ObjectID, MNPdfC2Res_GenImg.MemberSchema.MN_NotifImageTxtGen, Contexts.MaintenanceMode.Remove);
    }
    /// <summary>
    /// Returns every JobPdfCrypt2 whose ResultMailBody equals ObjectID. Writes go through
    /// MaintainInstances with the JobPdfCrypt2 schema, because the reference column lives on the
    /// job.
    /// </summary>
    public SellenorDBCollection<JobPdfCrypt2> Jobs
    {
      get
      {
        return Contexts.GetInstances<JobPdfCrypt2>(DBContext, JobPdfCrypt2.MemberSchema.ResultMailBody, ObjectID);
      }
      set
      {
        Contexts.MaintainInstances<JobPdfCrypt2>(DBContext, value, JobPdfCrypt2.GetRFLClassSchema(true), JobPdfCrypt2.MemberSchema.ResultMailBody, ObjectID, Contexts.MaintenanceMode.Set);
      }
    }
    public void JobsAdd(SellenorDBCollection<JobPdfCrypt2> others)
    {
      Contexts.MaintainInstances<JobPdfCrypt2>(DBContext, others, JobPdfCrypt2.GetRFLClassSchema(true), JobPdfCrypt2.MemberSchema.ResultMailBody, ObjectID, Contexts.MaintenanceMode.Add);
    }
    public void JobsRemove(SellenorDBCollection<JobPdfCrypt2> others)
    {
      Contexts.MaintainInstances<JobPdfCrypt2>(DBContext, others, JobPdfCrypt2.GetRFLClassSchema(true), JobPdfCrypt2.MemberSchema.ResultMailBody, ObjectID, Contexts.MaintenanceMode.Remove);
    }
    #region Constructor

    /// <summary>
    /// The base constructor runs first and gives the template fields their empty defaults, so only
    /// Subject is set here.
    /// </summary>
    public PdfCrypt2TplResultMail()
    {
      m_wstrSubject = "";
    }

    /// <summary>
    /// Adds Subject to what the base copy already took. Neither relation is copied, since both are
    /// read by ObjectID.
    /// </summary>
    public PdfCrypt2TplResultMail(PdfCrypt2TplResultMail other)
      : base(other)
    {
      m_wstrSubject = other.m_wstrSubject;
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


    public new PdfCrypt2TplResultMail Clone()
    {
      return (PdfCrypt2TplResultMail)CloneRFL();
    }

    /// <summary>
    /// Overrides the base version, so cloning through a PdfCrypt2Tpl reference still yields a
    /// result-mail template.
    /// </summary>
    public override SellenorReflection CloneRFL()
    {
      return new PdfCrypt2TplResultMail(this);
    }

    private static SellenorReflection CreateRFL()
    {
      return new PdfCrypt2TplResultMail();
    }
  }
}
