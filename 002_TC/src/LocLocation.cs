using System;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// Data record for one storage location. Every public setter reports the old and new value to
	/// SetChanged before storing, so the base entity can tell which fields changed.
	/// </summary>
	public class LocLocation : SellenorDBEntityTC
	{ // LocLocation Class
		#region Schema Support

		#region Schema
		/// <summary>
		/// Shared by all instances and built lazily by InitSchema. Schema returns this field as it
		/// stands, so it stays null until ClassSchema or GetRFLClassSchema has run once.
		/// </summary>
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Initialize Schema for this Rfl
		/// </summary>
		private static void InitSchema( bool ignoreInitialization )
		{ // InitSchema
			// The schema object is created only once. Later calls reuse it and at most fill in its
			// elements.
			if ( null == _schema )
			{ // Initialize Schema
				// CreateRFL is handed over as the factory, so the persistence layer builds
				// instances through the default constructor and gets its defaults.
				_schema = SellenorRFLSchema.Create( CreateRFL, "lclc", "LocLocation", "urn:schemas:group-ag:content-classes:loclocation", "LocLocation", typeof (LocLocation).Namespace);
			} // Initialize Schema

			// Elements are added only when the caller does not ask to skip initialization and the
			// schema is not yet marked Complete. With ignoreInitialization true, callers get an
			// empty schema that can be filled in later.
			if ( !(ignoreInitialization || _schema.Complete))
			{ // Initialize
				// The parent schema is requested with initialization, so the base class fields are
				// registered before this class adds its own.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "lclc";
				_schema.Tags["cppsetter"] = "true";

				MemberSchema.AllowedLabels = _schema.AddSchemaElement( typeof (string), "AllowedLabels", 0 );
				MemberSchema.Comment = _schema.AddSchemaElement( typeof (string), "Comment", 0 );
				MemberSchema.ContentCount = _schema.AddSchemaElement( typeof (Int64), "ContentCount", 0 );
				MemberSchema.DatabaseSize = _schema.AddSchemaElement( typeof (Int64), "DatabaseSize", 0 );
				MemberSchema.DatabaseUsage = _schema.AddSchemaElement( typeof (Int64), "DatabaseUsage", 0 );
				MemberSchema.DeletedCount = _schema.AddSchemaElement( typeof (Int64), "DeletedCount", 0 );
				MemberSchema.DisplayName = _schema.AddSchemaElement( typeof (string), "DisplayName", 0 );
				MemberSchema.LastMaintenance = _schema.AddSchemaElement( typeof (SellenorDateTime), "LastMaintenance", 0 );
				MemberSchema.LocType = _schema.AddSchemaElement( typeof (Int64), "LocType", 0 );
				// LocType is stored as Int64, and this tag names the enum type whose values it
				// holds.
				MemberSchema.LocType.Tags["gemini::enumtypename"] = "LocationType";
				MemberSchema.LocationKey = _schema.AddSchemaElement( typeof (string), "LocationKey", 0 );
				MemberSchema.QuarantineSize = _schema.AddSchemaElement( typeof (Int64), "QuarantineSize", 0 );
				MemberSchema.ShowInOutboundQuarantine = _schema.AddSchemaElement( typeof (bool), "ShowInOutboundQuarantine", 0 );
				MemberSchema.ShowInUserQuarantine = _schema.AddSchemaElement( typeof (bool), "ShowInUserQuarantine", 0 );
				MemberSchema.State = _schema.AddSchemaElement( typeof (string), "State", 0 );
				MemberSchema.SummaryCount = _schema.AddSchemaElement( typeof (Int64), "SummaryCount", 0 );
				
				// Set only after every element is added, so a later call with ignoreInitialization
				// false does not add the elements a second time.
				_schema.Complete = true;
			} // Initialize
		} // InitSchema
		/// <summary>
		/// Holds the element handles that the setters pass to SetChanged. Each handle stays null
		/// until InitSchema has filled it in.
		/// </summary>
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{ // class MemberSchema

			public static SellenorRFLSchemaElement AllowedLabels { get; internal set; }
			public static SellenorRFLSchemaElement Comment { get; internal set; }
			public static SellenorRFLSchemaElement ContentCount { get; internal set; }
			public static SellenorRFLSchemaElement DatabaseSize { get; internal set; }
			public static SellenorRFLSchemaElement DatabaseUsage { get; internal set; }
			public static SellenorRFLSchemaElement DeletedCount { get; internal set; }
			public static SellenorRFLSchemaElement DisplayName { get; internal set; }
			public static SellenorRFLSchemaElement LastMaintenance { get; internal set; }
			public static SellenorRFLSchemaElement LocType { get; internal set; }
			public static SellenorRFLSchemaElement LocationKey { get; internal set; }
			public static SellenorRFLSchemaElement QuarantineSize { get; internal set; }
			public static SellenorRFLSchemaElement ShowInOutboundQuarantine { get; internal set; }
			public static SellenorRFLSchemaElement ShowInUserQuarantine { get; internal set; }
			public static SellenorRFLSchemaElement State { get; internal set; }
			public static SellenorRFLSchemaElement SummaryCount { get; internal set; }
		} // class MemberSchema
		#endregion

		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema( false ); } }
		public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
		{
			InitSchema( ignoreInitialization );
			return _schema;
		}
		/// <summary>
		/// Returns the static field without initializing it, so it is null until the class schema
		/// has been requested once.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }
		#endregion

		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		public LocLocation()
		{
			m_strAllowedLabels = "";
			m_strComment = "";
			m_lngContentCount = 0;
			m_gfsDatabaseSize = 0;
			m_lngDatabaseUsage = 0;
			m_lngDeletedCount = 0;
			m_strDisplayName = "";
			m_datLastMaintenance = SellenorDateTime.InvalidDateTime;
			m_enuLocType = 0;
			m_strLocationKey = "";
			m_gfsQuarantineSize = 0;
			m_blnShowInOutboundQuarantine = false;
			m_blnShowInUserQuarantine = false;
			m_wstrState = "";
			// Together these give defaults of empty strings, zero numbers, false flags and an
			// invalid maintenance time.
			m_lngSummaryCount = 0;
			// >>> START GEMINI MOD <<< LocLocation Constructors
			m_blnShowInUserQuarantine = false;
			// Overrides the zero set above, so a new location starts with SummaryCount -1 and not
			// 0. Only the default constructor does this, and the copy constructor keeps whatever
			// the source holds.
			m_lngSummaryCount = -1;
			// >>> STOP GEMINI MOD <<< LocLocation Constructors
		} // LocLocation

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="other">original to copy from</param>
		public LocLocation( LocLocation other )
			: base(other)
		{
			// Fields are assigned directly and not through the setters, so copying marks nothing
			// as changed. Strings are shared references, which is harmless because strings are
			// immutable.
			m_strAllowedLabels = other.m_strAllowedLabels;
			m_strComment = other.m_strComment;
			m_lngContentCount = other.m_lngContentCount;
			m_gfsDatabaseSize = other.m_gfsDatabaseSize;
			m_lngDatabaseUsage = other.m_lngDatabaseUsage;
			m_lngDeletedCount = other.m_lngDeletedCount;
			m_strDisplayName = other.m_strDisplayName;
			m_datLastMaintenance = other.m_datLastMaintenance;
			m_enuLocType = other.m_enuLocType;
			m_strLocationKey = other.m_strLocationKey;
			m_gfsQuarantineSize = other.m_gfsQuarantineSize;
			m_blnShowInOutboundQuarantine = other.m_blnShowInOutboundQuarantine;
			m_blnShowInUserQuarantine = other.m_blnShowInUserQuarantine;
			m_wstrState = other.m_wstrState;
			m_lngSummaryCount = other.m_lngSummaryCount;
		} // LocLocation

		#endregion

		#region ICloneable Implementation
		public LocLocation Clone()
		{
			// The cast always succeeds because CloneRFL here always builds a LocLocation through
			// the copy constructor.
			return (LocLocation) CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new LocLocation( this );
		}
		private static SellenorReflection CreateRFL()
		{
			return new LocLocation();
		}
		#endregion

		#region Members
		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private string m_strAllowedLabels;
		/// <summary>
		/// A comma separated list of the label values that are allowed in this location. If empty, it's allowed for all.
		/// </summary>
		public string AllowedLabels
		{ // AllowedLabels
			get { return m_strAllowedLabels; }
			// SetChanged is called before the field is assigned, so it still sees the old value
			// beside the new one.
			set { SetChanged( MemberSchema.AllowedLabels, m_strAllowedLabels, value );
				m_strAllowedLabels = value; }
		} // AllowedLabels

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private string m_strComment;
		/// <summary>
		/// An arbitrary comment
		/// </summary>
		public string Comment
		{ // Comment
			get { return m_strComment; }
			set { SetChanged( MemberSchema.Comment, m_strComment, value );
				m_strComment = value; }
		} // Comment

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_lngContentCount;
		/// <summary>
		/// The number of contents stored in this location.
		/// </summary>
		public long ContentCount
		{ // ContentCount
			get { return m_lngContentCount; }
			set { SetChanged( MemberSchema.ContentCount, m_lngContentCount, value );
				m_lngContentCount = value; }
		} // ContentCount

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_gfsDatabaseSize;
		/// <summary>
		/// The configured size of this location.
		/// </summary>
		public long DatabaseSize
		{ // DatabaseSize
			get { return m_gfsDatabaseSize; }
			set { SetChanged( MemberSchema.DatabaseSize, m_gfsDatabaseSize, value );
				m_gfsDatabaseSize = value; }
		} // DatabaseSize

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_lngDatabaseUsage;
		/// <summary>
		/// The percentage of the database used, i.e. the used database size divided by the configured database size times 100.
		/// </summary>
		public long DatabaseUsage
		{ // DatabaseUsage
			// Holds a percentage, not a byte count. For example, 30 used out of 120 configured
			// gives 25.
			get { return m_lngDatabaseUsage; }
			set { SetChanged( MemberSchema.DatabaseUsage, m_lngDatabaseUsage, value );
				m_lngDatabaseUsage = value; }
		} // DatabaseUsage

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_lngDeletedCount;
		/// <summary>
		/// The number of deleted contents stored in this location.
		/// </summary>
		public long DeletedCount
		{ // DeletedCount
			get { return m_lngDeletedCount; }
			set { SetChanged( MemberSchema.DeletedCount, m_lngDeletedCount, value );
				m_lngDeletedCount = value; }
		} // DeletedCount

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private string m_strDisplayName;
		/// <summary>
		/// A user presentable name
		/// </summary>
		public string DisplayName
		{ // DisplayName
			get { return m_strDisplayName; }
			set { SetChanged( MemberSchema.DisplayName, m_strDisplayName, value );
				m_strDisplayName = value; }
		} // DisplayName

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private SellenorDateTime m_datLastMaintenance;
		/// <summary>
		/// Timestamp of the last maintenance of this location.
		/// </summary>
		public SellenorDateTime LastMaintenance
		{ // LastMaintenance
			get { return m_datLastMaintenance; }
			set { SetChanged( MemberSchema.LastMaintenance, m_datLastMaintenance, value );
				m_datLastMaintenance = value; }
		} // LastMaintenance

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_enuLocType;
		/// <summary>
		/// Type of the location: contentdb,  unionview or mirror
		/// </summary>
		public long LocType
		{ // LocType
			get { return m_enuLocType; }
			set { SetChanged( MemberSchema.LocType, m_enuLocType, value );
				m_enuLocType = value; }
		} // LocType

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private string m_strLocationKey;
		/// <summary>
		/// A unique key used for mapping locations to storage policy definitions and internally for addressing purposes, e.g. to lookup the actual store in the inbound location pools
		/// </summary>
		public string LocationKey
		{ // LocationKey
			get { return m_strLocationKey; }
			set { SetChanged( MemberSchema.LocationKey, m_strLocationKey, value );
				m_strLocationKey = value; }
		} // LocationKey

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_gfsQuarantineSize;
		/// <summary>
		/// The configured size of quarantine for this location.
		/// </summary>
		public long QuarantineSize
		{ // QuarantineSize
			get { return m_gfsQuarantineSize; }
			set { SetChanged( MemberSchema.QuarantineSize, m_gfsQuarantineSize, value );
				m_gfsQuarantineSize = value; }
		} // QuarantineSize

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private bool m_blnShowInOutboundQuarantine;
		/// <summary>
		/// The flag whether the quarantine of this location should be made availabe for the central outbound QM.
		/// </summary>
		public bool ShowInOutboundQuarantine
		{ // ShowInOutboundQuarantine
			get { return m_blnShowInOutboundQuarantine; }
			set { SetChanged( MemberSchema.ShowInOutboundQuarantine, m_blnShowInOutboundQuarantine, value );
				m_blnShowInOutboundQuarantine = value; }
		} // ShowInOutboundQuarantine

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private bool m_blnShowInUserQuarantine;
		/// <summary>
		/// The flag whether the quarantine of this location should be made availabe for the central user QM.
		/// </summary>
		public bool ShowInUserQuarantine
		{ // ShowInUserQuarantine
			get { return m_blnShowInUserQuarantine; }
			set { SetChanged( MemberSchema.ShowInUserQuarantine, m_blnShowInUserQuarantine, value );
				m_blnShowInUserQuarantine = value; }
		} // ShowInUserQuarantine

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private string m_wstrState;
		/// <summary>
		/// Some token which the Location implementation can interpret.
		/// </summary>
		public string State
		{ // State
			get { return m_wstrState; }
			set { SetChanged( MemberSchema.State, m_wstrState, value );
				m_wstrState = value; }
		} // State

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_lngSummaryCount;
		/// <summary>
		/// The number of object summary entries stored in this location.
		/// </summary>
		public long SummaryCount
		{ // SummaryCount
			get { return m_lngSummaryCount; }
			set { SetChanged( MemberSchema.SummaryCount, m_lngSummaryCount, value );
				m_lngSummaryCount = value; }
		} // SummaryCount
		#endregion

	} // class LocLocation
} // ns TC
