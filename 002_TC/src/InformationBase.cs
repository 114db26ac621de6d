/*
 * Holds a text entity with a comment, a display name, HTML text, an HTML type code and plain text,
 * and describes those members in a static reflection schema whose parent is the SellenorDBEntityTC
 * schema. InitSchema builds that schema lazily in two phases: the first call creates the schema
 * object, and a later call without ignoreInitialization links the parent schema, adds one element
 * per member and marks the schema complete. Each property setter reports the old and new value to
 * SetChanged under its schema element before storing the value. Those elements are non-null only
 * after ClassSchema or GetRFLClassSchema(false) has run.
 */
using MelvoRa.Gemini;
using System;
using System.Diagnostics;
using System.Linq.Expressions;
namespace TC {
    /// <summary>
    /// Represents a plain text or HTML message with arbitrary contents .
    /// </summary>
    public class InformationBase : SellenorDBEntityTC {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String m_wstrComment;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String m_wstrDisplayName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String m_wstrHtmlText;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int64 m_enuHtmlType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String m_wstrPlainText;
        /// <summary>holds meta info about this class (RFL2)</summary>
        ///<remarks>If a reference to this schema is required, it is recommended to call the static property ClassSchema</remarks>
        private static SellenorRFLSchema _schema;
        
        /// <summary>initializes the meta data (called from static property ClassSchema)</summary>
        /// <remarks>as the inheritance structure is required for initialization, all parent classes are initiallized as well</remarks>
        private static void InitSchema(bool ignoreInitialization) {
            // First phase creates the schema object only once; CreateRFL is handed over as the
            // factory so the schema can build empty InformationBase instances.
            if(null == _schema) {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), 
                        "infobs", "InformationBase", "urn:schemas:group-ag:content-classes:informationbase", "InformationBase", typeof(InformationBase).Namespace);
            }
            // The second phase runs only when the caller asks for a filled schema that is not yet
            // complete, so calls after completion do no work and calls with true never add
            // elements.
            if(false == ignoreInitialization && false == _schema.Complete) {
                // get parent's meta-data first
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                // additional tags
                _schema.Tags["classkey"] = "infobs";
                // Each element is stored in the static MemberSchema property of the same name, and
                // the property setters below pass that element to SetChanged.
                MemberSchema.Comment = _schema.AddSchemaElement(typeof(String), "Comment", 0);
                MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(String), "DisplayName", 0);
                MemberSchema.HtmlText = _schema.AddSchemaElement(typeof(String), "HtmlText", 0);
                MemberSchema.HtmlText.Tags["EditHint"] = "MULTILINE";
                MemberSchema.HtmlType = _schema.AddSchemaElement(typeof(Int64), "HtmlType", 0);
                // HtmlType is stored as a raw Int64 in the entity; this tag names the enum type
                // the value belongs to.
                MemberSchema.HtmlType.Tags["gemini::enumtypename"] = "HTMLContentType";
                MemberSchema.PlainText = _schema.AddSchemaElement(typeof(String), "PlainText", 0);
                MemberSchema.PlainText.Tags["EditHint"] = "MULTILINE";
                
                // Set last, so a later call skips this block only after every element above has
                // been added.
                _schema.Complete = true;
            }
        }
        #region Properties
        public System.String Comment {
          get {
              return this.m_wstrComment;
          }
          set {
              // SetChanged must run before the field assignment because it receives the current
              // field value as the old value; swapping the two lines would report the new value as
              // both old and new.
              SetChanged( MemberSchema.Comment, this.m_wstrComment, value);
              this.m_wstrComment = value;
          }
        }
        
        public System.String DisplayName {
          get {
              return this.m_wstrDisplayName;
          }
          set {
              SetChanged( MemberSchema.DisplayName, this.m_wstrDisplayName, value);
              this.m_wstrDisplayName = value;
          }
        }
        
        public System.String HtmlText {
          get {
              return this.m_wstrHtmlText;
          }
          set {
              SetChanged( MemberSchema.HtmlText, this.m_wstrHtmlText, value);
              this.m_wstrHtmlText = value;
          }
        }
        
        public System.Int64 HtmlType {
          get {
              return this.m_enuHtmlType;
          }
          set {
              SetChanged( MemberSchema.HtmlType, this.m_enuHtmlType, value);
              this.m_enuHtmlType = value;
          }
        }
        
        public System.String PlainText {
          get {
              return this.m_wstrPlainText;
          }
          set {
              SetChanged( MemberSchema.PlainText, this.m_wstrPlainText, value);
              this.m_wstrPlainText = value;
          }
        }
        /// <summary>define mapping of all members to schema</summary>
        public class MemberSchema : SellenorDBEntityTC.MemberSchema {
            public static SellenorRFLSchemaElement Comment {
                get; internal set;
            }
            public static SellenorRFLSchemaElement DisplayName {
                get; internal set;
            }
            public static SellenorRFLSchemaElement HtmlText {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement HtmlType {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement PlainText {
                get; internal set;
            }
        }
        #endregion
        #region CTor
        /// <summary>
        /// Strings start as empty rather than null, so getters on a fresh instance return "", and
        /// HtmlType starts at 0.
        /// </summary>
        public InformationBase() 
        {
            this.m_wstrComment = "";
            this.m_wstrDisplayName = "";
            this.m_wstrHtmlText = "";
            this.m_enuHtmlType = 0;
            this.m_wstrPlainText = "";
        }
            
        /// <summary>
        /// Copies all five members of this class after the base constructor has handled the
        /// inherited state; the strings are shared references, being immutable.
        /// </summary>
        public InformationBase(InformationBase other) : base(other) {
            this.m_wstrComment = other.m_wstrComment;
            this.m_wstrDisplayName = other.m_wstrDisplayName;
            this.m_wstrHtmlText = other.m_wstrHtmlText;
            this.m_enuHtmlType = other.m_enuHtmlType;
            this.m_wstrPlainText = other.m_wstrPlainText;
        }
            
        
        /// <summary>
        /// Goes through GetRFLClassSchema(false), so reading it fills the schema first if needed.
        /// </summary>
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
        /// Returns the static field directly without calling InitSchema, so it is null until
        /// ClassSchema or GetRFLClassSchema has been called at least once.
        /// </summary>
        public override SellenorRFLSchema Schema {
            get {
                return _schema;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Hides the base Clone with a typed version; the cast holds because CloneRFL is overridden
        /// here to build an InformationBase through the copy constructor.
        /// </summary>
        public new InformationBase Clone() {
            return ((InformationBase)this.CloneRFL());
        }
        public override SellenorReflection CloneRFL() {
            return new InformationBase(this);
        }
        /// <summary>
        /// Factory given to SellenorRFLSchema.Create; it produces an instance with the default
        /// constructor's empty values.
        /// </summary>
        private static SellenorReflection CreateRFL() {
            return new InformationBase();
        }

        #endregion
    }
}
