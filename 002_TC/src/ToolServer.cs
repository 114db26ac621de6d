using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using System.Diagnostics;
using MelvoRa.Cymerel.Timer;

namespace TC
{
    public class ToolServer : SellenorDBEntityTC
    {
		//  member variables used to store the value of members
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_lngAuditDelete;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_enuAuditFileInterval;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		string			m_wstrComment;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		bool			m_blnEMailUseDomainDefaults;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_enuExcludeSync;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		bool			m_blnExcludeSyncConfig;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		string			m_wstrIPAddress;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		bool			m_blnIgnoreDomainPermissions;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_lngInjectPort;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		string			m_wstrInjectServer;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_enuLoggingLevel;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		SellenorTimer		m_timMaintenanceTimes;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		string			m_wstrName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_lngProcessedEmailsCount;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_enuProxySetting;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		SellenorTimer		m_timStatusSendTimes;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		bool			m_blnUAQDeleteRequestMails;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_enuUAQRequestHttp;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		bool			m_blnUAQRequestMail;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		bool			m_blnUAQRequestMailInSubject;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		bool			m_blnUAQRequestWeb;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_lngUAQWebPort;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		string			m_wstrUAQWebServer;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		bool			m_blnUseInjectServer;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_lngWorkerThreads;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_lngWorkerThreadsLongterm;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_refAccess;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_refAdministrators;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_refBadmailLocation;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_refDomain;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_refHealthChecking;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_refNotifier;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_refProxy;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_refReply;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private		long			m_refUAQMailbox;


		private		static		SellenorRFLSchema		_schema			= null;

