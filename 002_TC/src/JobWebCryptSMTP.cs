/*
 * Defines a persisted job entity that extends JobBase with a text marker, an on/off flag and one
 * link to an SMTPConnection, and registers these three members in a class-wide schema that is
 * built lazily. InitSchema builds that schema once, and the MemberSchema statics keep its elements
 * for the setters. Every setter reports the old and new value against its element through
 * SetChanged before it stores the value. The connection is held only as a numeric ID and is
 * resolved through Contexts and DBContext each time it is read.
 */
using System;
using System.Diagnostics;
using System.IO;
using MelvoRa.Gemini;
namespace TC
{
    public class JobWebCryptSMTP 
        : JobBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrMarker;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnUseSMTP;
        /// <summary>
        /// Holds only the ID of the linked SMTPConnection, not the object, and the parameterless
        /// constructor sets it to 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refSMTPServer;
        #region class schema
        private static SellenorRFLSchema _schema;
        /// <summary>
        /// Works in two phases: any call creates the schema object if it is missing, but the
        /// parent, the tags and the member elements are added only on a call with
        /// ignoreInitialization false while Complete is still unset; until such a call the
        /// MemberSchema elements below stay null.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null) { _schema = SellenorRFLSchema.Create( CreateRFL, "jocywcs", "JobWebCryptSMTP", "urn:schemas:group-ag:content-classes:jobwebcryptsmtp", "JobWebCryptSMTP", typeof( JobWebCryptSMTP ).Namespace ); }
            if (!ignoreInitialization && !_schema.Complete) {
                // The parent is requested with false, so JobBase's schema is set up first;
                // SMTPConnection's schema is requested with true, which in this class's own
                // accessor only makes sure the schema object exists.
                _schema.Parent = JobBase.GetRFLClassSchema( false );
                _schema.Tags[ "classkey" ] = System.Convert.ToString( "jocywcs" );
                MemberSchema.Marker = _schema.AddSchemaElement( typeof( string ), "Marker", 0L );
                MemberSchema.UseSMTP = _schema.AddSchemaElement( typeof( bool ), "UseSMTP", 0L );
                // The last argument matches the oppositereferencename tag below, which names the
                // reference back on SMTPConnection; the tags mark the link as a contained
                // aggregate with a single reference at each end.
                MemberSchema.SMTPServer = _schema.AddRelationSchemaElement( typeof( SMTPConnection ), "SMTPServer_RefID", SMTPConnection.GetRFLClassSchema( true ), "JobWebCrypt" );
                MemberSchema.SMTPServer.Tags[ "aggregate"] = System.Convert.ToString( "aggregate" );
                MemberSchema.SMTPServer.Tags[ "oppositereferencename"] = System.Convert.ToString( "JobWebCrypt" );
                MemberSchema.SMTPServer.Tags[ "gemini::containment"] = System.Convert.ToString( "true" );
                MemberSchema.SMTPServer.Tags[ "gemini::reftype"] = System.Convert.ToString( "single" );
                MemberSchema.SMTPServer.Tags[ "gemini::reversereftype"] = System.Convert.ToString( "single" );
                // This is set only after every element is added, so later calls with false skip
                // the whole block.
                _schema.Complete = true;
            }
        }
        public class MemberSchema
            : JobBase.MemberSchema
        {
            public static SellenorRFLSchemaElement Marker { get; internal set; }
            public static SellenorRFLSchemaElement UseSMTP { get; internal set; }
            public static SellenorRFLSchemaElement SMTPServer { get; internal set; }
            public MemberSchema() : base() {}
        }
        #endregion // schema
        #region member accessors
        public string Marker {
            get { return m_wstrMarker; }
            set { 
                // SetChanged receives the previous value, so it must run before the field is
                // overwritten.
                SetChanged( MemberSchema.Marker, m_wstrMarker, value );
                m_wstrMarker = value; 
            }
        }
        public bool UseSMTP {
            get { return m_blnUseSMTP; }
            set { 
                SetChanged( MemberSchema.UseSMTP, m_blnUseSMTP, value );
                m_blnUseSMTP = value; 
            }
        }
        public SMTPConnection SMTPServer {
            // Each read looks up the stored ID in DBContext through Contexts, and a write stores
            // Contexts.GetObjectID of the given object; SMTPServer_RefID writes the same field
            // under the same schema element.
            get { return Contexts.GetInstance<SMTPConnection>( DBContext, m_refSMTPServer ); }
            set { 
                var lngObjectID = Contexts.GetObjectID( value );
                SetChanged( MemberSchema.SMTPServer, m_refSMTPServer, lngObjectID );
                m_refSMTPServer = lngObjectID;
            }
        }
        public long SMTPServer_RefID {
            get { return m_refSMTPServer; }
            set { 
                SetChanged( MemberSchema.SMTPServer, m_refSMTPServer, value );
                m_refSMTPServer = value; 
            }
        }
        #endregion // member accessors
        #region construction
        public JobWebCryptSMTP() : base()
        {
            m_wstrMarker = "";
            m_blnUseSMTP = false;
            m_refSMTPServer = 0;
        }
        /// <summary>
        /// Method provided for construction and derivation purposes.
        /// Clone should be used for copying.
        /// </summary>
        public JobWebCryptSMTP( JobWebCryptSMTP other ) 
            : base( other )
        {
            // Only Marker and UseSMTP are copied here; m_refSMTPServer is not assigned, so the
            // copy keeps the default of 0 for the SMTPServer ID.
            m_wstrMarker = other.m_wstrMarker;
            m_blnUseSMTP = other.m_blnUseSMTP;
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
        /// Returns the cached schema without building it, so it is null until ClassSchema or
        /// GetRFLClassSchema has run.
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }
        #endregion // schema accessors
        #region infrastructure
        /// <summary>
        /// Casts whatever the virtual CloneRFL returns; CreateRFL below is the parameterless
        /// factory handed to SellenorRFLSchema.Create.
        /// </summary>
        public JobWebCryptSMTP Clone() { return (JobWebCryptSMTP)CloneRFL(); }
        public override SellenorReflection  CloneRFL()  { return new JobWebCryptSMTP( this ); }
        private static SellenorReflection CreateRFL() { return new JobWebCryptSMTP(); }
        #endregion // infrastructure
    }
}
