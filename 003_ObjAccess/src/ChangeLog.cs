/*
 * Defines a change record with eight stored members: an action and a content type held as longs,
 * changed-object text, identifier and name strings, and a modification date. They are described to
 * the MelvoRa framework through a static schema that is built on demand. ClassSchema or
 * GetRFLClassSchema runs InitSchema, which fills the MemberSchema element handles. Each setter
 * then passes its element, old value and new value to SetChanged. Copies go through CloneRFL and
 * the copy constructor, and CreateRFL is the factory the schema uses for blank instances.
 */
#region Import directives

using System;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

using MelvoRa.Cymerel;
using MelvoRa.Gemini;

#endregion

namespace ObjAccess {
	#region ChangeLog

	public class ChangeLog : SellenorDBEntityObjAccess {
		#region MemberSchema
		/// <summary>
		/// Holds one static element handle per member. Each stays null until InitSchema has done
		/// its full pass, and the setters below pass these handles to SetChanged, so they rely on
		/// that pass having run.
		/// </summary>
		public class MemberSchema : SellenorDBEntityObjAccess.MemberSchema {

			public static SellenorRFLSchemaElement Action { get; internal set; }
			public static SellenorRFLSchemaElement ChangedObjectData { get; internal set; }
			public static SellenorRFLSchemaElement ContentType { get; internal set; }
			public static SellenorRFLSchemaElement GeminiIdentifier { get; internal set; }
			public static SellenorRFLSchemaElement ModificationDate { get; internal set; }
			public static SellenorRFLSchemaElement TenantIdentifier { get; internal set; }
			public static SellenorRFLSchemaElement UserDisplayName { get; internal set; }
			public static SellenorRFLSchemaElement UserIdentifier { get; internal set; }

		} // class
		#endregion MemberSchema

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuAction;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrChangedObjectData;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuContentType;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrGeminiIdentifier;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorDateTime m_datModificationDate;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrTenantIdentifier;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrUserDisplayName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrUserIdentifier;

		#region Constants

