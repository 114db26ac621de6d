/*
 * Represents one link row that joins a TrailerDocument, exposed as Footer, to a JobTrailer,
 * exposed as Job, and carries an Int64 Priority that the schema also uses as its sort element. An
 * instance stores only the two related ids and the priority, and it looks up the related objects
 * from those ids on each read. The static schema is built lazily by InitSchema, which is reached
 * through GetRFLClassSchema or ClassSchema. Every setter reports its change against a MemberSchema
 * element, and those elements stay null until a full initialization has run.
 */
using MelvoRa.Gemini;
using System;
using System.Diagnostics;

namespace TC
{
  /// <summary>
  /// Created automatically, do not modify.
  /// Footer that is assoziated with a given Job, with overwritable priority
  /// </summary>
  public class MNFtr_Trailer : SellenorDBEntityTCMN
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long					m_lngPriority;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long					m_refFooter;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long					m_refJob;

    #region Schema
    
    /// <summary>
    /// Shared by all instances. It is created by the first InitSchema call whatever the flag, and
    /// it gets its elements once, when a call with ignoreInitialization false finds Complete still
    /// false.
    /// </summary>
    static SellenorRFLSchema _schema;
    
    /// <summary>
    /// With ignoreInitialization true this only makes sure the schema object exists, so another
    /// class can hold a reference to it without the element additions running. Complete is set
    /// last, so a run that throws before the end leaves it false and the next full call enters the
    /// block again.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema = SellenorRFLSchema.CreateMN(CreateRFL, "docftrtr", "MNFtr_Trailer", "urn:schemas:group-ag:content-classes:mnftr_trailer", "MNFtr_Trailer", typeof(MNFtr_Trailer).Namespace);
      }
      if (!ignoreInitialization && !_schema.Complete)
      {
        _schema.Parent												= SellenorDBEntityTCMN.GetRFLClassSchema(false);
        _schema.Tags["classkey"]				= "docftrtr";
        _schema.Tags["priobased"]				= "Priority";
        _schema.Tags["gemini::generated"]				= "true";
        
        MemberSchema.Priority				= _schema.AddSchemaElement(typeof(Int64), "Priority", 0L);
        // Rows of this class are ordered by Priority, the same member that the priobased tag
        // names; the element must be added before it can be assigned here.
        _schema.SortElement							= MemberSchema.Priority;
        
        // The element name matches the Footer_RefID property below. The related class is asked for
        // its schema with true, which in this class's own GetRFLClassSchema means only creating
        // the object, not filling it.
        MemberSchema.Footer				= _schema.AddRelationSchemaElement(typeof(TrailerDocument), "Footer_RefID", TrailerDocument.GetRFLClassSchema(true), "FooterJobs");
        MemberSchema.Footer.Tags["gemini::reversereftype"] = "multi";
        MemberSchema.Footer.Tags["gemini::reftype"] = "mn";
        
        MemberSchema.Job				= _schema.AddRelationSchemaElement(typeof(JobTrailer), "Job_RefID", JobTrailer.GetRFLClassSchema(true), "Footers");
        MemberSchema.Job.Tags["gemini::reversereftype"] = "multi";
        MemberSchema.Job.Tags["gemini::reftype"] = "mn";
        
        
        
        
        
        _schema.Complete											= true;
      }
    }
    #endregion

    #region Class Properties

    /// <summary>
    /// Priority (0=default)
    /// </summary>
    public Int64 Priority
    {
      get { return this.m_lngPriority; }
      // SetChanged receives the old field value, so it has to run before the assignment. Swapping
      // the two lines would pass the new value as both old and new.
      set
      {
        SetChanged(MemberSchema.Priority, m_lngPriority, value);
        this.m_lngPriority = value;
      }
    }
    /// <summary>
    /// Related Footer
    /// </summary>
    public TrailerDocument Footer
    {
      // Only the id is kept; each get resolves it through DBContext, so the object returned
      // depends on the current context.
      get { return Contexts.GetInstance<TrailerDocument>(DBContext, m_refFooter); }
      set 
			{ 
				// Converting to an id means this setter and Footer_RefID write the same field and
				// report against the same schema element.
				var id = Contexts.GetObjectID(value);
        SetChanged(MemberSchema.Footer, m_refFooter, id);
				m_refFooter = id;
			}
    }
		/// <summary>
		/// Sets the id directly with no object lookup; assigning 42 over 17 passes 17 and 42 to
		/// SetChanged and then stores 42.
		/// </summary>
		public Int64							Footer_RefID
		{
			get { return this.m_refFooter; }
			set
			{
				SetChanged(MemberSchema.Footer, m_refFooter, value);
			  this.m_refFooter = value;
			}
		}
    /// <summary>
    /// Related Job
    /// </summary>
    public JobTrailer Job
    {
      get { return Contexts.GetInstance<JobTrailer>(DBContext, m_refJob); }
      set 
			{ 
				var id = Contexts.GetObjectID(value);
        SetChanged(MemberSchema.Job, m_refJob, id);
				m_refJob = id;
			}
    }
		/// <summary>
		/// Job_RefID works the same way as Footer_RefID, against the Job element.
		/// </summary>
		public Int64							Job_RefID
		{
			get { return this.m_refJob; }
			set
			{
				SetChanged(MemberSchema.Job, m_refJob, value);
			  this.m_refJob = value;
			}
		}
    #endregion

    #region Construction, Schema, Cloning
    /// <summary>	
    /// Default Constructor
    /// </summary>
    public MNFtr_Trailer() 
    {
      // Priority 0 matches the default value given to the Priority schema element in InitSchema.
      this.m_lngPriority							= 0;
      this.m_refFooter							= 0;
      this.m_refJob							= 0;

    }

    /// <summary>	
    /// Copy Constructor
    /// </summary>
    public MNFtr_Trailer(MNFtr_Trailer other)
      : base(other)
    {
      this.m_lngPriority							= other.m_lngPriority;

    }

		public static 	SellenorRFLSchema 					ClassSchema
		{
			// Always asks for the fully initialized schema.
			get { return GetRFLClassSchema(false); }
		}

    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    
		public override SellenorRFLSchema 		Schema
    {
      // Returns the static field as is, without calling InitSchema.
      get { return _schema; }
    }

    #endregion

    #region Cloning


    /// <summary>
    /// Shallow copy of the object.
    /// </summary>
    new public MNFtr_Trailer					Clone()																	           {	return (MNFtr_Trailer)CloneRFL();				}
    
    /// <summary>
    /// Clone depends on this method and casts its result, which holds because the copy constructor
    /// builds an MNFtr_Trailer.
    /// </summary>
    public override SellenorReflection					CloneRFL()																         {	return new MNFtr_Trailer(this);				}

    /// <summary>
    /// Handed to CreateMN in InitSchema as the factory for blank instances.
    /// </summary>
    private static SellenorReflection					CreateRFL()																	     { return new MNFtr_Trailer(); }
    #endregion

		#region Member Schema
		
		/// <summary>
		/// Hides the base MemberSchema. Its static elements are assigned only inside InitSchema and
		/// stay null until a full run.
		/// </summary>
		new public class MemberSchema : SellenorDBEntity.MemberSchema
		{
      /// <summary>
      /// Priority (0=default)
      /// </summary>
      public static SellenorRFLSchemaElement				Priority			{ get; internal set; }
      public static SellenorRFLSchemaElement				Footer			{ get; internal set; }
      public static SellenorRFLSchemaElement				Job			{ get; internal set; }

		}
		#endregion

  }
}
