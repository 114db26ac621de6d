/*
 * Declares an EPAntivirus subtype that adds no stored members. Its code only registers a schema
 * under the "epavmca" class key with EPAntivirus as parent, and supplies the factory and copy
 * hooks the reflection layer uses.
 */
using System.Xml.Serialization;
using MelvoRa.Gemini;


namespace TC
{
	public  class EPAVMcAfee3: EPAntivirus
	{
		
        static private MelvoRa.Gemini.SellenorRFLSchema _schema;
        static private void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
             _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "epavmca", "EPAVMcAfee3", "urn:schemas:group-ag:content-classes:epavmcafee3", "EPAVMcAfee3", typeof(EPAVMcAfee3).Namespace);
            }
            // When ignoreInitialization is true, only the bare schema object is produced. The
            // parent link and tag are added on the first call that passes false.
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = TC.EPAntivirus.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "epavmca";
                _schema.Complete=true;
            };
		}
		
		

		
		
		public 
		EPAVMcAfee3(): base()
		{
		}
		public 
		EPAVMcAfee3(EPAVMcAfee3 other) : base(other)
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
	        get { return _schema; }
	    }
	    /// <summary>
	    /// The cast is valid because CloneRFL is overridden here to construct an EPAVMcAfee3.
	    /// </summary>
	    public new TC.EPAVMcAfee3 Clone()
	    {
	        return (TC.EPAVMcAfee3) CloneRFL();
	    }
	    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
	    {
	        return new EPAVMcAfee3(this);
	    }
	    static private MelvoRa.Gemini.SellenorReflection CreateRFL()
	    {
	        return new EPAVMcAfee3();
	    }
		/// <summary>
		/// Declared empty, so element lookups through it reach only what EPAntivirus.MemberSchema
		/// defines.
		/// </summary>
		public new class MemberSchema
		 : EPAntivirus.MemberSchema
		{
			

		
		}
	}
}
