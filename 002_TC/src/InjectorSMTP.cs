/*
 * Extends InjectorBase with an original connection id and a single reference to an SMTPConnection,
 * stored as that object's Int64 ID. The schema links to InjectorBase's schema as parent and
 * registers Connection as a relation element whose opposite reference on SMTPConnection is named
 * Injector. Connection and Connection_RefID read and write the same field and report changes under
 * the same element. Connection converts between object and ID through Contexts against the
 * entity's DBContext, while Connection_RefID works on the raw ID.
 */
using MelvoRa.Gemini;
using System;
using System.Diagnostics;
using System.Linq.Expressions;
namespace TC {
    public class InjectorSMTP : InjectorBase {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int64 m_lngOriginalConnectionId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int64 m_refConnection;
        /// <summary>holds meta info about this class (RFL2)</summary>
        ///<remarks>If a reference to this schema is required, it is recommended to call the static property ClassSchema</remarks>
        private static SellenorRFLSchema _schema;
        
        /// <summary>initializes the meta data (called from static property ClassSchema)</summary>
        /// <remarks>as the inheritance structure is required for initialization, all parent classes are initiallized as well</remarks>
        private static void InitSchema(bool ignoreInitialization) {
            if(null == _schema) {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), 
                        "injsmtp", "InjectorSMTP", "urn:schemas:group-ag:content-classes:injectorsmtp", "InjectorSMTP", typeof(InjectorSMTP).Namespace);
            }
            if(false == ignoreInitialization && false == _schema.Complete) {
                // get parent's meta-data first
                _schema.Parent = InjectorBase.GetRFLClassSchema(false);
                // additional tags
                _schema.Tags["classkey"] = "injsmtp";
                MemberSchema.OriginalConnectionId = _schema.AddSchemaElement(typeof(Int64), "OriginalConnectionId", 0);
                // SMTPConnection's schema is fetched with true, so this call only creates its
                // schema object and does not fill SMTPConnection's elements.
                MemberSchema.Connection = _schema.AddRelationSchemaElement(typeof(SMTPConnection), "Connection_RefID", SMTPConnection.GetRFLClassSchema(true), "Injector");
                MemberSchema.Connection.Tags["oppositereferencename"] = "Injector";
                // Tags mark the relation as aggregate and as single on both sides, matching the
                // one ID held in m_refConnection.
                MemberSchema.Connection.Tags["aggregate"] = "aggregate";
                MemberSchema.Connection.Tags["gemini::reftype"] = "single";
                MemberSchema.Connection.Tags["gemini::reversereftype"] = "single";
                
                _schema.Complete = true;
            }
        }
        #region Properties
        public System.Int64 OriginalConnectionId {
          get {
              return this.m_lngOriginalConnectionId;
          }
          set {
              SetChanged( MemberSchema.OriginalConnectionId, this.m_lngOriginalConnectionId, value);
              this.m_lngOriginalConnectionId = value;
          }
        }
        public TC.SMTPConnection Connection {
          get {
              // Resolves the stored ID to an instance through this entity's DBContext on every
              // read; what comes back for ID 0 is up to Contexts.GetInstance.
              return Contexts.GetInstance<TC.SMTPConnection>( DBContext, this.m_refConnection);
          }
          set {
              // The object is converted to its ID first, so the change tracking and the field both
              // hold the ID rather than the object.
              Int64 colResult = Contexts.GetObjectID(value);
              SetChanged( MemberSchema.Connection, this.m_refConnection, colResult);
              this.m_refConnection = colResult;
          }
        }
        
        /// <summary>low level access to reference</summary>
        public System.Int64 Connection_RefID {
          get {
              return this.m_refConnection;
          }
          set {
              // Uses the same schema element as the Connection setter, so writes through either
              // property are tracked as one member.
              SetChanged( MemberSchema.Connection, this.m_refConnection, value);
              this.m_refConnection = value;
          }
        }
        /// <summary>define mapping of all members to schema</summary>
        public new class MemberSchema : InjectorBase.MemberSchema {
            public static SellenorRFLSchemaElement OriginalConnectionId {
                get; internal set;
            }
            public static SellenorRFLSchemaElement Connection {
                get; internal set;
            }
        }
        #endregion
        #region CTor
        public InjectorSMTP() 
        {
            this.m_lngOriginalConnectionId = 0;
            // ID 0 is the initial reference value.
            this.m_refConnection = 0;
        }
            
        public InjectorSMTP(InjectorSMTP other) : base(other) {
            this.m_lngOriginalConnectionId = other.m_lngOriginalConnectionId;
        }
            
        
        /// <summary>
        /// Declared new because static members bind by the type name written:
        /// InjectorSMTP.ClassSchema returns this class's schema, and InjectorBase.ClassSchema
        /// returns the parent's.
        /// </summary>
        public static new SellenorRFLSchema ClassSchema {
            get { 
                return GetRFLClassSchema(false);
            }
        }
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        public override SellenorRFLSchema Schema {
            get {
                return _schema;
            }
        }
        #endregion
        #region Methods
        public new InjectorSMTP Clone() {
            return ((InjectorSMTP)this.CloneRFL());
        }
        public override SellenorReflection CloneRFL() {
            // Overridden so that cloning through an InjectorBase reference still produces an
            // InjectorSMTP from the copy constructor.
            return new InjectorSMTP(this);
        }
        private static SellenorReflection CreateRFL() {
            return new InjectorSMTP();
        }

        #endregion
    }
}
