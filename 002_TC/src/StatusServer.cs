/*
 * Defines a stored status record for one server that holds five plain values (display name, IP
 * address list, a flag, product name and version) and links to other status records. Seven
 * one-to-one links are kept as numeric object IDs in fields and turned back into objects through
 * DBContext on every read. The Engines and License links keep no field here; they are looked up by
 * querying the child records whose Server element matches this record's ObjectID. All setters
 * report old and new values to SetChanged using elements of a shared static schema, and InitSchema
 * fills those elements in once, when the schema is first requested with ignoreInitialization
 * false. Cloning goes through the copy constructor.
 */
namespace TC {

/// <summary>
/// Inherits DBContext, ObjectID, SetChanged and the base schema from SellenorDBEntityTC; the
/// members below add the status-specific data on top of them.
/// </summary>
public class StatusServer : SellenorDBEntityTC
{
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
private string m_wstrDisplayName;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
private MelvoRa.Cymerel.SellenorWStringArray m_warrIpAddresses;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
private bool m_blnParamIniActive;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
private string m_wstrProductName;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
private string m_wstrProductVersion;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
private long m_refConfigSyncStatus;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
private long m_refConfiguration;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
private long m_refDirectory;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
private long m_refEWSScan;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
private long m_refLDIFSyncStatus;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
private long m_refLicenseSyncStatus;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
private long m_refQueues;
/// <summary>
/// Shared by every StatusServer instance. Create makes it on the first InitSchema call, and its
/// elements are added only once it has been asked for with ignoreInitialization false.
/// </summary>
private static MelvoRa.Gemini.SellenorRFLSchema _schema;

/// <summary>
/// Builds the schema in two stages. The first `if` creates the bare schema object whenever it is
/// missing. The second fills in the parent, tags and member elements only when the caller asks for
/// full initialization and that has not been done yet. Calling with true, as other classes' schema
/// code would, gives back the schema object without adding its elements.
/// </summary>
private static void InitSchema(bool ignoreInitialization)
{
	if (_schema == null)
	{
		// Registers CreateRFL as the factory, so the schema can create empty StatusServer
		// instances through the no-argument constructor.
		_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(TC.StatusServer.CreateRFL), "statsrv", "StatusServer", "urn:schemas:group-ag:content-classes:statusserver", "StatusServer", typeof(StatusServer).Namespace);
	}
	// Complete is set only at the end of this block, so a call with true followed later by a call
	// with false still adds the elements, and once Complete is set any later call skips this
	// block.
	if (!ignoreInitialization && !_schema.Complete)
	{
		// Requests the base class schema with false so that it is fully built before it becomes
		// the parent.
		_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
		_schema.Tags["classkey"] = "statsrv";

		// Init schema for member variables
		TC.StatusServer.MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);
		// Plain value elements are registered under their property names with the CLR type of the
		// backing field, in the same order as the properties below.
		TC.StatusServer.MemberSchema.IpAddresses = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorWStringArray), "IpAddresses", 0);
		TC.StatusServer.MemberSchema.ParamIniActive = _schema.AddSchemaElement(typeof(bool), "ParamIniActive", 0);
		TC.StatusServer.MemberSchema.ProductName = _schema.AddSchemaElement(typeof(string), "ProductName", 0);
		TC.StatusServer.MemberSchema.ProductVersion = _schema.AddSchemaElement(typeof(string), "ProductVersion", 0);
		// A reference element stored as the ConfigSyncStatus_RefID column and pointing at
		// StatusSync's schema, with ConfigServer named as the element on the other side. The
		// target schema is fetched with true, so only its bare schema object is created here.
		TC.StatusServer.MemberSchema.ConfigSyncStatus = _schema.AddRelationSchemaElement(typeof(TC.StatusSync), "ConfigSyncStatus_RefID", TC.StatusSync.GetRFLClassSchema(true), "ConfigServer");
		TC.StatusServer.MemberSchema.ConfigSyncStatus.Tags["oppositereferencename"] = "ConfigServer";
		// Containment true with reftype and reversereftype both single marks a one-to-one link.
		// The same four tags follow every reference element below, and only the opposite name and
		// the reftype differ.
		TC.StatusServer.MemberSchema.ConfigSyncStatus.Tags["gemini::containment"] = "true";
		TC.StatusServer.MemberSchema.ConfigSyncStatus.Tags["gemini::reftype"] = "single";
		TC.StatusServer.MemberSchema.ConfigSyncStatus.Tags["gemini::reversereftype"] = "single";
		TC.StatusServer.MemberSchema.Configuration = _schema.AddRelationSchemaElement(typeof(TC.StatusConfiguration), "Configuration_RefID", TC.StatusConfiguration.GetRFLClassSchema(true), "Server");
		TC.StatusServer.MemberSchema.Configuration.Tags["oppositereferencename"] = "Server";
		TC.StatusServer.MemberSchema.Configuration.Tags["gemini::containment"] = "true";
		TC.StatusServer.MemberSchema.Configuration.Tags["gemini::reftype"] = "single";
		TC.StatusServer.MemberSchema.Configuration.Tags["gemini::reversereftype"] = "single";
		TC.StatusServer.MemberSchema.Directory = _schema.AddRelationSchemaElement(typeof(TC.StatusDirectory), "Directory_RefID", TC.StatusDirectory.GetRFLClassSchema(true), "Server");
		TC.StatusServer.MemberSchema.Directory.Tags["oppositereferencename"] = "Server";
		TC.StatusServer.MemberSchema.Directory.Tags["gemini::containment"] = "true";
		TC.StatusServer.MemberSchema.Directory.Tags["gemini::reftype"] = "single";
		TC.StatusServer.MemberSchema.Directory.Tags["gemini::reversereftype"] = "single";
		TC.StatusServer.MemberSchema.EWSScan = _schema.AddRelationSchemaElement(typeof(TC.StatusEWSScan), "EWSScan_RefID", TC.StatusEWSScan.GetRFLClassSchema(true), "Server");
		TC.StatusServer.MemberSchema.EWSScan.Tags["oppositereferencename"] = "Server";
		TC.StatusServer.MemberSchema.EWSScan.Tags["gemini::containment"] = "true";
		TC.StatusServer.MemberSchema.EWSScan.Tags["gemini::reftype"] = "single";
		TC.StatusServer.MemberSchema.EWSScan.Tags["gemini::reversereftype"] = "single";
		// Unlike the _RefID elements, a pure relation has no column on this record. The link is
		// held by each StatusEngine's Server element, which is why reftype here is multi while the
		// reverse stays single.
		TC.StatusServer.MemberSchema.Engines = _schema.AddPureRelationElement("Engines", TC.StatusEngine.GetRFLClassSchema(true), "Server", string.Empty);
		TC.StatusServer.MemberSchema.Engines.Tags["oppositereferencename"] = "Server";
		TC.StatusServer.MemberSchema.Engines.Tags["gemini::containment"] = "true";
		TC.StatusServer.MemberSchema.Engines.Tags["gemini::reftype"] = "multi";
		TC.StatusServer.MemberSchema.Engines.Tags["gemini::reversereftype"] = "single";
		// StatusSync is the target of three links here (ConfigServer, LDIFServer and
		// LicenseServer), and the opposite name tells them apart on the StatusSync side.
		TC.StatusServer.MemberSchema.LDIFSyncStatus = _schema.AddRelationSchemaElement(typeof(TC.StatusSync), "LDIFSyncStatus_RefID", TC.StatusSync.GetRFLClassSchema(true), "LDIFServer");
		TC.StatusServer.MemberSchema.LDIFSyncStatus.Tags["oppositereferencename"] = "LDIFServer";
		TC.StatusServer.MemberSchema.LDIFSyncStatus.Tags["gemini::containment"] = "true";
		TC.StatusServer.MemberSchema.LDIFSyncStatus.Tags["gemini::reftype"] = "single";
		TC.StatusServer.MemberSchema.LDIFSyncStatus.Tags["gemini::reversereftype"] = "single";
		TC.StatusServer.MemberSchema.License = _schema.AddPureRelationElement("License", TC.StatusLicense.GetRFLClassSchema(true), "Server", string.Empty);
		TC.StatusServer.MemberSchema.License.Tags["oppositereferencename"] = "Server";
		TC.StatusServer.MemberSchema.License.Tags["gemini::containment"] = "true";
		TC.StatusServer.MemberSchema.License.Tags["gemini::reftype"] = "multi";
		TC.StatusServer.MemberSchema.License.Tags["gemini::reversereftype"] = "single";
		TC.StatusServer.MemberSchema.LicenseSyncStatus = _schema.AddRelationSchemaElement(typeof(TC.StatusSync), "LicenseSyncStatus_RefID", TC.StatusSync.GetRFLClassSchema(true), "LicenseServer");
		TC.StatusServer.MemberSchema.LicenseSyncStatus.Tags["oppositereferencename"] = "LicenseServer";
		TC.StatusServer.MemberSchema.LicenseSyncStatus.Tags["gemini::containment"] = "true";
		TC.StatusServer.MemberSchema.LicenseSyncStatus.Tags["gemini::reftype"] = "single";
		TC.StatusServer.MemberSchema.LicenseSyncStatus.Tags["gemini::reversereftype"] = "single";
		TC.StatusServer.MemberSchema.Queues = _schema.AddRelationSchemaElement(typeof(TC.StatusQueues), "Queues_RefID", TC.StatusQueues.GetRFLClassSchema(true), "Server");
		TC.StatusServer.MemberSchema.Queues.Tags["oppositereferencename"] = "Server";
		TC.StatusServer.MemberSchema.Queues.Tags["gemini::containment"] = "true";
		TC.StatusServer.MemberSchema.Queues.Tags["gemini::reftype"] = "single";
		TC.StatusServer.MemberSchema.Queues.Tags["gemini::reversereftype"] = "single";
		// Set last, so the element-building block above runs at most once after it completes.
		_schema.Complete = true;
	}
}

