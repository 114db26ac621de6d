/*
 * Describes a schema-backed action with two settings, a body text string and a conversion flag, on
 * top of ActionBase. A static schema is built lazily by InitSchema, which registers the factory
 * and the member elements. Property setters report each change to the base through SetChanged
 * using those elements, and the copy constructor backs CloneRFL and Clone. The schema must be
 * built through ClassSchema or GetRFLClassSchema before the member elements or the Schema property
 * are used.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC {
	[Obsolete("Version 20.0; Not used (anymore)")]
	public class ActionSimpleBodyText : ActionBase {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrBodyText;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnForceConversion;
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Creates the schema on the first call, but fills it in only when ignoreInitialization is
		/// false and the schema is not yet Complete. Complete is set last, so a later call returns
		/// early instead of adding BodyText and ForceConversion a second time.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(
					new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"acsbt", "ActionSimpleBodyText", "urn:schemas:group-ag:content-classes:actionsimplebodytext",
					nameof(ActionSimpleBodyText), typeof(ActionSimpleBodyText).Namespace);
			}
			if (ignoreInitialization || _schema.Complete) return;

			_schema.Parent = ActionBase.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "acsbt";
			_schema.Tags["deprecated"] = "Version 20.0; Not used (anymore)";
			MemberSchema.BodyText = _schema.AddSchemaElement(typeof(string), "BodyText", 0L);
			MemberSchema.BodyText.Tags["EditHint"] = "MULTILINE";
			MemberSchema.ForceConversion = _schema.AddSchemaElement(typeof(bool), "ForceConversion", 0L);
			_schema.Complete = true;
		}

		public class MemberSchema : ActionBase.MemberSchema {
			public static SellenorRFLSchemaElement BodyText { get; internal set; }
			public static SellenorRFLSchemaElement ForceConversion { get; internal set; }
		}

		public string BodyText {
			get {
				return m_wstrBodyText;
			}
			set {
				// SetChanged runs before the field is overwritten, so it still receives the old
				// value alongside the new one.
				base.SetChanged(MemberSchema.BodyText, m_wstrBodyText, value);
				m_wstrBodyText = value;
			}
		}

		public bool ForceConversion {
			get {
				return m_blnForceConversion;
			}
			set {
				base.SetChanged(MemberSchema.ForceConversion, m_blnForceConversion, value);
				m_blnForceConversion = value;
			}
		}

		/// <summary>
		/// A new instance starts with an empty body text and with ForceConversion true, which is
		/// the later of the two assignments.
		/// </summary>
		public ActionSimpleBodyText () : base () {
			m_wstrBodyText = "";
			m_blnForceConversion = false;
			m_blnForceConversion = true;
		}

		public ActionSimpleBodyText (ActionSimpleBodyText other) : base (other) {
			m_wstrBodyText = other.m_wstrBodyText;
			m_blnForceConversion = other.m_blnForceConversion;
		}

		public static SellenorRFLSchema ClassSchema { get { return ActionSimpleBodyText.GetRFLClassSchema (ignoreInitialization: false); } }
		public static SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}

		public new ActionSimpleBodyText Clone () {
			return (ActionSimpleBodyText)CloneRFL ();
		}

		public override SellenorReflection CloneRFL () {
			return new ActionSimpleBodyText (this);
		}

		private static SellenorReflection CreateRFL () {
			return new ActionSimpleBodyText ();
		}
	}
}