		/// <summary>
		///     Initializes the class schema.
		/// </summary>
		/// <param name="ignoreInitialization">
		///     If the <paramref name="ignoreInitialization"/> argument is set to <see langword="true"/>,
		///     then only the class schema structure, will be created. The references to other
		///     classes will be set to <see langword="null"/>. This will allow to check 
		///     class schema data without triggering further initialization of missing class schema data.
		/// </param>
		private		static		void	InitSchema ( bool ignoreInitialization )
		{	// NOTE: the following code is not thread-safe but should be good enough
			//	if the schema will be loaded in a serial fashion
			if ( _schema == null )
			{
				// The schema is created before anything else so that CreateRFL, the class key
				// "tsrv" and the namespace are registered even when the call asks to skip full
				// initialisation.
				_schema			= SellenorRFLSchema . Create ( CreateRFL, "tsrv", "ToolServer", "urn:schemas:group-ag:content-classes:toolserver", "ToolServer", typeof ( TC . ToolServer ) . Namespace );
			}

			// With ignoreInitialization true only the bare schema object is created, so related
			// classes can ask for this schema from their own InitSchema without forcing this one
			// to build its members, which would recurse back into them.
			if ( ignoreInitialization == false )
			{
				// Complete guards the member setup so it runs once; a second run would add every
				// schema element again.
				if ( _schema . Complete == false )
				{
					// Passing false makes the base class schema fully initialised before this one
					// is attached as its child.
					_schema . Parent	= SellenorDBEntityTC . GetRFLClassSchema ( false );
					_schema . Tags [ "classkey" ]	= "tsrv";
					_schema . Tags [ "language" ]	= "ps";
					MemberSchema . AuditDelete	= _schema . AddSchemaElement ( typeof ( long ), "AuditDelete", 0L );
					MemberSchema . AuditFileInterval	= _schema . AddSchemaElement ( typeof ( long ), "AuditFileInterval", 0L );
					// The enumtypename tags record which enumeration each long member holds, since
					// the fields themselves are plain long values.
					MemberSchema . AuditFileInterval . Tags [ "gemini::enumtypename" ]	= "TimerTypes";
					MemberSchema . Comment	= _schema . AddSchemaElement ( typeof ( string ), "Comment", 0L );
					MemberSchema . Comment . Tags [ "EditHint" ]	= "MULTILINE";
					MemberSchema . Comment . Tags [ "LanguageHint" ]	= "EXPORT";
					MemberSchema . EMailUseDomainDefaults	= _schema . AddSchemaElement ( typeof ( bool ), "EMailUseDomainDefaults", 0L );
					MemberSchema . ExcludeSync	= _schema . AddSchemaElement ( typeof ( long ), "ExcludeSync", 0L );
					MemberSchema . ExcludeSync . Tags [ "gemini::enumtypename" ]	= "SynchronizationMode";
					MemberSchema . ExcludeSyncConfig	= _schema . AddSchemaElement ( typeof ( bool ), "ExcludeSyncConfig", 0L );
					MemberSchema . ExcludeSyncConfig . Tags [ "deprecated" ]	= "obsolete as of Version 16.0; replaced by enumeration 'ExcludeSync'";
					MemberSchema . IPAddress	= _schema . AddSchemaElement ( typeof ( string ), "IPAddress", 0L );
					MemberSchema . IgnoreDomainPermissions	= _schema . AddSchemaElement ( typeof ( bool ), "IgnoreDomainPermissions", 0L );
					MemberSchema . InjectPort	= _schema . AddSchemaElement ( typeof ( long ), "InjectPort", 0L );
					MemberSchema . InjectServer	= _schema . AddSchemaElement ( typeof ( string ), "InjectServer", 0L );
					MemberSchema . LoggingLevel	= _schema . AddSchemaElement ( typeof ( long ), "LoggingLevel", 0L );
					MemberSchema . LoggingLevel . Tags [ "gemini::enumtypename" ]	= "EventlogLevel";
					MemberSchema . MaintenanceTimes	= _schema . AddSchemaElement ( typeof ( SellenorTimer ), "MaintenanceTimes", 0L );
					MemberSchema . Name	= _schema . AddSchemaElement ( typeof ( string ), "Name", 0L );
					MemberSchema . ProcessedEmailsCount	= _schema . AddSchemaElement ( typeof ( long ), "ProcessedEmailsCount", 0L );
					MemberSchema . ProxySetting	= _schema . AddSchemaElement ( typeof ( long ), "ProxySetting", 0L );
					MemberSchema . ProxySetting . Tags [ "gemini::enumtypename" ]	= "ProxySettings";
					MemberSchema . StatusSendTimes	= _schema . AddSchemaElement ( typeof ( SellenorTimer ), "StatusSendTimes", 0L );
					MemberSchema . UAQDeleteRequestMails	= _schema . AddSchemaElement ( typeof ( bool ), "UAQDeleteRequestMails", 0L );
					MemberSchema . UAQRequestHttp	= _schema . AddSchemaElement ( typeof ( long ), "UAQRequestHttp", 0L );
					MemberSchema . UAQRequestHttp . Tags [ "gemini::enumtypename" ]	= "UAQRequestHttpType";
					MemberSchema . UAQRequestMail	= _schema . AddSchemaElement ( typeof ( bool ), "UAQRequestMail", 0L );
					MemberSchema . UAQRequestMailInSubject	= _schema . AddSchemaElement ( typeof ( bool ), "UAQRequestMailInSubject", 0L );
					MemberSchema . UAQRequestWeb	= _schema . AddSchemaElement ( typeof ( bool ), "UAQRequestWeb", 0L );
					MemberSchema . UAQRequestWeb . Tags [ "deprecated" ]	= "Version 17.1; replaced by 'UAQRequestHttp'";
					MemberSchema . UAQWebPort	= _schema . AddSchemaElement ( typeof ( long ), "UAQWebPort", 0L );
					MemberSchema . UAQWebServer	= _schema . AddSchemaElement ( typeof ( string ), "UAQWebServer", 0L );
					MemberSchema . UseInjectServer	= _schema . AddSchemaElement ( typeof ( bool ), "UseInjectServer", 0L );
					MemberSchema . WorkerThreads	= _schema . AddSchemaElement ( typeof ( long ), "WorkerThreads", 0L );
					MemberSchema . WorkerThreadsLongterm	= _schema . AddSchemaElement ( typeof ( long ), "WorkerThreadsLongterm", 0L );
					// Relations added with AddPureRelationElement have no column here; the
					// reference is stored in the other class under the named member, such as
					// "Server" on CollectorInfoAQ.
					MemberSchema . AQCollector	= _schema . AddPureRelationElement ( "AQCollector", CollectorInfoAQ . GetRFLClassSchema ( true ), "Server", string.Empty );
					MemberSchema . AQCollector . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . AQCollector . Tags [ "gemini::reversereftype" ]	= "single";
					MemberSchema . AVAPIJob	= _schema . AddPureRelationElement ( "AVAPIJob", JobAVAPI . GetRFLClassSchema ( true ), "Server", string.Empty );
					MemberSchema . AVAPIJob . Tags [ "deprecated" ]	= "Version 17.0; connection to AVAPIJob is done by Chain reference";
					MemberSchema . AVAPIJob . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . AVAPIJob . Tags [ "gemini::reversereftype" ]	= "single";
					// Relations added with AddRelationSchemaElement hold the reference in a local
					// _RefID column that matches an m_ref field and a _RefID property below.
					MemberSchema . Access	= _schema . AddRelationSchemaElement ( typeof ( AdmissionList ), "Access_RefID", AdmissionList . GetRFLClassSchema ( true ), "ServerAccess" );
					// Access is the only relation marked as containment, whereas the other local
					// references are tagged as aggregate.
					MemberSchema . Access . Tags [ "gemini::containment" ]	= "true";
					MemberSchema . Access . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . Access . Tags [ "gemini::reversereftype" ]	= "single";
					MemberSchema . AdministeredDBs	= _schema . AddPureRelationElement ( "AdministeredDBs", DBConnection . GetRFLClassSchema ( true ), "AdminServer", string.Empty );
					MemberSchema . AdministeredDBs . Tags [ "gemini::reftype" ]	= "multi";
					MemberSchema . AdministeredDBs . Tags [ "gemini::reversereftype" ]	= "single";
					MemberSchema . Administrators	= _schema . AddRelationSchemaElement ( typeof ( AddressList ), "Administrators_RefID", AddressList . GetRFLClassSchema ( true ), "ServerAdmins" );
					MemberSchema . Administrators . Tags [ "aggregate" ]	= "aggregate";
					MemberSchema . Administrators . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . Administrators . Tags [ "gemini::reversereftype" ]	= "single";
					MemberSchema . BadmailLocation	= _schema . AddRelationSchemaElement ( typeof ( FileSystemLocation ), "BadmailLocation_RefID", FileSystemLocation . GetRFLClassSchema ( true ), "Server" );
					MemberSchema . BadmailLocation . Tags [ "aggregate" ]	= "aggregate";
					MemberSchema . BadmailLocation . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . BadmailLocation . Tags [ "gemini::reversereftype" ]	= "single";
					MemberSchema . DLPCollectConfigs	= _schema . AddPureRelationElement ( "DLPCollectConfigs", DLPCollectConfig . GetRFLClassSchema ( true ), "DLPComputationServer", string.Empty );
					MemberSchema . DLPCollectConfigs . Tags [ "gemini::generated" ]	= "true";
					MemberSchema . DLPCollectConfigs . Tags [ "gemini::reftype" ]	= "multi";
					MemberSchema . DLPCollectConfigs . Tags [ "gemini::reversereftype" ]	= "single";
					MemberSchema . Domain	= _schema . AddRelationSchemaElement ( typeof ( ToolDomain ), "Domain_RefID", ToolDomain . GetRFLClassSchema ( true ), "Server" );
					MemberSchema . Domain . Tags [ "aggregate" ]	= "aggregate";
					MemberSchema . Domain . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . Domain . Tags [ "gemini::reversereftype" ]	= "multi";
					// The fourth argument names the target member on the link record, so the
					// MNTS_EWSSCANCFG record joins a Server to an EWSScanConfiguration.
					MemberSchema . ExcludedEWSScanConfigurations	= _schema . AddPureRelationElement ( "ExcludedEWSScanConfigurations", MNTS_EWSSCANCFG . GetRFLClassSchema ( true ), "Server", "EWSScanConfiguration" );
					MemberSchema . ExcludedEWSScanConfigurations . Tags [ "mnreferencename" ]	= "Server";
					MemberSchema . ExcludedEWSScanConfigurations . Tags [ "gemini::reftype" ]	= "multi";
					MemberSchema . ExcludedEWSScanConfigurations . Tags [ "gemini::reversereftype" ]	= "mn";
					MemberSchema . ExcludedJobs	= _schema . AddPureRelationElement ( "ExcludedJobs", MNTS_JB . GetRFLClassSchema ( true ), "Server", "JobBase" );
					MemberSchema . ExcludedJobs . Tags [ "mnreferencename" ]	= "Server";
					MemberSchema . ExcludedJobs . Tags [ "gemini::reftype" ]	= "multi";
					MemberSchema . ExcludedJobs . Tags [ "gemini::reversereftype" ]	= "mn";
					MemberSchema . GlobalSummaryDomain	= _schema . AddPureRelationElement ( "GlobalSummaryDomain", GlobalSummary . GetRFLClassSchema ( true ), "ResponsibleServer", string.Empty );
					MemberSchema . GlobalSummaryDomain . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . GlobalSummaryDomain . Tags [ "gemini::reversereftype" ]	= "single";
					MemberSchema . HealthChecking	= _schema . AddRelationSchemaElement ( typeof ( HealthCheck ), "HealthChecking_RefID", HealthCheck . GetRFLClassSchema ( true ), "Server" );
					MemberSchema . HealthChecking . Tags [ "aggregate" ]	= "aggregate";
					MemberSchema . HealthChecking . Tags [ "oppositereferencename" ]	= "Server";
					MemberSchema . HealthChecking . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . HealthChecking . Tags [ "gemini::reversereftype" ]	= "single";
					MemberSchema . Notifier	= _schema . AddRelationSchemaElement ( typeof ( AddressList ), "Notifier_RefID", AddressList . GetRFLClassSchema ( true ), "ServerNotifier" );
					MemberSchema . Notifier . Tags [ "aggregate" ]	= "aggregate";
					MemberSchema . Notifier . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . Notifier . Tags [ "gemini::reversereftype" ]	= "single";
					MemberSchema . Proxy	= _schema . AddRelationSchemaElement ( typeof ( ProxyServer ), "Proxy_RefID", ProxyServer . GetRFLClassSchema ( true ), "Server" );
					MemberSchema . Proxy . Tags [ "aggregate" ]	= "aggregate";
					MemberSchema . Proxy . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . Proxy . Tags [ "gemini::reversereftype" ]	= "multi";
					MemberSchema . RQCollector	= _schema . AddPureRelationElement ( "RQCollector", CollectorInfoRQ . GetRFLClassSchema ( true ), "Server", string.Empty );
					MemberSchema . RQCollector . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . RQCollector . Tags [ "gemini::reversereftype" ]	= "single";
					MemberSchema . Reply	= _schema . AddRelationSchemaElement ( typeof ( AddressList ), "Reply_RefID", AddressList . GetRFLClassSchema ( true ), "ServerReply" );
					MemberSchema . Reply . Tags [ "aggregate" ]	= "aggregate";
					MemberSchema . Reply . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . Reply . Tags [ "gemini::reversereftype" ]	= "single";
					MemberSchema . SummaryInfo	= _schema . AddPureRelationElement ( "SummaryInfo", SummaryServerInfo . GetRFLClassSchema ( true ), "Server", string.Empty );
					MemberSchema . SummaryInfo . Tags [ "gemini::generated" ]	= "true";
					MemberSchema . SummaryInfo . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . SummaryInfo . Tags [ "gemini::reversereftype" ]	= "single";
					MemberSchema . SyncConfigDomain	= _schema . AddPureRelationElement ( "SyncConfigDomain", SyncConfig . GetRFLClassSchema ( true ), "MasterServer", string.Empty );
					MemberSchema . SyncConfigDomain . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . SyncConfigDomain . Tags [ "gemini::reversereftype" ]	= "single";
					MemberSchema . Tnef2MimeEngine	= _schema . AddPureRelationElement ( "Tnef2MimeEngine", EPTnef2Mime . GetRFLClassSchema ( true ), "Server", string.Empty );
					MemberSchema . Tnef2MimeEngine . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . Tnef2MimeEngine . Tags [ "gemini::reversereftype" ]	= "single";
					MemberSchema . UAQMailbox	= _schema . AddRelationSchemaElement ( typeof ( AddressList ), "UAQMailbox_RefID", AddressList . GetRFLClassSchema ( true ), "UAQServer" );
					MemberSchema . UAQMailbox . Tags [ "aggregate" ]	= "aggregate";
					MemberSchema . UAQMailbox . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . UAQMailbox . Tags [ "gemini::reversereftype" ]	= "single";
					MemberSchema . UQCollector	= _schema . AddPureRelationElement ( "UQCollector", CollectorInfoUQ . GetRFLClassSchema ( true ), "Server", string.Empty );
					MemberSchema . UQCollector . Tags [ "gemini::reftype" ]	= "single";
					MemberSchema . UQCollector . Tags [ "gemini::reversereftype" ]	= "single";

					// Set last, so a failure part way through leaves Complete false and the next
					// call tries the setup again.
					_schema . Complete	= true;
				}
			}
		}															// InitSchema

