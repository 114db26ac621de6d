/*
 * Defines a database entity derived from SellenorDBEntityTC that holds synchronization settings.
 * These are an obsolete Enabled flag, a Mode stored as a long, and references to a ToolDomain and
 * a master ToolServer kept as long IDs. The static schema is built on demand. Completing it
 * registers the parent schema and one element per member in the nested MemberSchema class, with a
 * deprecated tag on Enabled and an enum type name on Mode. Setters pass those elements with the
 * old and new values to SetChanged before storing, while the reference properties translate
 * between objects and IDs through Contexts.
 */
using MelvoRa.Gemini;

namespace TC
{
   public class SyncConfig:SellenorDBEntityTC
   {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private bool m_blnEnabled = false;
      /// <summary>
      /// Mode is kept as a raw long with a default of 0; nothing in this class limits it to the
      /// values of SynchronizationMode.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private long m_enuMode = 0;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private long m_refDomain = 0;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private long m_refMasterServer = 0;



      private static SellenorRFLSchema _schema = null;
      private static void InitSchema (bool ignoreInitialization)
      {
         // Creates the bare schema with the synccfg key on the first call of any kind.
         if (_schema == null)
            _schema = SellenorRFLSchema.Create(CreateRFL, "synccfg", "SyncConfig", "urn:schemas:group-ag:content-classes:syncconfig", "SyncConfig", typeof(SyncConfig).Namespace);
         if ( ! ignoreInitialization  &&  ! _schema.Complete)
         {
            // Reached only with ignoreInitialization false and an incomplete schema, so the parent
            // schema is fetched with false as well.
            _schema.Parent         = SellenorDBEntityTC.GetRFLClassSchema(ignoreInitialization);
            _schema.Tags["classkey"]= "synccfg";
            // The deprecated tag carries the same text as the Obsolete attribute on the Enabled
            // property, so both the schema element and the property are marked.
            MemberSchema.Enabled   = _schema.AddSchemaElement(typeof(bool),                  "Enabled",           0  ); MemberSchema.Enabled.Tags["deprecated"]
                                                                                                                                                                                  = "obsolete as of Version 16.0; replaced by enumeration 'Mode'";
            // The gemini::enumtypename tag names SynchronizationMode for this element, since the
            // field type itself is only long.
            MemberSchema.Mode      = _schema.AddSchemaElement(typeof(long),                  "Mode",              0  ); MemberSchema.Mode.Tags["gemini::enumtypename"]
                                                                                                                                                                                          = "SynchronizationMode";
            // Tags both references as aggregate and single on each side. The reverse names passed
            // are SyncConfig for ToolDomain and SyncConfigDomain for ToolServer.
            MemberSchema.Domain    = _schema.AddRelationSchemaElement(typeof(ToolDomain),    "Domain_RefID",    ToolDomain.GetRFLClassSchema(true),    "SyncConfig"); MemberSchema.Domain.Tags["aggregate"]
                                                                                                                                                                                                                    = "aggregate"; MemberSchema.Domain.Tags["gemini::reftype"]
                                                                                                                                                                                                                                                                                                                  = "single"; MemberSchema.Domain.Tags["gemini::reversereftype"]
                                                                                                                                                                                                                                                                                                                                                                                                               = "single";
            MemberSchema.MasterServer= _schema.AddRelationSchemaElement(typeof(ToolServer),  "MasterServer_RefID", ToolServer.GetRFLClassSchema(true), "SyncConfigDomain"); MemberSchema.MasterServer.Tags["aggregate"]
                                                                                                                                                                                                                    = "aggregate"; MemberSchema.MasterServer.Tags["gemini::reftype"]
                                                                                                                                                                                                                                                                                                                  = "single"; MemberSchema.MasterServer.Tags["gemini::reversereftype"]
                                                                                                                                                                                                                                                                                                                                                                                                               = "single";
            // Set after all four elements have been added.
            _schema.Complete               = true;
         }
      }


