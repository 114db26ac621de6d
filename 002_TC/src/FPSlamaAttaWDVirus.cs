/*
 * Adds to FPSlamaAtta a one-to-one link to a JobWDVirusFP, kept on the job's AttachmentFilter
 * member. InitSchema makes the schema on first call, then fills it only when asked with
 * ignoreInitialization false and not yet Complete. It sets the parent and class key and registers
 * the WDVirusFP relation element. The WDVirusFP property resolves and reassigns the link through
 * the job side, so instances carry no state beyond FPSlamaAtta.
 */
using MelvoRa.Gemini;

namespace TC
{
  public class     FPSlamaAttaWDVirus : FPSlamaAtta
  {
    public new class MemberSchema : FPSlamaAtta.MemberSchema
    {
      private static  SellenorRFLSchemaElement m_WDVirusFPElement = null;
      public  static SellenorRFLSchemaElement WDVirusFP { get { return m_WDVirusFPElement;}  internal set { m_WDVirusFPElement = value;}} 
    }
    private static SellenorRFLSchema _schema = null;
    
    private static void InitSchema(bool ignoreInitialization)
    {
      if ( _schema==null )
        _schema = SellenorRFLSchema.Create(new  SellenorRFLSchema.GeminiFactory( CreateRFL), @"slfpattawdvir", @"FPSlamaAttaWDVirus",@"urn:schemas:group-ag:content-classes:fpslamaattawdvirus",@"FPSlamaAttaWDVirus",typeof(FPSlamaAttaWDVirus).Namespace );

      // A call with ignoreInitialization true still creates the schema object, so a related class
      // can reference it before it is filled.
      if ( ignoreInitialization || _schema.Complete ) return;

      _schema.Parent = FPSlamaAtta.GetRFLClassSchema(false);  //< Call 'GetRFLClassSchema' to ensure parent schema is valid! Avoids name clashes!
            
      _schema.Tags["classkey"] = @"slfpattawdvir";
            
      // The reverse end is JobWDVirusFP's AttachmentFilter member; no column is added to this
      // class.
      MemberSchema.WDVirusFP = _schema.AddPureRelationElement( @"WDVirusFP", JobWDVirusFP.GetRFLClassSchema(true), "AttachmentFilter",  string.Empty );
      MemberSchema.WDVirusFP.Tags["gemini::generated"] = "true";
      MemberSchema.WDVirusFP.Tags["gemini::reftype"] = "single";
      MemberSchema.WDVirusFP.Tags["gemini::reversereftype"] = "single";
      
      _schema.Complete = true;
    }
    /// <summary>
    /// Setting a new job first clears AttachmentFilter on the old one, if it is different and
    /// present, then points the new one here. For example, null after job A leaves A unlinked and
    /// nothing linked.
    /// </summary>
    public JobWDVirusFP WDVirusFP { get { return Contexts.GetInstanceFrom<JobWDVirusFP>(DBContext,JobWDVirusFP.MemberSchema.AttachmentFilter,ObjectID); } set { var oval = WDVirusFP; if ( oval != value && oval != null ) oval.AttachmentFilter = null; if ( value != null ) value.AttachmentFilter = this; } }

    


    #region Constructors
    public FPSlamaAttaWDVirus(): base() {}
    /// <summary>
    /// Only base state is copied, since the link is owned by the job.
    /// </summary>
    public FPSlamaAttaWDVirus( FPSlamaAttaWDVirus other) : base( other ) 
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
    /// Typed Clone; the copy itself is made by CloneRFL.
    /// </summary>
    public  new FPSlamaAttaWDVirus Clone() { return (FPSlamaAttaWDVirus)CloneRFL(); }

    public override SellenorReflection CloneRFL( ) { return new FPSlamaAttaWDVirus(this); }

    private static SellenorReflection CreateRFL() { return new FPSlamaAttaWDVirus(); }
  }
}
