/*
 * Describes one summary record tied to a location key and a server name. It holds two object ids,
 * two timestamps and a summary id, as a reflected entity built on SellenorDBEntityTC. A lazily
 * built static schema, shared by all instances, names these seven members and tags the two string
 * members with DBSize values. Each property setter passes the old and new value to SetChanged
 * along with its schema element. The schema keeps CreateRFL as its factory for blank instances,
 * while Clone goes through the copy constructor.
 */
using System;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TC
{
	public class LocSummaryInfo : SellenorDBEntityTC
	{ // LocSummaryInfo Class
		#region Schema Support

		#region Schema
		/// <summary>
		/// Null until InitSchema first runs. Schema returns this field directly, so it depends on
		/// ClassSchema or GetRFLClassSchema having been called earlier.
		/// </summary>
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Initialize Schema for this Rfl
		/// </summary>
		private static void InitSchema( bool ignoreInitialization )
		{ // InitSchema
			if ( null == _schema )
			{ // Initialize Schema
				_schema = SellenorRFLSchema.Create( CreateRFL, "lsi", "LocSummaryInfo", "urn:schemas:group-ag:content-classes:locsummaryinfo", "LocSummaryInfo", typeof (LocSummaryInfo).Namespace);
			} // Initialize Schema

			// Elements are added once, because Complete is set only after the last one and repeat
			// calls skip this block. With ignoreInitialization true, the created schema stays
			// empty and each MemberSchema property keeps its null value.
			if ( !(ignoreInitialization || _schema.Complete))
			{ // Initialize
				// Fetching the parent with false forces the base class schema to be completed
				// before this schema links to it.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "lsi";
				_schema.Tags["cppsetter"] = "true";

				MemberSchema.LastColSumData = _schema.AddSchemaElement( typeof (SellenorDateTime), "LastColSumData", 0 );
				MemberSchema.LastCommittedObjectId = _schema.AddSchemaElement( typeof (Int64), "LastCommittedObjectId", 0 );
				MemberSchema.LastSeenObjectId = _schema.AddSchemaElement( typeof (Int64), "LastSeenObjectId", 0 );
				MemberSchema.LastSummary = _schema.AddSchemaElement( typeof (SellenorDateTime), "LastSummary", 0 );
				MemberSchema.LocationKey = _schema.AddSchemaElement( typeof (string), "LocationKey", 0 );
				// The tag is set on the element that was just returned, so it must follow its
				// AddSchemaElement call. LocationKey gets 40 and ServerName gets 20, and no other
				// element here carries a DBSize tag.
				MemberSchema.LocationKey.Tags["DBSize"] = "40";
				MemberSchema.ServerName = _schema.AddSchemaElement( typeof (string), "ServerName", 0 );
				MemberSchema.ServerName.Tags["DBSize"] = "20";
				MemberSchema.SummaryId = _schema.AddSchemaElement( typeof (Int64), "SummaryId", 0 );
				
				_schema.Complete = true;
			} // Initialize
		} // InitSchema
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{ // class MemberSchema

			public static SellenorRFLSchemaElement LastColSumData { get; internal set; }
			public static SellenorRFLSchemaElement LastCommittedObjectId { get; internal set; }
			public static SellenorRFLSchemaElement LastSeenObjectId { get; internal set; }
			public static SellenorRFLSchemaElement LastSummary { get; internal set; }
			public static SellenorRFLSchemaElement LocationKey { get; internal set; }
			public static SellenorRFLSchemaElement ServerName { get; internal set; }
			public static SellenorRFLSchemaElement SummaryId { get; internal set; }
		} // class MemberSchema
		#endregion

		/// <summary>
		/// Passes false, so reading ClassSchema always runs full initialization.
		/// GetRFLClassSchema(true), by contrast, may return a schema with no elements.
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema( false ); } }
		public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
		{
			InitSchema( ignoreInitialization );
			return _schema;
		}
		public override SellenorRFLSchema Schema { get { return _schema; } }
		#endregion

		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		public LocSummaryInfo()
		{
			// Both timestamps start as SellenorDateTime.InvalidDateTime rather than a real date.
			// The ids start at 0 and the strings as empty. This is the state that CreateRFL hands
			// to the schema for new instances.
			m_datLastColSumData = SellenorDateTime.InvalidDateTime;
			m_lngLastCommittedObjectId = 0;
			m_lngLastSeenObjectId = 0;
			m_datLastSummary = SellenorDateTime.InvalidDateTime;
			m_wstrLocationKey = "";
			m_wstrServerName = "";
			m_lngSummaryId = 0;
		} // LocSummaryInfo

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="other">original to copy from</param>
		public LocSummaryInfo( LocSummaryInfo other )
			: base(other)
		{
			// The base copy constructor runs first through base(other). Then all seven fields are
			// taken from other, so a clone starts with the same values.
			m_datLastColSumData = other.m_datLastColSumData;
			m_lngLastCommittedObjectId = other.m_lngLastCommittedObjectId;
			m_lngLastSeenObjectId = other.m_lngLastSeenObjectId;
			m_datLastSummary = other.m_datLastSummary;
			m_wstrLocationKey = other.m_wstrLocationKey;
			m_wstrServerName = other.m_wstrServerName;
			m_lngSummaryId = other.m_lngSummaryId;
		} // LocSummaryInfo

		#endregion

		#region ICloneable Implementation
		public LocSummaryInfo Clone()
		{
			// The cast holds because CloneRFL is overridden below to return a LocSummaryInfo built
			// by the copy constructor.
			return (LocSummaryInfo) CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new LocSummaryInfo( this );
		}
		private static SellenorReflection CreateRFL()
		{
			return new LocSummaryInfo();
		}
		#endregion

		#region Members
		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private SellenorDateTime m_datLastColSumData;
		public SellenorDateTime LastColSumData
		{ // LastColSumData
			get { return m_datLastColSumData; }
			// SetChanged runs before the assignment so it still sees the previous timestamp. Every
			// setter in this class keeps the same order.
			set { SetChanged( MemberSchema.LastColSumData, m_datLastColSumData, value );
				m_datLastColSumData = value; }
		} // LastColSumData

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_lngLastCommittedObjectId;
		public long LastCommittedObjectId
		{ // LastCommittedObjectId
			get { return m_lngLastCommittedObjectId; }
			set { SetChanged( MemberSchema.LastCommittedObjectId, m_lngLastCommittedObjectId, value );
				m_lngLastCommittedObjectId = value; }
		} // LastCommittedObjectId

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_lngLastSeenObjectId;
		public long LastSeenObjectId
		{ // LastSeenObjectId
			get { return m_lngLastSeenObjectId; }
			set { SetChanged( MemberSchema.LastSeenObjectId, m_lngLastSeenObjectId, value );
				m_lngLastSeenObjectId = value; }
		} // LastSeenObjectId

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private SellenorDateTime m_datLastSummary;
		public SellenorDateTime LastSummary
		{ // LastSummary
			get { return m_datLastSummary; }
			set { SetChanged( MemberSchema.LastSummary, m_datLastSummary, value );
				m_datLastSummary = value; }
		} // LastSummary

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private string m_wstrLocationKey;
		public string LocationKey
		{ // LocationKey
			get { return m_wstrLocationKey; }
			set { SetChanged( MemberSchema.LocationKey, m_wstrLocationKey, value );
				m_wstrLocationKey = value; }
		} // LocationKey

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private string m_wstrServerName;
		public string ServerName
		{ // ServerName
			get { return m_wstrServerName; }
			set { SetChanged( MemberSchema.ServerName, m_wstrServerName, value );
				m_wstrServerName = value; }
		} // ServerName

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_lngSummaryId;
		public long SummaryId
		{ // SummaryId
			get { return m_lngSummaryId; }
			set { SetChanged( MemberSchema.SummaryId, m_lngSummaryId, value );
				m_lngSummaryId = value; }
		} // SummaryId
		#endregion

	} // class LocSummaryInfo
} // ns TC
