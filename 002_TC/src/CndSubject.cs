/*
 * Defines a condition holding one string Value that starts empty. Its reflection schema lives in a
 * static field shared by all instances. It is created on the first GetRFLClassSchema call and
 * completed against the ConditionBase schema when ignoreInitialization is false.
 */
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{	
	public class CndSubject : ConditionBase	{
		private static SellenorRFLSchema _schema;

		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		private static void InitSchema(bool ignoreInitialization)
		{
			// The null check lets a first call with true create the schema, and a later call with
			// false complete that same object.
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "cosu", "CndSubject", "urn:schemas:group-ag:content-classes:cndsubject", "CndSubject", typeof(CndSubject).Namespace);
			}
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = TC.ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "cosu";
				MemberSchema.Value = _schema.AddSchemaElement(typeof(string), "Value", 0L);
				_schema.Complete = true;
			}
		}

		public new class MemberSchema : TC.ConditionBase.MemberSchema
		{	
			public static SellenorRFLSchemaElement Value { get; internal set; }
			
		}//end of public class MemberSchema

		[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
		private string _wstrValue;
		/// <summary>
		/// Null is not rejected, so Value can become null even though construction starts it empty.
		/// </summary>
		public string Value { get { return _wstrValue;} set 
				{
					SetChanged(MemberSchema.Value, _wstrValue, value); 
					_wstrValue = value;
				}
			}
		

		//The default constructor
		public CndSubject () : base()
		{
			_wstrValue = "";
		}
		
		//The copy constructor
		public CndSubject(CndSubject other) : base (other)
		{		
			_wstrValue = other._wstrValue;
		}
		public override SellenorRFLSchema Schema {get {return _schema;}}
		public new CndSubject Clone() {return (CndSubject)((SellenorReflection)this).CloneRFL();}
		/// <summary>
		/// Used through Clone, it builds the copy with the copy constructor, which copies Value
		/// after the base members.
		/// </summary>
		public override SellenorReflection CloneRFL() {return new CndSubject(this);}
		private static SellenorReflection CreateRFL() {return new CndSubject();}
	} //end of public class CndSubject
}// end of namespace TC
