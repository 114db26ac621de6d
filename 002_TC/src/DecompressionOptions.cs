/*
 * Holds a set of flag, number and password settings as one persisted entity, plus a one-to-one
 * link to a JobDecompression. Each property setter passes the old and new value to SetChanged
 * before storing, keyed by an element from the nested MemberSchema, so the base class can track
 * edits field by field. Those elements are created once, in InitSchema, the first time the class
 * schema is requested with ignoreInitialization false. The JobDecomp link has no field here and is
 * read and written through the Options reference on the JobDecompression side.
 */
#region PAKET
using System;
using System.Diagnostics;
#endregion

namespace TC
{
  #region DecompressionOptions

  public class DecompressionOptions : SellenorDBEntityTC
  {
    #region Felder
    /// <summary>
    /// Backing fields are hidden from the debugger so it shows the public properties instead; each
    /// field is written only by its setter or a constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool              m_blnExtractPdf;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long              m_lngExtractionDepth;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long              m_lngMaxOutfileCount;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long              m_lngMaxOutfileSizeKB;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long              m_lngMaxSizeRatio;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string            m_wstrPassword;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long              m_enuPasswordUsage;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool              m_blnUseMaxSizeRatio;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool              m_blnUsePassword;
    #endregion

    #region Schema-Informationen

    /// <summary>
    /// Shared by all instances; null until the first InitSchema call, then filled in at most once,
    /// guarded by its Complete flag.
    /// </summary>
    private static MelvoRa.Gemini.SellenorRFLSchema              _schema;

    /// <summary>
    /// Two-phase setup: the first call of any kind creates the empty schema object and registers
    /// CreateRFL as its factory; parent, tags and elements are added only by a call with
    /// ignoreInitialization false while Complete is unset.
    /// </summary>
    private static void InitSchema ( bool ignoreInitialization)
    {
      if ( _schema == null)
      {
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "decompopt", "DecompressionOptions", "urn:schemas:group-ag:content-classes:decompressionoptions", "DecompressionOptions", typeof(DecompressionOptions).Namespace);
      }
      if ( ! ignoreInitialization && ! _schema.Complete)
      {
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema ( false);
        _schema.Tags ["classkey"] = "decompopt";
        _schema.Tags ["language"] = "lss";

        // Each AddSchemaElement result is kept in MemberSchema so the setters can name the changed
        // element; until this block runs those properties are null.
        MemberSchema.ExtractPdf = _schema.AddSchemaElement ( typeof(bool), "ExtractPdf", 0);
        MemberSchema.ExtractionDepth = _schema.AddSchemaElement ( typeof(long), "ExtractionDepth", 0);
        MemberSchema.MaxOutfileCount = _schema.AddSchemaElement ( typeof(long), "MaxOutfileCount", 0);
        MemberSchema.MaxOutfileSizeKB = _schema.AddSchemaElement ( typeof(long), "MaxOutfileSizeKB", 0);
        MemberSchema.MaxSizeRatio = _schema.AddSchemaElement ( typeof(long), "MaxSizeRatio", 0);
        MemberSchema.Password = _schema.AddSchemaElement ( typeof(string), "Password", 0);
          // Tags go on the element just created, so they must follow its AddSchemaElement call.
          MemberSchema.Password.Tags ["DBEncrypt"] = "true";
          MemberSchema.Password.Tags ["extended_metadata::name"] = "G_Checksum";
        // PasswordUsage is stored as a long; the tag names CompressPwdUsage as its enum type.
        MemberSchema.PasswordUsage = _schema.AddSchemaElement ( typeof(long), "PasswordUsage", 0);
          MemberSchema.PasswordUsage.Tags ["gemini::enumtypename"] = "CompressPwdUsage";
        MemberSchema.UseMaxSizeRatio = _schema.AddSchemaElement ( typeof(bool), "UseMaxSizeRatio", 0);
        MemberSchema.UsePassword = _schema.AddSchemaElement ( typeof(bool), "UsePassword", 0);

        // Pure relation with no storage on this side; the JobDecompression schema is fetched with
        // ignoreInitialization true, so building this schema never starts filling in that one.
        MemberSchema.JobDecomp = _schema.AddPureRelationElement ( "JobDecomp", JobDecompression.GetRFLClassSchema ( true), "Options", String.Empty);
        MemberSchema.JobDecomp.Tags ["gemini::generated"] = "true";
        MemberSchema.JobDecomp.Tags ["gemini::reftype"] = "single";
        MemberSchema.JobDecomp.Tags ["gemini::reversereftype"] = "single";

        // Set only after every element is added; later calls then skip this block.
        _schema.Complete = true;
      }
    }
    #endregion

