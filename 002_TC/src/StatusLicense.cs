using MelvoRa.Cymerel;
using MelvoRa.Gemini;


namespace TC
{

    /// <summary>
    /// Automatically generated class <see cref="StatusLicense"/>.<para/>
    /// </summary>
    public partial class StatusLicense : SellenorDBEntityTC 
    {
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrAdditionalInfo;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrBrandingKey;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrBrandingSignature;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrCustomerName;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrDisplayName;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private SellenorDateTime m_datEndDate;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_enuLicType;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private SellenorWStringArray m_warrLicensedModules;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrMode;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrServers;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrSourceMD5Digest;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrStatus;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private SellenorWStringArray m_warrUnlicensedModules;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrVersions;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refServer;


		/// <summary>
		/// One schema instance is shared by all StatusLicense objects. It is created on first
		/// request and filled in at most once.
		/// </summary>
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Setup runs in two stages. The shell is created whenever it is still null. Elements are
		/// added only when ignoreInitialization is false and the schema is not yet Complete, so
		/// callers passing true get an unfilled shell.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "statlic", "StatusLicense", "urn:schemas:group-ag:content-classes:statuslicense", "StatusLicense", typeof(StatusLicense).Namespace);
			}

			// Complete is set only after the last element is added. Any later call with
			// ignoreInitialization false therefore skips this block rather than registering the
			// elements a second time.
			if ((ignoreInitialization == false) && (_schema.Complete == false))
			{
				// The parent is the fully initialised base schema (false), so the inherited
				// elements exist before this class adds its own.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "statlic";

				// Each AddSchemaElement result is stored in MemberSchema. The property setters
				// pass that element to SetChanged, so a setter used before this block runs hands
				// SetChanged a null element.
				MemberSchema.AdditionalInfo = _schema.AddSchemaElement(typeof(string), "AdditionalInfo", 0L);
				MemberSchema.BrandingKey = _schema.AddSchemaElement(typeof(string), "BrandingKey", 0L);
				MemberSchema.BrandingSignature = _schema.AddSchemaElement(typeof(string), "BrandingSignature", 0L);
				MemberSchema.CustomerName = _schema.AddSchemaElement(typeof(string), "CustomerName", 0L);
				MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0L);
				MemberSchema.EndDate = _schema.AddSchemaElement(typeof(SellenorDateTime), "EndDate", 0L);
				MemberSchema.LicType = _schema.AddSchemaElement(typeof(long), "LicType", 0L);
				// LicType is stored as a plain long. This tag only records the name of the enum
				// type its values belong to, so the field itself accepts any long.
				MemberSchema.LicType.Tags["gemini::enumtypename"] = "LicenseType";
				MemberSchema.LicensedModules = _schema.AddSchemaElement(typeof(SellenorWStringArray), "LicensedModules", 0L);
				// The module list carries a newline split character. Both module lists are
				// configured the same way.
				MemberSchema.LicensedModules.Tags["splitchar"] = "\n";
				MemberSchema.Mode = _schema.AddSchemaElement(typeof(string), "Mode", 0L);
				MemberSchema.Servers = _schema.AddSchemaElement(typeof(string), "Servers", 0L);
				MemberSchema.SourceMD5Digest = _schema.AddSchemaElement(typeof(string), "SourceMD5Digest", 0L);
				MemberSchema.Status = _schema.AddSchemaElement(typeof(string), "Status", 0L);
				MemberSchema.UnlicensedModules = _schema.AddSchemaElement(typeof(SellenorWStringArray), "UnlicensedModules", 0L);
				MemberSchema.UnlicensedModules.Tags["splitchar"] = "\n";
				MemberSchema.Versions = _schema.AddSchemaElement(typeof(string), "Versions", 0L);
				// The relation is persisted as the foreign key column Server_RefID, with "License"
				// as the reverse member on StatusServer. StatusServer's schema is fetched with
				// true, so only its shell is needed here and its own element setup is not
				// triggered from this class.
				MemberSchema.Server = _schema.AddRelationSchemaElement(typeof(StatusServer), "Server_RefID", StatusServer.GetRFLClassSchema(true), "License");
				MemberSchema.Server.Tags["gemini::generated"] = "true";
				// Single on this side and multi on the reverse side: each license points to one
				// server, while a server may be referenced by several licenses.
				MemberSchema.Server.Tags["gemini::reftype"] = "single";
				MemberSchema.Server.Tags["gemini::reversereftype"] = "multi";
				_schema.Complete = true;
			}
		}
		/// <summary>
		/// All schema information about element <see cref="AdditionalInfo"/>.<para/>
		/// </summary>
        public string AdditionalInfo
        {
            get
            {
				 return m_wstrAdditionalInfo;
            }
		
            set
            {
				// SetChanged is called before the field is overwritten so that it receives both
				// the old and the new value. Reversing the two lines would pass the new value as
				// the old one.
				SetChanged(MemberSchema.AdditionalInfo, m_wstrAdditionalInfo, value);
				m_wstrAdditionalInfo = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="BrandingKey"/>.<para/>
		/// </summary>
        public string BrandingKey
        {
            get
            {
				 return m_wstrBrandingKey;
            }
		
            set
            {
				SetChanged(MemberSchema.BrandingKey, m_wstrBrandingKey, value);
				m_wstrBrandingKey = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="BrandingSignature"/>.<para/>
		/// </summary>
        public string BrandingSignature
        {
            get
            {
				 return m_wstrBrandingSignature;
            }
		
            set
            {
				SetChanged(MemberSchema.BrandingSignature, m_wstrBrandingSignature, value);
				m_wstrBrandingSignature = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="CustomerName"/>.<para/>
		/// </summary>
        public string CustomerName
        {
            get
            {
				 return m_wstrCustomerName;
            }
		
            set
            {
				SetChanged(MemberSchema.CustomerName, m_wstrCustomerName, value);
				m_wstrCustomerName = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="DisplayName"/>.<para/>
		/// </summary>
        public string DisplayName
        {
            get
            {
				 return m_wstrDisplayName;
            }
		
            set
            {
				SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
				m_wstrDisplayName = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="EndDate"/>.<para/>
		/// </summary>
        public SellenorDateTime EndDate
        {
            get
            {
				 return m_datEndDate;
            }
		
            set
            {
				// EndDate starts as SellenorDateTime.InvalidDateTime rather than a real date, so
				// readers must treat that value as "no end date set".
				SetChanged(MemberSchema.EndDate, m_datEndDate, value);
				m_datEndDate = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="LicType"/>.<para/>
		/// </summary>
        public long LicType
        {
            get
            {
				 return m_enuLicType;
            }
		
            set
            {
				// Any long is accepted here; nothing in this setter limits the value to the
				// members of the LicenseType enum.
				SetChanged(MemberSchema.LicType, m_enuLicType, value);
				m_enuLicType = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="LicensedModules"/>.<para/>
		/// </summary>
        public SellenorWStringArray LicensedModules
        {
            get
            {
				 return m_warrLicensedModules;
            }
		
            set
            {
				SetChanged(MemberSchema.LicensedModules, m_warrLicensedModules, value);
				m_warrLicensedModules = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="Mode"/>.<para/>
		/// </summary>
        public string Mode
        {
            get
            {
				 return m_wstrMode;
            }
		
            set
            {
				SetChanged(MemberSchema.Mode, m_wstrMode, value);
				m_wstrMode = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="Servers"/>.<para/>
		/// </summary>
        public string Servers
        {
            get
            {
				 return m_wstrServers;
            }
		
            set
            {
				SetChanged(MemberSchema.Servers, m_wstrServers, value);
				m_wstrServers = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="SourceMD5Digest"/>.<para/>
		/// </summary>
        public string SourceMD5Digest
        {
            get
            {
				 return m_wstrSourceMD5Digest;
            }
		
            set
            {
				SetChanged(MemberSchema.SourceMD5Digest, m_wstrSourceMD5Digest, value);
				m_wstrSourceMD5Digest = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="Status"/>.<para/>
		/// </summary>
        public string Status
        {
            get
            {
				 return m_wstrStatus;
            }
		
            set
            {
				SetChanged(MemberSchema.Status, m_wstrStatus, value);
				m_wstrStatus = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="UnlicensedModules"/>.<para/>
		/// </summary>
        public SellenorWStringArray UnlicensedModules
        {
            get
            {
				 return m_warrUnlicensedModules;
            }
		
            set
            {
				SetChanged(MemberSchema.UnlicensedModules, m_warrUnlicensedModules, value);
				m_warrUnlicensedModules = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="Versions"/>.<para/>
		/// </summary>
        public string Versions
        {
            get
            {
				 return m_wstrVersions;
            }
		
            set
            {
				SetChanged(MemberSchema.Versions, m_wstrVersions, value);
				m_wstrVersions = value;		  
            }
        }

		/// <summary>
		/// All schema information about relationship <see cref="Server"/>.<para/>
		/// </summary>
        public StatusServer Server
        {
            get
            {
				// Nothing is cached. The server is looked up through the context on each read from
				// the stored ID, which is 0 on a new instance.
				return Contexts.GetInstance<StatusServer>(DBContext, m_refServer);
            }
			
            set
            {
				// Only the object ID of the assigned server is kept; the field holds the number,
				// not the object.
				long lngID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Server, m_refServer, lngID);
				m_refServer = lngID;
            }
        }

		/// <summary>
		/// All schema information about relationship <see cref="Server_RefID"/>.<para/>
		/// </summary>
        public long Server_RefID
        {
            get
            {
                return m_refServer;
            }
			
            set
            {
				// This property and Server write the same field and report the same schema
				// element. Setting either one is therefore seen as the same change.
				SetChanged(MemberSchema.Server, m_refServer, value);
				m_refServer = value;
            }
        }

        /// <summary>
        /// Standard default constructor.
        /// </summary>
        public StatusLicense()

        {
			// Strings start empty rather than null, and both module lists start as
			// SellenorWStringArray.Empty, so readers of a fresh instance get empty values instead
			// of null.
			m_wstrAdditionalInfo = "";
			m_wstrBrandingKey = "";
			m_wstrBrandingSignature = "";
			m_wstrCustomerName = "";
			m_wstrDisplayName = "";
			// The default end date is the invalid marker, not the current time.
			m_datEndDate = SellenorDateTime.InvalidDateTime;
			// A license type of 0 and a server reference of 0 are the defaults of a new instance.
			m_enuLicType = 0L;
			m_warrLicensedModules = SellenorWStringArray.Empty;
			m_wstrMode = "";
			m_wstrServers = "";
			m_wstrSourceMD5Digest = "";
			m_wstrStatus = "";
			m_warrUnlicensedModules = SellenorWStringArray.Empty;
			m_wstrVersions = "";
			m_refServer = 0L;
		}
		
        /// <summary>
        /// Standard copy constructor.
        /// </summary>
        public StatusLicense(StatusLicense other) : base(other)
        {
            // Field values are taken directly from the source instance after the base copy
            // constructor has run.
            m_wstrAdditionalInfo = other.m_wstrAdditionalInfo;
            m_wstrBrandingKey = other.m_wstrBrandingKey;
            m_wstrBrandingSignature = other.m_wstrBrandingSignature;
            m_wstrCustomerName = other.m_wstrCustomerName;
            m_wstrDisplayName = other.m_wstrDisplayName;
            m_datEndDate = other.m_datEndDate;
            m_enuLicType = other.m_enuLicType;
            m_warrLicensedModules = other.m_warrLicensedModules;
            m_wstrMode = other.m_wstrMode;
            m_wstrServers = other.m_wstrServers;
            m_wstrSourceMD5Digest = other.m_wstrSourceMD5Digest;
            m_wstrStatus = other.m_wstrStatus;
            m_warrUnlicensedModules = other.m_warrUnlicensedModules;
            m_wstrVersions = other.m_wstrVersions;
        }

        #region Methods

		/// <summary>
		/// Returns the associated SellenorRFLSchema instance.<para/>
		/// </summary>
        public static SellenorRFLSchema ClassSchema
		{
			get
			{
				// Requests full initialisation, so the schema returned here always has its
				// elements added.
				return GetRFLClassSchema(false);
			}
		}

		/// <summary>
		/// Returns the associated SellenorRFLSchema instance.<para/>
		/// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			// Passing true returns the schema without adding elements, which may leave it
			// incomplete.
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the associated SellenorRFLSchema instance.<para/>
		/// </summary>
        public override SellenorRFLSchema Schema
		{
			get
			{
				// Returns the static field as it is, without triggering initialisation. It holds a
				// schema only after ClassSchema or GetRFLClassSchema has been called at least
				// once.
				return _schema;
			}
		}

		/// <summary>
		/// Clones itself.<para/>
		/// </summary>
        public new StatusLicense Clone()
        {
            // The cast holds because CloneRFL below always constructs a StatusLicense.
            return (StatusLicense)CloneRFL();
        }

		/// <summary>
		/// Clones itself.<para/>
		/// </summary>
        public override SellenorReflection CloneRFL()
		{
			// Cloning goes through the copy constructor, so it copies exactly the fields that
			// constructor copies.
			return new StatusLicense(this);
		}

		/// <summary>
		/// Factory method used by the schema to create new instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
            // Handed to SellenorRFLSchema.Create as the factory, so instances the schema creates
            // start with the default constructor's values.
            return new StatusLicense();
		}

		#endregion Methods

	  
		/// <summary>
		/// This class provides access to the RFL schema.<para/>
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			/// <summary>
			/// Automatically generated element <see cref="AdditionalInfo"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement AdditionalInfo { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="BrandingKey"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement BrandingKey { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="BrandingSignature"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement BrandingSignature { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="CustomerName"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement CustomerName { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="DisplayName"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement DisplayName { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="EndDate"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement EndDate { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="LicType"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement LicType { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="LicensedModules"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement LicensedModules { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="Mode"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement Mode { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="Servers"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement Servers { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="SourceMD5Digest"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement SourceMD5Digest { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="Status"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement Status { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="UnlicensedModules"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement UnlicensedModules { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="Versions"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement Versions { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="Server"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement Server { get; internal set; }

        }
	}
}
