// Automatically generated file from ModelCompiler. Only partial methods allowed in this file!

using System.Diagnostics;

using MelvoRa.Gemini;
using MelvoRa.Cymerel;

namespace TC {
    /// <summary>
    /// Persistent entity that holds mail text for one LocItem: three strings, two string arrays and
    /// the id of the owning item. Each setter passes the old and new value to SetChanged before
    /// storing, and InitSchema describes the same members as schema elements.
    /// </summary>
    public class LocItemDetails : SellenorDBEntityTC
    {
        #region member variables, properties

        /// <summary>
        /// DebuggerBrowsable Never hides the backing fields from the debugger's variable views, so
        /// only the public properties show there.
        /// </summary>
        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private string m_wstrBodyExcerpt;
        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private string m_strMailHeader;
        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private string m_wstrMailRecipients;
        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private SellenorWStringArray m_warrProcessingHistory;
        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private SellenorWStringArray m_warrResentHistory;
        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private long m_refItem;
        
        #endregion

        #region Schema, MemberSchema

        /// <summary>
        /// Shared by every instance; InitSchema creates it lazily and fills it once, after which
        /// Complete is true.
        /// </summary>
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Works in two stages. The schema object is created on the first call whatever the flag,
        /// but members are added only when ignoreInitialization is false and Complete is still
        /// false, so passing true yields an object without members.
        /// </summary>
        private static new void InitSchema( bool ignoreInitialization )
        {
            // Create receives CreateRFL as its factory so the schema can make blank instances; the
            // short key "lcitd" is also written to the classkey tag below.
            if ( _schema == null )
                _schema = SellenorRFLSchema.Create( new SellenorRFLSchema.GeminiFactory( CreateRFL ), "lcitd", "LocItemDetails", "urn:schemas:group-ag:content-classes:locitemdetails", "LocItemDetails", typeof(LocItemDetails).Namespace );


            // Once Complete is set at the end of this block, later calls skip it, so no member is
            // added twice.
            if ( !ignoreInitialization && !_schema.Complete )
            {
                // The parent schema is requested with false, so the base class schema is fully
                // built before this one is linked to it.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema( false );
                _schema.Tags[ "classkey" ] = "lcitd";
                _schema.Tags[ "cppsetter" ] = "true";

                // Member BodyExcerpt
                MemberSchema.BodyExcerpt = _schema.AddSchemaElement(
                    typeof( string ),
                     "BodyExcerpt",
                    0
                    );
                
                // Tags is a string map, so the size is stored as the text "1024", the same value
                // every text and array member here gets.
                MemberSchema.BodyExcerpt.Tags[ "DBSize" ] = "1024";

                // Member MailHeader
                MemberSchema.MailHeader = _schema.AddSchemaElement(
                    typeof( string ),
                     "MailHeader",
                    0
                    );
                
                // MailHeader gets a DBSize of "1024", like the other text members; values are
                // not truncated here, so the setter accepts longer strings.
                MemberSchema.MailHeader.Tags[ "DBSize" ] = "1024";

                // Member MailRecipients
                MemberSchema.MailRecipients = _schema.AddSchemaElement(
                    typeof( string ),
                     "MailRecipients",
                    0
                    );
                
                MemberSchema.MailRecipients.Tags[ "DBSize" ] = "1024";

                // Member ProcessingHistory
                MemberSchema.ProcessingHistory = _schema.AddSchemaElement(
                    typeof( SellenorWStringArray),
                     "ProcessingHistory",
                    0
                    );
                
                // The two string arrays get the same "1024" DBSize as the plain strings.
                MemberSchema.ProcessingHistory.Tags[ "DBSize" ] = "1024";

                // Member ResentHistory
                MemberSchema.ResentHistory = _schema.AddSchemaElement(
                    typeof( SellenorWStringArray),
                     "ResentHistory",
                    0
                    );
                
                MemberSchema.ResentHistory.Tags[ "DBSize" ] = "1024";
                // Member Item
                MemberSchema.Item = _schema.AddRelationSchemaElement( 
                    typeof( LocItem ),
                    "Item_RefID",
                     TC.LocItem.GetRFLClassSchema( true ),
                     "Details"
                    );
                
                // The relation added above is registered under "Item_RefID", the name of the
                // numeric id property, not under Item. LocItem's schema is fetched with true, so
                // only its creation is asked for here, and "Details" names this relation on the
                // LocItem side.
                MemberSchema.Item.Tags[ "aggregate" ] = "aggregate";
                // Both reference types are single, matching the Item property, which yields one
                // LocItem rather than a collection.
                MemberSchema.Item.Tags[ "gemini::reftype" ] = "single";
                MemberSchema.Item.Tags[ "gemini::reversereftype" ] = "single";
                // Set only after every member and tag is in place; while it is false, a call with
                // false runs the whole block again.
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Static handles to the schema elements, filled by InitSchema and null before that; each
        /// setter passes its handle to SetChanged.
        /// </summary>
        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            static public SellenorRFLSchemaElement BodyExcerpt { get; internal set; }
            static public SellenorRFLSchemaElement MailHeader { get; internal set; }
            static public SellenorRFLSchemaElement MailRecipients { get; internal set; }
            static public SellenorRFLSchemaElement ProcessingHistory { get; internal set; }
            static public SellenorRFLSchemaElement ResentHistory { get; internal set; }
            static public SellenorRFLSchemaElement Item { get; internal set; }
        }

        public string BodyExcerpt
        {
            get
            {
                return m_wstrBodyExcerpt;     
            }
            set
            {
                // SetChanged gets the old value before the field is overwritten; storing first
                // would hand it the new value twice.
                SetChanged( MemberSchema.BodyExcerpt, m_wstrBodyExcerpt, value );
                m_wstrBodyExcerpt = value;
            }
        }
        public string MailHeader
        {
            get
            {
                return m_strMailHeader;     
            }
            set
            {
                SetChanged( MemberSchema.MailHeader, m_strMailHeader, value );
                m_strMailHeader = value;
            }
        }
        public string MailRecipients
        {
            get
            {
                return m_wstrMailRecipients;     
            }
            set
            {
                SetChanged( MemberSchema.MailRecipients, m_wstrMailRecipients, value );
                m_wstrMailRecipients = value;
            }
        }
        public SellenorWStringArray ProcessingHistory
        {
            get
            {
                return m_warrProcessingHistory;     
            }
            set
            {
                SetChanged( MemberSchema.ProcessingHistory, m_warrProcessingHistory, value );
                m_warrProcessingHistory = value;
            }
        }
        public SellenorWStringArray ResentHistory
        {
            get
            {
                return m_warrResentHistory;     
            }
            set
            {
                SetChanged( MemberSchema.ResentHistory, m_warrResentHistory, value );
                m_warrResentHistory = value;
            }
        }
        public LocItem Item 
        {
            get
            {
                // Resolves the stored id through Contexts in this entity's DBContext on every
                // read; the entity caches no LocItem object.
                return Contexts.GetInstance<LocItem>( DBContext, m_refItem );    
            }
            set
            {
                // The object is reduced to its id and only the id is kept; the change is reported
                // against the same Item element that Item_RefID uses.
                long alObjectID = Contexts.GetObjectID( value );
                SetChanged( MemberSchema.Item, m_refItem, alObjectID );
                m_refItem = alObjectID;
            }
        }
        /// <summary>
        /// Reads and writes the raw id without loading a LocItem; both this and Item update
        /// m_refItem and report under MemberSchema.Item.
        /// </summary>
        public long Item_RefID
        {
            get
            {
                return m_refItem;
            }
            set
            {
                SetChanged( MemberSchema.Item, m_refItem, value );
                m_refItem = value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Strings start as "", arrays as SellenorWStringArray.Empty and the item id as 0, so a
        /// fresh instance has no null text or array members.
        /// </summary>
        public LocItemDetails() : base()
        {
            m_wstrBodyExcerpt = "";
            m_strMailHeader = "";
            m_wstrMailRecipients = "";
            m_warrProcessingHistory = SellenorWStringArray.Empty;
            m_warrResentHistory = SellenorWStringArray.Empty;
            m_refItem = 0;
        }
        
        /// <summary>
        /// The base constructor copies base state; the strings and arrays here are assigned by
        /// reference from other.
        /// </summary>
        public LocItemDetails( LocItemDetails other ) : base (other)
        {
            m_wstrBodyExcerpt = other.m_wstrBodyExcerpt;
            m_strMailHeader = other.m_strMailHeader;
            m_wstrMailRecipients = other.m_wstrMailRecipients;
            m_warrProcessingHistory = other.m_warrProcessingHistory;
            m_warrResentHistory = other.m_warrResentHistory;
        }

        #endregion

        #region Schema Methods

        //
        // ClassenSchema and RFLClassSchema hold the same value!
        //    
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                // Always asks for the fully built schema, unlike GetRFLClassSchema(true).
                return GetRFLClassSchema( false );
            }
        }
    
        /// <summary>
        /// The new modifier hides the base class's static method, so
        /// SellenorDBEntityTC.GetRFLClassSchema still returns the base schema; this one returns
        /// this class's _schema, complete or not depending on the flag.
        /// </summary>
        public static new SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
        {
            InitSchema( ignoreInitialization ); 
            return _schema;
        }    
    
        public override SellenorRFLSchema Schema
        {
            get
            {
                // Returns the static field without building it: null if neither GetRFLClassSchema
                // nor ClassSchema has run yet, and without members if only the true flag was used.
                return _schema;
            }        
        }

		#endregion

        #region Overrides for CloneRFL

        public LocItemDetails Clone()
        {
            // The cast matches CloneRFL below, which returns a LocItemDetails built by the copy
            // constructor.
            return (LocItemDetails)CloneRFL();
        }

        // This defines how to copy (clone) an attribute
        public override SellenorReflection CloneRFL()
        {
            // Goes through the copy constructor, so the clone shares the string and array
            // references of this instance.
            return new LocItemDetails( this );
        }
        
        private static SellenorReflection CreateRFL()
        {
            // Passed to the schema as its factory in InitSchema; it uses the parameterless
            // constructor, so created instances start with the defaults set there.
            return new LocItemDetails();
        }
        
        #endregion
    }
}