    #region Eigenschaften
    public bool ExtractPdf
    {
      get { return m_blnExtractPdf; }
      // SetChanged must get the old value before the field is overwritten, otherwise it would see
      // the new value as the old one; every setter here keeps that order.
      set { SetChanged ( MemberSchema.ExtractPdf, m_blnExtractPdf, value); m_blnExtractPdf = value; }
    }

    public long ExtractionDepth
    {
      get { return m_lngExtractionDepth; }
      set { SetChanged ( MemberSchema.ExtractionDepth, m_lngExtractionDepth, value); m_lngExtractionDepth = value; }
    }

    public long MaxOutfileCount
    {
      get { return m_lngMaxOutfileCount; }
      set { SetChanged ( MemberSchema.MaxOutfileCount, m_lngMaxOutfileCount, value); m_lngMaxOutfileCount = value; }
    }

    public long MaxOutfileSizeKB
    {
      get { return m_lngMaxOutfileSizeKB; }
      set { SetChanged ( MemberSchema.MaxOutfileSizeKB, m_lngMaxOutfileSizeKB, value); m_lngMaxOutfileSizeKB = value; }
    }

    public long MaxSizeRatio
    {
      get { return m_lngMaxSizeRatio; }
      set { SetChanged ( MemberSchema.MaxSizeRatio, m_lngMaxSizeRatio, value); m_lngMaxSizeRatio = value; }
    }

    public string Password
    {
      get { return m_wstrPassword; }
      set { SetChanged ( MemberSchema.Password, m_wstrPassword, value); m_wstrPassword = value; }
    }

    public long PasswordUsage
    {
      get { return m_enuPasswordUsage; }
      set { SetChanged ( MemberSchema.PasswordUsage, m_enuPasswordUsage, value); m_enuPasswordUsage = value; }
    }

    public bool UseMaxSizeRatio
    {
      get { return m_blnUseMaxSizeRatio; }
      set { SetChanged ( MemberSchema.UseMaxSizeRatio, m_blnUseMaxSizeRatio, value); m_blnUseMaxSizeRatio = value; }
    }

    public bool UsePassword
    {
      get { return m_blnUsePassword; }
      set { SetChanged ( MemberSchema.UsePassword, m_blnUsePassword, value); m_blnUsePassword = value; }
    }
        
