/*
 * Describes an action that carries a header tag name and value plus two flags, NoCustomPrefix and
 * Prepend. InitSchema creates the schema once and, on full initialization, links it to ActionBase,
 * adds class key and language tags and four member elements, then marks it complete. The
 * properties feed their element, old value and new value to SetChanged. A new instance starts with
 * false flags and empty strings, and Clone returns a field-by-field copy made through CloneRFL.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC {
	public class ActionXHeader : ActionBase {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnNoCustomPrefix;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnPrepend;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrTagName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrTagValue;
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(
					new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"acxh", "ActionXHeader", "urn:schemas:group-ag:content-classes:actionxheader",
					nameof(ActionXHeader), typeof(ActionXHeader).Namespace);
			}
			// The early return keeps repeated calls cheap and prevents the four elements from
			// being added twice once Complete is true.
			if (ignoreInitialization || _schema.Complete) return;

			_schema.Parent = ActionBase.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "acxh";
			// Unlike the other actions here, this schema also gets a language tag, whose value is
			// passed as it stands.
			_schema.Tags["language"] = "lss";
			MemberSchema.NoCustomPrefix = _schema.AddSchemaElement(typeof(bool), "NoCustomPrefix", 0L);
			MemberSchema.Prepend = _schema.AddSchemaElement(typeof(bool), "Prepend", 0L);
			MemberSchema.TagName = _schema.AddSchemaElement(typeof(string), "TagName", 0L);
			MemberSchema.TagValue = _schema.AddSchemaElement(typeof(string), "TagValue", 0L);
			_schema.Complete = true;
		}

		public class MemberSchema : ActionBase.MemberSchema {
			public static SellenorRFLSchemaElement NoCustomPrefix { get; internal set; }
			public static SellenorRFLSchemaElement Prepend { get; internal set; }
			public static SellenorRFLSchemaElement TagName { get; internal set; }
			public static SellenorRFLSchemaElement TagValue { get; internal set; }
		}

		public bool NoCustomPrefix {
			get {
				return m_blnNoCustomPrefix;
			}
			set {
				base.SetChanged(MemberSchema.NoCustomPrefix, m_blnNoCustomPrefix, value);
				m_blnNoCustomPrefix = value;
			}
		}

		public bool Prepend {
			get {
				return m_blnPrepend;
			}
			set {
				base.SetChanged(MemberSchema.Prepend, m_blnPrepend, value);
				m_blnPrepend = value;
			}
		}

		public string TagName {
			get {
				return m_wstrTagName;
			}
			set {
				base.SetChanged(MemberSchema.TagName, m_wstrTagName, value);
				m_wstrTagName = value;
			}
		}

		public string TagValue {
			get {
				return m_wstrTagValue;
			}
			set {
				base.SetChanged(MemberSchema.TagValue, m_wstrTagValue, value);
				m_wstrTagValue = value;
			}
		}

		public ActionXHeader () : base () {
			m_blnNoCustomPrefix = false;
			m_blnPrepend = false;
			m_wstrTagName = "";
			m_wstrTagValue = "";
		}

		public ActionXHeader (ActionXHeader other) : base (other) {
			m_blnNoCustomPrefix = other.m_blnNoCustomPrefix;
			m_blnPrepend = other.m_blnPrepend;
			m_wstrTagName = other.m_wstrTagName;
			m_wstrTagValue = other.m_wstrTagValue;
		}

		/// <summary>
		/// ClassSchema always asks for full initialization, while GetRFLClassSchema(true) may hand
		/// back a schema with no members. Code that needs the MemberSchema elements should
		/// therefore go through ClassSchema.
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return ActionXHeader.GetRFLClassSchema (ignoreInitialization: false); } }
		public static SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}

		public new ActionXHeader Clone () {
			return (ActionXHeader)CloneRFL ();
		}

		/// <summary>
		/// This is the virtual copy hook used by Clone. It delegates to the copy constructor, so
		/// the four fields here are carried over, plus whatever base(other) copies.
		/// </summary>
		public override SellenorReflection CloneRFL () {
			return new ActionXHeader (this);
		}

		private static SellenorReflection CreateRFL () {
			return new ActionXHeader ();
		}
	}
}
