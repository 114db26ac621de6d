/*
 * Defines the stored members of DirectoryConnectionAD: a shared reflection schema, private backing
 * fields, change-tracked properties and two constructors. InitSchema creates the schema object
 * once. On the first call that does not ignore initialization, it links the parent schema,
 * registers one element per member and then marks the schema complete. Each setter hands the
 * schema element, the old value and the new value to SetChanged before storing the value. Tenant
 * has no backing field: it is looked up through, and written through, the Tenant object's
 * DirectoryAD member.
 */
using System;
using System.Diagnostics;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using TNT;

namespace TNT {
	public partial class DirectoryConnectionAD : DirectoryConnection {
		/// <summary>
		/// Holds one static element per member. They stay null until InitSchema runs with
		/// ignoreInitialization false, because that is the only place they are assigned. Every
		/// setter below passes one of them to SetChanged.
		/// </summary>
		public class MemberSchema : DirectoryConnection.MemberSchema {
				public static SellenorRFLSchemaElement ADAccountForestFilter { get; internal set; }
				public static SellenorRFLSchemaElement ADAccountForestGroupSearchDepth { get; internal set; }
				public static SellenorRFLSchemaElement ADAccountForestPassword { get; internal set; }
				public static SellenorRFLSchemaElement ADAccountForestRoot { get; internal set; }
				public static SellenorRFLSchemaElement ADAccountForestServer { get; internal set; }
				public static SellenorRFLSchemaElement ADAccountForestServers { get; internal set; }
				public static SellenorRFLSchemaElement ADAccountForestUser { get; internal set; }
				public static SellenorRFLSchemaElement ADFilter { get; internal set; }
				public static SellenorRFLSchemaElement ADGroupSearchDepth { get; internal set; }
				public static SellenorRFLSchemaElement ADPassword { get; internal set; }
				public static SellenorRFLSchemaElement ADRoot { get; internal set; }
				public static SellenorRFLSchemaElement ADServer { get; internal set; }
				public static SellenorRFLSchemaElement ADServers { get; internal set; }
				public static SellenorRFLSchemaElement ADUser { get; internal set; }
				public static SellenorRFLSchemaElement EWSCAS { get; internal set; }
				public static SellenorRFLSchemaElement EWSExchangeVersion { get; internal set; }
				public static SellenorRFLSchemaElement EWSScanPassword { get; internal set; }
				public static SellenorRFLSchemaElement EWSScanUsername { get; internal set; }
				public static SellenorRFLSchemaElement LdapOverSsl { get; internal set; }
				public static SellenorRFLSchemaElement UseADAccountForest { get; internal set; }
				public static SellenorRFLSchemaElement Tenant { get; internal set; }
		}

