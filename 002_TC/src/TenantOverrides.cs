/*
 * Defines three persisted entity types. Each keeps its values in private fields and describes them
 * to the Sellenor reflection layer through a static schema that is built lazily. Every property
 * setter hands the old and new value to SetChanged before it stores the new one. Single references
 * are kept as long object IDs and are resolved through Contexts against the entity's DBContext on
 * each read. NotifImageTxtGen has no field for its many-to-many links; they are read and written
 * through link entities via Contexts on every access. The MemberSchema handles stay null until
 * GetRFLClassSchema(false) or ClassSchema has run for that class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Diagnostics;
using MelvoRa.Gemini;
using Csb = MelvoRa.Cymerel;
namespace TC
{
	/// <summary>
	/// A TenantOverride holding a replacement Subject and Body for the single NotificationTPL named
	/// by Original.
	/// </summary>
	public class NotificationTplOverride : TenantOverride
	{
		#region members
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrBody;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrSubject;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refOriginal;
		#endregion members
		#region reflection
		/// <summary>
		/// Shared by every instance of the class. It is created on the first InitSchema call of any
		/// kind and filled in at most once.
		/// </summary>
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// Works in two phases. Any first call creates the empty schema with its factory and names.
		/// Only a call with ignoreInitialization false also sets the parent and registers the
		/// members, after which Complete blocks a second registration. For example,
		/// GetRFLClassSchema(true) from another class's InitSchema returns this schema created but
		/// still without its Body, Subject or Original elements.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "notpov", "NotificationTplOverride", "urn:schemas:group-ag:content-classes:notificationtploverride", "NotificationTplOverride", typeof(NotificationTplOverride).Namespace);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Asking for the base schema with false makes TenantOverride finish its own
				// registration before this class's elements are added beneath it.
				_schema.Parent = TenantOverride.GetRFLClassSchema(false);
				((Dictionary<string, string>)_schema.Tags)["classkey"] = "notpov";
				// The returned handles are stored in MemberSchema so the setters can name them in
				// SetChanged. Before this line runs they are null.
				NotificationTplOverride.MemberSchema.Body = _schema.AddSchemaElement(typeof(string), "Body", 0L);
				((Dictionary<string, string>)NotificationTplOverride.MemberSchema.Body.Tags)["EditHint"] = "MULTILINE";
				((Dictionary<string, string>)NotificationTplOverride.MemberSchema.Body.Tags)["LanguageHint"] = "EXPORT";
				NotificationTplOverride.MemberSchema.Subject = _schema.AddSchemaElement(typeof(string), "Subject", 0L);
				((Dictionary<string, string>)NotificationTplOverride.MemberSchema.Subject.Tags)["LanguageHint"] = "EXPORT";
				((Dictionary<string, string>)NotificationTplOverride.MemberSchema.Subject.Tags)["extended_metadata::name"] = "NotifSubject";
				// Original is registered against column Original_RefID. NotificationTPL's schema
				// is fetched with true, so that class only needs to be created here, not filled.
				// The single reftype and reversereftype tags below describe the link as
				// one-to-one.
				NotificationTplOverride.MemberSchema.Original = _schema.AddRelationSchemaElement(typeof(NotificationTPL), "Original_RefID", NotificationTPL.GetRFLClassSchema(true), "Override");
				((Dictionary<string, string>)NotificationTplOverride.MemberSchema.Original.Tags)["aggregate"] = "aggregate";
				((Dictionary<string, string>)NotificationTplOverride.MemberSchema.Original.Tags)["gemini::reftype"] = "single";
				((Dictionary<string, string>)NotificationTplOverride.MemberSchema.Original.Tags)["gemini::reversereftype"] = "single";
				// Set only after every element is added, so a later call with false skips the
				// whole block.
				_schema.Complete = true;
			}
		}
		/// <summary>
		/// Static handles to this class's schema elements, extending the base class's handles.
		/// Their setters are internal, and InitSchema is what assigns them.
		/// </summary>
		public class MemberSchema : TenantOverride.MemberSchema
		{
			public static SellenorRFLSchemaElement Body { get; internal set; }
			public static SellenorRFLSchemaElement Subject { get; internal set; }
			public static SellenorRFLSchemaElement Original { get; internal set; }
		}
		#endregion reflection
		#region properties
		public string Body
		{
			set
			{
				// The old value is passed before the field is overwritten. Swapping these two
				// lines would report the new value as the old one.
				SetChanged(NotificationTplOverride.MemberSchema.Body, m_wstrBody, value);
				m_wstrBody = value;
			}
			get { return m_wstrBody; }
		}
		public string Subject
		{
			set
			{
				SetChanged(NotificationTplOverride.MemberSchema.Subject, m_wstrSubject, value);
				m_wstrSubject = value;
			}
			get { return m_wstrSubject; }
		}
		public NotificationTPL Original
		{
			set
			{
				// Stores only the instance's object ID. The getter turns that ID back into an
				// instance with Contexts.GetInstance on this object's DBContext, so each read
				// looks it up again instead of returning a held object.
				long lngValue = Contexts.GetObjectID(value);
				SetChanged(NotificationTplOverride.MemberSchema.Original, m_refOriginal, lngValue);
				m_refOriginal = lngValue;
			}
			get { return Contexts.GetInstance<NotificationTPL>(this.DBContext, m_refOriginal); }
		}
		public long Original_RefID
		{
			set
			{
				// Writes the same field and reports the same Original element as the Original
				// setter, but takes the ID directly without converting an instance.
				SetChanged(NotificationTplOverride.MemberSchema.Original, m_refOriginal, value);
				m_refOriginal = value;
			}
			get { return m_refOriginal; }
		}
		/// <summary>
		/// New objects start with empty strings rather than null, and with no template reference
		/// (ID 0).
		/// </summary>
		public NotificationTplOverride() : base()
		{
			m_wstrBody = "";
			m_wstrSubject = "";
			m_refOriginal = 0;
		}
		/// <summary>
		/// Copies the base state and the two texts. CloneRFL, and through it Clone, are built on
		/// this constructor.
		/// </summary>
		public NotificationTplOverride(NotificationTplOverride other) : base(other)
		{
			m_wstrBody = other.m_wstrBody;
			m_wstrSubject = other.m_wstrSubject;
		}
		#endregion properties
		#region methods
		#region RFL
		/// <summary>
		/// Always requests full initialization, so reading this once makes the MemberSchema handles
		/// usable.
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		/// <summary>
		/// Returns the static field as it is, without running InitSchema, so it is null until some
		/// call to GetRFLClassSchema or ClassSchema has created it.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }
		/// <summary>
		/// Hides the base Clone with a typed one. The cast holds because CloneRFL in this class
		/// returns a new NotificationTplOverride.
		/// </summary>
		public new NotificationTplOverride Clone() { return (NotificationTplOverride)CloneRFL(); }
		public override SellenorReflection CloneRFL()
		{
			return new NotificationTplOverride(this);
		}
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create, used when the persistence layer builds new
		/// instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new NotificationTplOverride();
		}
		#endregion RFL
		#endregion methods
	}
	/// <summary>
	/// An entity holding a text, a display name, a reference string, a font size and two flags. It
	/// is linked many-to-many to NotificationTPL objects through MNNotif_GenImg and to
	/// PdfCrypt2TplResultMail objects through MNPdfC2Res_GenImg.
	/// </summary>
	public class NotifImageTxtGen : SellenorDBEntityTC
	{
		#region members
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnAsCaptcha;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrDisplayName;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnDoResolveText;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngFontSize;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrReference;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrText;
		#endregion members
		#region reflection
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// Same two-phase build as NotificationTplOverride: create on the first call, and register
		/// members only on a call with ignoreInitialization false while Complete is still false.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "notimgtxt", "NotifImageTxtGen", "urn:schemas:group-ag:content-classes:notifimagetxtgen", "NotifImageTxtGen", typeof(NotifImageTxtGen).Namespace);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				((Dictionary<string, string>)_schema.Tags)["classkey"] = "notimgtxt";
				NotifImageTxtGen.MemberSchema.AsCaptcha = _schema.AddSchemaElement(typeof(bool), "AsCaptcha", 0L);
				NotifImageTxtGen.MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0L);
				((Dictionary<string, string>)NotifImageTxtGen.MemberSchema.DisplayName.Tags)["LanguageHint"] = "EXPORT";
				NotifImageTxtGen.MemberSchema.DoResolveText = _schema.AddSchemaElement(typeof(bool), "DoResolveText", 0L);
				// FontSize is registered as a plain long. Neither the schema nor the property
				// limits its range, so 0 (the default) and negative values are stored as given.
				NotifImageTxtGen.MemberSchema.FontSize = _schema.AddSchemaElement(typeof(long), "FontSize", 0L);
				NotifImageTxtGen.MemberSchema.Reference = _schema.AddSchemaElement(typeof(string), "Reference", 0L);
				NotifImageTxtGen.MemberSchema.Text = _schema.AddSchemaElement(typeof(string), "Text", 0L);
				// NotifTemplates has no column on this class. The element names the link schema
				// MNNotif_GenImg, its column MN_NotifImageTxtGen that points back to this object,
				// and MN_NotificationTPL for the template side. The link schema is fetched with
				// true, so it need not be filled yet.
				NotifImageTxtGen.MemberSchema.NotifTemplates = _schema.AddPureRelationElement("NotifTemplates", MNNotif_GenImg.GetRFLClassSchema(true), "MN_NotifImageTxtGen", "MN_NotificationTPL");
				((Dictionary<string, string>)NotifImageTxtGen.MemberSchema.NotifTemplates.Tags)["gemini::generated"] = "true";
				((Dictionary<string, string>)NotifImageTxtGen.MemberSchema.NotifTemplates.Tags)["gemini::reftype"] = "multi";
				((Dictionary<string, string>)NotifImageTxtGen.MemberSchema.NotifTemplates.Tags)["gemini::reversereftype"] = "mn";
				// Same arrangement for the result-mail links, through MNPdfC2Res_GenImg with
				// MN_PdfCrypt2TplResultMail as the far-side column.
				NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails = _schema.AddPureRelationElement("PdfCrypt2ResMails", MNPdfC2Res_GenImg.GetRFLClassSchema(true), "MN_NotifImageTxtGen", "MN_PdfCrypt2TplResultMail");
				((Dictionary<string, string>)NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails.Tags)["gemini::generated"] = "true";
				((Dictionary<string, string>)NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails.Tags)["gemini::reftype"] = "multi";
				((Dictionary<string, string>)NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails.Tags)["gemini::reversereftype"] = "mn";
				_schema.Complete = true;
			}
		}
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static SellenorRFLSchemaElement AsCaptcha { get; internal set; }
			public static SellenorRFLSchemaElement DisplayName { get; internal set; }
			public static SellenorRFLSchemaElement DoResolveText { get; internal set; }
			public static SellenorRFLSchemaElement FontSize { get; internal set; }
			public static SellenorRFLSchemaElement Reference { get; internal set; }
			public static SellenorRFLSchemaElement Text { get; internal set; }
			public static SellenorRFLSchemaElement NotifTemplates { get; internal set; }
			public static SellenorRFLSchemaElement PdfCrypt2ResMails { get; internal set; }
		}
		#endregion reflection
		#region properties
		public bool AsCaptcha
		{
			set
			{
				SetChanged(NotifImageTxtGen.MemberSchema.AsCaptcha, m_blnAsCaptcha, value);
				m_blnAsCaptcha = value;
			}
			get { return m_blnAsCaptcha; }
		}
		public string DisplayName
		{
			set
			{
				SetChanged(NotifImageTxtGen.MemberSchema.DisplayName, m_wstrDisplayName, value);
				m_wstrDisplayName = value;
			}
			get { return m_wstrDisplayName; }
		}
		public bool DoResolveText
		{
			set
			{
				SetChanged(NotifImageTxtGen.MemberSchema.DoResolveText, m_blnDoResolveText, value);
				m_blnDoResolveText = value;
			}
			get { return m_blnDoResolveText; }
		}
		public long FontSize
		{
			set
			{
				SetChanged(NotifImageTxtGen.MemberSchema.FontSize, m_lngFontSize, value);
				m_lngFontSize = value;
			}
			get { return m_lngFontSize; }
		}
		public string Reference
		{
			set
			{
				SetChanged(NotifImageTxtGen.MemberSchema.Reference, m_wstrReference, value);
				m_wstrReference = value;
			}
			get { return m_wstrReference; }
		}
		public string Text
		{
			set
			{
				SetChanged(NotifImageTxtGen.MemberSchema.Text, m_wstrText, value);
				m_wstrText = value;
			}
			get { return m_wstrText; }
		}
		/// <summary>
		/// No field backs this property. Each get asks Contexts again for the templates linked
		/// through MNNotif_GenImg rows whose MN_NotifImageTxtGen matches this ObjectID. The setter
		/// passes MaintenanceMode.Set, where NotifTemplatesAdd and NotifTemplatesRemove pass Add
		/// and Remove.
		/// </summary>
		public SellenorDBCollection<NotificationTPL> NotifTemplates
		{
			set { Contexts.MaintainInstancesMN(DBContext, value, MNNotif_GenImg.GetRFLClassSchema(true), MNNotif_GenImg.MemberSchema.MN_NotifImageTxtGen, ObjectID, MNNotif_GenImg.MemberSchema.MN_NotificationTPL, Contexts.MaintenanceMode.Set); }
			get { return Contexts.GetInstancesMN<NotificationTPL, MNNotif_GenImg>(DBContext, MNNotif_GenImg.GetRFLClassSchema(true), MNNotif_GenImg.MemberSchema.MN_NotifImageTxtGen, ObjectID, MNNotif_GenImg.MemberSchema.MN_NotificationTPL); }
		}
		/// <summary>
		/// Works like NotifTemplates, but through MNPdfC2Res_GenImg. In both relations ObjectID is
		/// the key on this object's side.
		/// </summary>
		public SellenorDBCollection<PdfCrypt2TplResultMail> PdfCrypt2ResMails
		{
			set { Contexts.MaintainInstancesMN(DBContext, value, MNPdfC2Res_GenImg.GetRFLClassSchema(true), MNPdfC2Res_GenImg.MemberSchema.MN_NotifImageTxtGen, ObjectID, MNPdfC2Res_GenImg.MemberSchema.MN_PdfCrypt2TplResultMail, Contexts.MaintenanceMode.Set); }
			get { return Contexts.GetInstancesMN<PdfCrypt2TplResultMail, MNPdfC2Res_GenImg>(DBContext, MNPdfC2Res_GenImg.GetRFLClassSchema(true), MNPdfC2Res_GenImg.MemberSchema.MN_NotifImageTxtGen, ObjectID, MNPdfC2Res_GenImg.MemberSchema.MN_PdfCrypt2TplResultMail); }
		}
		/// <summary>
		/// New objects start with both flags off, font size 0 and empty strings rather than null.
		/// </summary>
		public NotifImageTxtGen() : base()
		{
			m_blnAsCaptcha = false;
			m_wstrDisplayName = "";
			m_blnDoResolveText = false;
			m_lngFontSize = 0;
			m_wstrReference = "";
			m_wstrText = "";
		}
		/// <summary>
		/// Copies all six stored values. The link collections are not fields; a copy reads them
		/// from Contexts by its own ObjectID.
		/// </summary>
		public NotifImageTxtGen(NotifImageTxtGen other) : base(other)
		{
			m_blnAsCaptcha = other.m_blnAsCaptcha;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_blnDoResolveText = other.m_blnDoResolveText;
			m_lngFontSize = other.m_lngFontSize;
			m_wstrReference = other.m_wstrReference;
			m_wstrText = other.m_wstrText;
		}
		#endregion properties
		#region methods
		#region RFL
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		public override SellenorRFLSchema Schema { get { return _schema; } }
		/// <summary>
		/// Typed Clone that hides the base one. It is valid because CloneRFL here always returns a
		/// new NotifImageTxtGen.
		/// </summary>
		public new NotifImageTxtGen Clone() { return (NotifImageTxtGen)CloneRFL(); }
		public override SellenorReflection CloneRFL()
		{
			return new NotifImageTxtGen(this);
		}
		private static SellenorReflection CreateRFL()
		{
			return new NotifImageTxtGen();
		}
		#endregion RFL
		/// <summary>
		/// Add mode keeps the existing links and adds links to the given templates.
		/// </summary>
		public void NotifTemplatesAdd(SellenorDBCollection<NotificationTPL> others)
		{
			// Uses the same link schema and columns as the NotifTemplates property, so links
			// written here are the ones that property reads back.
			Contexts.MaintainInstancesMN(DBContext, others, MNNotif_GenImg.GetRFLClassSchema(true), MNNotif_GenImg.MemberSchema.MN_NotifImageTxtGen, ObjectID, MNNotif_GenImg.MemberSchema.MN_NotificationTPL, Contexts.MaintenanceMode.Add);
		}
		/// <summary>
		/// Remove mode drops links to the given templates only, and the rest stay.
		/// </summary>
		public void NotifTemplatesRemove(SellenorDBCollection<NotificationTPL> others)
		{
			Contexts.MaintainInstancesMN(DBContext, others, MNNotif_GenImg.GetRFLClassSchema(true), MNNotif_GenImg.MemberSchema.MN_NotifImageTxtGen, ObjectID, MNNotif_GenImg.MemberSchema.MN_NotificationTPL, Contexts.MaintenanceMode.Remove);
		}
		/// <summary>
		/// Add mode for links to encrypted-result mails, keeping the existing ones.
		/// </summary>
		public void PdfCrypt2ResMailsAdd(SellenorDBCollection<PdfCrypt2TplResultMail> others)
		{
			// Mirrors NotifTemplatesAdd for the MNPdfC2Res_GenImg links, which the
			// PdfCrypt2ResMails property reads.
			Contexts.MaintainInstancesMN(DBContext, others, MNPdfC2Res_GenImg.GetRFLClassSchema(true), MNPdfC2Res_GenImg.MemberSchema.MN_NotifImageTxtGen, ObjectID, MNPdfC2Res_GenImg.MemberSchema.MN_PdfCrypt2TplResultMail, Contexts.MaintenanceMode.Add);
		}
		/// <summary>
		/// Remove mode for links to encrypted-result mails. Only the given ones are unlinked.
		/// </summary>
		public void PdfCrypt2ResMailsRemove(SellenorDBCollection<PdfCrypt2TplResultMail> others)
		{
			Contexts.MaintainInstancesMN(DBContext, others, MNPdfC2Res_GenImg.GetRFLClassSchema(true), MNPdfC2Res_GenImg.MemberSchema.MN_NotifImageTxtGen, ObjectID, MNPdfC2Res_GenImg.MemberSchema.MN_PdfCrypt2TplResultMail, Contexts.MaintenanceMode.Remove);
		}
		#endregion methods
	}
	/// <summary>
	/// An entity of settings tied to one LocationBase through Location. It holds a delay with its
	/// own UseDelay flag, resend timeframes, a retry limit, a target kept as a long, and flags
	/// named Enabled, ExtendSubject and DeleteAfterResend.
	/// </summary>
	public class ParkOptions : SellenorDBEntityTC
	{
		#region members
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Csb.SellenorDuration m_durDelay;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnDeleteAfterResend;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnEnabled;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnExtendSubject;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngQueueMaxRetry;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Csb.Timer.SellenorTimer m_timResendTimeframes;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuTarget;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnUseDelay;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refLocation;
		#endregion members
		#region reflection
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// Same two-phase build as the other classes in this file: the schema is created on the
		/// first call, and members are registered only once, on a call with ignoreInitialization
		/// false.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "paopt", "ParkOptions", "urn:schemas:group-ag:content-classes:parkoptions", "ParkOptions", typeof(ParkOptions).Namespace);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				((Dictionary<string, string>)_schema.Tags)["classkey"] = "paopt";
				// Delay and ResendTimeframes are registered with their Cymerel types,
				// Csb.SellenorDuration and Csb.Timer.SellenorTimer, rather than a primitive type.
				ParkOptions.MemberSchema.Delay = _schema.AddSchemaElement(typeof(Csb.SellenorDuration), "Delay", 0L);
				ParkOptions.MemberSchema.DeleteAfterResend = _schema.AddSchemaElement(typeof(bool), "DeleteAfterResend", 0L);
				ParkOptions.MemberSchema.Enabled = _schema.AddSchemaElement(typeof(bool), "Enabled", 0L);
				ParkOptions.MemberSchema.ExtendSubject = _schema.AddSchemaElement(typeof(bool), "ExtendSubject", 0L);
				ParkOptions.MemberSchema.QueueMaxRetry = _schema.AddSchemaElement(typeof(long), "QueueMaxRetry", 0L);
				ParkOptions.MemberSchema.ResendTimeframes = _schema.AddSchemaElement(typeof(Csb.Timer.SellenorTimer), "ResendTimeframes", 0L);
				// Registered as long. The tag below records InjectionTarget as the enum type name
				// for this number.
				ParkOptions.MemberSchema.Target = _schema.AddSchemaElement(typeof(long), "Target", 0L);
				((Dictionary<string, string>)ParkOptions.MemberSchema.Target.Tags)["gemini::enumtypename"] = "InjectionTarget";
				ParkOptions.MemberSchema.UseDelay = _schema.AddSchemaElement(typeof(bool), "UseDelay", 0L);
				// Location is registered against column Location_RefID, with LocationBase's schema
				// fetched with true so it only has to exist. The tags mark a single reference in
				// both directions.
				ParkOptions.MemberSchema.Location = _schema.AddRelationSchemaElement(typeof(LocationBase), "Location_RefID", LocationBase.GetRFLClassSchema(true), "ParkOptions");
				((Dictionary<string, string>)ParkOptions.MemberSchema.Location.Tags)["aggregate"] = "aggregate";
				((Dictionary<string, string>)ParkOptions.MemberSchema.Location.Tags)["gemini::reftype"] = "single";
				((Dictionary<string, string>)ParkOptions.MemberSchema.Location.Tags)["gemini::reversereftype"] = "single";
				_schema.Complete = true;
			}
		}
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static SellenorRFLSchemaElement Delay { get; internal set; }
			public static SellenorRFLSchemaElement DeleteAfterResend { get; internal set; }
			public static SellenorRFLSchemaElement Enabled { get; internal set; }
			public static SellenorRFLSchemaElement ExtendSubject { get; internal set; }
			public static SellenorRFLSchemaElement QueueMaxRetry { get; internal set; }
			public static SellenorRFLSchemaElement ResendTimeframes { get; internal set; }
			public static SellenorRFLSchemaElement Target { get; internal set; }
			public static SellenorRFLSchemaElement UseDelay { get; internal set; }
			public static SellenorRFLSchemaElement Location { get; internal set; }
		}
		#endregion reflection
		#region properties
		public Csb.SellenorDuration Delay
		{
			set
			{
				SetChanged(ParkOptions.MemberSchema.Delay, m_durDelay, value);
				m_durDelay = value;
			}
			get { return m_durDelay; }
		}
		public bool DeleteAfterResend
		{
			set
			{
				SetChanged(ParkOptions.MemberSchema.DeleteAfterResend, m_blnDeleteAfterResend, value);
				m_blnDeleteAfterResend = value;
			}
			get { return m_blnDeleteAfterResend; }
		}
		public bool Enabled
		{
			set
			{
				SetChanged(ParkOptions.MemberSchema.Enabled, m_blnEnabled, value);
				m_blnEnabled = value;
			}
			get { return m_blnEnabled; }
		}
		public bool ExtendSubject
		{
			set
			{
				SetChanged(ParkOptions.MemberSchema.ExtendSubject, m_blnExtendSubject, value);
				m_blnExtendSubject = value;
			}
			get { return m_blnExtendSubject; }
		}
		public long QueueMaxRetry
		{
			set
			{
				SetChanged(ParkOptions.MemberSchema.QueueMaxRetry, m_lngQueueMaxRetry, value);
				m_lngQueueMaxRetry = value;
			}
			get { return m_lngQueueMaxRetry; }
		}
		public Csb.Timer.SellenorTimer ResendTimeframes
		{
			set
			{
				SetChanged(ParkOptions.MemberSchema.ResendTimeframes, m_timResendTimeframes, value);
				m_timResendTimeframes = value;
			}
			get { return m_timResendTimeframes; }
		}
		public long Target
		{
			set
			{
				SetChanged(ParkOptions.MemberSchema.Target, m_enuTarget, value);
				m_enuTarget = value;
			}
			get { return m_enuTarget; }
		}
		public bool UseDelay
		{
			set
			{
				SetChanged(ParkOptions.MemberSchema.UseDelay, m_blnUseDelay, value);
				m_blnUseDelay = value;
			}
			get { return m_blnUseDelay; }
		}
		public LocationBase Location
		{
			set
			{
				// Same ID conversion as NotificationTplOverride.Original. The setter stores the ID
				// from Contexts.GetObjectID, and the getter looks the instance up again on each
				// read.
				long lngValue = Contexts.GetObjectID(value);
				SetChanged(ParkOptions.MemberSchema.Location, m_refLocation, lngValue);
				m_refLocation = lngValue;
			}
			get { return Contexts.GetInstance<LocationBase>(this.DBContext, m_refLocation); }
		}
		public long Location_RefID
		{
			set
			{
				SetChanged(ParkOptions.MemberSchema.Location, m_refLocation, value);
				m_refLocation = value;
			}
			get { return m_refLocation; }
		}
		/// <summary>
		/// Defaults: zero duration, an empty timer, every flag false, QueueMaxRetry 0, Target 0 and
		/// no location.
		/// </summary>
		public ParkOptions() : base()
		{
			m_durDelay = Csb.SellenorDuration.Zero;
			m_blnDeleteAfterResend = false;
			m_blnEnabled = false;
			m_blnExtendSubject = false;
			m_lngQueueMaxRetry = 0;
			m_timResendTimeframes = Csb.Timer.SellenorTimer.Empty;
			m_enuTarget = 0;
			m_blnUseDelay = false;
			m_refLocation = 0;
		}
		/// <summary>
		/// Copies the stored settings onto the base copy. Clone and CloneRFL build on this
		/// constructor.
		/// </summary>
		public ParkOptions(ParkOptions other) : base(other)
		{
			m_durDelay = other.m_durDelay;
			m_blnDeleteAfterResend = other.m_blnDeleteAfterResend;
			m_blnEnabled = other.m_blnEnabled;
			m_blnExtendSubject = other.m_blnExtendSubject;
			m_lngQueueMaxRetry = other.m_lngQueueMaxRetry;
			m_timResendTimeframes = other.m_timResendTimeframes;
			m_enuTarget = other.m_enuTarget;
			m_blnUseDelay = other.m_blnUseDelay;
		}
		#endregion properties
		#region methods
		#region RFL
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		/// <summary>
		/// Like the other Schema overrides, this returns the static field without initializing it,
		/// so it stays null until GetRFLClassSchema or ClassSchema has run.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }
		public new ParkOptions Clone() { return (ParkOptions)CloneRFL(); }
		public override SellenorReflection CloneRFL()
		{
			return new ParkOptions(this);
		}
		/// <summary>
		/// Passed as the factory in InitSchema, so instances the schema creates start with the
		/// defaults of the parameterless constructor.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new ParkOptions();
		}
		#endregion RFL
		#endregion methods
	}
}
