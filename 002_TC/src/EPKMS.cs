/*
 * EPKMS is a persisted settings entity, derived from ExternalProgram, that holds a set of flags,
 * two tenant strings, three single references and several relations whose keys live on the related
 * classes. InitSchema builds one shared schema in two phases. Property setters report each change
 * to SetChanged through the MemberSchema elements, and those elements are only filled during the
 * full phase, so the schema must be completed before any setter runs. Single references are stored
 * as long object IDs and resolved through Contexts against DBContext. Collection relations and
 * Override are queried by this object's ObjectID instead of being stored here.
 */
using MelvoRa.Gemini;
using System;
using System.Diagnostics;

namespace TC
{
   /// <summary>
   /// Generaled data class 'EPKMS'
   /// </summary>
   public class EPKMS : ExternalProgram
   {
      /// <summary>
      /// Static handles to this class's schema elements, filled once by InitSchema; they stay null
      /// until InitSchema has run with ignoreInitialization false.
      /// </summary>
      public class MemberSchema : ExternalProgram.MemberSchema
      {
         public static SellenorRFLSchemaElement AllowOverride                              { get; internal set; }
         public static SellenorRFLSchemaElement CountExistingCertificates                  { get; internal set; }
         public static SellenorRFLSchemaElement NoRetryOnPendingCertReq                    { get; internal set; }
         public static SellenorRFLSchemaElement RemoveCertsNotOnServer                     { get; internal set; }
         public static SellenorRFLSchemaElement Tenant                                     { get; internal set; }
         public static SellenorRFLSchemaElement TenantDisplayID                            { get; internal set; }
         public static SellenorRFLSchemaElement UsePgpCache                                { get; internal set; }
         public static SellenorRFLSchemaElement UseWinCert                                 { get; internal set; }
         public static SellenorRFLSchemaElement CryptEngines                               { get; internal set; }
         public static SellenorRFLSchemaElement ImportJobs                                 { get; internal set; }
         public static SellenorRFLSchemaElement KeyRing                                    { get; internal set; }
         public static SellenorRFLSchemaElement Override                                   { get; internal set; }
         public static SellenorRFLSchemaElement REVERSEREF_EPPdfCrypt2_KeyManager          { get; internal set; }
         public static SellenorRFLSchemaElement SMIMECache                                 { get; internal set; }
         public static SellenorRFLSchemaElement WebServicePrivate                          { get; internal set; }
      }

      /// <summary>
      /// Backing fields start at false, empty string or 0. The three long fields hold object IDs
      /// rather than objects, and 0 is their value until a reference is assigned.
      /// </summary>
      [DebuggerBrowsable( DebuggerBrowsableState.Never )] private bool   m_blnAllowOverride                           = false;
      [DebuggerBrowsable( DebuggerBrowsableState.Never )] private bool   m_blnCountExistingCertificates               = false;
      [DebuggerBrowsable( DebuggerBrowsableState.Never )] private bool   m_blnNoRetryOnPendingCertReq                 = false;
      [DebuggerBrowsable( DebuggerBrowsableState.Never )] private bool   m_blnRemoveCertsNotOnServer                  = false;
      [DebuggerBrowsable( DebuggerBrowsableState.Never )] private string m_wstrTenant                                  = "";
      [DebuggerBrowsable( DebuggerBrowsableState.Never )] private string m_wstrTenantDisplayID                         = "";
      [DebuggerBrowsable( DebuggerBrowsableState.Never )] private bool   m_blnUsePgpCache                              = false;
      [DebuggerBrowsable( DebuggerBrowsableState.Never )] private bool   m_blnUseWinCert                               = false;
      /// <summary>
      /// Shared by KeyRing and KeyRing_RefID, so both properties read and write the same stored ID.
      /// </summary>
      [DebuggerBrowsable( DebuggerBrowsableState.Never )] private long   m_refKeyRing                                  = 0;
      [DebuggerBrowsable( DebuggerBrowsableState.Never )] private long   m_refSMIMECache                               = 0;
      [DebuggerBrowsable( DebuggerBrowsableState.Never )] private long   m_refWebServicePrivate                        = 0;

