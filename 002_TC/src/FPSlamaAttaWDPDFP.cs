/*
 * Extends FPSlamaAtta with a one-to-one link to a JobWDPdfProtect, exposed as JobPdfClean and
 * stored on the job's AttachmentFilter. InitSchema creates the schema once, links it under the
 * FPSlamaAtta schema, and tags it. It then registers the relation in MemberSchema.JobPdfClean
 * before marking it Complete. The same JobWDPdfProtect class also links back to FPSlamaWDPDFPArch
 * through a separate ArchiveSlama member, so the two links do not share a slot.
 */
using MelvoRa.Gemini;

namespace TC
{
  public class     FPSlamaAttaWDPDFP : FPSlamaAtta
  {
    public new class MemberSchema : FPSlamaAtta.MemberSchema
    {
      private static  SellenorRFLSchemaElement m_JobPdfCleanElement = null;
      public  static SellenorRFLSchemaElement JobPdfClean { get { return m_JobPdfCleanElement;}  internal set { m_JobPdfCleanElement = value;}} 
    }
    private static SellenorRFLSchema _schema = null;
    
    private static void InitSchema(bool ignoreInitialization)
    {
      if ( _schema==null )
        _schema = SellenorRFLSchema.Create(new  SellenorRFLSchema.GeminiFactory( CreateRFL), @"slfpattawdpdfp", @"FPSlamaAttaWDPDFP",@"urn:schemas:group-ag:content-classes:fpslamaattawdpdfp",@"FPSlamaAttaWDPDFP",typeof(FPSlamaAttaWDPDFP).Namespace );

      // Early return keeps the filling steps below from running twice; without the Complete check,
      // the relation element would be registered again on every call.
      if ( ignoreInitialization || _schema.Complete ) return;

      _schema.Parent = FPSlamaAtta.GetRFLClassSchema(false);  //< Call 'GetRFLClassSchema' to ensure parent schema is valid! Avoids name clashes!
            
      _schema.Tags["classkey"] = @"slfpattawdpdfp";
      _schema.Tags["language"] = @"lss";
                     
      // The element name JobPdfClean differs from the related class name; the job side is found
      // through its AttachmentFilter member.
      MemberSchema.JobPdfClean = _schema.AddPureRelationElement( @"JobPdfClean", JobWDPdfProtect.GetRFLClassSchema(true), "AttachmentFilter",  string.Empty );
      MemberSchema.JobPdfClean.Tags["gemini::generated"] = "true";
      MemberSchema.JobPdfClean.Tags["gemini::reftype"] = "single";
      MemberSchema.JobPdfClean.Tags["gemini::reversereftype"] = "single";
      
      _schema.Complete = true;
    }
    /// <summary>
    /// Reads the job whose AttachmentFilter equals this ObjectID. On set, a different old job loses
    /// its AttachmentFilter before the new job gains this object, so at most one job points here
    /// afterwards.
    /// </summary>
    public JobWDPdfProtect JobPdfClean { get { return Contexts.GetInstanceFrom<JobWDPdfProtect>(DBContext,JobWDPdfProtect.MemberSchema.AttachmentFilter,ObjectID); } set { var oval = JobPdfClean; if ( oval != value && oval != null ) oval.AttachmentFilter = null; if ( value != null ) value.AttachmentFilter = this; } }

    


    #region Constructors
    public FPSlamaAttaWDPDFP(): base() {}
    /// <summary>
    /// The copy gets only what FPSlamaAtta copies; the job link is not held here.
    /// </summary>
    public FPSlamaAttaWDPDFP( FPSlamaAttaWDPDFP other) : base( other ) 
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
    /// Typed wrapper over CloneRFL; the cast holds because CloneRFL always builds an
    /// FPSlamaAttaWDPDFP.
    /// </summary>
    public  new FPSlamaAttaWDPDFP Clone() { return (FPSlamaAttaWDPDFP)CloneRFL(); }

    public override SellenorReflection CloneRFL( ) { return new FPSlamaAttaWDPDFP(this); }

    private static SellenorReflection CreateRFL() { return new FPSlamaAttaWDPDFP(); }
  }
}
