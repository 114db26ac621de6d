/*
 * Derives from FPSlama, not FPSlamaAtta, and adds a one-to-one link to a JobWDPdfProtect, exposed
 * as WDPDFPArch. The job points back through its ArchiveSlama member, so the same job can also
 * reach an FPSlamaAttaWDPDFP through its separate AttachmentFilter member. InitSchema builds the
 * schema once under the FPSlama parent, tags it, and stores the relation in
 * MemberSchema.WDPDFPArch. The property reads and reassigns the link only through the job.
 */
using MelvoRa.Gemini;

namespace TC
{
  public class     FPSlamaWDPDFPArch : FPSlama
  {
    public new class MemberSchema : FPSlama.MemberSchema
    {
      private static  SellenorRFLSchemaElement m_WDPDFPArchElement = null;
      public  static SellenorRFLSchemaElement WDPDFPArch { get { return m_WDPDFPArchElement;}  internal set { m_WDPDFPArchElement = value;}} 
    }
    private static SellenorRFLSchema _schema = null;
    
    private static void InitSchema(bool ignoreInitialization)
    {
      if ( _schema==null )
        _schema = SellenorRFLSchema.Create(new  SellenorRFLSchema.GeminiFactory( CreateRFL), @"slfpwdpdfparch", @"FPSlamaWDPDFPArch",@"urn:schemas:group-ag:content-classes:fpslamawdpdfparch",@"FPSlamaWDPDFPArch",typeof(FPSlamaWDPDFPArch).Namespace );

      // Returning here with ignoreInitialization true leaves the schema unfilled; the Complete
      // check stops a second fill.
      if ( ignoreInitialization || _schema.Complete ) return;

      _schema.Parent = FPSlama.GetRFLClassSchema(false);  //< Call 'GetRFLClassSchema' to ensure parent schema is valid! Avoids name clashes!
            
      _schema.Tags["classkey"] = @"slfpwdpdfparch";
      _schema.Tags["language"] = @"lss";
                     
      // This is the ArchiveSlama end of JobWDPdfProtect; FPSlamaAttaWDPDFP uses that job's
      // AttachmentFilter end.
      MemberSchema.WDPDFPArch = _schema.AddPureRelationElement( @"WDPDFPArch", JobWDPdfProtect.GetRFLClassSchema(true), "ArchiveSlama",  string.Empty );
      MemberSchema.WDPDFPArch.Tags["gemini::generated"] = "true";
      MemberSchema.WDPDFPArch.Tags["gemini::reftype"] = "single";
      MemberSchema.WDPDFPArch.Tags["gemini::reversereftype"] = "single";
      
      _schema.Complete = true;
    }
    /// <summary>
    /// The getter finds the job whose ArchiveSlama is this ObjectID. The setter clears ArchiveSlama
    /// on a different old job, then sets it on the new one; null only clears.
    /// </summary>
    public JobWDPdfProtect WDPDFPArch { get { return Contexts.GetInstanceFrom<JobWDPdfProtect>(DBContext,JobWDPdfProtect.MemberSchema.ArchiveSlama,ObjectID); } set { var oval = WDPDFPArch; if ( oval != value && oval != null ) oval.ArchiveSlama = null; if ( value != null ) value.ArchiveSlama = this; } }

    


    #region Constructors
    public FPSlamaWDPDFPArch(): base() {}
    /// <summary>
    /// Copies base FPSlama state only; the archive link lives on the job.
    /// </summary>
    public FPSlamaWDPDFPArch( FPSlamaWDPDFPArch other) : base( other ) 
    {
          
          
    }
    #endregion

    public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
    static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
    public override SellenorRFLSchema Schema 
    {
      get { return _schema; }
    }
    /// <summary>
    /// Typed result over CloneRFL, which always creates an FPSlamaWDPDFPArch.
    /// </summary>
    public  new FPSlamaWDPDFPArch Clone() { return (FPSlamaWDPDFPArch)CloneRFL(); }

    public override SellenorReflection CloneRFL( ) { return new FPSlamaWDPDFPArch(this); }

    private static SellenorReflection CreateRFL() { return new FPSlamaWDPDFPArch(); }
  }
}
