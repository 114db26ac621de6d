/*
 * Holds 27 long-valued entries named after certificate, global and tenant operations, each
 * starting at 0, in a class derived from Permission. A single static schema, shared by all
 * instances, describes these entries. InitSchema builds it lazily: first as a bare shell
 * registered with a factory delegate, then, on a full initialization, with its parent schema, one
 * element per entry and their tags. Property setters report each change to SetChanged through the
 * matching MemberSchema element before storing the value, so the elements they pass are set only
 * after a full initialization has run. Copies come from the copy constructor, which Clone and
 * CloneRFL reach.
 */
using System.Xml.Serialization;

using MelvoRa.Gemini;

namespace ObjAccess
{
	public class Perm_KMSGlobal:Permission
	{
		#region RFL Members
		
		/// <summary>
		/// Backing store for the entries. Each field is hidden from the debugger view so that only
		/// the matching public property shows there. The constructors write these fields directly,
		/// and only the property setters go through SetChanged.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_PGP_CHANGE_TRUST;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_PGP_DELETE;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_PGP_EXPORT;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_PGP_IMPORT;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_PGP_LIST;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_SMIME_DELETE;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_SMIME_EXPORT;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_SMIME_IMPORT;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_SMIME_LIST;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_SMIME_OWN_CHANGE_TRUST;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_SMIME_RENEW;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_SMIME_REQUEST_DELETE;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_SMIME_REQUEST_LIST;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_SMIME_REQUEST_OTHER;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_SMIME_REQUEST_SELF;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_SMIME_REQUEST_STATUS_CHANGE;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_SMIME_REVOKE;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_SMIME_ROOT_CHANGE_TRUST;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCERT_SMIME_UPDATE;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuGLOBAL_CONFIGURE_CONNECTORS;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuGLOBAL_CONFIGURE_SETTINGS;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuGLOBAL_CONFIGURE_TENANTS;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuGLOBAL_LIST_CERTIFICATES;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuGLOBAL_LIST_TENANTS;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuTENANT_CONFIGURE_CONNECTORS;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuTENANT_CONFIGURE_SETTINGS;
		
		/// <summary>
		/// One schema for the whole class, created on the first InitSchema call and never replaced
		/// afterwards. It is null until then, and that null is what the instance Schema property
		/// returns before any initialization.
		/// </summary>
		private static SellenorRFLSchema _schema;
		
