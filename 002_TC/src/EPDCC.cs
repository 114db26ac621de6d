/*
 * Defines EPDCC, an ExternalProgram content class marked obsolete. It keeps eight scalar settings
 * (AskServer, Password, Port, ReadMailHeader, ReportSpam, Server, UserID, WriteMailHeader) in
 * private fields and exposes two related collections, DCCJobs and SpamCCDCC, which are queried by
 * this object's ObjectID. InitSchema builds the static schema lazily, chains it to the
 * ExternalProgram schema, tags it as deprecated, and registers one element per setting plus the
 * two relations. Each setter reports the old and new value to SetChanged before storing, and the
 * copy constructor carries all eight fields over for CloneRFL.
 */
namespace TC
{
    using System;
    using System.Diagnostics;

    using MelvoRa.Gemini;

    /// <summary>
    /// The false argument makes any use of this type a compiler warning rather than an error; the
    /// same text is written into the schema's deprecated tag.
    /// </summary>
    [Obsolete("Version 14.0; feature DCC removed", false)]
    public class EPDCC : ExternalProgram
    {

        /// <summary>
        /// Static element handles for the eight settings and two relations; InitSchema sets them
        /// and the setters pass them to SetChanged.
        /// </summary>
        public class MemberSchema : ExternalProgram.MemberSchema
        {
            public static SellenorRFLSchemaElement AskServer
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement Password
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement Port
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement ReadMailHeader
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement ReportSpam
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement Server
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement UserID
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement WriteMailHeader
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement DCCJobs
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement SpamCCDCC
            {
                get;
                internal set;
            }
        }

        /// <summary>
        /// Backing fields like this one hold the object's data; DebuggerBrowsable hides them so
        /// debugger views show the properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnAskServer;

