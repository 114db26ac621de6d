// Automatically generated file from ModelCompiler. Only partial methods allowed in this file!

using System.Diagnostics;

using MelvoRa.Gemini;
using MelvoRa.Cymerel;

namespace TC {
    /// <summary>
    /// Persistent record for one LocItem that holds the date of the last request and a recipient
    /// id. The item is stored as its numeric id, and setters report each change to SetChanged
    /// before storing.
    /// </summary>
    public class LocItemResend : SellenorDBEntityTC
    {
        #region member variables, properties

        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private SellenorDateTime m_datLastRequestDate;
        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private string m_wstrRecipientId;
        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private long m_refItem;
        
        #endregion

        #region Schema, MemberSchema

        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Creates the schema on the first call and adds members only when the flag is false and
        /// Complete is unset.
        /// </summary>
        private static new void InitSchema( bool ignoreInitialization )
        {
            if ( _schema == null )
                _schema = SellenorRFLSchema.Create( new SellenorRFLSchema.GeminiFactory( CreateRFL ), "lcitres", "LocItemResend", "urn:schemas:group-ag:content-classes:locitemresend", "LocItemResend", typeof(LocItemResend).Namespace );


            if ( !ignoreInitialization && !_schema.Complete )
            {
                // The base schema is fully built before it is linked as parent.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema( false );
                _schema.Tags[ "classkey" ] = "lcitres";

                // Member LastRequestDate
                MemberSchema.LastRequestDate = _schema.AddSchemaElement(
                    typeof( SellenorDateTime ),
                     "LastRequestDate",
                    0
                    );
                

                // Member RecipientId
                MemberSchema.RecipientId = _schema.AddSchemaElement(
                    typeof( string ),
                     "RecipientId",
                    0
                    );
                
                // RecipientId gets a DBSize of "50"; LastRequestDate gets no tags.
                MemberSchema.RecipientId.Tags[ "DBSize" ] = "50";
                // Member Item
                MemberSchema.Item = _schema.AddRelationSchemaElement( 
                    typeof( LocItem ),
                    "Item_RefID",
                     TC.LocItem.GetRFLClassSchema( true ),
                     "Resend"
                    );
                
                // This is the only relation in these classes that also sets oppositereferencename,
                // using the same "Resend" passed as the last argument above.
                MemberSchema.Item.Tags[ "aggregate" ] = "aggregate";
                MemberSchema.Item.Tags[ "oppositereferencename" ] = "Resend";
                MemberSchema.Item.Tags[ "gemini::reftype" ] = "single";
                MemberSchema.Item.Tags[ "gemini::reversereftype" ] = "single";
                // Set last, so a call with false before this point runs the block again.
                _schema.Complete = true;
            }
        }

        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            static public SellenorRFLSchemaElement LastRequestDate { get; internal set; }
            static public SellenorRFLSchemaElement RecipientId { get; internal set; }
            static public SellenorRFLSchemaElement Item { get; internal set; }
        }

        public SellenorDateTime LastRequestDate
        {
            get
            {
                // Holds SellenorDateTime.InvalidDateTime until a date is assigned, so readers
                // should check for that value.
                return m_datLastRequestDate;     
            }
            set
            {
                // The old date reaches SetChanged before the field is overwritten.
                SetChanged( MemberSchema.LastRequestDate, m_datLastRequestDate, value );
                m_datLastRequestDate = value;
            }
        }
        public string RecipientId
        {
            get
            {
                return m_wstrRecipientId;     
            }
            set
            {
                SetChanged( MemberSchema.RecipientId, m_wstrRecipientId, value );
                m_wstrRecipientId = value;
            }
        }
        public LocItem Item 
        {
            get
            {
                // Looked up by id in DBContext on every read.
                return Contexts.GetInstance<LocItem>( DBContext, m_refItem );    
            }
            set
            {
                // Only the id is kept; Item and Item_RefID report under the same element.
                long alObjectID = Contexts.GetObjectID( value );
                SetChanged( MemberSchema.Item, m_refItem, alObjectID );
                m_refItem = alObjectID;
            }
        }
        /// <summary>
        /// Raw id access that does not load the LocItem.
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

        public LocItemResend() : base()
        {
            m_datLastRequestDate = SellenorDateTime.InvalidDateTime;
            m_wstrRecipientId = "";
            m_refItem = 0;
        }
        
        public LocItemResend( LocItemResend other ) : base (other)
        {
            // The base constructor copies base state; the date and recipient id are copied here.
            m_datLastRequestDate = other.m_datLastRequestDate;
            m_wstrRecipientId = other.m_wstrRecipientId;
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
                // Always requests the fully built schema.
                return GetRFLClassSchema( false );
            }
        }
    
        public static new SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
        {
            InitSchema( ignoreInitialization ); 
            return _schema;
        }    
    
        public override SellenorRFLSchema Schema
        {
            get
            {
                // Null until GetRFLClassSchema or ClassSchema has run.
                return _schema;
            }        
        }

		#endregion

        #region Overrides for CloneRFL

        public LocItemResend Clone()
        {
            // The cast matches CloneRFL below, which returns a LocItemResend.
            return (LocItemResend)CloneRFL();
        }

        // This defines how to copy (clone) an attribute
        public override SellenorReflection CloneRFL()
        {
            return new LocItemResend( this );
        }
        
        private static SellenorReflection CreateRFL()
        {
            // Factory for the schema; new instances start with InvalidDateTime and an empty
            // recipient id.
            return new LocItemResend();
        }
        
        #endregion
    }
}
