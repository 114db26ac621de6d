/*
 * Defines a job type derived from JobBase whose only own member is a reference to an
 * ActionSequence, kept as an object ID in one field. The typed property looks the object up
 * through DBContext on each read and, on assignment, keeps only the object's ID; the _RefID
 * property reads and writes that ID directly, and both report changes to SetChanged under the same
 * schema element. The static schema is created lazily and filled once with this single relation.
 */
using Rfl = MelvoRa.Gemini;

namespace TC
{

    /// <summary>Class JobWDChecker</summary>
    public class JobWDChecker : JobBase
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refASCheckRestricted;
        private static Rfl.SellenorRFLSchema _schema;

        /// <summary>Property &quot;ASCheckRestricted&quot;</summary>
        public ActionSequence ASCheckRestricted
        {
            get { return Rfl.Contexts.GetInstance<ActionSequence>(DBContext, m_refASCheckRestricted); }
            set {
                var lngID = Rfl.Contexts.GetObjectID(value);
                // The old ID is passed to SetChanged before it is overwritten on the next line.
                SetChanged(MemberSchema.ASCheckRestricted, m_refASCheckRestricted, lngID);
                m_refASCheckRestricted= lngID;
            }
        }

        /// <summary>Property &quot;ASCheckRestricted_RefID&quot;</summary>
        public long ASCheckRestricted_RefID
        {
            get { return m_refASCheckRestricted; }
            set { SetChanged(MemberSchema.ASCheckRestricted, m_refASCheckRestricted, value); m_refASCheckRestricted=value; }
        }

        /// <summary>Standard constructor</summary>
        public JobWDChecker()
        {
            m_refASCheckRestricted = 0;
            }

        /// <summary>Copy constructor</summary> 
        public JobWDChecker(JobWDChecker other): base(other)
        {
        }

        /// <summary>Class Schema</summary> 
        public static Rfl.SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

        /// <summary>Class Schema object for this particular class </summary> 
        public static Rfl.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>Type of the Schema object for this particular class</summary>
        public override Rfl.SellenorRFLSchema Schema { get { return _schema; } }

        /// <summary>Explicit typed clone function</summary> 
        public JobWDChecker Clone() { return (JobWDChecker)CloneRFL(); }

        /// <summary>Implementation of clone</summary>
        public override Rfl.SellenorReflection CloneRFL() { return new JobWDChecker(this); }

        /// <summary>
        /// Factory given to SellenorRFLSchema.Create; new instances start with no linked
        /// ActionSequence ID, that is 0.
        /// </summary>
        private static Rfl.SellenorReflection CreateRFL() { return new JobWDChecker(); }

        /// <summary>Class schema implementation</summary> 
        public class MemberSchema: JobBase.MemberSchema
        {

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement ASCheckRestricted
            {
                get;
                internal set;
            }

            /// <summary>Standard constructor</summary>
            public MemberSchema() { }
        }

        /// <summary>Initializing static schema</summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created once with class key jowdch, even on calls that skip
            // adding members.
            if (_schema == null) {
                _schema = Rfl.SellenorRFLSchema.Create(CreateRFL, @"jowdch", nameof(JobWDChecker), @"urn:schemas:group-ag:content-classes:jobwdchecker", nameof(JobWDChecker), typeof(JobWDChecker).Namespace);
            }
            // Skipped when ignoreInitialization is true or when Complete was already set by an
            // earlier call.
            if (!ignoreInitialization && !_schema.Complete) {
                _schema.Parent = TC.JobBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = @"jowdch";
                // The relation is stored under the column name ASCheckRestricted_RefID, with
                // WDChecker as the name of the reverse reference on ActionSequence.
                MemberSchema.ASCheckRestricted = _schema.AddRelationSchemaElement(typeof(ActionSequence), @"ASCheckRestricted_RefID", TC.ActionSequence.GetRFLClassSchema(true), @"WDChecker");
                MemberSchema.ASCheckRestricted.Tags["aggregate"] = @"aggregate";
                // Uses the same XOR tag value as the ActionSequence relations of JobTrailer and
                // JobUserRequest.
                MemberSchema.ASCheckRestricted.Tags["XOR"] = @"ActionSequence_group1";
                MemberSchema.ASCheckRestricted.Tags["oppositereferencename"] = @"WDChecker";
                MemberSchema.ASCheckRestricted.Tags["poco"] = @"custom_impl";
                MemberSchema.ASCheckRestricted.Tags["gemini::containment"] = @"true";
                MemberSchema.ASCheckRestricted.Tags["gemini::reftype"] = @"single";
                MemberSchema.ASCheckRestricted.Tags["gemini::reversereftype"] = @"single";
_schema.Complete = true;
            }
        }
    }
}
