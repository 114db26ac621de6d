/*
 * Defines the base antivirus engine entity under ExternalProgram. It adds scalar settings (a flag,
 * a call limit and three strings) and three relations. DetectedTypeNum records point back to it
 * one-to-many, JobWDVirus jobs are joined many-to-many through UsedScanner link rows, and an
 * EPUrlScan may point to it one-to-one. No relation is stored in this class: each is read through
 * Contexts using this object's ObjectID, and written either through Contexts or, for the URL scan
 * link, on the EPUrlScan object.
 */
using System.Diagnostics;
using System.Xml.Serialization;
using MelvoRa.Gemini;


namespace TC
{
	public  class EPAntivirus: ExternalProgram
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnDifferentCleanParameters;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngMaxConcurrentCalls;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrParametersClean;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrPathFilenameClean;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrVendorUrl;
		
        static private MelvoRa.Gemini.SellenorRFLSchema _schema;
        /// <summary>
        /// EPAVKaspersky, EPAVMcAfee3 and EPAVNorman request this schema with false when setting
        /// their Parent, so it is completed before theirs.
        /// </summary>
        static private void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
             _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "epav", "EPAntivirus", "urn:schemas:group-ag:content-classes:epantivirus", "EPAntivirus", typeof(EPAntivirus).Namespace);
            }
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = TC.ExternalProgram.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "epav";
                MemberSchema.DifferentCleanParameters = _schema.AddSchemaElement(typeof(bool), "DifferentCleanParameters",              0) ;
                MemberSchema.MaxConcurrentCalls = _schema.AddSchemaElement(typeof(long), "MaxConcurrentCalls",              0) ;
                MemberSchema.ParametersClean = _schema.AddSchemaElement(typeof(string), "ParametersClean",              0) ;
                MemberSchema.PathFilenameClean = _schema.AddSchemaElement(typeof(string), "PathFilenameClean",              0) ;
                MemberSchema.VendorUrl = _schema.AddSchemaElement(typeof(string), "VendorUrl",              0) ;
                MemberSchema.DetectedTypeNum = _schema.AddPureRelationElement("DetectedTypeNum", TC.DetectedTypeNum.GetRFLClassSchema(true),"EPAntivirus",string.Empty);
                MemberSchema.DetectedTypeNum.Tags["gemini::reftype"]="multi";
                MemberSchema.DetectedTypeNum.Tags["gemini::reversereftype"]="single";
                // The many-to-many link goes through UsedScanner: its Scanner member holds this
                // engine and its Job member holds the job. The tags mark the reverse as mn, with
                // Scanner as the reference name.
                MemberSchema.Jobs = _schema.AddPureRelationElement("Jobs", TC.UsedScanner.GetRFLClassSchema(true),"Scanner","Job");
                MemberSchema.Jobs.Tags["mnreferencename"]="Scanner";
                MemberSchema.Jobs.Tags["gemini::reftype"]="multi";
                MemberSchema.Jobs.Tags["gemini::reversereftype"]="mn";
                // Tagged single on both sides, this is a one-to-one link whose reference is stored
                // in EPUrlScan.AVEngine.
                MemberSchema.UrlScanEngine = _schema.AddPureRelationElement("UrlScanEngine", TC.EPUrlScan.GetRFLClassSchema(true),"AVEngine",string.Empty);
                MemberSchema.UrlScanEngine.Tags["gemini::generated"]="true";
                MemberSchema.UrlScanEngine.Tags["gemini::reftype"]="single";
                MemberSchema.UrlScanEngine.Tags["gemini::reversereftype"]="single";
                _schema.Complete=true;
            };
		}
		
		

		
		
			
		public bool DifferentCleanParameters
		{
			get
			{
	        return m_blnDifferentCleanParameters;
			}
			set
			{
	        // SetChanged receives the old field value and the new one before the field is
	        // overwritten; every scalar setter of this class keeps this order.
	        SetChanged(TC.EPAntivirus.MemberSchema.DifferentCleanParameters, m_blnDifferentCleanParameters, value);
	        m_blnDifferentCleanParameters = value;
			}
		}
		
		
				
		public long MaxConcurrentCalls
		{
			get
			{
	        return m_lngMaxConcurrentCalls;
			}
			set
			{
	        SetChanged(TC.EPAntivirus.MemberSchema.MaxConcurrentCalls, m_lngMaxConcurrentCalls, value);
	        m_lngMaxConcurrentCalls = value;
			}
		}
		
		
				
		public string ParametersClean
		{
			get
			{
	        return m_wstrParametersClean;
			}
			set
			{
	        SetChanged(TC.EPAntivirus.MemberSchema.ParametersClean, m_wstrParametersClean, value);
	        m_wstrParametersClean = value;
			}
		}
		
		
				
		public string PathFilenameClean
		{
			get
			{
	        return m_wstrPathFilenameClean;
			}
			set
			{
	        SetChanged(TC.EPAntivirus.MemberSchema.PathFilenameClean, m_wstrPathFilenameClean, value);
	        m_wstrPathFilenameClean = value;
			}
		}
		
		
				
		public string VendorUrl
		{
			get
			{
	        return m_wstrVendorUrl;
			}
			set
			{
	        SetChanged(TC.EPAntivirus.MemberSchema.VendorUrl, m_wstrVendorUrl, value);
	        m_wstrVendorUrl = value;
			}
		}
		
		
				
		public MelvoRa.Gemini.SellenorDBCollection<TC.DetectedTypeNum> DetectedTypeNum
		{
			get
			{
			    // Finds every DetectedTypeNum whose EPAntivirus member equals this object's
			    // ObjectID.
			    return Contexts.GetInstances<TC.DetectedTypeNum>(DBContext, TC.DetectedTypeNum.MemberSchema.EPAntivirus, ObjectID);
			}
			set
			{
			    Contexts.MaintainInstances<TC.DetectedTypeNum>(DBContext, value, TC.DetectedTypeNum.GetRFLClassSchema(true), TC.DetectedTypeNum.MemberSchema.EPAntivirus, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}
        public void DetectedTypeNumAdd(MelvoRa.Gemini.SellenorDBCollection<TC.DetectedTypeNum> others)
        {
        	   Contexts.MaintainInstances<TC.DetectedTypeNum>(DBContext, others, TC.DetectedTypeNum.GetRFLClassSchema(true), TC.DetectedTypeNum.MemberSchema.EPAntivirus, ObjectID, Contexts.MaintenanceMode.Add);
        }
        public void DetectedTypeNumRemove(MelvoRa.Gemini.SellenorDBCollection<TC.DetectedTypeNum> others)
        {
        	   Contexts.MaintainInstances<TC.DetectedTypeNum>(DBContext, others, TC.DetectedTypeNum.GetRFLClassSchema(true), TC.DetectedTypeNum.MemberSchema.EPAntivirus, ObjectID, Contexts.MaintenanceMode.Remove);
        }
				
		public MelvoRa.Gemini.SellenorDBCollection<TC.JobWDVirus> Jobs
		{
			get
			{
			    // Walks the UsedScanner rows whose Scanner member equals this ObjectID and returns
			    // the JobWDVirus objects named by their Job member.
			    return Contexts.GetInstancesMN<TC.JobWDVirus, TC.UsedScanner>(DBContext, TC.UsedScanner.GetRFLClassSchema(true), TC.UsedScanner.MemberSchema.Scanner, ObjectID, TC.UsedScanner.MemberSchema.Job);
			}
			set
			{
			    // Set, Add and Remove all pass the same link schema and members; only the
			    // MaintenanceMode differs.
			    Contexts.MaintainInstancesMN<TC.JobWDVirus>(DBContext, value, TC.UsedScanner.GetRFLClassSchema(true), TC.UsedScanner.MemberSchema.Scanner, ObjectID, TC.UsedScanner.MemberSchema.Job, Contexts.MaintenanceMode.Set);
			}
		}
        public void JobsAdd(MelvoRa.Gemini.SellenorDBCollection<TC.JobWDVirus> others)
        {
        	   Contexts.MaintainInstancesMN<TC.JobWDVirus>(DBContext, others, TC.UsedScanner.GetRFLClassSchema(true), TC.UsedScanner.MemberSchema.Scanner, ObjectID, TC.UsedScanner.MemberSchema.Job, Contexts.MaintenanceMode.Add);
        }
        public void JobsRemove(MelvoRa.Gemini.SellenorDBCollection<TC.JobWDVirus> others)
        {
        	   Contexts.MaintainInstancesMN<TC.JobWDVirus>(DBContext, others, TC.UsedScanner.GetRFLClassSchema(true), TC.UsedScanner.MemberSchema.Scanner, ObjectID, TC.UsedScanner.MemberSchema.Job, Contexts.MaintenanceMode.Remove);
        }
				
		public TC.EPUrlScan UrlScanEngine
		{
			get
			{
			    // Searches for the EPUrlScan whose AVEngine member references this object.
			    return Contexts.GetInstanceFrom<TC.EPUrlScan>(DBContext, TC.EPUrlScan.MemberSchema.AVEngine, ObjectID);
			}
			set
			{
				// Keeps the link one-to-one by editing the EPUrlScan side. The current engine is
				// detached only when it differs from the new one, and then the new one is
				// attached. For example, with current A and value B, A.AVEngine becomes null and
				// B.AVEngine becomes this. With value null, only A is detached. With value A,
				// nothing is cleared and A.AVEngine is set to this again.
				var current = UrlScanEngine;
				if (current != value && current != null)
					current.AVEngine = null;
				if (value != null)
				    value.AVEngine = this;
			}
		}
		public 
		EPAntivirus(): base()
		{
			// Strings start empty rather than null, and the flag and call limit start at false and
			// 0.
			m_blnDifferentCleanParameters = false;
			m_lngMaxConcurrentCalls = 0;
			m_wstrParametersClean = "";
			m_wstrPathFilenameClean = "";
			m_wstrVendorUrl = "";
		}
		/// <summary>
		/// The base constructor receives other for the inherited part; this body copies only the
		/// five fields declared here.
		/// </summary>
		public 
		EPAntivirus(EPAntivirus other) : base(other)
		{
			m_blnDifferentCleanParameters = other.m_blnDifferentCleanParameters;
			m_lngMaxConcurrentCalls = other.m_lngMaxConcurrentCalls;
			m_wstrParametersClean = other.m_wstrParametersClean;
			m_wstrPathFilenameClean = other.m_wstrPathFilenameClean;
			m_wstrVendorUrl = other.m_wstrVendorUrl;
		}
	    static public  MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
	        get { return GetRFLClassSchema(false); }
	    }
	    static public  MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
	    {
	        InitSchema(ignoreInitialization);
	        return _schema;
	    }
        /// <summary>
        /// Returns the static field without initialising it; ClassSchema or GetRFLClassSchema must
        /// have run first, or this is null.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema {
	        get { return _schema; }
	    }
	    /// <summary>
	    /// Hides the inherited Clone so the result is typed as EPAntivirus. The cast holds here and
	    /// for subclasses such as EPAVKaspersky, whose CloneRFL overrides return their own type.
	    /// </summary>
	    public new TC.EPAntivirus Clone()
	    {
	        return (TC.EPAntivirus) CloneRFL();
	    }
	    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
	    {
	        return new EPAntivirus(this);
	    }
	    static private MelvoRa.Gemini.SellenorReflection CreateRFL()
	    {
	        return new EPAntivirus();
	    }
		public new class MemberSchema
		 : ExternalProgram.MemberSchema
		{
			
				/// <summary>
				/// These are filled in once by InitSchema and are null before that. The scalar
				/// setters above pass them to SetChanged.
				/// </summary>
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement DifferentCleanParameters { get; internal set; }
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement MaxConcurrentCalls { get; internal set; }
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement ParametersClean { get; internal set; }
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement PathFilenameClean { get; internal set; }
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement VendorUrl { get; internal set; }
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement DetectedTypeNum { get; internal set; }
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement Jobs { get; internal set; }
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement UrlScanEngine { get; internal set; }

		
		}
	}
}