      #region Gemini Schema Declaration
      /// <summary>
      /// One schema instance shared by every EPKMS object; it is created lazily on the first
      /// InitSchema call.
      /// </summary>
      static SellenorRFLSchema  _schema = null;

      /// <summary>
      /// Works in two phases: the schema object is created on any call, but elements are added only
      /// when ignoreInitialization is false and the schema is not yet complete. For example,
      /// EPKMSOverride's InitSchema calls EPKMS.GetRFLClassSchema(true), and this method calls
      /// EPKMSOverride.GetRFLClassSchema(true). Passing true lets each class get the other's schema
      /// object without filling it, so the two classes do not recurse into each other's full
      /// initialization.
      /// </summary>
      private static void InitSchema ( bool ignoreInitialization /* = false */ )
      {
         // Initialize the container schema
         if (_schema == null)
            _schema = SellenorRFLSchema.Create( CreateRFL, "epkms", "EPKMS", "urn:schemas:group-ag:content-classes:epkms", "EPKMS", typeof(EPKMS).Namespace );

         // Initialize the class schema
         if (ignoreInitialization == false && _schema.Complete == false)
         {
            // The parent is requested with false, so the ExternalProgram schema is fully built
            // before this class adds its own elements.
            _schema.Parent  = ExternalProgram.GetRFLClassSchema( false );
            _schema.Tags[ "classkey" ] = "epkms";
            // This tag marks the class as overridable, which matches the Override relation
            // registered below.
            _schema.Tags[ "overridable" ] = "yes";

            // Scalar elements are registered by CLR type and by the same name as the property.
            // Each returned element is the key that the matching setter passes to SetChanged.
            MemberSchema.AllowOverride = _schema.AddSchemaElement( typeof( bool ), "AllowOverride", 0 );
            MemberSchema.CountExistingCertificates = _schema.AddSchemaElement( typeof( bool ), "CountExistingCertificates", 0 );
            MemberSchema.NoRetryOnPendingCertReq = _schema.AddSchemaElement( typeof( bool ), "NoRetryOnPendingCertReq", 0 );
            MemberSchema.RemoveCertsNotOnServer = _schema.AddSchemaElement( typeof( bool ), "RemoveCertsNotOnServer", 0 );
            MemberSchema.Tenant = _schema.AddSchemaElement( typeof( string ), "Tenant", 0 );
            MemberSchema.TenantDisplayID = _schema.AddSchemaElement( typeof( string ), "TenantDisplayID", 0 );
            MemberSchema.UsePgpCache = _schema.AddSchemaElement( typeof( bool ), "UsePgpCache", 0 );
            MemberSchema.UseWinCert = _schema.AddSchemaElement( typeof( bool ), "UseWinCert", 0 );
            // A pure relation stores no column in this class; the link is EPCrypt's KMSEngine
            // member, which the CryptEngines property queries. The multi/single tags describe many
            // engines pointing at one manager.
            MemberSchema.CryptEngines = _schema.AddPureRelationElement( "CryptEngines", EPCrypt.GetRFLClassSchema( true ), "KMSEngine", string.Empty );
            MemberSchema.CryptEngines.Tags[ "gemini::generated" ] = "true";
            MemberSchema.CryptEngines.Tags[ "gemini::reftype" ] = "multi";
            MemberSchema.CryptEngines.Tags[ "gemini::reversereftype" ] = "single";
            // Same pattern as CryptEngines, backed by JobCryptProImport.KMSEngine, but without the
            // gemini::generated tag.
            MemberSchema.ImportJobs = _schema.AddPureRelationElement( "ImportJobs", JobCryptProImport.GetRFLClassSchema( true ), "KMSEngine", string.Empty );
            MemberSchema.ImportJobs.Tags[ "gemini::reftype" ] = "multi";
            MemberSchema.ImportJobs.Tags[ "gemini::reversereftype" ] = "single";
            // Unlike a pure relation, this element names a column, KeyRing_RefID, stored in this
            // object as m_refKeyRing. It is tagged as containment and single in both directions.
            MemberSchema.KeyRing = _schema.AddRelationSchemaElement( typeof(PGPExeOptions), "KeyRing_RefID", PGPExeOptions.GetRFLClassSchema( true ), "KeyManager" );
            MemberSchema.KeyRing.Tags[ "LNDEmbedded" ] = "true";
            MemberSchema.KeyRing.Tags[ "oppositereferencename" ] = "KeyManager";
            MemberSchema.KeyRing.Tags[ "gemini::containment" ] = "true";
            MemberSchema.KeyRing.Tags[ "gemini::reftype" ] = "single";
            MemberSchema.KeyRing.Tags[ "gemini::reversereftype" ] = "single";
            // Backed by EPKMSOverride.Original, which points back here with the reverse name
            // "Override". It is single on both sides, so there is at most one override per EPKMS.
            MemberSchema.Override = _schema.AddPureRelationElement( "Override", EPKMSOverride.GetRFLClassSchema( true ), "Original", string.Empty );
            MemberSchema.Override.Tags[ "gemini::reftype" ] = "single";
            MemberSchema.Override.Tags[ "gemini::reversereftype" ] = "single";
            // Reverse side of EPPdfCrypt2.KeyManager; the collection lists every EPPdfCrypt2 whose
            // KeyManager holds this ObjectID.
            MemberSchema.REVERSEREF_EPPdfCrypt2_KeyManager = _schema.AddPureRelationElement( "REVERSEREF_EPPdfCrypt2_KeyManager", EPPdfCrypt2.GetRFLClassSchema( true ), "KeyManager", string.Empty );
            MemberSchema.REVERSEREF_EPPdfCrypt2_KeyManager.Tags[ "gemini::generated" ] = "true";
            MemberSchema.REVERSEREF_EPPdfCrypt2_KeyManager.Tags[ "gemini::reftype" ] = "multi";
            MemberSchema.REVERSEREF_EPPdfCrypt2_KeyManager.Tags[ "gemini::reversereftype" ] = "single";
            // Single on this side and multi on the reverse side, "KeyManagers", so one EPWinCert
            // may be referenced by several EPKMS objects.
            MemberSchema.SMIMECache = _schema.AddRelationSchemaElement( typeof(EPWinCert), "SMIMECache_RefID", EPWinCert.GetRFLClassSchema( true ), "KeyManagers" );
            MemberSchema.SMIMECache.Tags[ "LNDEmbedded" ] = "true";
            MemberSchema.SMIMECache.Tags[ "gemini::reftype" ] = "single";
            MemberSchema.SMIMECache.Tags[ "gemini::reversereftype" ] = "multi";
            // Stored here as WebServicePrivate_RefID and tagged both aggregate and containment,
            // with ExtProgKMS as the opposite reference name.
            MemberSchema.WebServicePrivate = _schema.AddRelationSchemaElement( typeof(WebServiceDefinition), "WebServicePrivate_RefID", WebServiceDefinition.GetRFLClassSchema( true ), "ExtProgKMS" );
            MemberSchema.WebServicePrivate.Tags[ "aggregate" ] = "aggregate";
            MemberSchema.WebServicePrivate.Tags[ "oppositereferencename" ] = "ExtProgKMS";
            MemberSchema.WebServicePrivate.Tags[ "gemini::containment" ] = "true";
            MemberSchema.WebServicePrivate.Tags[ "gemini::reftype" ] = "single";
            MemberSchema.WebServicePrivate.Tags[ "gemini::reversereftype" ] = "single";
            // Setting Complete last makes later calls skip the element block, so each element is
            // added once.
            _schema.Complete = true;
         }
      }
      #endregion // Gemini Schema Declaration

