/*
 * Maps a health check record. It holds six scalar settings (two longs, two flags and two address
 * strings), each kept in a field and change-tracked through SetChanged. It also holds a one-to-one
 * link to a ToolServer. The server link has no field on this class: it is held on the ToolServer
 * side in its HealthChecking member. Reading Server therefore queries DBContext, and writing it
 * updates the servers involved. InitSchema builds the static schema lazily, and ClassSchema or
 * GetRFLClassSchema reaches it.
 */
namespace TC
{
    public class HealthCheck: SellenorDBEntityTC
    {
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;
        /// <summary>
        /// The first call always creates the schema object. Members are added only when
        /// ignoreInitialization is false and the schema is not Complete. ToolServer is asked with
        /// true, because only its schema object is needed here.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if(_schema == null)
            {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "hc", "HealthCheck", "urn:schemas:group-ag:content-classes:healthcheck", "HealthCheck", typeof(HealthCheck).Namespace);
            }
            if(ignoreInitialization == false && _schema.Complete == false)
            {
                // The parent is built fully before these members. Complete is set last, so a
                // repeated call with false adds nothing twice.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "hc";
                // Each of the six scalar elements maps to one field below, and each setter passes
                // its element to SetChanged.
                MemberSchema.AlertAfterCountWaitingPeriods = _schema.AddSchemaElement(typeof(long), "AlertAfterCountWaitingPeriods",0);
                MemberSchema.DeleteMail = _schema.AddSchemaElement(typeof(bool), "DeleteMail",0);
                MemberSchema.Enabled = _schema.AddSchemaElement(typeof(bool), "Enabled",0);
                MemberSchema.ListenAddress = _schema.AddSchemaElement(typeof(string), "ListenAddress",0);
                MemberSchema.SendAddress = _schema.AddSchemaElement(typeof(string), "SendAddress",0);
                MemberSchema.WaitingPeriodSec = _schema.AddSchemaElement(typeof(long), "WaitingPeriodSec",0);
                // Registered as a pure relation tagged generated and single both ways. It names
                // ToolServer's HealthChecking member, which the Server property reads.
                MemberSchema.Server = _schema.AddPureRelationElement("Server", ToolServer.GetRFLClassSchema(true), "HealthChecking", string.Empty);
                MemberSchema.Server.Tags["gemini::generated"] = "true"; 
                MemberSchema.Server.Tags["gemini::reftype"] = "single"; 
                MemberSchema.Server.Tags["gemini::reversereftype"] = "single";
                _schema.Complete = true;
            }
        }


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngAlertAfterCountWaitingPeriods;
        public long AlertAfterCountWaitingPeriods
        {
            get
            {
                return m_lngAlertAfterCountWaitingPeriods;
            }
            set
            {
                // SetChanged is called while the field still holds the old value, so it sees both
                // old and new values.
                SetChanged(MemberSchema.AlertAfterCountWaitingPeriods, m_lngAlertAfterCountWaitingPeriods, value);

                m_lngAlertAfterCountWaitingPeriods = value;
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnDeleteMail;
        public bool DeleteMail
        {
            get
            {
                return m_blnDeleteMail;
            }
            set
            {
                SetChanged(MemberSchema.DeleteMail, m_blnDeleteMail, value);

                m_blnDeleteMail = value;
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnEnabled;
        public bool Enabled
        {
            get
            {
                return m_blnEnabled;
            }
            set
            {
                SetChanged(MemberSchema.Enabled, m_blnEnabled, value);

                m_blnEnabled = value;
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrListenAddress;
        public string ListenAddress
        {
            get
            {
                return m_wstrListenAddress;
            }
            set
            {
                SetChanged(MemberSchema.ListenAddress, m_wstrListenAddress, value);

                m_wstrListenAddress = value;
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrSendAddress;
        public string SendAddress
        {
            get
            {
                return m_wstrSendAddress;
            }
            set
            {
                SetChanged(MemberSchema.SendAddress, m_wstrSendAddress, value);

                m_wstrSendAddress = value;
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngWaitingPeriodSec;
        public long WaitingPeriodSec
        {
            get
            {
                return m_lngWaitingPeriodSec;
            }
            set
            {
                SetChanged(MemberSchema.WaitingPeriodSec, m_lngWaitingPeriodSec, value);

                m_lngWaitingPeriodSec = value;
            }
        }

        /// <summary>
        /// Nothing is stored here. The getter asks DBContext for the ToolServer whose
        /// HealthChecking refers to this ObjectID.
        /// </summary>
        public ToolServer Server
        {
            get
            {
              return MelvoRa.Gemini.Contexts.GetInstanceFrom<ToolServer>(DBContext, ToolServer.MemberSchema.HealthChecking, this.ObjectID);
            }
            set
            {
                // Example: if server A is linked and B is assigned, A.HealthChecking is set to
                // null and then B.HealthChecking is set to this. Assigning null only clears A.
                // Assigning A again skips the clearing because old and value are the same object,
                // then sets A.HealthChecking once more.
                ToolServer old = Server;
                // The casts to object make these reference comparisons, so no == operator defined
                // for ToolServer takes part.
                if((object)old != (object)value && (object)old != null)
                {
                    old.HealthChecking = null;
                }

                if((object)value != null)
                { 
                    value.HealthChecking = this;
                }
            }
        }

        /// <summary>
        /// Counts start at 0, flags at false and addresses at empty strings.
        /// </summary>
        public HealthCheck()
        {
            m_lngAlertAfterCountWaitingPeriods = 0;
            m_blnDeleteMail = false;
            m_blnEnabled = false;
            m_wstrListenAddress = "";
            m_wstrSendAddress = "";
            m_lngWaitingPeriodSec = 0;
        }

        /// <summary>
        /// Copies all six scalars. The server link lives on the ToolServer, so the copy has none of
        /// its own.
        /// </summary>
        public HealthCheck(HealthCheck other) : base(other)
        {
            m_lngAlertAfterCountWaitingPeriods = other.m_lngAlertAfterCountWaitingPeriods;
            m_blnDeleteMail = other.m_blnDeleteMail;
            m_blnEnabled = other.m_blnEnabled;
            m_wstrListenAddress = other.m_wstrListenAddress;
            m_wstrSendAddress = other.m_wstrSendAddress;
            m_lngWaitingPeriodSec = other.m_lngWaitingPeriodSec;
      }
        public static new MelvoRa.Gemini.SellenorRFLSchema ClassSchema
        {
            get {
                return GetRFLClassSchema(false);
            }
        }
        new public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema; 
        }
        /// <summary>
        /// Returns the static schema as it stands, without calling InitSchema.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            get {
                return _schema; 
            }
        }


        public HealthCheck Clone()
        {
            return (HealthCheck)CloneRFL();
        }
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new HealthCheck(this);
        }
        /// <summary>
        /// Passed to SellenorRFLSchema.Create as the factory for new instances.
        /// </summary>
        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new HealthCheck();
        }

        /// <summary>
        /// Hides the base MemberSchema. Its static elements stay null until InitSchema fills them.
        /// </summary>
        public new class MemberSchema: SellenorDBEntityTC.MemberSchema
        {
            public static MelvoRa.Gemini.SellenorRFLSchemaElement AlertAfterCountWaitingPeriods {get; internal set;}
            public static MelvoRa.Gemini.SellenorRFLSchemaElement DeleteMail {get; internal set;}
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Enabled {get; internal set;}
            public static MelvoRa.Gemini.SellenorRFLSchemaElement ListenAddress {get; internal set;}
            public static MelvoRa.Gemini.SellenorRFLSchemaElement SendAddress {get; internal set;}
            public static MelvoRa.Gemini.SellenorRFLSchemaElement WaitingPeriodSec {get; internal set;}
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Server{get; internal set;}
        }
    }
}
