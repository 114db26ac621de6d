/*
 * Defines a condition holding one long Percentage with no enum tag or range check, so any long
 * value is stored as given. Its schema is created once in a static field and completed only when
 * requested with ignoreInitialization false, and new instances start at 0.
 */
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{	
	public class CndRandom : ConditionBase	{
		private static SellenorRFLSchema _schema;

		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "cornd", "CndRandom", "urn:schemas:group-ag:content-classes:cndrandom", "CndRandom", typeof(CndRandom).Namespace);
			}
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				// Completion links the parent, sets the class key tag and adds the Percentage
				// element before Complete is set, so later calls skip this block.
				_schema.Parent = TC.ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "cornd";
				MemberSchema.Percentage = _schema.AddSchemaElement(typeof(long), "Percentage", 0L);
				_schema.Complete = true;
			}
		}

		public new class MemberSchema : TC.ConditionBase.MemberSchema
		{	
			public static SellenorRFLSchemaElement Percentage { get; internal set; }
			
		}//end of public class MemberSchema

		[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
		private long _lngPercentage;
		public long Percentage { get { return _lngPercentage;} set 
				{
					// The old value is handed to SetChanged before it is overwritten.
					SetChanged(MemberSchema.Percentage, _lngPercentage, value); 
					_lngPercentage = value;
				}
			}
		

		//The default constructor
		public CndRandom () : base()
		{
			_lngPercentage = 0;
		}
		
		//The copy constructor
		public CndRandom(CndRandom other) : base (other)
		{		
			_lngPercentage = other._lngPercentage;
		}
		public override SellenorRFLSchema Schema {get {return _schema;}}
		public new CndRandom Clone() {return (CndRandom)((SellenorReflection)this).CloneRFL();}
		public override SellenorReflection CloneRFL() {return new CndRandom(this);}
		/// <summary>
		/// Passed to SellenorRFLSchema.Create as the factory for default instances of this class.
		/// </summary>
		private static SellenorReflection CreateRFL() {return new CndRandom();}
	} //end of public class CndRandom
}// end of namespace TC
