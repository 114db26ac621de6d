/*
 * Holds a single data source entry made of four strings: a data source key, a name, a user
 * identifier and a value. Each string is kept in a private field and reported to SetChanged when
 * set. The static schema follows the same create-then-fill pattern as the other entity classes,
 * but with no relations, so filling it needs only the base entity schema. Instances come from
 * CreateRFL through the schema, or from the copy constructor that CloneRFL calls.
 */
using MelvoRa.Gemini;
using System;
using System.Diagnostics;

namespace TC
{
	// TrailerDataSourceEntry
	public class TrailerDataSourceEntry : SellenorDBEntityTC
	{
		#region Schema Methods
		#pragma warning disable 0169
		private static SellenorRFLSchema _schema;
		#pragma warning restore 0169
		/// <summary>
		/// Called with true, it only creates the schema object; called with false, it adds the four
		/// string elements once and sets Complete.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			// Schema: TrailerDataSourceEntry
			if (_schema == null)
			{
				#region create schema
				{
					_schema = SellenorRFLSchema.Create(CreateRFL, "trdse", "TrailerDataSourceEntry", "urn:schemas:group-ag:content-classes:trailerdatasourceentry", "TrailerDataSourceEntry", typeof(TrailerDataSourceEntry).Namespace);
				}
				#endregion
			}

			if(!ignoreInitialization && !_schema.Complete)
			{
				#region initialize schema
				{
					_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

					// Only the classkey tag is set for this class.
					_schema.Tags["classkey"] = "trdse";
				
					MemberSchema.DataSourceKey = _schema.AddSchemaElement(typeof(String), "DataSourceKey", 0);

					MemberSchema.Name = _schema.AddSchemaElement(typeof(String), "Name", 0);

					MemberSchema.UserIdentifier = _schema.AddSchemaElement(typeof(String), "UserIdentifier", 0);

					MemberSchema.Value = _schema.AddSchemaElement(typeof(String), "Value", 0);


					_schema.Complete = true;
				}
				#endregion
			}
		}

		/// <summary>
		/// These four elements stay null until a call with false has filled the schema; the setters
		/// pass them to SetChanged.
		/// </summary>
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			#region Member Variables
			public static SellenorRFLSchemaElement DataSourceKey { get; internal set; }
			public static SellenorRFLSchemaElement Name { get; internal set; }
			public static SellenorRFLSchemaElement UserIdentifier { get; internal set; }
			public static SellenorRFLSchemaElement Value { get; internal set; }
			#endregion
		}
		#endregion

		#region Member Variables

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrDataSourceKey;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrUserIdentifier;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrValue;
		#endregion

		#region Default Constructor
		/// <summary>
		/// All strings start as empty rather than null.
		/// </summary>
		public TrailerDataSourceEntry()
		{
			m_wstrDataSourceKey = String.Empty;
			m_wstrName = String.Empty;
			m_wstrUserIdentifier = String.Empty;
			m_wstrValue = String.Empty;
		}
		#endregion

		#region Copy Constructor
		/// <summary>
		/// Strings are immutable, so sharing the references with other gives a copy whose values
		/// cannot be changed through the original.
		/// </summary>
		public TrailerDataSourceEntry(TrailerDataSourceEntry other) : base(other)
		{
			m_wstrDataSourceKey = other.m_wstrDataSourceKey;
			m_wstrName = other.m_wstrName;
			m_wstrUserIdentifier = other.m_wstrUserIdentifier;
			m_wstrValue = other.m_wstrValue;
		}
		#endregion

		#region Properties
		public String DataSourceKey
		{
			get { return m_wstrDataSourceKey; }
			set
			{
				// The old value is passed before the field is replaced, so SetChanged sees both
				// values.
				SetChanged(MemberSchema.DataSourceKey, m_wstrDataSourceKey, value);
				m_wstrDataSourceKey = value;
			}
		}
		public String Name
		{
			get { return m_wstrName; }
			set
			{
				SetChanged(MemberSchema.Name, m_wstrName, value);
				m_wstrName = value;
			}
		}
		public String UserIdentifier
		{
			get { return m_wstrUserIdentifier; }
			set
			{
				SetChanged(MemberSchema.UserIdentifier, m_wstrUserIdentifier, value);
				m_wstrUserIdentifier = value;
			}
		}
		public String Value
		{
			get { return m_wstrValue; }
			set
			{
				SetChanged(MemberSchema.Value, m_wstrValue, value);
				m_wstrValue = value;
			}
		}

		public static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}
		/// <summary>
		/// Returns the schema even when ignoreInitialization has left it unfilled, so a caller
		/// passing true cannot use the MemberSchema elements yet.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		/// <summary>
		/// Returns the field directly, without calling InitSchema.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}
		
		public new TrailerDataSourceEntry Clone()
		{
			return (TrailerDataSourceEntry)CloneRFL();
		}
		/// <summary>
		/// Builds the copy through the copy constructor; Clone above casts the result back to this
		/// class.
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new TrailerDataSourceEntry(this);
		}
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create; it returns an instance with all strings
		/// empty.
		/// </summary>
		static private SellenorReflection CreateRFL()
		{
			return new TrailerDataSourceEntry();
		}
		#endregion

	}
}
