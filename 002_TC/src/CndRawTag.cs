/*
 * Defines a condition with two string members, Name and Value, both starting empty. The static
 * schema is created on first request under the class key corata. Once completed, it holds one
 * element per member and has the ConditionBase schema as parent. Setters report each change with
 * the old and new text before storing it, and the copy constructor copies both strings after the
 * base copy.
 */
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{	
	public class CndRawTag : ConditionBase	{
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
				_schema = SellenorRFLSchema.Create(CreateRFL, "corata", "CndRawTag", "urn:schemas:group-ag:content-classes:cndrawtag", "CndRawTag", typeof(CndRawTag).Namespace);
			}
			// Both conditions must hold, so a true flag or a schema already marked complete skips
			// adding the elements again.
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = TC.ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "corata";
				MemberSchema.Name = _schema.AddSchemaElement(typeof(string), "Name", 0L);
				MemberSchema.Value = _schema.AddSchemaElement(typeof(string), "Value", 0L);
				_schema.Complete = true;
			}
		}

		public new class MemberSchema : TC.ConditionBase.MemberSchema
		{	
			public static SellenorRFLSchemaElement Name { get; internal set; }
			public static SellenorRFLSchemaElement Value { get; internal set; }
			
		}//end of public class MemberSchema

		[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
		private string _wstrName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
		private string _wstrValue;
		public string Name { get { return _wstrName;} set 
				{
					SetChanged(MemberSchema.Name, _wstrName, value); 
					_wstrName = value;
				}
			}
		public string Value { get { return _wstrValue;} set 
				{
					SetChanged(MemberSchema.Value, _wstrValue, value); 
					_wstrValue = value;
				}
			}
		

		//The default constructor
		public CndRawTag () : base()
		{
			_wstrName = "";
			_wstrValue = "";
		}
		
		//The copy constructor
		public CndRawTag(CndRawTag other) : base (other)
		{		
			// Strings are immutable, so sharing the references with the source leaves the two
			// instances independent.
			_wstrName = other._wstrName;
			_wstrValue = other._wstrValue;
		}
		public override SellenorRFLSchema Schema {get {return _schema;}}
		/// <summary>
		/// Returns the copy typed as CndRawTag by calling the virtual CloneRFL, which runs the copy
		/// constructor.
		/// </summary>
		public new CndRawTag Clone() {return (CndRawTag)((SellenorReflection)this).CloneRFL();}
		public override SellenorReflection CloneRFL() {return new CndRawTag(this);}
		private static SellenorReflection CreateRFL() {return new CndRawTag();}
	} //end of public class CndRawTag
}// end of namespace TC