      #region Member Access
      /// <summary>
      /// Is override allowed.
      /// </summary>
      public bool AllowOverride
      {
         get { return m_blnAllowOverride; }
         set
         {
            // Every setter reports the old and new value to SetChanged before overwriting the
            // field, so change tracking still sees the previous value.
            SetChanged( MemberSchema.AllowOverride, m_blnAllowOverride, value );
            m_blnAllowOverride = value;
         }
      }
      /// <summary>
      /// Count certificates that are physically present, even when temporarily not assigned in Head Office.
      /// </summary>
      public bool CountExistingCertificates
      {
         get { return m_blnCountExistingCertificates; }
         set
         {
            SetChanged( MemberSchema.CountExistingCertificates, m_blnCountExistingCertificates, value );
            m_blnCountExistingCertificates = value;
         }
      }
      /// <summary>
      /// If a request for a new certificate is denied due to a pending 'new certificate' request, 'True'
      /// indicates that the Transfer Center should not try to request a new, 'forced' certificate.
      /// (If you're using S/Mail, you should set this flag to 'True'.)
      /// </summary>
      public bool NoRetryOnPendingCertReq
      {
         get { return m_blnNoRetryOnPendingCertReq; }
         set
         {
            SetChanged( MemberSchema.NoRetryOnPendingCertReq, m_blnNoRetryOnPendingCertReq, value );
            m_blnNoRetryOnPendingCertReq = value;
         }
      }
      /// <summary>
      /// If multi-tenant environment, Remove all certificates that do not exist in the Transfer Center.
      /// </summary>
      public bool RemoveCertsNotOnServer
      {
         get { return m_blnRemoveCertsNotOnServer; }
         set
         {
            SetChanged( MemberSchema.RemoveCertsNotOnServer, m_blnRemoveCertsNotOnServer, value );
            m_blnRemoveCertsNotOnServer = value;
         }
      }
      /// <summary>
      /// The tenant/organization owning these settings. This is a text field which identifies the
      /// tenant in various places.
      /// </summary>
      public string Tenant
      {
         get { return m_wstrTenant; }
         set
         {
            SetChanged( MemberSchema.Tenant, m_wstrTenant, value );
            m_wstrTenant = value;
         }
      }
      /// <summary>
      /// Human-readable name of the tenant.
      /// </summary>
      public string TenantDisplayID
      {
         get { return m_wstrTenantDisplayID; }
         set
         {
            SetChanged( MemberSchema.TenantDisplayID, m_wstrTenantDisplayID, value );
            m_wstrTenantDisplayID = value;
         }
      }
      /// <summary>
      /// Use PGP certificate cache to locate certificates (use these flags in this order of precedence)
      /// </summary>
      public bool UsePgpCache
      {
         get { return m_blnUsePgpCache; }
         set
         {
            SetChanged( MemberSchema.UsePgpCache, m_blnUsePgpCache, value );
            m_blnUsePgpCache = value;
         }
      }
      /// <summary>
      /// Use Windows certificate cache to locate certificates (use these flags in this order of precedence)
      /// </summary>
      public bool UseWinCert
      {
         get { return m_blnUseWinCert; }
         set
         {
            SetChanged( MemberSchema.UseWinCert, m_blnUseWinCert, value );
            m_blnUseWinCert = value;
         }
      }

