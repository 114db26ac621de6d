/*
 * Defines an outgoing-crypt job record whose settings are described by a static schema built on
 * demand. InitSchema creates the schema object on first request and, unless told to skip, fills it
 * once with one element per setting and parents it to JobCrypt's schema. ClassSchema and
 * GetRFLClassSchema are the entry points that trigger that build, while the instance Schema
 * property only reads the static field. Each property setter reports the old and new value through
 * SetChanged, keyed by the matching MemberSchema element, before storing the value. The ChannelMap
 * members hold no data of their own; they query and maintain CryptChannelMap rows whose Job
 * element equals this object's ObjectID.
 */
using System.Collections.Generic;
using System.Diagnostics;
using DG = MelvoRa.Gemini;

namespace TC {
	public class JobCryptOutgoing : JobCrypt {
		#region MemberSchema
		/// <summary>
		/// Static handles to this class's schema elements; "new" hides the JobCrypt version, so
		/// base elements stay reachable through JobCrypt.MemberSchema. The setters are internal and
		/// are assigned only inside InitSchema, so every handle stays null until a full
		/// initialization has run.
		/// </summary>
		public new class MemberSchema : JobCrypt.MemberSchema {
			public MemberSchema() : base() { }
			static public DG.SellenorRFLSchemaElement ActOnEncrypted { get; internal set; }
			static public DG.SellenorRFLSchemaElement ActOnSLAMA { get; internal set; }
			static public DG.SellenorRFLSchemaElement ActOnSigned { get; internal set; }
			static public DG.SellenorRFLSchemaElement ActOnTnef { get; internal set; }
			static public DG.SellenorRFLSchemaElement AllowInvalidCertsForEnc { get; internal set; }
			static public DG.SellenorRFLSchemaElement AllowInvalidCertsForSig { get; internal set; }
			static public DG.SellenorRFLSchemaElement AllowUnknownCertsForEnc { get; internal set; }
			static public DG.SellenorRFLSchemaElement ClientHandling { get; internal set; }
			static public DG.SellenorRFLSchemaElement HeaderHandling { get; internal set; }
			static public DG.SellenorRFLSchemaElement IgnoreCertificatePurpose { get; internal set; }
			static public DG.SellenorRFLSchemaElement KeepTextbodyOnly { get; internal set; }
			static public DG.SellenorRFLSchemaElement MailHandling { get; internal set; }
			static public DG.SellenorRFLSchemaElement MapBeforeSelf { get; internal set; }
			static public DG.SellenorRFLSchemaElement PreferUtf8Bodies { get; internal set; }
			static public DG.SellenorRFLSchemaElement RemoveHtmlBodies { get; internal set; }
			static public DG.SellenorRFLSchemaElement RequireKey { get; internal set; }
			static public DG.SellenorRFLSchemaElement SendUserParameters { get; internal set; }
			static public DG.SellenorRFLSchemaElement SignEvenIfNotEnc { get; internal set; }
			static public DG.SellenorRFLSchemaElement SplitByEncryptors { get; internal set; }
			static public DG.SellenorRFLSchemaElement UseGlobalMap { get; internal set; }
			static public DG.SellenorRFLSchemaElement UseMap { get; internal set; }
			static public DG.SellenorRFLSchemaElement ChannelMap { get; internal set; }
		}
		#endregion
		#region Schema Creation
		/// <summary>
		/// Shared by all instances; assigned once by InitSchema and never reset in this class.
		/// </summary>
		static DG.SellenorRFLSchema _schema;
		/// <summary>
		/// Works in two phases: the schema shell is created on any call where it is still null, but
		/// element population is skipped when ignoreInitialization is true, so a caller can get the
		/// schema object without building its elements.
		/// </summary>
		static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				// CreateRFL is handed over as the factory so the schema can produce blank
				// JobCryptOutgoing instances; "jocyout" is also stored below as the classkey tag.
				_schema = DG.SellenorRFLSchema.Create(new DG.SellenorRFLSchema.GeminiFactory(CreateRFL), "jocyout", "JobCryptOutgoing", "urn:schemas:group-ag:content-classes:jobcryptoutgoing", "JobCryptOutgoing", typeof(JobCryptOutgoing).Namespace);
			}
			// Complete is set only after every element is added, so this block runs once; a run
			// that throws part way leaves it false and the next call starts the block again.
			if (!ignoreInitialization && !_schema.Complete) {
				// The parent is fetched with false, so JobCrypt's schema is fully built before
				// this schema is linked to it.
				_schema.Parent = TC.JobCrypt.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "jocyout";
				// Enum-valued settings are stored as long with a default of 0L, and the
				// enumtypename tag names the enum to read them as; ActOnEncrypted, for example, is
				// a CryptAction that starts at 0.
				MemberSchema.ActOnEncrypted = _schema.AddSchemaElement(typeof(long), "ActOnEncrypted", 0L);
				MemberSchema.ActOnEncrypted.Tags["gemini::enumtypename"] = "CryptAction";
				MemberSchema.ActOnSLAMA = _schema.AddSchemaElement(typeof(long), "ActOnSLAMA", 0L);
				MemberSchema.ActOnSLAMA.Tags["gemini::enumtypename"] = "CryptAction";
				MemberSchema.ActOnSigned = _schema.AddSchemaElement(typeof(long), "ActOnSigned", 0L);
				MemberSchema.ActOnSigned.Tags["gemini::enumtypename"] = "CryptAction";
				MemberSchema.ActOnTnef = _schema.AddSchemaElement(typeof(long), "ActOnTnef", 0L);
				MemberSchema.ActOnTnef.Tags["gemini::enumtypename"] = "CryptAction";
				// Boolean settings are registered with the same 0L default argument as the long
				// ones.
				MemberSchema.AllowInvalidCertsForEnc = _schema.AddSchemaElement(typeof(bool), "AllowInvalidCertsForEnc", 0L);
				MemberSchema.AllowInvalidCertsForSig = _schema.AddSchemaElement(typeof(bool), "AllowInvalidCertsForSig", 0L);
				MemberSchema.AllowUnknownCertsForEnc = _schema.AddSchemaElement(typeof(bool), "AllowUnknownCertsForEnc", 0L);
				MemberSchema.ClientHandling = _schema.AddSchemaElement(typeof(long), "ClientHandling", 0L);
				MemberSchema.ClientHandling.Tags["gemini::enumtypename"] = "PGPClientHandling";
				MemberSchema.HeaderHandling = _schema.AddSchemaElement(typeof(long), "HeaderHandling", 0L);
				MemberSchema.HeaderHandling.Tags["gemini::enumtypename"] = "PGPHeaderHandling";
				MemberSchema.IgnoreCertificatePurpose = _schema.AddSchemaElement(typeof(bool), "IgnoreCertificatePurpose", 0L);
				MemberSchema.KeepTextbodyOnly = _schema.AddSchemaElement(typeof(bool), "KeepTextbodyOnly", 0L);
				MemberSchema.MailHandling = _schema.AddSchemaElement(typeof(long), "MailHandling", 0L);
				MemberSchema.MailHandling.Tags["gemini::enumtypename"] = "CryptOutMode";
				MemberSchema.MapBeforeSelf = _schema.AddSchemaElement(typeof(bool), "MapBeforeSelf", 0L);
				MemberSchema.PreferUtf8Bodies = _schema.AddSchemaElement(typeof(bool), "PreferUtf8Bodies", 0L);
				MemberSchema.RemoveHtmlBodies = _schema.AddSchemaElement(typeof(bool), "RemoveHtmlBodies", 0L);
				MemberSchema.RequireKey = _schema.AddSchemaElement(typeof(bool), "RequireKey", 0L);
				MemberSchema.SendUserParameters = _schema.AddSchemaElement(typeof(bool), "SendUserParameters", 0L);
				MemberSchema.SignEvenIfNotEnc = _schema.AddSchemaElement(typeof(bool), "SignEvenIfNotEnc", 0L);
				MemberSchema.SplitByEncryptors = _schema.AddSchemaElement(typeof(bool), "SplitByEncryptors", 0L);
				MemberSchema.UseGlobalMap = _schema.AddSchemaElement(typeof(bool), "UseGlobalMap", 0L);
				MemberSchema.UseMap = _schema.AddSchemaElement(typeof(bool), "UseMap", 0L);
				// ChannelMap is a relation rather than a stored value: it points at
				// CryptChannelMap's schema and its "Job" element. True is passed so the other
				// schema is fetched without asking it to populate its elements here.
				MemberSchema.ChannelMap = _schema.AddPureRelationElement("ChannelMap", CryptChannelMap.GetRFLClassSchema(true), "Job", string.Empty);
				// "multi" here and "single" in reverse: one job relates to many channel map rows,
				// and each row refers to one job.
				MemberSchema.ChannelMap.Tags["gemini::reftype"] = "multi";
				MemberSchema.ChannelMap.Tags["gemini::reversereftype"] = "single";
				_schema.Complete = true;
			}
		}
		#endregion
		#region Initialization
		/// <summary>
		/// Parameterless constructor, used by CreateRFL when the schema needs a blank instance.
		/// </summary>
		public JobCryptOutgoing() : base() { }
		/// <summary>
		/// The base constructor copies the JobCrypt part, then each field is assigned directly,
		/// bypassing the setters, so no SetChanged calls are made for copied values. ChannelMap is
		/// not a field and is not copied here.
		/// </summary>
		public JobCryptOutgoing(JobCryptOutgoing other) : base(other) {
			m_enuActOnEncrypted = other.m_enuActOnEncrypted;
			m_enuActOnSLAMA = other.m_enuActOnSLAMA;
			m_enuActOnSigned = other.m_enuActOnSigned;
			m_enuActOnTnef = other.m_enuActOnTnef;
			m_blnAllowInvalidCertsForEnc = other.m_blnAllowInvalidCertsForEnc;
			m_blnAllowInvalidCertsForSig = other.m_blnAllowInvalidCertsForSig;
			m_blnAllowUnknownCertsForEnc = other.m_blnAllowUnknownCertsForEnc;
			m_enuClientHandling = other.m_enuClientHandling;
			m_enuHeaderHandling = other.m_enuHeaderHandling;
			m_blnIgnoreCertificatePurpose = other.m_blnIgnoreCertificatePurpose;
			m_blnKeepTextbodyOnly = other.m_blnKeepTextbodyOnly;
			m_enuMailHandling = other.m_enuMailHandling;
			m_blnMapBeforeSelf = other.m_blnMapBeforeSelf;
			m_blnPreferUtf8Bodies = other.m_blnPreferUtf8Bodies;
			m_blnRemoveHtmlBodies = other.m_blnRemoveHtmlBodies;
			m_blnRequireKey = other.m_blnRequireKey;
			m_blnSendUserParameters = other.m_blnSendUserParameters;
			m_blnSignEvenIfNotEnc = other.m_blnSignEvenIfNotEnc;
			m_blnSplitByEncryptors = other.m_blnSplitByEncryptors;
			m_blnUseGlobalMap = other.m_blnUseGlobalMap;
			m_blnUseMap = other.m_blnUseMap;
		}
		#endregion
		#region Schema Retrieval
		/// <summary>
		/// Reading this property triggers a full schema build.
		/// </summary>
		public static DG.SellenorRFLSchema ClassSchema {
			get {
				return TC.JobCryptOutgoing.GetRFLClassSchema(false);
			}
		}
		public static DG.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}
		/// <summary>
		/// Returns the static field without calling InitSchema, so it gives whatever has been built
		/// so far; it is null if neither ClassSchema nor GetRFLClassSchema has run.
		/// </summary>
		public override DG.SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}
		/// <summary>
		/// Hides the base Clone to return the concrete type; the cast holds because the CloneRFL
		/// override below builds a JobCryptOutgoing through the copy constructor.
		/// </summary>
		public new JobCryptOutgoing Clone() {
			return (JobCryptOutgoing)this.CloneRFL();
		}
		public override DG.SellenorReflection CloneRFL() {
			return new TC.JobCryptOutgoing(this);
		}
		/// <summary>
		/// Private factory passed to SellenorRFLSchema.Create in InitSchema.
		/// </summary>
		static DG.SellenorReflection CreateRFL() {
			return new TC.JobCryptOutgoing();
		}
		#endregion
		#region Members

		/// <summary>
		/// Every field below follows one pattern: the enu prefix marks a long holding an enum code,
		/// the bln prefix marks a bool, and the field is hidden in the debugger so only the
		/// property shows.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long m_enuActOnEncrypted;
		/// <summary>
		/// Holds a CryptAction code as a long, per the enumtypename tag set in InitSchema; no range
		/// check is made here.
		/// </summary>
		public long ActOnEncrypted {
			get {
				return m_enuActOnEncrypted;
			}
			set {
				// SetChanged runs before the assignment so it receives the previous value
				// alongside the new one; every setter in this class keeps that order.
				this.SetChanged(MemberSchema.ActOnEncrypted, m_enuActOnEncrypted, value);
				m_enuActOnEncrypted = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long m_enuActOnSLAMA;
		/// <summary>
		/// Also a CryptAction code stored as a long.
		/// </summary>
		public long ActOnSLAMA {
			get {
				return m_enuActOnSLAMA;
			}
			set {
				this.SetChanged(MemberSchema.ActOnSLAMA, m_enuActOnSLAMA, value);
				m_enuActOnSLAMA = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long m_enuActOnSigned;
		/// <summary>
		/// Also a CryptAction code stored as a long.
		/// </summary>
		public long ActOnSigned {
			get {
				return m_enuActOnSigned;
			}
			set {
				this.SetChanged(MemberSchema.ActOnSigned, m_enuActOnSigned, value);
				m_enuActOnSigned = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long m_enuActOnTnef;
		/// <summary>
		/// Also a CryptAction code stored as a long.
		/// </summary>
		public long ActOnTnef {
			get {
				return m_enuActOnTnef;
			}
			set {
				this.SetChanged(MemberSchema.ActOnTnef, m_enuActOnTnef, value);
				m_enuActOnTnef = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnAllowInvalidCertsForEnc;
		public bool AllowInvalidCertsForEnc {
			get {
				return m_blnAllowInvalidCertsForEnc;
			}
			set {
				this.SetChanged(MemberSchema.AllowInvalidCertsForEnc, m_blnAllowInvalidCertsForEnc, value);
				m_blnAllowInvalidCertsForEnc = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnAllowInvalidCertsForSig;
		public bool AllowInvalidCertsForSig {
			get {
				return m_blnAllowInvalidCertsForSig;
			}
			set {
				this.SetChanged(MemberSchema.AllowInvalidCertsForSig, m_blnAllowInvalidCertsForSig, value);
				m_blnAllowInvalidCertsForSig = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnAllowUnknownCertsForEnc;
		public bool AllowUnknownCertsForEnc {
			get {
				return m_blnAllowUnknownCertsForEnc;
			}
			set {
				this.SetChanged(MemberSchema.AllowUnknownCertsForEnc, m_blnAllowUnknownCertsForEnc, value);
				m_blnAllowUnknownCertsForEnc = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long m_enuClientHandling;
		/// <summary>
		/// Holds a PGPClientHandling code as a long.
		/// </summary>
		public long ClientHandling {
			get {
				return m_enuClientHandling;
			}
			set {
				this.SetChanged(MemberSchema.ClientHandling, m_enuClientHandling, value);
				m_enuClientHandling = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long m_enuHeaderHandling;
		/// <summary>
		/// Holds a PGPHeaderHandling code as a long.
		/// </summary>
		public long HeaderHandling {
			get {
				return m_enuHeaderHandling;
			}
			set {
				this.SetChanged(MemberSchema.HeaderHandling, m_enuHeaderHandling, value);
				m_enuHeaderHandling = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnIgnoreCertificatePurpose;
		public bool IgnoreCertificatePurpose {
			get {
				return m_blnIgnoreCertificatePurpose;
			}
			set {
				this.SetChanged(MemberSchema.IgnoreCertificatePurpose, m_blnIgnoreCertificatePurpose, value);
				m_blnIgnoreCertificatePurpose = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnKeepTextbodyOnly;
		public bool KeepTextbodyOnly {
			get {
				return m_blnKeepTextbodyOnly;
			}
			set {
				this.SetChanged(MemberSchema.KeepTextbodyOnly, m_blnKeepTextbodyOnly, value);
				m_blnKeepTextbodyOnly = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long m_enuMailHandling;
		/// <summary>
		/// Holds a CryptOutMode code as a long.
		/// </summary>
		public long MailHandling {
			get {
				return m_enuMailHandling;
			}
			set {
				this.SetChanged(MemberSchema.MailHandling, m_enuMailHandling, value);
				m_enuMailHandling = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnMapBeforeSelf;
		public bool MapBeforeSelf {
			get {
				return m_blnMapBeforeSelf;
			}
			set {
				this.SetChanged(MemberSchema.MapBeforeSelf, m_blnMapBeforeSelf, value);
				m_blnMapBeforeSelf = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnPreferUtf8Bodies;
		public bool PreferUtf8Bodies {
			get {
				return m_blnPreferUtf8Bodies;
			}
			set {
				this.SetChanged(MemberSchema.PreferUtf8Bodies, m_blnPreferUtf8Bodies, value);
				m_blnPreferUtf8Bodies = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnRemoveHtmlBodies;
		public bool RemoveHtmlBodies {
			get {
				return m_blnRemoveHtmlBodies;
			}
			set {
				this.SetChanged(MemberSchema.RemoveHtmlBodies, m_blnRemoveHtmlBodies, value);
				m_blnRemoveHtmlBodies = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnRequireKey;
		public bool RequireKey {
			get {
				return m_blnRequireKey;
			}
			set {
				this.SetChanged(MemberSchema.RequireKey, m_blnRequireKey, value);
				m_blnRequireKey = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnSendUserParameters;
		public bool SendUserParameters {
			get {
				return m_blnSendUserParameters;
			}
			set {
				this.SetChanged(MemberSchema.SendUserParameters, m_blnSendUserParameters, value);
				m_blnSendUserParameters = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnSignEvenIfNotEnc;
		public bool SignEvenIfNotEnc {
			get {
				return m_blnSignEvenIfNotEnc;
			}
			set {
				this.SetChanged(MemberSchema.SignEvenIfNotEnc, m_blnSignEvenIfNotEnc, value);
				m_blnSignEvenIfNotEnc = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnSplitByEncryptors;
		public bool SplitByEncryptors {
			get {
				return m_blnSplitByEncryptors;
			}
			set {
				this.SetChanged(MemberSchema.SplitByEncryptors, m_blnSplitByEncryptors, value);
				m_blnSplitByEncryptors = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnUseGlobalMap;
		public bool UseGlobalMap {
			get {
				return m_blnUseGlobalMap;
			}
			set {
				this.SetChanged(MemberSchema.UseGlobalMap, m_blnUseGlobalMap, value);
				m_blnUseGlobalMap = value;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnUseMap;
		public bool UseMap {
			get {
				return m_blnUseMap;
			}
			set {
				this.SetChanged(MemberSchema.UseMap, m_blnUseMap, value);
				m_blnUseMap = value;
			}
		}

		#region ChannelMap
		/// <summary>
		/// Not cached: each read calls GetInstances in this object's DBContext, filtering
		/// CryptChannelMap by its Job element equal to this ObjectID.
		/// </summary>
		public DG.SellenorDBCollection<CryptChannelMap> ChannelMap {
			get {
				return DG.Contexts.GetInstances<CryptChannelMap>(this.DBContext, CryptChannelMap.MemberSchema.Job, this.ObjectID);
			}
			// Assigning uses MaintenanceMode.Set with the same context, schema, Job element and
			// ObjectID as the Add and Remove methods below; only the mode differs.
			set {
				DG.Contexts.MaintainInstances<CryptChannelMap>(this.DBContext, value, CryptChannelMap.GetRFLClassSchema(true), CryptChannelMap.MemberSchema.Job, this.ObjectID, DG.Contexts.MaintenanceMode.Set);
			}
		}
		/// <summary>
		/// Same call as the setter but with MaintenanceMode.Add, for the given rows only.
		/// </summary>
		public void ChannelMapAdd(DG.SellenorDBCollection<CryptChannelMap> others) {
			DG.Contexts.MaintainInstances<CryptChannelMap>(this.DBContext, others, CryptChannelMap.GetRFLClassSchema(true), CryptChannelMap.MemberSchema.Job, this.ObjectID, DG.Contexts.MaintenanceMode.Add);
		}
		/// <summary>
		/// Same call as the setter but with MaintenanceMode.Remove, for the given rows only.
		/// </summary>
		public void ChannelMapRemove(DG.SellenorDBCollection<CryptChannelMap> others) {
			DG.Contexts.MaintainInstances<CryptChannelMap>(this.DBContext, others, CryptChannelMap.GetRFLClassSchema(true), CryptChannelMap.MemberSchema.Job, this.ObjectID, DG.Contexts.MaintenanceMode.Remove);
		}
		#endregion

		#endregion
	}
}