		/// <summary>
		/// Builds the schema in two stages. Creation happens whenever the field is null. Filling in
		/// the parent, tag and elements happens only when ignoreInitialization is false and the
		/// schema is not yet Complete. Example: calling GetRFLClassSchema(true) first yields a bare
		/// schema with Complete false and every MemberSchema element null. A later
		/// GetRFLClassSchema(false) fills it in, and any call after that skips both blocks.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			// The cast to object makes this a reference check, so any == operator that
			// SellenorRFLSchema defines is not used.
			if((object)_schema==null)
			{
				// Registers CreateRFL as the factory delegate, so the schema can produce new
				// default instances. The arguments after it are passed as given, and
				// typeof(Perm_KMSGlobal).Namespace resolves to ObjAccess.
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmkmsglob", "Perm_KMSGlobal", "urn:schemas:group-ag:content-classes:perm_kmsglobal", "Perm_KMSGlobal", typeof(Perm_KMSGlobal).Namespace);
			}
			// Complete is the guard against building the elements a second time. It is set only at
			// the end of this block, so a run that stops early leaves it false.
			if((!ignoreInitialization)&&(!_schema.Complete))
			{
				// Links the schema returned by Permission.GetRFLClassSchema as the parent, before
				// any element of this class is added. The false argument is the same one this
				// class passes for its own full initialization.
				_schema.Parent = Permission.GetRFLClassSchema(false);
				// Holds the same key string that was passed to Create above.
				_schema.Tags["classkey"] = "prmkmsglob";
				// Each entry is added as a long element with default 0L, matching the 0L the
				// constructor stores in the field. The returned element is kept in MemberSchema so
				// the setters can hand it to SetChanged.
				MemberSchema.CERT_PGP_CHANGE_TRUST = _schema.AddSchemaElement(typeof(long), "CERT_PGP_CHANGE_TRUST", 0L);
				// All 27 elements get the same sqlfield tag value and the same
				// gemini::enumtypename value. Only the element name and the MemberSchema slot
				// change from one entry to the next.
				MemberSchema.CERT_PGP_CHANGE_TRUST.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_PGP_CHANGE_TRUST.Tags["gemini::enumtypename"] = "Access";
				// Elements are added in the order the fields are declared, which is alphabetical.
				// Any further entry follows the same pattern: a field, a property, a MemberSchema
				// slot and a block of three lines here.
				MemberSchema.CERT_PGP_DELETE = _schema.AddSchemaElement(typeof(long), "CERT_PGP_DELETE", 0L);
				MemberSchema.CERT_PGP_DELETE.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_PGP_DELETE.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_PGP_EXPORT = _schema.AddSchemaElement(typeof(long), "CERT_PGP_EXPORT", 0L);
				MemberSchema.CERT_PGP_EXPORT.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_PGP_EXPORT.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_PGP_IMPORT = _schema.AddSchemaElement(typeof(long), "CERT_PGP_IMPORT", 0L);
				MemberSchema.CERT_PGP_IMPORT.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_PGP_IMPORT.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_PGP_LIST = _schema.AddSchemaElement(typeof(long), "CERT_PGP_LIST", 0L);
				MemberSchema.CERT_PGP_LIST.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_PGP_LIST.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_SMIME_DELETE = _schema.AddSchemaElement(typeof(long), "CERT_SMIME_DELETE", 0L);
				MemberSchema.CERT_SMIME_DELETE.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_SMIME_DELETE.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_SMIME_EXPORT = _schema.AddSchemaElement(typeof(long), "CERT_SMIME_EXPORT", 0L);
				MemberSchema.CERT_SMIME_EXPORT.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_SMIME_EXPORT.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_SMIME_EXTERNAL_CHANGE_TRUST = _schema.AddSchemaElement(typeof(long), "CERT_SMIME_EXTERNAL_CHANGE_TRUST", 0L);
				MemberSchema.CERT_SMIME_EXTERNAL_CHANGE_TRUST.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_SMIME_EXTERNAL_CHANGE_TRUST.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_SMIME_IMPORT = _schema.AddSchemaElement(typeof(long), "CERT_SMIME_IMPORT", 0L);
				MemberSchema.CERT_SMIME_IMPORT.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_SMIME_IMPORT.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_SMIME_LIST = _schema.AddSchemaElement(typeof(long), "CERT_SMIME_LIST", 0L);
				MemberSchema.CERT_SMIME_LIST.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_SMIME_LIST.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_SMIME_OWN_CHANGE_TRUST = _schema.AddSchemaElement(typeof(long), "CERT_SMIME_OWN_CHANGE_TRUST", 0L);
				MemberSchema.CERT_SMIME_OWN_CHANGE_TRUST.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_SMIME_OWN_CHANGE_TRUST.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_SMIME_RENEW = _schema.AddSchemaElement(typeof(long), "CERT_SMIME_RENEW", 0L);
				MemberSchema.CERT_SMIME_RENEW.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_SMIME_RENEW.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_SMIME_REQUEST_DELETE = _schema.AddSchemaElement(typeof(long), "CERT_SMIME_REQUEST_DELETE", 0L);
				MemberSchema.CERT_SMIME_REQUEST_DELETE.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_SMIME_REQUEST_DELETE.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_SMIME_REQUEST_LIST = _schema.AddSchemaElement(typeof(long), "CERT_SMIME_REQUEST_LIST", 0L);
				MemberSchema.CERT_SMIME_REQUEST_LIST.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_SMIME_REQUEST_LIST.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_SMIME_REQUEST_OTHER = _schema.AddSchemaElement(typeof(long), "CERT_SMIME_REQUEST_OTHER", 0L);
				MemberSchema.CERT_SMIME_REQUEST_OTHER.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_SMIME_REQUEST_OTHER.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_SMIME_REQUEST_SELF = _schema.AddSchemaElement(typeof(long), "CERT_SMIME_REQUEST_SELF", 0L);
				MemberSchema.CERT_SMIME_REQUEST_SELF.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_SMIME_REQUEST_SELF.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_SMIME_REQUEST_STATUS_CHANGE = _schema.AddSchemaElement(typeof(long), "CERT_SMIME_REQUEST_STATUS_CHANGE", 0L);
				MemberSchema.CERT_SMIME_REQUEST_STATUS_CHANGE.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_SMIME_REQUEST_STATUS_CHANGE.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_SMIME_REVOKE = _schema.AddSchemaElement(typeof(long), "CERT_SMIME_REVOKE", 0L);
				MemberSchema.CERT_SMIME_REVOKE.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_SMIME_REVOKE.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_SMIME_ROOT_CHANGE_TRUST = _schema.AddSchemaElement(typeof(long), "CERT_SMIME_ROOT_CHANGE_TRUST", 0L);
				MemberSchema.CERT_SMIME_ROOT_CHANGE_TRUST.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_SMIME_ROOT_CHANGE_TRUST.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.CERT_SMIME_UPDATE = _schema.AddSchemaElement(typeof(long), "CERT_SMIME_UPDATE", 0L);
				MemberSchema.CERT_SMIME_UPDATE.Tags["sqlfield"] = "Permissions";
				MemberSchema.CERT_SMIME_UPDATE.Tags["gemini::enumtypename"] = "Access";
				// The GLOBAL_ and TENANT_ elements are registered exactly like the certificate
				// ones, with the same type, default and tags.
				MemberSchema.GLOBAL_CONFIGURE_CONNECTORS = _schema.AddSchemaElement(typeof(long), "GLOBAL_CONFIGURE_CONNECTORS", 0L);
				MemberSchema.GLOBAL_CONFIGURE_CONNECTORS.Tags["sqlfield"] = "Permissions";
				MemberSchema.GLOBAL_CONFIGURE_CONNECTORS.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.GLOBAL_CONFIGURE_SETTINGS = _schema.AddSchemaElement(typeof(long), "GLOBAL_CONFIGURE_SETTINGS", 0L);
				MemberSchema.GLOBAL_CONFIGURE_SETTINGS.Tags["sqlfield"] = "Permissions";
				MemberSchema.GLOBAL_CONFIGURE_SETTINGS.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.GLOBAL_CONFIGURE_TENANTS = _schema.AddSchemaElement(typeof(long), "GLOBAL_CONFIGURE_TENANTS", 0L);
				MemberSchema.GLOBAL_CONFIGURE_TENANTS.Tags["sqlfield"] = "Permissions";
				MemberSchema.GLOBAL_CONFIGURE_TENANTS.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.GLOBAL_LIST_CERTIFICATES = _schema.AddSchemaElement(typeof(long), "GLOBAL_LIST_CERTIFICATES", 0L);
				MemberSchema.GLOBAL_LIST_CERTIFICATES.Tags["sqlfield"] = "Permissions";
				MemberSchema.GLOBAL_LIST_CERTIFICATES.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.GLOBAL_LIST_TENANTS = _schema.AddSchemaElement(typeof(long), "GLOBAL_LIST_TENANTS", 0L);
				MemberSchema.GLOBAL_LIST_TENANTS.Tags["sqlfield"] = "Permissions";
				MemberSchema.GLOBAL_LIST_TENANTS.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.TENANT_CONFIGURE_CONNECTORS = _schema.AddSchemaElement(typeof(long), "TENANT_CONFIGURE_CONNECTORS", 0L);
				MemberSchema.TENANT_CONFIGURE_CONNECTORS.Tags["sqlfield"] = "Permissions";
				MemberSchema.TENANT_CONFIGURE_CONNECTORS.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.TENANT_CONFIGURE_SETTINGS = _schema.AddSchemaElement(typeof(long), "TENANT_CONFIGURE_SETTINGS", 0L);
				MemberSchema.TENANT_CONFIGURE_SETTINGS.Tags["sqlfield"] = "Permissions";
				MemberSchema.TENANT_CONFIGURE_SETTINGS.Tags["gemini::enumtypename"] = "Access";
				// Marked complete only after all 27 elements and their tags are in place. From
				// then on, InitSchema returns without touching the schema.
				_schema.Complete = true;
			}
		}
		#endregion
		