      /// <summary>
      /// Crypt engines having this manager assigned.
      /// </summary>
      public SellenorDBCollection<EPCrypt> CryptEngines
      {
         // Nothing is cached in this object: each read queries DBContext for EPCrypt instances
         // whose KMSEngine equals this ObjectID.
         get { return Contexts.GetInstances<EPCrypt>( DBContext, EPCrypt.MemberSchema.KMSEngine, ObjectID ); }
         // Set mode hands the whole collection to MaintainInstances as the new set of engines
         // pointing at this manager. The Add and Remove methods below use the same call with a
         // different mode.
         set { Contexts.MaintainInstances<EPCrypt>( DBContext, value, EPCrypt.GetRFLClassSchema( true ), EPCrypt.MemberSchema.KMSEngine, ObjectID , Contexts.MaintenanceMode.Set); }
      }

      public void CryptEnginesAdd( SellenorDBCollection<EPCrypt> others )
      {
         // Add mode hands the given engines to MaintainInstances under this manager's ObjectID
         // without replacing the existing set.
         Contexts.MaintainInstances( DBContext, others, EPCrypt.GetRFLClassSchema( true ), EPCrypt.MemberSchema.KMSEngine, ObjectID, Contexts.MaintenanceMode.Add );
      }

      public void CryptEnginesRemove( SellenorDBCollection<EPCrypt> others )
      {
         // Remove mode hands the given engines to MaintainInstances under this manager's ObjectID
         // without replacing the rest of the set.
         Contexts.MaintainInstances( DBContext, others, EPCrypt.GetRFLClassSchema( true ), EPCrypt.MemberSchema.KMSEngine, ObjectID, Contexts.MaintenanceMode.Remove );
      }

