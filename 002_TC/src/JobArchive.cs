/*
 * Extends JobBase with five single references, each kept as an Int64 ID: an error action sequence,
 * a success action sequence, an archive engine, an archive index table and mail export data. The
 * lazily built schema records each reference as a relation element. Each element carries the name
 * of the opposite reference on the target class plus tags for aggregation, containment, XOR groups
 * and reference multiplicity. Each reference has an object property that converts through Contexts
 * and DBContext, and a _RefID property that reads and writes the raw ID. Both properties of a pair
 * report changes to SetChanged under the same element.
 */
using MelvoRa.Gemini;
using System;
using System.Diagnostics;
using System.Linq.Expressions;
namespace TC {
    public class JobArchive : JobBase {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int64 m_refASError;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int64 m_refASSuccess;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int64 m_refArchiveEngine;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int64 m_refArchiveIndexTable;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int64 m_refMailExportData;
        /// <summary>holds meta info about this class (RFL2)</summary>
        ///<remarks>If a reference to this schema is required, it is recommended to call the static property ClassSchema</remarks>
        private static SellenorRFLSchema _schema;
        
        /// <summary>initializes the meta data (called from static property ClassSchema)</summary>
        /// <remarks>as the inheritance structure is required for initialization, all parent classes are initiallized as well</remarks>
        private static void InitSchema(bool ignoreInitialization) {
            // First phase creates the schema object once, registering CreateRFL as the factory for
            // empty JobArchive instances.
            if(null == _schema) {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), 
                        "joar", "JobArchive", "urn:schemas:group-ag:content-classes:jobarchive", "JobArchive", typeof(JobArchive).Namespace);
            }
            // Filling runs once: the JobBase schema is completed first, then the five relation
            // elements are added and Complete is set at the end.
            if(false == ignoreInitialization && false == _schema.Complete) {
                // get parent's meta-data first
                _schema.Parent = JobBase.GetRFLClassSchema(false);
                // additional tags
                _schema.Tags["classkey"] = "joar";
                // Target schemas are fetched with true, so this call creates them without filling
                // their elements.
                MemberSchema.ASError = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASError_RefID", ActionSequence.GetRFLClassSchema(true), "ArchiveJobError");
                MemberSchema.ASError.Tags["aggregate"] = "aggregate";
                // ASError and ASSuccess share the XOR group value ActionSequence_group1, while
                // MailExportData is the only member here in MailExport_group1.
                MemberSchema.ASError.Tags["XOR"] = "ActionSequence_group1";
                MemberSchema.ASError.Tags["oppositereferencename"] = "ArchiveJobError";
                MemberSchema.ASError.Tags["poco"] = "custom_impl";
                // Both action sequence references are tagged as containment and custom_impl; the
                // engine, index table and mail export references carry only aggregate, XOR and
                // reftype tags.
                MemberSchema.ASError.Tags["gemini::containment"] = "true";
                MemberSchema.ASError.Tags["gemini::reftype"] = "single";
                MemberSchema.ASError.Tags["gemini::reversereftype"] = "single";
                MemberSchema.ASSuccess = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASSuccess_RefID", ActionSequence.GetRFLClassSchema(true), "ArchiveJobSuccess");
                MemberSchema.ASSuccess.Tags["aggregate"] = "aggregate";
                MemberSchema.ASSuccess.Tags["XOR"] = "ActionSequence_group1";
                MemberSchema.ASSuccess.Tags["oppositereferencename"] = "ArchiveJobSuccess";
                MemberSchema.ASSuccess.Tags["poco"] = "custom_impl";
                MemberSchema.ASSuccess.Tags["gemini::containment"] = "true";
                MemberSchema.ASSuccess.Tags["gemini::reftype"] = "single";
                MemberSchema.ASSuccess.Tags["gemini::reversereftype"] = "single";
                MemberSchema.ArchiveEngine = _schema.AddRelationSchemaElement(typeof(EPKAIArchive), "ArchiveEngine_RefID", EPKAIArchive.GetRFLClassSchema(true), "ArchiveJobs");
                MemberSchema.ArchiveEngine.Tags["aggregate"] = "aggregate";
                MemberSchema.ArchiveEngine.Tags["gemini::reftype"] = "single";
                // Reverse side is tagged multi, unlike the other four references, matching the
                // plural opposite name ArchiveJobs on EPKAIArchive.
                MemberSchema.ArchiveEngine.Tags["gemini::reversereftype"] = "multi";
                MemberSchema.ArchiveIndexTable = _schema.AddRelationSchemaElement(typeof(IndexTable), "ArchiveIndexTable_RefID", IndexTable.GetRFLClassSchema(true), "ArchiveJob");
                MemberSchema.ArchiveIndexTable.Tags["aggregate"] = "aggregate";
                MemberSchema.ArchiveIndexTable.Tags["gemini::reftype"] = "single";
                MemberSchema.ArchiveIndexTable.Tags["gemini::reversereftype"] = "single";
                MemberSchema.MailExportData = _schema.AddRelationSchemaElement(typeof(MailExport), "MailExportData_RefID", MailExport.GetRFLClassSchema(true), "ArchiveJob");
                MemberSchema.MailExportData.Tags["aggregate"] = "aggregate";
                MemberSchema.MailExportData.Tags["XOR"] = "MailExport_group1";
                MemberSchema.MailExportData.Tags["gemini::reftype"] = "single";
                MemberSchema.MailExportData.Tags["gemini::reversereftype"] = "single";
                
                _schema.Complete = true;
            }
        }
        #region Properties
        public TC.ActionSequence ASError {
          get {
              // Resolves the stored ID against this entity's DBContext; nothing is cached, so each
              // read goes through Contexts.GetInstance.
              return Contexts.GetInstance<TC.ActionSequence>( DBContext, this.m_refASError);
          }
          set {
              // Object-to-ID conversion happens before SetChanged, so the tracked old and new
              // values are both IDs.
              Int64 colResult = Contexts.GetObjectID(value);
              SetChanged( MemberSchema.ASError, this.m_refASError, colResult);
              this.m_refASError = colResult;
          }
        }
        
        /// <summary>low level access to reference</summary>
        public System.Int64 ASError_RefID {
          get {
              return this.m_refASError;
          }
          set {
              // Shares MemberSchema.ASError with the ASError setter; writing an ID here skips
              // Contexts.GetObjectID but is tracked the same way.
              SetChanged( MemberSchema.ASError, this.m_refASError, value);
              this.m_refASError = value;
          }
        }
        public TC.ActionSequence ASSuccess {
          get {
              return Contexts.GetInstance<TC.ActionSequence>( DBContext, this.m_refASSuccess);
          }
          set {
              // Same pattern as ASError: the object is turned into its ID before tracking and
              // storing.
              Int64 colResult = Contexts.GetObjectID(value);
              SetChanged( MemberSchema.ASSuccess, this.m_refASSuccess, colResult);
              this.m_refASSuccess = colResult;
          }
        }
        
        /// <summary>low level access to reference</summary>
        public System.Int64 ASSuccess_RefID {
          get {
              return this.m_refASSuccess;
          }
          set {
              // Tracked under MemberSchema.ASSuccess, the element shared with the ASSuccess object
              // setter.
              SetChanged( MemberSchema.ASSuccess, this.m_refASSuccess, value);
              this.m_refASSuccess = value;
          }
        }
        public TC.EPKAIArchive ArchiveEngine {
          get {
              // Looks up the archive engine by its stored ID in this entity's DBContext.
              return Contexts.GetInstance<TC.EPKAIArchive>( DBContext, this.m_refArchiveEngine);
          }
          set {
              Int64 colResult = Contexts.GetObjectID(value);
              // SetChanged gets the old ID from the field before it is overwritten on the next
              // line.
              SetChanged( MemberSchema.ArchiveEngine, this.m_refArchiveEngine, colResult);
              this.m_refArchiveEngine = colResult;
          }
        }
        
        /// <summary>low level access to reference</summary>
        public System.Int64 ArchiveEngine_RefID {
          get {
              return this.m_refArchiveEngine;
          }
          set {
              // Raw ID write tracked under the same element as the ArchiveEngine setter.
              SetChanged( MemberSchema.ArchiveEngine, this.m_refArchiveEngine, value);
              this.m_refArchiveEngine = value;
          }
        }
        public TC.IndexTable ArchiveIndexTable {
          get {
              return Contexts.GetInstance<TC.IndexTable>( DBContext, this.m_refArchiveIndexTable);
          }
          set {
              Int64 colResult = Contexts.GetObjectID(value);
              // Old index table ID is reported before the field is replaced.
              SetChanged( MemberSchema.ArchiveIndexTable, this.m_refArchiveIndexTable, colResult);
              this.m_refArchiveIndexTable = colResult;
          }
        }
        
        /// <summary>low level access to reference</summary>
        public System.Int64 ArchiveIndexTable_RefID {
          get {
              return this.m_refArchiveIndexTable;
          }
          set {
              // Shares MemberSchema.ArchiveIndexTable with the object setter above.
              SetChanged( MemberSchema.ArchiveIndexTable, this.m_refArchiveIndexTable, value);
              this.m_refArchiveIndexTable = value;
          }
        }
        public TC.MailExport MailExportData {
          get {
              return Contexts.GetInstance<TC.MailExport>( DBContext, this.m_refMailExportData);
          }
          set {
              Int64 colResult = Contexts.GetObjectID(value);
              // Old mail export ID is reported before the field is replaced.
              SetChanged( MemberSchema.MailExportData, this.m_refMailExportData, colResult);
              this.m_refMailExportData = colResult;
          }
        }
        
        /// <summary>low level access to reference</summary>
        public System.Int64 MailExportData_RefID {
          get {
              return this.m_refMailExportData;
          }
          set {
              // Shares MemberSchema.MailExportData with the object setter above.
              SetChanged( MemberSchema.MailExportData, this.m_refMailExportData, value);
              this.m_refMailExportData = value;
          }
        }
        /// <summary>define mapping of all members to schema</summary>
        public new class MemberSchema : JobBase.MemberSchema {
            public static SellenorRFLSchemaElement ASError {
                get; internal set;
            }
            public static SellenorRFLSchemaElement ASSuccess {
                get; internal set;
            }
            public static SellenorRFLSchemaElement ArchiveEngine {
                get; internal set;
            }
            public static SellenorRFLSchemaElement ArchiveIndexTable {
                get; internal set;
            }
            public static SellenorRFLSchemaElement MailExportData {
                get; internal set;
            }
        }
        #endregion
        #region CTor
        /// <summary>
        /// All five references start at ID 0.
        /// </summary>
        public JobArchive() 
        {
            this.m_refASError = 0;
            this.m_refASSuccess = 0;
            this.m_refArchiveEngine = 0;
            this.m_refArchiveIndexTable = 0;
            this.m_refMailExportData = 0;
        }
            
        public JobArchive(JobArchive other) : base(other) {
        }
            
        
        public static SellenorRFLSchema ClassSchema {
            get { 
                return GetRFLClassSchema(false);
            }
        }
        /// <summary>
        /// Passing false fills this schema and, through the Parent assignment, JobBase's schema
        /// before returning.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Returns the static field without running InitSchema.
        /// </summary>
        public override SellenorRFLSchema Schema {
            get {
                return _schema;
            }
        }
        #endregion
        #region Methods
        public new JobArchive Clone() {
            return ((JobArchive)this.CloneRFL());
        }
        /// <summary>
        /// Overridden so that cloning through a base-typed reference yields a JobArchive from the
        /// copy constructor.
        /// </summary>
        public override SellenorReflection CloneRFL() {
            return new JobArchive(this);
        }
        /// <summary>
        /// Factory registered with the schema in SellenorRFLSchema.Create; it builds an instance
        /// with every reference at ID 0.
        /// </summary>
        private static SellenorReflection CreateRFL() {
            return new JobArchive();
        }

        #endregion
    }
}