		// CERT_PGP_CHANGE_TRUST
		public long CERT_PGP_CHANGE_TRUST
		{
			// Returns the stored value without calling InitSchema or consulting the schema.
			get
			{
				return m_enuCERT_PGP_CHANGE_TRUST;
			}
			// MemberSchema.CERT_PGP_CHANGE_TRUST, passed below, is still null unless InitSchema
			// has already run with ignoreInitialization false.
			set
			{
				// SetChanged receives the schema element, the old value still in the field, and
				// the new value. The field is written only afterwards; writing it first would pass
				// the new value as both old and new. For example, with the field at 0 and value 5,
				// SetChanged sees (element, 0, 5) and then the field becomes 5. There is no
				// equality check here, so setting 5 over 5 still calls SetChanged(element, 5, 5).
				SetChanged(MemberSchema.CERT_PGP_CHANGE_TRUST, m_enuCERT_PGP_CHANGE_TRUST, value);
				m_enuCERT_PGP_CHANGE_TRUST = value;
			}
		}
		
		// CERT_PGP_DELETE
		public long CERT_PGP_DELETE
		{
			get
			{
				return m_enuCERT_PGP_DELETE;
			}
			set
			{
				SetChanged(MemberSchema.CERT_PGP_DELETE, m_enuCERT_PGP_DELETE, value);
				m_enuCERT_PGP_DELETE = value;
			}
		}
		
