using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// Settings for adding a DKIM signature to outgoing mail: signing domain, selector, key,
	/// algorithm, canonicalization and the signed header list.
	/// </summary>
	public class JobDkimCreate
		: JobBase
	{
#pragma warning disable 0414
		/// <summary>
		/// Backing fields are hidden from the debugger, which also keeps the private key out of
		/// debugger views of this object.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngBodyMaxLength = 0;
		/// <summary>
		/// Fields named m_enu hold enum values as long; the enum type is named in the schema tag of
		/// each property.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuCanonTypeBody = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuCanonTypeHeader = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDomain = "";
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuHashAlgorithm = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorWStringArray m_warrHeaderFields = SellenorWStringArray.Empty;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrPrivateKey = "";
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnRemoveOtherDkimHeaders = false;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrSelector = "";
#pragma warning restore 0414

		static SellenorRFLSchema _schema;

		/// <summary>
		/// With ignoreInitialization true, only the bare schema is created. The parent and members
		/// are added on the first call with false, and only once, because Complete is set after the
		/// last element.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "jodkimc", "JobDkimCreate", "urn:schemas:group-ag:content-classes:jobdkimcreate", "JobDkimCreate", typeof(JobDkimCreate).Namespace);
			if (!ignoreInitialization && !_schema.Complete)
			{
				// The base schema is completed first, so inherited members exist before this class
				// adds its own.
				_schema.Parent = JobBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "jodkimc";
				MemberSchema.BodyMaxLength = _schema.AddSchemaElement(typeof(long), "BodyMaxLength");
				MemberSchema.CanonTypeBody = _schema.AddSchemaElement(typeof(long), "CanonTypeBody");
				MemberSchema.CanonTypeBody.Tags["gemini::enumtypename"] = "DkimCanonicalization";
				MemberSchema.CanonTypeHeader = _schema.AddSchemaElement(typeof(long), "CanonTypeHeader");
				MemberSchema.CanonTypeHeader.Tags["gemini::enumtypename"] = "DkimCanonicalization";
				MemberSchema.Domain = _schema.AddSchemaElement(typeof(string), "Domain");
				MemberSchema.HashAlgorithm = _schema.AddSchemaElement(typeof(long), "HashAlgorithm");
				MemberSchema.HashAlgorithm.Tags["gemini::enumtypename"] = "CryptSigAlg";
				MemberSchema.HeaderFields = _schema.AddSchemaElement(typeof(SellenorWStringArray), "HeaderFields");
				// The list is edited as one multiline text and split at "\n", so each line becomes
				// one header name.
				MemberSchema.HeaderFields.Tags["EditHint"] = "MULTILINE";
				MemberSchema.HeaderFields.Tags["splitchar"] = "\n";
				MemberSchema.PrivateKey = _schema.AddSchemaElement(typeof(string), "PrivateKey");
				// The key is tagged for encryption in the database; keep this tag if the element
				// is renamed or replaced.
				MemberSchema.PrivateKey.Tags["DBEncrypt"] = "true";
				MemberSchema.RemoveOtherDkimHeaders = _schema.AddSchemaElement(typeof(bool), "RemoveOtherDkimHeaders");
				MemberSchema.Selector = _schema.AddSchemaElement(typeof(string), "Selector");
				_schema.Complete = true;
			}
		}
		public class MemberSchema
			: JobBase.MemberSchema
		{
			new static public SellenorRFLSchemaElement BodyMaxLength { get; internal set; }
			new static public SellenorRFLSchemaElement CanonTypeBody { get; internal set; }
			new static public SellenorRFLSchemaElement CanonTypeHeader { get; internal set; }
			new static public SellenorRFLSchemaElement Domain { get; internal set; }
			new static public SellenorRFLSchemaElement HashAlgorithm { get; internal set; }
			new static public SellenorRFLSchemaElement HeaderFields { get; internal set; }
			new static public SellenorRFLSchemaElement PrivateKey { get; internal set; }
			new static public SellenorRFLSchemaElement RemoveOtherDkimHeaders { get; internal set; }
			new static public SellenorRFLSchemaElement Selector { get; internal set; }
		}

		public long BodyMaxLength
		{
			get { return m_lngBodyMaxLength; }
			set
			{
				// SetChanged receives the previous value, so it must run before the field is
				// overwritten.
				SetChanged(MemberSchema.BodyMaxLength, m_lngBodyMaxLength, value);
				m_lngBodyMaxLength = value;
			}
		}
		/// <summary>
		/// The canonicalization technique used when signing the message body. &apos;simple&apos; signing is intolerant to changes made to the message body. &apos;relaxed&apos; signing allows basic changes.
		/// </summary>
		/// <remarks>Gemini Type is DkimCanonicalization</remarks>
		public long CanonTypeBody
		{
			get { return m_enuCanonTypeBody; }
			set
			{
				SetChanged(MemberSchema.CanonTypeBody, m_enuCanonTypeBody, value);
				m_enuCanonTypeBody = value;
			}
		}
		/// <summary>
		/// The canonicalization technique used when signing the message headers. &apos;simple&apos; signing is intolerant to changes made to the message headers. &apos;relaxed&apos; signing allows basic changes.
		/// </summary>
		/// <remarks>Gemini Type is DkimCanonicalization</remarks>
		public long CanonTypeHeader
		{
			get { return m_enuCanonTypeHeader; }
			set
			{
				SetChanged(MemberSchema.CanonTypeHeader, m_enuCanonTypeHeader, value);
				m_enuCanonTypeHeader = value;
			}
		}
		/// <summary>
		/// The organizational domain name that contains all signing identities used in the message. An example of an ‘organizational domain name’ is “example.com” whereas an ‘organizational subdomain’ is “customerservice.example.com”.
		/// </summary>
		public string Domain
		{
			get { return m_wstrDomain; }
			set
			{
				SetChanged(MemberSchema.Domain, m_wstrDomain, value);
				m_wstrDomain = value;
			}
		}
		/// <summary>
		/// The Gemini Cryptography algorithm used for signing the message body and headers. Two algorithms are defined in the spec, but RSA-SHA1 is deprecated, and so ‘RSA-SHA256’ is the recommended &amp; default option.
		/// </summary>
		/// <remarks>Gemini Type is CryptSigAlg</remarks>
		public long HashAlgorithm
		{
			get { return m_enuHashAlgorithm; }
			set
			{
				SetChanged(MemberSchema.HashAlgorithm, m_enuHashAlgorithm, value);
				m_enuHashAlgorithm = value;
			}
		}
		/// <summary>
		/// An optional list of mail header names that should be included in the signature.
		/// </summary>
		public SellenorWStringArray HeaderFields
		{
			get { return m_warrHeaderFields; }
			set
			{
				// Change tracking compares against the array held before this assignment.
				SetChanged(MemberSchema.HeaderFields, m_warrHeaderFields, value);
				m_warrHeaderFields = value;
			}
		}
		/// <summary>
		/// The PKCS#8 encoded private key (in PEM format)
		/// </summary>
		public string PrivateKey
		{
			get { return m_wstrPrivateKey; }
			set
			{
				// Change tracking receives the old key value as well as the new one.
				SetChanged(MemberSchema.PrivateKey, m_wstrPrivateKey, value);
				m_wstrPrivateKey = value;
			}
		}
		/// <summary>
		/// If TRUE, then this job deletes any other &apos;DKIM-Signature&apos; headers present on the message. If FALSE, any existing headers are ignored and additional DKIM-Signatures are added to the list.
		/// </summary>
		public bool RemoveOtherDkimHeaders
		{
			get { return m_blnRemoveOtherDkimHeaders; }
			set
			{
				SetChanged(MemberSchema.RemoveOtherDkimHeaders, m_blnRemoveOtherDkimHeaders, value);
				m_blnRemoveOtherDkimHeaders = value;
			}
		}
		/// <summary>
		/// The domain of the DNS zone where the &apos;key translation record&apos; is located, to verify this signature later. In the form &apos;mail1&apos;, &apos;2016-10&apos;, etc
		/// </summary>
		public string Selector
		{
			get { return m_wstrSelector; }
			set
			{
				SetChanged(MemberSchema.Selector, m_wstrSelector, value);
				m_wstrSelector = value;
			}
		}
		/// <summary>
		/// These repeat the field initializers, so a new job starts with enum values 0, empty
		/// strings and an empty header list.
		/// </summary>
		public JobDkimCreate()
		{
			m_lngBodyMaxLength = 0;
			m_enuCanonTypeBody = 0;
			m_enuCanonTypeHeader = 0;
			m_wstrDomain = "";
			m_enuHashAlgorithm = 0;
			m_warrHeaderFields = SellenorWStringArray.Empty;
			m_wstrPrivateKey = "";
			m_blnRemoveOtherDkimHeaders = false;
			m_wstrSelector = "";
		}

		/// <summary>
		/// Every setting, including the private key, is copied field by field without going through
		/// the setters, so the clone records no changes.
		/// </summary>
		public JobDkimCreate(JobDkimCreate other)
			: base(other)
		{
			m_lngBodyMaxLength = other.m_lngBodyMaxLength;
			m_enuCanonTypeBody = other.m_enuCanonTypeBody;
			m_enuCanonTypeHeader = other.m_enuCanonTypeHeader;
			m_wstrDomain = other.m_wstrDomain;
			m_enuHashAlgorithm = other.m_enuHashAlgorithm;
			m_warrHeaderFields = other.m_warrHeaderFields;
			m_wstrPrivateKey = other.m_wstrPrivateKey;
			m_blnRemoveOtherDkimHeaders = other.m_blnRemoveOtherDkimHeaders;
			m_wstrSelector = other.m_wstrSelector;
		}

		static public SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		/// <summary>
		/// Returns the static field without initialising it; it stays null until InitSchema has run
		/// through a static accessor.
		/// </summary>
		override public SellenorRFLSchema Schema { get { return _schema; } }

		/// <summary>
		/// The cast holds only while CloneRFL builds this exact type; a subclass that overrides
		/// CloneRFL must return its own type.
		/// </summary>
		public JobDkimCreate Clone()
		{
			return (JobDkimCreate)CloneRFL();
		}

		override public SellenorReflection CloneRFL()
		{
			return new JobDkimCreate(this);
		}
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create for building empty instances.
		/// </summary>
		static SellenorReflection CreateRFL()
		{
			return new JobDkimCreate();
		}
	}
}
