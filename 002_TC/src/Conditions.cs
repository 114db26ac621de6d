using System;
using System.Diagnostics;
using MelvoRa.Gemini;
using System.IO;

namespace TC {
#region CndHasRawTag

/// <summary>
/// Definition of condition which matched the raw tag name of the current file against
/// a given pattern.
/// </summary>
public class CndHasRawTag : ConditionBase {

public class MemberSchema : ConditionBase.MemberSchema {
	public static SellenorRFLSchemaElement Name { get; internal set; }
}

[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrName;

private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				// CreateRFL is handed over as the factory, so the schema can build a blank
				// CndHasRawTag with the defaults from the parameterless constructor.
				_schema = SellenorRFLSchema.Create(CreateRFL, @"coharata", @"CndHasRawTag", @"urn:schemas:group-ag:content-classes:cndhasrawtag", @"CndHasRawTag", typeof(CndHasRawTag).Namespace);
			}

            if (!ignoreInitialization) {
                if (!_schema.Complete) {
					// Passing false forces the ConditionBase schema to be complete before it
					// becomes the parent, so inherited elements exist before this class adds its
					// own.
					_schema.Parent = ConditionBase.GetRFLClassSchema(false);

					_schema.Tags[@"classkey"] = @"coharata";

					// MemberSchema.Name stays null until this line runs. SetChanged in the Name
					// setter reads it, so the class schema must be fully initialized before the
					// property is set.
					MemberSchema.Name = _schema.AddSchemaElement(typeof(string), @"Name", 0);

					_schema.Complete = true;
                }
            }
        }
        

public string Name {
	get {
		return m_wstrName;
	}
	set {
				// SetChanged is called before the field is overwritten because it needs the old
				// value to compare and record.
				SetChanged(MemberSchema.Name, m_wstrName, value);
		m_wstrName = value;
	}
}
				

public CndHasRawTag() {
m_wstrName = "";
}

public CndHasRawTag(CndHasRawTag other)
		: base(other)
{
	m_wstrName = other.m_wstrName;

}
    

/// <summary>
/// Content classes schema descriptor
/// </summary>
public static new SellenorRFLSchema ClassSchema {
			get {
				return GetRFLClassSchema(false);
			}
		}
		
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
/// <param name="ignoreInitialization">if set to <c>true</c> [ignore initialization].</param>
public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
					// With ignoreInitialization true, the returned schema may still be incomplete.
					// Other schemas use that form when they only need a reference to this one.
					InitSchema(ignoreInitialization);
			return _schema;
		}
			
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
public override SellenorRFLSchema Schema {
			get {
				// Returns the field without initializing it, so it is null until GetRFLClassSchema
				// or ClassSchema has been called for this class.
				return _schema;
			}
		}
		
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public new CndHasRawTag Clone() {
			// The virtual CloneRFL does the copying. This overload only casts the result to the
			// concrete type.
			return (CndHasRawTag)CloneRFL();
		}
			
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public override SellenorReflection CloneRFL() {
			return new CndHasRawTag(this);
		}
		private static SellenorReflection CreateRFL() {
			return new CndHasRawTag();
		}
}
#endregion
#region CndHasReadReq

public class CndHasReadReq : ConditionBase {

public class MemberSchema : ConditionBase.MemberSchema {
}


private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				// This class adds no elements of its own. After initialization its schema holds
				// only the parent link and the classkey tag.
				_schema = SellenorRFLSchema.Create(CreateRFL, @"cohr", @"CndHasReadReq", @"urn:schemas:group-ag:content-classes:cndhasreadreq", @"CndHasReadReq", typeof(CndHasReadReq).Namespace);
			}

            if (!ignoreInitialization) {
                if (!_schema.Complete) {
					_schema.Parent = ConditionBase.GetRFLClassSchema(false);

					_schema.Tags[@"classkey"] = @"cohr";

					_schema.Complete = true;
                }
            }
        }
        

public CndHasReadReq() {
}

public CndHasReadReq(CndHasReadReq other)
		: base(other)
{

}
    