		// CERT_PGP_EXPORT
		public long CERT_PGP_EXPORT
		{
			get
			{
				return m_enuCERT_PGP_EXPORT;
			}
			set
			{
				SetChanged(MemberSchema.CERT_PGP_EXPORT, m_enuCERT_PGP_EXPORT, value);
				m_enuCERT_PGP_EXPORT = value;
			}
		}
		
		// CERT_PGP_IMPORT
		public long CERT_PGP_IMPORT
		{
			get
			{
				return m_enuCERT_PGP_IMPORT;
			}
			set
			{
				SetChanged(MemberSchema.CERT_PGP_IMPORT, m_enuCERT_PGP_IMPORT, value);
				m_enuCERT_PGP_IMPORT = value;
			}
		}
		
		// CERT_PGP_LIST
		public long CERT_PGP_LIST
		{
			get
			{
				return m_enuCERT_PGP_LIST;
			}
			set
			{
				SetChanged(MemberSchema.CERT_PGP_LIST, m_enuCERT_PGP_LIST, value);
				m_enuCERT_PGP_LIST = value;
			}
		}
		
		// CERT_SMIME_DELETE
		public long CERT_SMIME_DELETE
		{
			get
			{
				return m_enuCERT_SMIME_DELETE;
			}
			set
			{
				SetChanged(MemberSchema.CERT_SMIME_DELETE, m_enuCERT_SMIME_DELETE, value);
				m_enuCERT_SMIME_DELETE = value;
			}
		}
		
		// CERT_SMIME_EXPORT
		public long CERT_SMIME_EXPORT
		{
			get
			{
				return m_enuCERT_SMIME_EXPORT;
			}
			set
			{
				SetChanged(MemberSchema.CERT_SMIME_EXPORT, m_enuCERT_SMIME_EXPORT, value);
				m_enuCERT_SMIME_EXPORT = value;
			}
		}
		
		// CERT_SMIME_EXTERNAL_CHANGE_TRUST
		public long CERT_SMIME_EXTERNAL_CHANGE_TRUST
		{
			get
			{
				return m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST;
			}
			set
			{
				SetChanged(MemberSchema.CERT_SMIME_EXTERNAL_CHANGE_TRUST, m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST, value);
				m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST = value;
			}
		}
		
		// CERT_SMIME_IMPORT
		public long CERT_SMIME_IMPORT
		{
			get
			{
				return m_enuCERT_SMIME_IMPORT;
			}
			set
			{
				SetChanged(MemberSchema.CERT_SMIME_IMPORT, m_enuCERT_SMIME_IMPORT, value);
				m_enuCERT_SMIME_IMPORT = value;
			}
		}
		
		// CERT_SMIME_LIST
		public long CERT_SMIME_LIST
		{
			get
			{
				return m_enuCERT_SMIME_LIST;
			}
			set
			{
				SetChanged(MemberSchema.CERT_SMIME_LIST, m_enuCERT_SMIME_LIST, value);
				m_enuCERT_SMIME_LIST = value;
			}
		}
		
