// Automatically generated file from ModelCompiler. Only partial methods allowed in this file!

using System.Diagnostics;

using MelvoRa.Gemini;

namespace TC {
    /// <summary>
    /// Persistent record of a raw byte payload and a string identifier, with no reference to
    /// another entity; setters report the old and new value to SetChanged before storing.
    /// </summary>
    public class LocItemMailData : SellenorDBEntityTC
    {
        #region member variables, properties

        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private byte[] m_binData;
        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private string m_wstrUniqueId;
        
        #endregion

        #region Schema, MemberSchema

        private static SellenorRFLSchema _schema;

        private static new void InitSchema( bool ignoreInitialization )
        {
            if ( _schema == null )
                _schema = SellenorRFLSchema.Create( new SellenorRFLSchema.GeminiFactory( CreateRFL ), "lcitmdt", "LocItemMailData", "urn:schemas:group-ag:content-classes:locitemmaildata", "LocItemMailData", typeof(LocItemMailData).Namespace );


            // Members are added only on a call with false while Complete is unset.
            if ( !ignoreInitialization && !_schema.Complete )
            {
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema( false );
                _schema.Tags[ "classkey" ] = "lcitmdt";

                // Member Data
                MemberSchema.Data = _schema.AddSchemaElement(
                    typeof( byte[] ),
                     "Data",
                    0
                    );
                

                // Member UniqueId
                MemberSchema.UniqueId = _schema.AddSchemaElement(
                    typeof( string ),
                     "UniqueId",
                    0
                    );
                
                // UniqueId gets a DBSize of "50"; the byte array Data gets no DBSize tag.
                MemberSchema.UniqueId.Tags[ "DBSize" ] = "50";
                _schema.Complete = true;
            }
        }

        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            static public SellenorRFLSchemaElement Data { get; internal set; }
            static public SellenorRFLSchemaElement UniqueId { get; internal set; }
        }

        public byte[] Data
        {
            get
            {
                // Returns the stored array itself, so changes to its contents never pass through
                // the setter or SetChanged.
                return m_binData;     
            }
            set
            {
                // The old array reference goes to SetChanged before the field is replaced.
                SetChanged( MemberSchema.Data, m_binData, value );
                m_binData = value;
            }
        }
        public string UniqueId
        {
            get
            {
                return m_wstrUniqueId;     
            }
            set
            {
                SetChanged( MemberSchema.UniqueId, m_wstrUniqueId, value );
                m_wstrUniqueId = value;
            }
        }
        #endregion

        #region Constructors

        public LocItemMailData() : base()
        {
            // Data starts as null, unlike the string, which starts as "", so readers of Data must
            // allow for null.
            m_binData = null;
            m_wstrUniqueId = "";
        }
        
        public LocItemMailData( LocItemMailData other ) : base (other)
        {
            // The copy shares the same byte array as other, so in-place edits show in both
            // objects.
            m_binData = other.m_binData;
            m_wstrUniqueId = other.m_wstrUniqueId;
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

        public LocItemMailData Clone()
        {
            return (LocItemMailData)CloneRFL();
        }

        // This defines how to copy (clone) an attribute
        public override SellenorReflection CloneRFL()
        {
            // Cloning goes through the copy constructor, so the clone shares the byte array.
            return new LocItemMailData( this );
        }
        
        private static SellenorReflection CreateRFL()
        {
            return new LocItemMailData();
        }
        
        #endregion
    }
}
