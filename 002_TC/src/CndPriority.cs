/*
 * Defines a condition holding one long Value whose schema element is tagged with the enum type
 * name COND_PRIORITY. The class schema is created lazily in a static field, completed against the
 * ConditionBase schema and shared by every instance, while the copy constructor and CloneRFL
 * produce typed copies.
 */
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{	
	public class CndPriority : ConditionBase	{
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
				_schema = SellenorRFLSchema.Create(CreateRFL, "copr", "CndPriority", "urn:schemas:group-ag:content-classes:cndpriority", "CndPriority", typeof(CndPriority).Namespace);
			}
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				// Asking for the parent schema with false completes the ConditionBase schema
				// before this one is marked complete.
				_schema.Parent = TC.ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "copr";
				MemberSchema.Value = _schema.AddSchemaElement(typeof(long), "Value", 0L);
				MemberSchema.Value.Tags["gemini::enumtypename"] = "COND_PRIORITY";
				_schema.Complete = true;
			}
		}

		public new class MemberSchema : TC.ConditionBase.MemberSchema
		{	
			public static SellenorRFLSchemaElement Value { get; internal set; }
			
		}//end of public class MemberSchema

		[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
		private long _enuValue;
		public long Value { get { return _enuValue;} set 
				{
					// MemberSchema.Value is assigned only when the schema is completed, so
					// ClassSchema must have been read before this setter records a change.
					SetChanged(MemberSchema.Value, _enuValue, value); 
					_enuValue = value;
				}
			}
		

		//The default constructor
		public CndPriority () : base()
		{
			_enuValue = 0;
		}
		
		//The copy constructor
		public CndPriority(CndPriority other) : base (other)
		{		
			_enuValue = other._enuValue;
		}
		/// <summary>
		/// Returns the static field as it stands without running InitSchema, so it is null until
		/// the class schema has been requested.
		/// </summary>
		public override SellenorRFLSchema Schema {get {return _schema;}}
		public new CndPriority Clone() {return (CndPriority)((SellenorReflection)this).CloneRFL();}
		public override SellenorReflection CloneRFL() {return new CndPriority(this);}
		private static SellenorReflection CreateRFL() {return new CndPriority();}
	} //end of public class CndPriority
}// end of namespace TC