		// CERT_SMIME_OWN_CHANGE_TRUST
		public long CERT_SMIME_OWN_CHANGE_TRUST
		{
			get
			{
				return m_enuCERT_SMIME_OWN_CHANGE_TRUST;
			}
			set
			{
				SetChanged(MemberSchema.CERT_SMIME_OWN_CHANGE_TRUST, m_enuCERT_SMIME_OWN_CHANGE_TRUST, value);
				m_enuCERT_SMIME_OWN_CHANGE_TRUST = value;
			}
		}
		
		// CERT_SMIME_RENEW
		public long CERT_SMIME_RENEW
		{
			get
			{
				return m_enuCERT_SMIME_RENEW;
			}
			set
			{
				SetChanged(MemberSchema.CERT_SMIME_RENEW, m_enuCERT_SMIME_RENEW, value);
				m_enuCERT_SMIME_RENEW = value;
			}
		}
		
		// CERT_SMIME_REQUEST_DELETE
		public long CERT_SMIME_REQUEST_DELETE
		{
			get
			{
				return m_enuCERT_SMIME_REQUEST_DELETE;
			}
			set
			{
				SetChanged(MemberSchema.CERT_SMIME_REQUEST_DELETE, m_enuCERT_SMIME_REQUEST_DELETE, value);
				m_enuCERT_SMIME_REQUEST_DELETE = value;
			}
		}
		
		// CERT_SMIME_REQUEST_LIST
		public long CERT_SMIME_REQUEST_LIST
		{
			get
			{
				return m_enuCERT_SMIME_REQUEST_LIST;
			}
			set
			{
				SetChanged(MemberSchema.CERT_SMIME_REQUEST_LIST, m_enuCERT_SMIME_REQUEST_LIST, value);
				m_enuCERT_SMIME_REQUEST_LIST = value;
			}
		}
		
		// CERT_SMIME_REQUEST_OTHER
		public long CERT_SMIME_REQUEST_OTHER
		{
			get
			{
				return m_enuCERT_SMIME_REQUEST_OTHER;
			}
			set
			{
				SetChanged(MemberSchema.CERT_SMIME_REQUEST_OTHER, m_enuCERT_SMIME_REQUEST_OTHER, value);
				m_enuCERT_SMIME_REQUEST_OTHER = value;
			}
		}
		
		// CERT_SMIME_REQUEST_SELF
		public long CERT_SMIME_REQUEST_SELF
		{
			get
			{
				return m_enuCERT_SMIME_REQUEST_SELF;
			}
			set
			{
				SetChanged(MemberSchema.CERT_SMIME_REQUEST_SELF, m_enuCERT_SMIME_REQUEST_SELF, value);
				m_enuCERT_SMIME_REQUEST_SELF = value;
			}
		}
		
		// CERT_SMIME_REQUEST_STATUS_CHANGE
		public long CERT_SMIME_REQUEST_STATUS_CHANGE
		{
			get
			{
				return m_enuCERT_SMIME_REQUEST_STATUS_CHANGE;
			}
			set
			{
				SetChanged(MemberSchema.CERT_SMIME_REQUEST_STATUS_CHANGE, m_enuCERT_SMIME_REQUEST_STATUS_CHANGE, value);
				m_enuCERT_SMIME_REQUEST_STATUS_CHANGE = value;
			}
		}
		
		// CERT_SMIME_REVOKE
		public long CERT_SMIME_REVOKE
		{
			get
			{
				return m_enuCERT_SMIME_REVOKE;
			}
			set
			{
				SetChanged(MemberSchema.CERT_SMIME_REVOKE, m_enuCERT_SMIME_REVOKE, value);
				m_enuCERT_SMIME_REVOKE = value;
			}
		}
		
		// CERT_SMIME_ROOT_CHANGE_TRUST
		public long CERT_SMIME_ROOT_CHANGE_TRUST
		{
			get
			{
				return m_enuCERT_SMIME_ROOT_CHANGE_TRUST;
			}
			set
			{
				SetChanged(MemberSchema.CERT_SMIME_ROOT_CHANGE_TRUST, m_enuCERT_SMIME_ROOT_CHANGE_TRUST, value);
				m_enuCERT_SMIME_ROOT_CHANGE_TRUST = value;
			}
		}
		
		// CERT_SMIME_UPDATE
		public long CERT_SMIME_UPDATE
		{
			get
			{
				return m_enuCERT_SMIME_UPDATE;
			}
			set
			{
				SetChanged(MemberSchema.CERT_SMIME_UPDATE, m_enuCERT_SMIME_UPDATE, value);
				m_enuCERT_SMIME_UPDATE = value;
			}
		}
		