      /// <summary>
      /// Import jobs using this KMS.
      /// </summary>
      public SellenorDBCollection<JobCryptProImport> ImportJobs
      {
         // Same lookup as CryptEngines, keyed on JobCryptProImport.KMSEngine equal to this
         // ObjectID.
         get { return Contexts.GetInstances<JobCryptProImport>( DBContext, JobCryptProImport.MemberSchema.KMSEngine, ObjectID ); }
         set { Contexts.MaintainInstances<JobCryptProImport>( DBContext, value, JobCryptProImport.GetRFLClassSchema( true ), JobCryptProImport.MemberSchema.KMSEngine, ObjectID , Contexts.MaintenanceMode.Set); }
      }

      public void ImportJobsAdd( SellenorDBCollection<JobCryptProImport> others )
      {
         Contexts.MaintainInstances( DBContext, others, JobCryptProImport.GetRFLClassSchema( true ), JobCryptProImport.MemberSchema.KMSEngine, ObjectID, Contexts.MaintenanceMode.Add );
      }

      public void ImportJobsRemove( SellenorDBCollection<JobCryptProImport> others )
      {
         Contexts.MaintainInstances( DBContext, others, JobCryptProImport.GetRFLClassSchema( true ), JobCryptProImport.MemberSchema.KMSEngine, ObjectID, Contexts.MaintenanceMode.Remove );
      }

      /// <summary>
      /// Keyring.
      /// </summary>
      public PGPExeOptions KeyRing
      {
         // Resolves the stored ID through DBContext on every read; the object itself is never
         // cached in this class.
         get { return Contexts.GetInstance<PGPExeOptions>( DBContext, m_refKeyRing ); }
         set
         {
            // Only the object's ID is kept. SetChanged and the field both get that ID, so KeyRing
            // and KeyRing_RefID record changes the same way.
            long wlngNew = Contexts.GetObjectID( value );
            SetChanged( MemberSchema.KeyRing, m_refKeyRing, wlngNew );
            m_refKeyRing = wlngNew;
         }
      }

      /// <summary>
      /// Keyring. Foreign key reference within the encompassing collection.
      /// </summary>
      public long KeyRing_RefID
      {
         get { return m_refKeyRing; }
         set
         {
            // Writes the same field under the same schema element as KeyRing. For example, setting
            // KeyRing_RefID to 42 makes the next KeyRing read look up object 42.
            SetChanged( MemberSchema.KeyRing, m_refKeyRing, value );
            m_refKeyRing = value;
         }
      }