/// <summary>
/// Content classes schema descriptor
/// </summary>
public static new SellenorRFLSchema ClassSchema {
			get {
				return GetRFLClassSchema(false);
			}
		}
		
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
/// <param name="ignoreInitialization">if set to <c>true</c> [ignore initialization].</param>
public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
					InitSchema(ignoreInitialization);
			return _schema;
		}
			
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
public override SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}
		
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public new CndHasReadReq Clone() {
			return (CndHasReadReq)CloneRFL();
		}
			
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public override SellenorReflection CloneRFL() {
			return new CndHasReadReq(this);
		}
		private static SellenorReflection CreateRFL() {
			return new CndHasReadReq();
		}
}
#endregion
#region CndHasTag

/// <summary>
/// Definition of condition which matched the tag name of the current file against
/// a given pattern.
/// </summary>
public class CndHasTag : ConditionBase {

public class MemberSchema : ConditionBase.MemberSchema {
	public static SellenorRFLSchemaElement Name { get; internal set; }
}

[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrName;

private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				// Same two-phase setup as CndHasRawTag. Only the class key, content class and type
				// names differ.
				_schema = SellenorRFLSchema.Create(CreateRFL, @"cohata", @"CndHasTag", @"urn:schemas:group-ag:content-classes:cndhastag", @"CndHasTag", typeof(CndHasTag).Namespace);
			}

            if (!ignoreInitialization) {
                if (!_schema.Complete) {
					_schema.Parent = ConditionBase.GetRFLClassSchema(false);

					_schema.Tags[@"classkey"] = @"cohata";

					MemberSchema.Name = _schema.AddSchemaElement(typeof(string), @"Name", 0);

					_schema.Complete = true;
                }
            }
        }
        

public string Name {
	get {
		return m_wstrName;
	}
	set {
				SetChanged(MemberSchema.Name, m_wstrName, value);
		m_wstrName = value;
	}
}
				

public CndHasTag() {
m_wstrName = "";
}

public CndHasTag(CndHasTag other)
		: base(other)
{
	m_wstrName = other.m_wstrName;

}
    

/// <summary>
/// Content classes schema descriptor
/// </summary>
public static new SellenorRFLSchema ClassSchema {
			get {
				return GetRFLClassSchema(false);
			}
		}
		
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
/// <param name="ignoreInitialization">if set to <c>true</c> [ignore initialization].</param>
public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
					InitSchema(ignoreInitialization);
			return _schema;
		}
			
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
public override SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}
		
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public new CndHasTag Clone() {
			return (CndHasTag)CloneRFL();
		}
			
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public override SellenorReflection CloneRFL() {
			return new CndHasTag(this);
		}
		private static SellenorReflection CreateRFL() {
			return new CndHasTag();
		}
}
#endregion
#region CndHasTNEFParts

public class CndHasTNEFParts : ConditionBase {

public class MemberSchema : ConditionBase.MemberSchema {
}


private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(CreateRFL, @"coht", @"CndHasTNEFParts", @"urn:schemas:group-ag:content-classes:cndhastnefparts", @"CndHasTNEFParts", typeof(CndHasTNEFParts).Namespace);
			}

            if (!ignoreInitialization) {
                if (!_schema.Complete) {
					_schema.Parent = ConditionBase.GetRFLClassSchema(false);

					_schema.Tags[@"classkey"] = @"coht";

					_schema.Complete = true;
                }
            }
        }
        

public CndHasTNEFParts() {
}

public CndHasTNEFParts(CndHasTNEFParts other)
		: base(other)
{

}
    

/// <summary>
/// Content classes schema descriptor
/// </summary>
public static new SellenorRFLSchema ClassSchema {
			get {
				return GetRFLClassSchema(false);
			}
		}
		
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
/// <param name="ignoreInitialization">if set to <c>true</c> [ignore initialization].</param>
public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
					InitSchema(ignoreInitialization);
			return _schema;
		}
			
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
public override SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}
		
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public new CndHasTNEFParts Clone() {
			return (CndHasTNEFParts)CloneRFL();
		}
			
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public override SellenorReflection CloneRFL() {
			return new CndHasTNEFParts(this);
		}
		private static SellenorReflection CreateRFL() {
			return new CndHasTNEFParts();
		}
}
#endregion
#region CndHasVariable