      /// <summary>
      /// The SQL column 'ENABLED'; BOOL; default: "false"
      /// </summary>
      [System.Obsolete("obsolete as of Version 16.0; replaced by enumeration 'Mode'")]
      public bool Enabled
      {
         get { return this.m_blnEnabled; }
         // Still writable and reported to SetChanged like any other member; the Obsolete attribute
         // marks it but does not change how it is stored.
         set { this.SetChanged(MemberSchema.Enabled, this.m_blnEnabled, value); this.m_blnEnabled = value; }
      }

      /// <summary>
      /// The SQL column 'MODE'; ENUM (SynchronizationMode); default: "0"
      /// </summary>
      public long Mode
      {
         get { return this.m_enuMode; }
         // Accepts and stores any long, after SetChanged has received the previous value.
         set { this.SetChanged(MemberSchema.Mode, this.m_enuMode, value); this.m_enuMode = value; }
      }

      /// <summary>
      /// Sync domain.
      /// </summary>
      public ToolDomain Domain
      {
         get { return Contexts.GetInstance<ToolDomain>(this.DBContext, this.m_refDomain); }
         // Stores the ToolDomain as the ID returned by Contexts.GetObjectID; the same field backs
         // Domain_RefID.
         set { long lngExpectedOldValue = Contexts.GetObjectID(value); this.SetChanged(MemberSchema.Domain, this.m_refDomain, lngExpectedOldValue); this.m_refDomain = lngExpectedOldValue; }
      }
      /// <summary>
      /// The SQL column 'Domain_REFID'
      /// </summary>
      public long Domain_RefID
      {
         get { return this.m_refDomain; }
         set { this.SetChanged(MemberSchema.Domain, this.m_refDomain, value); this.m_refDomain = value; }
      }

      /// <summary>
      /// Master server of sync
      /// </summary>
      public ToolServer MasterServer
      {
         // Resolves the master server from its ID through DBContext each time it is read.
         get { return Contexts.GetInstance<ToolServer>(this.DBContext, this.m_refMasterServer); }
         set { long lngExpectedOldValue = Contexts.GetObjectID(value); this.SetChanged(MemberSchema.MasterServer, this.m_refMasterServer, lngExpectedOldValue); this.m_refMasterServer = lngExpectedOldValue; }
      }
      /// <summary>
      /// The SQL column 'MasterServer_REFID'
      /// </summary>
      public long MasterServer_RefID
      {
         get { return this.m_refMasterServer; }
         set { this.SetChanged(MemberSchema.MasterServer, this.m_refMasterServer, value); this.m_refMasterServer = value; }
      }
      public class MemberSchema:SellenorDBEntityTC.MemberSchema
      {
         public static SellenorRFLSchemaElement Enabled     {get; internal set;}
         public static SellenorRFLSchemaElement Mode        {get; internal set;}
         public static SellenorRFLSchemaElement Domain      {get; internal set;} // Sync domain.
         public static SellenorRFLSchemaElement MasterServer{get; internal set;} // Master server of sync
      }
      public SyncConfig()
      {
      }
      /// <summary>
      /// Copies Enabled and Mode after the base copy; the domain and master server IDs keep their
      /// initial 0.
      /// </summary>
      public SyncConfig(SyncConfig other)
      :
         base(other)
      {
         this.m_blnEnabled = other.m_blnEnabled;
         this.m_enuMode    = other.m_enuMode   ;
      }
      public static SellenorRFLSchema ClassSchema
      {
         get { return GetRFLClassSchema(false); }
      }
      public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
      {
         InitSchema(ignoreInitialization);
         return _schema;
      }
      /// <summary>
      /// Returns the static field as it stands, without calling InitSchema.
      /// </summary>
      public override SellenorRFLSchema Schema
      {
         get { return _schema; }
      }
      /// <summary>
      /// Typed wrapper over CloneRFL. The cast holds because CloneRFL here builds a SyncConfig.
      /// </summary>
      public new SyncConfig Clone()
      {
         return (SyncConfig)this.CloneRFL();
      }
      public override SellenorReflection CloneRFL()
      {
         return new SyncConfig(this);
      }
      private static SellenorReflection CreateRFL()
      {
         return new SyncConfig();
      }
   }
}
