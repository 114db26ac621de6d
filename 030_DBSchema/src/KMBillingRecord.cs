/*
 * Defines a billing record entity on top of KMBillingBase. It holds a count, an operation code, a
 * reporter string, a tenant string and a start and end time. One static schema serves the whole
 * class and InitSchema builds it lazily in two stages: the first call creates the empty schema
 * with its keys and the CreateRFL factory, and a later call with ignoreInitialization false links
 * the parent schema, adds one element per property and marks the schema Complete. Setters report
 * each change through SetChanged using the static MemberSchema elements, and those elements are
 * only non-null once that second stage has run.
 */
namespace DBSchema
{
   using System;
   using System.Diagnostics;

   using MelvoRa.Cymerel;
   using MelvoRa.Gemini;
   
   /// <summary>
   /// Represents class KMBillingRecord
   /// </summary>
   public class KMBillingRecord: KMBillingBase
   {
      #region Members

      /// <summary>
      /// Hidden from the debugger's variable windows, like every backing field below, so inspection
      /// shows the public properties instead.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private long                          m_lngCount;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private SellenorDateTime                   m_datEndDateTime;

      /// <summary>
      /// Held as a plain long, although the schema tags this member with the enum type name
      /// KMBillingOperations; the default constructor sets it to 0.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private long                          m_enuOperation;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private string                        m_wstrReportedBy;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private SellenorDateTime                   m_datStartDateTime;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private string                        m_wstrTenantGUID;

      #endregion

      #region MemberSchema

      /// <summary>
      /// Schema for member of a class
      /// </summary>
      public new class MemberSchema: KMBillingBase.MemberSchema
      {
        /// <summary>
        /// Count
        /// </summary>
        public static SellenorRFLSchemaElement Count  { get; internal set; }
        /// <summary>
        /// EndDateTime
        /// </summary>
        public static SellenorRFLSchemaElement EndDateTime  { get; internal set; }
        /// <summary>
        /// Operation
        /// </summary>
        public static SellenorRFLSchemaElement Operation  { get; internal set; }
        /// <summary>
        /// ReportedBy
        /// </summary>
        public static SellenorRFLSchemaElement ReportedBy  { get; internal set; }
        /// <summary>
        /// StartDateTime
        /// </summary>
        public static SellenorRFLSchemaElement StartDateTime  { get; internal set; }
        /// <summary>
        /// TenantGUID
        /// </summary>
        public static SellenorRFLSchemaElement TenantGUID  { get; internal set; }
      
      }
      #endregion
      #region static class Type casting

      /// <summary>
      /// Shared by every instance and by the static accessors; it stays null until the first
      /// InitSchema call, and nothing in this class sets it back to null.
      /// </summary>
      private static SellenorRFLSchema _schema = null;
      
      /// <summary>
      /// Initialize the schema for class KMBillingRecord
      /// </summary>
      static private void InitSchema(bool ignoreInitialization)
      {
         // First stage: the schema object is created once, with its short key, names, URN and the
         // CreateRFL factory, and later calls reuse it.
         if (null == _schema)
         {
            _schema = SellenorRFLSchema.Create(CreateRFL, "kmbrec", "KMBillingRecord", "urn:schemas:group-ag:content-classes:kmbillingrecord", "KMBillingRecord", typeof(KMBillingRecord).Namespace);
         }
         #region Schema Initialization
         // Second stage runs only when the caller asks for initialisation and the schema is not
         // yet Complete, so elements are never added twice. A call with ignoreInitialization true
         // leaves the schema without elements and every MemberSchema element null.
         if (!ignoreInitialization && !_schema.Complete)
         {
            _schema.Parent = KMBillingBase.GetRFLClassSchema(false);
            // Tag values are plain strings, and classkey repeats the short key given to Create
            // above.
            _schema.Tags["dbbased"] = "billing";
            _schema.Tags["classkey"] = "kmbrec";
            
            // Each AddSchemaElement result is kept in the matching MemberSchema static so that
            // setters can name their member when reporting a change.
            MemberSchema.Count = _schema.AddSchemaElement(typeof(long), "Count");
            MemberSchema.EndDateTime = _schema.AddSchemaElement(typeof(SellenorDateTime), "EndDateTime");
            MemberSchema.Operation = _schema.AddSchemaElement(typeof(long), "Operation");
            // The enum type name is attached as a tag because the member itself is typed as long.
            MemberSchema.Operation.Tags["gemini::enumtypename"] = "KMBillingOperations";
            MemberSchema.ReportedBy = _schema.AddSchemaElement(typeof(string), "ReportedBy");
            MemberSchema.StartDateTime = _schema.AddSchemaElement(typeof(SellenorDateTime), "StartDateTime");
            MemberSchema.TenantGUID = _schema.AddSchemaElement(typeof(string), "TenantGUID");
            
            // Complete is set last, so an exception part-way through leaves it false and a later
            // call runs the second stage again on the same schema object.
            _schema.Complete = true;
         }
         #endregion
      }
      #endregion
      #region Member Properties