		// GLOBAL_CONFIGURE_CONNECTORS
		public long GLOBAL_CONFIGURE_CONNECTORS
		{
			get
			{
				return m_enuGLOBAL_CONFIGURE_CONNECTORS;
			}
			set
			{
				// Global and tenant entries use the same old-then-new change reporting as the
				// certificate entries above.
				SetChanged(MemberSchema.GLOBAL_CONFIGURE_CONNECTORS, m_enuGLOBAL_CONFIGURE_CONNECTORS, value);
				m_enuGLOBAL_CONFIGURE_CONNECTORS = value;
			}
		}
		
		// GLOBAL_CONFIGURE_SETTINGS
		public long GLOBAL_CONFIGURE_SETTINGS
		{
			get
			{
				return m_enuGLOBAL_CONFIGURE_SETTINGS;
			}
			set
			{
				SetChanged(MemberSchema.GLOBAL_CONFIGURE_SETTINGS, m_enuGLOBAL_CONFIGURE_SETTINGS, value);
				m_enuGLOBAL_CONFIGURE_SETTINGS = value;
			}
		}
		
		// GLOBAL_CONFIGURE_TENANTS
		public long GLOBAL_CONFIGURE_TENANTS
		{
			get
			{
				return m_enuGLOBAL_CONFIGURE_TENANTS;
			}
			set
			{
				SetChanged(MemberSchema.GLOBAL_CONFIGURE_TENANTS, m_enuGLOBAL_CONFIGURE_TENANTS, value);
				m_enuGLOBAL_CONFIGURE_TENANTS = value;
			}
		}
		
		// GLOBAL_LIST_CERTIFICATES
		public long GLOBAL_LIST_CERTIFICATES
		{
			get
			{
				return m_enuGLOBAL_LIST_CERTIFICATES;
			}
			set
			{
				SetChanged(MemberSchema.GLOBAL_LIST_CERTIFICATES, m_enuGLOBAL_LIST_CERTIFICATES, value);
				m_enuGLOBAL_LIST_CERTIFICATES = value;
			}
		}
		
		// GLOBAL_LIST_TENANTS
		public long GLOBAL_LIST_TENANTS
		{
			get
			{
				return m_enuGLOBAL_LIST_TENANTS;
			}
			set
			{
				SetChanged(MemberSchema.GLOBAL_LIST_TENANTS, m_enuGLOBAL_LIST_TENANTS, value);
				m_enuGLOBAL_LIST_TENANTS = value;
			}
		}
		
		// TENANT_CONFIGURE_CONNECTORS
		public long TENANT_CONFIGURE_CONNECTORS
		{
			get
			{
				return m_enuTENANT_CONFIGURE_CONNECTORS;
			}
			set
			{
				SetChanged(MemberSchema.TENANT_CONFIGURE_CONNECTORS, m_enuTENANT_CONFIGURE_CONNECTORS, value);
				m_enuTENANT_CONFIGURE_CONNECTORS = value;
			}
		}
		
		// TENANT_CONFIGURE_SETTINGS
		public long TENANT_CONFIGURE_SETTINGS
		{
			get
			{
				return m_enuTENANT_CONFIGURE_SETTINGS;
			}
			set
			{
				// Like every setter here, it makes no range check, so any long value, negative
				// ones included, is passed on and stored.
				SetChanged(MemberSchema.TENANT_CONFIGURE_SETTINGS, m_enuTENANT_CONFIGURE_SETTINGS, value);
				m_enuTENANT_CONFIGURE_SETTINGS = value;
			}
		}
		
