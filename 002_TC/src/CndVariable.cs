/*
 * Defines a condition with a string Name, a long Operator tagged with the enum type
 * COND_CONTENTOP, and a string Value, held in private fields behind change-reporting properties. A
 * static schema, shared by all instances, is created on first request under the class key covar.
 * It is completed with the ConditionBase schema as parent and one element per member. Cloning goes
 * from Clone through the virtual CloneRFL to the copy constructor, which copies all three fields
 * after the base copy.
 */
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{	
	public class CndVariable : ConditionBase	{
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
				_schema = SellenorRFLSchema.Create(CreateRFL, "covar", "CndVariable", "urn:schemas:group-ag:content-classes:cndvariable", "CndVariable", typeof(CndVariable).Namespace);
			}
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				// Once Complete is set at the end of this block, later calls skip it.
				_schema.Parent = TC.ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "covar";
				MemberSchema.Name = _schema.AddSchemaElement(typeof(string), "Name", 0L);
				MemberSchema.Operator = _schema.AddSchemaElement(typeof(long), "Operator", 0L);
				MemberSchema.Operator.Tags["gemini::enumtypename"] = "COND_CONTENTOP";
				MemberSchema.Value = _schema.AddSchemaElement(typeof(string), "Value", 0L);
				_schema.Complete = true;
			}
		}

		public new class MemberSchema : TC.ConditionBase.MemberSchema
		{	
			public static SellenorRFLSchemaElement Name { get; internal set; }
			public static SellenorRFLSchemaElement Operator { get; internal set; }
			public static SellenorRFLSchemaElement Value { get; internal set; }
			
		}//end of public class MemberSchema

		[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
		private string _wstrName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
		private long _enuOperator;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
		private string _wstrValue;
		public string Name { get { return _wstrName;} set 
				{
					SetChanged(MemberSchema.Name, _wstrName, value); 
					_wstrName = value;
				}
			}
		public long Operator { get { return _enuOperator;} set 
				{
					// Any long is accepted, and no check ties the value to COND_CONTENTOP.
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
		public CndVariable () : base()
		{
			_wstrName = "";
			_enuOperator = 0;
			_wstrValue = "";
			// Overrides the 0 above, so new instances start with Operator 1.
			_enuOperator = 1;
		}
		
		//The copy constructor
		public CndVariable(CndVariable other) : base (other)
		{		
			_wstrName = other._wstrName;
			_enuOperator = other._enuOperator;
			_wstrValue = other._wstrValue;
		}
		public override SellenorRFLSchema Schema {get {return _schema;}}
		public new CndVariable Clone() {return (CndVariable)((SellenorReflection)this).CloneRFL();}
		public override SellenorReflection CloneRFL() {return new CndVariable(this);}
		/// <summary>
		/// Given to SellenorRFLSchema.Create as the factory that makes default instances.
		/// </summary>
		private static SellenorReflection CreateRFL() {return new CndVariable();}
	} //end of public class CndVariable
}// end of namespace TC
