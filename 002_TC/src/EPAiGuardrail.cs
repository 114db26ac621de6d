/*
 * Models an EPAi subtype that stores a password string and exposes the JobDlpAi records that point
 * to it. The password is an ordinary field whose setter reports changes through SetChanged. The
 * JobDlpAi link is held on the JobDlpAi side in its Guardrail member. This class therefore keeps
 * no reference field and reads or rewrites that collection through Contexts, keyed by its own
 * ObjectID.
 */
using System.Diagnostics;
using System.Xml.Serialization;
using MelvoRa.Gemini;


namespace TC
{
	public  class EPAiGuardrail: EPAi
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrPassword;
		
        static private MelvoRa.Gemini.SellenorRFLSchema _schema;
        static private void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
             _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "epaiguardrail", "EPAiGuardrail", "urn:schemas:group-ag:content-classes:epaiguardrail", "EPAiGuardrail", typeof(EPAiGuardrail).Namespace);
            }
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = TC.EPAi.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "epaiguardrail";
                MemberSchema.Password = _schema.AddSchemaElement(typeof(string), "Password",              0) ;
                // A pure relation adds no column on this class. The element names JobDlpAi's
                // Guardrail member as the side holding the reference, and the tags make this side
                // multi and the reverse single.
                MemberSchema.JobDlpAi = _schema.AddPureRelationElement("JobDlpAi", TC.JobDlpAi.GetRFLClassSchema(true),"Guardrail",string.Empty);
                MemberSchema.JobDlpAi.Tags["gemini::generated"]="true";
                MemberSchema.JobDlpAi.Tags["gemini::reftype"]="multi";
                MemberSchema.JobDlpAi.Tags["gemini::reversereftype"]="single";
                _schema.Complete=true;
            };
		}
		
		

		
		
			
		public string Password
		{
			get
			{
	        return m_wstrPassword;
			}
			set
			{
	        // The old value is read from the field before it is overwritten, which is why
	        // SetChanged comes first.
	        SetChanged(TC.EPAiGuardrail.MemberSchema.Password, m_wstrPassword, value);
	        m_wstrPassword = value;
			}
		}
		
		
				
		public MelvoRa.Gemini.SellenorDBCollection<TC.JobDlpAi> JobDlpAi
		{
			get
			{
			    // Returns every JobDlpAi whose Guardrail member equals this object's ObjectID.
			    return Contexts.GetInstances<TC.JobDlpAi>(DBContext, TC.JobDlpAi.MemberSchema.Guardrail, ObjectID);
			}
			set
			{
			    // Assignment passes MaintenanceMode.Set, while JobDlpAiAdd and JobDlpAiRemove pass
			    // Add and Remove with the same schema, member and ObjectID.
			    Contexts.MaintainInstances<TC.JobDlpAi>(DBContext, value, TC.JobDlpAi.GetRFLClassSchema(true), TC.JobDlpAi.MemberSchema.Guardrail, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}
        public void JobDlpAiAdd(MelvoRa.Gemini.SellenorDBCollection<TC.JobDlpAi> others)
        {
        	   Contexts.MaintainInstances<TC.JobDlpAi>(DBContext, others, TC.JobDlpAi.GetRFLClassSchema(true), TC.JobDlpAi.MemberSchema.Guardrail, ObjectID, Contexts.MaintenanceMode.Add);
        }
        public void JobDlpAiRemove(MelvoRa.Gemini.SellenorDBCollection<TC.JobDlpAi> others)
        {
        	   Contexts.MaintainInstances<TC.JobDlpAi>(DBContext, others, TC.JobDlpAi.GetRFLClassSchema(true), TC.JobDlpAi.MemberSchema.Guardrail, ObjectID, Contexts.MaintenanceMode.Remove);
        }
		public 
		EPAiGuardrail(): base()
		{
			// Starts as an empty string rather than null.
			m_wstrPassword = "";
		}
		public 
		EPAiGuardrail(EPAiGuardrail other) : base(other)
		{
			m_wstrPassword = other.m_wstrPassword;
		}
	    static public  MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
	        get { return GetRFLClassSchema(false); }
	    }
	    static public  MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
	    {
	        InitSchema(ignoreInitialization);
	        return _schema;
	    }
        public override MelvoRa.Gemini.SellenorRFLSchema Schema {
	        get { return _schema; }
	    }
	    public new TC.EPAiGuardrail Clone()
	    {
	        return (TC.EPAiGuardrail) CloneRFL();
	    }
	    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
	    {
	        return new EPAiGuardrail(this);
	    }
	    static private MelvoRa.Gemini.SellenorReflection CreateRFL()
	    {
	        return new EPAiGuardrail();
	    }
		public new class MemberSchema
		 : EPAi.MemberSchema
		{
			
				/// <summary>
				/// Both elements stay null until InitSchema completes, and the Password setter
				/// passes its element to SetChanged.
				/// </summary>
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement Password { get; internal set; }
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement JobDlpAi { get; internal set; }

		
		}
	}
}
