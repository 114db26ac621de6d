/*
 * Registers an antivirus engine type that stores nothing beyond EPAntivirus. InitSchema builds its
 * schema with class key "epavnor" and EPAntivirus as parent, CreateRFL produces blank instances
 * for the reflection layer, and CloneRFL copies through the copy constructor.
 */
using System.Xml.Serialization;
using MelvoRa.Gemini;


namespace TC
{
	public  class EPAVNorman: EPAntivirus
	{
		
        static private MelvoRa.Gemini.SellenorRFLSchema _schema;
        static private void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
             _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "epavnor", "EPAVNorman", "urn:schemas:group-ag:content-classes:epavnorman", "EPAVNorman", typeof(EPAVNorman).Namespace);
            }
            // The parent is set only here, so a caller that passed true may get a schema with no
            // parent until a full initialisation has run.
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = TC.EPAntivirus.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "epavnor";
                _schema.Complete=true;
            };
		}
		
		

		
		
		public 
		EPAVNorman(): base()
		{
		}
		public 
		EPAVNorman(EPAVNorman other) : base(other)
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
        /// <summary>
        /// Reads the static field directly; it stays null until GetRFLClassSchema or ClassSchema is
        /// called.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema {
	        get { return _schema; }
	    }
	    public new TC.EPAVNorman Clone()
	    {
	        return (TC.EPAVNorman) CloneRFL();
	    }
	    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
	    {
	        return new EPAVNorman(this);
	    }
	    static private MelvoRa.Gemini.SellenorReflection CreateRFL()
	    {
	        return new EPAVNorman();
	    }
		public new class MemberSchema
		 : EPAntivirus.MemberSchema
		{
			

		
		}
	}
}
