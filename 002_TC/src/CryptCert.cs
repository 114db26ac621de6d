/*
 * Stores one certificate record as a database entity: the encoded data as a string, issuer and
 * subject names, mail address, serial, template data, an activation flag and two SellenorDateTime
 * values. It keeps no relations; each member is a plain field behind a property whose setter
 * reports the change through SetChanged with the member's schema element. Those elements are
 * created by InitSchema and published through MemberSchema, so the full schema must be built with
 * ignoreInitialization false before any setter runs. New instances start with empty strings, false
 * and InvalidDateTime, and Clone copies every field through the copy constructor.
 */
using MelvoRa.Gemini;
using MelvoRa.Cymerel;

namespace TC
{
	public class CryptCert :	SellenorDBEntityTC
	{
		#region Data represented by this entity

		/// <summary>
		/// Held as a string, not as bytes.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrASN1Data;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnActivated;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrIssuerDN;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrMailAddress;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrSerial;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrSubjectDN;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrTemplateData;
		/// <summary>
		/// Both dates start at InvalidDateTime rather than any real date.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private SellenorDateTime m_datValidModAfter;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private SellenorDateTime m_datValidNotBefore;

		#endregion

		#region Metadata & Schema

		#region Class Schema

		/// <summary>
		/// Shared by every instance; null until InitSchema first runs.
		/// </summary>
		private static SellenorRFLSchema _schema = null;

		#endregion

		/// <summary>
		/// Creates the schema object whenever it is missing, with CreateRFL as the factory for new
		/// instances.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(
					new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"cyce",
					"CryptCert",
					"urn:schemas:group-ag:content-classes:cryptcert",
					"CryptCert",
					typeof(CryptCert).Namespace);


			// Member setup runs at most once: only when ignoreInitialization is false and Complete
			// is unset, and Complete is set after the last member, so a second call with false
			// skips it and a call with true never reaches it.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// The parent schema is built in full, with false, before this class adds its own
				// members.
				_schema.Parent = TC.SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "cyce";

				#region Schema für Member

				// Each registration stores its element in MemberSchema; the setter of that member
				// hands it to SetChanged.
				MemberSchema.ASN1Data = _schema.AddSchemaElement(typeof(string),
				                                                 "ASN1Data",
				                                                 0x0L);

				MemberSchema.Activated = _schema.AddSchemaElement(typeof(bool),
				                                                  "Activated",
				                                                  0x0L);

				MemberSchema.IssuerDN = _schema.AddSchemaElement(typeof(string),
				                                                 "IssuerDN",
				                                                 0x0L);

				MemberSchema.MailAddress = _schema.AddSchemaElement(typeof(string),
				                                                    "MailAddress",
				                                                    0x0L);

				MemberSchema.Serial = _schema.AddSchemaElement(typeof(string),
				                                               "Serial",
				                                               0x0L);

				MemberSchema.SubjectDN = _schema.AddSchemaElement(typeof(string),
				                                                  "SubjectDN",
				                                                  0x0L);

				MemberSchema.TemplateData = _schema.AddSchemaElement(typeof(string),
				                                                     "TemplateData",
				                                                     0x0L);

				// Both date members use SellenorDateTime, and new instances start with InvalidDateTime
				// to mean no value is set.
				MemberSchema.ValidModAfter = _schema.AddSchemaElement(typeof(SellenorDateTime),
				                                                      "ValidModAfter",
				                                                      0x0L);

				MemberSchema.ValidNotBefore = _schema.AddSchemaElement(typeof(SellenorDateTime),
				                                                       "ValidNotBefore",
				                                                       0x0L);

				#endregion Schema für Member

