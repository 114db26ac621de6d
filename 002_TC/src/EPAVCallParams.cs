/*
 * Gives the reflection layer a schema, a factory and a copy hook for this type. InitSchema lazily
 * builds one static schema whose parent is the SellenorDBEntityTC schema, CreateRFL supplies blank
 * instances, and CloneRFL copies an instance through the copy constructor.
 */
using System.Xml.Serialization;
using MelvoRa.Gemini;


namespace TC
{
	/// <summary>
	/// Call-parameter entity with no members of its own; everything it stores comes from
	/// SellenorDBEntityTC.
	/// </summary>
	public  class EPAVCallParams: SellenorDBEntityTC
	{
		
        static private MelvoRa.Gemini.SellenorRFLSchema _schema;
        /// <summary>
        /// Works in two phases. The first call creates the schema object with CreateRFL as its
        /// factory. The parent link and class-key tag are added only when ignoreInitialization is
        /// false and Complete is still unset.
        /// </summary>
        static private void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
             _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "epavclpar", "EPAVCallParams", "urn:schemas:group-ag:content-classes:epavcallparams", "EPAVCallParams", typeof(EPAVCallParams).Namespace);
            }
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "epavclpar";
                _schema.Complete=true;
            };
		}
		
		

		
		
		public 
		EPAVCallParams(): base()
		{
		}
		public 
		EPAVCallParams(EPAVCallParams other) : base(other)
		{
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
	        // Returns the static field without initialising it, so it is null until ClassSchema or
	        // GetRFLClassSchema has run once.
	        get { return _schema; }
	    }
	    public new TC.EPAVCallParams Clone()
	    {
	        return (TC.EPAVCallParams) CloneRFL();
	    }
	    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
	    {
	        return new EPAVCallParams(this);
	    }
	    static private MelvoRa.Gemini.SellenorReflection CreateRFL()
	    {
	        return new EPAVCallParams();
	    }
		public new class MemberSchema
		 : SellenorDBEntityTC.MemberSchema
		{
			

		
		}
	}
}
