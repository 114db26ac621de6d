// Automatically generated file from ModelCompiler. Only partial methods allowed in this file!

using System;
using System.Diagnostics;

using MelvoRa.Gemini;

namespace TC {
    /// <summary>
    /// Persistent location with a display name. It stores no reference fields itself; its Item and
    /// ServerInfo properties find related objects by querying their Location members for this
    /// ObjectID.
    /// </summary>
    public class LocItemLocation : SellenorDBEntityTC
    {
        #region member variables, properties

        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private string m_wstrDisplayName;
        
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
                _schema = SellenorRFLSchema.Create( new SellenorRFLSchema.GeminiFactory( CreateRFL ), "lcil", "LocItemLocation", "urn:schemas:group-ag:content-classes:locitemlocation", "LocItemLocation", typeof(LocItemLocation).Namespace );


            if ( !ignoreInitialization && !_schema.Complete )
            {
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema( false );
                // This schema gets no cppsetter tag, unlike LocItemDetails and LocItemEwsInfo.
                _schema.Tags[ "classkey" ] = "lcil";

                // Member DisplayName
                MemberSchema.DisplayName = _schema.AddSchemaElement(
                    typeof( string ),
                     "DisplayName",
                    0
                    );
                
                // DisplayName is the only member in these classes with an index tag.
                MemberSchema.DisplayName.Tags[ "indexed" ] = "noduplicates";
                // Reverse Member Item
                MemberSchema.Item = _schema.AddPureRelationElement(
                    "Item",
                     TC.LocItem.GetRFLClassSchema( true ),
                     "Location", string.Empty
                    );
                
                // The element added above is a pure relation with no field here behind it; it
                // points at LocItem's Location member, and reftype multi matches the Item property
                // returning a collection.
                MemberSchema.Item.Tags[ "gemini::reftype" ] = "multi";
                MemberSchema.Item.Tags[ "gemini::reversereftype" ] = "single";
                // Reverse Member ServerInfo
                MemberSchema.ServerInfo = _schema.AddPureRelationElement(
                    "ServerInfo",
                     TC.SummaryServerInfo.GetRFLClassSchema( true ),
                     "Location", string.Empty
                    );
                
                // ServerInfo is likewise backed by SummaryServerInfo's Location member and is
                // single in both directions, so the property yields one object.
                MemberSchema.ServerInfo.Tags[ "gemini::reftype" ] = "single";
                MemberSchema.ServerInfo.Tags[ "gemini::reversereftype" ] = "single";
                _schema.Complete = true;
            }
        }

        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            static public SellenorRFLSchemaElement DisplayName { get; internal set; }
            static public SellenorRFLSchemaElement Item { get; internal set; }
            static public SellenorRFLSchemaElement ServerInfo { get; internal set; }
        }

        public string DisplayName
        {
            get
            {
                return m_wstrDisplayName;     
            }
            set
            {
                SetChanged( MemberSchema.DisplayName, m_wstrDisplayName, value );
                m_wstrDisplayName = value;
            }
        }
        public SellenorDBCollection<LocItem> Item
        {
            get
            {
                // Queries the LocItems in DBContext whose Location member holds this ObjectID; the
                // result reflects the items' own references, since nothing is stored here.
                return Contexts.GetInstances<LocItem>( DBContext, LocItem.MemberSchema.Location, ObjectID );  
            }
            set
            {
                // Set mode makes the assigned collection the complete set of items for this
                // location.
                Contexts.MaintainInstances<LocItem>( DBContext, value, LocItem.GetRFLClassSchema( true ), LocItem.MemberSchema.Location, ObjectID, Contexts.MaintenanceMode.Set );
            }
        }
        /// <summary>
        /// The same call as the Item setter in Add mode, again targeting LocItem's Location member
        /// with this ObjectID.
        /// </summary>
        public void ItemAdd( SellenorDBCollection<LocItem> others )
        {
            Contexts.MaintainInstances<LocItem>( DBContext, others, LocItem.GetRFLClassSchema( true ), LocItem.MemberSchema.Location, ObjectID, Contexts.MaintenanceMode.Add );
        }

        /// <summary>
        /// Remove mode of the same call, applied to the given items.
        /// </summary>
        public void ItemRemove( SellenorDBCollection<LocItem> others )
        {
            Contexts.MaintainInstances<LocItem>( DBContext, others, LocItem.GetRFLClassSchema( true ), LocItem.MemberSchema.Location, ObjectID, Contexts.MaintenanceMode.Remove );
        }
        public SummaryServerInfo ServerInfo 
        {
            get
            {
                // Fetches the SummaryServerInfo whose Location member holds this ObjectID.
                return Contexts.GetInstanceFrom<SummaryServerInfo>( DBContext, SummaryServerInfo.MemberSchema.Location, ObjectID );    
            }
            set
            {
                // Reads the current holder first, because the link lives on the SummaryServerInfo
                // side and must be cleared there. Example: if A points here and B is assigned,
                // A.Location becomes null and then B.Location becomes this; assigning null only
                // clears A, and assigning A again skips the clearing and sets A.Location to this
                // once more.
                SummaryServerInfo oldValue = ServerInfo;
                // The object casts force a reference comparison, so no overloaded equality
                // operator on SummaryServerInfo is involved.
                if ( (object)oldValue != (object)value && oldValue != null )
                    oldValue.Location = null;
                if ( value != null )    
                    value.Location = this;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Only DisplayName needs a default; the relations have no backing fields.
        /// </summary>
        public LocItemLocation() : base()
        {
            m_wstrDisplayName = "";
        }
        
        public LocItemLocation( LocItemLocation other ) : base (other)
        {
            // Only the display name is copied; the relations live on the other objects.
            m_wstrDisplayName = other.m_wstrDisplayName;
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

        public LocItemLocation Clone()
        {
            return (LocItemLocation)CloneRFL();
        }

        // This defines how to copy (clone) an attribute
        public override SellenorReflection CloneRFL()
        {
            return new LocItemLocation( this );
        }
        
        private static SellenorReflection CreateRFL()
        {
            // Factory for the schema; instances start with an empty display name.
            return new LocItemLocation();
        }
        
        #endregion
    }
}