		/// <summary>
		/// Shared by all instances. It is created on the first InitSchema call and filled at most
		/// once, guarded by Complete.
		/// </summary>
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// With ignoreInitialization true, this only makes sure the schema object exists and
		/// returns before any element is registered. The Tenant relation below asks for Tenant's
		/// schema the same way, so it can get a reference without forcing that schema to be filled.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization) {
			// CreateRFL, which returns a new DirectoryConnectionAD with default values, is passed
			// to Create along with the names and class key.
			if (_schema == null) _schema = SellenorRFLSchema.Create(CreateRFL,"dirconad", "DirectoryConnectionAD", "urn:schemas:group-ag:content-classes:directoryconnectionad", "DirectoryConnectionAD", "TNT");
			// The Complete check stops the registration from running again. Without it, every
			// later call would repeat AddSchemaElement for each member.
			if (ignoreInitialization || _schema.Complete) return;
			// The parent schema is requested with false, so the base class's elements are
			// registered before this schema is linked to it.
			_schema.Parent = DirectoryConnection.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "dirconad";
			// Every element up to UseADAccountForest gets the sqlfield tag ExtendedData. Only the
			// Tenant relation lacks it.
			MemberSchema.ADAccountForestFilter = _schema.AddSchemaElement(typeof(string), "ADAccountForestFilter");
			MemberSchema.ADAccountForestFilter.Tags["sqlfield"] = "ExtendedData";
			MemberSchema.ADAccountForestGroupSearchDepth = _schema.AddSchemaElement(typeof(long), "ADAccountForestGroupSearchDepth");
			MemberSchema.ADAccountForestGroupSearchDepth.Tags["sqlfield"] = "ExtendedData";
			MemberSchema.ADAccountForestPassword = _schema.AddSchemaElement(typeof(string), "ADAccountForestPassword");
			MemberSchema.ADAccountForestPassword.Tags["sqlfield"] = "ExtendedData";
			// DBEncrypt is set on exactly three elements: ADAccountForestPassword here, ADPassword
			// and EWSScanPassword.
			MemberSchema.ADAccountForestPassword.Tags["DBEncrypt"] = "true";
			MemberSchema.ADAccountForestRoot = _schema.AddSchemaElement(typeof(string), "ADAccountForestRoot");
			MemberSchema.ADAccountForestRoot.Tags["sqlfield"] = "ExtendedData";
			MemberSchema.ADAccountForestServer = _schema.AddSchemaElement(typeof(string), "ADAccountForestServer");
			MemberSchema.ADAccountForestServer.Tags["sqlfield"] = "ExtendedData";
			// This deprecation text matches the Obsolete attribute on the ADAccountForestServer
			// property, so a change to one should be made to the other as well.
			MemberSchema.ADAccountForestServer.Tags["deprecated"] = "Version 23.0; Multiple Active Directory Forest Servers are now stored in ADAccountForestServers";
			// The replacement for ADAccountForestServer is stored as a SellenorWStringArray rather
			// than a single string.
			MemberSchema.ADAccountForestServers = _schema.AddSchemaElement(typeof(SellenorWStringArray), "ADAccountForestServers");
			MemberSchema.ADAccountForestServers.Tags["sqlfield"] = "ExtendedData";
			MemberSchema.ADAccountForestUser = _schema.AddSchemaElement(typeof(string), "ADAccountForestUser");
			MemberSchema.ADAccountForestUser.Tags["sqlfield"] = "ExtendedData";
			MemberSchema.ADFilter = _schema.AddSchemaElement(typeof(string), "ADFilter");
			MemberSchema.ADFilter.Tags["sqlfield"] = "ExtendedData";
			MemberSchema.ADGroupSearchDepth = _schema.AddSchemaElement(typeof(long), "ADGroupSearchDepth");
			MemberSchema.ADGroupSearchDepth.Tags["sqlfield"] = "ExtendedData";
			MemberSchema.ADPassword = _schema.AddSchemaElement(typeof(string), "ADPassword");
			MemberSchema.ADPassword.Tags["sqlfield"] = "ExtendedData";
			MemberSchema.ADPassword.Tags["DBEncrypt"] = "true";
			MemberSchema.ADRoot = _schema.AddSchemaElement(typeof(string), "ADRoot");
			MemberSchema.ADRoot.Tags["sqlfield"] = "ExtendedData";
			MemberSchema.ADServer = _schema.AddSchemaElement(typeof(string), "ADServer");
			MemberSchema.ADServer.Tags["sqlfield"] = "ExtendedData";
			// The same deprecated-and-replaced pairing as the forest server: ADServer gives way to
			// ADServers.
			MemberSchema.ADServer.Tags["deprecated"] = "Version 23.0; Multiple Active Directory Servers are now stored in ADServers";
			MemberSchema.ADServers = _schema.AddSchemaElement(typeof(SellenorWStringArray), "ADServers");
			MemberSchema.ADServers.Tags["sqlfield"] = "ExtendedData";
			MemberSchema.ADUser = _schema.AddSchemaElement(typeof(string), "ADUser");
			MemberSchema.ADUser.Tags["sqlfield"] = "ExtendedData";
			MemberSchema.EWSCAS = _schema.AddSchemaElement(typeof(string), "EWSCAS");
			MemberSchema.EWSCAS.Tags["sqlfield"] = "ExtendedData";
			MemberSchema.EWSExchangeVersion = _schema.AddSchemaElement(typeof(long), "EWSExchangeVersion");
			MemberSchema.EWSExchangeVersion.Tags["sqlfield"] = "ExtendedData";
			MemberSchema.EWSScanPassword = _schema.AddSchemaElement(typeof(string), "EWSScanPassword");
			MemberSchema.EWSScanPassword.Tags["sqlfield"] = "ExtendedData";
			MemberSchema.EWSScanPassword.Tags["DBEncrypt"] = "true";
			MemberSchema.EWSScanUsername = _schema.AddSchemaElement(typeof(string), "EWSScanUsername");
			MemberSchema.EWSScanUsername.Tags["sqlfield"] = "ExtendedData";
			MemberSchema.LdapOverSsl = _schema.AddSchemaElement(typeof(bool), "LdapOverSsl");
			MemberSchema.LdapOverSsl.Tags["sqlfield"] = "ExtendedData";
			MemberSchema.UseADAccountForest = _schema.AddSchemaElement(typeof(bool), "UseADAccountForest");
			MemberSchema.UseADAccountForest.Tags["sqlfield"] = "ExtendedData";
			// Tenant is registered as a pure relation to Tenant's schema, named DirectoryAD on the
			// other side, with an empty string as the last argument. The gemini tags mark it as a
			// single reference in both directions.
			MemberSchema.Tenant = _schema.AddPureRelationElement("Tenant", TNT.Tenant.GetRFLClassSchema(true), "DirectoryAD", string.Empty);
			MemberSchema.Tenant.Tags["gemini::generated"] = "true";
			MemberSchema.Tenant.Tags["gemini::reftype"] = "single";
			MemberSchema.Tenant.Tags["gemini::reversereftype"] = "single";
			// Complete is set only after every element has been assigned. Until then, a call that
			// does not ignore initialization will run the registration.
			_schema.Complete = true;
		}