      public EPKMSOverride Override
      {
         // No field backs this property: the getter finds the EPKMSOverride whose Original refers
         // to this ObjectID.
         get { return Contexts.GetInstanceFrom<EPKMSOverride>( DBContext, EPKMSOverride.MemberSchema.Original, ObjectID ); }
         set
         {
            // The setter keeps the relation from the override's side by rewriting Original on the
            // old and new override objects.
            EPKMSOverride wclsOld = Override;
            // Example: if override A is attached and B is assigned, A.Original becomes null and
            // then B.Original becomes this. If A itself is assigned again, the detach is skipped
            // and A.Original is set to this again. If null is assigned, A is detached and nothing
            // new is attached.
            if (!object.ReferenceEquals( wclsOld, value ) && wclsOld != null)
            {
               wclsOld.Original = null;
            }

            if (value != null)
               value.Original = this;
         }
      }

      /// <summary>
      /// Refers to KeyManager.
      /// </summary>
      public SellenorDBCollection<EPPdfCrypt2> REVERSEREF_EPPdfCrypt2_KeyManager
      {
         // Lists the EPPdfCrypt2 instances whose KeyManager holds this ObjectID; the setter and
         // the Add and Remove methods maintain that member through MaintainInstances.
         get { return Contexts.GetInstances<EPPdfCrypt2>( DBContext, EPPdfCrypt2.MemberSchema.KeyManager, ObjectID ); }
         set { Contexts.MaintainInstances<EPPdfCrypt2>( DBContext, value, EPPdfCrypt2.GetRFLClassSchema( true ), EPPdfCrypt2.MemberSchema.KeyManager, ObjectID , Contexts.MaintenanceMode.Set); }
      }

      public void REVERSEREF_EPPdfCrypt2_KeyManagerAdd( SellenorDBCollection<EPPdfCrypt2> others )
      {
         // Add mode passes the given EPPdfCrypt2 objects to MaintainInstances with this ObjectID
         // as the KeyManager value, leaving the existing set in place.
         Contexts.MaintainInstances( DBContext, others, EPPdfCrypt2.GetRFLClassSchema( true ), EPPdfCrypt2.MemberSchema.KeyManager, ObjectID, Contexts.MaintenanceMode.Add );
      }

      public void REVERSEREF_EPPdfCrypt2_KeyManagerRemove( SellenorDBCollection<EPPdfCrypt2> others )
      {
         // Remove mode passes the given EPPdfCrypt2 objects to MaintainInstances with this
         // ObjectID as the KeyManager value, leaving the rest of the set in place.
         Contexts.MaintainInstances( DBContext, others, EPPdfCrypt2.GetRFLClassSchema( true ), EPPdfCrypt2.MemberSchema.KeyManager, ObjectID, Contexts.MaintenanceMode.Remove );
      }

      /// <summary>
      /// S/Mime cache.
      /// </summary>
      public EPWinCert SMIMECache
      {
         // Resolves m_refSMIMECache through DBContext on each read. Because the reverse side is
         // multi, the returned EPWinCert may also be referenced by other EPKMS objects.
         get { return Contexts.GetInstance<EPWinCert>( DBContext, m_refSMIMECache ); }
         set
         {
            // Converts the assigned EPWinCert to its object ID and tracks the change under the
            // SMIMECache element.
            long wlngNew = Contexts.GetObjectID( value );
            SetChanged( MemberSchema.SMIMECache, m_refSMIMECache, wlngNew );
            m_refSMIMECache = wlngNew;
         }
      }

      /// <summary>
      /// S/Mime cache. Foreign key reference within the encompassing collection.
      /// </summary>
      public long SMIMECache_RefID
      {
         get { return m_refSMIMECache; }
         set
         {
            // Shares the field and schema element with SMIMECache, so changing the ID directly is
            // tracked exactly like assigning the object.
            SetChanged( MemberSchema.SMIMECache, m_refSMIMECache, value );
            m_refSMIMECache = value;
         }
      }

