/*
 * Describes a collector entity that extends CollectorInfoBase with single references to one
 * ToolDomain and one ToolServer, each held as a long object id. Reads of Domain or Server resolve
 * the id through Contexts each time. Every setter passes the old and new id to SetChanged and only
 * then stores the new one. The static schema is created on first request and completed on a full
 * request, when it is linked to the base schema and gets two relation elements labelled
 * RQCollector. Their handles sit in MemberSchema, and the setters use them. Before that completion
 * the handles are null, and the setters hand null to SetChanged.
 */
using MelvoRa.Gemini;

namespace TC
{
    public class CollectorInfoRQ : CollectorInfoBase
    {
        #region Data Members
        /// <summary>
        /// Id of the related ToolDomain. It is 0 after default construction.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refDomain;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refServer;
        /// <summary>
        /// Separate from the base class's _schema, so instances report the CollectorInfoRQ schema.
        /// </summary>
        private static SellenorRFLSchema _schema;
        #endregion

        public ToolDomain Domain
        {
            get { return Contexts.GetInstance<ToolDomain>(DBContext, m_refDomain); }
            set
            {
                // For example, with a stored id of 0 and a new object whose id is 9, SetChanged
                // receives (Domain, 0, 9) before the field becomes 9.
                long lngNewRefID = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Domain, m_refDomain, lngNewRefID);
                m_refDomain = lngNewRefID;
            }
        }
        /// <summary>
        /// Writes the id directly, without a loaded ToolDomain, and still reports the change.
        /// </summary>
        public long Domain_RefID
        {
            get { return m_refDomain; }
            set
            {
                SetChanged(MemberSchema.Domain, m_refDomain, value);
                m_refDomain = value;
            }
        }
        public ToolServer Server
        {
            // Resolved on each read from the current m_refServer.
            get { return Contexts.GetInstance<ToolServer>(DBContext, m_refServer); }
            set
            {
                long lngNewRefID = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Server, m_refServer, lngNewRefID);
                m_refServer = lngNewRefID;
            }
        }
        public long Server_RefID
        {
            get { return m_refServer; }
            set
            {
                SetChanged(MemberSchema.Server, m_refServer, value);
                m_refServer = value;
            }
        }

        #region Construction, Cloning, Schema
        /// <summary>Standard constructor</summary>
        public CollectorInfoRQ()
        {
            m_refDomain = 0;
            m_refServer = 0;
        }

        /// <summary>Standard cloning constructor</summary>
        public CollectorInfoRQ(CollectorInfoRQ other) : base(other)
        {
        }

        /// <summary>Class schema of this class</summary>
        public static SellenorRFLSchema ClassSchema
        {
            // Forces complete initialization before returning.
            get { return GetRFLClassSchema(false); }
        }

        /// <summary>Retreive schema for this class</summary>
        /// <param name="ignoreInitialization">avoid initialization</param>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>Schema of this instance</summary>
        public override SellenorRFLSchema Schema
        {
            // Does not initialize. Returns null until a class-level schema request has happened.
            get { return _schema; }
        }

        /// <summary>Clone this instance</summary>
        public CollectorInfoRQ Clone()
        {
            // The cast succeeds because CloneRFL here constructs a CollectorInfoRQ.
            return (CollectorInfoRQ)CloneRFL();
        }

        /// <summary>Clone function for polymorphism</summary>
        public override SellenorReflection CloneRFL()
        {
            return new CollectorInfoRQ(this);
        }

        /// <summary>Create instance for polymorphism</summary>
        private static SellenorReflection CreateRFL()
        {
            // Used by SellenorRFLSchema.Create as the factory for empty instances.
            return new CollectorInfoRQ();
        }
        #endregion

        /// <summary>
        /// Helper class for simplified and a bit faster access to the schema elements
        /// </summary>
        public new class MemberSchema : CollectorInfoBase.MemberSchema
        {
            /// <summary>
            /// Assigned by InitSchema. The base class's element handles remain reachable through
            /// inheritance.
            /// </summary>
            public static SellenorRFLSchemaElement Domain { get; internal set; }
            public static SellenorRFLSchemaElement Server { get; internal set; }
        }

        #region Internal methods
        /// <summary>
        /// Initialize the class schema
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            // The shell exists after any call, even with ignoreInitialization true, so other
            // schemas can point to it.
            if (null == _schema)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "cirq", "CollectorInfoRQ", "urn:schemas:group-ag:content-classes:collectorinforq", "CollectorInfoRQ", typeof(CollectorInfoRQ).Namespace);
            }
            if (!ignoreInitialization)
            {
                // Complete keeps the element setup to a single run.
                if (!_schema.Complete)
                {
                    // The CollectorInfoBase schema is finished first, so its members come before
                    // these.
                    _schema.Parent = CollectorInfoBase.GetRFLClassSchema(false);
                    _schema.Tags["classkey"] = "cirq";

                    // The ToolDomain schema is requested with true, which in this
                    // GetRFLClassSchema pattern skips its member setup.
                    MemberSchema.Domain = _schema.AddRelationSchemaElement(typeof(ToolDomain), "Domain_RefID", ToolDomain.GetRFLClassSchema(true), "RQCollector");
                    MemberSchema.Domain.Tags["aggregate"] = "aggregate";
                    MemberSchema.Domain.Tags["gemini::reftype"] = "single";
                    MemberSchema.Domain.Tags["gemini::reversereftype"] = "single";

                    MemberSchema.Server = _schema.AddRelationSchemaElement(typeof(ToolServer), "Server_RefID", ToolServer.GetRFLClassSchema(true), "RQCollector");
                    MemberSchema.Server.Tags["aggregate"] = "aggregate";
                    MemberSchema.Server.Tags["gemini::reftype"] = "single";
                    MemberSchema.Server.Tags["gemini::reversereftype"] = "single";

                    // Set after both relation elements and their tags.
                    _schema.Complete = true;
                }
            }
        }
        #endregion
    }
}
