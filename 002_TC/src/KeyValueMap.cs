/*
 * Defines the persisted key/value entry, which holds a comment, a key and a value plus optional ID
 * links to an IndexTable, an EPCrypt and a ConvPDFOptions owner. It is the base class of the
 * KeyValuePGP, KeyValueSP and KeyValueWF entries. InitSchema builds its schema lazily, once per
 * class, with SellenorDBEntityTC's schema as parent, and the MemberSchema statics keep the
 * resulting elements for the property setters. Each setter passes the old and new value to
 * SetChanged and then stores. Each relation keeps only an ID, which Contexts turns back into an
 * object on read.
 */
using System;
using System.Diagnostics;
using System.IO;
using MelvoRa.Gemini;
namespace TC
{
    public class KeyValueMap 
        : TC.SellenorDBEntityTC
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrComment;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrKey;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrValue;
        /// <summary>
        /// The three relation fields hold IDs only and start at 0; each is shared by a typed
        /// property and its _RefID property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refArchiveIndexTable;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refEP;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refOptions;
        #region class schema
        private static SellenorRFLSchema _schema;
        /// <summary>
        /// The first call of any kind creates the empty schema with CreateRFL as its factory; the
        /// parent, tags and elements are filled in only on a call with ignoreInitialization false
        /// while Complete is unset, so a call with true can hand out the schema before its elements
        /// exist.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null) { _schema = SellenorRFLSchema.Create( CreateRFL, "kvm", "KeyValueMap", "urn:schemas:group-ag:content-classes:keyvaluemap", "KeyValueMap", typeof( KeyValueMap ).Namespace ); }
            if (!ignoreInitialization && !_schema.Complete) {
                // The parent is built fully with false, while the IndexTable, EPCrypt and
                // ConvPDFOptions schemas are fetched with true, so their member setup is not
                // forced from here.
                _schema.Parent = TC.SellenorDBEntityTC.GetRFLClassSchema( false );
                _schema.Tags[ "classkey" ] = System.Convert.ToString( "kvm" );
                // KeyValueSP and KeyValueWF set this tag again on their own schemas; KeyValuePGP
                // does not.
                _schema.Tags[ "language" ] = System.Convert.ToString( "lss" );
                MemberSchema.Comment = _schema.AddSchemaElement( typeof( string ), "Comment", 0L );
                MemberSchema.Key = _schema.AddSchemaElement( typeof( string ), "Key", 0L );
                MemberSchema.Value = _schema.AddSchemaElement( typeof( string ), "Value", 0L );
                // The last argument names the reference back on IndexTable; the tags mark the link
                // as generated, with one IndexTable per entry and many entries per IndexTable
                // (reftype single, reversereftype multi), and EP and Options follow the same
                // pattern with KeyValueMap and Parameters as reverse names.
                MemberSchema.ArchiveIndexTable = _schema.AddRelationSchemaElement( typeof( TC.IndexTable ), "ArchiveIndexTable_RefID", TC.IndexTable.GetRFLClassSchema( true ), "KeyValues" );
                MemberSchema.ArchiveIndexTable.Tags[ "gemini::generated"] = System.Convert.ToString( "true" );
                MemberSchema.ArchiveIndexTable.Tags[ "gemini::reftype"] = System.Convert.ToString( "single" );
                MemberSchema.ArchiveIndexTable.Tags[ "gemini::reversereftype"] = System.Convert.ToString( "multi" );
                MemberSchema.EP = _schema.AddRelationSchemaElement( typeof( TC.EPCrypt ), "EP_RefID", TC.EPCrypt.GetRFLClassSchema( true ), "KeyValueMap" );
                MemberSchema.EP.Tags[ "gemini::generated"] = System.Convert.ToString( "true" );
                MemberSchema.EP.Tags[ "gemini::reftype"] = System.Convert.ToString( "single" );
                MemberSchema.EP.Tags[ "gemini::reversereftype"] = System.Convert.ToString( "multi" );
                MemberSchema.Options = _schema.AddRelationSchemaElement( typeof( TC.ConvPDFOptions ), "Options_RefID", TC.ConvPDFOptions.GetRFLClassSchema( true ), "Parameters" );
                MemberSchema.Options.Tags[ "gemini::generated"] = System.Convert.ToString( "true" );
                MemberSchema.Options.Tags[ "gemini::reftype"] = System.Convert.ToString( "single" );
                MemberSchema.Options.Tags[ "gemini::reversereftype"] = System.Convert.ToString( "multi" );
                // This is set last, so a later call with false sees a finished schema and skips
                // the setup.
                _schema.Complete = true;
            }
        }
        /// <summary>
        /// Statics declared here can also be reached through the derived MemberSchema classes, so
        /// KeyValuePGP.MemberSchema.Key is the same element as KeyValueMap.MemberSchema.Key.
        /// </summary>
        public class MemberSchema
            : TC.SellenorDBEntityTC.MemberSchema
        {
            public static SellenorRFLSchemaElement Comment { get; internal set; }
            public static SellenorRFLSchemaElement Key { get; internal set; }
            public static SellenorRFLSchemaElement Value { get; internal set; }
            public static SellenorRFLSchemaElement ArchiveIndexTable { get; internal set; }
            public static SellenorRFLSchemaElement EP { get; internal set; }
            public static SellenorRFLSchemaElement Options { get; internal set; }
            public MemberSchema() : base() {}
        }
        #endregion // schema
        #region member accessors
        public string Comment {
            get { return m_wstrComment; }
            set { 
                // The old value goes to SetChanged before the assignment, which is why the field
                // is written only afterwards; a null value is passed along and stored as given.
                SetChanged( MemberSchema.Comment, m_wstrComment, value );
                m_wstrComment = value; 
            }
        }
        public string Key {
            get { return m_wstrKey; }
            set { 
                SetChanged( MemberSchema.Key, m_wstrKey, value );
                m_wstrKey = value; 
            }
        }
        public string Value {
            get { return m_wstrValue; }
            set { 
                SetChanged( MemberSchema.Value, m_wstrValue, value );
                m_wstrValue = value; 
            }
        }
        public TC.IndexTable ArchiveIndexTable {
            // The stored ID is resolved against DBContext on every read, and no object is cached
            // in this class.
            get { return Contexts.GetInstance<TC.IndexTable>( DBContext, m_refArchiveIndexTable ); }
            set { 
                // Setting an object stores only its ID; ArchiveIndexTable_RefID writes the same
                // field under the same schema element, so both paths report the change the same
                // way, and EP and Options follow this pattern.
                var lngObjectID = Contexts.GetObjectID( value );
                SetChanged( MemberSchema.ArchiveIndexTable, m_refArchiveIndexTable, lngObjectID );
                m_refArchiveIndexTable = lngObjectID;
            }
        }
        public long ArchiveIndexTable_RefID {
            get { return m_refArchiveIndexTable; }
            set { 
                SetChanged( MemberSchema.ArchiveIndexTable, m_refArchiveIndexTable, value );
                m_refArchiveIndexTable = value; 
            }
        }
        public TC.EPCrypt EP {
            get { return Contexts.GetInstance<TC.EPCrypt>( DBContext, m_refEP ); }
            set { 
                var lngObjectID = Contexts.GetObjectID( value );
                SetChanged( MemberSchema.EP, m_refEP, lngObjectID );
                m_refEP = lngObjectID;
            }
        }
        public long EP_RefID {
            get { return m_refEP; }
            set { 
                SetChanged( MemberSchema.EP, m_refEP, value );
                m_refEP = value; 
            }
        }
        public TC.ConvPDFOptions Options {
            get { return Contexts.GetInstance<TC.ConvPDFOptions>( DBContext, m_refOptions ); }
            set { 
                var lngObjectID = Contexts.GetObjectID( value );
                SetChanged( MemberSchema.Options, m_refOptions, lngObjectID );
                m_refOptions = lngObjectID;
            }
        }
        public long Options_RefID {
            get { return m_refOptions; }
            set { 
                SetChanged( MemberSchema.Options, m_refOptions, value );
                m_refOptions = value; 
            }
        }
        #endregion // member accessors
        #region construction
        public KeyValueMap() : base()
        {
            // The strings start empty rather than null, and all three IDs start at 0.
            m_wstrComment = "";
            m_wstrKey = "";
            m_wstrValue = "";
            m_refArchiveIndexTable = 0;
            m_refEP = 0;
            m_refOptions = 0;
        }
        /// <summary>
        /// Method provided for construction and derivation purposes.
        /// Clone should be used for copying.
        /// </summary>
        public KeyValueMap( KeyValueMap other ) 
            : base( other )
        {
            // Only the three strings are copied, and the three relation IDs stay at their default
            // of 0 in the copy; the derived copy constructors rely on this call for these shared
            // fields.
            m_wstrComment = other.m_wstrComment;
            m_wstrKey = other.m_wstrKey;
            m_wstrValue = other.m_wstrValue;
        }
        #endregion // construction
        #region schema accessors
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        /// <summary>
        /// "new" hides the base version, so SellenorDBEntityTC.GetRFLClassSchema still returns the base
        /// schema.
        /// </summary>
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Returns the cached schema as it is, which is null until ClassSchema or GetRFLClassSchema
        /// has run for this class.
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }
        #endregion // schema accessors
        #region infrastructure
        /// <summary>
        /// The cast applies to what the virtual CloneRFL returns, so calling this on a KeyValuePGP
        /// runs KeyValuePGP.CloneRFL and the copy is a KeyValuePGP.
        /// </summary>
        public KeyValueMap Clone() { return (KeyValueMap)CloneRFL(); }
        public override SellenorReflection  CloneRFL()  { return new KeyValueMap( this ); }
        /// <summary>
        /// This is handed to SellenorRFLSchema.Create as the factory for new empty instances.
        /// </summary>
        private static SellenorReflection CreateRFL() { return new KeyValueMap(); }
        #endregion // infrastructure
    }
}
