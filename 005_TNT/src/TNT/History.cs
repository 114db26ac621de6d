/*
 * Defines a tenant-scoped entity class, marked obsolete, with six scalar fields described by one
 * static schema that is built lazily. InitSchema creates that schema once. On the first call that
 * does not ask to skip initialization, it adds one schema element per member and stores each
 * element in the nested MemberSchema class. Property setters report every change through
 * SetChanged using those stored elements, so setters called before that build pass null elements.
 * Cloning goes through the virtual CloneRFL, which calls the copy constructor.
 */
namespace TNT {
    using System.Diagnostics;

    using MelvoRa.Gemini;

    using System;
    /// <summary>This GROUP Reflection class represents the following schema construct:
    /// <code>[deprecated] class 'hst'
    /// {
    ///   long 'Action' [gemini::enumtypename('ActionEntryType')];
    ///   string 'DataStr' [DBSize('255'), EditHint('MULTILINE')];
    ///   string 'DataXml' [EditHint('MULTILINE')];
    ///   bool 'Successful';
    ///   string 'TenantId' [DBSize('60')];
    ///   long 'Type' [gemini::enumtypename('HistoryEntryType')];
    /// }
    /// </code></summary>
    /// <remarks>Please use the provided <c>MemberSchema</c> class to refer to schema members rather than
    /// using string literals.</remarks>
    [Obsolete("has never been used; use ObjAccess.ChangeLog instead")]
    public class History : SellenorDBEntityTenant {
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuAction;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrDataStr;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrDataXml;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnSuccessful;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrTenantId;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuType;
        
        /// <summary>
        /// Shared by all instances; null until the first GetRFLClassSchema call, and returned as it
        /// is by the Schema property.
        /// </summary>
        private static SellenorRFLSchema _schema;
        
