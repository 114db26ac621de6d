/*
 * Carries a retry count and a verbose flag for an injector entity and describes them in a lazily
 * built reflection schema whose parent is the SellenorDBEntityTC schema. The static schema is
 * created on the first request and filled only when GetRFLClassSchema is called with false. The
 * filled elements are then used by the property setters for change tracking. Derived classes such
 * as InjectorSMTP link to this schema as their parent.
 */
using MelvoRa.Gemini;
using System;
using System.Diagnostics;
using System.Linq.Expressions;
namespace TC {
    public class InjectorBase : SellenorDBEntityTC {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int64 m_lngRetryCount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Boolean m_blnVerbose;
        /// <summary>holds meta info about this class (RFL2)</summary>
        ///<remarks>If a reference to this schema is required, it is recommended to call the static property ClassSchema</remarks>
        private static SellenorRFLSchema _schema;
        
        /// <summary>initializes the meta data (called from static property ClassSchema)</summary>
        /// <remarks>as the inheritance structure is required for initialization, all parent classes are initiallized as well</remarks>
        private static void InitSchema(bool ignoreInitialization) {
            if(null == _schema) {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), 
                        "injbase", "InjectorBase", "urn:schemas:group-ag:content-classes:injectorbase", "InjectorBase", typeof(InjectorBase).Namespace);
            }
            // The parent schema is requested with false, so the inheritance chain above is filled
            // before this class adds its own elements.
            if(false == ignoreInitialization && false == _schema.Complete) {
                // get parent's meta-data first
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                // additional tags
                _schema.Tags["classkey"] = "injbase";
                // Each AddSchemaElement result goes into the matching static MemberSchema
                // property; until this line runs, those properties are null.
                MemberSchema.RetryCount = _schema.AddSchemaElement(typeof(Int64), "RetryCount", 0);
                MemberSchema.Verbose = _schema.AddSchemaElement(typeof(Boolean), "Verbose", 0);
                
                _schema.Complete = true;
            }
        }
        #region Properties
        public System.Int64 RetryCount {
          get {
              return this.m_lngRetryCount;
          }
          set {
              // The old value is read from the field before the assignment below, so SetChanged
              // receives the previous and the new value.
              SetChanged( MemberSchema.RetryCount, this.m_lngRetryCount, value);
              this.m_lngRetryCount = value;
          }
        }
        
        public System.Boolean Verbose {
          get {
              return this.m_blnVerbose;
          }
          set {
              SetChanged( MemberSchema.Verbose, this.m_blnVerbose, value);
              this.m_blnVerbose = value;
          }
        }
        /// <summary>define mapping of all members to schema</summary>
        public class MemberSchema : SellenorDBEntityTC.MemberSchema {
            public static SellenorRFLSchemaElement RetryCount {
                get; internal set;
            }
            public static SellenorRFLSchemaElement Verbose {
                get; internal set;
            }
        }
        #endregion
        #region CTor
        /// <summary>
        /// Defaults are zero retries and verbose off.
        /// </summary>
        public InjectorBase() 
        {
            this.m_lngRetryCount = 0;
            this.m_blnVerbose = false;
        }
            
        /// <summary>
        /// Copies both members after the base copy constructor has run.
        /// </summary>
        public InjectorBase(InjectorBase other) : base(other) {
            this.m_lngRetryCount = other.m_lngRetryCount;
            this.m_blnVerbose = other.m_blnVerbose;
        }
            
        
        public static SellenorRFLSchema ClassSchema {
            get { 
                return GetRFLClassSchema(false);
            }
        }
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Returns the static field as is; it is null until the schema has been requested through
        /// ClassSchema or GetRFLClassSchema.
        /// </summary>
        public override SellenorRFLSchema Schema {
            get {
                return _schema;
            }
        }
        #endregion
        #region Methods
        public new InjectorBase Clone() {
            return ((InjectorBase)this.CloneRFL());
        }
        /// <summary>
        /// Overridden so that cloning through a base-typed reference still yields an InjectorBase
        /// built by the copy constructor.
        /// </summary>
        public override SellenorReflection CloneRFL() {
            return new InjectorBase(this);
        }
        private static SellenorReflection CreateRFL() {
            return new InjectorBase();
        }

        #endregion
    }
}