/// <summary>
/// Definition of condition which matched the value of a process variable against a given pattern.
/// </summary>
public class CndHasVariable : ConditionBase {

public class MemberSchema : ConditionBase.MemberSchema {
	public static SellenorRFLSchemaElement Name { get; internal set; }
}

[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrName;

private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(CreateRFL, @"cohavar", @"CndHasVariable", @"urn:schemas:group-ag:content-classes:cndhasvariable", @"CndHasVariable", typeof(CndHasVariable).Namespace);
			}

            if (!ignoreInitialization) {
                if (!_schema.Complete) {
					_schema.Parent = ConditionBase.GetRFLClassSchema(false);

					_schema.Tags[@"classkey"] = @"cohavar";

					MemberSchema.Name = _schema.AddSchemaElement(typeof(string), @"Name", 0);

					_schema.Complete = true;
                }
            }
        }
        

public string Name {
	get {
		return m_wstrName;
	}
	set {
				SetChanged(MemberSchema.Name, m_wstrName, value);
		m_wstrName = value;
	}
}
				

public CndHasVariable() {
m_wstrName = "";
}

public CndHasVariable(CndHasVariable other)
		: base(other)
{
	m_wstrName = other.m_wstrName;

}
    

/// <summary>
/// Content classes schema descriptor
/// </summary>
public static new SellenorRFLSchema ClassSchema {
			get {
				return GetRFLClassSchema(false);
			}
		}
		
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
/// <param name="ignoreInitialization">if set to <c>true</c> [ignore initialization].</param>
public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
					InitSchema(ignoreInitialization);
			return _schema;
		}
			
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
public override SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}
		
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public new CndHasVariable Clone() {
			return (CndHasVariable)CloneRFL();
		}
			
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public override SellenorReflection CloneRFL() {
			return new CndHasVariable(this);
		}
		private static SellenorReflection CreateRFL() {
			return new CndHasVariable();
		}
}
#endregion
#region CndHeader