      /// <summary>
      /// Web services definition (Private).
      /// </summary>
      public WebServiceDefinition WebServicePrivate
      {
         // Resolves the private web service definition from its stored ID on every read.
         get { return Contexts.GetInstance<WebServiceDefinition>( DBContext, m_refWebServicePrivate ); }
         set
         {
            // Stores only the definition's object ID and records the change under
            // WebServicePrivate.
            long wlngNew = Contexts.GetObjectID( value );
            SetChanged( MemberSchema.WebServicePrivate, m_refWebServicePrivate, wlngNew );
            m_refWebServicePrivate = wlngNew;
         }
      }

      /// <summary>
      /// Web services definition (Private). Foreign key reference within the encompassing collection.
      /// </summary>
      public long WebServicePrivate_RefID
      {
         get { return m_refWebServicePrivate; }
         set
         {
            // Same field and element as WebServicePrivate, so either property can set the
            // reference.
            SetChanged( MemberSchema.WebServicePrivate, m_refWebServicePrivate, value );
            m_refWebServicePrivate = value;
         }
      }
      #endregion // Member Access

      /// <summary>
      /// Constructor.
      /// </summary>
      public EPKMS()
         : base()
      {
         // Nothing to do.
      }

      /// <summary>
      /// Copy constructor.
      /// </summary>
      /// <param name="other">(this).</param>
      public EPKMS ( EPKMS other )
         : base( other )
      {
         // Simple types (string, DateTime, long, int, etc.)
         m_blnAllowOverride              = other.m_blnAllowOverride;
         // Only scalar settings are copied. The three reference IDs keep their initial 0 in the
         // copy, and the relation collections are not copied because they are looked up by
         // ObjectID rather than stored here.
         m_blnCountExistingCertificates  = other.m_blnCountExistingCertificates;
         m_blnNoRetryOnPendingCertReq    = other.m_blnNoRetryOnPendingCertReq;
         m_blnRemoveCertsNotOnServer     = other.m_blnRemoveCertsNotOnServer;
         m_wstrTenant                    = other.m_wstrTenant;
         m_wstrTenantDisplayID           = other.m_wstrTenantDisplayID;
         m_blnUsePgpCache                = other.m_blnUsePgpCache;
         m_blnUseWinCert                 = other.m_blnUseWinCert;
      }

      /// <summary>
      /// Gemini static interface to query schema. Use the GetRFLClassSchema(bool ignoreInitialization)
      /// version during Gemini initialization.
      /// </summary>
      public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema( false ); } }

      /// <summary>
      /// Initializes the class and returns the Gemini schema. To be used in factory code and schema definitions.
      /// </summary>
      /// <param name="ignoreInitialization">Declares if intended to be used during schema initialization or not.</param>
      public static SellenorRFLSchema GetRFLClassSchema ( bool ignoreInitialization )
      {
         // InitSchema runs on every call, but once the schema is complete only the null and
         // Complete checks execute.
         InitSchema( ignoreInitialization );
         return _schema;
      }

      /// <summary>
      /// Gemini schema for the instance
      /// </summary>
      public override SellenorRFLSchema Schema { get { return _schema; } }

      /// <summary>
      /// Creates a clone of the passed object, with a new OID.
      /// </summary>
      public EPKMS Clone ()
      {
         // The cast holds because the CloneRFL override in this class returns an EPKMS built by
         // the copy constructor.
         return (EPKMS) CloneRFL();
      }

      /// <summary>
      /// Gemini entity clone operator. Override this function in derived classes, return new instance constructed via copy constructor.
      /// </summary>
      public override SellenorReflection CloneRFL()
      {
         // The copy carries the scalar settings and whatever base(other) copies, but not the
         // reference IDs.
         return new EPKMS( this );
      }
 
      /// <summary>
      /// Factory for Gemini reflection 
      /// </summary>
      private static SellenorReflection CreateRFL()
      {
         // This factory is passed to SellenorRFLSchema.Create and builds a blank instance with the
         // field defaults.
         return new EPKMS();
      }
   } // class EPKMS
} // namespace TC
