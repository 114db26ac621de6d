/*
 * Defines a condition made of a string Name, a long Operator tagged with the enum type
 * COND_CONTENTOP, and a string Value. The class schema is built lazily in a static field, linked
 * to the ConditionBase schema and given one element per member, in the order Name, Operator,
 * Value. Property setters pass those elements to SetChanged with the old and new values, so the
 * schema must be completed before any setter runs.
 */
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{	
	public class CndTag : ConditionBase	{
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
				_schema = SellenorRFLSchema.Create(CreateRFL, "cota", "CndTag", "urn:schemas:group-ag:content-classes:cndtag", "CndTag", typeof(CndTag).Namespace);
			}
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = TC.ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "cota";
				MemberSchema.Name = _schema.AddSchemaElement(typeof(string), "Name", 0L);
				MemberSchema.Operator = _schema.AddSchemaElement(typeof(long), "Operator", 0L);
				// The tag is stored on the element object just created, so it must follow the
				// AddSchemaElement call that assigns it.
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
		public CndTag () : base()
		{
			_wstrName = "";
			_enuOperator = 0;
			_wstrValue = "";
			// This second assignment replaces the 0 above, so a new CndTag has Operator 1 with an
			// empty Name and Value.
			_enuOperator = 1;
		}
		
		//The copy constructor
		public CndTag(CndTag other) : base (other)
		{		
			_wstrName = other._wstrName;
			_enuOperator = other._enuOperator;
			_wstrValue = other._wstrValue;
		}
		public override SellenorRFLSchema Schema {get {return _schema;}}
		/// <summary>
		/// CloneRFL is virtual, so a subclass override would be used here, and the cast would then
		/// require its result to be a CndTag.
		/// </summary>
		public new CndTag Clone() {return (CndTag)((SellenorReflection)this).CloneRFL();}
		public override SellenorReflection CloneRFL() {return new CndTag(this);}
		private static SellenorReflection CreateRFL() {return new CndTag();}
	} //end of public class CndTag
}// end of namespace TC
