/*
 * Represents a user-list action with two sender flags and a numeric list type stored as long.
 * Schema setup is lazy and one-time: InitSchema links the schema to ActionBase, adds three member
 * elements and marks it complete. After that, each property setter reports old and new values to
 * SetChanged with its element. Cloning copies all three fields through the copy constructor.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC {
	public class ActionUserlist : ActionBase {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnAddMailSender;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnAddSmtpSender;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuListType;
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(
					new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"acul", "ActionUserlist", "urn:schemas:group-ag:content-classes:actionuserlist",
					nameof(ActionUserlist), typeof(ActionUserlist).Namespace);
			}
			if (ignoreInitialization || _schema.Complete) return;

			// Uses false so the parent is requested with full initialization, the same mode
			// ClassSchema uses for this class.
			_schema.Parent = ActionBase.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "acul";
			MemberSchema.AddMailSender = _schema.AddSchemaElement(typeof(bool), "AddMailSender", 0L);
			MemberSchema.AddSmtpSender = _schema.AddSchemaElement(typeof(bool), "AddSmtpSender", 0L);
			MemberSchema.ListType = _schema.AddSchemaElement(typeof(long), "ListType", 0L);
			MemberSchema.ListType.Tags["gemini::enumtypename"] = "UserlistType";
			_schema.Complete = true;
		}

		/// <summary>
		/// Holds the member elements as static properties set only by InitSchema, so they are null
		/// until the schema has been fully initialized once. Inheriting ActionBase.MemberSchema
		/// makes the base members reachable through this name too.
		/// </summary>
		public class MemberSchema : ActionBase.MemberSchema {
			public static SellenorRFLSchemaElement AddMailSender { get; internal set; }
			public static SellenorRFLSchemaElement AddSmtpSender { get; internal set; }
			public static SellenorRFLSchemaElement ListType { get; internal set; }
		}

		public bool AddMailSender {
			get {
				return m_blnAddMailSender;
			}
			set {
				base.SetChanged(MemberSchema.AddMailSender, m_blnAddMailSender, value);
				m_blnAddMailSender = value;
			}
		}

		public bool AddSmtpSender {
			get {
				return m_blnAddSmtpSender;
			}
			set {
				base.SetChanged(MemberSchema.AddSmtpSender, m_blnAddSmtpSender, value);
				m_blnAddSmtpSender = value;
			}
		}

		public long ListType {
			get {
				return m_enuListType;
			}
			set {
				base.SetChanged(MemberSchema.ListType, m_enuListType, value);
				m_enuListType = value;
			}
		}

		/// <summary>
		/// Net defaults after these assignments are AddMailSender false, AddSmtpSender true and
		/// ListType 0, because the later pair overrides the first two lines.
		/// </summary>
		public ActionUserlist () : base () {
			m_blnAddMailSender = false;
			m_blnAddSmtpSender = false;
			m_enuListType = 0;
			m_blnAddMailSender = false;
			m_blnAddSmtpSender = true;
		}

		/// <summary>
		/// other must not be null; base(other) copies the inherited state before the three fields
		/// here are copied.
		/// </summary>
		public ActionUserlist (ActionUserlist other) : base (other) {
			m_blnAddMailSender = other.m_blnAddMailSender;
			m_blnAddSmtpSender = other.m_blnAddSmtpSender;
			m_enuListType = other.m_enuListType;
		}

		public static SellenorRFLSchema ClassSchema { get { return ActionUserlist.GetRFLClassSchema (ignoreInitialization: false); } }
		public static SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}

		public new ActionUserlist Clone () {
			return (ActionUserlist)CloneRFL ();
		}

		public override SellenorReflection CloneRFL () {
			return new ActionUserlist (this);
		}

		private static SellenorReflection CreateRFL () {
			return new ActionUserlist ();
		}
	}
}
