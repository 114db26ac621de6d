/*
 * Specializes KeyValueMap into an entry that can also point to one JobSharePoint job, keeping the
 * parent's strings and links. The schema names KeyValueMap's schema as parent, repeats the
 * language tag and adds the SPJob relation, and like the parent it is built lazily once per class.
 * The job is stored as an ID that Contexts resolves on read, and each change is reported through
 * SetChanged before the field is set.
 */
using System;
using System.Diagnostics;
using System.IO;
using MelvoRa.Gemini;
namespace TC
{
    public class KeyValueSP 
        : TC.KeyValueMap
    {
        /// <summary>
        /// Starts at 0 in the parameterless constructor and is not copied by the copy constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refSPJob;
        #region class schema
        private static SellenorRFLSchema _schema;
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null) { _schema = SellenorRFLSchema.Create( CreateRFL, "kvsp", "KeyValueSP", "urn:schemas:group-ag:content-classes:keyvaluesp", "KeyValueSP", typeof( KeyValueSP ).Namespace ); }
            if (!ignoreInitialization && !_schema.Complete) {
                // Passing false makes KeyValueMap complete its schema first, so the inherited
                // elements exist before SPJob is added.
                _schema.Parent = TC.KeyValueMap.GetRFLClassSchema( false );
                _schema.Tags[ "classkey" ] = System.Convert.ToString( "kvsp" );
                _schema.Tags[ "language" ] = System.Convert.ToString( "lss" );
                // The reverse reference on JobSharePoint is named KeyValueMap; the tags make this
                // a generated link where each entry has one job and a job can have many entries.
                MemberSchema.SPJob = _schema.AddRelationSchemaElement( typeof( TC.JobSharePoint ), "SPJob_RefID", TC.JobSharePoint.GetRFLClassSchema( true ), "KeyValueMap" );
                MemberSchema.SPJob.Tags[ "gemini::generated"] = System.Convert.ToString( "true" );
                MemberSchema.SPJob.Tags[ "gemini::reftype"] = System.Convert.ToString( "single" );
                MemberSchema.SPJob.Tags[ "gemini::reversereftype"] = System.Convert.ToString( "multi" );
                _schema.Complete = true;
            }
        }
        public class MemberSchema
            : TC.KeyValueMap.MemberSchema
        {
            public static SellenorRFLSchemaElement SPJob { get; internal set; }
            public MemberSchema() : base() {}
        }
        #endregion // schema
        #region member accessors
        public TC.JobSharePoint SPJob {
            // Each read resolves the ID against DBContext; SPJob_RefID writes the same field under
            // the same element, so both setters record the same change.
            get { return Contexts.GetInstance<TC.JobSharePoint>( DBContext, m_refSPJob ); }
            set { 
                var lngObjectID = Contexts.GetObjectID( value );
                SetChanged( MemberSchema.SPJob, m_refSPJob, lngObjectID );
                m_refSPJob = lngObjectID;
            }
        }
        public long SPJob_RefID {
            get { return m_refSPJob; }
            set { 
                SetChanged( MemberSchema.SPJob, m_refSPJob, value );
                m_refSPJob = value; 
            }
        }
        #endregion // member accessors
        #region construction
        public KeyValueSP() : base()
        {
            m_refSPJob = 0;
        }
        /// <summary>
        /// Method provided for construction and derivation purposes.
        /// Clone should be used for copying.
        /// </summary>
        public KeyValueSP( KeyValueSP other ) 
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
        /// Returns the cached schema without building it, so it is null before the first
        /// ClassSchema or GetRFLClassSchema call.
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }
        #endregion // schema accessors
        #region infrastructure
        public KeyValueSP Clone() { return (KeyValueSP)CloneRFL(); }
        /// <summary>
        /// Because this returns a KeyValueSP, KeyValueMap.Clone on such an instance produces a
        /// KeyValueSP.
        /// </summary>
        public override SellenorReflection  CloneRFL()  { return new KeyValueSP( this ); }
        private static SellenorReflection CreateRFL() { return new KeyValueSP(); }
        #endregion // infrastructure
    }
}