		/// <summary>
		/// Runs the Permission base constructor first, then starts every entry at 0L, the same
		/// default registered for each schema element. The fields are assigned directly, so
		/// construction reports nothing to SetChanged and needs no initialized schema. CreateRFL
		/// returns an instance built this way.
		/// </summary>
		public Perm_KMSGlobal():base()
		{
			
			// Inititialize members
			m_enuCERT_PGP_CHANGE_TRUST = 0L;
			m_enuCERT_PGP_DELETE = 0L;
			m_enuCERT_PGP_EXPORT = 0L;
			m_enuCERT_PGP_IMPORT = 0L;
			m_enuCERT_PGP_LIST = 0L;
			m_enuCERT_SMIME_DELETE = 0L;
			m_enuCERT_SMIME_EXPORT = 0L;
			m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST = 0L;
			m_enuCERT_SMIME_IMPORT = 0L;
			m_enuCERT_SMIME_LIST = 0L;
			m_enuCERT_SMIME_OWN_CHANGE_TRUST = 0L;
			m_enuCERT_SMIME_RENEW = 0L;
			m_enuCERT_SMIME_REQUEST_DELETE = 0L;
			m_enuCERT_SMIME_REQUEST_LIST = 0L;
			m_enuCERT_SMIME_REQUEST_OTHER = 0L;
			m_enuCERT_SMIME_REQUEST_SELF = 0L;
			m_enuCERT_SMIME_REQUEST_STATUS_CHANGE = 0L;
			m_enuCERT_SMIME_REVOKE = 0L;
			m_enuCERT_SMIME_ROOT_CHANGE_TRUST = 0L;
			m_enuCERT_SMIME_UPDATE = 0L;
			m_enuGLOBAL_CONFIGURE_CONNECTORS = 0L;
			m_enuGLOBAL_CONFIGURE_SETTINGS = 0L;
			m_enuGLOBAL_CONFIGURE_TENANTS = 0L;
			m_enuGLOBAL_LIST_CERTIFICATES = 0L;
			m_enuGLOBAL_LIST_TENANTS = 0L;
			m_enuTENANT_CONFIGURE_CONNECTORS = 0L;
			m_enuTENANT_CONFIGURE_SETTINGS = 0L;
		}
		
		// copy
		public Perm_KMSGlobal(Perm_KMSGlobal other):base(other)
		{
			// Copy members
			m_enuCERT_PGP_CHANGE_TRUST = other.m_enuCERT_PGP_CHANGE_TRUST;
			// After base(other) has run, all 27 fields are copied straight from other, bypassing
			// the setters, so the copy reports no changes to SetChanged. The values are longs, so
			// the copy shares no state with other through these fields. A null other throws an
			// exception at the latest when its first field is read.
			m_enuCERT_PGP_DELETE = other.m_enuCERT_PGP_DELETE;
			m_enuCERT_PGP_EXPORT = other.m_enuCERT_PGP_EXPORT;
			m_enuCERT_PGP_IMPORT = other.m_enuCERT_PGP_IMPORT;
			m_enuCERT_PGP_LIST = other.m_enuCERT_PGP_LIST;
			m_enuCERT_SMIME_DELETE = other.m_enuCERT_SMIME_DELETE;
			m_enuCERT_SMIME_EXPORT = other.m_enuCERT_SMIME_EXPORT;
			m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST = other.m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST;
			m_enuCERT_SMIME_IMPORT = other.m_enuCERT_SMIME_IMPORT;
			m_enuCERT_SMIME_LIST = other.m_enuCERT_SMIME_LIST;
			m_enuCERT_SMIME_OWN_CHANGE_TRUST = other.m_enuCERT_SMIME_OWN_CHANGE_TRUST;
			m_enuCERT_SMIME_RENEW = other.m_enuCERT_SMIME_RENEW;
			m_enuCERT_SMIME_REQUEST_DELETE = other.m_enuCERT_SMIME_REQUEST_DELETE;
			m_enuCERT_SMIME_REQUEST_LIST = other.m_enuCERT_SMIME_REQUEST_LIST;
			m_enuCERT_SMIME_REQUEST_OTHER = other.m_enuCERT_SMIME_REQUEST_OTHER;
			m_enuCERT_SMIME_REQUEST_SELF = other.m_enuCERT_SMIME_REQUEST_SELF;
			m_enuCERT_SMIME_REQUEST_STATUS_CHANGE = other.m_enuCERT_SMIME_REQUEST_STATUS_CHANGE;
			m_enuCERT_SMIME_REVOKE = other.m_enuCERT_SMIME_REVOKE;
			m_enuCERT_SMIME_ROOT_CHANGE_TRUST = other.m_enuCERT_SMIME_ROOT_CHANGE_TRUST;
			m_enuCERT_SMIME_UPDATE = other.m_enuCERT_SMIME_UPDATE;
			m_enuGLOBAL_CONFIGURE_CONNECTORS = other.m_enuGLOBAL_CONFIGURE_CONNECTORS;
			m_enuGLOBAL_CONFIGURE_SETTINGS = other.m_enuGLOBAL_CONFIGURE_SETTINGS;
			m_enuGLOBAL_CONFIGURE_TENANTS = other.m_enuGLOBAL_CONFIGURE_TENANTS;
			m_enuGLOBAL_LIST_CERTIFICATES = other.m_enuGLOBAL_LIST_CERTIFICATES;
			m_enuGLOBAL_LIST_TENANTS = other.m_enuGLOBAL_LIST_TENANTS;
			m_enuTENANT_CONFIGURE_CONNECTORS = other.m_enuTENANT_CONFIGURE_CONNECTORS;
			m_enuTENANT_CONFIGURE_SETTINGS = other.m_enuTENANT_CONFIGURE_SETTINGS;
		}
		