/// <summary>
/// Definition of condition which evaluates any XML tag found
/// by PTC.
/// </summary>
public class CndHeader : ConditionBase {

public class MemberSchema : ConditionBase.MemberSchema {
	public static SellenorRFLSchemaElement IncludeParts { get; internal set; }
	public static SellenorRFLSchemaElement Name { get; internal set; }
	public static SellenorRFLSchemaElement NameIsRegex { get; internal set; }
	public static SellenorRFLSchemaElement Operator { get; internal set; }
	public static SellenorRFLSchemaElement Value { get; internal set; }
}

[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnIncludeParts;
[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrName;
[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnNameIsRegex;
/// <summary>
/// Operator is stored as a long but tagged below with the COND_CONTENTOP enum type name, so the
/// allowed values come from that enum and not from the CLR type.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuOperator;
[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrValue;

private static SellenorRFLSchema _schema;
		/// <summary>
		/// Runs in two phases. The schema object is created once on any call, but its parent and
		/// elements are filled only when ignoreInitialization is false. Complete is set last, so a
		/// throw part-way leaves it false and the next full call runs the fill block again.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(CreateRFL, @"cohe", @"CndHeader", @"urn:schemas:group-ag:content-classes:cndheader", @"CndHeader", typeof(CndHeader).Namespace);
			}

            if (!ignoreInitialization) {
                if (!_schema.Complete) {
					_schema.Parent = ConditionBase.GetRFLClassSchema(false);

					_schema.Tags[@"classkey"] = @"cohe";

					MemberSchema.IncludeParts = _schema.AddSchemaElement(typeof(bool), @"IncludeParts", 0);

					MemberSchema.Name = _schema.AddSchemaElement(typeof(string), @"Name", 0);

					MemberSchema.NameIsRegex = _schema.AddSchemaElement(typeof(bool), @"NameIsRegex", 0);

					MemberSchema.Operator = _schema.AddSchemaElement(typeof(long), @"Operator", 0);
					// Names the enum type that the stored long values of Operator belong to.
					MemberSchema.Operator.Tags[@"gemini::enumtypename"] = @"COND_CONTENTOP";

					MemberSchema.Value = _schema.AddSchemaElement(typeof(string), @"Value", 0);

					_schema.Complete = true;
                }
            }
        }
        

public bool IncludeParts {
	get {
		return m_blnIncludeParts;
	}
	set {
				SetChanged(MemberSchema.IncludeParts, m_blnIncludeParts, value);
		m_blnIncludeParts = value;
	}
}
				

public string Name {
	get {
		return m_wstrName;
	}
	set {
				SetChanged(MemberSchema.Name, m_wstrName, value);
		m_wstrName = value;
	}
}
				

public bool NameIsRegex {
	get {
		return m_blnNameIsRegex;
	}
	set {
				SetChanged(MemberSchema.NameIsRegex, m_blnNameIsRegex, value);
		m_blnNameIsRegex = value;
	}
}
				

public long Operator {
	get {
		return m_enuOperator;
	}
	set {
				SetChanged(MemberSchema.Operator, m_enuOperator, value);
		m_enuOperator = value;
	}
}
				

public string Value {
	get {
		return m_wstrValue;
	}
	set {
				SetChanged(MemberSchema.Value, m_wstrValue, value);
		m_wstrValue = value;
	}
}
				

public CndHeader() {
m_blnIncludeParts = false;
m_wstrName = "";
m_blnNameIsRegex = false;
m_enuOperator = 0;
m_wstrValue = "";
// The net default for Operator is 1. Only this last assignment counts; the earlier 0 is
// overwritten.
m_enuOperator = 1;
}

/// <summary>
/// Copies every field by value. The strings are shared references, which is harmless because
/// strings are immutable.
/// </summary>
public CndHeader(CndHeader other)
		: base(other)
{
	m_blnIncludeParts = other.m_blnIncludeParts;
	m_wstrName = other.m_wstrName;
	m_blnNameIsRegex = other.m_blnNameIsRegex;
	m_enuOperator = other.m_enuOperator;
	m_wstrValue = other.m_wstrValue;

}
    

/// <summary>
/// Content classes schema descriptor
/// </summary>
public static new SellenorRFLSchema ClassSchema {
			get {
				return GetRFLClassSchema(false);
			}
		}
		
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
/// <param name="ignoreInitialization">if set to <c>true</c> [ignore initialization].</param>
public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
					InitSchema(ignoreInitialization);
			return _schema;
		}
			
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
public override SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}
		
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public new CndHeader Clone() {
			return (CndHeader)CloneRFL();
		}
			
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public override SellenorReflection CloneRFL() {
			return new CndHeader(this);
		}
		private static SellenorReflection CreateRFL() {
			return new CndHeader();
		}
}
#endregion
#region CndJobExecuted

/// <summary>
/// Definition of condition which matches the server job id of the current job agains
/// a given server job id. This condition should be used only after a set source job step.
/// </summary>
public class CndJobExecuted : ConditionBase {

public class MemberSchema : ConditionBase.MemberSchema {
	public static SellenorRFLSchemaElement Job { get; internal set; }
}

/// <summary>
/// Stores only the object ID of the referenced job. Zero is the value for no job.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refJob;

private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(CreateRFL, @"cojoe", @"CndJobExecuted", @"urn:schemas:group-ag:content-classes:cndjobexecuted", @"CndJobExecuted", typeof(CndJobExecuted).Namespace);
			}

            if (!ignoreInitialization) {
                if (!_schema.Complete) {
					_schema.Parent = ConditionBase.GetRFLClassSchema(false);

					_schema.Tags[@"classkey"] = @"cojoe";

					// Job and Job_RefID both report changes through this one element, so both
					// setters are tracked as the same field.
					MemberSchema.Job = _schema.AddRelationSchemaElement(typeof(JobBase), @"Job_RefID", JobBase.GetRFLClassSchema(true), @"CndJobExecuted");
					MemberSchema.Job.Tags[@"oppositereferencename"] = @"CndJobExecuted";
					MemberSchema.Job.Tags[@"aggregate"] = @"aggregate";
					MemberSchema.Job.Tags[@"gemini::reftype"] = @"single";
					MemberSchema.Job.Tags[@"gemini::reversereftype"] = @"single";

					_schema.Complete = true;
                }
            }
        }
        

