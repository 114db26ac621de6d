using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{	
	/// <summary>
	/// Condition active within the times given by a SellenorTimer.
	/// </summary>
	public class CndTimeframe : ConditionBase	{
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
				_schema = SellenorRFLSchema.Create(CreateRFL, "cotif", "CndTimeframe", "urn:schemas:group-ag:content-classes:cndtimeframe", "CndTimeframe", typeof(CndTimeframe).Namespace);
			}
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = TC.ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "cotif";
				// The member is typed SellenorTimer, not long or string, unlike the other conditions.
				MemberSchema.ActiveTimes = _schema.AddSchemaElement(typeof(SellenorTimer), "ActiveTimes", 0L);
				_schema.Complete = true;
			}
		}

		public new class MemberSchema : TC.ConditionBase.MemberSchema
		{	
			public static SellenorRFLSchemaElement ActiveTimes { get; internal set; }
			
		}//end of public class MemberSchema

		[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
		private SellenorTimer _timActiveTimes;
		public SellenorTimer ActiveTimes { get { return _timActiveTimes;} set 
				{
					// The change is recorded against the old timer before it is replaced.
					SetChanged(MemberSchema.ActiveTimes, _timActiveTimes, value); 
					_timActiveTimes = value;
				}
			}
		

		//The default constructor
		public CndTimeframe () : base()
		{
			// A new condition starts with SellenorTimer.Empty rather than null.
			_timActiveTimes = SellenorTimer.Empty;
		}
		
		//The copy constructor
		public CndTimeframe(CndTimeframe other) : base (other)
		{		
			// The timer is assigned directly from the source. Whether it is shared or copied
			// depends on SellenorTimer.
			_timActiveTimes = other._timActiveTimes;
		}
		public override SellenorRFLSchema Schema {get {return _schema;}}
		public new CndTimeframe Clone() {return (CndTimeframe)((SellenorReflection)this).CloneRFL();}
		public override SellenorReflection CloneRFL() {return new CndTimeframe(this);}
		private static SellenorReflection CreateRFL() {return new CndTimeframe();}
	} //end of public class CndTimeframe
}// end of namespace TC
