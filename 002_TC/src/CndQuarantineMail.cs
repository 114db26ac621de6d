/*
 * Defines a condition with a long action flag and a single reference to a LocationBase, stored as
 * a numeric object ID. The schema registers the flag as an enum-tagged element and the location as
 * an aggregate relation named Location_RefID, whose opposite reference is CndQuarantineMail.
 * Location resolves the ID through Contexts against the instance's DBContext, while Location_RefID
 * reads and writes the same ID directly. Both setters report changes under the same schema
 * element.
 */
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{	
	public class CndQuarantineMail : ConditionBase	{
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
				_schema = SellenorRFLSchema.Create(CreateRFL, "coqm", "CndQuarantineMail", "urn:schemas:group-ag:content-classes:cndquarantinemail", "CndQuarantineMail", typeof(CndQuarantineMail).Namespace);
			}
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = TC.ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "coqm";
				MemberSchema.QuarantineMailActionFlag = _schema.AddSchemaElement(typeof(long), "QuarantineMailActionFlag", 0L);
				MemberSchema.QuarantineMailActionFlag.Tags["gemini::enumtypename"] = "QuarantineMailActionFlags";
				// LocationBase's schema is requested with true, so it is created if needed but not
				// completed here.
				MemberSchema.Location = _schema.AddRelationSchemaElement(typeof(LocationBase), "Location_RefID", LocationBase.GetRFLClassSchema(true), "CndQuarantineMail");
				MemberSchema.Location.Tags["aggregate"] = "aggregate";
				MemberSchema.Location.Tags["oppositereferencename"] = "CndQuarantineMail";
				MemberSchema.Location.Tags["gemini::reftype"] = "single";
				MemberSchema.Location.Tags["gemini::reversereftype"] = "single";
				_schema.Complete = true;
			}
		}

		public new class MemberSchema : TC.ConditionBase.MemberSchema
		{	
			public static SellenorRFLSchemaElement QuarantineMailActionFlag { get; internal set; }
			public static SellenorRFLSchemaElement Location { get; internal set; }
			
		}//end of public class MemberSchema

		[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
		private long _enuQuarantineMailActionFlag;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
		private long _refLocation;
		public long QuarantineMailActionFlag { get { return _enuQuarantineMailActionFlag;} set 
				{
					SetChanged(MemberSchema.QuarantineMailActionFlag, _enuQuarantineMailActionFlag, value); 
					_enuQuarantineMailActionFlag = value;
				}
			}
		//refType = ReferenceType.rftSingle
		public LocationBase Location { get{return Contexts.GetInstance<LocationBase>(DBContext, _refLocation);} set 
				{
					long id = Contexts.GetObjectID(value);
					SetChanged(MemberSchema.Location, _refLocation, id); 
					_refLocation = id;
				}
			}
		//reverseRefType = ReferenceType.rftSingle
		public long Location_RefID { get { return _refLocation;} set 
				{
					// Writes the raw ID without resolving it, so any long is accepted, including
					// 0, which is also what the default constructor stores.
					SetChanged(MemberSchema.Location, _refLocation, value); 
					_refLocation = value;
				}
			}
		

		//The default constructor
		public CndQuarantineMail () : base()
		{
			_enuQuarantineMailActionFlag = 0;
			_refLocation = 0;
			// The flag ends at 1 because this later assignment overrides the 0 above.
			_enuQuarantineMailActionFlag = 1;
		}
		
		//The copy constructor
		public CndQuarantineMail(CndQuarantineMail other) : base (other)
		{		
			_enuQuarantineMailActionFlag = other._enuQuarantineMailActionFlag;
		}
		public override SellenorRFLSchema Schema {get {return _schema;}}
		/// <summary>
		/// CloneRFL is virtual, so the cast lets this typed Clone reach the override below and
		/// return the copy-constructed instance.
		/// </summary>
		public new CndQuarantineMail Clone() {return (CndQuarantineMail)((SellenorReflection)this).CloneRFL();}
		public override SellenorReflection CloneRFL() {return new CndQuarantineMail(this);}
		private static SellenorReflection CreateRFL() {return new CndQuarantineMail();}
	} //end of public class CndQuarantineMail
}// end of namespace TC
