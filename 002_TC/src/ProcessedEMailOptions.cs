using MelvoRa.Gemini;

namespace TC
{
    // This class stores the content-class descriptions that assign the
    // attributes of the object
    public class ProcessedEMailOptions : SellenorDBEntityTC
    {
        #region RFL Schema
        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            // Holds the reflection elements for the members of this class
            public static SellenorRFLSchemaElement EMailType { get; internal set; }
        }

        // Holds the schema after initialization
        private static SellenorRFLSchema _schema = null;

        // Helper function to initialize the meta scheme
        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created only once. Members are added later, on the first call
            // that does not ignore initialization.
            if (_schema == null)
            {
                // Create the schema
                _schema = SellenorRFLSchema.Create(CreateRFL, "procemailopt",
                    "ProcessedEMailOptions",
                    "urn:schemas:group-ag:content-classes:processedemailoptions",
                    "ProcessedEMailOptions",
                    typeof(ProcessedEMailOptions).Namespace);
            }
            // The Complete flag makes sure EMailType is registered a single time, whatever order
            // the callers use.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // The parent comes first so that the base entity members are part of this schema.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "procemailopt";

                // Add all the members of this class to the scheme
                MemberSchema.EMailType = _schema.AddSchemaElement(
                        typeof(long), "EMailType") as SellenorRFLSchemaElement;
                // The value is stored as a long, but the tag links it to the ProcessedEMailType
                // enum so tools can show names.
                MemberSchema.EMailType.Tags["gemini::enumtypename"] = "ProcessedEMailType";
                _schema.Complete = true;
            }
        }
        #endregion

        #region SellenorReflection members
        #region Members

        #region EMailType
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_enuEMailType;

        public long EMailType
        {
            get { return m_enuEMailType; }
            set
            {
                // Change tracking has to see the old value, so SetChanged runs before the
                // assignment.
                SetChanged(MemberSchema.EMailType, m_enuEMailType, value);
                m_enuEMailType = value;
            }
        }
        #endregion
        #endregion

        public ProcessedEMailOptions()
        {
            m_enuEMailType = 0L;
            // New options start with EMailType 1.
            m_enuEMailType = 1;
        }

        // Copy ctor
        public ProcessedEMailOptions(ProcessedEMailOptions other)
            : base(other)
        {
            m_enuEMailType = other.m_enuEMailType;
        }

        #region Infrastructure

        // Holds the class scheme
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        // Virtual accessor elements: These are necessary to provide an illusion
        // to the RFL functions to turn members of this class into dynamic data
        // that can be addressed via a different mechanism than a variable
        public override SellenorRFLSchema Schema { get { return _schema; } }

        // virtual clone function
        public new ProcessedEMailOptions Clone()
        {
            // CloneRFL always returns a ProcessedEMailOptions here, so this cast cannot fail.
            return (ProcessedEMailOptions)this.CloneRFL();
        }
        public override SellenorReflection CloneRFL()
        {
            return new ProcessedEMailOptions(this);
        }

        // virtual instantiate function
        private static SellenorReflection CreateRFL()
        {
            // This is the factory that the schema uses to create blank instances.
            return new ProcessedEMailOptions();
        }
        #endregion
        #endregion
    }
}