		/// <summary>
		/// Each field backs one property of the same name. Hiding the fields from the debugger
		/// leaves the properties as the visible view of the values.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrADAccountForestFilter;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngADAccountForestGroupSearchDepth;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrADAccountForestPassword;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrADAccountForestRoot;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrADAccountForestServer;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorWStringArray m_warrADAccountForestServers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrADAccountForestUser;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrADFilter;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngADGroupSearchDepth;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrADPassword;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrADRoot;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrADServer;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorWStringArray m_warrADServers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrADUser;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrEWSCAS;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngEWSExchangeVersion;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrEWSScanPassword;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrEWSScanUsername;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnLdapOverSsl;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseADAccountForest;
		/// <summary>
		/// SetChanged receives the schema element, the current field value and the new value before
		/// the field is overwritten. If SetChanged throws, the assignment is skipped and the old
		/// value stays. Every setter below follows this pattern.
		/// </summary>
		public string ADAccountForestFilter {
			get { return m_wstrADAccountForestFilter; }
			set { 
				SetChanged(MemberSchema.ADAccountForestFilter, m_wstrADAccountForestFilter, value);
				m_wstrADAccountForestFilter = value;
			}
		}
		/// <summary>
		/// A long that starts at 0 in a new object. The value is stored as given, with no range
		/// check here.
		/// </summary>
		public long ADAccountForestGroupSearchDepth {
			get { return m_lngADAccountForestGroupSearchDepth; }
			set { 
				SetChanged(MemberSchema.ADAccountForestGroupSearchDepth, m_lngADAccountForestGroupSearchDepth, value);
				m_lngADAccountForestGroupSearchDepth = value;
			}
		}
		public string ADAccountForestPassword {
			get { return m_wstrADAccountForestPassword; }
			set { 
				SetChanged(MemberSchema.ADAccountForestPassword, m_wstrADAccountForestPassword, value);
				m_wstrADAccountForestPassword = value;
			}
		}
		public string ADAccountForestRoot {
			get { return m_wstrADAccountForestRoot; }
			set { 
				SetChanged(MemberSchema.ADAccountForestRoot, m_wstrADAccountForestRoot, value);
				m_wstrADAccountForestRoot = value;
			}
		}
		/// <summary>
		/// Still stored, tracked and copied, but held apart from ADAccountForestServers: setting
		/// one does not change the other.
		/// </summary>
		[Obsolete("Version 23.0; Multiple Active Directory Forest Servers are now stored in ADAccountForestServers")]
		public string ADAccountForestServer {
			get { return m_wstrADAccountForestServer; }
			set { 
				SetChanged(MemberSchema.ADAccountForestServer, m_wstrADAccountForestServer, value);
				m_wstrADAccountForestServer = value;
			}
		}
		/// <summary>
		/// The setter stores the value it is given, with no null or content check, so a null
		/// assigned here replaces the Empty default.
		/// </summary>
		public SellenorWStringArray ADAccountForestServers {
			get { return m_warrADAccountForestServers; }
			set { 
				SetChanged(MemberSchema.ADAccountForestServers, m_warrADAccountForestServers, value);
				m_warrADAccountForestServers = value;
			}
		}
		public string ADAccountForestUser {
			get { return m_wstrADAccountForestUser; }
			set { 
				SetChanged(MemberSchema.ADAccountForestUser, m_wstrADAccountForestUser, value);
				m_wstrADAccountForestUser = value;
			}
		}
		public string ADFilter {
			get { return m_wstrADFilter; }
			set { 
				SetChanged(MemberSchema.ADFilter, m_wstrADFilter, value);
				m_wstrADFilter = value;
			}
		}
		public long ADGroupSearchDepth {
			get { return m_lngADGroupSearchDepth; }
			set { 
				SetChanged(MemberSchema.ADGroupSearchDepth, m_lngADGroupSearchDepth, value);
				m_lngADGroupSearchDepth = value;
			}
		}
		public string ADPassword {
			get { return m_wstrADPassword; }
			set { 
				SetChanged(MemberSchema.ADPassword, m_wstrADPassword, value);
				m_wstrADPassword = value;
			}
		}
		public string ADRoot {
			get { return m_wstrADRoot; }
			set { 
				SetChanged(MemberSchema.ADRoot, m_wstrADRoot, value);
				m_wstrADRoot = value;
			}
		}
		/// <summary>
		/// As with ADAccountForestServer, this is kept separately from ADServers and nothing here
		/// keeps the two in step.
		/// </summary>
		[Obsolete("Version 23.0; Multiple Active Directory Servers are now stored in ADServers")]
		public string ADServer {
			get { return m_wstrADServer; }
			set { 
				SetChanged(MemberSchema.ADServer, m_wstrADServer, value);
				m_wstrADServer = value;
			}
		}
		public SellenorWStringArray ADServers {
			get { return m_warrADServers; }
			set { 
				SetChanged(MemberSchema.ADServers, m_warrADServers, value);
				m_warrADServers = value;
			}
		}
		public string ADUser {
			get { return m_wstrADUser; }
			set { 
				SetChanged(MemberSchema.ADUser, m_wstrADUser, value);
				m_wstrADUser = value;
			}
		}
		public string EWSCAS {
			get { return m_wstrEWSCAS; }
			set { 
				SetChanged(MemberSchema.EWSCAS, m_wstrEWSCAS, value);
				m_wstrEWSCAS = value;
			}
		}
		public long EWSExchangeVersion {
			get { return m_lngEWSExchangeVersion; }
			set { 
				SetChanged(MemberSchema.EWSExchangeVersion, m_lngEWSExchangeVersion, value);
				m_lngEWSExchangeVersion = value;
			}
		}
		public string EWSScanPassword {
			get { return m_wstrEWSScanPassword; }
			set { 
				SetChanged(MemberSchema.EWSScanPassword, m_wstrEWSScanPassword, value);
				m_wstrEWSScanPassword = value;
			}
		}
		public string EWSScanUsername {
			get { return m_wstrEWSScanUsername; }
			set { 
				SetChanged(MemberSchema.EWSScanUsername, m_wstrEWSScanUsername, value);
				m_wstrEWSScanUsername = value;
			}
		}
		/// <summary>
		/// Defaults to false in a new object. The setter only records the change; nothing in this
		/// class acts on the flag.
		/// </summary>
		public bool LdapOverSsl {
			get { return m_blnLdapOverSsl; }
			set { 
				SetChanged(MemberSchema.LdapOverSsl, m_blnLdapOverSsl, value);
				m_blnLdapOverSsl = value;
			}
		}
		public bool UseADAccountForest {
			get { return m_blnUseADAccountForest; }
			set { 
				SetChanged(MemberSchema.UseADAccountForest, m_blnUseADAccountForest, value);
				m_blnUseADAccountForest = value;
			}
		}
		/// <summary>
		/// No value is cached. Each get asks Contexts for the instance in DBContext whose
		/// DirectoryAD member refers to this ObjectID.
		/// </summary>
		public Tenant Tenant {
			get { return Contexts.GetInstanceFrom<Tenant>(DBContext, TNT.Tenant.MemberSchema.DirectoryAD, ObjectID); }
			set { 
				// The current tenant is read first through the getter, which triggers a lookup, so
				// its link can be cleared before the new one is set.
				Tenant prevRef = Tenant;
				// Example: if tenant A is linked and B is assigned, A.DirectoryAD becomes null and
				// then B.DirectoryAD becomes this. If A is assigned again, prevRef equals value,
				// so nothing is cleared and A is simply pointed at this again.
				if (prevRef != value && prevRef != null) prevRef.DirectoryAD = null;
				// Assigning null only clears the previous tenant. The link itself lives on the
				// Tenant side, so this setter makes no SetChanged call of its own.
				if (value != null) value.DirectoryAD = this;
			}
		}
		/// <summary>
		/// Strings start as empty and arrays as SellenorWStringArray.Empty, so getters never return null
		/// for a new object; numbers and flags start at 0 and false.
		/// </summary>
		public DirectoryConnectionAD() {
			m_wstrADAccountForestFilter = "";
			m_lngADAccountForestGroupSearchDepth = 0;
			m_wstrADAccountForestPassword = "";
			m_wstrADAccountForestRoot = "";
			m_wstrADAccountForestServer = "";
			m_warrADAccountForestServers = SellenorWStringArray.Empty;
			m_wstrADAccountForestUser = "";
			m_wstrADFilter = "";
			m_lngADGroupSearchDepth = 0;
			m_wstrADPassword = "";
			m_wstrADRoot = "";
			m_wstrADServer = "";
			m_warrADServers = SellenorWStringArray.Empty;
			m_wstrADUser = "";
			m_wstrEWSCAS = "";
			m_lngEWSExchangeVersion = 0;
			m_wstrEWSScanPassword = "";
			m_wstrEWSScanUsername = "";
			m_blnLdapOverSsl = false;
			m_blnUseADAccountForest = false;
		}
		/// <summary>
		/// base(other) copies the inherited members first, and then every field here is assigned
		/// from other, including the three password fields. Tenant is not a field, so the copy's
		/// Tenant comes from the lookup on the copy's own ObjectID.
		/// </summary>
		public DirectoryConnectionAD(DirectoryConnectionAD other) : base(other) {
			m_wstrADAccountForestFilter = other.m_wstrADAccountForestFilter;
			m_lngADAccountForestGroupSearchDepth = other.m_lngADAccountForestGroupSearchDepth;
			m_wstrADAccountForestPassword = other.m_wstrADAccountForestPassword;
			m_wstrADAccountForestRoot = other.m_wstrADAccountForestRoot;
			m_wstrADAccountForestServer = other.m_wstrADAccountForestServer;
			m_warrADAccountForestServers = other.m_warrADAccountForestServers;
			m_wstrADAccountForestUser = other.m_wstrADAccountForestUser;
			m_wstrADFilter = other.m_wstrADFilter;
			m_lngADGroupSearchDepth = other.m_lngADGroupSearchDepth;
			m_wstrADPassword = other.m_wstrADPassword;
			m_wstrADRoot = other.m_wstrADRoot;
			m_wstrADServer = other.m_wstrADServer;
			m_warrADServers = other.m_warrADServers;
			m_wstrADUser = other.m_wstrADUser;
			m_wstrEWSCAS = other.m_wstrEWSCAS;
			m_lngEWSExchangeVersion = other.m_lngEWSExchangeVersion;
			m_wstrEWSScanPassword = other.m_wstrEWSScanPassword;
			m_wstrEWSScanUsername = other.m_wstrEWSScanUsername;
			m_blnLdapOverSsl = other.m_blnLdapOverSsl;
			m_blnUseADAccountForest = other.m_blnUseADAccountForest;
		}
	}
}
