/*
 * Defines a condition holding one long ListType tagged with the enum type name UserlistType,
 * starting at 0. The schema is created once under the class key coul and completed against the
 * ConditionBase schema on the first request with ignoreInitialization false. Every instance then
 * reuses it through the Schema property.
 */
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{	
	public class CndUserlist : ConditionBase	{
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
				_schema = SellenorRFLSchema.Create(CreateRFL, "coul", "CndUserlist", "urn:schemas:group-ag:content-classes:cnduserlist", "CndUserlist", typeof(CndUserlist).Namespace);
			}
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = TC.ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "coul";
				// The element is added with type long, matching the field behind ListType.
				MemberSchema.ListType = _schema.AddSchemaElement(typeof(long), "ListType", 0L);
				MemberSchema.ListType.Tags["gemini::enumtypename"] = "UserlistType";
				_schema.Complete = true;
			}
		}

		public new class MemberSchema : TC.ConditionBase.MemberSchema
		{	
			public static SellenorRFLSchemaElement ListType { get; internal set; }
			
		}//end of public class MemberSchema

		[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
		private long _enuListType;
		public long ListType { get { return _enuListType;} set 
				{
					// SetChanged sees the previous value because the field is written only after
					// the call.
					SetChanged(MemberSchema.ListType, _enuListType, value); 
					_enuListType = value;
				}
			}
		

		//The default constructor
		public CndUserlist () : base()
		{
			_enuListType = 0;
		}
		
		//The copy constructor
		public CndUserlist(CndUserlist other) : base (other)
		{		
			_enuListType = other._enuListType;
		}
		public override SellenorRFLSchema Schema {get {return _schema;}}
		/// <summary>
		/// Goes through the virtual CloneRFL, which runs the copy constructor, and casts the result
		/// back to CndUserlist.
		/// </summary>
		public new CndUserlist Clone() {return (CndUserlist)((SellenorReflection)this).CloneRFL();}
		public override SellenorReflection CloneRFL() {return new CndUserlist(this);}
		private static SellenorReflection CreateRFL() {return new CndUserlist();}
	} //end of public class CndUserlist
}// end of namespace TC