public JobBase Job {
	get {
		// The job is resolved from its ID through DBContext on every read. Each call is a lookup,
		// not a cached field.
		return Contexts.GetInstance<JobBase>(DBContext, m_refJob);
    }
	set {
		// The object is reduced to its ID before change tracking, so SetChanged compares IDs, not
		// object references.
		long value_id = Contexts.GetObjectID(value);
		SetChanged(MemberSchema.Job, m_refJob, value_id);
		m_refJob = value_id;
	}
}
		
/// <summary>
/// Sets the reference by raw ID without resolving an object, for callers that have only the key.
/// </summary>
public long Job_RefID {
	get {
		return m_refJob;
	}
	set {
				SetChanged(MemberSchema.Job, m_refJob, value);
		m_refJob = value;
	}
}
				

public CndJobExecuted() {
m_refJob = 0;
}

public CndJobExecuted(CndJobExecuted other)
		: base(other)
{

}
    

/// <summary>
/// Content classes schema descriptor
/// </summary>
public static new SellenorRFLSchema ClassSchema {
			get {
				return GetRFLClassSchema(false);
			}
		}
		
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
/// <param name="ignoreInitialization">if set to <c>true</c> [ignore initialization].</param>
public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
					InitSchema(ignoreInitialization);
			return _schema;
		}
			
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
public override SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}
		
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public new CndJobExecuted Clone() {
			return (CndJobExecuted)CloneRFL();
		}
			
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public override SellenorReflection CloneRFL() {
			return new CndJobExecuted(this);
		}
		private static SellenorReflection CreateRFL() {
			return new CndJobExecuted();
		}
}
#endregion
#region CndLogical

/// <summary>
/// Definition of condition which processes child conditions using a certain operator.
/// </summary>
public class CndLogical : ConditionBase {

public class MemberSchema : ConditionBase.MemberSchema {
	public static SellenorRFLSchemaElement Operator { get; internal set; }
	public static SellenorRFLSchemaElement Conditions { get; internal set; }
	public static SellenorRFLSchemaElement GlobalRule { get; internal set; }
	public static SellenorRFLSchemaElement Job { get; internal set; }
}

[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuOperator;

private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(CreateRFL, @"colo", @"CndLogical", @"urn:schemas:group-ag:content-classes:cndlogical", @"CndLogical", typeof(CndLogical).Namespace);
			}

            if (!ignoreInitialization) {
                if (!_schema.Complete) {
					_schema.Parent = ConditionBase.GetRFLClassSchema(false);

					_schema.Tags[@"classkey"] = @"colo";

					MemberSchema.Operator = _schema.AddSchemaElement(typeof(long), @"Operator", 0);
					MemberSchema.Operator.Tags[@"gemini::enumtypename"] = @"COND_LOGICALOP";

					// A pure relation stores no column here. Children point back through their
					// ParentCondition, and this side reads them by its own ObjectID.
					MemberSchema.Conditions = _schema.AddPureRelationElement(@"Conditions", ConditionBase.GetRFLClassSchema(true), @"ParentCondition", string.Empty);
					MemberSchema.Conditions.Tags[@"gemini::reftype"] = @"multi";
					MemberSchema.Conditions.Tags[@"gemini::reversereftype"] = @"single";

					// Both sides are tagged single, so one GlobalRule holds this condition through
					// its Condition member and no field of CndLogical stores it.
					MemberSchema.GlobalRule = _schema.AddPureRelationElement(@"GlobalRule", TC.GlobalRule.GetRFLClassSchema(true), @"Condition", string.Empty);
					MemberSchema.GlobalRule.Tags[@"gemini::reftype"] = @"single";
					MemberSchema.GlobalRule.Tags[@"gemini::reversereftype"] = @"single";

					MemberSchema.Job = _schema.AddPureRelationElement(@"Job", JobBase.GetRFLClassSchema(true), @"Condition", string.Empty);
					MemberSchema.Job.Tags[@"gemini::reftype"] = @"single";
					MemberSchema.Job.Tags[@"gemini::reversereftype"] = @"single";

					_schema.Complete = true;
                }
            }
        }
        