        public bool AskServer
        {
            get
            {
                return this.m_blnAskServer;
            }
            set
            {
                // SetChanged receives the old value before the field is replaced; assigning first
                // would make old and new equal.
                base.SetChanged(MemberSchema.AskServer, this.m_blnAskServer, value);
                this.m_blnAskServer = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrPassword;

        /// <summary>
        /// The parameterless constructor starts this as an empty string rather than null, as it
        /// does for Server and UserID.
        /// </summary>
        public string Password
        {
            get
            {
                return this.m_wstrPassword;
            }
            set
            {
                base.SetChanged(MemberSchema.Password, this.m_wstrPassword, value);
                this.m_wstrPassword = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngPort;

        /// <summary>
        /// Held as a 64-bit value to match the Int64 element registered for it in InitSchema;
        /// starts at 0.
        /// </summary>
        public long Port
        {
            get
            {
                return this.m_lngPort;
            }
            set
            {
                base.SetChanged(MemberSchema.Port, this.m_lngPort, value);
                this.m_lngPort = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnReadMailHeader;

        public bool ReadMailHeader
        {
            get
            {
                return this.m_blnReadMailHeader;
            }
            set
            {
                base.SetChanged(MemberSchema.ReadMailHeader, this.m_blnReadMailHeader, value);
                this.m_blnReadMailHeader = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnReportSpam;

        public bool ReportSpam
        {
            get
            {
                return this.m_blnReportSpam;
            }
            set
            {
                base.SetChanged(MemberSchema.ReportSpam, this.m_blnReportSpam, value);
                this.m_blnReportSpam = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrServer;

        public string Server
        {
            get
            {
                return this.m_wstrServer;
            }
            set
            {
                base.SetChanged(MemberSchema.Server, this.m_wstrServer, value);
                this.m_wstrServer = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrUserID;
        public string UserID
        {
            get
            {
                return this.m_wstrUserID;
            }
            set
            {
                base.SetChanged(MemberSchema.UserID, this.m_wstrUserID, value);
                this.m_wstrUserID = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnWriteMailHeader;
        public bool WriteMailHeader
        {
            get
            {
                return this.m_blnWriteMailHeader;
            }
            set
            {
                base.SetChanged(MemberSchema.WriteMailHeader, this.m_blnWriteMailHeader, value);
                this.m_blnWriteMailHeader = value;
            }
        }

        /// <summary>
        /// Per-class static container, separate from the parent's and shared by all EPDCC
        /// instances.
        /// </summary>
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Not stored on this object. Reads query JobDCC instances whose DCCProg member equals this
        /// ObjectID, and writes pass the collection to MaintainInstances in Set mode for that
        /// member.
        /// </summary>
        public SellenorDBCollection<JobDCC> DCCJobs
        {
            get
            {
                return Contexts.GetInstances<JobDCC>(base.DBContext, JobDCC.MemberSchema.DCCProg, base.ObjectID);
            }
            set
            {
                Contexts.MaintainInstances(base.DBContext, value, JobDCC.GetRFLClassSchema(true), JobDCC.MemberSchema.DCCProg, base.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }

        /// <summary>
        /// The Add and Remove variants use the same relation and differ from the setter only in the
        /// mode passed.
        /// </summary>
        public void DCCJobsAdd(SellenorDBCollection<JobDCC> others)
        {
            Contexts.MaintainInstances(base.DBContext, others, JobDCC.GetRFLClassSchema(true), JobDCC.MemberSchema.DCCProg, base.ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void DCCJobsRemove(SellenorDBCollection<JobDCC> others)
        {
            Contexts.MaintainInstances(base.DBContext, others, JobDCC.GetRFLClassSchema(true), JobDCC.MemberSchema.DCCProg, base.ObjectID, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// The type is qualified with TC. because inside this class the bare name SpamCCDCC means
        /// this property; entries link back through their own DCCProg member.
        /// </summary>
        public SellenorDBCollection<SpamCCDCC> SpamCCDCC
        {
            get
            {
                return Contexts.GetInstances<SpamCCDCC>(base.DBContext, TC.SpamCCDCC.MemberSchema.DCCProg, base.ObjectID);
            }
            set
            {
                Contexts.MaintainInstances(base.DBContext, value, TC.SpamCCDCC.GetRFLClassSchema(true), TC.SpamCCDCC.MemberSchema.DCCProg, base.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }

        public void SpamCCDCCAdd(SellenorDBCollection<SpamCCDCC> others)
        {
            Contexts.MaintainInstances(base.DBContext, others, TC.SpamCCDCC.GetRFLClassSchema(true), TC.SpamCCDCC.MemberSchema.DCCProg, base.ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void SpamCCDCCRemove(SellenorDBCollection<SpamCCDCC> others)
        {
            Contexts.MaintainInstances(base.DBContext, others, TC.SpamCCDCC.GetRFLClassSchema(true), TC.SpamCCDCC.MemberSchema.DCCProg, base.ObjectID, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// The null check creates the container once with CreateRFL as factory. The second stage
        /// runs only for ignoreInitialization false while Complete is false; it chains the parent,
        /// adds tags and members, and sets Complete, so repeat calls do nothing more. With true,
        /// the container may come back without members.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            // Skip, if content class is already initialized
            // --
            if ((_schema == null)==true)
            {
                // Create a new schema container
                // --
                _schema = SellenorRFLSchema.Create(
                    CreateRFL, 
                    "epdcc",
                    "EPDCC",
                    "urn:schemas:group-ag:content-classes:epdcc",
                    "EPDCC",
                    typeof(EPDCC).Namespace);
            }

            // Create the schema if forced by parameter, or initialize if not yet done
            // --
            if ((ignoreInitialization == false) && (_schema.Complete == false))
            {
                // Chain to parent schema container
                // --
                _schema.Parent = ExternalProgram.GetRFLClassSchema(false);

                // Add classkey tag
                // --
                _schema.Tags["classkey"] = "epdcc";
                // Marks the schema itself as deprecated with the same text as the Obsolete
                // attribute, and adds an ignore_language tag.
                _schema.Tags["deprecated"] = "Version 14.0; feature DCC removed";
                _schema.Tags["ignore_language"] = "vb";


                // ----
                // Add member schema
                // ----
                MemberSchema.AskServer = _schema.AddSchemaElement(typeof(System.Boolean), "AskServer", 0);
                // Each setting is registered under its property's name with the CLR type of its
                // backing field: Boolean for the flags, String for the texts, Int64 for Port.
                MemberSchema.Password = _schema.AddSchemaElement(typeof(System.String), "Password", 0);
                MemberSchema.Port = _schema.AddSchemaElement(typeof(System.Int64), "Port", 0);
                MemberSchema.ReadMailHeader = _schema.AddSchemaElement(typeof(System.Boolean), "ReadMailHeader", 0);
                MemberSchema.ReportSpam = _schema.AddSchemaElement(typeof(System.Boolean), "ReportSpam", 0);
                MemberSchema.Server = _schema.AddSchemaElement(typeof(System.String), "Server", 0);
                MemberSchema.UserID = _schema.AddSchemaElement(typeof(System.String), "UserID", 0);
                MemberSchema.WriteMailHeader = _schema.AddSchemaElement(typeof(System.Boolean), "WriteMailHeader", 0);
                // Pure relation with no value on this class: the link lives in each JobDCC's
                // DCCProg member, which the DCCJobs getter filters on, with many jobs per program
                // and one program per job.
                MemberSchema.DCCJobs = _schema.AddPureRelationElement(
                    "DCCJobs", 
                    JobDCC.GetRFLClassSchema(true), 
                    "DCCProg", 
                    string.Empty);
                MemberSchema.DCCJobs.Tags["gemini::reftype"] = "multi";
                MemberSchema.DCCJobs.Tags["gemini::reversereftype"] = "single";
                // Built like DCCJobs, but over SpamCCDCC objects, whose DCCProg member points back
                // to this program.
                MemberSchema.SpamCCDCC = _schema.AddPureRelationElement(
                    "SpamCCDCC", 
                    TC.SpamCCDCC.GetRFLClassSchema(true), 
                    "DCCProg", 
                    string.Empty);
                MemberSchema.SpamCCDCC.Tags["gemini::reftype"] = "multi";
                MemberSchema.SpamCCDCC.Tags["gemini::reversereftype"] = "single";

                // Mark as completely initialized
                // --
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Gives every setting a defined start: false flags, port 0 and empty strings.
        /// </summary>
        public EPDCC()
        {
            this.m_blnAskServer = false;
            this.m_wstrPassword = "";
            this.m_lngPort = 0;
            this.m_blnReadMailHeader = false;
            this.m_blnReportSpam = false;
            this.m_wstrServer = "";
            this.m_wstrUserID = "";
            this.m_blnWriteMailHeader = false;
            return;
        }

        /// <summary>
        /// Always returns the complete schema by passing false.
        /// </summary>
        new public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Forwards the flag to InitSchema and returns the static container.
        /// </summary>
        public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Copies all eight settings straight into the fields, bypassing the setters, so no
        /// SetChanged call is made for them; the strings are immutable, so sharing them with the
        /// source is enough.
        /// </summary>
        public EPDCC(EPDCC other) : 
            base(other)
        {
            this.m_blnAskServer = other.m_blnAskServer;
            this.m_wstrPassword = other.m_wstrPassword;
            this.m_lngPort = other.m_lngPort;
            this.m_blnReadMailHeader = other.m_blnReadMailHeader;
            this.m_blnReportSpam = other.m_blnReportSpam;
            this.m_wstrServer = other.m_wstrServer;
            this.m_wstrUserID = other.m_wstrUserID;
            this.m_blnWriteMailHeader = other.m_blnWriteMailHeader;
        }

        /// <summary>
        /// Typed wrapper over CloneRFL, which builds a new EPDCC through the copy constructor.
        /// </summary>
        new public EPDCC Clone()
        {
            return ((EPDCC)this.CloneRFL());
        }

        public override SellenorReflection CloneRFL()
        {
            return new EPDCC(this);
        }

        /// <summary>
        /// Factory given to SellenorRFLSchema.Create for building empty instances.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new EPDCC();
        }

        /// <summary>
        /// Returns the static container without running InitSchema.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get { return _schema; }
        }
    }
}
