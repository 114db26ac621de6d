/*
 * Holds the update settings for one entity: flags, numbers and strings in private fields, plus
 * links to an ExternalProgram, a ProxyServer and a WebServiceDefinition. InitSchema builds one
 * static schema and registers each member as a schema element. The property setters pass those
 * elements to SetChanged, which keys each recorded change. Value fields and reference ids are
 * stored directly, while the linked objects are resolved from DBContext by id each time they are
 * read. The MemberSchema elements are assigned inside InitSchema, so the setters expect it to have
 * run with ignoreInitialization false first.
 */
using System;
using TC ;
namespace TC
{
	/// <summary>
	///	Represents the class UpdateInfo.
	/// </summary>
    public class UpdateInfo : TC.SellenorDBEntityTC
    {
        /// <summary>
        /// Static handles to each schema element, filled in by InitSchema. They stay null until
        /// InitSchema runs with ignoreInitialization false, and the setters below pass them to
        /// SetChanged as the key for each change.
        /// </summary>
        public class MemberSchema : TC.SellenorDBEntityTC.MemberSchema
        {
            /// <summary>
            /// gets the schema element CanDownload
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement CanDownload { get; internal set; }

            /// <summary>
            /// gets the schema element DaysBeforeOld
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement DaysBeforeOld { get; internal set; }

            /// <summary>
            /// gets the schema element Download
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Download { get; internal set; }

            /// <summary>
            /// gets the schema element DownloadParameterBuiltIn
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement DownloadParameterBuiltIn { get; internal set; }

            /// <summary>
            /// gets the schema element DownloadParameters
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement DownloadParameters { get; internal set; }

            /// <summary>
            /// gets the schema element DownloadUseCustomParam
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement DownloadUseCustomParam { get; internal set; }

            /// <summary>
            /// gets the schema element MayUpdateRarely
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement MayUpdateRarely { get; internal set; }

            /// <summary>
            /// gets the schema element NoUseCheck
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement NoUseCheck { get; internal set; }

            /// <summary>
            /// gets the schema element NotifySuccess
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement NotifySuccess { get; internal set; }

            /// <summary>
            /// gets the schema element ProxySetting
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement ProxySetting { get; internal set; }

            /// <summary>
            /// gets the schema element UpdateCheck
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement UpdateCheck { get; internal set; }

            /// <summary>
            /// gets the schema element UpdateHandler
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement UpdateHandler { get; internal set; }

            /// <summary>
            /// gets the schema element UpdateInterval
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement UpdateInterval { get; internal set; }

            /// <summary>
            /// gets the schema element UpdateParameter
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement UpdateParameter { get; internal set; }

            /// <summary>
            /// gets the schema element UpdateParameterBuiltIn
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement UpdateParameterBuiltIn { get; internal set; }

            /// <summary>
            /// gets the schema element UpdateTimeout
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement UpdateTimeout { get; internal set; }

            /// <summary>
            /// gets the schema element UpdateTimes
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement UpdateTimes { get; internal set; }

            /// <summary>
            /// gets the schema element UpdateUseCustomParam
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement UpdateUseCustomParam { get; internal set; }

            /// <summary>
            /// gets the schema element UseUpdateTimes
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement UseUpdateTimes { get; internal set; }
            /// <summary>
            /// gets the schema element EPUpdate
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement EPUpdate { get; internal set; }
            /// <summary>
            /// gets the schema element Proxy
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Proxy { get; internal set; }
            /// <summary>
            /// gets the schema element WebService
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement WebService { get; internal set; }
        }

        /// <summary>
        /// One schema object shared by every UpdateInfo instance. It is created on the first
        /// InitSchema call and filled with elements while Complete is unset.
        /// </summary>
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;