				// Set Complete = true als letztes:
				_schema.Complete = true;

			} // if
		}

		/// <summary>
		/// Hides the base MemberSchema so these names resolve to this class's elements; all nine
		/// stay null until InitSchema has completed with false.
		/// </summary>
		public new class MemberSchema : TC.SellenorDBEntityTC.MemberSchema
		{
			public new static SellenorRFLSchemaElement ASN1Data { get; internal set; } = null;
			public new static SellenorRFLSchemaElement Activated { get; internal set; } = null;
			public new static SellenorRFLSchemaElement IssuerDN { get; internal set; } = null;
			public new static SellenorRFLSchemaElement MailAddress { get; internal set; } = null;
			public new static SellenorRFLSchemaElement Serial { get; internal set; } = null;
			public new static SellenorRFLSchemaElement SubjectDN { get; internal set; } = null;
			public new static SellenorRFLSchemaElement TemplateData { get; internal set; } = null;
			public new static SellenorRFLSchemaElement ValidModAfter { get; internal set; } = null;
			public new static SellenorRFLSchemaElement ValidNotBefore { get; internal set; } = null;
		}
		
		#endregion

		#region Property based getters and setters

		public string ASN1Data
		{
			set
			{
				// SetChanged is called before the field is written, so it receives the old value
				// alongside the new one; reversing the two lines would pass the new value twice.
				SetChanged(MemberSchema.ASN1Data, m_wstrASN1Data, value);
				m_wstrASN1Data = value;
			}
			get
			{
				return m_wstrASN1Data;
			}
		}

		public bool Activated
		{
			set
			{
				// The flag is written with no check of the date fields.
				SetChanged(MemberSchema.Activated, m_blnActivated, value);
				m_blnActivated = value;
			}
			get
			{
				return m_blnActivated;
			}
		}

		public string IssuerDN
		{
			set
			{
				SetChanged(MemberSchema.IssuerDN, m_wstrIssuerDN, value);
				m_wstrIssuerDN = value;
			}
			get
			{
				return m_wstrIssuerDN;
			}
		}

		public string MailAddress
		{
			set
			{
				SetChanged(MemberSchema.MailAddress, m_wstrMailAddress, value);
				m_wstrMailAddress = value;
			}
			get
			{
				return m_wstrMailAddress;
			}
		}

		public string Serial
		{
			set
			{
				SetChanged(MemberSchema.Serial, m_wstrSerial, value);
				m_wstrSerial = value;
			}
			get
			{
				return m_wstrSerial;
			}
		}

		public string SubjectDN
		{
			set
			{
				SetChanged(MemberSchema.SubjectDN, m_wstrSubjectDN, value);
				m_wstrSubjectDN = value;
			}
			get
			{
				return m_wstrSubjectDN;
			}
		}

		public string TemplateData
		{
			set
			{
				SetChanged(MemberSchema.TemplateData, m_wstrTemplateData, value);
				m_wstrTemplateData = value;
			}
			get
			{
				return m_wstrTemplateData;
			}
		}

		/// <summary>
		/// Accepts any SellenorDateTime, including InvalidDateTime, so a caller can reset the value
		/// to the unset state.
		/// </summary>
		public SellenorDateTime ValidModAfter
		{
			set
			{
				SetChanged(MemberSchema.ValidModAfter, m_datValidModAfter, value);
				m_datValidModAfter = value;
			}
			get
			{
				return m_datValidModAfter;
			}
		}

		public SellenorDateTime ValidNotBefore
		{
			set
			{
				SetChanged(MemberSchema.ValidNotBefore, m_datValidNotBefore, value);
				m_datValidNotBefore = value;
			}
			get
			{
				return m_datValidNotBefore;
			}
		}

		#endregion Property based getters and setters

		#region Construction & Initialization
		
		/// <summary>
		/// Strings start as empty rather than null, so a fresh instance has no null string members.
		/// </summary>
		public CryptCert()
		{
			this.m_wstrASN1Data = "";
			this.m_blnActivated = false;
			this.m_wstrIssuerDN = "";
			this.m_wstrMailAddress = "";
			this.m_wstrSerial = "";
			this.m_wstrSubjectDN = "";
			this.m_wstrTemplateData = "";
			this.m_datValidModAfter = SellenorDateTime.InvalidDateTime;
			this.m_datValidNotBefore = SellenorDateTime.InvalidDateTime;
		}

		/// <summary>
		/// Copies all nine fields directly; the base constructor handles whatever the base class
		/// holds.
		/// </summary>
		public CryptCert(CryptCert other)
			: base(other)
		{
			this.m_wstrASN1Data = other.m_wstrASN1Data;
			this.m_blnActivated = other.m_blnActivated;
			this.m_wstrIssuerDN = other.m_wstrIssuerDN;
			this.m_wstrMailAddress = other.m_wstrMailAddress;
			this.m_wstrSerial = other.m_wstrSerial;
			this.m_wstrSubjectDN = other.m_wstrSubjectDN;
			this.m_wstrTemplateData = other.m_wstrTemplateData;
			this.m_datValidModAfter = other.m_datValidModAfter;
			this.m_datValidNotBefore = other.m_datValidNotBefore;
		}
		
		#endregion Construction & Initialization

		#region Overrides/implementations of the base class

		/// <summary>
		/// Returns the top level schema of this type. For detailed information consult
		/// the documentation of SellenorReflection.
		/// </summary>
		/// <see cref="SellenorReflection"/>
		public new static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}

		/// <summary>
		/// Passing true returns the schema object, creating it if needed, without adding members,
		/// so MemberSchema may still be null afterward.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the field as it stands without calling InitSchema, so it stays null until a
		/// static accessor or another class has created the schema.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}

		/// <summary>
		/// The as cast returns null only if CloneRFL is overridden to return another type.
		/// </summary>
		public new CryptCert Clone()
		{
			return this.CloneRFL() as CryptCert;
		}

		public override SellenorReflection CloneRFL()
		{
			return new CryptCert(this);
		}


		/// <summary>
		/// Passed to the schema as its factory, so instances it creates start with the constructor
		/// defaults.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new CryptCert();
		}
		#endregion Overrides/implementations of the base class

	} // class CryptCert
} // namespace TC