        /// <summary>
        /// Works in two stages: the schema object is created once while still null, and its members
        /// are built only when ignoreInitialization is false and Complete is not yet set. A call
        /// with true therefore returns a bare schema without a parent or elements, and a later call
        /// with false fills it in. Complete is set only after all six elements are added, so later
        /// calls skip the second stage.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization) {
            if ((_schema==null)) {
                // CreateRFL is handed over as the factory the schema uses to make new History
                // instances with default values.
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "hst", "History", "urn:schemas:group-ag:content-classes:history", "History", typeof(History).Namespace);
            }
            if (((ignoreInitialization==false) 
                        && (_schema.Complete==false))) {
                // The parent is fetched with false, so the inherited tenant-entity schema is fully
                // built before this one extends it.
                _schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "hst";
                // Carries the same text as the Obsolete attribute, so code that reads schema tags
                // sees the message too.
                _schema.Tags["deprecated"] = "has never been used; use ObjAccess.ChangeLog instead";
                // build 'Action' schema.
                MemberSchema.Action = _schema.AddSchemaElement(typeof(long), @"Action", 0);
                // Action is stored as a long, and the tag names the enum type its values belong
                // to; the constructor leaves it at 0.
                MemberSchema.Action.Tags["gemini::enumtypename"] = "ActionEntryType";
                // build 'DataStr' schema.
                MemberSchema.DataStr = _schema.AddSchemaElement(typeof(string), @"DataStr", 0);
                MemberSchema.DataStr.Tags["DBSize"] = "255";
                MemberSchema.DataStr.Tags["EditHint"] = "MULTILINE";
                // build 'DataXml' schema.
                MemberSchema.DataXml = _schema.AddSchemaElement(typeof(string), @"DataXml", 0);
                MemberSchema.DataXml.Tags["EditHint"] = "MULTILINE";
                // build 'Successful' schema.
                MemberSchema.Successful = _schema.AddSchemaElement(typeof(bool), @"Successful", 0);
                // build 'TenantId' schema.
                MemberSchema.TenantId = _schema.AddSchemaElement(typeof(string), @"TenantId", 0);
                MemberSchema.TenantId.Tags["DBSize"] = "60";
                // build 'Type' schema.
                MemberSchema.Type = _schema.AddSchemaElement(typeof(long), @"Type", 0);
                MemberSchema.Type.Tags["gemini::enumtypename"] = "HistoryEntryType";
                _schema.Complete = true;
            }
        }

        #region properties
        public long Action {
            
        get { return m_enuAction;  }
            // SetChanged receives the old field value before the assignment; swapping the two
            // lines would report old and new as the same value. For example, changing Action from
            // 0 to 3 calls SetChanged(MemberSchema.Action, 0, 3) and only then stores 3.
            set {
                SetChanged(MemberSchema.Action, m_enuAction, value);
                this.m_enuAction = value;
            }
        }
        
        public string DataStr {
            
        get { return m_wstrDataStr;  }
            set {
                SetChanged(MemberSchema.DataStr, m_wstrDataStr, value);
                this.m_wstrDataStr = value;
            }
        }
        
        public string DataXml {
            
        get { return m_wstrDataXml;  }
            set {
                SetChanged(MemberSchema.DataXml, m_wstrDataXml, value);
                this.m_wstrDataXml = value;
            }
        }
        
        public bool Successful {
            
        get { return m_blnSuccessful;  }
            set {
                SetChanged(MemberSchema.Successful, m_blnSuccessful, value);
                this.m_blnSuccessful = value;
            }
        }
        
        public string TenantId {
            
        get { return m_wstrTenantId;  }
            set {
                SetChanged(MemberSchema.TenantId, m_wstrTenantId, value);
                this.m_wstrTenantId = value;
            }
        }
        
        public long Type {
            
        get { return m_enuType;  }
            set {
                SetChanged(MemberSchema.Type, m_enuType, value);
                this.m_enuType = value;
            }
        }
        #endregion

        /// <summary>
        /// Strings start as empty strings rather than null, the enum-valued longs at 0 and
        /// Successful at false.
        /// </summary>
        public History() {
            m_enuAction = 0;
            m_wstrDataStr = "";
            m_wstrDataXml = "";
            m_blnSuccessful = false;
            m_wstrTenantId = "";
            m_enuType = 0;
        }

        /// <summary>
        /// Passes other to the base constructor first, then copies the six fields straight from its
        /// private members, bypassing the setters so SetChanged is not called.
        /// </summary>
        public History(History other) :
                base(other) {
            this.m_enuAction = other.m_enuAction;
            this.m_wstrDataStr = other.m_wstrDataStr;
            this.m_wstrDataXml = other.m_wstrDataXml;
            this.m_blnSuccessful = other.m_blnSuccessful;
            this.m_wstrTenantId = other.m_wstrTenantId;
            this.m_enuType = other.m_enuType;
        }

        public static SellenorRFLSchema ClassSchema {
            get { return GetRFLClassSchema(false); }
        }

        /// <summary>
        /// Every static entry point goes through here; pass true only to get the schema object
        /// without starting member construction.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the static field without calling InitSchema, so it reflects whatever state the
        /// static schema has reached.
        /// </summary>
        public override SellenorRFLSchema Schema {
            get { return _schema; }
        }

        /// <summary>
        /// Hides the base Clone to return the concrete type; the cast holds because CloneRFL below
        /// builds a History.
        /// </summary>
        public new History Clone() {
            return ((History)(CloneRFL()));
        }

        public override SellenorReflection CloneRFL() {
            return new History(this);
        }

        private static SellenorReflection CreateRFL() {
            return new History();
        }

        #region member schema class.
        /// <summary>
        /// Hides the base MemberSchema while inheriting its elements; the static elements here are
        /// assigned only by InitSchema and stay null until it runs with ignoreInitialization false.
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTenant.MemberSchema {
            
            public static SellenorRFLSchemaElement Action {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement DataStr {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement DataXml {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement Successful {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement TenantId {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement Type {
                get; internal set;
            }
        }
        #endregion
    }
}
