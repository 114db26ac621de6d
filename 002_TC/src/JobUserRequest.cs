/*
 * Defines a job type derived from JobBase whose only own member is a reference to an
 * ActionSequence, stored as an object ID. The typed property resolves that ID through DBContext on
 * each read and stores the ID of an assigned object, while the _RefID property exposes the raw
 * number; both report changes to SetChanged under the same schema element. The static schema is
 * created lazily and filled once with this relation, tagged as contained and one-to-one.
 */
using Rfl = MelvoRa.Gemini;

namespace TC
{

    /// <summary>Class JobUserRequest</summary>
    public class JobUserRequest : JobBase
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refASUserRequest;
        private static Rfl.SellenorRFLSchema _schema;

        /// <summary>Property &quot;ASUserRequest&quot;</summary>
        public ActionSequence ASUserRequest
        {
            get { return Rfl.Contexts.GetInstance<ActionSequence>(DBContext, m_refASUserRequest); }
            set {
                var lngID = Rfl.Contexts.GetObjectID(value);
                // SetChanged is given the old ID, so it must run before the field is overwritten
                // on the next line.
                SetChanged(MemberSchema.ASUserRequest, m_refASUserRequest, lngID);
                m_refASUserRequest= lngID;
            }
        }

        /// <summary>Property &quot;ASUserRequest_RefID&quot;</summary>
        public long ASUserRequest_RefID
        {
            get { return m_refASUserRequest; }
            set { SetChanged(MemberSchema.ASUserRequest, m_refASUserRequest, value); m_refASUserRequest=value; }
        }

        /// <summary>Standard constructor</summary>
        public JobUserRequest()
        {
            m_refASUserRequest = 0;
            }

        /// <summary>Copy constructor</summary> 
        public JobUserRequest(JobUserRequest other): base(other)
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
        public JobUserRequest Clone() { return (JobUserRequest)CloneRFL(); }

        /// <summary>Implementation of clone</summary>
        public override Rfl.SellenorReflection CloneRFL() { return new JobUserRequest(this); }

        /// <summary>
        /// Factory passed to SellenorRFLSchema.Create so the schema can produce empty instances
        /// with the reference ID at 0.
        /// </summary>
        private static Rfl.SellenorReflection CreateRFL() { return new JobUserRequest(); }

        /// <summary>Class schema implementation</summary> 
        public class MemberSchema: JobBase.MemberSchema
        {

            /// <summary>Member schema element access</summary>		
            public static Rfl.SellenorRFLSchemaElement ASUserRequest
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
            if (_schema == null) {
                _schema = Rfl.SellenorRFLSchema.Create(CreateRFL, @"jour", nameof(JobUserRequest), @"urn:schemas:group-ag:content-classes:jobuserrequest", nameof(JobUserRequest), typeof(JobUserRequest).Namespace);
            }
            // Members are added only when population is requested and not yet done; Complete is
            // set last, so this block runs once.
            if (!ignoreInitialization && !_schema.Complete) {
                _schema.Parent = TC.JobBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = @"jour";
                // Of the job classes here, only this schema carries a language tag, with the value
                // lss.
                _schema.Tags["language"] = @"lss";
                MemberSchema.ASUserRequest = _schema.AddRelationSchemaElement(typeof(ActionSequence), @"ASUserRequest_RefID", TC.ActionSequence.GetRFLClassSchema(true), @"UserRequest");
                MemberSchema.ASUserRequest.Tags["aggregate"] = @"aggregate";
                // The XOR tag value is shared with the ActionSequence relations of JobTrailer and
                // JobWDChecker.
                MemberSchema.ASUserRequest.Tags["XOR"] = @"ActionSequence_group1";
                MemberSchema.ASUserRequest.Tags["oppositereferencename"] = @"UserRequest";
                // This relation is tagged LNDEmbedded, while the matching relations in the other
                // two job classes carry a poco tag instead.
                MemberSchema.ASUserRequest.Tags["LNDEmbedded"] = @"true";
                MemberSchema.ASUserRequest.Tags["gemini::containment"] = @"true";
                MemberSchema.ASUserRequest.Tags["gemini::reftype"] = @"single";
                MemberSchema.ASUserRequest.Tags["gemini::reversereftype"] = @"single";
_schema.Complete = true;
            }
        }
    }
}
