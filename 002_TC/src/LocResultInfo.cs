/*
 * Holds one result record, a long, a string and a configuration key, as a reflected entity built
 * on SellenorDBEntityTC. A static schema is created lazily by InitSchema and shared by every
 * instance, and it describes the three members. Each property setter reports its change against
 * that member's schema element. CreateRFL gives the schema a way to build blank instances, while
 * Clone goes through the copy constructor.
 */
using System;
using MelvoRa.Gemini;

namespace TC
{
	public class LocResultInfo : SellenorDBEntityTC
	{ // LocResultInfo Class
		#region Schema Support

		#region Schema
		/// <summary>
		/// Shared by all instances and null until InitSchema first runs. Schema returns this field
		/// as it stands, so it stays null until ClassSchema or GetRFLClassSchema has been called.
		/// </summary>
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Initialize Schema for this Rfl
		/// </summary>
		private static void InitSchema( bool ignoreInitialization )
		{ // InitSchema
			if ( null == _schema )
			{ // Initialize Schema
				_schema = SellenorRFLSchema.Create( CreateRFL, "lcri", "LocResultInfo", "urn:schemas:group-ag:content-classes:locresultinfo", "LocResultInfo", typeof (LocResultInfo).Namespace);
			} // Initialize Schema

			// The members are added only once, because Complete is set after the last element and
			// later calls skip this block. If ignoreInitialization is true, the caller gets a
			// schema that exists but is empty, and the MemberSchema elements stay null.
			if ( !(ignoreInitialization || _schema.Complete))
			{ // Initialize
				// Requesting the base schema with false makes sure the parent is fully initialized
				// before this schema links to it.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "lcri";
				_schema.Tags["cppsetter"] = "true";

				MemberSchema.AsLong = _schema.AddSchemaElement( typeof (Int64), "AsLong", 0 );
				MemberSchema.AsString = _schema.AddSchemaElement( typeof (string), "AsString", 0 );
				MemberSchema.ConfigurationKey = _schema.AddSchemaElement( typeof (string), "ConfigurationKey", 0 );
				
				_schema.Complete = true;
			} // Initialize
		} // InitSchema
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{ // class MemberSchema

			public static SellenorRFLSchemaElement AsLong { get; internal set; }
			public static SellenorRFLSchemaElement AsString { get; internal set; }
			public static SellenorRFLSchemaElement ConfigurationKey { get; internal set; }
		} // class MemberSchema
		#endregion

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
		public LocResultInfo()
		{
			m_lngAsLong = 0;
			m_strAsString = "";
			m_strConfigurationKey = "";
		} // LocResultInfo

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="other">original to copy from</param>
		public LocResultInfo( LocResultInfo other )
			: base(other)
		{
			m_lngAsLong = other.m_lngAsLong;
			m_strAsString = other.m_strAsString;
			m_strConfigurationKey = other.m_strConfigurationKey;
		} // LocResultInfo

		#endregion

		#region ICloneable Implementation
		public LocResultInfo Clone()
		{
			// The cast holds because CloneRFL in this class builds a new LocResultInfo through the
			// copy constructor.
			return (LocResultInfo) CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new LocResultInfo( this );
		}
		private static SellenorReflection CreateRFL()
		{
			return new LocResultInfo();
		}
		#endregion

		#region Members
		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_lngAsLong;
		public long AsLong
		{ // AsLong
			get { return m_lngAsLong; }
			// SetChanged gets the old value before the field is overwritten. If the two lines were
			// swapped, it would receive the new value twice.
			set { SetChanged( MemberSchema.AsLong, m_lngAsLong, value );
				m_lngAsLong = value; }
		} // AsLong

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private string m_strAsString;
		public string AsString
		{ // AsString
			get { return m_strAsString; }
			set { SetChanged( MemberSchema.AsString, m_strAsString, value );
				m_strAsString = value; }
		} // AsString

		[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
		private string m_strConfigurationKey;
		public string ConfigurationKey
		{ // ConfigurationKey
			get { return m_strConfigurationKey; }
			set { SetChanged( MemberSchema.ConfigurationKey, m_strConfigurationKey, value );
				m_strConfigurationKey = value; }
		} // ConfigurationKey
		#endregion

	} // class LocResultInfo
} // ns TC
