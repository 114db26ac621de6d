/*
 * Holds the SharePoint connection settings of an external program record and links it to its
 * SharePoint jobs. Each property setter reports the old and new value to SetChanged, passing the
 * matching MemberSchema element, before it stores the value. Jobs are not held in a field; they
 * are read and maintained through Contexts, using this object's DBContext and ObjectID. A single
 * static schema is created on first use, and only a call with ignoreInitialization false fills it
 * with its parent, tags and elements. Until that call runs, every MemberSchema handle is still
 * null.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
    [Obsolete ("Version 24.3, not longer supported")]
    public class EPSharePoint : ExternalProgram
    {
        /// <summary>
        /// Uses new to hide the base class's nested MemberSchema, so EPSharePoint.MemberSchema
        /// exposes both the inherited handles and these. Each static handle starts as null and is
        /// assigned only in InitSchema when it does the full initialization. The setters use these
        /// handles to tell SetChanged which member changed.
        /// </summary>
        public new class MemberSchema : ExternalProgram.MemberSchema
        {
            public static SellenorRFLSchemaElement     IsSPOnline                  { get; internal set; }
            public static SellenorRFLSchemaElement     SPCertificateFilepath       { get; internal set; }
            public static SellenorRFLSchemaElement     SharePointDomain            { get; internal set; }
            public static SellenorRFLSchemaElement     SharePointList              { get; internal set; }
            public static SellenorRFLSchemaElement     SharePointPassword          { get; internal set; }
            public static SellenorRFLSchemaElement     SharePointPort              { get; internal set; }
            public static SellenorRFLSchemaElement     SharePointServer            { get; internal set; }
            public static SellenorRFLSchemaElement     SharePointSite              { get; internal set; }
            public static SellenorRFLSchemaElement     SharePointUser              { get; internal set; }
            public static SellenorRFLSchemaElement     UseSecureConnection         { get; internal set; }
            public static SellenorRFLSchemaElement     Jobs                        { get; internal set; }
        }

        /// <summary>
        /// The backing fields are hidden from the debugger so that only the properties show. The
        /// default constructor gives every field its starting value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool                               m_blnIsSPOnline;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string                             m_wstrSPCertificateFilepath;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string                             m_wstrSharePointDomain;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string                             m_wstrSharePointList;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string                             m_wstrSharePointPassword;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long                               m_lngSharePointPort;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string                             m_wstrSharePointServer;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string                             m_wstrSharePointSite;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string                             m_wstrSharePointUser;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool                               m_blnUseSecureConnection;
        public bool                                IsSPOnline
        {
            get
            {
                return m_blnIsSPOnline;
            }
            set
            {
                // SetChanged runs before the assignment, so it receives the old value still in the
                // field together with the new one. Assigning first would hand it the new value
                // twice. Every setter below follows this same order.
                SetChanged( MemberSchema.IsSPOnline,              m_blnIsSPOnline,              value );
                m_blnIsSPOnline = value;
            }
        }
        /// <summary>
        /// The Obsolete text here matches the "deprecated" tag that InitSchema puts on this
        /// member's schema element. Change both together so the attribute and the schema metadata
        /// agree.
        /// </summary>
        [Obsolete ("Version 13.1; use WebService (WebServiceDefinition).PathToTrustedCertificates instead")]
        public string                              SPCertificateFilepath
        {
            get
            {
                return m_wstrSPCertificateFilepath;
            }
            set
            {
                SetChanged( MemberSchema.SPCertificateFilepath,   m_wstrSPCertificateFilepath,   value );
                m_wstrSPCertificateFilepath = value;
            }
        }
        public string                              SharePointDomain
        {
            get
            {
                return m_wstrSharePointDomain;
            }
            set
            {
                SetChanged( MemberSchema.SharePointDomain,        m_wstrSharePointDomain,        value );
                m_wstrSharePointDomain = value;
            }
        }
        public string                              SharePointList
        {
            get
            {
                return m_wstrSharePointList;
            }
            set
            {
                SetChanged( MemberSchema.SharePointList,          m_wstrSharePointList,          value );
                m_wstrSharePointList = value;
            }
        }
        /// <summary>
        /// InitSchema tags this member's schema element with DBEncrypt "true". The property itself
        /// stores and returns the string exactly as it was assigned.
        /// </summary>
        [Obsolete ("Version 13.1; use WebService (WebServiceDefinition).ServerUserPassword instead")]
        public string                              SharePointPassword
        {
            get
            {
                return m_wstrSharePointPassword;
            }
            set
            {
                SetChanged( MemberSchema.SharePointPassword,      m_wstrSharePointPassword,      value );
                m_wstrSharePointPassword = value;
            }
        }
        /// <summary>
        /// The setter does no range check, so any long, including a negative one, is stored. A new
        /// object starts with 0.
        /// </summary>
        [Obsolete ("Version 13.1; use WebService (WebServiceDefinition).ServerPort instead")]
        public long                                SharePointPort
        {
            get
            {
                return m_lngSharePointPort;
            }
            set
            {
                SetChanged( MemberSchema.SharePointPort,          m_lngSharePointPort,          value );
                m_lngSharePointPort = value;
            }
        }
        [Obsolete ("Version 13.1; use WebService (WebServiceDefinition).ServerName instead")]
        public string                              SharePointServer
        {
            get
            {
                return m_wstrSharePointServer;
            }
            set
            {
                SetChanged( MemberSchema.SharePointServer,        m_wstrSharePointServer,        value );
                m_wstrSharePointServer = value;
            }
        }
        public string                              SharePointSite
        {
            get
            {
                return m_wstrSharePointSite;
            }
            set
            {
                SetChanged( MemberSchema.SharePointSite,          m_wstrSharePointSite,          value );
                m_wstrSharePointSite = value;
            }
        }
        [Obsolete ("Version 13.1; use WebService (WebServiceDefinition).ServerUser instead")]
        public string                              SharePointUser
        {
            get
            {
                return m_wstrSharePointUser;
            }
            set
            {
                SetChanged( MemberSchema.SharePointUser,          m_wstrSharePointUser,          value );
                m_wstrSharePointUser = value;
            }
        }
        [Obsolete ("Version 13.1; use WebService (WebServiceDefinition).UseSecureConnection instead")]
        public bool                                UseSecureConnection
        {
            get
            {
                return m_blnUseSecureConnection;
            }
            set
            {
                SetChanged( MemberSchema.UseSecureConnection,     m_blnUseSecureConnection,     value );
                m_blnUseSecureConnection = value;
            }
        }
        /// <summary>
        /// Each read runs a new Contexts.GetInstances query for the JobSharePoint records whose EP
        /// member equals this ObjectID. Nothing is cached, so two reads can give different results
        /// if the database changed in between.
        /// </summary>
        public SellenorDBCollection<JobSharePoint> Jobs
        {
            get
            {
                return Contexts.GetInstances<JobSharePoint>(DBContext, JobSharePoint.MemberSchema.EP, ObjectID);
            }
            // Assigning replaces the whole set of jobs linked to this object (Set mode),
            // unlike JobsAdd and JobsRemove, which only add or drop the given references.
            set
            {
                Contexts.MaintainInstances<JobSharePoint>(DBContext, value, JobSharePoint.GetRFLClassSchema (true), JobSharePoint.MemberSchema.EP, ObjectID, Contexts.MaintenanceMode.Set);
            }
        }
        public void JobsAdd(SellenorDBCollection<JobSharePoint> others)
        {
            // Only the given jobs are linked to this ObjectID through their EP member. Jobs that
            // are already linked stay as they are.
            Contexts.MaintainInstances<JobSharePoint>(DBContext, others, JobSharePoint.GetRFLClassSchema (true), JobSharePoint.MemberSchema.EP, ObjectID, Contexts.MaintenanceMode.Add);
        }
        public void JobsRemove(SellenorDBCollection<JobSharePoint> others)
        {
            // Only the given jobs are unlinked. All other jobs stay linked, unlike the Jobs
            // setter, which replaces the whole set.
            Contexts.MaintainInstances<JobSharePoint>(DBContext, others, JobSharePoint.GetRFLClassSchema (true), JobSharePoint.MemberSchema.EP, ObjectID, Contexts.MaintenanceMode.Remove);
        }
        /// <summary>
        /// Strings start as "" and not null, the port as 0 and both flags as false. On a fresh
        /// object the getters therefore return no null until a caller assigns one.
        /// </summary>
        public EPSharePoint()
        {
            m_blnIsSPOnline = false;
            m_wstrSPCertificateFilepath = "";
            m_wstrSharePointDomain = "";
            m_wstrSharePointList = "";
            m_wstrSharePointPassword = "";
            m_lngSharePointPort = 0;
            m_wstrSharePointServer = "";
            m_wstrSharePointSite = "";
            m_wstrSharePointUser = "";
            m_blnUseSecureConnection = false;
        }
        /// <summary>
        /// base(other) copies the inherited state first. This constructor then copies each field
        /// directly, bypassing the setters, so no SetChanged call is made for the copied values.
        /// Jobs are not copied; a copy reads its jobs by its own ObjectID.
        /// </summary>
        public EPSharePoint(EPSharePoint other)
            : base    (other)
        {
            m_blnIsSPOnline = other.m_blnIsSPOnline;
            m_wstrSPCertificateFilepath = other.m_wstrSPCertificateFilepath;
            m_wstrSharePointDomain = other.m_wstrSharePointDomain;
            m_wstrSharePointList = other.m_wstrSharePointList;
            m_wstrSharePointPassword = other.m_wstrSharePointPassword;
            m_lngSharePointPort = other.m_lngSharePointPort;
            m_wstrSharePointServer = other.m_wstrSharePointServer;
            m_wstrSharePointSite = other.m_wstrSharePointSite;
            m_wstrSharePointUser = other.m_wstrSharePointUser;
            m_blnUseSecureConnection = other.m_blnUseSecureConnection;
        }
        /// <summary>
        /// Always asks for the fully initialized schema, so reading ClassSchema also sets every
        /// MemberSchema handle.
        /// </summary>
        public static SellenorRFLSchema  ClassSchema
        {
            get
            {
                return GetRFLClassSchema ( false );
            }
        }
        /// <summary>
        /// With true, the method only ensures the schema object exists. That object may still lack
        /// its parent, tags and elements. With false, it fills them in if that has not been done
        /// yet.
        /// </summary>
        public static SellenorRFLSchema  GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema (ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Returns _schema as it is, without calling InitSchema. The value is therefore null until
        /// ClassSchema or GetRFLClassSchema has run at least once.
        /// </summary>
        public override SellenorRFLSchema    Schema
        {
            get
            {
                return _schema;
            }
        }
        /// <summary>
        /// One schema is shared by all instances and is created on the first InitSchema call.
        /// </summary>
        private static SellenorRFLSchema     _schema = null;
        /// <summary>
        /// Works in two guarded stages. Creation happens only while _schema is null. Filling
        /// happens only while Complete is false, and Complete is set only after the last element
        /// has been added.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if ( _schema == null )
            {
                // Passes CreateRFL as the factory so the schema can build new EPSharePoint
                // instances. The class key given here is also written into Tags["classkey"] below.
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "epshapt", "EPSharePoint", "urn:schemas:group-ag:content-classes:epsharepoint", "EPSharePoint", typeof(EPSharePoint).Namespace);
            }
            if ( (!ignoreInitialization) && (!_schema.Complete) )
            {
                // The parent is requested with false, so ExternalProgram's schema is complete
                // before this class's own elements are added after it.
                _schema.Parent =                                               ExternalProgram.GetRFLClassSchema ( false );
                _schema.Tags["classkey"] =                                     "epshapt";
                _schema.Tags["language"] =                                     "lss";
                _schema.Tags["deprecated"] =                                   "Version 24.3, not longer supported";
                // Each AddSchemaElement result is kept in the matching MemberSchema handle. The
                // setters later pass that handle to SetChanged.
                MemberSchema.IsSPOnline =                                      _schema.AddSchemaElement(  typeof(bool),                "IsSPOnline",              0 );
                MemberSchema.SPCertificateFilepath =                           _schema.AddSchemaElement(  typeof(string),              "SPCertificateFilepath",   0 );
                MemberSchema.SPCertificateFilepath.Tags["deprecated"] =                                   "Version 13.1; use WebService (WebServiceDefinition).PathToTrustedCertificates instead";
                MemberSchema.SharePointDomain =                                _schema.AddSchemaElement(  typeof(string),              "SharePointDomain",        0 );
                MemberSchema.SharePointList =                                  _schema.AddSchemaElement(  typeof(string),              "SharePointList",          0 );
                MemberSchema.SharePointPassword =                              _schema.AddSchemaElement(  typeof(string),              "SharePointPassword",      0 );
                // Sets DBEncrypt on the schema element only. The field and the property are not
                // affected by this tag.
                MemberSchema.SharePointPassword.Tags["DBEncrypt"] =                                       "true";
                MemberSchema.SharePointPassword.Tags["deprecated"] =                                      "Version 13.1; use WebService (WebServiceDefinition).ServerUserPassword instead";
                MemberSchema.SharePointPort =                                  _schema.AddSchemaElement(  typeof(long),                "SharePointPort",          0 );
                MemberSchema.SharePointPort.Tags["deprecated"] =                                          "Version 13.1; use WebService (WebServiceDefinition).ServerPort instead";
                MemberSchema.SharePointServer =                                _schema.AddSchemaElement(  typeof(string),              "SharePointServer",        0 );
                MemberSchema.SharePointServer.Tags["deprecated"] =                                        "Version 13.1; use WebService (WebServiceDefinition).ServerName instead";
                MemberSchema.SharePointSite =                                  _schema.AddSchemaElement(  typeof(string),              "SharePointSite",          0 );
                MemberSchema.SharePointUser =                                  _schema.AddSchemaElement(  typeof(string),              "SharePointUser",          0 );
                MemberSchema.SharePointUser.Tags["deprecated"] =                                          "Version 13.1; use WebService (WebServiceDefinition).ServerUser instead";
                MemberSchema.UseSecureConnection =                             _schema.AddSchemaElement(  typeof(bool),                "UseSecureConnection",     0 );
                MemberSchema.UseSecureConnection.Tags["deprecated"] =                                     "Version 13.1; use WebService (WebServiceDefinition).UseSecureConnection instead";
                // Jobs is added as a pure relation with no backing field. "EP" names the reference
                // on the job side and matches the JobSharePoint.MemberSchema.EP that the Jobs
                // property filters on.
                MemberSchema.Jobs =                                            _schema.AddPureRelationElement( "Jobs", JobSharePoint.GetRFLClassSchema ( true ), "EP", "" );
                // multi on this side and single in reverse: one EPSharePoint can have many jobs,
                // and each job refers to a single EPSharePoint.
                MemberSchema.Jobs.Tags["gemini::reftype"] =                                               "multi";
                MemberSchema.Jobs.Tags["gemini::reversereftype"] =                                        "single";
                // Set last, so that later calls with false skip the filling stage only once every
                // element above is in place.
                _schema.Complete =                                             true;
            }
        }
        public EPSharePoint Clone()
        {
            // The cast holds as long as CloneRFL returns an EPSharePoint, which the override below
            // does through the copy constructor.
            return (EPSharePoint) CloneRFL();
        }
        public override SellenorReflection    CloneRFL()
        {
            // Builds the copy through the copy constructor, so it bypasses SetChanged and gets no
            // jobs copied.
            return new EPSharePoint ( this );
        }
        private static SellenorReflection     CreateRFL()
        {
            // The schema's factory calls this method. It uses the default constructor, so a
            // created instance starts with empty strings, port 0 and both flags false.
            return new EPSharePoint();
        }
    }
}
