/*
 * Defines a condition with a long Operator and a string Value, and builds its reflection schema
 * once per class. GetRFLClassSchema creates the shared schema on first call and completes it only
 * when asked. Completion links it to the ConditionBase schema and fills the static MemberSchema
 * elements that the property setters later pass to SetChanged. Instances come from CreateRFL, or
 * from CloneRFL, which calls the copy constructor.
 */
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{	
	public class CndOrigStringSnd : ConditionBase	{
		private static SellenorRFLSchema _schema;

		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		private static void InitSchema(bool ignoreInitialization)
		{
			// Creating and completing the schema are separate steps, so a call with
			// ignoreInitialization true returns a schema that may still lack its parent and
			// members.
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "coorigsnd", "CndOrigStringSnd", "urn:schemas:group-ag:content-classes:cndorigstringsnd", "CndOrigStringSnd", typeof(CndOrigStringSnd).Namespace);
			}
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = TC.ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "coorigsnd";
				MemberSchema.Operator = _schema.AddSchemaElement(typeof(long), "Operator", 0L);
				MemberSchema.Operator.Tags["gemini::enumtypename"] = "COND_CONTENTOP";
				MemberSchema.Value = _schema.AddSchemaElement(typeof(string), "Value", 0L);
				_schema.Complete = true;
			}
		}

		public new class MemberSchema : TC.ConditionBase.MemberSchema
		{	
			public static SellenorRFLSchemaElement Operator { get; internal set; }
			public static SellenorRFLSchemaElement Value { get; internal set; }
			
		}//end of public class MemberSchema

		[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
		private long _enuOperator;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
		private string _wstrValue;
		public long Operator { get { return _enuOperator;} set 
				{
					// SetChanged runs before the assignment so it still sees the old value in the
					// field.
					SetChanged(MemberSchema.Operator, _enuOperator, value); 
					_enuOperator = value;
				}
			}
		public string Value { get { return _wstrValue;} set 
				{
					SetChanged(MemberSchema.Value, _wstrValue, value); 
					_wstrValue = value;
				}
			}
		

		//The default constructor
		public CndOrigStringSnd () : base()
		{
			_enuOperator = 0;
			_wstrValue = "";
			// This later assignment wins, so a new instance starts with Operator 1 and an empty
			// Value.
			_enuOperator = 1;
		}
		
		//The copy constructor
		public CndOrigStringSnd(CndOrigStringSnd other) : base (other)
		{		
			_enuOperator = other._enuOperator;
			_wstrValue = other._wstrValue;
		}
		public override SellenorRFLSchema Schema {get {return _schema;}}
		public new CndOrigStringSnd Clone() {return (CndOrigStringSnd)((SellenorReflection)this).CloneRFL();}
		public override SellenorReflection CloneRFL() {return new CndOrigStringSnd(this);}
		private static SellenorReflection CreateRFL() {return new CndOrigStringSnd();}
	} //end of public class CndOrigStringSnd
}// end of namespace TC
