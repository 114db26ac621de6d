/*
 * Defines a database entity that holds one user's data string, username and last-seen time, and
 * registers it with the Gemini reflection schema. InitSchema builds the static schema lazily on
 * the first GetRFLClassSchema or ClassSchema call. That call also fills the MemberSchema elements
 * that every property setter passes to SetChanged for change tracking. New instances come from
 * CreateRFL, which is handed to the schema factory, and copies come from Clone through CloneRFL
 * and the copy constructor.
 */
using System.Diagnostics;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace DBSchema
{
	public class UserSpecificData : SellenorDBEntity
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorDateTime m_datLastSeen;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrUserdata;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrUsername;

		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Creates the schema on the first call. With ignoreInitialization true it stops there and
		/// leaves an unfilled schema. Otherwise it sets the parent and adds the elements once, and
		/// because Complete is set last, later calls return before adding them again.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "usrspdat", "UserSpecificData", "urn:schemas:group-ag:content-classes:userspecificdata", "UserSpecificData", typeof(UserSpecificData).Namespace);
			if (ignoreInitialization || _schema.Complete)
				return;
			_schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
			_schema.Tags["dbbased"] = "userdata";
			_schema.Tags["classkey"] = "usrspdat";
			MemberSchema.LastSeen = _schema.AddSchemaElement(typeof(SellenorDateTime), "LastSeen", 0L);
			MemberSchema.Userdata = _schema.AddSchemaElement(typeof(string), "Userdata", 0L);
			MemberSchema.Username = _schema.AddSchemaElement(typeof(string), "Username", 0L);
			MemberSchema.Username.Tags["DBSize"] = "100";
			_schema.Complete = true;
		}

		public SellenorDateTime LastSeen
		{
			get
			{
				return m_datLastSeen;
			}
			set
			{
				// SetChanged runs before the assignment so that it receives both the old value and
				// the new one.
				SetChanged(MemberSchema.LastSeen, m_datLastSeen, value);
				m_datLastSeen = value;
			}
		}

		public string Userdata
		{
			get
			{
				return m_wstrUserdata;
			}
			set
			{
				SetChanged(MemberSchema.Userdata, m_wstrUserdata, value);
				m_wstrUserdata = value;
			}
		}

		public string Username
		{
			get
			{
				return m_wstrUsername;
			}
			set
			{
				SetChanged(MemberSchema.Username, m_wstrUsername, value);
				m_wstrUsername = value;
			}
		}

		/// <summary>
		/// LastSeen starts as InvalidDateTime, and both strings start empty rather than null.
		/// </summary>
		public UserSpecificData()
		{
			m_datLastSeen = SellenorDateTime.InvalidDateTime;
			m_wstrUserdata = "";
			m_wstrUsername = "";
		}

		public UserSpecificData(global::DBSchema.UserSpecificData other)
			: base((SellenorDBEntity)other)
		{
			m_datLastSeen = other.m_datLastSeen;
			m_wstrUserdata = other.m_wstrUserdata;
			m_wstrUsername = other.m_wstrUsername;
		}

		public static SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);

		/// <summary>
		/// ClassSchema calls this with false, so it returns a filled schema. Passing true only
		/// guarantees that the schema object exists.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the static field as it stands, so it is null until some call has run InitSchema.
		/// </summary>
		public override SellenorRFLSchema Schema => _schema;

		public global::DBSchema.UserSpecificData Clone()
		{
			return (global::DBSchema.UserSpecificData)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new global::DBSchema.UserSpecificData(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new global::DBSchema.UserSpecificData();
		}

		public class MemberSchema : SellenorDBEntity.MemberSchema
		{
			public static SellenorRFLSchemaElement LastSeen
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement Userdata
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement Username
			{
				get;
				internal set;
			}

			public MemberSchema()
			{
			}
		}
	}
}