public long Operator {
	get {
		return m_enuOperator;
	}
	set {
				SetChanged(MemberSchema.Operator, m_enuOperator, value);
		m_enuOperator = value;
	}
}
				

public SellenorDBCollection<ConditionBase> Conditions {
			get {
				// Collects the conditions whose ParentCondition equals this ObjectID. The result
				// depends on this object already having an ID in DBContext.
				return Contexts.GetInstances<ConditionBase>(DBContext, ConditionBase.MemberSchema.ParentCondition, ObjectID);
			}
			set {
				// Assigning the whole collection uses update mode. ConditionsAdd and
				// ConditionsRemove change only the given items, with add and remove modes.
				Contexts.MaintainInstances<ConditionBase>(DBContext, value, ConditionBase.GetRFLClassSchema(true), ConditionBase.MemberSchema.ParentCondition, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}
        /// <summary>
        /// Add a set of <see cref="ConditionBase"/>s to this <see cref="CndLogical"/>.
        /// </summary>
        public void ConditionsAdd(SellenorDBCollection<ConditionBase> others) {
			Contexts.MaintainInstances<ConditionBase>(DBContext, others, ConditionBase.GetRFLClassSchema(true), ConditionBase.MemberSchema.ParentCondition, ObjectID, Contexts.MaintenanceMode.Add);
        }
        /// <summary>
        /// Remove a set of <see cref="ConditionBase"/>s from this <see cref="CndLogical"/>.
        /// </summary>
        public void ConditionsRemove(SellenorDBCollection<ConditionBase> others) {
			Contexts.MaintainInstances<ConditionBase>(DBContext, others, ConditionBase.GetRFLClassSchema(true), ConditionBase.MemberSchema.ParentCondition, ObjectID, Contexts.MaintenanceMode.Remove);
        }
		
public GlobalRule GlobalRule {
	get {
		// Found by searching for the GlobalRule whose Condition points at this ObjectID. The link
		// lives on the GlobalRule side.
		return Contexts.GetInstanceFrom<GlobalRule>(DBContext, TC.GlobalRule.MemberSchema.Condition, ObjectID);
	}
    set {
// The link is owned by the other object, so the previous owner is detached first to keep the
// relation one-to-one. Assigning null only detaches and attaches nothing.
GlobalRule _other_target = GlobalRule;
        if (_other_target != value && _other_target != null) _other_target.Condition = null;
        if (value != null) value.Condition = this;
    }
	}
		
public JobBase Job {
	get {
		return Contexts.GetInstanceFrom<JobBase>(DBContext, JobBase.MemberSchema.Condition, ObjectID);
	}
    set {
// Same detach-then-attach order as GlobalRule. Reassigning the current job skips the detach and
// just sets Condition again.
JobBase _other_target = Job;
        if (_other_target != value && _other_target != null) _other_target.Condition = null;
        if (value != null) value.Condition = this;
    }
	}
		
public CndLogical() {
m_enuOperator = 0;
// The default logical Operator is 1, from the COND_LOGICALOP enum. The preceding 0 is overwritten.
m_enuOperator = 1;
}

/// <summary>
/// Copies only the Operator. Conditions, GlobalRule and Job are looked up by ObjectID and are not
/// copied here.
/// </summary>
public CndLogical(CndLogical other)
		: base(other)
{
	m_enuOperator = other.m_enuOperator;

}
    

/// <summary>
/// Content classes schema descriptor
/// </summary>
public static new SellenorRFLSchema ClassSchema {
			get {
				return GetRFLClassSchema(false);
			}
		}
		
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
/// <param name="ignoreInitialization">if set to <c>true</c> [ignore initialization].</param>
public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
					InitSchema(ignoreInitialization);
			return _schema;
		}
			
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
public override SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}
		
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public new CndLogical Clone() {
			return (CndLogical)CloneRFL();
		}
			
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public override SellenorReflection CloneRFL() {
			return new CndLogical(this);
		}
		private static SellenorReflection CreateRFL() {
			return new CndLogical();
		}
}
#endregion
#region CndOrigStringRec