		/// <summary>
		/// Shared by all instances; it is created on the first InitSchema call and filled in later,
		/// so it can exist while still incomplete.
		/// </summary>
		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Works in two stages: the first call creates the empty schema shell, and when
		/// ignoreInitialization is false and the schema is not yet Complete, it adds the parent
		/// link, tags and elements. Passing true therefore returns a shell with no elements, and
		/// the Complete check stops a later call from adding the elements twice.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(
					CreateRFL, "clog", "ChangeLog",
					"urn:schemas:group-ag:content-classes:changelog",
					"ChangeLog", typeof(ChangeLog).Namespace);
			}
			if (!ignoreInitialization && !_schema.Complete) { // init now complete schema
				// Calling the base class with false makes sure the parent schema is itself
				// complete before it is linked here.
				_schema.Parent = SellenorDBEntityObjAccess.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "clog";
				MemberSchema.Action = _schema.AddSchemaElement(
					typeof(System.Int64),
					"Action", 0);
				// Tags this long-valued element with the name ChangeType; the field itself stays a
				// plain long.
				MemberSchema.Action.Tags["gemini::enumtypename"] = "ChangeType";
				MemberSchema.ChangedObjectData = _schema.AddSchemaElement(
					typeof(System.String),
					"ChangedObjectData", 0);
				MemberSchema.ChangedObjectData.Tags["webclient_name"] = "Changes";
				MemberSchema.ContentType = _schema.AddSchemaElement(
					typeof(System.Int64),
					"ContentType", 0);
				MemberSchema.ContentType.Tags["gemini::enumtypename"] = "ChangeLogContentType";
				MemberSchema.GeminiIdentifier = _schema.AddSchemaElement(
					typeof(System.String),
					"GeminiIdentifier", 0);
				MemberSchema.ModificationDate = _schema.AddSchemaElement(
					typeof(SellenorDateTime),
					"ModificationDate", 0);
				MemberSchema.TenantIdentifier = _schema.AddSchemaElement(
					typeof(System.String),
					"TenantIdentifier", 0);
				MemberSchema.UserDisplayName = _schema.AddSchemaElement(
					typeof(System.String),
					"UserDisplayName", 0);
				MemberSchema.UserIdentifier = _schema.AddSchemaElement(
					typeof(System.String),
					"UserIdentifier", 0);
				_schema.Complete = true;
			}
		}
		#endregion Constants

		public long Action {
			get { return m_enuAction; }
			set {
				// SetChanged runs before the assignment so it receives the previous value
				// alongside the new one; every setter here keeps that order.
				base.SetChanged(MemberSchema.Action, m_enuAction, value);
				m_enuAction = value;
			}
		}

		public string ChangedObjectData {
			get { return m_wstrChangedObjectData; }
			set {
				base.SetChanged(MemberSchema.ChangedObjectData, m_wstrChangedObjectData, value);
				m_wstrChangedObjectData = value;
			}
		}

		public long ContentType {
			get { return m_enuContentType; }
			set {
				base.SetChanged(MemberSchema.ContentType, m_enuContentType, value);
				m_enuContentType = value;
			}
		}

		public string GeminiIdentifier {
			get { return m_wstrGeminiIdentifier; }
			set {
				base.SetChanged(MemberSchema.GeminiIdentifier, m_wstrGeminiIdentifier, value);
				m_wstrGeminiIdentifier = value;
			}
		}

		public SellenorDateTime ModificationDate {
			get { return m_datModificationDate; }
			set {
				base.SetChanged(MemberSchema.ModificationDate, m_datModificationDate, value);
				m_datModificationDate = value;
			}
		}

		public string TenantIdentifier {
			get { return m_wstrTenantIdentifier; }
			set {
				base.SetChanged(MemberSchema.TenantIdentifier, m_wstrTenantIdentifier, value);
				m_wstrTenantIdentifier = value;
			}
		}

		public string UserDisplayName {
			get { return m_wstrUserDisplayName; }
			set {
				base.SetChanged(MemberSchema.UserDisplayName, m_wstrUserDisplayName, value);
				m_wstrUserDisplayName = value;
			}
		}

		public string UserIdentifier {
			get { return m_wstrUserIdentifier; }
			set {
				base.SetChanged(MemberSchema.UserIdentifier, m_wstrUserIdentifier, value);
				m_wstrUserIdentifier = value;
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
		/// Returns the static field without calling InitSchema, so it is null until ClassSchema or
		/// GetRFLClassSchema has run at least once.
		/// </summary>
		public override SellenorRFLSchema Schema {
			get { return _schema; }
		}

		/// <summary>
		/// Strings start empty rather than null, and the date starts as
		/// SellenorDateTime.InvalidDateTime until one is set.
		/// </summary>
		public ChangeLog()
			: base()
		{

			m_enuAction = (long)0;
			m_wstrChangedObjectData = "";
			m_enuContentType = (long)0;
			m_wstrGeminiIdentifier = "";
			m_datModificationDate = SellenorDateTime.InvalidDateTime;
			m_wstrTenantIdentifier = "";
			m_wstrUserDisplayName = "";
			m_wstrUserIdentifier = "";

			}

		/// <summary>
		/// Copies each field directly, not through the setters, so copying makes no SetChanged
		/// calls; the base constructor handles inherited state.
		/// </summary>
		public ChangeLog(ChangeLog other)
			: base(other)
		{
			m_enuAction = other.m_enuAction;
			m_wstrChangedObjectData = other.m_wstrChangedObjectData;
			m_enuContentType = other.m_enuContentType;
			m_wstrGeminiIdentifier = other.m_wstrGeminiIdentifier;
			m_datModificationDate = other.m_datModificationDate;
			m_wstrTenantIdentifier = other.m_wstrTenantIdentifier;
			m_wstrUserDisplayName = other.m_wstrUserDisplayName;
			m_wstrUserIdentifier = other.m_wstrUserIdentifier;
		}

		/// <summary>
		/// Hides the base Clone to return the concrete type; the cast holds because CloneRFL below
		/// builds a ChangeLog.
		/// </summary>
		public new ChangeLog Clone() {
			return (ChangeLog) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL() {
			return new ChangeLog(this);
		}

		/// <summary>
		/// Factory passed to SellenorRFLSchema.Create so the schema can build new instances of this
		/// class.
		/// </summary>
		private static SellenorReflection CreateRFL() {
			return new ChangeLog();
		}

	} // class
	#endregion
} // namespace