		///	<summary>
		///		This property provides access to the value of the member AuditDelete.
		///	</summary>
		public		long			AuditDelete
		{
			get { return ( m_lngAuditDelete ); }
			// SetChanged gets the old value before the field is overwritten; swapping the two
			// statements would report the new value as both old and new.
			set { SetChanged ( MemberSchema . AuditDelete, m_lngAuditDelete, value ); m_lngAuditDelete = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member AuditFileInterval.
		///	</summary>
		public		long			AuditFileInterval
		{
			get { return ( m_enuAuditFileInterval ); }
			set { SetChanged ( MemberSchema . AuditFileInterval, m_enuAuditFileInterval, value ); m_enuAuditFileInterval = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member Comment.
		///	</summary>
		public		string			Comment
		{
			get { return ( m_wstrComment ); }
			set { SetChanged ( MemberSchema . Comment, m_wstrComment, value ); m_wstrComment = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member EMailUseDomainDefaults.
		///	</summary>
		public		bool			EMailUseDomainDefaults
		{
			get { return ( m_blnEMailUseDomainDefaults ); }
			set { SetChanged ( MemberSchema . EMailUseDomainDefaults, m_blnEMailUseDomainDefaults, value ); m_blnEMailUseDomainDefaults = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member ExcludeSync.
		///	</summary>
		public		long			ExcludeSync
		{
			get { return ( m_enuExcludeSync ); }
			set { SetChanged ( MemberSchema . ExcludeSync, m_enuExcludeSync, value ); m_enuExcludeSync = value; }
		}

/// <summary>
///     This member is obsolete as of Version 16.0; replaced by enumeration 'ExcludeSync'
///     This property provides access to the value of the member ExcludeSyncConfig.
/// </summary>
        [Obsolete ( "obsolete as of Version 16.0; replaced by enumeration 'ExcludeSync'", false )]
		public		bool			ExcludeSyncConfig
		{
			get { return ( m_blnExcludeSyncConfig ); }
			// The deprecated flag keeps being stored and tracked so older stored records still
			// load; new code should use ExcludeSync.
			set { SetChanged ( MemberSchema . ExcludeSyncConfig, m_blnExcludeSyncConfig, value ); m_blnExcludeSyncConfig = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member IPAddress.
		///	</summary>
		public		string			IPAddress
		{
			get { return ( m_wstrIPAddress ); }
			set { SetChanged ( MemberSchema . IPAddress, m_wstrIPAddress, value ); m_wstrIPAddress = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member IgnoreDomainPermissions.
		///	</summary>
		public		bool			IgnoreDomainPermissions
		{
			get { return ( m_blnIgnoreDomainPermissions ); }
			set { SetChanged ( MemberSchema . IgnoreDomainPermissions, m_blnIgnoreDomainPermissions, value ); m_blnIgnoreDomainPermissions = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member InjectPort.
		///	</summary>
		public		long			InjectPort
		{
			get { return ( m_lngInjectPort ); }
			set { SetChanged ( MemberSchema . InjectPort, m_lngInjectPort, value ); m_lngInjectPort = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member InjectServer.
		///	</summary>
		public		string			InjectServer
		{
			get { return ( m_wstrInjectServer ); }
			set { SetChanged ( MemberSchema . InjectServer, m_wstrInjectServer, value ); m_wstrInjectServer = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member LoggingLevel.
		///	</summary>
		public		long			LoggingLevel
		{
			get { return ( m_enuLoggingLevel ); }
			set { SetChanged ( MemberSchema . LoggingLevel, m_enuLoggingLevel, value ); m_enuLoggingLevel = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member MaintenanceTimes.
		///	</summary>
		public		SellenorTimer		MaintenanceTimes
		{
			get { return ( m_timMaintenanceTimes ); }
			set { SetChanged ( MemberSchema . MaintenanceTimes, m_timMaintenanceTimes, value ); m_timMaintenanceTimes = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member Name.
		///	</summary>
		public		string			Name
		{
			get { return ( m_wstrName ); }
			set { SetChanged ( MemberSchema . Name, m_wstrName, value ); m_wstrName = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member ProcessedEmailsCount.
		///	</summary>
		public		long			ProcessedEmailsCount
		{
			get { return ( m_lngProcessedEmailsCount ); }
			set { SetChanged ( MemberSchema . ProcessedEmailsCount, m_lngProcessedEmailsCount, value ); m_lngProcessedEmailsCount = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member ProxySetting.
		///	</summary>
		public		long			ProxySetting
		{
			get { return ( m_enuProxySetting ); }
			set { SetChanged ( MemberSchema . ProxySetting, m_enuProxySetting, value ); m_enuProxySetting = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member StatusSendTimes.
		///	</summary>
		public		SellenorTimer		StatusSendTimes
		{
			get { return ( m_timStatusSendTimes ); }
			set { SetChanged ( MemberSchema . StatusSendTimes, m_timStatusSendTimes, value ); m_timStatusSendTimes = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member UAQDeleteRequestMails.
		///	</summary>
		public		bool			UAQDeleteRequestMails
		{
			get { return ( m_blnUAQDeleteRequestMails ); }
			set { SetChanged ( MemberSchema . UAQDeleteRequestMails, m_blnUAQDeleteRequestMails, value ); m_blnUAQDeleteRequestMails = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member UAQRequestHttp.
		///	</summary>
		public		long			UAQRequestHttp
		{
			get { return ( m_enuUAQRequestHttp ); }
			set { SetChanged ( MemberSchema . UAQRequestHttp, m_enuUAQRequestHttp, value ); m_enuUAQRequestHttp = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member UAQRequestMail.
		///	</summary>
		public		bool			UAQRequestMail
		{
			get { return ( m_blnUAQRequestMail ); }
			set { SetChanged ( MemberSchema . UAQRequestMail, m_blnUAQRequestMail, value ); m_blnUAQRequestMail = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member UAQRequestMailInSubject.
		///	</summary>
		public		bool			UAQRequestMailInSubject
		{
			get { return ( m_blnUAQRequestMailInSubject ); }
			set { SetChanged ( MemberSchema . UAQRequestMailInSubject, m_blnUAQRequestMailInSubject, value ); m_blnUAQRequestMailInSubject = value; }
		}

/// <summary>
///     This member is obsolete as of Version 17.1; replaced by 'UAQRequestHttp'
///     This property provides access to the value of the member UAQRequestWeb.
/// </summary>
        [Obsolete ( "Version 17.1; replaced by 'UAQRequestHttp'", false )]
		public		bool			UAQRequestWeb
		{
			get { return ( m_blnUAQRequestWeb ); }
			// Still saved and tracked alongside UAQRequestHttp, so both members can hold values
			// that disagree.
			set { SetChanged ( MemberSchema . UAQRequestWeb, m_blnUAQRequestWeb, value ); m_blnUAQRequestWeb = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member UAQWebPort.
		///	</summary>
		public		long			UAQWebPort
		{
			get { return ( m_lngUAQWebPort ); }
			set { SetChanged ( MemberSchema . UAQWebPort, m_lngUAQWebPort, value ); m_lngUAQWebPort = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member UAQWebServer.
		///	</summary>
		public		string			UAQWebServer
		{
			get { return ( m_wstrUAQWebServer ); }
			set { SetChanged ( MemberSchema . UAQWebServer, m_wstrUAQWebServer, value ); m_wstrUAQWebServer = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member UseInjectServer.
		///	</summary>
		public		bool			UseInjectServer
		{
			get { return ( m_blnUseInjectServer ); }
			set { SetChanged ( MemberSchema . UseInjectServer, m_blnUseInjectServer, value ); m_blnUseInjectServer = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member WorkerThreads.
		///	</summary>
		public		long			WorkerThreads
		{
			get { return ( m_lngWorkerThreads ); }
			set { SetChanged ( MemberSchema . WorkerThreads, m_lngWorkerThreads, value ); m_lngWorkerThreads = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member WorkerThreadsLongterm.
		///	</summary>
		public		long			WorkerThreadsLongterm
		{
			get { return ( m_lngWorkerThreadsLongterm ); }
			set { SetChanged ( MemberSchema . WorkerThreadsLongterm, m_lngWorkerThreadsLongterm, value ); m_lngWorkerThreadsLongterm = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member AQCollector.
		///	</summary>
		public		CollectorInfoAQ			AQCollector
		{
			get { return ( Contexts . GetInstanceFrom<CollectorInfoAQ> ( DBContext, CollectorInfoAQ . MemberSchema . Server, ObjectID ) ); }
			// Setting a new collector first clears Server on the one currently linked, so at most
			// one CollectorInfoAQ points to this server; assigning null only detaches the old one.
			// The link is stored on the other object, so this record's own change tracking is not
			// touched.
			set { CollectorInfoAQ instOld = this . AQCollector; if ( instOld != value && instOld != null ) instOld . Server = null; if ( value != null ) value . Server = this;  }
		}

/// <summary>
///     This member is obsolete as of Version 17.0; connection to AVAPIJob is done by Chain reference
///     This property provides access to the value of the member AVAPIJob.
/// </summary>
        [Obsolete ( "Version 17.0; connection to AVAPIJob is done by Chain reference", false )]
		public		JobAVAPI			AVAPIJob
		{
			get { return ( Contexts . GetInstanceFrom<JobAVAPI> ( DBContext, JobAVAPI . MemberSchema . Server, ObjectID ) ); }
			// Kept working for stored records even though the attribute marks it obsolete; it
			// detaches the previous job the same way as the collector links.
			set { JobAVAPI instOld = this . AVAPIJob; if ( instOld != value && instOld != null ) instOld . Server = null; if ( value != null ) value . Server = this;  }
		}

		///	<summary>
		///		This property provides access to the value of the member Access.
		///	</summary>
		public		AdmissionList			Access
		{
			get { return ( Contexts . GetInstance<AdmissionList> ( DBContext, m_refAccess ) ); }
			// The object is reduced to its ID and only the ID is stored and tracked; reading
			// Access looks the instance up again in DBContext each time, so it reflects the
			// context and not the object that was assigned.
			set { long lngID = Contexts . GetObjectID ( value ); SetChanged ( MemberSchema . Access, m_refAccess, lngID ); m_refAccess = lngID; }
		}

		///	<summary>
		///		This property provides access to the value of the member Access.
		///	</summary>
		public		long			Access_RefID
		{
			get { return ( m_refAccess ); }
			// Writes the same field and schema element as Access, so changing the ID here and
			// assigning an object there are one change to track, not two.
			set { SetChanged ( MemberSchema . Access, m_refAccess, value ); m_refAccess = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member AdministeredDBs.
		///	</summary>
		public		SellenorDBCollection<DBConnection>			AdministeredDBs
		{
			get { return ( Contexts . GetInstances<DBConnection> ( DBContext, DBConnection . MemberSchema . AdminServer, ObjectID ) ); }
			// Set replaces the whole relation, so DBConnections not in the given collection
			// lose their AdminServer link to this server; use AdministeredDBsAdd or
			// AdministeredDBsRemove to change only part of it.
			set { Contexts . MaintainInstances<DBConnection> ( DBContext, value, DBConnection . GetRFLClassSchema ( true ), DBConnection . MemberSchema . AdminServer, ObjectID, Contexts . MaintenanceMode . Set ); }
		}

		///	<summary>
		///		This is a convenience member to add instances to the relationship.
		///	</summary>
		public		void			AdministeredDBsAdd ( SellenorDBCollection<DBConnection> others )
		{
			Contexts . MaintainInstances<DBConnection> ( DBContext, others, DBConnection . GetRFLClassSchema ( true ), DBConnection . MemberSchema . AdminServer, ObjectID, Contexts . MaintenanceMode . Add );
		}									// AdministeredDBsAdd

		///	<summary>
		///		This is a convenience member to remove instances from the relationship.
		///	</summary>
		public		void			AdministeredDBsRemove ( SellenorDBCollection<DBConnection> others )
		{
			Contexts . MaintainInstances<DBConnection> ( DBContext, others, DBConnection . GetRFLClassSchema ( true ), DBConnection . MemberSchema . AdminServer, ObjectID, Contexts . MaintenanceMode . Remove );
		}									// AdministeredDBsRemove

		///	<summary>
		///		This property provides access to the value of the member Administrators.
		///	</summary>
		public		AddressList			Administrators
		{
			get { return ( Contexts . GetInstance<AddressList> ( DBContext, m_refAdministrators ) ); }
			set { long lngID = Contexts . GetObjectID ( value ); SetChanged ( MemberSchema . Administrators, m_refAdministrators, lngID ); m_refAdministrators = lngID; }
		}

		///	<summary>
		///		This property provides access to the value of the member Administrators.
		///	</summary>
		public		long			Administrators_RefID
		{
			get { return ( m_refAdministrators ); }
			set { SetChanged ( MemberSchema . Administrators, m_refAdministrators, value ); m_refAdministrators = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member BadmailLocation.
		///	</summary>
		public		FileSystemLocation			BadmailLocation
		{
			get { return ( Contexts . GetInstance<FileSystemLocation> ( DBContext, m_refBadmailLocation ) ); }
			set { long lngID = Contexts . GetObjectID ( value ); SetChanged ( MemberSchema . BadmailLocation, m_refBadmailLocation, lngID ); m_refBadmailLocation = lngID; }
		}

		///	<summary>
		///		This property provides access to the value of the member BadmailLocation.
		///	</summary>
		public		long			BadmailLocation_RefID
		{
			get { return ( m_refBadmailLocation ); }
			set { SetChanged ( MemberSchema . BadmailLocation, m_refBadmailLocation, value ); m_refBadmailLocation = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member DLPCollectConfigs.
		///	</summary>
		public		SellenorDBCollection<DLPCollectConfig>			DLPCollectConfigs
		{
			get { return ( Contexts . GetInstances<DLPCollectConfig> ( DBContext, DLPCollectConfig . MemberSchema . DLPComputationServer, ObjectID ) ); }
			set { Contexts . MaintainInstances<DLPCollectConfig> ( DBContext, value, DLPCollectConfig . GetRFLClassSchema ( true ), DLPCollectConfig . MemberSchema . DLPComputationServer, ObjectID, Contexts . MaintenanceMode . Set ); }
		}

		///	<summary>
		///		This is a convenience member to add instances to the relationship.
		///	</summary>
		public		void			DLPCollectConfigsAdd ( SellenorDBCollection<DLPCollectConfig> others )
		{
			Contexts . MaintainInstances<DLPCollectConfig> ( DBContext, others, DLPCollectConfig . GetRFLClassSchema ( true ), DLPCollectConfig . MemberSchema . DLPComputationServer, ObjectID, Contexts . MaintenanceMode . Add );
		}									// DLPCollectConfigsAdd

		///	<summary>
		///		This is a convenience member to remove instances from the relationship.
		///	</summary>
		public		void			DLPCollectConfigsRemove ( SellenorDBCollection<DLPCollectConfig> others )
		{
			Contexts . MaintainInstances<DLPCollectConfig> ( DBContext, others, DLPCollectConfig . GetRFLClassSchema ( true ), DLPCollectConfig . MemberSchema . DLPComputationServer, ObjectID, Contexts . MaintenanceMode . Remove );
		}									// DLPCollectConfigsRemove

		///	<summary>
		///		This property provides access to the value of the member Domain.
		///	</summary>
		public		ToolDomain			Domain
		{
			get { return ( Contexts . GetInstance<ToolDomain> ( DBContext, m_refDomain ) ); }
			set { long lngID = Contexts . GetObjectID ( value ); SetChanged ( MemberSchema . Domain, m_refDomain, lngID ); m_refDomain = lngID; }
		}

		///	<summary>
		///		This property provides access to the value of the member Domain.
		///	</summary>
		public		long			Domain_RefID
		{
			get { return ( m_refDomain ); }
			set { SetChanged ( MemberSchema . Domain, m_refDomain, value ); m_refDomain = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member ExcludedEWSScanConfigurations.
		///	</summary>
		public		SellenorDBCollection<EWSScanConfiguration>			ExcludedEWSScanConfigurations
		{
			get { return ( Contexts . GetInstancesMN<EWSScanConfiguration, MNTS_EWSSCANCFG> ( DBContext, MNTS_EWSSCANCFG . GetRFLClassSchema ( true ), MNTS_EWSSCANCFG . MemberSchema . Server, ObjectID, MNTS_EWSSCANCFG . MemberSchema . EWSScanConfiguration ) ); }
			// The relation runs through MNTS_EWSSCANCFG link records keyed by Server and
			// EWSScanConfiguration; Set rewrites those links so only the given configurations
			// remain excluded.
			set { Contexts . MaintainInstancesMN<EWSScanConfiguration> ( DBContext, value, MNTS_EWSSCANCFG . GetRFLClassSchema ( true ), MNTS_EWSSCANCFG . MemberSchema . Server, ObjectID, MNTS_EWSSCANCFG . MemberSchema . EWSScanConfiguration, Contexts . MaintenanceMode . Set ); }
		}

		///	<summary>
		///		This is a convenience member to add instances to the relationship.
		///	</summary>
		public		void			ExcludedEWSScanConfigurationsAdd ( SellenorDBCollection<EWSScanConfiguration> others )
		{
			Contexts . MaintainInstancesMN<EWSScanConfiguration> ( DBContext, others, MNTS_EWSSCANCFG . GetRFLClassSchema ( true ), MNTS_EWSSCANCFG . MemberSchema . Server, ObjectID, MNTS_EWSSCANCFG . MemberSchema . EWSScanConfiguration, Contexts . MaintenanceMode . Add );
		}									// ExcludedEWSScanConfigurationsAdd

		///	<summary>
		///		This is a convenience member to remove instances from the relationship.
		///	</summary>
		public		void			ExcludedEWSScanConfigurationsRemove ( SellenorDBCollection<EWSScanConfiguration> others )
		{
			Contexts . MaintainInstancesMN<EWSScanConfiguration> ( DBContext, others, MNTS_EWSSCANCFG . GetRFLClassSchema ( true ), MNTS_EWSSCANCFG . MemberSchema . Server, ObjectID, MNTS_EWSSCANCFG . MemberSchema . EWSScanConfiguration, Contexts . MaintenanceMode . Remove );
		}									// ExcludedEWSScanConfigurationsRemove

		///	<summary>
		///		This property provides access to the value of the member ExcludedJobs.
		///	</summary>
		public		SellenorDBCollection<JobBase>			ExcludedJobs
		{
			get { return ( Contexts . GetInstancesMN<JobBase, MNTS_JB> ( DBContext, MNTS_JB . GetRFLClassSchema ( true ), MNTS_JB . MemberSchema . Server, ObjectID, MNTS_JB . MemberSchema . JobBase ) ); }
			// The same link-record scheme as the EWS exclusions, through MNTS_JB; assigning a
			// collection replaces every existing exclusion for this server.
			set { Contexts . MaintainInstancesMN<JobBase> ( DBContext, value, MNTS_JB . GetRFLClassSchema ( true ), MNTS_JB . MemberSchema . Server, ObjectID, MNTS_JB . MemberSchema . JobBase, Contexts . MaintenanceMode . Set ); }
		}

		///	<summary>
		///		This is a convenience member to add instances to the relationship.
		///	</summary>
		public		void			ExcludedJobsAdd ( SellenorDBCollection<JobBase> others )
		{
			Contexts . MaintainInstancesMN<JobBase> ( DBContext, others, MNTS_JB . GetRFLClassSchema ( true ), MNTS_JB . MemberSchema . Server, ObjectID, MNTS_JB . MemberSchema . JobBase, Contexts . MaintenanceMode . Add );
		}									// ExcludedJobsAdd

		///	<summary>
		///		This is a convenience member to remove instances from the relationship.
		///	</summary>
		public		void			ExcludedJobsRemove ( SellenorDBCollection<JobBase> others )
		{
			Contexts . MaintainInstancesMN<JobBase> ( DBContext, others, MNTS_JB . GetRFLClassSchema ( true ), MNTS_JB . MemberSchema . Server, ObjectID, MNTS_JB . MemberSchema . JobBase, Contexts . MaintenanceMode . Remove );
		}									// ExcludedJobsRemove

		///	<summary>
		///		This property provides access to the value of the member GlobalSummaryDomain.
		///	</summary>
		public		GlobalSummary			GlobalSummaryDomain
		{
			get { return ( Contexts . GetInstanceFrom<GlobalSummary> ( DBContext, GlobalSummary . MemberSchema . ResponsibleServer, ObjectID ) ); }
			// The link lives in GlobalSummary.ResponsibleServer, so the previous summary is
			// detached before the new one is pointed here; assigning the same instance again skips
			// the detach and just sets it once more.
			set { GlobalSummary instOld = this . GlobalSummaryDomain; if ( instOld != value && instOld != null ) instOld . ResponsibleServer = null; if ( value != null ) value . ResponsibleServer = this;  }
		}

		///	<summary>
		///		This property provides access to the value of the member HealthChecking.
		///	</summary>
		public		HealthCheck			HealthChecking
		{
			get { return ( Contexts . GetInstance<HealthCheck> ( DBContext, m_refHealthChecking ) ); }
			set { long lngID = Contexts . GetObjectID ( value ); SetChanged ( MemberSchema . HealthChecking, m_refHealthChecking, lngID ); m_refHealthChecking = lngID; }
		}

		///	<summary>
		///		This property provides access to the value of the member HealthChecking.
		///	</summary>
		public		long			HealthChecking_RefID
		{
			get { return ( m_refHealthChecking ); }
			set { SetChanged ( MemberSchema . HealthChecking, m_refHealthChecking, value ); m_refHealthChecking = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member Notifier.
		///	</summary>
		public		AddressList			Notifier
		{
			get { return ( Contexts . GetInstance<AddressList> ( DBContext, m_refNotifier ) ); }
			set { long lngID = Contexts . GetObjectID ( value ); SetChanged ( MemberSchema . Notifier, m_refNotifier, lngID ); m_refNotifier = lngID; }
		}

		///	<summary>
		///		This property provides access to the value of the member Notifier.
		///	</summary>
		public		long			Notifier_RefID
		{
			get { return ( m_refNotifier ); }
			set { SetChanged ( MemberSchema . Notifier, m_refNotifier, value ); m_refNotifier = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member Proxy.
		///	</summary>
		public		ProxyServer			Proxy
		{
			get { return ( Contexts . GetInstance<ProxyServer> ( DBContext, m_refProxy ) ); }
			set { long lngID = Contexts . GetObjectID ( value ); SetChanged ( MemberSchema . Proxy, m_refProxy, lngID ); m_refProxy = lngID; }
		}

		///	<summary>
		///		This property provides access to the value of the member Proxy.
		///	</summary>
		public		long			Proxy_RefID
		{
			get { return ( m_refProxy ); }
			set { SetChanged ( MemberSchema . Proxy, m_refProxy, value ); m_refProxy = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member RQCollector.
		///	</summary>
		public		CollectorInfoRQ			RQCollector
		{
			get { return ( Contexts . GetInstanceFrom<CollectorInfoRQ> ( DBContext, CollectorInfoRQ . MemberSchema . Server, ObjectID ) ); }
			set { CollectorInfoRQ instOld = this . RQCollector; if ( instOld != value && instOld != null ) instOld . Server = null; if ( value != null ) value . Server = this;  }
		}

		///	<summary>
		///		This property provides access to the value of the member Reply.
		///	</summary>
		public		AddressList			Reply
		{
			get { return ( Contexts . GetInstance<AddressList> ( DBContext, m_refReply ) ); }
			set { long lngID = Contexts . GetObjectID ( value ); SetChanged ( MemberSchema . Reply, m_refReply, lngID ); m_refReply = lngID; }
		}

		///	<summary>
		///		This property provides access to the value of the member Reply.
		///	</summary>
		public		long			Reply_RefID
		{
			get { return ( m_refReply ); }
			set { SetChanged ( MemberSchema . Reply, m_refReply, value ); m_refReply = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member SummaryInfo.
		///	</summary>
		public		SummaryServerInfo			SummaryInfo
		{
			get { return ( Contexts . GetInstanceFrom<SummaryServerInfo> ( DBContext, SummaryServerInfo . MemberSchema . Server, ObjectID ) ); }
			set { SummaryServerInfo instOld = this . SummaryInfo; if ( instOld != value && instOld != null ) instOld . Server = null; if ( value != null ) value . Server = this;  }
		}

		///	<summary>
		///		This property provides access to the value of the member SyncConfigDomain.
		///	</summary>
		public		SyncConfig			SyncConfigDomain
		{
			get { return ( Contexts . GetInstanceFrom<SyncConfig> ( DBContext, SyncConfig . MemberSchema . MasterServer, ObjectID ) ); }
			// The master server link is kept on the SyncConfig side; the old config is released
			// before the new one is bound so only one config names this server as master.
			set { SyncConfig instOld = this . SyncConfigDomain; if ( instOld != value && instOld != null ) instOld . MasterServer = null; if ( value != null ) value . MasterServer = this;  }
		}

		///	<summary>
		///		This property provides access to the value of the member Tnef2MimeEngine.
		///	</summary>
		public		EPTnef2Mime			Tnef2MimeEngine
		{
			get { return ( Contexts . GetInstanceFrom<EPTnef2Mime> ( DBContext, EPTnef2Mime . MemberSchema . Server, ObjectID ) ); }
			set { EPTnef2Mime instOld = this . Tnef2MimeEngine; if ( instOld != value && instOld != null ) instOld . Server = null; if ( value != null ) value . Server = this;  }
		}

		///	<summary>
		///		This property provides access to the value of the member UAQMailbox.
		///	</summary>
		public		AddressList			UAQMailbox
		{
			get { return ( Contexts . GetInstance<AddressList> ( DBContext, m_refUAQMailbox ) ); }
			set { long lngID = Contexts . GetObjectID ( value ); SetChanged ( MemberSchema . UAQMailbox, m_refUAQMailbox, lngID ); m_refUAQMailbox = lngID; }
		}

		///	<summary>
		///		This property provides access to the value of the member UAQMailbox.
		///	</summary>
		public		long			UAQMailbox_RefID
		{
			get { return ( m_refUAQMailbox ); }
			set { SetChanged ( MemberSchema . UAQMailbox, m_refUAQMailbox, value ); m_refUAQMailbox = value; }
		}

		///	<summary>
		///		This property provides access to the value of the member UQCollector.
		///	</summary>
		public		CollectorInfoUQ			UQCollector
		{
			get { return ( Contexts . GetInstanceFrom<CollectorInfoUQ> ( DBContext, CollectorInfoUQ . MemberSchema . Server, ObjectID ) ); }
			set { CollectorInfoUQ instOld = this . UQCollector; if ( instOld != value && instOld != null ) instOld . Server = null; if ( value != null ) value . Server = this;  }
		}

		///	<summary>
		///		This is the default constructor. It initializes all members
		///		with their default values.
		///	</summary>
		public		ToolServer ()
		{
			m_lngAuditDelete	= 0;
			m_enuAuditFileInterval	= 0;
			// Strings start as empty rather than null, so reading Comment, IPAddress,
			// InjectServer, Name or UAQWebServer on a new instance never gives null.
			m_wstrComment	= "";
			m_blnEMailUseDomainDefaults	= false;
			m_enuExcludeSync	= 0;
			m_blnExcludeSyncConfig	= false;
			m_wstrIPAddress	= "";
			m_blnIgnoreDomainPermissions	= false;
			m_lngInjectPort	= 0;
			m_wstrInjectServer	= "";
			m_enuLoggingLevel	= 0;
			// Timer members start as SellenorTimer.Empty rather than null.
			m_timMaintenanceTimes	= SellenorTimer . Empty;
			m_wstrName	= "";
			m_lngProcessedEmailsCount	= 0;
			m_enuProxySetting	= 0;
			m_timStatusSendTimes	= SellenorTimer . Empty;
			m_blnUAQDeleteRequestMails	= false;
			m_enuUAQRequestHttp	= 0;
			m_blnUAQRequestMail	= false;
			m_blnUAQRequestMailInSubject	= false;
			m_blnUAQRequestWeb	= false;
			m_lngUAQWebPort	= 0;
			m_wstrUAQWebServer	= "";
			m_blnUseInjectServer	= false;
			m_lngWorkerThreads	= 0;
			m_lngWorkerThreadsLongterm	= 0;
			// A reference ID of 0 means no linked record; the object getters then look up ID 0 in
			// the context.
			m_refAccess	= 0;
			m_refAdministrators	= 0;
			m_refBadmailLocation	= 0;
			m_refDomain	= 0;
			m_refHealthChecking	= 0;
			m_refNotifier	= 0;
			m_refProxy	= 0;
			m_refReply	= 0;
			m_refUAQMailbox	= 0;
			 // These four assignments override the zero defaults set just above, so a new instance
			 // starts with AuditDelete 14, AuditFileInterval 2, EMailUseDomainDefaults true and
			 // ProcessedEmailsCount 10; removing them leaves those members at 0 or false.
			 m_lngAuditDelete = 14 ; 
			 m_enuAuditFileInterval = 2 ; 
			 m_blnEMailUseDomainDefaults = true; 
			 m_lngProcessedEmailsCount = 10; 

		}													// ToolServer

		///	<summary>
		///		This is the copy constructor. It is used when cloning 
		///		an instance of <see cref="ToolServer"/>.
		/// </summary>
		/// <remarks>
		///		This method is public and can be used by clients of the
		///		<see cref="ToolServer"/> class directly.
		///		For a general copy mechanism that does not rely on the dynamic 
		///		Runtime Functional Library it is recommended to use the 
		///		<see cref="ToolServer.Clone"/> method.
		///		The last mentioned method will not be influenced by 
		///		by external class modifications that are unknown to 
		///		this class.
		/// </remarks>
		/// <see cref="ToolServer.Clone"/>
		public			ToolServer ( ToolServer other )
				: base ( other )
		{
			// The copy constructor copies only the scalar members; the m_ref fields stay at 0 in
			// the clone, so Access, Administrators, BadmailLocation, Domain, HealthChecking,
			// Notifier, Proxy, Reply and UAQMailbox are not carried over by Clone.
			m_lngAuditDelete	= other . m_lngAuditDelete;
			m_enuAuditFileInterval	= other . m_enuAuditFileInterval;
			m_wstrComment	= other . m_wstrComment;
			m_blnEMailUseDomainDefaults	= other . m_blnEMailUseDomainDefaults;
			m_enuExcludeSync	= other . m_enuExcludeSync;
			m_blnExcludeSyncConfig	= other . m_blnExcludeSyncConfig;
			m_wstrIPAddress	= other . m_wstrIPAddress;
			m_blnIgnoreDomainPermissions	= other . m_blnIgnoreDomainPermissions;
			m_lngInjectPort	= other . m_lngInjectPort;
			m_wstrInjectServer	= other . m_wstrInjectServer;
			m_enuLoggingLevel	= other . m_enuLoggingLevel;
			// SellenorTimer values are assigned as they stand, so the clone and the source hold the
			// same timer value rather than a separately built one.
			m_timMaintenanceTimes	= other . m_timMaintenanceTimes;
			m_wstrName	= other . m_wstrName;
			m_lngProcessedEmailsCount	= other . m_lngProcessedEmailsCount;
			m_enuProxySetting	= other . m_enuProxySetting;
			m_timStatusSendTimes	= other . m_timStatusSendTimes;
			m_blnUAQDeleteRequestMails	= other . m_blnUAQDeleteRequestMails;
			m_enuUAQRequestHttp	= other . m_enuUAQRequestHttp;
			m_blnUAQRequestMail	= other . m_blnUAQRequestMail;
			m_blnUAQRequestMailInSubject	= other . m_blnUAQRequestMailInSubject;
			m_blnUAQRequestWeb	= other . m_blnUAQRequestWeb;
			m_lngUAQWebPort	= other . m_lngUAQWebPort;
			m_wstrUAQWebServer	= other . m_wstrUAQWebServer;
			m_blnUseInjectServer	= other . m_blnUseInjectServer;
			m_lngWorkerThreads	= other . m_lngWorkerThreads;
			m_lngWorkerThreadsLongterm	= other . m_lngWorkerThreadsLongterm;
        }													// ToolServer



		///	<summary>
		///		This property refers to a class schema instance.
		///		The class schema instance provides information about
		///		class members and package structures.
		///	</summary>
		public static	SellenorRFLSchema	ClassSchema
		{
			// Passing false makes sure the member elements are filled in before the schema is
			// returned.
			get { return ( GetRFLClassSchema ( false ) ); }
		}																// ClassSchema

		///	<summary>
		///		Get the class schema information. Calls internally 
		///		<see cref="ToolServer.InitSchema"/> in order to ensure 
		///		initialization of class schema data.
		///	</summary>
		/// <param name="ignoreInitialization">
		///     If the <paramref name="ignoreInitialization"/> argument is set to <see langword="true"/>,
		///     then only the class schema structure, will be created. The references to other
		///     classes will be set to <see langword="null"/>. This will allow to check 
		///     class schema data without triggering further initialization of missing class schema data.
		/// </param>
		public static	SellenorRFLSchema	GetRFLClassSchema ( bool ignoreInitialization )
		{
			// Every access through this method passes on the flag, so callers that need member
			// elements must pass false at least once before MemberSchema properties are non-null.
			InitSchema ( ignoreInitialization );
			return ( _schema );
		}

		public override	SellenorRFLSchema	Schema
		{
			// Returns the field directly without initialising it, so Schema is null until
			// GetRFLClassSchema or ClassSchema has run at least once.
			get { return ( _schema ); }
		}																// Schema

		public ToolServer Clone ()
		{
			// The cast is needed because CloneRFL returns the base reflection type; it holds
			// because CloneRFL below always builds a ToolServer.
			return ( ( ToolServer ) CloneRFL () );
		}																// Clone

		public override SellenorReflection CloneRFL () { return ( new ToolServer ( this ) ); }

		///	<summary>
		///		An RFL entry point that allows the framework to instantiate 
		///		a new instance of <see cref="ToolServer"/>.
		///	</summary>
		/// <returns>
		///		The created instance.
		///	</returns>
		/// <remarks>
		///		This method is used by Gemini during database connection.
		/// </remarks>
		private		static		SellenorReflection		CreateRFL ()
		{
			// Uses the default constructor, so records the framework creates start with the
			// defaults set there before stored values are applied.
			return ( new ToolServer () );
		}						// CreateRFL



		/// <summary>
		/// The element properties here stay null until InitSchema has run with ignoreInitialization
		/// false; accessors such as SetChanged calls use them, so setters must not run before the
		/// schema is set up.
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static	SellenorRFLSchemaElement	AuditDelete			{ get; internal set; }
			public static	SellenorRFLSchemaElement	AuditFileInterval			{ get; internal set; }
			public static	SellenorRFLSchemaElement	Comment			{ get; internal set; }
			public static	SellenorRFLSchemaElement	EMailUseDomainDefaults			{ get; internal set; }
			public static	SellenorRFLSchemaElement	ExcludeSync			{ get; internal set; }
			public static	SellenorRFLSchemaElement	ExcludeSyncConfig			{ get; internal set; }
			public static	SellenorRFLSchemaElement	IPAddress			{ get; internal set; }
			public static	SellenorRFLSchemaElement	IgnoreDomainPermissions			{ get; internal set; }
			public static	SellenorRFLSchemaElement	InjectPort			{ get; internal set; }
			public static	SellenorRFLSchemaElement	InjectServer			{ get; internal set; }
			public static	SellenorRFLSchemaElement	LoggingLevel			{ get; internal set; }
			public static	SellenorRFLSchemaElement	MaintenanceTimes			{ get; internal set; }
			public static	SellenorRFLSchemaElement	Name			{ get; internal set; }
			public static	SellenorRFLSchemaElement	ProcessedEmailsCount			{ get; internal set; }
			public static	SellenorRFLSchemaElement	ProxySetting			{ get; internal set; }
			public static	SellenorRFLSchemaElement	StatusSendTimes			{ get; internal set; }
			public static	SellenorRFLSchemaElement	UAQDeleteRequestMails			{ get; internal set; }
			public static	SellenorRFLSchemaElement	UAQRequestHttp			{ get; internal set; }
			public static	SellenorRFLSchemaElement	UAQRequestMail			{ get; internal set; }
			public static	SellenorRFLSchemaElement	UAQRequestMailInSubject			{ get; internal set; }
			public static	SellenorRFLSchemaElement	UAQRequestWeb			{ get; internal set; }
			public static	SellenorRFLSchemaElement	UAQWebPort			{ get; internal set; }
			public static	SellenorRFLSchemaElement	UAQWebServer			{ get; internal set; }
			public static	SellenorRFLSchemaElement	UseInjectServer			{ get; internal set; }
			public static	SellenorRFLSchemaElement	WorkerThreads			{ get; internal set; }
			public static	SellenorRFLSchemaElement	WorkerThreadsLongterm			{ get; internal set; }
			public static	SellenorRFLSchemaElement	AQCollector			{ get; internal set; }
			public static	SellenorRFLSchemaElement	AVAPIJob			{ get; internal set; }
			public static	SellenorRFLSchemaElement	Access			{ get; internal set; }
			public static	SellenorRFLSchemaElement	AdministeredDBs			{ get; internal set; }
			public static	SellenorRFLSchemaElement	Administrators			{ get; internal set; }
			public static	SellenorRFLSchemaElement	BadmailLocation			{ get; internal set; }
			public static	SellenorRFLSchemaElement	DLPCollectConfigs			{ get; internal set; }
			public static	SellenorRFLSchemaElement	Domain			{ get; internal set; }
			public static	SellenorRFLSchemaElement	ExcludedEWSScanConfigurations			{ get; internal set; }
			public static	SellenorRFLSchemaElement	ExcludedJobs			{ get; internal set; }
			public static	SellenorRFLSchemaElement	GlobalSummaryDomain			{ get; internal set; }
			public static	SellenorRFLSchemaElement	HealthChecking			{ get; internal set; }
			public static	SellenorRFLSchemaElement	Notifier			{ get; internal set; }
			public static	SellenorRFLSchemaElement	Proxy			{ get; internal set; }
			public static	SellenorRFLSchemaElement	RQCollector			{ get; internal set; }
			public static	SellenorRFLSchemaElement	Reply			{ get; internal set; }
			public static	SellenorRFLSchemaElement	SummaryInfo			{ get; internal set; }
			public static	SellenorRFLSchemaElement	SyncConfigDomain			{ get; internal set; }
			public static	SellenorRFLSchemaElement	Tnef2MimeEngine			{ get; internal set; }
			public static	SellenorRFLSchemaElement	UAQMailbox			{ get; internal set; }
			public static	SellenorRFLSchemaElement	UQCollector			{ get; internal set; }
		};

    }
}
