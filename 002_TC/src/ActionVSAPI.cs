/*
 * Holds an action with a replace text, a replacement name and a numeric action kind, kept as a
 * deprecated entry in the class schema. Its schema is created on first request with CreateRFL as
 * factory, then completed once with the ActionBase parent, tags and three member elements. Setters
 * hand each change to SetChanged before storing it, and Clone goes through CloneRFL to the copy
 * constructor.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC {
	/// <summary>
	/// Uses of the type are flagged as obsolete. InitSchema repeats the same text in the schema's
	/// deprecated tag, so a change to one should be copied to the other.
	/// </summary>
	[Obsolete("Version 17.0; replaced by ActionReplaceItem")]
	public class ActionVSAPI : ActionBase {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrReplaceText;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrReplacementName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuVSAPIAction;
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(
					new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"acvsapi", "ActionVSAPI", "urn:schemas:group-ag:content-classes:actionvsapi",
					nameof(ActionVSAPI), typeof(ActionVSAPI).Namespace);
			}
			if (ignoreInitialization || _schema.Complete) return;

			_schema.Parent = ActionBase.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "acvsapi";
			_schema.Tags["deprecated"] = "Version 17.0; replaced by ActionReplaceItem";
			MemberSchema.ReplaceText = _schema.AddSchemaElement(typeof(string), "ReplaceText", 0L);
			MemberSchema.ReplacementName = _schema.AddSchemaElement(typeof(string), "ReplacementName", 0L);
			MemberSchema.VSAPIAction = _schema.AddSchemaElement(typeof(long), "VSAPIAction", 0L);
			// VSAPIAction is kept as a long; this tag only names its enum type for the schema, so
			// this class does no value check on it.
			MemberSchema.VSAPIAction.Tags["gemini::enumtypename"] = "VSAPIActionType";
			_schema.Complete = true;
		}

		public class MemberSchema : ActionBase.MemberSchema {
			public static SellenorRFLSchemaElement ReplaceText { get; internal set; }
			public static SellenorRFLSchemaElement ReplacementName { get; internal set; }
			public static SellenorRFLSchemaElement VSAPIAction { get; internal set; }
		}

		public string ReplaceText {
			get {
				return m_wstrReplaceText;
			}
			// There is no null check: a null string is stored and passed to SetChanged as it is,
			// even though the constructor starts both strings as empty.
			set {
				base.SetChanged(MemberSchema.ReplaceText, m_wstrReplaceText, value);
				m_wstrReplaceText = value;
			}
		}

		public string ReplacementName {
			get {
				return m_wstrReplacementName;
			}
			set {
				base.SetChanged(MemberSchema.ReplacementName, m_wstrReplacementName, value);
				m_wstrReplacementName = value;
			}
		}

		public long VSAPIAction {
			get {
				return m_enuVSAPIAction;
			}
			set {
				base.SetChanged(MemberSchema.VSAPIAction, m_enuVSAPIAction, value);
				m_enuVSAPIAction = value;
			}
		}

		public ActionVSAPI () : base () {
			m_wstrReplaceText = "";
			m_wstrReplacementName = "";
			m_enuVSAPIAction = 0;
		}

		/// <summary>
		/// Strings are immutable, so sharing the references with other leaves the two objects
		/// independent; later sets on either one do not affect the other.
		/// </summary>
		public ActionVSAPI (ActionVSAPI other) : base (other) {
			m_wstrReplaceText = other.m_wstrReplaceText;
			m_wstrReplacementName = other.m_wstrReplacementName;
			m_enuVSAPIAction = other.m_enuVSAPIAction;
		}

		public static SellenorRFLSchema ClassSchema { get { return ActionVSAPI.GetRFLClassSchema (ignoreInitialization: false); } }
		public static SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}

		public new ActionVSAPI Clone () {
			return (ActionVSAPI)CloneRFL ();
		}

		public override SellenorReflection CloneRFL () {
			return new ActionVSAPI (this);
		}

		private static SellenorReflection CreateRFL () {
			return new ActionVSAPI ();
		}
	}
}
