/*
 * Models an FPSlama subtype that stores two values of its own: a MaxSize number and the ObjectID
 * of a JobWDFPSize. Unlike the attachment subtypes, both are real backing fields. Each property
 * setter reports the change through SetChanged before overwriting the field. The schema is built
 * lazily and completed once; it records the scalar element, the stored relation with its Job_RefID
 * column, and a class check text tag. Both Job and Job_RefID write the same m_refJob field under
 * the Job element.
 */
using MelvoRa.Gemini;

namespace TC
{
  public class     FPSlamaSize : FPSlama
  {
    public new class MemberSchema : FPSlama.MemberSchema
    {
      private static  SellenorRFLSchemaElement m_MaxSizeElement = null;
      public  static SellenorRFLSchemaElement MaxSize { get { return m_MaxSizeElement;}  internal set { m_MaxSizeElement = value;}} 
      private static  SellenorRFLSchemaElement m_JobElement = null;
      public  static SellenorRFLSchemaElement Job { get { return m_JobElement;}  internal set { m_JobElement = value;}} 
    }
    private static SellenorRFLSchema _schema = null;
    
    private static void InitSchema(bool ignoreInitialization)
    {
      if ( _schema==null )
        _schema = SellenorRFLSchema.Create(new  SellenorRFLSchema.GeminiFactory( CreateRFL), @"slfpsz", @"FPSlamaSize",@"urn:schemas:group-ag:content-classes:fpslamasize",@"FPSlamaSize",typeof(FPSlamaSize).Namespace );

      if ( ignoreInitialization || _schema.Complete ) return;

      _schema.Parent = FPSlama.GetRFLClassSchema(false);  //< Call 'GetRFLClassSchema' to ensure parent schema is valid! Avoids name clashes!
            
      _schema.Tags["classkey"] = @"slfpsz";
      // The tag holds check code as text. It adds the counts from GetJobWD and GetJobCW, and any
      // non-zero total is reported as an illegal buddy count. For example, one JobWD and zero
      // JobCW give Cnt 1, which produces the report.
      _schema.Tags["oclcheckclass"] = "int Cnt = GetCount( GetJobWD() ) +  GetCount( GetJobCW() );\n    if( Cnt!= 0)\n    {\n        super::ValidatePrintHeader( os, res );\n        os << \" #Illegal Buddy Count\" << grpendl;\n        os << \" - FPSlama::JobWD \" << GetCount( GetJobWD() ) << grpendl;\n        os << \" - FPSlama::JobCW \" << GetCount( GetJobCW() ) << grpendl;\n    }";
      
      // The default 0L here matches the value the default constructor gives m_lngMaxSize.
      MemberSchema.MaxSize = _schema.AddSchemaElement(typeof(long),@"MaxSize", 0L );
      // A stored relation: the Job_RefID column holds the job's ObjectID, and FPSlamasSize names
      // the member on JobWDFPSize for the reverse direction.
      MemberSchema.Job = _schema.AddRelationSchemaElement( typeof(JobWDFPSize), "Job_RefID", JobWDFPSize.GetRFLClassSchema(true), "FPSlamasSize" );
      MemberSchema.Job.Tags["aggregate"] = "aggregate";
      MemberSchema.Job.Tags["gemini::reftype"] = "single";
      MemberSchema.Job.Tags["gemini::reversereftype"] = "single";

      
      _schema.Complete = true;
    }
    /// <summary>
    /// SetChanged is given the old value before the field is overwritten; reversing the two steps
    /// would report the new value as the old one.
    /// </summary>
    public long MaxSize { get { return m_lngMaxSize; } set { SetChanged(MemberSchema.MaxSize, m_lngMaxSize, value); m_lngMaxSize = value; } }
    /// <summary>
    /// The getter resolves the stored ID through Contexts. The setter converts the job to its
    /// ObjectID first and records the change before storing it.
    /// </summary>
    public JobWDFPSize Job { get { return Contexts.GetInstance<JobWDFPSize>(DBContext, m_refJob); } set { var id = Contexts.GetObjectID(value);  SetChanged(MemberSchema.Job, m_refJob, id); m_refJob = id; } }
    /// <summary>
    /// Raw access to the same ID as Job, recorded under the same Job element.
    /// </summary>
    public long Job_RefID { get { return m_refJob; } set { SetChanged(MemberSchema.Job, m_refJob, value); m_refJob = value; } }

    


    #region Constructors
    /// <summary>
    /// A new object starts with MaxSize 0 and a Job ID of 0.
    /// </summary>
    public FPSlamaSize(): base()
    {
       m_lngMaxSize=0L;
       
       m_refJob = 0;
    }
    
    /// <summary>
    /// Only MaxSize is copied; m_refJob is not assigned, so a copy starts with the long default 0
    /// for its Job ID.
    /// </summary>
    public FPSlamaSize(FPSlamaSize other) : base( other ) 
    {
       m_lngMaxSize= other.m_lngMaxSize;
          
    }
    #endregion

    public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
    static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
    public override SellenorRFLSchema Schema 
    {
      get { return _schema; }
    }
    public  new FPSlamaSize Clone() { return (FPSlamaSize)CloneRFL(); }

    public override SellenorReflection CloneRFL( ) { return new FPSlamaSize(this); }

    private static SellenorReflection CreateRFL() { return new FPSlamaSize(); }

    // Declare backing storage
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private long m_lngMaxSize;
    /// <summary>
    /// ObjectID of the linked JobWDFPSize, read by Job and Job_RefID.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private long m_refJob;
  }
}
