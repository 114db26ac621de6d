// Automatically generated file from ModelCompiler. Only partial methods allowed in this file!

using System.Diagnostics;

using MelvoRa.Gemini;

namespace TC {
    /// <summary>
    /// Persistent entity that pairs one text value, Data, with the id of its LocItem. Setters
    /// report each change to SetChanged before storing, and InitSchema builds the matching schema.
    /// </summary>
    public class LocItemEwsInfo : SellenorDBEntityTC
    {
        #region member variables, properties

        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private string m_wstrData;
        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private long m_refItem;
        
        #endregion

        #region Schema, MemberSchema

        private static SellenorRFLSchema _schema;

        /// <summary>
        /// On the first call the schema object is created; members are added only when the flag is
        /// false and Complete is not yet set, so passing true yields an object without members.
        /// </summary>
        private static new void InitSchema( bool ignoreInitialization )
        {
            if ( _schema == null )
                _schema = SellenorRFLSchema.Create( new SellenorRFLSchema.GeminiFactory( CreateRFL ), "lcitei", "LocItemEwsInfo", "urn:schemas:group-ag:content-classes:locitemewsinfo", "LocItemEwsInfo", typeof(LocItemEwsInfo).Namespace );


            // Skipped once Complete is true, which keeps Data and Item from being added a second
            // time.
            if ( !ignoreInitialization && !_schema.Complete )
            {
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema( false );
                _schema.Tags[ "classkey" ] = "lcitei";
                _schema.Tags[ "cppsetter" ] = "true";

                // Member Data
                MemberSchema.Data = _schema.AddSchemaElement(
                    typeof( string ),
                     "Data",
                    0
                    );
                

                // Member Item
                MemberSchema.Item = _schema.AddRelationSchemaElement( 
                    typeof( LocItem ),
                    "Item_RefID",
                     TC.LocItem.GetRFLClassSchema( true ),
                     "EwsInfo"
                    );
                
                // Data gets no DBSize tag, unlike the text members of LocItemDetails. The Item
                // relation above is registered under "Item_RefID" and named "EwsInfo" on the
                // LocItem side.
                MemberSchema.Item.Tags[ "aggregate" ] = "aggregate";
                MemberSchema.Item.Tags[ "gemini::reftype" ] = "single";
                MemberSchema.Item.Tags[ "gemini::reversereftype" ] = "single";
                // Set only after all tags, so a later call with false does not rerun the block.
                _schema.Complete = true;
            }
        }

        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            static public SellenorRFLSchemaElement Data { get; internal set; }
            static public SellenorRFLSchemaElement Item { get; internal set; }
        }

        public string Data
        {
            get
            {
                return m_wstrData;     
            }
            set
            {
                // The old value is passed before the field changes, so SetChanged receives both
                // values.
                SetChanged( MemberSchema.Data, m_wstrData, value );
                m_wstrData = value;
            }
        }
        public LocItem Item 
        {
            get
            {
                // Looked up by id in DBContext on each read; the constructor's default id is 0.
                return Contexts.GetInstance<LocItem>( DBContext, m_refItem );    
            }
            set
            {
                // Only the id of the assigned object is stored; one MemberSchema.Item element
                // covers both this setter and Item_RefID.
                long alObjectID = Contexts.GetObjectID( value );
                SetChanged( MemberSchema.Item, m_refItem, alObjectID );
                m_refItem = alObjectID;
            }
        }
        /// <summary>
        /// Raw access to the stored id, for callers that hold the id but not the LocItem object.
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
        /// Data starts as "" rather than null.
        /// </summary>
        public LocItemEwsInfo() : base()
        {
            m_wstrData = "";
            m_refItem = 0;
        }
        
        /// <summary>
        /// The base constructor copies base state, and Data is assigned by reference.
        /// </summary>
        public LocItemEwsInfo( LocItemEwsInfo other ) : base (other)
        {
            m_wstrData = other.m_wstrData;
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
                // Not built here; null until GetRFLClassSchema or ClassSchema has run.
                return _schema;
            }        
        }

		#endregion

        #region Overrides for CloneRFL

        public LocItemEwsInfo Clone()
        {
            // The cast matches CloneRFL below, which returns a LocItemEwsInfo.
            return (LocItemEwsInfo)CloneRFL();
        }

        // This defines how to copy (clone) an attribute
        public override SellenorReflection CloneRFL()
        {
            return new LocItemEwsInfo( this );
        }
        
        private static SellenorReflection CreateRFL()
        {
            // Factory passed to SellenorRFLSchema.Create; the instances it makes carry the
            // constructor defaults.
            return new LocItemEwsInfo();
        }
        
        #endregion
    }
}
