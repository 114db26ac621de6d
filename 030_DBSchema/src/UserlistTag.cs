/*
 * Defines a generic user-list tag entity with two long data slots, two string data slots and a
 * long KeyID, none of which this class interprets. Each setter reports the old and new value to
 * SetChanged under its MemberSchema element before storing the new value. Those elements exist
 * only after InitSchema has run through GetRFLClassSchema or ClassSchema. This class has no
 * relation elements, so building its schema needs only the parent SellenorDBEntity schema and no
 * other entity's.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace DBSchema
{
	public class UserlistTag : SellenorDBEntity
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngDataLng1;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngDataLng2;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDataStr1;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDataStr2;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngKeyID;

		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Works in two stages. It creates the schema on the first call, then fills it unless
		/// ignoreInitialization is true or Complete is already set. Setting Complete after the last
		/// element keeps the five elements from being added twice.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "ultag", "UserlistTag", "urn:schemas:group-ag:content-classes:userlisttag", "UserlistTag", typeof(UserlistTag).Namespace);
			if (ignoreInitialization || _schema.Complete)
				return;
			_schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
			_schema.Tags["dbbased"] = "userlist";
			_schema.Tags["classkey"] = "ultag";
			MemberSchema.DataLng1 = _schema.AddSchemaElement(typeof(long), "DataLng1", 0L);
			MemberSchema.DataLng2 = _schema.AddSchemaElement(typeof(long), "DataLng2", 0L);
			MemberSchema.DataStr1 = _schema.AddSchemaElement(typeof(string), "DataStr1", 0L);
			MemberSchema.DataStr1.Tags["DBSize"] = "1024";
			MemberSchema.DataStr2 = _schema.AddSchemaElement(typeof(string), "DataStr2", 0L);
			MemberSchema.DataStr2.Tags["DBSize"] = "1024";
			MemberSchema.KeyID = _schema.AddSchemaElement(typeof(long), "KeyID", 0L);
			_schema.Complete = true;
		}

		public long DataLng1
		{
			get
			{
				return m_lngDataLng1;
			}
			set
			{
				// SetChanged has to come before the assignment, because afterwards the old value
				// would no longer be available to pass.
				SetChanged(MemberSchema.DataLng1, m_lngDataLng1, value);
				m_lngDataLng1 = value;
			}
		}

		public long DataLng2
		{
			get
			{
				return m_lngDataLng2;
			}
			set
			{
				SetChanged(MemberSchema.DataLng2, m_lngDataLng2, value);
				m_lngDataLng2 = value;
			}
		}

		public string DataStr1
		{
			get
			{
				return m_wstrDataStr1;
			}
			set
			{
				SetChanged(MemberSchema.DataStr1, m_wstrDataStr1, value);
				m_wstrDataStr1 = value;
			}
		}

		public string DataStr2
		{
			get
			{
				return m_wstrDataStr2;
			}
			set
			{
				SetChanged(MemberSchema.DataStr2, m_wstrDataStr2, value);
				m_wstrDataStr2 = value;
			}
		}

		public long KeyID
		{
			get
			{
				return m_lngKeyID;
			}
			set
			{
				SetChanged(MemberSchema.KeyID, m_lngKeyID, value);
				m_lngKeyID = value;
			}
		}

		/// <summary>
		/// Both numeric data slots and KeyID start at 0, and both strings start empty rather than
		/// null.
		/// </summary>
		public UserlistTag()
		{
			m_lngDataLng1 = 0L;
			m_lngDataLng2 = 0L;
			m_wstrDataStr1 = "";
			m_wstrDataStr2 = "";
			m_lngKeyID = 0L;
		}

		/// <summary>
		/// Copies all five data slots after the base copy, so a clone matches its source in every
		/// field this class declares.
		/// </summary>
		public UserlistTag(global::DBSchema.UserlistTag other)
			: base((SellenorDBEntity)other)
		{
			m_lngDataLng1 = other.m_lngDataLng1;
			m_lngDataLng2 = other.m_lngDataLng2;
			m_wstrDataStr1 = other.m_wstrDataStr1;
			m_wstrDataStr2 = other.m_wstrDataStr2;
			m_lngKeyID = other.m_lngKeyID;
		}

		public static SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the static field directly without initializing it, so it is null if InitSchema
		/// has never run.
		/// </summary>
		public override SellenorRFLSchema Schema => _schema;

		/// <summary>
		/// The cast holds because CloneRFL below returns a new UserlistTag built by the copy
		/// constructor.
		/// </summary>
		public global::DBSchema.UserlistTag Clone()
		{
			return (global::DBSchema.UserlistTag)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new global::DBSchema.UserlistTag(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new global::DBSchema.UserlistTag();
		}

		public class MemberSchema : SellenorDBEntity.MemberSchema
		{
			public static SellenorRFLSchemaElement DataLng1
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement DataLng2
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement DataStr1
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement DataStr2
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement KeyID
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
