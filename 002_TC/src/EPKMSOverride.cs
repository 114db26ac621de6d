using MelvoRa.Gemini;
using System;
using System.Diagnostics;

namespace TC
{
   /// <summary>
   /// Generaled data class 'EPKMSOverride'
   /// </summary>
   public class EPKMSOverride : TenantOverride
   {
      /// <summary>
      /// Override record for an EPKMS. It carries only the settings that a tenant may override,
      /// plus the link to the record it overrides.
      /// </summary>
      public class MemberSchema : TenantOverride.MemberSchema
      {
         public static SellenorRFLSchemaElement CountExistingCertificates                  { get; internal set; }
         public static SellenorRFLSchemaElement NoRetryOnPendingCertReq                    { get; internal set; }
         public static SellenorRFLSchemaElement Tenant                                     { get; internal set; }
         public static SellenorRFLSchemaElement Original                                   { get; internal set; }
      }

      [DebuggerBrowsable( DebuggerBrowsableState.Never )] private bool   m_blnCountExistingCertificates               = false;
      [DebuggerBrowsable( DebuggerBrowsableState.Never )] private bool   m_blnNoRetryOnPendingCertReq                 = false;
      [DebuggerBrowsable( DebuggerBrowsableState.Never )] private string m_wstrTenant                                  = "";
      /// <summary>
      /// Holds the id of the overridden EPKMS. Zero means no original is assigned.
      /// </summary>
      [DebuggerBrowsable( DebuggerBrowsableState.Never )] private long   m_refOriginal                                 = 0;

      #region Gemini Schema Declaration
      static SellenorRFLSchema  _schema = null;

      /// <summary>
      /// Same two phase setup as EPKMS. The bare schema is created first so that EPKMS can refer to
      /// it while it is being initialized itself.
      /// </summary>
      private static void InitSchema ( bool ignoreInitialization /* = false */ )
      {
         // Initialize the container schema
         if (_schema == null)
            _schema = SellenorRFLSchema.Create( CreateRFL, "epkmsov", "EPKMSOverride", "urn:schemas:group-ag:content-classes:epkmsoverride", "EPKMSOverride", typeof(EPKMSOverride).Namespace );

         // Initialize the class schema
         if (ignoreInitialization == false && _schema.Complete == false)
         {
            _schema.Parent  = TenantOverride.GetRFLClassSchema( false );
            _schema.Tags[ "classkey" ] = "epkmsov";

            MemberSchema.CountExistingCertificates = _schema.AddSchemaElement( typeof( bool ), "CountExistingCertificates", 0 );
            MemberSchema.NoRetryOnPendingCertReq = _schema.AddSchemaElement( typeof( bool ), "NoRetryOnPendingCertReq", 0 );
            MemberSchema.Tenant = _schema.AddSchemaElement( typeof( string ), "Tenant", 0 );
            // This reference is what EPKMS.Override searches on. The last argument names the
            // opposite member on EPKMS.
            MemberSchema.Original = _schema.AddRelationSchemaElement( typeof(EPKMS), "Original_RefID", EPKMS.GetRFLClassSchema( true ), "Override" );
            // The aggregate tag is placed on the override's reference to its original.
            MemberSchema.Original.Tags[ "aggregate" ] = "aggregate";
            MemberSchema.Original.Tags[ "gemini::reftype" ] = "single";
            MemberSchema.Original.Tags[ "gemini::reversereftype" ] = "single";
            _schema.Complete = true;
         }
      }
      #endregion // Gemini Schema Declaration

      #region Member Access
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
      /// indicates that the Transfer Center should not try to request a new, but 'forced' certificate.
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
      /// Assigning null writes id zero, which is how EPKMS.Override detaches an old override.
      /// </summary>
      public EPKMS Original
      {
         get { return Contexts.GetInstance<EPKMS>( DBContext, m_refOriginal ); }
         set
         {
            long wlngNew = Contexts.GetObjectID( value );
            // The old id is passed to change tracking before the field is overwritten.
            SetChanged( MemberSchema.Original, m_refOriginal, wlngNew );
            m_refOriginal = wlngNew;
         }
      }

      /// <summary>
      /// Raw stored id for Original. It shares its schema element with the Original property.
      /// </summary>
      public long Original_RefID
      {
         get { return m_refOriginal; }
         set
         {
            SetChanged( MemberSchema.Original, m_refOriginal, value );
            m_refOriginal = value;
         }
      }
      #endregion // Member Access

      /// <summary>
      /// Constructor.
      /// </summary>
      public EPKMSOverride()
         : base()
      {
         // Nothing to do.
      }

      /// <summary>
      /// Copy constructor.
      /// </summary>
      /// <param name="other">(this).</param>
      public EPKMSOverride ( EPKMSOverride other )
         : base( other )
      {
         // Simple types (string, DateTime, long, int, etc.)
         m_blnCountExistingCertificates  = other.m_blnCountExistingCertificates;
         // The Original link is not copied, so a cloned override is attached to no manager until
         // one is assigned.
         m_blnNoRetryOnPendingCertReq    = other.m_blnNoRetryOnPendingCertReq;
         m_wstrTenant                    = other.m_wstrTenant;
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
      public EPKMSOverride Clone ()
      {
         return (EPKMSOverride) CloneRFL();
      }

      /// <summary>
      /// Gemini entity clone operator. Override this function in derived classes, return new instance constructed via copy constructor.
      /// </summary>
      public override SellenorReflection CloneRFL()
      {
         // CloneRFL returns a new EPKMSOverride built by the copy constructor.
         return new EPKMSOverride( this );
      }
 
      /// <summary>
      /// Factory for Gemini reflection 
      /// </summary>
      private static SellenorReflection CreateRFL()
      {
         return new EPKMSOverride();
      }
   } // class EPKMSOverride
} // namespace TC
