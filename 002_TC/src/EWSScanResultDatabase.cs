/*
 * Models a scan-result record with six scalar values (type, display name, guid string, duration,
 * start and end time), four single references stored as numeric object IDs, and a collection of
 * errors looked up by back-reference. A static schema is built on first use; it describes every
 * member and its relation tags. The member-schema elements it registers are the keys each setter
 * passes to SetChanged, together with the old and new value. Relationship getters turn stored IDs
 * into objects through Contexts and DBContext, while the _RefID properties expose the same fields
 * raw. Copies come from CloneRFL through the copy constructor, and the schema builds blank
 * instances through CreateRFL.
 */
using System.Diagnostics;
using MelvoRa.Gemini;


namespace TC
{
	public class EWSScanResultDatabase : SellenorDBEntityTC
	{
		/// <summary>
		/// Outside the constructors, these fields are written only through the properties below, so
		/// every change after construction passes through SetChanged.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuDBType;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDisplayName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrGuid;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private MelvoRa.Cymerel.SellenorDuration m_durScanDuration;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private MelvoRa.Cymerel.SellenorDateTime m_datScanEndTime;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private MelvoRa.Cymerel.SellenorDateTime m_datScanStartTime;
		/// <summary>
		/// Each m_ref field is shared by a relationship property and its _RefID twin, so setting
		/// either one changes what the other returns.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refAttachmentInfo;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refBodyInfo;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refEWSScanResultServer;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refItemInfo;

		/// <summary>
		/// Requests the fully initialized schema, so its elements are registered on first use if
		/// they are not already.
		/// </summary>
		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}

		#region RFL Schema
		/////////////////////////////////////////////////////////////////////////