        /// <summary>
        /// Works in two phases. Any first call creates the empty schema object, while the parent,
        /// the tags and the elements are added only when ignoreInitialization is false and Complete
        /// is not yet set. Passing true is how this method reaches the schemas of ExternalProgram,
        /// ProxyServer and WebServiceDefinition below, getting their schema objects without forcing
        /// their elements to be built.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // CreateRFL is handed in as the factory, so the schema can make blank instances
                // through the parameterless constructor, with its defaults.
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "upin" , "UpdateInfo", 
                    "urn:schemas:group-ag:content-classes:updateinfo" , "UpdateInfo", typeof(UpdateInfo).Namespace
                );
            }
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Passing false here fully initialises the base class schema before this one adds
                // its own elements.
                _schema.Parent =  SellenorDBEntityTC.GetRFLClassSchema(false) ;
                 _schema.Tags["classkey"]= "upin";  

                MemberSchema.CanDownload = _schema.AddSchemaElement( typeof(System.Boolean), "CanDownload", 0 );

                MemberSchema.DaysBeforeOld = _schema.AddSchemaElement( typeof(System.Int64), "DaysBeforeOld", 0 );

                MemberSchema.Download = _schema.AddSchemaElement( typeof(System.Boolean), "Download", 0 );

                MemberSchema.DownloadParameterBuiltIn = 
                     _schema.AddSchemaElement( typeof(System.String), "DownloadParameterBuiltIn", 0 );

                MemberSchema.DownloadParameters = _schema.AddSchemaElement( typeof(System.String), "DownloadParameters", 0 );

                MemberSchema.DownloadUseCustomParam = 
                     _schema.AddSchemaElement( typeof(System.Boolean), "DownloadUseCustomParam", 0 );

                MemberSchema.MayUpdateRarely = _schema.AddSchemaElement( typeof(System.Boolean), "MayUpdateRarely", 0 );

                MemberSchema.NoUseCheck = _schema.AddSchemaElement( typeof(System.Boolean), "NoUseCheck", 0 );

                MemberSchema.NotifySuccess = _schema.AddSchemaElement( typeof(System.Boolean), "NotifySuccess", 0 );

                MemberSchema.ProxySetting = _schema.AddSchemaElement( typeof(System.Int64), "ProxySetting", 0 );
                 // The element stays typed as Int64 to match the long property; the tag only
                 // records the enum type name beside it.
                 MemberSchema.ProxySetting.Tags["gemini::enumtypename"]= "ProxySettings";  

                MemberSchema.UpdateCheck = _schema.AddSchemaElement( typeof(System.Boolean), "UpdateCheck", 0 );

                MemberSchema.UpdateHandler = _schema.AddSchemaElement( typeof(System.Int64), "UpdateHandler", 0 );
                 // UpdateHandler is handled the same way as ProxySetting: an Int64 element
                 // carrying an enum type name in its tags.
                 MemberSchema.UpdateHandler.Tags["gemini::enumtypename"]= "UpdateHandlerType";  

                MemberSchema.UpdateInterval = _schema.AddSchemaElement( typeof(System.Int64), "UpdateInterval", 0 );

                MemberSchema.UpdateParameter = _schema.AddSchemaElement( typeof(System.String), "UpdateParameter", 0 );

                MemberSchema.UpdateParameterBuiltIn = 
                     _schema.AddSchemaElement( typeof(System.String), "UpdateParameterBuiltIn", 0 );

                MemberSchema.UpdateTimeout = _schema.AddSchemaElement( typeof(System.Int64), "UpdateTimeout", 0 );

                // Among the AddSchemaElement calls here, UpdateTimes is the only element whose
                // type is not Boolean, Int64 or String.
                MemberSchema.UpdateTimes = _schema.AddSchemaElement( typeof(MelvoRa.Cymerel.Timer.SellenorTimer), "UpdateTimes", 0 );

                MemberSchema.UpdateUseCustomParam = 
                     _schema.AddSchemaElement( typeof(System.Boolean), "UpdateUseCustomParam", 0 );

                MemberSchema.UseUpdateTimes = _schema.AddSchemaElement( typeof(System.Boolean), "UseUpdateTimes", 0 );

                // EPUpdate is a pure relation with an empty column name, so nothing is stored on
                // this side. The link lives in ExternalProgram's Updater member, which is where
                // the EPUpdate property reads and writes it.
                MemberSchema.EPUpdate = _schema.AddPureRelationElement ("EPUpdate", ExternalProgram.GetRFLClassSchema(true), "Updater", string.Empty);
                 MemberSchema.EPUpdate.Tags["gemini::generated"]= "true";  
                 MemberSchema.EPUpdate.Tags["gemini::reftype"]= "single";  
                 MemberSchema.EPUpdate.Tags["gemini::reversereftype"]= "single";  

                // Proxy is stored in this entity's Proxy_RefID column. Its tags mark the reference
                // single on this side and multi on the reverse Update side.
                MemberSchema.Proxy = _schema.AddRelationSchemaElement(typeof(ProxyServer), "Proxy_RefID"
                    , ProxyServer.GetRFLClassSchema(true), "Update");
                 MemberSchema.Proxy.Tags["aggregate"]= "aggregate";  
                 MemberSchema.Proxy.Tags["gemini::reftype"]= "single";  
                 MemberSchema.Proxy.Tags["gemini::reversereftype"]= "multi";  

                // WebService is stored in WebService_RefID and tagged single on both sides, with
                // UpdateInfo recorded as the opposite reference name.
                MemberSchema.WebService = _schema.AddRelationSchemaElement(typeof(WebServiceDefinition), "WebService_RefID"
                    , WebServiceDefinition.GetRFLClassSchema(true), "UpdateInfo");
                 MemberSchema.WebService.Tags["aggregate"]= "aggregate";  
                 MemberSchema.WebService.Tags["oppositereferencename"]= "UpdateInfo";  
                 MemberSchema.WebService.Tags["gemini::reftype"]= "single";  
                 MemberSchema.WebService.Tags["gemini::reversereftype"]= "single";  
                // Set last, so a later call with false skips registration instead of adding the
                // same elements again.
                _schema.Complete = true;
            }
        }

        // -------------------------------
        // --- CanDownload
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnCanDownload;
        public bool CanDownload 
        { 
            get  { return m_blnCanDownload; }
            // SetChanged receives the old field value before it is overwritten; swapping the two
            // statements would report the new value as both old and new. Every setter below keeps
            // this order except EPUpdate, which calls no SetChanged.
            set  { SetChanged(MemberSchema.CanDownload, m_blnCanDownload, value); m_blnCanDownload = value; }
        }

        // -------------------------------
        // --- DaysBeforeOld
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngDaysBeforeOld;
        public long DaysBeforeOld 
        { 
            get  { return m_lngDaysBeforeOld; }
            // A new instance starts at 5 here, not 0, because the constructor assigns that value
            // last.
            set  { SetChanged(MemberSchema.DaysBeforeOld, m_lngDaysBeforeOld, value); m_lngDaysBeforeOld = value; }
        }

        // -------------------------------
        // --- Download
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnDownload;
        public bool Download 
        { 
            get  { return m_blnDownload; }
            set  { SetChanged(MemberSchema.Download, m_blnDownload, value); m_blnDownload = value; }
        }

        // -------------------------------
        // --- DownloadParameterBuiltIn
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrDownloadParameterBuiltIn;
        public string DownloadParameterBuiltIn 
        { 
            get  { return m_wstrDownloadParameterBuiltIn; }
            set  { SetChanged(MemberSchema.DownloadParameterBuiltIn, m_wstrDownloadParameterBuiltIn, value); m_wstrDownloadParameterBuiltIn = value; }
        }

        // -------------------------------
        // --- DownloadParameters
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrDownloadParameters;
        public string DownloadParameters 
        { 
            get  { return m_wstrDownloadParameters; }
            set  { SetChanged(MemberSchema.DownloadParameters, m_wstrDownloadParameters, value); m_wstrDownloadParameters = value; }
        }

        // -------------------------------
        // --- DownloadUseCustomParam
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnDownloadUseCustomParam;
        public bool DownloadUseCustomParam 
        { 
            get  { return m_blnDownloadUseCustomParam; }
            set  { SetChanged(MemberSchema.DownloadUseCustomParam, m_blnDownloadUseCustomParam, value); m_blnDownloadUseCustomParam = value; }
        }

        // -------------------------------
        // --- MayUpdateRarely
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnMayUpdateRarely;
        public bool MayUpdateRarely 
        { 
            get  { return m_blnMayUpdateRarely; }
            set  { SetChanged(MemberSchema.MayUpdateRarely, m_blnMayUpdateRarely, value); m_blnMayUpdateRarely = value; }
        }

        // -------------------------------
        // --- NoUseCheck
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnNoUseCheck;
        public bool NoUseCheck 
        { 
            get  { return m_blnNoUseCheck; }
            set  { SetChanged(MemberSchema.NoUseCheck, m_blnNoUseCheck, value); m_blnNoUseCheck = value; }
        }

        // -------------------------------
        // --- NotifySuccess
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnNotifySuccess;
        public bool NotifySuccess 
        { 
            get  { return m_blnNotifySuccess; }
            set  { SetChanged(MemberSchema.NotifySuccess, m_blnNotifySuccess, value); m_blnNotifySuccess = value; }
        }

        // -------------------------------
        // --- ProxySetting
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_enuProxySetting;
        /// <summary>
        /// Holds the ProxySettings value as a raw long. The setter does not check it against any
        /// enum, so any long is stored and reported through SetChanged.
        /// </summary>
        public long ProxySetting 
        { 
            get  { return m_enuProxySetting; }
            set  { SetChanged(MemberSchema.ProxySetting, m_enuProxySetting, value); m_enuProxySetting = value; }
        }

        // -------------------------------
        // --- UpdateCheck
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnUpdateCheck;
        public bool UpdateCheck 
        { 
            get  { return m_blnUpdateCheck; }
            set  { SetChanged(MemberSchema.UpdateCheck, m_blnUpdateCheck, value); m_blnUpdateCheck = value; }
        }

        // -------------------------------
        // --- UpdateHandler
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_enuUpdateHandler;
        /// <summary>
        /// Stored as a raw long like ProxySetting, with the UpdateHandlerType name kept only in the
        /// schema tag.
        /// </summary>
        public long UpdateHandler 
        { 
            get  { return m_enuUpdateHandler; }
            set  { SetChanged(MemberSchema.UpdateHandler, m_enuUpdateHandler, value); m_enuUpdateHandler = value; }
        }

        // -------------------------------
        // --- UpdateInterval
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngUpdateInterval;
        public long UpdateInterval 
        { 
            get  { return m_lngUpdateInterval; }
            set  { SetChanged(MemberSchema.UpdateInterval, m_lngUpdateInterval, value); m_lngUpdateInterval = value; }
        }

        // -------------------------------
        // --- UpdateParameter
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrUpdateParameter;
        public string UpdateParameter 
        { 
            get  { return m_wstrUpdateParameter; }
            set  { SetChanged(MemberSchema.UpdateParameter, m_wstrUpdateParameter, value); m_wstrUpdateParameter = value; }
        }

        // -------------------------------
        // --- UpdateParameterBuiltIn
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrUpdateParameterBuiltIn;
        public string UpdateParameterBuiltIn 
        { 
            get  { return m_wstrUpdateParameterBuiltIn; }
            set  { SetChanged(MemberSchema.UpdateParameterBuiltIn, m_wstrUpdateParameterBuiltIn, value); m_wstrUpdateParameterBuiltIn = value; }
        }

        // -------------------------------
        // --- UpdateTimeout
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngUpdateTimeout;
        public long UpdateTimeout 
        { 
            get  { return m_lngUpdateTimeout; }
            set  { SetChanged(MemberSchema.UpdateTimeout, m_lngUpdateTimeout, value); m_lngUpdateTimeout = value; }
        }

        // -------------------------------
        // --- UpdateTimes
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MelvoRa.Cymerel.Timer.SellenorTimer m_timUpdateTimes;
        /// <summary>
        /// The default is SellenorTimer.Empty rather than null.
        /// </summary>
        public MelvoRa.Cymerel.Timer.SellenorTimer UpdateTimes 
        { 
            get  { return m_timUpdateTimes; }
            // The setter does not substitute SellenorTimer.Empty for null, so assigning null
            // replaces the constructor default.
            set  { SetChanged(MemberSchema.UpdateTimes, m_timUpdateTimes, value); m_timUpdateTimes = value; }
        }

        // -------------------------------
        // --- UpdateUseCustomParam
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnUpdateUseCustomParam;
        public bool UpdateUseCustomParam 
        { 
            get  { return m_blnUpdateUseCustomParam; }
            set  { SetChanged(MemberSchema.UpdateUseCustomParam, m_blnUpdateUseCustomParam, value); m_blnUpdateUseCustomParam = value; }
        }

        // -------------------------------
        // --- UseUpdateTimes
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnUseUpdateTimes;
        public bool UseUpdateTimes 
        { 
            get  { return m_blnUseUpdateTimes; }
            set  { SetChanged(MemberSchema.UseUpdateTimes, m_blnUseUpdateTimes, value); m_blnUseUpdateTimes = value; }
        }
        /// <summary>
        /// gets/sets the property EPUpdate
        /// </summary>
        public ExternalProgram EPUpdate 
        { 
            get 
            {
                // No field backs this property. Each read asks the context for the ExternalProgram
                // tied to this object's ObjectID through its Updater member, so the result
                // reflects the other side's current state.
                return MelvoRa.Gemini.Contexts.GetInstanceFrom<ExternalProgram>(DBContext, ExternalProgram.MemberSchema.Updater, this.ObjectID); 
            }
            // This setter calls no SetChanged on this object; it only writes the Updater member of
            // the programs involved.
            set 
            { 
                // Reads the currently linked program first, so the old side can be cleared before
                // the new link is set.
                var revObj = this. EPUpdate ;
                // Example: if program A is linked and B is assigned, A.Updater becomes null and
                // then B.Updater becomes this. Assigning A again skips the clear and only re-sets
                // A.Updater. Assigning null clears A and links nothing.
                if ((revObj != value) && (revObj != null))
                {
                    revObj.Updater  = null ;
                }
                if (value != null)
                {
                   value.Updater  = this;
                }
            }
        }

        /// <summary>
        /// Holds only the object id of the linked ProxyServer; the constructor starts it at 0.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refProxy;

        /// <summary>
        /// gets/sets the property Proxy
        /// </summary>
        public ProxyServer Proxy
        {
            // Resolves the id through DBContext on every read, so the returned object comes from
            // the context, not from a cached field.
            get { return MelvoRa.Gemini.Contexts.GetInstance< ProxyServer>(DBContext, m_refProxy); }
            set
            {
                // Converts the object to its id, so Proxy and Proxy_RefID share m_refProxy and
                // report under the same MemberSchema.Proxy element.
                long newID = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Proxy, m_refProxy, newID);
                m_refProxy = newID;
            }
        }
        /// <summary>
        /// gets/sets the reference id to Proxy
        /// </summary>
        public long Proxy_RefID
        {
            get { return m_refProxy; }
            set
            {
                // Sets the id directly without loading the ProxyServer; the change is recorded
                // under the same element the Proxy setter uses.
                SetChanged(MemberSchema.Proxy, m_refProxy, value);
                m_refProxy = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refWebService;

        /// <summary>
        /// gets/sets the property WebService
        /// </summary>
        public WebServiceDefinition WebService
        {
            // Same pattern as Proxy: the id in m_refWebService is resolved through DBContext on
            // each read.
            get { return MelvoRa.Gemini.Contexts.GetInstance<WebServiceDefinition>(DBContext, m_refWebService); }
            set
            {
                // WebService and WebService_RefID both write m_refWebService and report under
                // MemberSchema.WebService, so either route records the same change.
                long newID = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.WebService, m_refWebService, newID);
                m_refWebService = newID;
            }
        }
        /// <summary>
        /// gets/sets the reference id to WebService
        /// </summary>
        public long WebService_RefID
        {
            get { return m_refWebService; }
            set
            {
                SetChanged(MemberSchema.WebService, m_refWebService, value);
                m_refWebService = value;
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="UpdateInfo"/>
        /// </summary>
        public UpdateInfo() : base()
        {
            // Every field is reset explicitly, so strings start as empty rather than null,
            // UpdateTimes starts as SellenorTimer.Empty, and the references start as 0.
            m_blnCanDownload = false;
            m_lngDaysBeforeOld = (long)0;
            m_blnDownload = (bool)false;
            m_wstrDownloadParameterBuiltIn = (string)"";
            m_wstrDownloadParameters = (string)"";
            m_blnDownloadUseCustomParam = (bool)false;
            m_blnMayUpdateRarely = (bool)false;
            m_blnNoUseCheck = (bool)false;
            m_blnNotifySuccess = (bool)false;
            m_enuProxySetting = (long)0;
            m_blnUpdateCheck = (bool)false;
            m_enuUpdateHandler = (long)0;
            m_lngUpdateInterval = (long)0;
            m_wstrUpdateParameter = (string)"";
            m_wstrUpdateParameterBuiltIn = (string)"";
            m_lngUpdateTimeout = (long)0;
            m_timUpdateTimes = MelvoRa.Cymerel.Timer.SellenorTimer.Empty;
            m_blnUpdateUseCustomParam = (bool)false;
            m_blnUseUpdateTimes = (bool)false;
            m_refProxy = 0;
            m_refWebService = 0;

            // Overrides the zero set above, so a new instance starts with DaysBeforeOld at 5 while
            // every other number is 0.
            m_lngDaysBeforeOld = (int)5;

            m_blnDownload = (bool)false;
        }

        /// <summary>
        /// Creates a new instance of <see cref="UpdateInfo"/> by cloning an existing instance
        /// </summary>
        /// <param name="other">the source instance to be copied</param>
        public UpdateInfo(UpdateInfo other):base(other )
        {
            // Fields are assigned directly, bypassing the setters, so the copy records no
            // SetChanged calls. base(other) has already run for the inherited state.
            m_blnCanDownload = other.m_blnCanDownload;
            m_lngDaysBeforeOld = other.m_lngDaysBeforeOld;
            m_blnDownload = other.m_blnDownload;
            m_wstrDownloadParameterBuiltIn = other.m_wstrDownloadParameterBuiltIn;
            m_wstrDownloadParameters = other.m_wstrDownloadParameters;
            m_blnDownloadUseCustomParam = other.m_blnDownloadUseCustomParam;
            m_blnMayUpdateRarely = other.m_blnMayUpdateRarely;
            m_blnNoUseCheck = other.m_blnNoUseCheck;
            m_blnNotifySuccess = other.m_blnNotifySuccess;
            m_enuProxySetting = other.m_enuProxySetting;
            m_blnUpdateCheck = other.m_blnUpdateCheck;
            m_enuUpdateHandler = other.m_enuUpdateHandler;
            m_lngUpdateInterval = other.m_lngUpdateInterval;
            m_wstrUpdateParameter = other.m_wstrUpdateParameter;
            m_wstrUpdateParameterBuiltIn = other.m_wstrUpdateParameterBuiltIn;
            m_lngUpdateTimeout = other.m_lngUpdateTimeout;
            m_timUpdateTimes = other.m_timUpdateTimes;
            m_blnUpdateUseCustomParam = other.m_blnUpdateUseCustomParam;
            m_blnUseUpdateTimes = other.m_blnUseUpdateTimes;

        }


        /// <summary>
        /// Always asks for full initialisation, so reading ClassSchema yields a schema with its
        /// elements registered.
        /// </summary>
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// With true, returns the schema object, which may still lack elements. With false, it
        /// first completes the schema if needed.
        /// </summary>
        public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Returns the static field as it stands without running InitSchema, so it is null until
        /// ClassSchema or GetRFLClassSchema has been called.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }


        /// <summary>
        /// The cast holds because CloneRFL below returns new UpdateInfo(this). A subclass
        /// overriding CloneRFL must return an UpdateInfo, or the cast throws InvalidCastException.
        /// </summary>
        public UpdateInfo Clone()
        {
            return (UpdateInfo)this.CloneRFL();
        }
        /// <summary>
        /// Builds the copy through the copy constructor, so the clone carries exactly the values
        /// that constructor assigns.
        /// </summary>
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new UpdateInfo(this);
        }
        /// <summary>
        /// Factory passed to SellenorRFLSchema.Create in InitSchema. It returns a blank instance
        /// with the parameterless constructor's defaults, DaysBeforeOld 5 included.
        /// </summary>
        private static MelvoRa.Gemini.SellenorReflection  CreateRFL()
        {
            return new UpdateInfo();
        }
    }
}