/// <summary>
/// Static handles for each schema element. They stay null until InitSchema has run with
/// ignoreInitialization false, and every setter below passes one of them to SetChanged.
/// </summary>
public class MemberSchema : SellenorDBEntityTC.MemberSchema
{
	public static MelvoRa.Gemini.SellenorRFLSchemaElement DisplayName { get; internal set; }
	public static MelvoRa.Gemini.SellenorRFLSchemaElement IpAddresses { get; internal set; }
	public static MelvoRa.Gemini.SellenorRFLSchemaElement ParamIniActive { get; internal set; }
	public static MelvoRa.Gemini.SellenorRFLSchemaElement ProductName { get; internal set; }
	public static MelvoRa.Gemini.SellenorRFLSchemaElement ProductVersion { get; internal set; }
	public static MelvoRa.Gemini.SellenorRFLSchemaElement ConfigSyncStatus { get; internal set; }
	public static MelvoRa.Gemini.SellenorRFLSchemaElement Configuration { get; internal set; }
	public static MelvoRa.Gemini.SellenorRFLSchemaElement Directory { get; internal set; }
	public static MelvoRa.Gemini.SellenorRFLSchemaElement EWSScan { get; internal set; }
	public static MelvoRa.Gemini.SellenorRFLSchemaElement Engines { get; internal set; }
	public static MelvoRa.Gemini.SellenorRFLSchemaElement LDIFSyncStatus { get; internal set; }
	public static MelvoRa.Gemini.SellenorRFLSchemaElement License { get; internal set; }
	public static MelvoRa.Gemini.SellenorRFLSchemaElement LicenseSyncStatus { get; internal set; }
	public static MelvoRa.Gemini.SellenorRFLSchemaElement Queues { get; internal set; }
}

	/* Members */
	public string DisplayName
	{
		get	{ return m_wstrDisplayName; }

		set
		{
			// SetChanged is called before the assignment so it receives the old value from the
			// field together with the new one.
			SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
			m_wstrDisplayName = value;
		}
	}
	public MelvoRa.Cymerel.SellenorWStringArray IpAddresses
	{
		get	{ return m_warrIpAddresses; }

		set
		{
			SetChanged(MemberSchema.IpAddresses, m_warrIpAddresses, value);
			m_warrIpAddresses = value;
		}
	}
	public bool ParamIniActive
	{
		get	{ return m_blnParamIniActive; }

		set
		{
			SetChanged(MemberSchema.ParamIniActive, m_blnParamIniActive, value);
			m_blnParamIniActive = value;
		}
	}
	public string ProductName
	{
		get	{ return m_wstrProductName; }

		set
		{
			SetChanged(MemberSchema.ProductName, m_wstrProductName, value);
			m_wstrProductName = value;
		}
	}
	public string ProductVersion
	{
		get	{ return m_wstrProductVersion; }

		set
		{
			SetChanged(MemberSchema.ProductVersion, m_wstrProductVersion, value);
			m_wstrProductVersion = value;
		}
	}

	/* References */
	public TC.StatusSync ConfigSyncStatus
	{
		// Nothing is cached. Each read resolves the stored ID through DBContext again, so the
		// result reflects whatever that context returns for the ID at that moment.
		get { return MelvoRa.Gemini.Contexts.GetInstance<TC.StatusSync>(DBContext, m_refConfigSyncStatus); }
		set
		{
			// The object is reduced to its object ID, and only that ID is stored and
			// change-tracked, exactly as if ConfigSyncStatus_RefID had been set directly.
			long refID = MelvoRa.Gemini.Contexts.GetObjectID(value);
			SetChanged(MemberSchema.ConfigSyncStatus, m_refConfigSyncStatus, refID);
			m_refConfigSyncStatus = refID;
		}
	}

	/// <summary>
	/// Reads or writes the raw ID without looking up the object. It uses the same schema element as
	/// the typed property, so both paths record the same change.
	/// </summary>
	public long ConfigSyncStatus_RefID
	{
		get { return m_refConfigSyncStatus; }
		set
		{
			SetChanged(MemberSchema.ConfigSyncStatus, m_refConfigSyncStatus, value);
			m_refConfigSyncStatus = value;
		}
	}
	public TC.StatusConfiguration Configuration
	{
		get { return MelvoRa.Gemini.Contexts.GetInstance<TC.StatusConfiguration>(DBContext, m_refConfiguration); }
		set
		{
			long refID = MelvoRa.Gemini.Contexts.GetObjectID(value);
			SetChanged(MemberSchema.Configuration, m_refConfiguration, refID);
			m_refConfiguration = refID;
		}
	}

	public long Configuration_RefID
	{
		get { return m_refConfiguration; }
		set
		{
			SetChanged(MemberSchema.Configuration, m_refConfiguration, value);
			m_refConfiguration = value;
		}
	}
	public TC.StatusDirectory Directory
	{
		get { return MelvoRa.Gemini.Contexts.GetInstance<TC.StatusDirectory>(DBContext, m_refDirectory); }
		set
		{
			long refID = MelvoRa.Gemini.Contexts.GetObjectID(value);
			SetChanged(MemberSchema.Directory, m_refDirectory, refID);
			m_refDirectory = refID;
		}
	}

	public long Directory_RefID
	{
		get { return m_refDirectory; }
		set
		{
			SetChanged(MemberSchema.Directory, m_refDirectory, value);
			m_refDirectory = value;
		}
	}
	public TC.StatusEWSScan EWSScan
	{
		get { return MelvoRa.Gemini.Contexts.GetInstance<TC.StatusEWSScan>(DBContext, m_refEWSScan); }
		set
		{
			long refID = MelvoRa.Gemini.Contexts.GetObjectID(value);
			SetChanged(MemberSchema.EWSScan, m_refEWSScan, refID);
			m_refEWSScan = refID;
		}
	}

	public long EWSScan_RefID
	{
		get { return m_refEWSScan; }
		set
		{
			SetChanged(MemberSchema.EWSScan, m_refEWSScan, value);
			m_refEWSScan = value;
		}
	}
	public MelvoRa.Gemini.SellenorDBCollection<TC.StatusEngine> Engines
	{
		// Queries DBContext for the StatusEngine records whose Server element equals this record's
		// ObjectID. The collection is built on every read and is not held by this object.
		get { return MelvoRa.Gemini.Contexts.GetInstances<TC.StatusEngine>(DBContext, TC.StatusEngine.MemberSchema.Server, ObjectID); }
		// Assigning the collection calls MaintainInstances in Set mode. EnginesAdd and
		// EnginesRemove make the same call and differ only in passing Add or Remove mode.
		set { MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, value, TC.StatusEngine.GetRFLClassSchema(true), TC.StatusEngine.MemberSchema.Server, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
	}

	public void EnginesAdd(MelvoRa.Gemini.SellenorDBCollection<TC.StatusEngine> others)
	{
		MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, others, TC.StatusEngine.GetRFLClassSchema(true), TC.StatusEngine.MemberSchema.Server, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
	}
	public void EnginesRemove(MelvoRa.Gemini.SellenorDBCollection<TC.StatusEngine> others)
	{
		MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, others, TC.StatusEngine.GetRFLClassSchema(true), TC.StatusEngine.MemberSchema.Server, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
	}

	public TC.StatusSync LDIFSyncStatus
	{
		get { return MelvoRa.Gemini.Contexts.GetInstance<TC.StatusSync>(DBContext, m_refLDIFSyncStatus); }
		set
		{
			long refID = MelvoRa.Gemini.Contexts.GetObjectID(value);
			SetChanged(MemberSchema.LDIFSyncStatus, m_refLDIFSyncStatus, refID);
			m_refLDIFSyncStatus = refID;
		}
	}

	public long LDIFSyncStatus_RefID
	{
		get { return m_refLDIFSyncStatus; }
		set
		{
			SetChanged(MemberSchema.LDIFSyncStatus, m_refLDIFSyncStatus, value);
			m_refLDIFSyncStatus = value;
		}
	}
	public MelvoRa.Gemini.SellenorDBCollection<TC.StatusLicense> License
	{
		// Works the same way as Engines, but for StatusLicense records matched through
		// StatusLicense.MemberSchema.Server.
		get { return MelvoRa.Gemini.Contexts.GetInstances<TC.StatusLicense>(DBContext, TC.StatusLicense.MemberSchema.Server, ObjectID); }
		set { MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, value, TC.StatusLicense.GetRFLClassSchema(true), TC.StatusLicense.MemberSchema.Server, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
	}

	public void LicenseAdd(MelvoRa.Gemini.SellenorDBCollection<TC.StatusLicense> others)
	{
		MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, others, TC.StatusLicense.GetRFLClassSchema(true), TC.StatusLicense.MemberSchema.Server, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
	}
	public void LicenseRemove(MelvoRa.Gemini.SellenorDBCollection<TC.StatusLicense> others)
	{
		MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, others, TC.StatusLicense.GetRFLClassSchema(true), TC.StatusLicense.MemberSchema.Server, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
	}

	public TC.StatusSync LicenseSyncStatus
	{
		get { return MelvoRa.Gemini.Contexts.GetInstance<TC.StatusSync>(DBContext, m_refLicenseSyncStatus); }
		set
		{
			long refID = MelvoRa.Gemini.Contexts.GetObjectID(value);
			SetChanged(MemberSchema.LicenseSyncStatus, m_refLicenseSyncStatus, refID);
			m_refLicenseSyncStatus = refID;
		}
	}

	public long LicenseSyncStatus_RefID
	{
		get { return m_refLicenseSyncStatus; }
		set
		{
			SetChanged(MemberSchema.LicenseSyncStatus, m_refLicenseSyncStatus, value);
			m_refLicenseSyncStatus = value;
		}
	}
	public TC.StatusQueues Queues
	{
		get { return MelvoRa.Gemini.Contexts.GetInstance<TC.StatusQueues>(DBContext, m_refQueues); }
		set
		{
			long refID = MelvoRa.Gemini.Contexts.GetObjectID(value);
			SetChanged(MemberSchema.Queues, m_refQueues, refID);
			m_refQueues = refID;
		}
	}

	public long Queues_RefID
	{
		get { return m_refQueues; }
		set
		{
			SetChanged(MemberSchema.Queues, m_refQueues, value);
			m_refQueues = value;
		}
	}

	/* Constructors */
	public StatusServer()
	{
		// Defaults are empty strings, an empty address list, false, and 0 for each of the seven
		// reference IDs.
		m_wstrDisplayName = "";
		m_warrIpAddresses = MelvoRa.Cymerel.SellenorWStringArray.Empty;
		m_blnParamIniActive = false;
		m_wstrProductName = "";
		m_wstrProductVersion = "";
		m_refConfigSyncStatus = 0;
		m_refConfiguration = 0;
		m_refDirectory = 0;
		m_refEWSScan = 0;
		m_refLDIFSyncStatus = 0;
		m_refLicenseSyncStatus = 0;
		m_refQueues = 0;
	}

	/// <summary>
	/// Passes other to the base constructor, then copies only the five value fields. The seven
	/// reference ID fields are not assigned here, so in the copy they keep the field default of 0.
	/// </summary>
	public StatusServer(StatusServer other)
	: base(other)
	{
		m_wstrDisplayName = other.m_wstrDisplayName;
		m_warrIpAddresses = other.m_warrIpAddresses;
		m_blnParamIniActive = other.m_blnParamIniActive;
		m_wstrProductName = other.m_wstrProductName;
		m_wstrProductVersion = other.m_wstrProductVersion;
	}

	/* Access to schema singleton */
	public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
	/// <summary>
	/// Calls InitSchema with the caller's flag and then returns the shared schema. ClassSchema
	/// always passes false, so it returns the schema with all elements in place.
	/// </summary>
	public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
	{
		InitSchema(ignoreInitialization);
		return _schema;
	}
	/// <summary>
	/// Returns the field directly without calling InitSchema, so it is null until some
	/// GetRFLClassSchema or ClassSchema call has created the schema.
	/// </summary>
	public override MelvoRa.Gemini.SellenorRFLSchema Schema { get { return _schema; } }

	/* Clone operation */
	new public TC.StatusServer Clone()
	{
		// Hides the base Clone and casts the result, which is safe here because CloneRFL below
		// always returns a new StatusServer.
		return (TC.StatusServer)CloneRFL();
	}
	public override MelvoRa.Gemini.SellenorReflection CloneRFL()
	{
		// Builds the clone with the copy constructor, so the clone carries the value fields but
		// not the reference IDs.
		return new TC.StatusServer(this);
	}

	/* Cloner helper create function */
	static MelvoRa.Gemini.SellenorReflection CreateRFL()
	{
		// Factory passed to SellenorRFLSchema.Create in InitSchema. It returns a
		// default-constructed instance with empty values and zero IDs.
		return new TC.StatusServer();
	}
}
} /* End namespace TC */