/// <summary>
/// Definition for generic condition.
/// </summary>
public class CndOrigStringRec : ConditionBase {

public class MemberSchema : ConditionBase.MemberSchema {
	public static SellenorRFLSchemaElement Operator { get; internal set; }
	public static SellenorRFLSchemaElement Split { get; internal set; }
	public static SellenorRFLSchemaElement Value { get; internal set; }
}

[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuOperator;
[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnSplit;
[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrValue;

private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(CreateRFL, @"coorigrec", @"CndOrigStringRec", @"urn:schemas:group-ag:content-classes:cndorigstringrec", @"CndOrigStringRec", typeof(CndOrigStringRec).Namespace);
			}

            if (!ignoreInitialization) {
                if (!_schema.Complete) {
					_schema.Parent = ConditionBase.GetRFLClassSchema(false);

					_schema.Tags[@"classkey"] = @"coorigrec";

					MemberSchema.Operator = _schema.AddSchemaElement(typeof(long), @"Operator", 0);
					// Uses the same COND_CONTENTOP enum as CndHeader.Operator, so both conditions
					// accept the same operator values.
					MemberSchema.Operator.Tags[@"gemini::enumtypename"] = @"COND_CONTENTOP";

					MemberSchema.Split = _schema.AddSchemaElement(typeof(bool), @"Split", 0);

					MemberSchema.Value = _schema.AddSchemaElement(typeof(string), @"Value", 0);

					_schema.Complete = true;
                }
            }
        }
        

public long Operator {
	get {
		return m_enuOperator;
	}
	set {
				SetChanged(MemberSchema.Operator, m_enuOperator, value);
		m_enuOperator = value;
	}
}
				

public bool Split {
	get {
		return m_blnSplit;
	}
	set {
				SetChanged(MemberSchema.Split, m_blnSplit, value);
		m_blnSplit = value;
	}
}
				

public string Value {
	get {
		return m_wstrValue;
	}
	set {
				SetChanged(MemberSchema.Value, m_wstrValue, value);
		m_wstrValue = value;
	}
}
				

public CndOrigStringRec() {
m_enuOperator = 0;
m_blnSplit = false;
m_wstrValue = "";
// The effective default for Operator is 1. Split defaults to false and Value to an empty string.
m_enuOperator = 1;
}

public CndOrigStringRec(CndOrigStringRec other)
		: base(other)
{
	m_enuOperator = other.m_enuOperator;
	m_blnSplit = other.m_blnSplit;
	m_wstrValue = other.m_wstrValue;

}
    

/// <summary>
/// Content classes schema descriptor
/// </summary>
public static new SellenorRFLSchema ClassSchema {
			get {
				return GetRFLClassSchema(false);
			}
		}
		
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
/// <param name="ignoreInitialization">if set to <c>true</c> [ignore initialization].</param>
public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
					InitSchema(ignoreInitialization);
			return _schema;
		}
			
/// <summary>
/// Returns the <see cref="SellenorRFLSchema"/> object for this class.
/// </summary>
public override SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}
		
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public new CndOrigStringRec Clone() {
			return (CndOrigStringRec)CloneRFL();
		}
			
/// <summary>
/// Returns a shallow copy of this class.
/// </summary>
public override SellenorReflection CloneRFL() {
			// A shallow copy through the copy constructor. The base part comes from
			// ConditionBase's copy constructor.
			return new CndOrigStringRec(this);
		}
		private static SellenorReflection CreateRFL() {
			return new CndOrigStringRec();
		}
}
#endregion
}
