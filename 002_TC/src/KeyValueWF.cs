/*
 * Specializes KeyValueMap into an entry tied to one JobConnectWorkflow, keeping the parent's
 * strings and links. Its schema names KeyValueMap's schema as parent, repeats the language tag and
 * adds the ConnectWFJob relation, built lazily once per class. The workflow job is held only as an
 * ID, which Contexts resolves on each read. Each setter hands the old and new ID to SetChanged
 * before storing.
 */
using System;
using System.Diagnostics;
using System.IO;
using MelvoRa.Gemini;
namespace TC
{
    public class KeyValueWF 
        : TC.KeyValueMap
    {
        /// <summary>
        /// Starts at 0 in the parameterless constructor and is not copied by the copy constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refConnectWFJob;
        #region class schema
        private static SellenorRFLSchema _schema;
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null) { _schema = SellenorRFLSchema.Create( CreateRFL, "kvwf", "KeyValueWF", "urn:schemas:group-ag:content-classes:keyvaluewf", "KeyValueWF", typeof( KeyValueWF ).Namespace ); }
            if (!ignoreInitialization && !_schema.Complete) {
                // Asking with false makes KeyValueMap finish its schema first, so the inherited
                // elements are present before ConnectWFJob is added.
                _schema.Parent = TC.KeyValueMap.GetRFLClassSchema( false );
                _schema.Tags[ "classkey" ] = System.Convert.ToString( "kvwf" );
                _schema.Tags[ "language" ] = System.Convert.ToString( "lss" );
                // On JobConnectWorkflow the reverse reference is named CustomFieldMappings, not
                // KeyValueMap as in the sibling classes; the tags make it a generated link with
                // one job per entry and many entries per job.
                MemberSchema.ConnectWFJob = _schema.AddRelationSchemaElement( typeof( TC.JobConnectWorkflow ), "ConnectWFJob_RefID", TC.JobConnectWorkflow.GetRFLClassSchema( true ), "CustomFieldMappings" );
                MemberSchema.ConnectWFJob.Tags[ "gemini::generated"] = System.Convert.ToString( "true" );
                MemberSchema.ConnectWFJob.Tags[ "gemini::reftype"] = System.Convert.ToString( "single" );
                MemberSchema.ConnectWFJob.Tags[ "gemini::reversereftype"] = System.Convert.ToString( "multi" );
                _schema.Complete = true;
            }
        }
        public class MemberSchema
            : TC.KeyValueMap.MemberSchema
        {
            public static SellenorRFLSchemaElement ConnectWFJob { get; internal set; }
            public MemberSchema() : base() {}
        }
        #endregion // schema
        #region member accessors
        public TC.JobConnectWorkflow ConnectWFJob {
            // Each read looks the ID up in DBContext through Contexts, and no object is kept here;
            // ConnectWFJob_RefID writes the same field under the same element.
            get { return Contexts.GetInstance<TC.JobConnectWorkflow>( DBContext, m_refConnectWFJob ); }
            set { 
                var lngObjectID = Contexts.GetObjectID( value );
                SetChanged( MemberSchema.ConnectWFJob, m_refConnectWFJob, lngObjectID );
                m_refConnectWFJob = lngObjectID;
            }
        }
        public long ConnectWFJob_RefID {
            get { return m_refConnectWFJob; }
            set { 
                SetChanged( MemberSchema.ConnectWFJob, m_refConnectWFJob, value );
                m_refConnectWFJob = value; 
            }
        }
        #endregion // member accessors
        #region construction
        public KeyValueWF() : base()
        {
            m_refConnectWFJob = 0;
        }
        /// <summary>
        /// Method provided for construction and derivation purposes.
        /// Clone should be used for copying.
        /// </summary>
        public KeyValueWF( KeyValueWF other ) 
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
        /// Returns the cached schema without initializing it, so it is null until ClassSchema or
        /// GetRFLClassSchema has run.
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }
        #endregion // schema accessors
        #region infrastructure
        public KeyValueWF Clone() { return (KeyValueWF)CloneRFL(); }
        /// <summary>
        /// Because this returns a KeyValueWF, KeyValueMap.Clone on one of these produces a
        /// KeyValueWF.
        /// </summary>
        public override SellenorReflection  CloneRFL()  { return new KeyValueWF( this ); }
        private static SellenorReflection CreateRFL() { return new KeyValueWF(); }
        #endregion // infrastructure
    }
}
