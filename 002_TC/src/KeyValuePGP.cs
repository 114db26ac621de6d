/*
 * Specializes KeyValueMap into an entry that can also point to one PGPExeOptions owner, and keeps
 * Comment, Key, Value and the three base links from the parent class. Its own schema names
 * KeyValueMap's schema as parent and adds only the PGPOptions relation, built lazily once in the
 * same two-phase way as the parent's. The link is stored as an ID and resolved through Contexts on
 * read, and changes go through SetChanged before the field is set.
 */
using System;
using System.Diagnostics;
using System.IO;
using MelvoRa.Gemini;
namespace TC
{
    public class KeyValuePGP 
        : TC.KeyValueMap
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refPGPOptions;
        #region class schema
        private static SellenorRFLSchema _schema;
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null) { _schema = SellenorRFLSchema.Create( CreateRFL, "kvpgp", "KeyValuePGP", "urn:schemas:group-ag:content-classes:keyvaluepgp", "KeyValuePGP", typeof( KeyValuePGP ).Namespace ); }
            // Unlike KeyValueMap, no language tag is set here; only the class key and the one
            // relation are added.
            if (!ignoreInitialization && !_schema.Complete) {
                // Passing false makes KeyValueMap finish its own schema first, so the inherited
                // elements exist before this one is added.
                _schema.Parent = TC.KeyValueMap.GetRFLClassSchema( false );
                _schema.Tags[ "classkey" ] = System.Convert.ToString( "kvpgp" );
                // The reverse reference on PGPExeOptions is named KeyValueMap, and the tags make
                // it a generated link with one owner per entry and many entries per owner.
                MemberSchema.PGPOptions = _schema.AddRelationSchemaElement( typeof( TC.PGPExeOptions ), "PGPOptions_RefID", TC.PGPExeOptions.GetRFLClassSchema( true ), "KeyValueMap" );
                MemberSchema.PGPOptions.Tags[ "gemini::generated"] = System.Convert.ToString( "true" );
                MemberSchema.PGPOptions.Tags[ "gemini::reftype"] = System.Convert.ToString( "single" );
                MemberSchema.PGPOptions.Tags[ "gemini::reversereftype"] = System.Convert.ToString( "multi" );
                _schema.Complete = true;
            }
        }
        public class MemberSchema
            : TC.KeyValueMap.MemberSchema
        {
            public static SellenorRFLSchemaElement PGPOptions { get; internal set; }
            public MemberSchema() : base() {}
        }
        #endregion // schema
        #region member accessors
        public TC.PGPExeOptions PGPOptions {
            // This property and PGPOptions_RefID both change m_refPGPOptions under the same schema
            // element; the typed setter first turns the object into its ID.
            get { return Contexts.GetInstance<TC.PGPExeOptions>( DBContext, m_refPGPOptions ); }
            set { 
                var lngObjectID = Contexts.GetObjectID( value );
                SetChanged( MemberSchema.PGPOptions, m_refPGPOptions, lngObjectID );
                m_refPGPOptions = lngObjectID;
            }
        }
        public long PGPOptions_RefID {
            get { return m_refPGPOptions; }
            set { 
                SetChanged( MemberSchema.PGPOptions, m_refPGPOptions, value );
                m_refPGPOptions = value; 
            }
        }
        #endregion // member accessors
        #region construction
        public KeyValuePGP() : base()
        {
            // The copy constructor leaves this at the same default of 0 and copies only what
            // KeyValueMap copies.
            m_refPGPOptions = 0;
        }
        /// <summary>
        /// Method provided for construction and derivation purposes.
        /// Clone should be used for copying.
        /// </summary>
        public KeyValuePGP( KeyValuePGP other ) 
            : base( other )
        {
        }
        #endregion // construction
        #region schema accessors
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Returns the cached schema without initializing it.
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }
        #endregion // schema accessors
        #region infrastructure
        public KeyValuePGP Clone() { return (KeyValuePGP)CloneRFL(); }
        /// <summary>
        /// Because this returns a KeyValuePGP, KeyValueMap.Clone called on one of these also yields
        /// a KeyValuePGP.
        /// </summary>
        public override SellenorReflection  CloneRFL()  { return new KeyValuePGP( this ); }
        private static SellenorReflection CreateRFL() { return new KeyValuePGP(); }
        #endregion // infrastructure
    }
}