		private static SellenorRFLSchema _schema = null;
		/// <summary>
		/// Creates the schema object once, then fills in its elements only when called with
		/// ignoreInitialization false and the schema not yet complete. Example:
		/// GetRFLClassSchema(true) from a related class creates the bare schema with Complete
		/// false; a later ClassSchema read adds the elements and sets Complete; every further call
		/// skips both steps.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// CreateRFL is handed over as the factory so the schema itself can construct blank
				// instances of this class.
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "ewsscnresdb", "EWSScanResultDatabase", "urn:schemas:group-ag:content-classes:ewsscanresultdatabase", "EWSScanResultDatabase", typeof(EWSScanResultDatabase).Namespace);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{ /// Initialize schema
				// The base class schema is requested fully initialized and set as Parent before
				// this class's own elements are added.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "ewsscnresdb";

				// DBType is held as a 64-bit integer; the tag names MemberType as its enum type.
				MemberSchema.DBType = _schema.AddSchemaElement(typeof(System.Int64), "DBType", 0L);
				MemberSchema.DBType.Tags["gemini::enumtypename"] = "MemberType";
				MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(System.String), "DisplayName", 0L);
				MemberSchema.Guid = _schema.AddSchemaElement(typeof(System.String), "Guid", 0L);
				MemberSchema.ScanDuration = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorDuration), "ScanDuration", 0L);
				MemberSchema.ScanEndTime = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorDateTime), "ScanEndTime", 0L);
				MemberSchema.ScanStartTime = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorDateTime), "ScanStartTime", 0L);
				// Attachment, body and item info all point to EWSScanResultItemInfo, each with its
				// own opposite reference name so the target side can tell which of the three slots
				// refers to it. The related schema is fetched with true, so only its bare object
				// is requested here.
				MemberSchema.AttachmentInfo = _schema.AddRelationSchemaElement(typeof(EWSScanResultItemInfo), "AttachmentInfo_RefID", EWSScanResultItemInfo.GetRFLClassSchema(true), "EWSScanResultDatabaseAttaInfo");
				MemberSchema.AttachmentInfo.Tags["oppositereferencename"] = "EWSScanResultDatabaseAttaInfo";
				MemberSchema.AttachmentInfo.Tags["gemini::containment"] = "true";
				MemberSchema.AttachmentInfo.Tags["gemini::reftype"] = "single";
				MemberSchema.AttachmentInfo.Tags["gemini::reversereftype"] = "single";
				MemberSchema.BodyInfo = _schema.AddRelationSchemaElement(typeof(EWSScanResultItemInfo), "BodyInfo_RefID", EWSScanResultItemInfo.GetRFLClassSchema(true), "EWSScanResultDatabaseBodyInfo");
				MemberSchema.BodyInfo.Tags["oppositereferencename"] = "EWSScanResultDatabaseBodyInfo";
				MemberSchema.BodyInfo.Tags["gemini::containment"] = "true";
				MemberSchema.BodyInfo.Tags["gemini::reftype"] = "single";
				MemberSchema.BodyInfo.Tags["gemini::reversereftype"] = "single";
				// Unlike the three info links, the server link carries no containment tag and its
				// reverse side is multi, pairing it with the server schema's Databases element.
				MemberSchema.EWSScanResultServer = _schema.AddRelationSchemaElement(typeof(EWSScanResultServer), "EWSScanResultServer_RefID", TC.EWSScanResultServer.GetRFLClassSchema(true), "Databases");
				MemberSchema.EWSScanResultServer.Tags["gemini::generated"] = "true";
				MemberSchema.EWSScanResultServer.Tags["gemini::reftype"] = "single";
				MemberSchema.EWSScanResultServer.Tags["gemini::reversereftype"] = "multi";
				// Errors has no ID field on this class; it is a pure relation resolved from the
				// error side's EWSScanResultDatabaseError reference.
				MemberSchema.Errors = _schema.AddPureRelationElement("Errors", EWSScanError.GetRFLClassSchema(true), "EWSScanResultDatabaseError", string.Empty);
				MemberSchema.Errors.Tags["oppositereferencename"] = "EWSScanResultDatabaseError";
				MemberSchema.Errors.Tags["gemini::containment"] = "true";
				MemberSchema.Errors.Tags["gemini::reftype"] = "multi";
				MemberSchema.Errors.Tags["gemini::reversereftype"] = "single";
				MemberSchema.ItemInfo = _schema.AddRelationSchemaElement(typeof(EWSScanResultItemInfo), "ItemInfo_RefID", EWSScanResultItemInfo.GetRFLClassSchema(true), "EWSScanResultDatabaseItemInfo");
				MemberSchema.ItemInfo.Tags["oppositereferencename"] = "EWSScanResultDatabaseItemInfo";
				MemberSchema.ItemInfo.Tags["gemini::containment"] = "true";
				MemberSchema.ItemInfo.Tags["gemini::reftype"] = "single";
				MemberSchema.ItemInfo.Tags["gemini::reversereftype"] = "single";

				// Set only after every element is registered, so a repeated call with
				// ignoreInitialization false does not add the elements a second time.
				_schema.Complete = true;
			}
		}

		#region RFL Member Schema
		/////////////////////////////////////////////////////////////////////////

		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			/// <summary>
			/// Assigned in InitSchema; each stays null until the schema has been initialized with
			/// ignoreInitialization false.
			/// </summary>
			public static SellenorRFLSchemaElement DBType { get; internal set; }
			public static SellenorRFLSchemaElement DisplayName { get; internal set; }
			public static SellenorRFLSchemaElement Guid { get; internal set; }
			public static SellenorRFLSchemaElement ScanDuration { get; internal set; }
			public static SellenorRFLSchemaElement ScanEndTime { get; internal set; }
			public static SellenorRFLSchemaElement ScanStartTime { get; internal set; }
			public static SellenorRFLSchemaElement AttachmentInfo { get; internal set; }
			public static SellenorRFLSchemaElement BodyInfo { get; internal set; }
			public static SellenorRFLSchemaElement EWSScanResultServer { get; internal set; }
			public static SellenorRFLSchemaElement Errors { get; internal set; }
			public static SellenorRFLSchemaElement ItemInfo { get; internal set; }
		}
		#endregion
		/////////////////////////////////////////////////////////////////////////
		#endregion

		#region Direct properties
		/////////////////////////////////////////////////////////////////////////

		public long DBType
		{
			get
			{
				return m_enuDBType;
			}
			set
			{
				// SetChanged receives the old value before the field is overwritten; swapping
				// these two lines would pass the new value as both old and new.
				SetChanged(MemberSchema.DBType, m_enuDBType, value);
				m_enuDBType = value;
			}
		}

		public string DisplayName
		{
			get
			{
				return m_wstrDisplayName;
			}
			set
			{
				SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
				m_wstrDisplayName = value;
			}
		}

		public string Guid
		{
			get
			{
				return m_wstrGuid;
			}
			set
			{
				SetChanged(MemberSchema.Guid, m_wstrGuid, value);
				m_wstrGuid = value;
			}
		}

		public MelvoRa.Cymerel.SellenorDuration ScanDuration
		{
			get
			{
				return m_durScanDuration;
			}
			set
			{
				SetChanged(MemberSchema.ScanDuration, m_durScanDuration, value);
				m_durScanDuration = value;
			}
		}

		public MelvoRa.Cymerel.SellenorDateTime ScanEndTime
		{
			get
			{
				return m_datScanEndTime;
			}
			set
			{
				SetChanged(MemberSchema.ScanEndTime, m_datScanEndTime, value);
				m_datScanEndTime = value;
			}
		}

		public MelvoRa.Cymerel.SellenorDateTime ScanStartTime
		{
			get
			{
				return m_datScanStartTime;
			}
			set
			{
				SetChanged(MemberSchema.ScanStartTime, m_datScanStartTime, value);
				m_datScanStartTime = value;
			}
		}

		/////////////////////////////////////////////////////////////////////////
		#endregion

		#region Relationship properties
		/////////////////////////////////////////////////////////////////////////

		public EWSScanResultItemInfo AttachmentInfo
		{
			get
			{
				// Resolves the stored ID to an object in this entity's DBContext on every read; no
				// object is cached in this class.
				return Contexts.GetInstance<EWSScanResultItemInfo>(DBContext, m_refAttachmentInfo);
			}
			set
			{
				// write access to relationship, explicitly write related object id
				long wrefTargetID = Contexts.GetObjectID(value);
				// SetChanged is given old and new IDs, the same form the _RefID setter uses, so
				// both paths record changes under the one AttachmentInfo element.
				SetChanged(MemberSchema.AttachmentInfo, m_refAttachmentInfo, wrefTargetID);
				m_refAttachmentInfo = wrefTargetID;
			}
		}
		
		/// <summary>
		/// Raw ID access skips the Contexts lookup in both directions; a value written here is
		/// stored as given, without resolving it to an object.
		/// </summary>
		public long AttachmentInfo_RefID
		{
			// read and write raw, internal object id
			get
			{
				return m_refAttachmentInfo;
			}
			set
			{
				/// write access to reference w/o reflection
				SetChanged(MemberSchema.AttachmentInfo, m_refAttachmentInfo, value);
				m_refAttachmentInfo = value;
			}
		}
		
		public EWSScanResultItemInfo BodyInfo
		{
			get
			{
				return Contexts.GetInstance<EWSScanResultItemInfo>(DBContext, m_refBodyInfo);
			}
			set
			{
				// write access to relationship, explicitly write related object id
				long wrefTargetID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.BodyInfo, m_refBodyInfo, wrefTargetID);
				m_refBodyInfo = wrefTargetID;
			}
		}
		
		public long BodyInfo_RefID
		{
			// read and write raw, internal object id
			get
			{
				return m_refBodyInfo;
			}
			set
			{
				/// write access to reference w/o reflection
				SetChanged(MemberSchema.BodyInfo, m_refBodyInfo, value);
				m_refBodyInfo = value;
			}
		}
		
		public EWSScanResultServer EWSScanResultServer
		{
			get
			{
				return Contexts.GetInstance<EWSScanResultServer>(DBContext, m_refEWSScanResultServer);
			}
			set
			{
				// write access to relationship, explicitly write related object id
				long wrefTargetID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.EWSScanResultServer, m_refEWSScanResultServer, wrefTargetID);
				m_refEWSScanResultServer = wrefTargetID;
			}
		}
		
		public long EWSScanResultServer_RefID
		{
			// read and write raw, internal object id
			get
			{
				return m_refEWSScanResultServer;
			}
			set
			{
				/// write access to reference w/o reflection
				SetChanged(MemberSchema.EWSScanResultServer, m_refEWSScanResultServer, value);
				m_refEWSScanResultServer = value;
			}
		}
		
		public MelvoRa.Gemini.SellenorDBCollection<EWSScanError> Errors
		{
			get
			{
				// Fetched on each read by asking for errors whose EWSScanResultDatabaseError
				// reference equals this ObjectID.
				return Contexts.GetInstances<EWSScanError>(DBContext, EWSScanError.MemberSchema.EWSScanResultDatabaseError, ObjectID);
			}
			set
			{
				/// completely update list
				Contexts.MaintainInstances<EWSScanError>(DBContext, value, EWSScanError.GetRFLClassSchema(true), EWSScanError.MemberSchema.EWSScanResultDatabaseError, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
			}
		}
		
		// collection relationship write access
		public void ErrorsAdd(MelvoRa.Gemini.SellenorDBCollection<EWSScanError> others)
		{
			/// add items
			Contexts.MaintainInstances<EWSScanError>(DBContext, others, EWSScanError.GetRFLClassSchema(true), EWSScanError.MemberSchema.EWSScanResultDatabaseError, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
		}
		
		/// <summary>
		/// The Errors setter, ErrorsAdd and ErrorsRemove make the same MaintainInstances call and
		/// differ only in the MaintenanceMode passed: Set, Add or Remove.
		/// </summary>
		public void ErrorsRemove(MelvoRa.Gemini.SellenorDBCollection<EWSScanError> others)
		{
			/// remove items
			Contexts.MaintainInstances<EWSScanError>(DBContext, others, EWSScanError.GetRFLClassSchema(true), EWSScanError.MemberSchema.EWSScanResultDatabaseError, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
		}
		
		public EWSScanResultItemInfo ItemInfo
		{
			get
			{
				return Contexts.GetInstance<EWSScanResultItemInfo>(DBContext, m_refItemInfo);
			}
			set
			{
				// write access to relationship, explicitly write related object id
				long wrefTargetID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ItemInfo, m_refItemInfo, wrefTargetID);
				m_refItemInfo = wrefTargetID;
			}
		}
		
		public long ItemInfo_RefID
		{
			// read and write raw, internal object id
			get
			{
				return m_refItemInfo;
			}
			set
			{
				/// write access to reference w/o reflection
				SetChanged(MemberSchema.ItemInfo, m_refItemInfo, value);
				m_refItemInfo = value;
			}
		}
		/////////////////////////////////////////////////////////////////////////
		#endregion


		#region Construction and initialization
		/////////////////////////////////////////////////////////////////////////

		public EWSScanResultDatabase()
		{
			// Defaults: empty strings rather than null, a zero duration, InvalidDateTime for both
			// times, and 0 for every reference ID.
			m_enuDBType = 0L;
			m_wstrDisplayName = string.Empty;
			m_wstrGuid = string.Empty;
			m_durScanDuration = MelvoRa.Cymerel.SellenorDuration.Zero;
			m_datScanEndTime = MelvoRa.Cymerel.SellenorDateTime.InvalidDateTime;
			m_datScanStartTime = MelvoRa.Cymerel.SellenorDateTime.InvalidDateTime;
			m_refAttachmentInfo = 0L;
			m_refBodyInfo = 0L;
			m_refEWSScanResultServer = 0L;
			m_refItemInfo = 0L;
		}

		/// <summary>
		/// Only the six scalar fields are copied; the four reference IDs keep their default of 0
		/// rather than the source's IDs.
		/// </summary>
		public EWSScanResultDatabase(EWSScanResultDatabase other)
		: base(other)
		{
			/// copy constructor, copies all direct members
			m_enuDBType = other.m_enuDBType;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_wstrGuid = other.m_wstrGuid;
			m_durScanDuration = other.m_durScanDuration;
			m_datScanEndTime = other.m_datScanEndTime;
			m_datScanStartTime = other.m_datScanStartTime;
		}

		/// <summary>
		/// Hides the base method so callers get this class's schema, with its elements registered
		/// unless ignoreInitialization is true.
		/// </summary>
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/////////////////////////////////////////////////////////////////////////

		public override SellenorRFLSchema Schema
		{
			get
			{
				// Returns the static field directly without calling InitSchema, so it is null if
				// no schema request has run yet.
				return _schema;
			}
		}

		/////////////////////////////////////////////////////////////////////////

		/// create copy of requested type via SellenorReflection.CloneRFL()
		public new EWSScanResultDatabase Clone()
		{
			// Goes through the virtual CloneRFL, which this class overrides to call the copy
			// constructor, and casts the result back to this type.
			return (EWSScanResultDatabase)((SellenorReflection)this).CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new EWSScanResultDatabase(this);
		}

		// static SellenorReflection factory invoked via SellenorRFLSchema
		private static SellenorReflection CreateRFL()
		{
			// Invoked through the factory registered in InitSchema; the instance carries the
			// parameterless constructor's defaults.
			return new EWSScanResultDatabase();
		}

		/////////////////////////////////////////////////////////////////////////
		#endregion
	}
}
