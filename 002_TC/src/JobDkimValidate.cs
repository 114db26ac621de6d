/*
 * Holds the settings of a DKIM validation job: two strings, three boolean switches, and a numeric
 * value the schema tags as the DkimVerification enum, with no references to other records. A
 * lazily built static schema, parented to JobBase's schema, registers one element per setting.
 * Each setter passes its element, together with the old and new values, to SetChanged before
 * storing. Copies made through Clone carry every setting, because the copy constructor copies all
 * six fields.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TC
{
	public class JobDkimValidate
		: JobBase
	{
#pragma warning disable 0414
		/// <summary>
		/// Strings start as empty strings rather than null, in both the field initializers and the
		/// constructor. Booleans start false and the enum value starts at 0.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrAlternativeDns = "";
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDebugPublicKey = "";
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnMustContainDkimHeader = false;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnMustHaveSingleDkimHeader = false;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnRemoveHeadersOnSuccess = false;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuValidation = 0;
#pragma warning restore 0414

		static SellenorRFLSchema _schema;

		/// <summary>
		/// Works in two stages keyed on ignoreInitialization. True only ensures the schema object
		/// exists; false also sets its parent, tag and elements once, guarded by Complete.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "jodkimv", "JobDkimValidate", "urn:schemas:group-ag:content-classes:jobdkimvalidate", "JobDkimValidate", typeof(JobDkimValidate).Namespace);
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = JobBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "jodkimv";
				MemberSchema.AlternativeDns = _schema.AddSchemaElement(typeof(string), "AlternativeDns");
				MemberSchema.DebugPublicKey = _schema.AddSchemaElement(typeof(string), "DebugPublicKey");
				MemberSchema.MustContainDkimHeader = _schema.AddSchemaElement(typeof(bool), "MustContainDkimHeader");
				MemberSchema.MustHaveSingleDkimHeader = _schema.AddSchemaElement(typeof(bool), "MustHaveSingleDkimHeader");
				MemberSchema.RemoveHeadersOnSuccess = _schema.AddSchemaElement(typeof(bool), "RemoveHeadersOnSuccess");
				MemberSchema.Validation = _schema.AddSchemaElement(typeof(long), "Validation");
				// The value is stored as a long; this tag records that it belongs to the
				// DkimVerification enumeration.
				MemberSchema.Validation.Tags["gemini::enumtypename"] = "DkimVerification";
				_schema.Complete = true;
			}
		}
		/// <summary>
		/// Setters read these static elements, which stay null until InitSchema has run its fill-in
		/// stage. The class schema should therefore be initialized with false before any setting is
		/// assigned.
		/// </summary>
		public class MemberSchema
			: JobBase.MemberSchema
		{
			new static public SellenorRFLSchemaElement AlternativeDns { get; internal set; }
			new static public SellenorRFLSchemaElement DebugPublicKey { get; internal set; }
			new static public SellenorRFLSchemaElement MustContainDkimHeader { get; internal set; }
			new static public SellenorRFLSchemaElement MustHaveSingleDkimHeader { get; internal set; }
			new static public SellenorRFLSchemaElement RemoveHeadersOnSuccess { get; internal set; }
			new static public SellenorRFLSchemaElement Validation { get; internal set; }
		}

		public string AlternativeDns
		{
			get { return m_wstrAlternativeDns; }
			set
			{
				// The current value is passed as the old one, so SetChanged has to come before the
				// assignment.
				SetChanged(MemberSchema.AlternativeDns, m_wstrAlternativeDns, value);
				m_wstrAlternativeDns = value;
			}
		}
		public string DebugPublicKey
		{
			get { return m_wstrDebugPublicKey; }
			set
			{
				SetChanged(MemberSchema.DebugPublicKey, m_wstrDebugPublicKey, value);
				m_wstrDebugPublicKey = value;
			}
		}
		public bool MustContainDkimHeader
		{
			get { return m_blnMustContainDkimHeader; }
			set
			{
				SetChanged(MemberSchema.MustContainDkimHeader, m_blnMustContainDkimHeader, value);
				m_blnMustContainDkimHeader = value;
			}
		}
		public bool MustHaveSingleDkimHeader
		{
			get { return m_blnMustHaveSingleDkimHeader; }
			set
			{
				SetChanged(MemberSchema.MustHaveSingleDkimHeader, m_blnMustHaveSingleDkimHeader, value);
				m_blnMustHaveSingleDkimHeader = value;
			}
		}
		public bool RemoveHeadersOnSuccess
		{
			get { return m_blnRemoveHeadersOnSuccess; }
			set
			{
				SetChanged(MemberSchema.RemoveHeadersOnSuccess, m_blnRemoveHeadersOnSuccess, value);
				m_blnRemoveHeadersOnSuccess = value;
			}
		}
		/// <remarks>Gemini Type is DkimVerification</remarks>
		public long Validation
		{
			get { return m_enuValidation; }
			set
			{
				SetChanged(MemberSchema.Validation, m_enuValidation, value);
				m_enuValidation = value;
			}
		}
		/// <summary>
		/// Sets every field to the same values as the initializers, leaving a new job with empty
		/// strings, false switches and Validation at 0.
		/// </summary>
		public JobDkimValidate()
		{
			m_wstrAlternativeDns = "";
			m_wstrDebugPublicKey = "";
			m_blnMustContainDkimHeader = false;
			m_blnMustHaveSingleDkimHeader = false;
			m_blnRemoveHeadersOnSuccess = false;
			m_enuValidation = 0;
		}

		/// <summary>
		/// Every field here is a plain value, and all six are copied, unlike the job types whose
		/// copy constructors leave reference IDs at 0.
		/// </summary>
		public JobDkimValidate(JobDkimValidate other)
			: base(other)
		{
			m_wstrAlternativeDns = other.m_wstrAlternativeDns;
			m_wstrDebugPublicKey = other.m_wstrDebugPublicKey;
			m_blnMustContainDkimHeader = other.m_blnMustContainDkimHeader;
			m_blnMustHaveSingleDkimHeader = other.m_blnMustHaveSingleDkimHeader;
			m_blnRemoveHeadersOnSuccess = other.m_blnRemoveHeadersOnSuccess;
			m_enuValidation = other.m_enuValidation;
		}

		/// <summary>
		/// Goes through GetRFLClassSchema with false, so reading this property completes schema
		/// setup.
		/// </summary>
		static public SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		/// <summary>
		/// Does not trigger InitSchema; it returns whatever _schema currently holds, which may be
		/// null or incomplete.
		/// </summary>
		override public SellenorRFLSchema Schema { get { return _schema; } }

		public JobDkimValidate Clone()
		{
			// The cast is valid because CloneRFL below returns a JobDkimValidate built by the copy
			// constructor.
			return (JobDkimValidate)CloneRFL();
		}

		override public SellenorReflection CloneRFL()
		{
			return new JobDkimValidate(this);
		}
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create for building empty instances.
		/// </summary>
		static SellenorReflection CreateRFL()
		{
			// The parameterless constructor gives default settings to each instance created
			// through the schema.
			return new JobDkimValidate();
		}
	}
}
