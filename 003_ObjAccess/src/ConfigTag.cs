/*
 * Describes a stored record made of two general long slots, two general string slots and a long
 * KeyId, using the on-demand schema pattern. ClassSchema or GetRFLClassSchema runs InitSchema,
 * which creates the schema and, on its full pass, adds the five elements and links the base class
 * schema as parent. Setters hand each element, old value and new value to SetChanged before
 * storing, and Clone goes through CloneRFL and the copy constructor.
 */
#region Import directives

using System;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

using MelvoRa.Gemini;

#endregion

namespace ObjAccess {
	#region ConfigTag

	public class ConfigTag : SellenorDBEntityObjAccess {
		#region MemberSchema
		public class MemberSchema : SellenorDBEntityObjAccess.MemberSchema {

			public static SellenorRFLSchemaElement DataLng1 { get; internal set; }
			public static SellenorRFLSchemaElement DataLng2 { get; internal set; }
			public static SellenorRFLSchemaElement DataStr1 { get; internal set; }
			public static SellenorRFLSchemaElement DataStr2 { get; internal set; }
			public static SellenorRFLSchemaElement KeyId { get; internal set; }

		} // class
		#endregion MemberSchema

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngDataLng1;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngDataLng2;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDataStr1;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDataStr2;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuKeyId;

		#region Constants

		private static SellenorRFLSchema _schema = null;

		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(
					CreateRFL, "ctag", "ConfigTag",
					"urn:schemas:group-ag:content-classes:configtag",
					"ConfigTag", typeof(ConfigTag).Namespace);
			}
			// Skipped when ignoreInitialization is true or the schema is already Complete, so the
			// elements are added only once.
			if (!ignoreInitialization && !_schema.Complete) { // init now complete schema
				_schema.Parent = SellenorDBEntityObjAccess.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "ctag";
				MemberSchema.DataLng1 = _schema.AddSchemaElement(
					typeof(System.Int64),
					"DataLng1", 0);
				MemberSchema.DataLng2 = _schema.AddSchemaElement(
					typeof(System.Int64),
					"DataLng2", 0);
				MemberSchema.DataStr1 = _schema.AddSchemaElement(
					typeof(System.String),
					"DataStr1", 0);
				MemberSchema.DataStr2 = _schema.AddSchemaElement(
					typeof(System.String),
					"DataStr2", 0);
				MemberSchema.KeyId = _schema.AddSchemaElement(
					typeof(System.Int64),
					"KeyId", 0);
				// Only KeyId gets the enum-type tag, with the name ConfigTagKey; DataLng1 and
				// DataLng2 carry no tags.
				MemberSchema.KeyId.Tags["gemini::enumtypename"] = "ConfigTagKey";
				_schema.Complete = true;
			}
		}
		#endregion Constants

		public long DataLng1 {
			get { return m_lngDataLng1; }
			set {
				// The old value is passed before the field is overwritten; swapping these two
				// lines would hand SetChanged the new value twice.
				base.SetChanged(MemberSchema.DataLng1, m_lngDataLng1, value);
				m_lngDataLng1 = value;
			}
		}

		public long DataLng2 {
			get { return m_lngDataLng2; }
			set {
				base.SetChanged(MemberSchema.DataLng2, m_lngDataLng2, value);
				m_lngDataLng2 = value;
			}
		}

		public string DataStr1 {
			get { return m_wstrDataStr1; }
			set {
				base.SetChanged(MemberSchema.DataStr1, m_wstrDataStr1, value);
				m_wstrDataStr1 = value;
			}
		}

		public string DataStr2 {
			get { return m_wstrDataStr2; }
			set {
				base.SetChanged(MemberSchema.DataStr2, m_wstrDataStr2, value);
				m_wstrDataStr2 = value;
			}
		}

		public long KeyId {
			get { return m_enuKeyId; }
			set {
				base.SetChanged(MemberSchema.KeyId, m_enuKeyId, value);
				m_enuKeyId = value;
			}
		}

		public static SellenorRFLSchema ClassSchema {
			get { return GetRFLClassSchema(false); }
		}

		public static SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Reads the static field directly, so it stays null until a static schema accessor has
		/// run.
		/// </summary>
		public override SellenorRFLSchema Schema {
			get { return _schema; }
		}

		/// <summary>
		/// Longs start at zero and strings start empty, never null.
		/// </summary>
		public ConfigTag()
			: base()
		{

			m_lngDataLng1 = (long)0;
			m_lngDataLng2 = (long)0;
			m_wstrDataStr1 = "";
			m_wstrDataStr2 = "";
			m_enuKeyId = (long)0;

		}

		/// <summary>
		/// Copies the fields directly rather than through the setters, so the copy makes no
		/// SetChanged calls.
		/// </summary>
		public ConfigTag(ConfigTag other)
			: base(other)
		{
			m_lngDataLng1 = other.m_lngDataLng1;
			m_lngDataLng2 = other.m_lngDataLng2;
			m_wstrDataStr1 = other.m_wstrDataStr1;
			m_wstrDataStr2 = other.m_wstrDataStr2;
			m_enuKeyId = other.m_enuKeyId;
		}

		public new ConfigTag Clone() {
			return (ConfigTag) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL() {
			return new ConfigTag(this);
		}

		private static SellenorReflection CreateRFL() {
			return new ConfigTag();
		}

	} // class
	#endregion
} // namespace