      /// <summary>
      /// member variable for property Count
      /// </summary>
      public long Count
      {
         get
         {
            return m_lngCount;
         }
         set
         {
            // SetChanged is called before the assignment so it receives the old value while the
            // field still holds it; every other setter keeps the same order.
            SetChanged(MemberSchema.Count, m_lngCount, value);
            m_lngCount = value;
         }
      }

      /// <summary>
      /// member variable for property EndDateTime
      /// </summary>
      public SellenorDateTime EndDateTime
      {
         get
         {
            return m_datEndDateTime;
         }
         set
         {
            SetChanged(MemberSchema.EndDateTime, m_datEndDateTime, value);
            m_datEndDateTime = value;
         }
      }

      /// <summary>
      /// member variable for property Operation
      /// </summary>
      public long Operation
      {
         get
         {
            return m_enuOperation;
         }
         set
         {
            SetChanged(MemberSchema.Operation, m_enuOperation, value);
            m_enuOperation = value;
         }
      }

      /// <summary>
      /// member variable for property ReportedBy
      /// </summary>
      public string ReportedBy
      {
         get
         {
            return m_wstrReportedBy;
         }
         set
         {
            SetChanged(MemberSchema.ReportedBy, m_wstrReportedBy, value);
            m_wstrReportedBy = value;
         }
      }

      /// <summary>
      /// member variable for property StartDateTime
      /// </summary>
      public SellenorDateTime StartDateTime
      {
         get
         {
            return m_datStartDateTime;
         }
         set
         {
            SetChanged(MemberSchema.StartDateTime, m_datStartDateTime, value);
            m_datStartDateTime = value;
         }
      }

      /// <summary>
      /// member variable for property TenantGUID
      /// </summary>
      public string TenantGUID
      {
         get
         {
            return m_wstrTenantGUID;
         }
         set
         {
            SetChanged(MemberSchema.TenantGUID, m_wstrTenantGUID, value);
            m_wstrTenantGUID = value;
         }
      }
      #endregion
      #region Constructors

      /// <summary>
      /// Construct a new instance. 
      /// </summary>
      public KMBillingRecord()
      {
         #region Initialization
         
         m_lngCount = 0;
         // Dates start as SellenorDateTime.InvalidDateTime rather than a real time, and strings
         // start empty rather than null.
         m_datEndDateTime = SellenorDateTime.InvalidDateTime;
         m_enuOperation = 0;
         m_wstrReportedBy = @"";
         m_datStartDateTime = SellenorDateTime.InvalidDateTime;
         m_wstrTenantGUID = @"";
         #endregion
      }

      /// <summary>
      /// Copy Constructor
      /// </summary>
      public KMBillingRecord(KMBillingRecord other): base(other)
      {
         #region Copy Construction
         
         // After base(other) has run, the backing fields are assigned directly rather than through
         // the setters, so no SetChanged calls are made for the copied values; sharing the strings
         // is harmless because they are immutable.
         m_lngCount = other.m_lngCount;
         m_datEndDateTime = other.m_datEndDateTime;
         m_enuOperation = other.m_enuOperation;
         m_wstrReportedBy = other.m_wstrReportedBy;
         m_datStartDateTime = other.m_datStartDateTime;
         m_wstrTenantGUID = other.m_wstrTenantGUID;
         #endregion
      }
      #endregion

      #region Framework

      /// <summary>
      /// Retrieve the class schema
      /// </summary>
      public static new SellenorRFLSchema ClassSchema
      {
         get
         {
            // Always requests full initialisation.
            return GetRFLClassSchema(false);
         }
      }

      /// <summary>
      /// Retrieve the class schema
      /// </summary>
      public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
      {
         // InitSchema runs on every call, but once the schema exists and is complete it skips both
         // stages, so repeat calls only return the cached field.
         InitSchema(ignoreInitialization);
         return _schema;
      }

      /// <summary>
      /// RFL Schema
      /// </summary>
      public override SellenorRFLSchema Schema { get { return _schema; } }
      
      /// <summary>
      /// Perform a type safe clone operation
      /// </summary>
      public KMBillingRecord Clone()
      {
         // The cast holds because CloneRFL in this class builds a KMBillingRecord through the copy
         // constructor.
         return (KMBillingRecord)CloneRFL();
      }

      /// <summary>
      /// Overwritten from base
      /// </summary>
      public override SellenorReflection CloneRFL()
      {
         return new KMBillingRecord(this);
      }

      /// <summary>
      /// Create a new object
      /// </summary>
      static private SellenorReflection CreateRFL()
      {
         // Passed to SellenorRFLSchema.Create as the factory for this class, and yields a
         // default-initialised instance.
         return new KMBillingRecord();
      }
 
      #endregion
   }
}