    /// <summary>
    /// The getter looks up the JobDecompression whose Options reference equals this ObjectID in
    /// DBContext.
    /// </summary>
    public JobDecompression JobDecomp
    {
      get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<JobDecompression> ( DBContext, JobDecompression.MemberSchema.Options,
        ObjectID); }
      set {
        // Trace: with job A linked, assigning B sets A.Options to null, then B.Options to this;
        // assigning null only clears A; assigning A again skips the clear and sets A.Options to
        // this once more.
        JobDecompression currentInstance = JobDecomp;
        if (! ReferenceEquals(currentInstance,value))
        {
          if (currentInstance != null) currentInstance.Options = null;
        }
        if ( value != null) value.Options = this;
      }
    }
    #endregion

    #region Konstruktoren
    #region DecompressionOptions - Konstruktor
    /// <summary>
    /// Strings start as empty text rather than null; numbers and flags start at zero or false.
    /// </summary>
    public DecompressionOptions()
    {
      m_blnExtractPdf = false;
      m_lngExtractionDepth = 0;
      m_lngMaxOutfileCount = 0;
      m_lngMaxOutfileSizeKB = 0;
      m_lngMaxSizeRatio = 0;
      m_wstrPassword = "";
      m_enuPasswordUsage = 0;
      m_blnUseMaxSizeRatio = false;
      m_blnUsePassword = false;
    }
    #endregion

    #region DecompressionOptions - Kopierkonstruktor
    /// <summary>
    /// Copies every field after the base copy; JobDecomp has no field here, so the copy does not
    /// carry it.
    /// </summary>
    public DecompressionOptions ( DecompressionOptions other)
      : base ( other)
    {
      m_blnExtractPdf = other.m_blnExtractPdf;
      m_lngExtractionDepth = other.m_lngExtractionDepth;
      m_lngMaxOutfileCount = other.m_lngMaxOutfileCount;
      m_lngMaxOutfileSizeKB = other.m_lngMaxOutfileSizeKB;
      m_lngMaxSizeRatio = other.m_lngMaxSizeRatio;
      m_wstrPassword = other.m_wstrPassword;
      m_enuPasswordUsage = other.m_enuPasswordUsage;
      m_blnUseMaxSizeRatio = other.m_blnUseMaxSizeRatio;
      m_blnUsePassword = other.m_blnUsePassword;
    }
    #endregion
    #endregion

    #region Eigene Methoden
    #region ClassSchema - static property
    public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema ( false); }
    }

    public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema ( bool ignoreInitialization)
    {
      InitSchema ( ignoreInitialization);
      return _schema;
    }
    #endregion

    #region Schema - abstract property of Basic
    /// <summary>
    /// Returns the static field as is, without calling InitSchema, so it stays null until
    /// ClassSchema or GetRFLClassSchema has run.
    /// </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      get { return _schema; }
    }
    #endregion

    #region Clone() - special override
    /// <summary>
    /// Hides the base Clone with a typed version; the copy itself comes from CloneRFL and the copy
    /// constructor.
    /// </summary>
    public new DecompressionOptions Clone()
    {
      return (DecompressionOptions) CloneRFL();
    }
    #endregion

    #region CloneRFL() - Methode
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new DecompressionOptions ( this);
    }
    #endregion

    #region CreateRFL - eigene static CreateRFL
    /// <summary>
    /// Factory handed to SellenorRFLSchema.Create so the schema can build blank instances.
    /// </summary>
    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new DecompressionOptions();
    }
    #endregion
    #endregion

    /// <summary>
    /// Static slots for the schema elements, filled by InitSchema; inheriting the base MemberSchema
    /// keeps the base elements reachable through this type.
    /// </summary>
    public class MemberSchema : SellenorDBEntityTC.MemberSchema
    {
      public static MelvoRa.Gemini.SellenorRFLSchemaElement ExtractPdf { get; internal set; }
      public static MelvoRa.Gemini.SellenorRFLSchemaElement ExtractionDepth { get; internal set; }
      public static MelvoRa.Gemini.SellenorRFLSchemaElement MaxOutfileCount { get; internal set; }
      public static MelvoRa.Gemini.SellenorRFLSchemaElement MaxOutfileSizeKB { get; internal set; }
      public static MelvoRa.Gemini.SellenorRFLSchemaElement MaxSizeRatio { get; internal set; }
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Password { get; internal set; }
      public static MelvoRa.Gemini.SellenorRFLSchemaElement PasswordUsage { get; internal set; }
      public static MelvoRa.Gemini.SellenorRFLSchemaElement UseMaxSizeRatio { get; internal set; }
      public static MelvoRa.Gemini.SellenorRFLSchemaElement UsePassword { get; internal set; }
            
      public static MelvoRa.Gemini.SellenorRFLSchemaElement JobDecomp { get; internal set; }
    }
  }
  #endregion
}
