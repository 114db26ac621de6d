/*
 * Defines a stored template entity with HTML and plain-text bodies, a comment, a display name, a
 * plain-text flag and a many-to-many set of PdfCrypt2Image objects. InitSchema builds the schema
 * lazily and also fills the static MemberSchema elements that every property setter passes to
 * SetChanged. Those elements stay null until a full GetRFLClassSchema(false) or ClassSchema call
 * has run. Scalar values live in private fields, while Images is never held on the instance: each
 * access queries DBContext through the MNPdfC2Tpl_Img link entity keyed by ObjectID. The header
 * and result-mail templates derive from this class and chain their schemas to this one.
 */
namespace TC
{
  using System;
  using System.Diagnostics;

  using MelvoRa.Gemini;

  using TC;


  public class PdfCrypt2Tpl : SellenorDBEntityTC
  {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private System.String m_wstrBodyHtml;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private System.String m_wstrBodyText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private System.String m_wstrComment;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private System.String m_wstrDisplayName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private System.Boolean m_blnUserdefinedPlainText;

#pragma warning disable 0649
    private static SellenorRFLSchema _schema;
#pragma warning restore 0649

    /// <summary>
    /// Works in two stages. The first creates the schema object and registers CreateRFL as its
    /// factory. The second links the parent schema and adds the member elements. It is skipped when
    /// ignoreInitialization is true or Complete is already set. Calls with true are how other
    /// classes get this schema as a relation target without filling it.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema = SellenorRFLSchema.Create(CreateRFL, "pdfc2tpl", "PdfCrypt2Tpl", "urn:schemas:group-ag:content-classes:pdfcrypt2tpl", "PdfCrypt2Tpl", typeof(PdfCrypt2Tpl).Namespace);
      }

      if (!ignoreInitialization && !_schema.Complete)
      {
        // Asking for the parent with false completes the base schema first, so the inheritance
        // chain is whole before members are added here.
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

        _schema.Tags["classkey"] = "pdfc2tpl";
        _schema.Tags["language"] = "lss";

        MemberSchema.BodyHtml = _schema.AddSchemaElement(typeof(String), "BodyHtml", 0);

        MemberSchema.BodyHtml.Tags["EditHint"] = "MULTILINE";

        MemberSchema.BodyHtml.Tags["LanguageHint"] = "EXPORT";

        MemberSchema.BodyText = _schema.AddSchemaElement(typeof(String), "BodyText", 0);

        MemberSchema.BodyText.Tags["EditHint"] = "MULTILINE";

        MemberSchema.BodyText.Tags["LanguageHint"] = "EXPORT";

        MemberSchema.Comment = _schema.AddSchemaElement(typeof(String), "Comment", 0);

        MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";

        MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";

        MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(String), "DisplayName", 0);

        MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";

        MemberSchema.UserdefinedPlainText = _schema.AddSchemaElement(typeof(Boolean), "UserdefinedPlainText", 0);
        // Images has no column on this class. It is a relation through MNPdfC2Tpl_Img, whose
        // MN_PdfCrypt2Tpl side points at this template and whose MN_PdfCrypt2Image side points at
        // the image.
        MemberSchema.Images = _schema.AddPureRelationElement("Images", MNPdfC2Tpl_Img.GetRFLClassSchema(true), "MN_PdfCrypt2Tpl", "MN_PdfCrypt2Image");

        MemberSchema.Images.Tags["mntablename"] = "MNPdfC2Tpl_Img";

        MemberSchema.Images.Tags["gemini::reftype"] = "multi";

