/*
 * Records one pairing of a JobWDVirus with an EPAntivirus, together with a Priority, as a
 * persisted entity whose schema is built lazily by InitSchema. The two references are held only as
 * object IDs. The object-typed properties translate to and from IDs through Contexts on every
 * access, while the _RefID properties read and write the raw IDs. Every setter passes the old and
 * new value to SetChanged before overwriting its field. The object and ID forms of a reference
 * share one field and one schema element.
 */
using System.Diagnostics;

using MelvoRa.Gemini;


namespace TC{
  public class UsedScanner:SellenorDBEntityTCMN{
  /* ********************************************************************
      ATTRIBUTE
     ********************************************************************
  */
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_lngPriority = 0;


    /// <summary>
    /// Object ID of the linked JobWDVirus. It is 0 until one is assigned and is shared by Job and
    /// Job_RefID.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refJob = 0;


    /// <summary>
    /// Object ID of the linked EPAntivirus. It is shared by Scanner and Scanner_RefID in the same
    /// way.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refScanner = 0;


  /* ********************************************************************
      STATIC
     ********************************************************************
  */
	  private static SellenorRFLSchema _schema = null;

	  /// <summary>
	  /// Builds the schema in two stages. The schema object is created once, on the first call, and
	  /// its parent, tags and elements are added only when ignoreInitialization is false and the
	  /// schema is not yet Complete. Passing true therefore returns the bare schema, which is how
	  /// the related schemas below are fetched.
	  /// </summary>
	  private static void InitSchema(bool ignoreInitialization){

      if(_schema == null){

        // CreateMN is used here, and both relations below are tagged mn, so this class acts as the
        // many-to-many link between jobs and scanners.
        _schema = SellenorRFLSchema.CreateMN(new SellenorRFLSchema.GeminiFactory(CreateRFL), "udsc","UsedScanner",@"urn:schemas:group-ag:content-classes:usedscanner","UsedScanner",typeof(UsedScanner).Namespace);
      }

      if (!ignoreInitialization && !(_schema.Complete)) {
        // The parent schema is requested fully initialized (false), unlike the related schemas
        // below.
        _schema.Parent = SellenorDBEntityTCMN.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "udsc";
        _schema.Tags["priobased"] = "Priority";
        _schema.Tags["gemini::generated"] = "true";
        // Priority must exist before it is made the SortElement on the next line; the priobased
        // tag above also names it.
        MemberSchema.Priority = _schema.AddSchemaElement(typeof(long), "Priority", 0L);
        _schema.SortElement = MemberSchema.Priority;
        // The last argument names the reverse collection on JobWDVirus, UsedScanners. The Scanner
        // relation below names its reverse Jobs on EPAntivirus.
        MemberSchema.Job = _schema.AddRelationSchemaElement(typeof(JobWDVirus),"Job_RefID",JobWDVirus.GetRFLClassSchema(true),"UsedScanners");
        MemberSchema.Job.Tags["gemini::reversereftype"] = "multi";
        MemberSchema.Job.Tags["gemini::reftype"] = "mn";
        MemberSchema.Scanner = _schema.AddRelationSchemaElement(typeof(EPAntivirus),"Scanner_RefID",EPAntivirus.GetRFLClassSchema(true),"Jobs");
        MemberSchema.Scanner.Tags["gemini::reversereftype"] = "multi";
        MemberSchema.Scanner.Tags["gemini::reftype"] = "mn";

        // Complete is set last, so later calls skip this block instead of adding the elements a
        // second time.
        _schema.Complete = true;
      }
	  }


    public long Priority{
      get{

        return m_lngPriority;
      }

      set{

        //  Changed single valued attribute
        SetChanged(MemberSchema.Priority, m_lngPriority, value);

        // The field is stored after SetChanged, so that call still receives the previous value as
        // the old one.
        m_lngPriority = value;
      }
    }


    public JobWDVirus Job{
      get{

        // The job is looked up by ID in DBContext on each read, so a change through Job_RefID
        // shows up here at once.
        return Contexts.GetInstance<JobWDVirus>(DBContext, m_refJob);
      }

      set{

        // The object is reduced to its ID; Job_RefID writes the same field and reports under the
        // same element.
        long lngObjectId = Contexts.GetObjectID(value);
        SetChanged(MemberSchema.Job, m_refJob, lngObjectId);

        m_refJob = lngObjectId;
      }
    }


    public long Job_RefID{
      get{

        return m_refJob;
      }

      set{

        //  Changed reference attribute
        SetChanged(MemberSchema.Job, m_refJob, value);

        m_refJob = value;
      }
    }


    public EPAntivirus Scanner{
      get{

        return Contexts.GetInstance<EPAntivirus>(DBContext, m_refScanner);
      }

      set{

        long lngObjectId = Contexts.GetObjectID(value);
        SetChanged(MemberSchema.Scanner, m_refScanner, lngObjectId);

        m_refScanner = lngObjectId;
      }
    }


    public long Scanner_RefID{
      get{

        return m_refScanner;
      }

      set{

        //  Changed reference attribute
        SetChanged(MemberSchema.Scanner, m_refScanner, value);

        m_refScanner = value;
      }
    }


  /* ********************************************************************
      INITIALIZATION
     ********************************************************************
  */
    public UsedScanner(){
    }


    /// <summary>
    /// Only Priority is copied, so the copy's Job and Scanner IDs stay 0.
    /// </summary>
    public UsedScanner(UsedScanner other) : base(other){
			m_lngPriority = other.m_lngPriority;
    }


    public static new SellenorRFLSchema ClassSchema{
      get{
        return GetRFLClassSchema(false);
      }
    }


    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization){

      InitSchema(ignoreInitialization);
      return _schema;
    }


    public override SellenorRFLSchema Schema{
      get{
        return _schema;
      }
    }


    /// <summary>
    /// Hides the base Clone to return the concrete type. The copy itself comes from the virtual
    /// CloneRFL, which calls the copy constructor.
    /// </summary>
    public new UsedScanner Clone(){

      return (UsedScanner)CloneRFL();
    }


    public override SellenorReflection CloneRFL(){

      return new UsedScanner(this);
    }


    /// <summary>
    /// Handed to the schema as its factory when the schema object is created, so the schema can
    /// construct empty instances.
    /// </summary>
    private static SellenorReflection CreateRFL(){

      return new UsedScanner();
    }


  /* ********************************************************************
      MEMBER SCHEMA
     ********************************************************************
  */
    public new class MemberSchema : SellenorDBEntity.MemberSchema  {
      /// <summary>
      /// Like Job and Scanner, this is set only inside InitSchema and is null until the schema has
      /// been completed.
      /// </summary>
      public static SellenorRFLSchemaElement Priority{
        get;
        internal set;
      }


      public static SellenorRFLSchemaElement Job{
        get;
        internal set;
      }


      public static SellenorRFLSchemaElement Scanner{
        get;
        internal set;
      }
    }
  }
}
