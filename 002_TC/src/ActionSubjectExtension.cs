/*
 * Models an action that holds a subject extension text and a numeric extension type. InitSchema
 * builds the class schema once, chains it to the ActionBase schema and publishes the two member
 * elements through MemberSchema. The property setters pass those elements to SetChanged, so they
 * depend on the schema being complete first. Copies are made through the copy constructor, which
 * Clone reaches via CloneRFL.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC {
	public class ActionSubjectExtension : ActionBase {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrSubjectExtension;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuSubjectExtensionType;
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(
					new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"acse", "ActionSubjectExtension", "urn:schemas:group-ag:content-classes:actionsubjectextension",
					nameof(ActionSubjectExtension), typeof(ActionSubjectExtension).Namespace);
			}
			// With ignoreInitialization true, the caller gets a schema that exists but may have no
			// parent, tags or member elements yet.
			if (ignoreInitialization || _schema.Complete) return;

			_schema.Parent = ActionBase.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "acse";
			MemberSchema.SubjectExtension = _schema.AddSchemaElement(typeof(string), "SubjectExtension", 0L);
			MemberSchema.SubjectExtension.Tags["LanguageHint"] = "EXPORT";
			MemberSchema.SubjectExtensionType = _schema.AddSchemaElement(typeof(long), "SubjectExtensionType", 0L);
			// The type is stored as a plain long; this tag only names the enum type for the
			// schema, and the setter accepts any long without a range check.
			MemberSchema.SubjectExtensionType.Tags["gemini::enumtypename"] = "ExtensionType";
			_schema.Complete = true;
		}

		public class MemberSchema : ActionBase.MemberSchema {
			public static SellenorRFLSchemaElement SubjectExtension { get; internal set; }
			public static SellenorRFLSchemaElement SubjectExtensionType { get; internal set; }
		}

		public string SubjectExtension {
			get {
				return m_wstrSubjectExtension;
			}
			set {
				base.SetChanged(MemberSchema.SubjectExtension, m_wstrSubjectExtension, value);
				m_wstrSubjectExtension = value;
			}
		}

		public long SubjectExtensionType {
			get {
				return m_enuSubjectExtensionType;
			}
			set {
				base.SetChanged(MemberSchema.SubjectExtensionType, m_enuSubjectExtensionType, value);
				m_enuSubjectExtensionType = value;
			}
		}

		public ActionSubjectExtension () : base () {
			m_wstrSubjectExtension = "";
			m_enuSubjectExtensionType = 0;
		}

		public ActionSubjectExtension (ActionSubjectExtension other) : base (other) {
			m_wstrSubjectExtension = other.m_wstrSubjectExtension;
			m_enuSubjectExtensionType = other.m_enuSubjectExtensionType;
		}

		public static SellenorRFLSchema ClassSchema { get { return ActionSubjectExtension.GetRFLClassSchema (ignoreInitialization: false); } }
		public static SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}

		/// <summary>
		/// Hides the base Clone to return the concrete type; the cast relies on CloneRFL producing
		/// an ActionSubjectExtension, as its override here does.
		/// </summary>
		public new ActionSubjectExtension Clone () {
			return (ActionSubjectExtension)CloneRFL ();
		}

		public override SellenorReflection CloneRFL () {
			return new ActionSubjectExtension (this);
		}

		private static SellenorReflection CreateRFL () {
			return new ActionSubjectExtension ();
		}
	}
}