        MemberSchema.Images.Tags["gemini::reversereftype"] = "mn";
        // Set only after every element above is added. If an earlier step throws, the next full
        // call starts the second stage again.
        _schema.Complete = true;
      }
    }

    /// <summary>
    /// Derives from the base MemberSchema, so base elements stay reachable through this type's name
    /// alongside the ones below. Each stays null until the second stage of InitSchema assigns it.
    /// </summary>
    public class MemberSchema : SellenorDBEntityTC.MemberSchema
    {
      public static SellenorRFLSchemaElement BodyHtml { get; internal set; }

      public static SellenorRFLSchemaElement BodyText { get; internal set; }

      public static SellenorRFLSchemaElement Comment { get; internal set; }

      public static SellenorRFLSchemaElement DisplayName { get; internal set; }

      public static SellenorRFLSchemaElement UserdefinedPlainText { get; internal set; }

      public static SellenorRFLSchemaElement Images { get; internal set; }
    }

    public System.String BodyHtml
    {
      get
      {
        return m_wstrBodyHtml;
      }

          set
          {
        // The schema element and both the old and new value are handed over before the field
        // changes, so change tracking sees both.
        SetChanged(MemberSchema.BodyHtml, m_wstrBodyHtml, value);

        m_wstrBodyHtml = value;
      }
    }

    public System.String BodyText
    {
      get
      {
        return m_wstrBodyText;
      }

          set
          {
        SetChanged(MemberSchema.BodyText, m_wstrBodyText, value);

        m_wstrBodyText = value;
      }
    }

    public System.String Comment
    {
      get
      {
        return m_wstrComment;
      }

          set
          {
        SetChanged(MemberSchema.Comment, m_wstrComment, value);

        m_wstrComment = value;
      }
    }

    public System.String DisplayName
    {
      get
      {
        return m_wstrDisplayName;
      }

          set
          {
        SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);

        m_wstrDisplayName = value;
      }
    }

    public System.Boolean UserdefinedPlainText
    {
      get
      {
        return m_blnUserdefinedPlainText;
      }

          set
          {
        SetChanged(MemberSchema.UserdefinedPlainText, m_blnUserdefinedPlainText, value);

        m_blnUserdefinedPlainText = value;
      }
    }

    /// <summary>
    /// The getter reads the linked images from DBContext through MNPdfC2Tpl_Img rows whose template
    /// side equals ObjectID. The setter, ImagesAdd and ImagesRemove make the same call and differ
    /// only in the MaintenanceMode passed.
    /// </summary>
    public SellenorDBCollection<PdfCrypt2Image> Images
    {
      get
      {
        return Contexts.GetInstancesMN<PdfCrypt2Image, MNPdfC2Tpl_Img>(DBContext, MNPdfC2Tpl_Img.GetRFLClassSchema(true), MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Tpl, ObjectID, MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Image);
      }
      set
      {
        Contexts.MaintainInstancesMN(DBContext, value, MNPdfC2Tpl_Img.GetRFLClassSchema(true), MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Tpl, ObjectID, MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Image, Contexts.MaintenanceMode.Set);
      }
    }
    public void ImagesAdd(SellenorDBCollection<PdfCrypt2Image> others)
    {
      Contexts.MaintainInstancesMN(DBContext, others, MNPdfC2Tpl_Img.GetRFLClassSchema(true), MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Tpl, ObjectID, MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Image, Contexts.MaintenanceMode.Add);
    }
    public void ImagesRemove(SellenorDBCollection<PdfCrypt2Image> others)
    {
      Contexts.MaintainInstancesMN(DBContext, others, MNPdfC2Tpl_Img.GetRFLClassSchema(true), MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Tpl, ObjectID, MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Image, Contexts.MaintenanceMode.Remove);
    }
    #region Constructor

    /// <summary>
    /// Strings start empty rather than null, and the flag starts false.
    /// </summary>
    public PdfCrypt2Tpl()
    {
      m_wstrBodyHtml = "";
      m_wstrBodyText = "";
      m_wstrComment = "";
      m_wstrDisplayName = "";
      m_blnUserdefinedPlainText = false;
    }

    /// <summary>
    /// Copies only the scalar fields after the base copy. Images has no field, so the copy reads
    /// its images from the database by its own ObjectID.
    /// </summary>
    public PdfCrypt2Tpl(PdfCrypt2Tpl other)
      : base(other)
    {
      m_wstrBodyHtml = other.m_wstrBodyHtml;
      m_wstrBodyText = other.m_wstrBodyText;
      m_wstrComment = other.m_wstrComment;
      m_wstrDisplayName = other.m_wstrDisplayName;
      m_blnUserdefinedPlainText = other.m_blnUserdefinedPlainText;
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

    /// <summary>
    /// Returns the static field as it stands, without running InitSchema the way ClassSchema does.
    /// </summary>
    public override SellenorRFLSchema Schema
    {
      get { return _schema; }
    }


    /// <summary>
    /// Hides the base Clone to return this type. It goes through the virtual CloneRFL, so calling
    /// it on a derived instance still builds the derived type and the cast holds.
    /// </summary>
    public new PdfCrypt2Tpl Clone()
    {
      return (PdfCrypt2Tpl)CloneRFL();
    }

    public override SellenorReflection CloneRFL()
    {
      return new PdfCrypt2Tpl(this);
    }

    /// <summary>
    /// Factory handed to SellenorRFLSchema.Create, letting the schema build blank instances through
    /// the default constructor.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
      return new PdfCrypt2Tpl();
    }
  }
}
