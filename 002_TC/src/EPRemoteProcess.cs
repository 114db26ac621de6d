/*
 * Defines four persistable classes that extend ExternalProgram, each describing itself through a
 * SellenorRFLSchema that is built lazily. Each class builds its schema in InitSchema in two
 * phases. First a bare schema is created once. Then, unless initialization is skipped, the parent
 * schema, tags, value elements and relation elements are added and the schema is marked complete.
 * Value properties pass the old and new value to SetChanged before storing the new one. Relation
 * properties keep no field and instead query or update related objects in the DBContext through
 * this object's ObjectID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml.XPath;
using MelvoRa.Gemini;
namespace TC
{
    public class EPRemoteProcess : ExternalProgram
    {
        /// <summary>
        /// Static entry point that always requests the fully built schema, so reading it runs both
        /// phases of InitSchema if they have not run yet.
        /// </summary>
        public static new SellenorRFLSchema ClassSchema
        {
            get { return GetRFLClassSchema(false); }
        }

        /// <summary>
        /// With ignoreInitialization true this may return a bare schema that has no parent, tags or
        /// elements yet. Related classes use that form when they only need a reference to this
        /// schema.
        /// </summary>
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

	/// <summary>
	/// Returns the static field without calling InitSchema, so it shows only whatever setup has
	/// already run.
	/// </summary>
	public override SellenorRFLSchema Schema
	{
		get { return _schema; }
	}

	/// <summary>
	/// Single reference with no backing field: the getter finds the JobRemoteProcess whose
	/// Connection element points at this ObjectID.
	/// </summary>
	public JobRemoteProcess JobRemoteProcess
	{
	    get { return Contexts.GetInstanceFrom<JobRemoteProcess>(this.DBContext, TC.JobRemoteProcess.MemberSchema.Connection, this.ObjectID); }
	    set
	    {
		// The link is stored on the other side, so the setter rewrites Connection on the objects
		// involved rather than storing anything here.
		JobRemoteProcess currentJobRemoteProcess = this.JobRemoteProcess;
		// Detaches the current partner only when a different object, or null, is being assigned.
		// Reassigning the same object skips this step and just sets the link again below.
		if (!ReferenceEquals(currentJobRemoteProcess, value) && currentJobRemoteProcess != null)
		    currentJobRemoteProcess.Connection = null;
			// Assigning null leaves this object with no partner after the old one has been
			// cleared.
			if (value != null)
			     value.Connection = this;
		 }
	}

	/// <summary>
	/// Runs on every schema request. The null check ensures only one schema object exists, and the
	/// Complete flag stops the members from being added twice.
	/// </summary>
	private static void InitSchema(bool ignoreInitialization)
	{
	    if (_schema == null)
	    {
		_schema = SellenorRFLSchema.Create(CreateRFL, "epremproc", "EPRemoteProcess", "urn:schemas:group-ag:content-classes:epremoteprocess", "EPRemoteProcess", typeof(EPRemoteProcess).Namespace);
	    }
	    // When ignoreInitialization is true the second phase is skipped even if the schema is
	    // incomplete. A later call with false still completes it.
	    if (!ignoreInitialization && !_schema.Complete)
	    {
		// Requests the parent schema with false, so ExternalProgram's schema is fully built before
		// it is attached as the parent.
		_schema.Parent = ExternalProgram.GetRFLClassSchema(false);
		_schema.Tags["classkey"] = "epremproc";
		// Registers the relation under the related class's element name Connection and requests
		// the related schema with true. In this file's pattern, true only creates the bare schema,
		// so two classes that point at each other do not recurse into each other's full setup.
		MemberSchema.JobRemoteProcess = _schema.AddPureRelationElement("JobRemoteProcess", TC.JobRemoteProcess.GetRFLClassSchema(true), "Connection", string.Empty);
		MemberSchema.JobRemoteProcess.Tags["gemini::generated"] = "true";
		MemberSchema.JobRemoteProcess.Tags["gemini::reftype"] = "single";
		MemberSchema.JobRemoteProcess.Tags["gemini::reversereftype"] = "single";
		// Set last, so a call that arrives later skips the whole block.
		_schema.Complete = true;
	    }
	}

	/// <summary>
	/// Shared by every instance of the class and filled by InitSchema.
	/// </summary>
	private static SellenorRFLSchema _schema;

        /// <summary>
        /// Holds handles to this class's schema elements in addition to those inherited. They stay
        /// null until the second phase of InitSchema has run.
        /// </summary>
        public class MemberSchema : ExternalProgram.MemberSchema
	{
		public static SellenorRFLSchemaElement JobRemoteProcess { get; internal set; }
	}

	public EPRemoteProcess() : base()
	{
	}


	/// <summary>
	/// Adds no fields of its own to copy. The relation is not copied, because it is looked up by
	/// ObjectID each time it is read.
	/// </summary>
	public EPRemoteProcess(EPRemoteProcess other) : base(other)
	{
	}


	/// <summary>
	/// Virtual copy entry point that goes through the copy constructor. Clone below only casts its
	/// result.
	/// </summary>
	public override SellenorReflection CloneRFL()
	{
	    return new EPRemoteProcess(this);
	}


	public EPRemoteProcess Clone()
	{
	    return (EPRemoteProcess) this.CloneRFL();
	}


	/// <summary>
	/// Factory handed to SellenorRFLSchema.Create, so the schema can create new instances of this
	/// class.
	/// </summary>
	private static SellenorReflection CreateRFL()
	{
		return new EPRemoteProcess();
	}
    }


    public class EPRun : ExternalProgram
    {
        public static new SellenorRFLSchema ClassSchema
        {
            get { return GetRFLClassSchema(false); }
        }

        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

	public override SellenorRFLSchema Schema
	{
		get { return _schema; }
	}

	/// <summary>
	/// Multi-valued relation: the getter gathers every ActionRunExternalProgram whose
	/// ACRunApplication element points at this ObjectID. The setter hands the given collection over
	/// with Set mode.
	/// </summary>
	public SellenorDBCollection<ActionRunExternalProgram> ACRunExternalProgram
	{
	    get { return Contexts.GetInstances<ActionRunExternalProgram>(this.DBContext, TC.ActionRunExternalProgram.MemberSchema.ACRunApplication, this.ObjectID); }
	    set { Contexts.MaintainInstances<ActionRunExternalProgram>(this.DBContext, value, TC.ActionRunExternalProgram.GetRFLClassSchema(true), TC.ActionRunExternalProgram.MemberSchema.ACRunApplication, this.ObjectID, Contexts.MaintenanceMode.Set); }
	}

	/// <summary>
	/// Same call as the setter but in Add mode, so the given objects are linked to this one without
	/// replacing the current set.
	/// </summary>
	public void ACRunExternalProgramAdd(SellenorDBCollection<ActionRunExternalProgram> others)
	{
	    Contexts.MaintainInstances<ActionRunExternalProgram>(this.DBContext, others, TC.ActionRunExternalProgram.GetRFLClassSchema(true), TC.ActionRunExternalProgram.MemberSchema.ACRunApplication, this.ObjectID, Contexts.MaintenanceMode.Add);
	}

	/// <summary>
	/// Same call in Remove mode, which unlinks only the objects passed in.
	/// </summary>
	public void ACRunExternalProgramRemove(SellenorDBCollection<ActionRunExternalProgram> others)
	{
	    Contexts.MaintainInstances<ActionRunExternalProgram>(this.DBContext, others, TC.ActionRunExternalProgram.GetRFLClassSchema(true), TC.ActionRunExternalProgram.MemberSchema.ACRunApplication, this.ObjectID, Contexts.MaintenanceMode.Remove);
	}

	/// <summary>
	/// Single reference kept from the JobConvertCmdline side through its RunApplication element.
	/// </summary>
	public JobConvertCmdline JobConvert
	{
	    get { return Contexts.GetInstanceFrom<JobConvertCmdline>(this.DBContext, TC.JobConvertCmdline.MemberSchema.RunApplication, this.ObjectID); }
	    set
	    {
		JobConvertCmdline currentJobConvert = this.JobConvert;
		// Clears RunApplication on the previous JobConvertCmdline only when a different object or
		// null is assigned, which keeps at most one side pointing here.
		if (!ReferenceEquals(currentJobConvert, value) && currentJobConvert != null)
		    currentJobConvert.RunApplication = null;
			if (value != null)
			     value.RunApplication = this;
		 }
	}

	private static void InitSchema(bool ignoreInitialization)
	{
	    if (_schema == null)
	    {
		_schema = SellenorRFLSchema.Create(CreateRFL, "eprun", "EPRun", "urn:schemas:group-ag:content-classes:eprun", "EPRun", typeof(EPRun).Namespace);
	    }
	    if (!ignoreInitialization && !_schema.Complete)
	    {
		_schema.Parent = ExternalProgram.GetRFLClassSchema(false);
		_schema.Tags["classkey"] = "eprun";
		// Adds a language tag that only this class sets.
		_schema.Tags["language"] = "lss";
		// The reftype tag is multi for this collection but single for JobConvert, matching the
		// collection and single-object properties above.
		MemberSchema.ACRunExternalProgram = _schema.AddPureRelationElement("ACRunExternalProgram", TC.ActionRunExternalProgram.GetRFLClassSchema(true), "ACRunApplication", string.Empty);
		MemberSchema.ACRunExternalProgram.Tags["gemini::reftype"] = "multi";
		MemberSchema.ACRunExternalProgram.Tags["gemini::reversereftype"] = "single";
		MemberSchema.JobConvert = _schema.AddPureRelationElement("JobConvert", TC.JobConvertCmdline.GetRFLClassSchema(true), "RunApplication", string.Empty);
		MemberSchema.JobConvert.Tags["gemini::reftype"] = "single";
		MemberSchema.JobConvert.Tags["gemini::reversereftype"] = "single";
		_schema.Complete = true;
	    }
	}

	private static SellenorRFLSchema _schema;

        public class MemberSchema : ExternalProgram.MemberSchema
	{
		public static SellenorRFLSchemaElement ACRunExternalProgram { get; internal set; }
		public static SellenorRFLSchemaElement JobConvert { get; internal set; }
	}

	public EPRun() : base()
	{
	}


	public EPRun(EPRun other) : base(other)
	{
	}


	public override SellenorReflection CloneRFL()
	{
	    return new EPRun(this);
	}


	public EPRun Clone()
	{
	    return (EPRun) this.CloneRFL();
	}


	private static SellenorReflection CreateRFL()
	{
		return new EPRun();
	}
    }


    /// <summary>
    /// Passing false makes any use of this class a compiler warning rather than an error.
    /// </summary>
    [Obsolete("Version 24.0; Support discontinued", false)]

    public class EPSASI : ExternalProgram
    {
        public static new SellenorRFLSchema ClassSchema
        {
            get { return GetRFLClassSchema(false); }
        }

        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

	public override SellenorRFLSchema Schema
	{
		get { return _schema; }
	}

	/// <summary>
	/// Hides the backing field in the debugger so that only the TrustedRelays property shows.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string m_wstrTrustedRelays;

	public string TrustedRelays
	{
	    get
	    {
		return this.m_wstrTrustedRelays;
	    }
	    set
	    {
		// SetChanged receives the old value before the field is overwritten, so the assignment has
		// to stay after this call.
		this.SetChanged(TC.EPSASI.MemberSchema.TrustedRelays, this.m_wstrTrustedRelays, value);
		this.m_wstrTrustedRelays = value;
	    }
	}

	public SellenorDBCollection<SpamCCSASI> SpamCCSASI
	{
	    get { return Contexts.GetInstances<SpamCCSASI>(this.DBContext, TC.SpamCCSASI.MemberSchema.SASIProg, this.ObjectID); }
	    set { Contexts.MaintainInstances<SpamCCSASI>(this.DBContext, value, TC.SpamCCSASI.GetRFLClassSchema(true), TC.SpamCCSASI.MemberSchema.SASIProg, this.ObjectID, Contexts.MaintenanceMode.Set); }
	}

	public void SpamCCSASIAdd(SellenorDBCollection<SpamCCSASI> others)
	{
	    Contexts.MaintainInstances<SpamCCSASI>(this.DBContext, others, TC.SpamCCSASI.GetRFLClassSchema(true), TC.SpamCCSASI.MemberSchema.SASIProg, this.ObjectID, Contexts.MaintenanceMode.Add);
	}

	public void SpamCCSASIRemove(SellenorDBCollection<SpamCCSASI> others)
	{
	    Contexts.MaintainInstances<SpamCCSASI>(this.DBContext, others, TC.SpamCCSASI.GetRFLClassSchema(true), TC.SpamCCSASI.MemberSchema.SASIProg, this.ObjectID, Contexts.MaintenanceMode.Remove);
	}

	private static void InitSchema(bool ignoreInitialization)
	{
	    if (_schema == null)
	    {
		_schema = SellenorRFLSchema.Create(CreateRFL, "epsasi", "EPSASI", "urn:schemas:group-ag:content-classes:epsasi", "EPSASI", typeof(EPSASI).Namespace);
	    }
	    if (!ignoreInitialization && !_schema.Complete)
	    {
		_schema.Parent = ExternalProgram.GetRFLClassSchema(false);
		_schema.Tags["classkey"] = "epsasi";
		// Repeats the text of the Obsolete attribute as a schema tag, where code reading the
		// schema rather than the attribute can see it.
		_schema.Tags["deprecated"] = "Version 24.0; Support discontinued";
		// Plain string value element, unlike the relation elements, which hold no value on this
		// object.
		MemberSchema.TrustedRelays = _schema.AddSchemaElement(typeof(string), "TrustedRelays", 0L);
		// Collection relation resolved from the SpamCCSASI side through its SASIProg element.
		MemberSchema.SpamCCSASI = _schema.AddPureRelationElement("SpamCCSASI", TC.SpamCCSASI.GetRFLClassSchema(true), "SASIProg", string.Empty);
		MemberSchema.SpamCCSASI.Tags["gemini::reftype"] = "multi";
		MemberSchema.SpamCCSASI.Tags["gemini::reversereftype"] = "single";
		_schema.Complete = true;
	    }
	}

	private static SellenorRFLSchema _schema;

        public class MemberSchema : ExternalProgram.MemberSchema
	{
		public static SellenorRFLSchemaElement TrustedRelays { get; internal set; }
		public static SellenorRFLSchemaElement SpamCCSASI { get; internal set; }
	}

	public EPSASI() : base()
	{
	    // Starts as an empty string rather than null.
	    m_wstrTrustedRelays = "";
	}


	public EPSASI(EPSASI other) : base(other)
	{
		// Copies the string reference, which is enough because strings cannot be changed in place.
		this.m_wstrTrustedRelays = other.m_wstrTrustedRelays;
	}


	public override SellenorReflection CloneRFL()
	{
	    return new EPSASI(this);
	}


	public EPSASI Clone()
	{
	    return (EPSASI) this.CloneRFL();
	}


	private static SellenorReflection CreateRFL()
	{
		return new EPSASI();
	}
    }


    public class EPSASID : ExternalProgram
    {
        public static new SellenorRFLSchema ClassSchema
        {
            get { return GetRFLClassSchema(false); }
        }

        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

	public override SellenorRFLSchema Schema
	{
		get { return _schema; }
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_lngDaemonPort;

	public long DaemonPort
	{
	    get
	    {
		return this.m_lngDaemonPort;
	    }
	    set
	    {
		// Reports the change before storing, the same order as the other value setters.
		this.SetChanged(TC.EPSASID.MemberSchema.DaemonPort, this.m_lngDaemonPort, value);
		this.m_lngDaemonPort = value;
	    }
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string m_wstrDaemonUrl;

	public string DaemonUrl
	{
	    get
	    {
		return this.m_wstrDaemonUrl;
	    }
	    set
	    {
		this.SetChanged(TC.EPSASID.MemberSchema.DaemonUrl, this.m_wstrDaemonUrl, value);
		this.m_wstrDaemonUrl = value;
	    }
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_lngStarterPort;

	public long StarterPort
	{
	    get
	    {
		return this.m_lngStarterPort;
	    }
	    set
	    {
		this.SetChanged(TC.EPSASID.MemberSchema.StarterPort, this.m_lngStarterPort, value);
		this.m_lngStarterPort = value;
	    }
	}

	/// <summary>
	/// Gathers every SpamCCSASID whose SASIDProg element points at this ObjectID. The setter
	/// replaces that set in Set mode.
	/// </summary>
	public SellenorDBCollection<SpamCCSASID> SpamCCSASID
	{
	    get { return Contexts.GetInstances<SpamCCSASID>(this.DBContext, TC.SpamCCSASID.MemberSchema.SASIDProg, this.ObjectID); }
	    set { Contexts.MaintainInstances<SpamCCSASID>(this.DBContext, value, TC.SpamCCSASID.GetRFLClassSchema(true), TC.SpamCCSASID.MemberSchema.SASIDProg, this.ObjectID, Contexts.MaintenanceMode.Set); }
	}

	public void SpamCCSASIDAdd(SellenorDBCollection<SpamCCSASID> others)
	{
	    Contexts.MaintainInstances<SpamCCSASID>(this.DBContext, others, TC.SpamCCSASID.GetRFLClassSchema(true), TC.SpamCCSASID.MemberSchema.SASIDProg, this.ObjectID, Contexts.MaintenanceMode.Add);
	}

	public void SpamCCSASIDRemove(SellenorDBCollection<SpamCCSASID> others)
	{
	    Contexts.MaintainInstances<SpamCCSASID>(this.DBContext, others, TC.SpamCCSASID.GetRFLClassSchema(true), TC.SpamCCSASID.MemberSchema.SASIDProg, this.ObjectID, Contexts.MaintenanceMode.Remove);
	}

	private static void InitSchema(bool ignoreInitialization)
	{
	    if (_schema == null)
	    {
		_schema = SellenorRFLSchema.Create(CreateRFL, "epsasid", "EPSASID", "urn:schemas:group-ag:content-classes:epsasid", "EPSASID", typeof(EPSASID).Namespace);
	    }
	    if (!ignoreInitialization && !_schema.Complete)
	    {
		_schema.Parent = ExternalProgram.GetRFLClassSchema(false);
		_schema.Tags["classkey"] = "epsasid";
		// Two long port elements and one string element are registered, matching the three backing
		// fields.
		MemberSchema.DaemonPort = _schema.AddSchemaElement(typeof(long), "DaemonPort", 0L);
		MemberSchema.DaemonUrl = _schema.AddSchemaElement(typeof(string), "DaemonUrl", 0L);
		MemberSchema.StarterPort = _schema.AddSchemaElement(typeof(long), "StarterPort", 0L);
		MemberSchema.SpamCCSASID = _schema.AddPureRelationElement("SpamCCSASID", TC.SpamCCSASID.GetRFLClassSchema(true), "SASIDProg", string.Empty);
		MemberSchema.SpamCCSASID.Tags["gemini::reftype"] = "multi";
		MemberSchema.SpamCCSASID.Tags["gemini::reversereftype"] = "single";
		_schema.Complete = true;
	    }
	}

	private static SellenorRFLSchema _schema;

        public class MemberSchema : ExternalProgram.MemberSchema
	{
		public static SellenorRFLSchemaElement DaemonPort { get; internal set; }
		public static SellenorRFLSchemaElement DaemonUrl { get; internal set; }
		public static SellenorRFLSchemaElement StarterPort { get; internal set; }
		public static SellenorRFLSchemaElement SpamCCSASID { get; internal set; }
	}

	public EPSASID() : base()
	{
	    // The later assignments win, so a new instance has DaemonPort 25315, StarterPort 25317 and
	    // an empty DaemonUrl.
	    m_lngDaemonPort = 0L;
	    m_wstrDaemonUrl = "";
	    m_lngStarterPort = 0L;
	    m_lngDaemonPort = 25315L;
	    m_lngStarterPort = 25317L;
	}


	/// <summary>
	/// Copies all three value fields. The SpamCCSASID collection is not copied, because it is
	/// looked up by ObjectID when read.
	/// </summary>
	public EPSASID(EPSASID other) : base(other)
	{
		this.m_lngDaemonPort = other.m_lngDaemonPort;
		this.m_wstrDaemonUrl = other.m_wstrDaemonUrl;
		this.m_lngStarterPort = other.m_lngStarterPort;
	}


	public override SellenorReflection CloneRFL()
	{
	    return new EPSASID(this);
	}


	public EPSASID Clone()
	{
	    return (EPSASID) this.CloneRFL();
	}


	/// <summary>
	/// Factory used by the schema to create instances, which start with the default ports set in
	/// the constructor.
	/// </summary>
	private static SellenorReflection CreateRFL()
	{
		return new EPSASID();
	}
    }
}