		#region RFL Methods
		/// <summary>
		/// Static entry point that always asks for a full initialization, so a successful read
		/// leaves the schema Complete and every MemberSchema element set.
		/// </summary>
		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}
		
		/// <summary>
		/// Runs InitSchema with the given flag and returns the shared field. With true, it can
		/// return a schema that has no parent, tags or elements yet.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		
		/// <summary>
		/// Instance view of the same shared schema. Unlike ClassSchema, it does not trigger
		/// InitSchema, so it returns null if no static schema call has happened yet, even when this
		/// instance exists.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}
		
		/// <summary>
		/// Typed wrapper around CloneRFL. The cast holds because CloneRFL in this class returns an
		/// instance built by the copy constructor.
		/// </summary>
		public Perm_KMSGlobal Clone()
		{
			return (Perm_KMSGlobal)CloneRFL();
		}
		
		/// <summary>
		/// Builds the copy through the copy constructor, so the new object holds the same 27 values
		/// plus whatever base(other) copies in Permission.
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_KMSGlobal(this);
		}
		
		// RFL-Factory method
		private static SellenorReflection CreateRFL()
		{
			// Factory delegate handed to the schema in InitSchema. It returns a default instance
			// whose entries are all 0L.
			return new Perm_KMSGlobal();
		}
		#endregion
		
		/// <summary>
		/// Hides Permission.MemberSchema with the new modifier while inheriting from it, so the
		/// static element accessors of Permission stay reachable through this nested class
		/// alongside the 27 added here.
		/// </summary>
		public new class MemberSchema:Permission.MemberSchema
		{
			/// <summary>
			/// Each element slot is null until InitSchema fills it. The internal setter lets code
			/// in this assembly assign it, and InitSchema is where this class does so.
			/// </summary>
			public static SellenorRFLSchemaElement CERT_PGP_CHANGE_TRUST
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_PGP_DELETE
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_PGP_EXPORT
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_PGP_IMPORT
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_PGP_LIST
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_SMIME_DELETE
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_SMIME_EXPORT
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_SMIME_EXTERNAL_CHANGE_TRUST
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_SMIME_IMPORT
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_SMIME_LIST
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_SMIME_OWN_CHANGE_TRUST
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_SMIME_RENEW
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_SMIME_REQUEST_DELETE
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_SMIME_REQUEST_LIST
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_SMIME_REQUEST_OTHER
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_SMIME_REQUEST_SELF
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_SMIME_REQUEST_STATUS_CHANGE
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_SMIME_REVOKE
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_SMIME_ROOT_CHANGE_TRUST
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement CERT_SMIME_UPDATE
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement GLOBAL_CONFIGURE_CONNECTORS
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement GLOBAL_CONFIGURE_SETTINGS
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement GLOBAL_CONFIGURE_TENANTS
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement GLOBAL_LIST_CERTIFICATES
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement GLOBAL_LIST_TENANTS
			{
				get;
				internal set;
			}
			
			public static SellenorRFLSchemaElement TENANT_CONFIGURE_CONNECTORS
			{
				get;
				internal set;
			}
			
			/// <summary>
			/// Last of the 27 slots. Like the others, it is assigned in the full build of
			/// InitSchema and read by the matching property setter.
			/// </summary>
			public static SellenorRFLSchemaElement TENANT_CONFIGURE_SETTINGS
			{
				get;
				internal set;
			}
		}
	}
}
