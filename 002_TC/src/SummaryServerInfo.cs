/*
 * Defines a database entity derived from SellenorDBEntityTC that links a LocItemLocation and a
 * ToolServer, each stored as a long ID, and carries two text keys, LocationKey and SummaryKey. A
 * static schema is created lazily. Its parent, class key and four elements are filled in only when
 * it is requested with ignoreInitialization false. Those elements, kept in the nested MemberSchema
 * class, are what every setter passes to SetChanged. Each reference has an object property that
 * converts between object and ID through Contexts, and a _RefID property that works on the same
 * field, so either can change the link.
 */
using MelvoRa.Gemini;

namespace TC
{
   public class SummaryServerInfo:SellenorDBEntityTC
   {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private string m_wstrLocationKey = "";
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private string m_wstrSummaryKey = "";
      /// <summary>
      /// Each reference is stored only as its object ID and starts at 0. The object property and
      /// the _RefID property share these fields.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private long m_refLocation = 0;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private long m_refServer = 0;



      private static SellenorRFLSchema _schema = null;
      private static void InitSchema (bool ignoreInitialization)
      {
         // Passes the class key ssi here; it is repeated as the classkey tag when the schema is
         // completed.
         if (_schema == null)
            _schema = SellenorRFLSchema.Create(CreateRFL, "ssi", "SummaryServerInfo", "urn:schemas:group-ag:content-classes:summaryserverinfo", "SummaryServerInfo", typeof(SummaryServerInfo).Namespace);
         if ( ! ignoreInitialization  &&  ! _schema.Complete)
         {
            _schema.Parent          = SellenorDBEntityTC.GetRFLClassSchema(ignoreInitialization);
            _schema.Tags["classkey"]= "ssi";
            MemberSchema.LocationKey= _schema.AddSchemaElement(typeof(string),       "LocationKey",        0  );
            MemberSchema.SummaryKey = _schema.AddSchemaElement(typeof(string),       "SummaryKey",         0  );
            // Marks this relation as single on both this side and the reverse side. The related
            // schema is fetched with true, so this call does not complete it.
            MemberSchema.Location   = _schema.AddRelationSchemaElement(typeof(LocItemLocation), "Location_RefID", LocItemLocation.GetRFLClassSchema(true), "ServerInfo"); MemberSchema.Location.Tags["aggregate"]
                                                                                                                                                                                                                                = "aggregate"; MemberSchema.Location.Tags["gemini::reftype"]
                                                                                                                                                                                                                                                                                                                                   = "single"; MemberSchema.Location.Tags["gemini::reversereftype"]
                                                                                                                                                                                                                                                                                                                                                                                                                                        = "single";
            // Like Location, Server is tagged as aggregate and single on both sides. It also gets
            // an oppositereferencename tag equal to SummaryInfo, the same name passed as the
            // reverse member in the call.
            MemberSchema.Server     = _schema.AddRelationSchemaElement(typeof(ToolServer),   "Server_RefID",   ToolServer.GetRFLClassSchema(true),   "SummaryInfo"); MemberSchema.Server.Tags["aggregate"]
                                                                                                                                                                                                                                     = "aggregate"; MemberSchema.Server.Tags["oppositereferencename"]
                                                                                                                                                                                                                                                                                                                                                 = "SummaryInfo"; MemberSchema.Server.Tags["gemini::reftype"]
                                                                                                                                                                                                                                                                                                                                                                                                                                                            = "single"; MemberSchema.Server.Tags["gemini::reversereftype"]
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                 = "single";
            // Marked complete only after all four elements exist, so later calls with false skip
            // the whole block.
            _schema.Complete                = true;
         }
      }


      /// <summary>
      /// The SQL column 'LOCATIONKEY'; SINGLE_TEXT; default: ""
      /// </summary>
      public string LocationKey
      {
         get { return this.m_wstrLocationKey; }
         set { this.SetChanged(MemberSchema.LocationKey, this.m_wstrLocationKey, value); this.m_wstrLocationKey = value; }
      }

      /// <summary>
      /// The SQL column 'SUMMARYKEY'; SINGLE_TEXT; default: ""
      /// </summary>
      public string SummaryKey
      {
         get { return this.m_wstrSummaryKey; }
         set { this.SetChanged(MemberSchema.SummaryKey, this.m_wstrSummaryKey, value); this.m_wstrSummaryKey = value; }
      }

      /// <summary>
      /// Location of summary box
      /// </summary>
      public LocItemLocation Location
      {
         get { return Contexts.GetInstance<LocItemLocation>(this.DBContext, this.m_refLocation); }
         // Reduces the given object to its ID first. That ID goes to SetChanged as the new value
         // and is then stored in m_refLocation.
         set { long lngExpectedOldValue = Contexts.GetObjectID(value); this.SetChanged(MemberSchema.Location, this.m_refLocation, lngExpectedOldValue); this.m_refLocation = lngExpectedOldValue; }
      }
      /// <summary>
      /// The SQL column 'Location_REFID'
      /// </summary>
      public long Location_RefID
      {
         get { return this.m_refLocation; }
         set { this.SetChanged(MemberSchema.Location, this.m_refLocation, value); this.m_refLocation = value; }
      }

      /// <summary>
      /// Server of summary config
      /// </summary>
      public ToolServer Server
      {
         // Looks up the ToolServer by ID in this entity's DBContext on every read.
         get { return Contexts.GetInstance<ToolServer>(this.DBContext, this.m_refServer); }
         set { long lngExpectedOldValue = Contexts.GetObjectID(value); this.SetChanged(MemberSchema.Server, this.m_refServer, lngExpectedOldValue); this.m_refServer = lngExpectedOldValue; }
      }
      /// <summary>
      /// The SQL column 'Server_REFID'
      /// </summary>
      public long Server_RefID
      {
         get { return this.m_refServer; }
         // Uses the Server element, so a change here is reported to SetChanged the same way as one
         // made through the Server property.
         set { this.SetChanged(MemberSchema.Server, this.m_refServer, value); this.m_refServer = value; }
      }
      /// <summary>
      /// Its static elements are assigned by InitSchema when the schema is completed and are read
      /// by the setters above.
      /// </summary>
      public class MemberSchema:SellenorDBEntityTC.MemberSchema
      {
         public static SellenorRFLSchemaElement LocationKey{get; internal set;}
         public static SellenorRFLSchemaElement SummaryKey {get; internal set;}
         public static SellenorRFLSchemaElement Location   {get; internal set;} // Location of summary box
         public static SellenorRFLSchemaElement Server     {get; internal set;} // Server of summary config
      }
      public SummaryServerInfo()
      {
      }
      /// <summary>
      /// Copies the two keys after the base copy. The Location and Server IDs are not assigned and
      /// stay 0 in the new instance.
      /// </summary>
      public SummaryServerInfo(SummaryServerInfo other)
      :
         base(other)
      {
         this.m_wstrLocationKey= other.m_wstrLocationKey;
         this.m_wstrSummaryKey = other.m_wstrSummaryKey;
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
      public override SellenorRFLSchema Schema
      {
         get { return _schema; }
      }
      /// <summary>
      /// Returns a typed copy by casting the result of CloneRFL, which builds it with the copy
      /// constructor.
      /// </summary>
      public new SummaryServerInfo Clone()
      {
         return (SummaryServerInfo)this.CloneRFL();
      }
      public override SellenorReflection CloneRFL()
      {
         return new SummaryServerInfo(this);
      }
      private static SellenorReflection CreateRFL()
      {
         return new SummaryServerInfo();
      }
   }
}
