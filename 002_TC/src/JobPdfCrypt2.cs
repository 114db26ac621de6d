/*
 * Defines a persisted job record with a lazily built reflection schema, sixteen scalar settings
 * and five references to related objects, each reference stored as a numeric ID. InitSchema
 * creates the schema object once. On the first call with initialization enabled it also links the
 * parent job schema, registers one schema element per setting and relation, and keeps each handle
 * in MemberSchema. Every property setter passes its schema element, the old value and the new
 * value to SetChanged before overwriting the field. Relation properties come in pairs: one
 * resolves the stored ID to an object through Contexts and DBContext, the other reads or writes
 * the raw ID, and cloning goes through CloneRFL and the copy constructor.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

using MelvoRa.Gemini;

namespace TC {
	/// <summary>
	/// Derives from JobBase, whose schema becomes this schema's Parent; inherited members are not
	/// registered again in InitSchema.
	/// </summary>
	public class JobPdfCrypt2 : JobBase {

		#region Class schema definition...

		/// <summary>
		/// Holds one static handle per member declared in this class, next to those of
		/// JobBase.MemberSchema; each stays null until InitSchema runs with initialization enabled,
		/// and the setters below pass these handles to SetChanged.
		/// </summary>
		public class MemberSchema : JobBase.MemberSchema {

			public static SellenorRFLSchemaElement AddCompleteEMail { get; internal set; }
			public static SellenorRFLSchemaElement AllowInvalidCertsForSig { get; internal set; }
			public static SellenorRFLSchemaElement AppendFiles { get; internal set; }
			public static SellenorRFLSchemaElement AppendOnly { get; internal set; }
			public static SellenorRFLSchemaElement AttachedEMailName { get; internal set; }
			/// <summary>
			/// Enum-valued settings such as this one are stored as long, and InitSchema tags their
			/// element with the enum's type name.
			/// </summary>
			public static SellenorRFLSchemaElement EncryptionAlgorithm { get; internal set; }
			public static SellenorRFLSchemaElement ExcludeAttas { get; internal set; }
			public static SellenorRFLSchemaElement HeaderIconPath { get; internal set; }
			public static SellenorRFLSchemaElement HeaderPageIconPath { get; internal set; }
			public static SellenorRFLSchemaElement IgnoreCertificatePurpose { get; internal set; }
			public static SellenorRFLSchemaElement Mode { get; internal set; }
			public static SellenorRFLSchemaElement OutputAttachmentName { get; internal set; }
			public static SellenorRFLSchemaElement PreventEncryptNoAtta { get; internal set; }
			public static SellenorRFLSchemaElement ResultMailBodyType { get; internal set; }
			public static SellenorRFLSchemaElement SendUserParameters { get; internal set; }
			public static SellenorRFLSchemaElement SignatureAlgorithm { get; internal set; }
			public static SellenorRFLSchemaElement AttachmentCondition { get; internal set; }
			public static SellenorRFLSchemaElement Engine { get; internal set; }
			public static SellenorRFLSchemaElement Header { get; internal set; }
			public static SellenorRFLSchemaElement Restrictions { get; internal set; }
			public static SellenorRFLSchemaElement ResultMailBody { get; internal set; }

			}

		/// <summary>
		/// Shared by all instances; assigned on the first InitSchema call and not replaced
		/// afterward.
		/// </summary>
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// With ignoreInitialization true it only ensures the schema object exists and adds no
		/// elements; with false it also fills the schema once, guarded by Complete. Example:
		/// GetRFLClassSchema(true) followed by GetRFLClassSchema(false) yields one schema object,
		/// filled on the second call, and a third call sees Complete and adds nothing.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization) {
			// Create is given CreateRFL as its factory along with the class key, which is also
			// written into the classkey tag below.
			if (_schema == null) _schema = SellenorRFLSchema.Create(
				new SellenorRFLSchema.GeminiFactory(CreateRFL),
				"jocrpdf2",
				"JobPdfCrypt2",
				"urn:schemas:group-ag:content-classes:jobpdfcrypt2",
				"JobPdfCrypt2",
				typeof(JobPdfCrypt2).Namespace);

			if (!ignoreInitialization) {
				// Complete is set only after the last element is added, so these registrations run
				// once.
				if (_schema.Complete == false) {

					// Links this schema to JobBase's, which is requested with initialization
					// enabled.
					_schema.Parent = JobBase.GetRFLClassSchema(false);
					_schema.Tags["classkey"] = "jocrpdf2";
					_schema.Tags["language"] = "lss";

					// Scalar members are registered with their CLR type and the same trailing 0;
					// each returned handle is kept in MemberSchema for later SetChanged calls.
					MemberSchema.AddCompleteEMail = _schema.AddSchemaElement(typeof(bool), "AddCompleteEMail", 0);
					MemberSchema.AllowInvalidCertsForSig = _schema.AddSchemaElement(typeof(bool), "AllowInvalidCertsForSig", 0);
					MemberSchema.AppendFiles = _schema.AddSchemaElement(typeof(bool), "AppendFiles", 0);
					MemberSchema.AppendOnly = _schema.AddSchemaElement(typeof(bool), "AppendOnly", 0);
					MemberSchema.AttachedEMailName = _schema.AddSchemaElement(typeof(string), "AttachedEMailName", 0);
					MemberSchema.EncryptionAlgorithm = _schema.AddSchemaElement(typeof(long), "EncryptionAlgorithm", 0);
						// Records which enum type the long value of EncryptionAlgorithm belongs
						// to.
						MemberSchema.EncryptionAlgorithm.Tags["gemini::enumtypename"] = "PdfCrypt2EncAlg";
					MemberSchema.ExcludeAttas = _schema.AddSchemaElement(typeof(bool), "ExcludeAttas", 0);
					MemberSchema.HeaderIconPath = _schema.AddSchemaElement(typeof(string), "HeaderIconPath", 0);
					MemberSchema.HeaderPageIconPath = _schema.AddSchemaElement(typeof(string), "HeaderPageIconPath", 0);
					MemberSchema.IgnoreCertificatePurpose = _schema.AddSchemaElement(typeof(bool), "IgnoreCertificatePurpose", 0);
					MemberSchema.Mode = _schema.AddSchemaElement(typeof(long), "Mode", 0);
						MemberSchema.Mode.Tags["gemini::enumtypename"] = "CryptOutMode";
					MemberSchema.OutputAttachmentName = _schema.AddSchemaElement(typeof(string), "OutputAttachmentName", 0);
					MemberSchema.PreventEncryptNoAtta = _schema.AddSchemaElement(typeof(bool), "PreventEncryptNoAtta", 0);
					MemberSchema.ResultMailBodyType = _schema.AddSchemaElement(typeof(long), "ResultMailBodyType", 0);
						MemberSchema.ResultMailBodyType.Tags["gemini::enumtypename"] = "PdfCrypt2BodyType";
					MemberSchema.SendUserParameters = _schema.AddSchemaElement(typeof(bool), "SendUserParameters", 0);
					MemberSchema.SignatureAlgorithm = _schema.AddSchemaElement(typeof(long), "SignatureAlgorithm", 0);
						MemberSchema.SignatureAlgorithm.Tags["gemini::enumtypename"] = "PdfCrypt2SigAlg";

					// Relation elements are named after the ID property, here
					// AttachmentCondition_RefID. Each receives the related class's schema, fetched
					// with ignoreInitialization true, the same flag that in this class only
					// ensures the schema object exists; the last argument names the member on the
					// other side.
					MemberSchema.AttachmentCondition = _schema.AddRelationSchemaElement(typeof(FPSlamaAttaPdfC2), "AttachmentCondition_RefID", 
							FPSlamaAttaPdfC2.GetRFLClassSchema(true), "JobPdfCrypt2");
						MemberSchema.AttachmentCondition.Tags["oppositereferencename"] = "JobPdfCrypt2";
						MemberSchema.AttachmentCondition.Tags["LNDEmbedded"] = "true";
						// AttachmentCondition and Restrictions are the two relations tagged as
						// containment, each single in both directions.
						MemberSchema.AttachmentCondition.Tags["gemini::containment"] = "true";
						MemberSchema.AttachmentCondition.Tags["gemini::reftype"] = "single";
						MemberSchema.AttachmentCondition.Tags["gemini::reversereftype"] = "single";
						
					MemberSchema.Engine = _schema.AddRelationSchemaElement(typeof(EPPdfCrypt2), "Engine_RefID", 
							EPPdfCrypt2.GetRFLClassSchema(true), "Jobs");
						MemberSchema.Engine.Tags["oppositereferencename"] = "Jobs";
						MemberSchema.Engine.Tags["gemini::reftype"] = "single";
						// Engine is single from the job side but multi from the reverse side,
						// named Jobs, and unlike the other four relations it carries no
						// LNDEmbedded tag.
						MemberSchema.Engine.Tags["gemini::reversereftype"] = "multi";
						
					MemberSchema.Header = _schema.AddRelationSchemaElement(typeof(PdfCrypt2TplHeader), "Header_RefID", 
							PdfCrypt2TplHeader.GetRFLClassSchema(true), "Jobs");
						MemberSchema.Header.Tags["oppositereferencename"] = "Jobs";
						MemberSchema.Header.Tags["LNDEmbedded"] = "true";
						MemberSchema.Header.Tags["gemini::reftype"] = "single";
						// Header, like Engine and ResultMailBody, is single from the job side and
						// multi from the side named Jobs.
						MemberSchema.Header.Tags["gemini::reversereftype"] = "multi";
						
					MemberSchema.Restrictions = _schema.AddRelationSchemaElement(typeof(PdfRestrictions), "Restrictions_RefID", 
							PdfRestrictions.GetRFLClassSchema(true), "JobPdfCrypt2");
						MemberSchema.Restrictions.Tags["oppositereferencename"] = "JobPdfCrypt2";
						MemberSchema.Restrictions.Tags["LNDEmbedded"] = "true";
						MemberSchema.Restrictions.Tags["gemini::containment"] = "true";
						MemberSchema.Restrictions.Tags["gemini::reftype"] = "single";
						MemberSchema.Restrictions.Tags["gemini::reversereftype"] = "single";
						
					MemberSchema.ResultMailBody = _schema.AddRelationSchemaElement(typeof(PdfCrypt2TplResultMail), "ResultMailBody_RefID", 
							PdfCrypt2TplResultMail.GetRFLClassSchema(true), "Jobs");
						MemberSchema.ResultMailBody.Tags["oppositereferencename"] = "Jobs";
						MemberSchema.ResultMailBody.Tags["LNDEmbedded"] = "true";
						MemberSchema.ResultMailBody.Tags["gemini::reftype"] = "single";
						MemberSchema.ResultMailBody.Tags["gemini::reversereftype"] = "multi";

					_schema.Complete = true;
				}
			}
		}

		#endregion

		/// <summary>
		/// DebuggerBrowsable(Never) hides the backing fields from debugger variable views, leaving
		/// the public properties visible there.
		/// </summary>
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private bool m_blnAddCompleteEMail;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private bool m_blnAllowInvalidCertsForSig;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private bool m_blnAppendFiles;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private bool m_blnAppendOnly;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private string m_wstrAttachedEMailName;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private long m_enuEncryptionAlgorithm;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private bool m_blnExcludeAttas;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private string m_wstrHeaderIconPath;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private string m_wstrHeaderPageIconPath;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private bool m_blnIgnoreCertificatePurpose;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private long m_enuMode;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private string m_wstrOutputAttachmentName;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private bool m_blnPreventEncryptNoAtta;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private long m_enuResultMailBodyType;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private bool m_blnSendUserParameters;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private long m_enuSignatureAlgorithm;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private long m_refAttachmentCondition;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] 
		private long m_refEngine;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private long m_refHeader;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private long m_refRestrictions;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private long m_refResultMailBody;
		/// <summary>
		/// Each scalar setter calls SetChanged while the field still holds the old value and only
		/// then assigns; swapping the two lines would pass the new value as both old and new.
		/// SetChanged is also called when the same value is set again.
		/// </summary>
		public bool AddCompleteEMail {
			get { return m_blnAddCompleteEMail; }
			set {
				this.SetChanged(MemberSchema.AddCompleteEMail, m_blnAddCompleteEMail, value);
				m_blnAddCompleteEMail = value;
			}
		}
		public bool AllowInvalidCertsForSig {
			get { return m_blnAllowInvalidCertsForSig; }
			set {
				this.SetChanged(MemberSchema.AllowInvalidCertsForSig, m_blnAllowInvalidCertsForSig, value);
				m_blnAllowInvalidCertsForSig = value;
			}
		}
		public bool AppendFiles {
			get { return m_blnAppendFiles; }
			set {
				this.SetChanged(MemberSchema.AppendFiles, m_blnAppendFiles, value);
				m_blnAppendFiles = value;
			}
		}
		public bool AppendOnly {
			get { return m_blnAppendOnly; }
			set {
				this.SetChanged(MemberSchema.AppendOnly, m_blnAppendOnly, value);
				m_blnAppendOnly = value;
			}
		}
		public string AttachedEMailName {
			get { return m_wstrAttachedEMailName; }
			set {
				this.SetChanged(MemberSchema.AttachedEMailName, m_wstrAttachedEMailName, value);
				m_wstrAttachedEMailName = value;
			}
		}
		/// <summary>
		/// Stores any long as given; nothing here checks it against the enum named in the schema
		/// tag.
		/// </summary>
		public long EncryptionAlgorithm {
			get { return m_enuEncryptionAlgorithm; }
			set {
				this.SetChanged(MemberSchema.EncryptionAlgorithm, m_enuEncryptionAlgorithm, value);
				m_enuEncryptionAlgorithm = value;
			}
		}
		public bool ExcludeAttas {
			get { return m_blnExcludeAttas; }
			set {
				this.SetChanged(MemberSchema.ExcludeAttas, m_blnExcludeAttas, value);
				m_blnExcludeAttas = value;
			}
		}
		public string HeaderIconPath {
			get { return m_wstrHeaderIconPath; }
			set {
				this.SetChanged(MemberSchema.HeaderIconPath, m_wstrHeaderIconPath, value);
				m_wstrHeaderIconPath = value;
			}
		}
		public string HeaderPageIconPath {
			get { return m_wstrHeaderPageIconPath; }
			set {
				this.SetChanged(MemberSchema.HeaderPageIconPath, m_wstrHeaderPageIconPath, value);
				m_wstrHeaderPageIconPath = value;
			}
		}
		public bool IgnoreCertificatePurpose {
			get { return m_blnIgnoreCertificatePurpose; }
			set {
				this.SetChanged(MemberSchema.IgnoreCertificatePurpose, m_blnIgnoreCertificatePurpose, value);
				m_blnIgnoreCertificatePurpose = value;
			}
		}
		public long Mode {
			get { return m_enuMode; }
			set {
				this.SetChanged(MemberSchema.Mode, m_enuMode, value);
				m_enuMode = value;
			}
		}
		public string OutputAttachmentName {
			get { return m_wstrOutputAttachmentName; }
			set {
				this.SetChanged(MemberSchema.OutputAttachmentName, m_wstrOutputAttachmentName, value);
				m_wstrOutputAttachmentName = value;
			}
		}
		public bool PreventEncryptNoAtta {
			get { return m_blnPreventEncryptNoAtta; }
			set {
				this.SetChanged(MemberSchema.PreventEncryptNoAtta, m_blnPreventEncryptNoAtta, value);
				m_blnPreventEncryptNoAtta = value;
			}
		}
		public long ResultMailBodyType {
			get { return m_enuResultMailBodyType; }
			set {
				this.SetChanged(MemberSchema.ResultMailBodyType, m_enuResultMailBodyType, value);
				m_enuResultMailBodyType = value;
			}
		}
		public bool SendUserParameters {
			get { return m_blnSendUserParameters; }
			set {
				this.SetChanged(MemberSchema.SendUserParameters, m_blnSendUserParameters, value);
				m_blnSendUserParameters = value;
			}
		}
		public long SignatureAlgorithm {
			get { return m_enuSignatureAlgorithm; }
			set {
				this.SetChanged(MemberSchema.SignatureAlgorithm, m_enuSignatureAlgorithm, value);
				m_enuSignatureAlgorithm = value;
			}
		}
		/// <summary>
		/// The getter looks up m_refAttachmentCondition through Contexts in this object's DBContext
		/// on every read. The setter keeps only the ID returned by Contexts.GetObjectID, so the
		/// assigned object itself is not held by this class.
		/// </summary>
		public FPSlamaAttaPdfC2 AttachmentCondition {
			get { return Contexts.GetInstance<FPSlamaAttaPdfC2>(this.DBContext, m_refAttachmentCondition); }
			set {
				long lngObjectID = Contexts.GetObjectID(value);
				this.SetChanged(MemberSchema.AttachmentCondition, m_refAttachmentCondition, lngObjectID);
				m_refAttachmentCondition = lngObjectID;
			}
		} 
		/// <summary>
		/// Shares its backing field and schema element with AttachmentCondition, so a write through
		/// either property records a change under the same element and changes what the other
		/// returns.
		/// </summary>
		public long AttachmentCondition_RefID {
			get { return m_refAttachmentCondition; }
			set {
				this.SetChanged(MemberSchema.AttachmentCondition, m_refAttachmentCondition, value);
				m_refAttachmentCondition = value;
			}
		} 
		/// <summary>
		/// Resolves and stores the engine by ID the same way as AttachmentCondition; per the schema
		/// several jobs may point at one engine.
		/// </summary>
		public EPPdfCrypt2 Engine {
			get { return Contexts.GetInstance<EPPdfCrypt2>(this.DBContext, m_refEngine); }
			set {
				long lngObjectID = Contexts.GetObjectID(value);
				this.SetChanged(MemberSchema.Engine, m_refEngine, lngObjectID);
				m_refEngine = lngObjectID;
			}
		} 
		/// <summary>
		/// Raw-ID view of Engine, writing the same field and reporting under the same schema
		/// element.
		/// </summary>
		public long Engine_RefID {
			get { return m_refEngine; }
			set {
				this.SetChanged(MemberSchema.Engine, m_refEngine, value);
				m_refEngine = value;
			}
		} 
		/// <summary>
		/// Resolves the header by ID on each read; the setter records the change under
		/// MemberSchema.Header.
		/// </summary>
		public PdfCrypt2TplHeader Header {
			get { return Contexts.GetInstance<PdfCrypt2TplHeader>(this.DBContext, m_refHeader); }
			set {
				long lngObjectID = Contexts.GetObjectID(value);
				this.SetChanged(MemberSchema.Header, m_refHeader, lngObjectID);
				m_refHeader = lngObjectID;
			}
		} 
		public long Header_RefID {
			get { return m_refHeader; }
			set {
				this.SetChanged(MemberSchema.Header, m_refHeader, value);
				m_refHeader = value;
			}
		} 
		/// <summary>
		/// Object view of Restrictions, the second contained relation, resolved by ID in DBContext.
		/// </summary>
		public PdfRestrictions Restrictions {
			get { return Contexts.GetInstance<PdfRestrictions>(this.DBContext, m_refRestrictions); }
			set {
				long lngObjectID = Contexts.GetObjectID(value);
				this.SetChanged(MemberSchema.Restrictions, m_refRestrictions, lngObjectID);
				m_refRestrictions = lngObjectID;
			}
		} 
		public long Restrictions_RefID {
			get { return m_refRestrictions; }
			set {
				this.SetChanged(MemberSchema.Restrictions, m_refRestrictions, value);
				m_refRestrictions = value;
			}
		} 
		/// <summary>
		/// Object view of ResultMailBody, stored as an ID and resolved on each read.
		/// </summary>
		public PdfCrypt2TplResultMail ResultMailBody {
			get { return Contexts.GetInstance<PdfCrypt2TplResultMail>(this.DBContext, m_refResultMailBody); }
			set {
				long lngObjectID = Contexts.GetObjectID(value);
				this.SetChanged(MemberSchema.ResultMailBody, m_refResultMailBody, lngObjectID);
				m_refResultMailBody = lngObjectID;
			}
		} 
		/// <summary>
		/// Raw-ID view of ResultMailBody; reads and writes go through the same field as the object
		/// property.
		/// </summary>
		public long ResultMailBody_RefID {
			get { return m_refResultMailBody; }
			set {
				this.SetChanged(MemberSchema.ResultMailBody, m_refResultMailBody, value);
				m_refResultMailBody = value;
			}
		} 	
		
		/// <summary>
		/// Strings start empty rather than null, and every numeric setting and relation ID starts
		/// at 0.
		/// </summary>
		public JobPdfCrypt2() : base() {
			m_blnAddCompleteEMail = false;
			m_blnAllowInvalidCertsForSig = false;
			m_blnAppendFiles = false;
			m_blnAppendOnly = false;
			m_wstrAttachedEMailName = "";
			m_enuEncryptionAlgorithm = 0;
			m_blnExcludeAttas = false;
			m_wstrHeaderIconPath = "";
			m_wstrHeaderPageIconPath = "";
			m_blnIgnoreCertificatePurpose = false;
			m_enuMode = 0;
			m_wstrOutputAttachmentName = "";
			m_blnPreventEncryptNoAtta = false;
			m_enuResultMailBodyType = 0;
			m_blnSendUserParameters = false;
			m_enuSignatureAlgorithm = 0;
			m_refAttachmentCondition = 0;
			m_refEngine = 0;
			m_refHeader = 0;
			m_refRestrictions = 0;
			m_refResultMailBody = 0;
		}
		
		/// <summary>
		/// Copies the sixteen scalar settings only. The five relation IDs are not assigned here, so
		/// the copy starts with them at 0, the C# default for long. Fields are written directly, so
		/// SetChanged is not called for them.
		/// </summary>
		public JobPdfCrypt2(JobPdfCrypt2 other) : base(other) {
			m_blnAddCompleteEMail = other.m_blnAddCompleteEMail;
			m_blnAllowInvalidCertsForSig = other.m_blnAllowInvalidCertsForSig;
			m_blnAppendFiles = other.m_blnAppendFiles;
			m_blnAppendOnly = other.m_blnAppendOnly;
			m_wstrAttachedEMailName = other.m_wstrAttachedEMailName;
			m_enuEncryptionAlgorithm = other.m_enuEncryptionAlgorithm;
			m_blnExcludeAttas = other.m_blnExcludeAttas;
			m_wstrHeaderIconPath = other.m_wstrHeaderIconPath;
			m_wstrHeaderPageIconPath = other.m_wstrHeaderPageIconPath;
			m_blnIgnoreCertificatePurpose = other.m_blnIgnoreCertificatePurpose;
			m_enuMode = other.m_enuMode;
			m_wstrOutputAttachmentName = other.m_wstrOutputAttachmentName;
			m_blnPreventEncryptNoAtta = other.m_blnPreventEncryptNoAtta;
			m_enuResultMailBodyType = other.m_enuResultMailBodyType;
			m_blnSendUserParameters = other.m_blnSendUserParameters;
			m_enuSignatureAlgorithm = other.m_enuSignatureAlgorithm;
		}
		
		/// <summary>
		/// Passes false, so reading this property fills the schema if that has not happened yet.
		/// </summary>
		public static SellenorRFLSchema ClassSchema {
			get { return GetRFLClassSchema(false); }
		}
		
		/// <summary>
		/// Returns the shared schema after InitSchema; when called with true the result may have no
		/// elements yet.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
			InitSchema(ignoreInitialization); 
			return _schema;
		}

		/// <summary>
		/// Returns the static field directly, without calling InitSchema as ClassSchema does.
		/// </summary>
		public override SellenorRFLSchema Schema {
			get { return _schema; }
		}
		
		/// <summary>
		/// Hides the inherited Clone with a typed result; the cast holds because CloneRFL below
		/// returns a JobPdfCrypt2.
		/// </summary>
		public new JobPdfCrypt2 Clone() {
			return (JobPdfCrypt2) this.CloneRFL();
		}
		
		/// <summary>
		/// Creates the copy through the copy constructor, passing this object as the source.
		/// </summary>
		public override SellenorReflection CloneRFL() {
			return new JobPdfCrypt2(this);
		}
		
		/// <summary>
		/// Factory given to SellenorRFLSchema.Create in InitSchema; it returns a job with default
		/// values.
		/// </summary>
		private static SellenorReflection CreateRFL() {
			return new JobPdfCrypt2();
		}	
	}
}
