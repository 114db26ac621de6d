using System ;
using System.Diagnostics ;
using System.Linq ;
using MelvoRa.Cymerel ;
using MelvoRa.Gemini ;
using TC ;

namespace TC
{
	/// <summary>
	///    Check for toolserver configuration
	/// </summary>
	public class ToolDomain : SellenorDBEntityTC
	{

	#region MemberVariables

		/// <summary>
		///    Password for all rights
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrAllAccessPassword ;

		/// <summary>
		///    Toolserver should send denied badmail to unknown targets
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnBadmailDeniedElements ;

		/// <summary>
		///    Password to access config data
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrCfgAccPwd ;

		/// <summary>
		///    Arbitrary comment
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrComment ;

		/// <summary>
		///    Disable Writing Of Processed Identifier during Delivery
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnDisableProcessedIdentifier ;

		/// <summary>
		///    Literal name of domain
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDisplayName ;

		/// <summary>
		///    Maximum source file size ( 0: no limit, bytes )
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngMaxDocSizeOnDisk ;

		/// <summary>
		///    Maximum depth when recursivly extracting archives ( -1: no limit, 0: no extraction )
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngMaxExtractionDepth ;

		/// <summary>
		///    Maximum amount of msgs in the first level when extracting archives ( -1: no limit, 0: no extraction )
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngMaxTopLevelSubElements ;

		/// <summary>
		///    Maximum count of entries of one dPS processing history ( 0=ignore , ...) *)
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngProcHistMaxCount ;

		/// <summary>
		///    Maximum age in Hours of entries of one Instance dPS processing history ( 0=ignore , ...)
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngProcHistMaxHours ;

		/// <summary>
		///    Is proxy enabled ?
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnProxyEnabled ;

		/// <summary>
		///    Password for the proxy access
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrProxyPassword ;

		/// <summary>
		///    Proxy port
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngProxyPort ;

		/// <summary>
		///    Proxy URL
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrProxyURL ;

		/// <summary>
		///    Username for the proxy access
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrProxyUser ;

		/// <summary>
		///    TCP-Port for Remoting
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngRemotingPort ;

		/// <summary>
		///    should pdf text extraction be used for EXP searches ?
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnSearchInPDF ;

		/// <summary>
		///    wait time in seconds between tenant config checks and/or tool releases
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorDuration m_durTenantConfigCheckInterval ;

		/// <summary>
		///    Use existing filter behaviour with embedded archive detection ?
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseEmbeddedArchiveDetection ;

		/// <summary>
		///    Use a single statistics db
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseGlobalStatsDB ;

		/// <summary>
		///    Use a separate Relay queue ?
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseRelayQueue ;

		/// <summary>
		///    true: ManagementAgent should send only one notification
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseSingleNotification ;

		/// <summary>
		///    use sqlite backend for statistic's
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseSqliteStatistic ;

		/// <summary>
		///    use sqlite backend for userlist
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseSqliteUserlist ;

		/// <summary>
		///    URL for the webclient link
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrWebClientUrl ;

		/// <summary>
		///    admission list
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refAccess ;

		/// <summary>
		///    list of the admins
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refAdministrators ;

		/// <summary>
		///    "Path for badmail area"
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refBadmailLocation ;

		/// <summary>
		///    concerning configuration filter engine
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refClerkConfiguration ;

		/// <summary>
		///    Combiner template to be used
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refCombinerTemplate ;

		/// <summary>
		///    list of i/o addresses
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refInternal ;

		/// <summary>
		///    Database connection info for licensing
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refLicensing ;

		/// <summary>
		///    list of gui notifier
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refNotifier ;

		/// <summary>
		///    RelayQueue defaults to Xtract
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refRelayQueue ;

		/// <summary>
		///    to be used for reply sender
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refReply ;

		/// <summary>
		///    Database connection info for statistics / overall manage components
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refStatisticsDB ;

		/// <summary>
		///    Database connection info for whitelists
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refWhitelistDB ;

	#endregion MemberVariables

	#region RFLSchemaObjects

		private static SellenorRFLSchema _schema ;

		public class MemberSchema: SellenorDBEntityTC.MemberSchema
		{
			/// <summary>
			///    Password for all rights
			/// </summary>
			public static SellenorRFLSchemaElement AllAccessPassword { get ; internal set ; }

			/// <summary>
			///    Toolserver should send denied badmail to unknown targets
			/// </summary>
			public static SellenorRFLSchemaElement BadmailDeniedElements { get ; internal set ; }

			/// <summary>
			///    Password to access config data
			/// </summary>
			public static SellenorRFLSchemaElement CfgAccPwd { get ; internal set ; }

			/// <summary>
			///    Arbitrary comment
			/// </summary>
			public static SellenorRFLSchemaElement Comment { get ; internal set ; }

			/// <summary>
			///    Disable Writing Of Processed Identifier during Delivery
			/// </summary>
			public static SellenorRFLSchemaElement DisableProcessedIdentifier { get ; internal set ; }

			/// <summary>
			///    Literal name of domain
			/// </summary>
			public static SellenorRFLSchemaElement DisplayName { get ; internal set ; }

			/// <summary>
			///    Maximum source file size ( 0: no limit, bytes )
			/// </summary>
			public static SellenorRFLSchemaElement MaxDocSizeOnDisk { get ; internal set ; }

			/// <summary>
			///    Maximum depth when recursivly extracting archives ( -1: no limit, 0: no extraction )
			/// </summary>
			public static SellenorRFLSchemaElement MaxExtractionDepth { get ; internal set ; }

			/// <summary>
			///    Maximum amount of msgs in the first level when extracting archives ( -1: no limit, 0: no extraction )
			/// </summary>
			public static SellenorRFLSchemaElement MaxTopLevelSubElements { get ; internal set ; }

			/// <summary>
			///    Maximum count of entries of one dPS processing history ( 0=ignore , ...) *)
			/// </summary>
			public static SellenorRFLSchemaElement ProcHistMaxCount { get ; internal set ; }

			/// <summary>
			///    Maximum age in Hours of entries of one Instance dPS processing history ( 0=ignore , ...)
			/// </summary>
			public static SellenorRFLSchemaElement ProcHistMaxHours { get ; internal set ; }

			/// <summary>
			///    Is proxy enabled ?
			/// </summary>
			public static SellenorRFLSchemaElement ProxyEnabled { get ; internal set ; }

			/// <summary>
			///    Password for the proxy access
			/// </summary>
			public static SellenorRFLSchemaElement ProxyPassword { get ; internal set ; }

			/// <summary>
			///    Proxy port
			/// </summary>
			public static SellenorRFLSchemaElement ProxyPort { get ; internal set ; }

			/// <summary>
			///    Proxy URL
			/// </summary>
			public static SellenorRFLSchemaElement ProxyURL { get ; internal set ; }

			/// <summary>
			///    Username for the proxy access
			/// </summary>
			public static SellenorRFLSchemaElement ProxyUser { get ; internal set ; }

			/// <summary>
			///    TCP-Port for Remoting
			/// </summary>
			public static SellenorRFLSchemaElement RemotingPort { get ; internal set ; }

			/// <summary>
			///    should pdf text extraction be used for EXP searches ?
			/// </summary>
			public static SellenorRFLSchemaElement SearchInPDF { get ; internal set ; }

			/// <summary>
			///    wait time in seconds between tenant config checks and/or tool releases
			/// </summary>
			public static SellenorRFLSchemaElement TenantConfigCheckInterval { get ; internal set ; }

			/// <summary>
			///    Use existing filter behaviour with embedded archive detection ?
			/// </summary>
			public static SellenorRFLSchemaElement UseEmbeddedArchiveDetection { get ; internal set ; }

			/// <summary>
			///    Use a single statistics db
			/// </summary>
			public static SellenorRFLSchemaElement UseGlobalStatsDB { get ; internal set ; }

			/// <summary>
			///    Use a separate Relay queue ?
			/// </summary>
			public static SellenorRFLSchemaElement UseRelayQueue { get ; internal set ; }

			/// <summary>
			///    true: ManagementAgent should send only one notification
			/// </summary>
			public static SellenorRFLSchemaElement UseSingleNotification { get ; internal set ; }

			/// <summary>
			///    use sqlite backend for statistic's
			/// </summary>
			public static SellenorRFLSchemaElement UseSqliteStatistic { get ; internal set ; }

			/// <summary>
			///    use sqlite backend for userlist
			/// </summary>
			public static SellenorRFLSchemaElement UseSqliteUserlist { get ; internal set ; }

			/// <summary>
			///    URL for the webclient link
			/// </summary>
			public static SellenorRFLSchemaElement WebClientUrl { get ; internal set ; }

			/// <summary>
			///    AQCollector: Collector for AQ messages
			/// </summary>
			public static SellenorRFLSchemaElement AQCollector { get ; internal set ; }

			/// <summary>
			///    admission list
			/// </summary>
			public static SellenorRFLSchemaElement Access { get ; internal set ; }

			/// <summary>
			///    list of the admins
			/// </summary>
			public static SellenorRFLSchemaElement Administrators { get ; internal set ; }

			/// <summary>
			///    "Path for badmail area"
			/// </summary>
			public static SellenorRFLSchemaElement BadmailLocation { get ; internal set ; }

			/// <summary>
			///    concerning configuration filter engine
			/// </summary>
			public static SellenorRFLSchemaElement ClerkConfiguration { get ; internal set ; }

			/// <summary>
			///    Combiner template to be used
			/// </summary>
			public static SellenorRFLSchemaElement CombinerTemplate { get ; internal set ; }

			/// <summary>
			///    Zusätzliche Einstellungen für das EWS-Add-On
			/// </summary>
			public static SellenorRFLSchemaElement EwsConfiguration { get ; internal set ; }

			/// <summary>
			///    URLs of remote GlobalSummary servers
			/// </summary>
			public static SellenorRFLSchemaElement GlobalSummaryServer { get ; internal set ; }

			/// <summary>
			///    list of i/o addresses
			/// </summary>
			public static SellenorRFLSchemaElement Internal { get ; internal set ; }

			/// <summary>
			///    Database connection info for licensing
			/// </summary>
			public static SellenorRFLSchemaElement Licensing { get ; internal set ; }

			/// <summary>
			///    list of gui notifier
			/// </summary>
			public static SellenorRFLSchemaElement Notifier { get ; internal set ; }

			/// <summary>
			///    RQCollector: Collector for RQ messages
			/// </summary>
			public static SellenorRFLSchemaElement RQCollector { get ; internal set ; }

			/// <summary>
			///    RelayQueue defaults to Xtract
			/// </summary>
			public static SellenorRFLSchemaElement RelayQueue { get ; internal set ; }

			/// <summary>
			///    to be used for reply sender
			/// </summary>
			public static SellenorRFLSchemaElement Reply { get ; internal set ; }

			/// <summary>
			///    Doman-Relation
			/// </summary>
			public static SellenorRFLSchemaElement Server { get ; internal set ; }

			/// <summary>
			///    Database connection info for statistics / overall manage components
			/// </summary>
			public static SellenorRFLSchemaElement StatisticsDB { get ; internal set ; }

			/// <summary>
			///    RegEx for soft namespace-mapping
			/// </summary>
			public static SellenorRFLSchemaElement SyncConfig { get ; internal set ; }

			/// <summary>
			///    UQCollector: Collector for UQ messages
			/// </summary>
			public static SellenorRFLSchemaElement UQCollector { get ; internal set ; }

			/// <summary>
			///    Database connection info for whitelists
			/// </summary>
			public static SellenorRFLSchemaElement WhitelistDB { get ; internal set ; }

		}
		
		private static void InitSchema(bool ignoreInitialization)
		{
			// The schema object is created once per process and shared by all instances. Element
			// registration below is a separate, later step.
			if (_schema == null)
			{
				// CreateRFL is handed over as the factory, so the framework can build empty
				// ToolDomain instances from the schema alone.
				_schema = SellenorRFLSchema.Create((SellenorRFLSchema.GeminiFactory)CreateRFL
							, "tdom", "ToolDomain", "urn:schemas:group-ag:content-classes:tooldomain", "ToolDomain", typeof(ToolDomain).Namespace ) ;
			}
			// do not complete the schema while this very call is in progress to avoid deadlocks
			if (!ignoreInitialization && !(_schema.Complete))
			{
				// The parent schema is fetched with false so the base class is fully built before
				// its elements are inherited here.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false) ;
				// The class key matches the short name passed to Create above. Both identify this
				// class in stored records.
				_schema.Tags["classkey"] = "tdom" ;

				MemberSchema.AllAccessPassword = _schema.AddSchemaElement(typeof(string), "AllAccessPassword", 0) ;
				// Passwords are tagged DBEncrypt so the persistence layer stores them in encrypted
				// form. This class itself holds and returns the plain value.
				MemberSchema.AllAccessPassword.Tags["DBEncrypt"] = "true" ;
				MemberSchema.BadmailDeniedElements = _schema.AddSchemaElement(typeof(bool), "BadmailDeniedElements", 0) ;
				MemberSchema.CfgAccPwd = _schema.AddSchemaElement(typeof(string), "CfgAccPwd", 0) ;
				// Same storage encryption as for AllAccessPassword.
				MemberSchema.CfgAccPwd.Tags["DBEncrypt"] = "true" ;
				MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment", 0) ;
				// MULTILINE is an edit hint only. It does not limit what the string may contain.
				MemberSchema.Comment.Tags["EditHint"] = "MULTILINE" ;
				MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT" ;
				MemberSchema.DisableProcessedIdentifier = _schema.AddSchemaElement(typeof(bool), "DisableProcessedIdentifier", 0) ;
				MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0) ;
				MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT" ;
				MemberSchema.MaxDocSizeOnDisk = _schema.AddSchemaElement(typeof(long), "MaxDocSizeOnDisk", 0) ;
				MemberSchema.MaxExtractionDepth = _schema.AddSchemaElement(typeof(long), "MaxExtractionDepth", 0) ;
				MemberSchema.MaxTopLevelSubElements = _schema.AddSchemaElement(typeof(long), "MaxTopLevelSubElements", 0) ;
				MemberSchema.ProcHistMaxCount = _schema.AddSchemaElement(typeof(long), "ProcHistMaxCount", 0) ;
				MemberSchema.ProcHistMaxHours = _schema.AddSchemaElement(typeof(long), "ProcHistMaxHours", 0) ;
				MemberSchema.ProxyEnabled = _schema.AddSchemaElement(typeof(bool), "ProxyEnabled", 0) ;
				MemberSchema.ProxyPassword = _schema.AddSchemaElement(typeof(string), "ProxyPassword", 0) ;
				// Same storage encryption as the other password members.
				MemberSchema.ProxyPassword.Tags["DBEncrypt"] = "true" ;
				MemberSchema.ProxyPort = _schema.AddSchemaElement(typeof(long), "ProxyPort", 0) ;
				MemberSchema.ProxyURL = _schema.AddSchemaElement(typeof(string), "ProxyURL", 0) ;
				MemberSchema.ProxyUser = _schema.AddSchemaElement(typeof(string), "ProxyUser", 0) ;
				MemberSchema.RemotingPort = _schema.AddSchemaElement(typeof(long), "RemotingPort", 0) ;
				MemberSchema.SearchInPDF = _schema.AddSchemaElement(typeof(bool), "SearchInPDF", 0) ;
				MemberSchema.TenantConfigCheckInterval = _schema.AddSchemaElement(typeof(SellenorDuration), "TenantConfigCheckInterval", 0) ;
				MemberSchema.UseEmbeddedArchiveDetection = _schema.AddSchemaElement(typeof(bool), "UseEmbeddedArchiveDetection", 0) ;
				MemberSchema.UseGlobalStatsDB = _schema.AddSchemaElement(typeof(bool), "UseGlobalStatsDB", 0) ;
				MemberSchema.UseRelayQueue = _schema.AddSchemaElement(typeof(bool), "UseRelayQueue", 0) ;
				// The deprecated tag text must stay in step with the Obsolete attribute on the
				// UseRelayQueue property.
				MemberSchema.UseRelayQueue.Tags["deprecated"] = "Version 21.0; Removed bc not working as intended, use Retry from SmtpService instead" ;
				MemberSchema.UseSingleNotification = _schema.AddSchemaElement(typeof(bool), "UseSingleNotification", 0) ;
				MemberSchema.UseSqliteStatistic = _schema.AddSchemaElement(typeof(bool), "UseSqliteStatistic", 0) ;
				MemberSchema.UseSqliteUserlist = _schema.AddSchemaElement(typeof(bool), "UseSqliteUserlist", 0) ;
				MemberSchema.WebClientUrl = _schema.AddSchemaElement(typeof(string), "WebClientUrl", 0) ;

				// A pure relation stores no column on this class. The link is the Domain member of
				// CollectorInfoAQ, and the AQCollector property reads and writes it from that
				// side.
				MemberSchema.AQCollector = _schema.AddPureRelationElement("AQCollector", CollectorInfoAQ.GetRFLClassSchema(true), "Domain", string.Empty) ;
				MemberSchema.AQCollector.Tags["gemini::reftype"] = "single" ;
				MemberSchema.AQCollector.Tags["gemini::reversereftype"] = "single" ;
				// Containment marks the admission list as owned by this domain. The other
				// reference members are tagged aggregate instead.
				MemberSchema.Access = _schema.AddRelationSchemaElement(typeof(AdmissionList), "Access_RefID", AdmissionList.GetRFLClassSchema(true), "DomainAccess") ;
				MemberSchema.Access.Tags["gemini::containment"] = "true" ;
				MemberSchema.Access.Tags["gemini::reftype"] = "single" ;
				MemberSchema.Access.Tags["gemini::reversereftype"] = "single" ;
				MemberSchema.Administrators = _schema.AddRelationSchemaElement(typeof(AddressList), "Administrators_RefID", AddressList.GetRFLClassSchema(true), "DomainAdmins") ;
				MemberSchema.Administrators.Tags["aggregate"] = "aggregate" ;
				MemberSchema.Administrators.Tags["gemini::reftype"] = "single" ;
				MemberSchema.Administrators.Tags["gemini::reversereftype"] = "single" ;
				MemberSchema.BadmailLocation = _schema.AddRelationSchemaElement(typeof(FileSystemLocation), "BadmailLocation_RefID", FileSystemLocation.GetRFLClassSchema(true), "Domain") ;
				MemberSchema.BadmailLocation.Tags["aggregate"] = "aggregate" ;
				MemberSchema.BadmailLocation.Tags["gemini::reftype"] = "single" ;
				MemberSchema.BadmailLocation.Tags["gemini::reversereftype"] = "single" ;
				MemberSchema.ClerkConfiguration = _schema.AddRelationSchemaElement(typeof(DBConnection), "ClerkConfiguration_RefID", DBConnection.GetRFLClassSchema(true), "ClerkDomain") ;
				MemberSchema.ClerkConfiguration.Tags["aggregate"] = "aggregate" ;
				// The opposite reference name repeats the reverse name given as the last argument.
				// The two values must agree.
				MemberSchema.ClerkConfiguration.Tags["oppositereferencename"] = "ClerkDomain" ;
				MemberSchema.ClerkConfiguration.Tags["gemini::reftype"] = "single" ;
				MemberSchema.ClerkConfiguration.Tags["gemini::reversereftype"] = "single" ;
				MemberSchema.CombinerTemplate = _schema.AddRelationSchemaElement(typeof(NotificationTPL), "CombinerTemplate_RefID", NotificationTPL.GetRFLClassSchema(true), "ToolDom") ;
				MemberSchema.CombinerTemplate.Tags["aggregate"] = "aggregate" ;
				MemberSchema.CombinerTemplate.Tags["gemini::reftype"] = "single" ;
				MemberSchema.CombinerTemplate.Tags["gemini::reversereftype"] = "single" ;
				MemberSchema.EwsConfiguration = _schema.AddPureRelationElement("EwsConfiguration", TC.EwsConfiguration.GetRFLClassSchema(true), "Domain", string.Empty) ;
				MemberSchema.EwsConfiguration.Tags["gemini::reftype"] = "single" ;
				MemberSchema.EwsConfiguration.Tags["gemini::reversereftype"] = "single" ;
				MemberSchema.GlobalSummaryServer = _schema.AddPureRelationElement("GlobalSummaryServer", GlobalSummary.GetRFLClassSchema(true), "Domain", string.Empty) ;
				MemberSchema.GlobalSummaryServer.Tags["gemini::reftype"] = "single" ;
				MemberSchema.GlobalSummaryServer.Tags["gemini::reversereftype"] = "single" ;
				MemberSchema.Internal = _schema.AddRelationSchemaElement(typeof(AddressList), "Internal_RefID", AddressList.GetRFLClassSchema(true), "DomainInternal") ;
				MemberSchema.Internal.Tags["aggregate"] = "aggregate" ;
				MemberSchema.Internal.Tags["gemini::reftype"] = "single" ;
				MemberSchema.Internal.Tags["gemini::reversereftype"] = "single" ;
				MemberSchema.Licensing = _schema.AddRelationSchemaElement(typeof(DBConnection), "Licensing_RefID", DBConnection.GetRFLClassSchema(true), "LicensingDomain") ;
				MemberSchema.Licensing.Tags["aggregate"] = "aggregate" ;
				MemberSchema.Licensing.Tags["oppositereferencename"] = "LicensingDomain" ;
				MemberSchema.Licensing.Tags["gemini::reftype"] = "single" ;
				MemberSchema.Licensing.Tags["gemini::reversereftype"] = "single" ;
				MemberSchema.Notifier = _schema.AddRelationSchemaElement(typeof(AddressList), "Notifier_RefID", AddressList.GetRFLClassSchema(true), "DomainNotifier") ;
				MemberSchema.Notifier.Tags["aggregate"] = "aggregate" ;
				MemberSchema.Notifier.Tags["gemini::reftype"] = "single" ;
				MemberSchema.Notifier.Tags["gemini::reversereftype"] = "single" ;
				MemberSchema.RQCollector = _schema.AddPureRelationElement("RQCollector", CollectorInfoRQ.GetRFLClassSchema(true), "Domain", string.Empty) ;
				MemberSchema.RQCollector.Tags["gemini::reftype"] = "single" ;
				MemberSchema.RQCollector.Tags["gemini::reversereftype"] = "single" ;
				MemberSchema.RelayQueue = _schema.AddRelationSchemaElement(typeof(FileSystemLocation), "RelayQueue_RefID", FileSystemLocation.GetRFLClassSchema(true), "RelayDomain") ;
				MemberSchema.RelayQueue.Tags["aggregate"] = "aggregate" ;
				MemberSchema.RelayQueue.Tags["oppositereferencename"] = "RelayDomain" ;
				// This tag must match the Obsolete attributes on RelayQueue and RelayQueue_RefID.
				MemberSchema.RelayQueue.Tags["deprecated"] = "Version 21.0; Removed bc not working as intended, use Retry from SmtpService instead" ;
				MemberSchema.RelayQueue.Tags["gemini::reftype"] = "single" ;
				MemberSchema.RelayQueue.Tags["gemini::reversereftype"] = "single" ;
				MemberSchema.Reply = _schema.AddRelationSchemaElement(typeof(AddressList), "Reply_RefID", AddressList.GetRFLClassSchema(true), "DomainReply") ;
				MemberSchema.Reply.Tags["aggregate"] = "aggregate" ;
				MemberSchema.Reply.Tags["gemini::reftype"] = "single" ;
				MemberSchema.Reply.Tags["gemini::reversereftype"] = "single" ;
				// Server is the only multi relation here. One domain holds many ToolServer
				// records, each pointing back through its Domain member.
				MemberSchema.Server = _schema.AddPureRelationElement("Server", ToolServer.GetRFLClassSchema(true), "Domain", string.Empty) ;
				MemberSchema.Server.Tags["gemini::reftype"] = "multi" ;
				MemberSchema.Server.Tags["gemini::reversereftype"] = "single" ;
				MemberSchema.StatisticsDB = _schema.AddRelationSchemaElement(typeof(DBConnection), "StatisticsDB_RefID", DBConnection.GetRFLClassSchema(true), "StatisticsDomain") ;
				MemberSchema.StatisticsDB.Tags["aggregate"] = "aggregate" ;
				MemberSchema.StatisticsDB.Tags["oppositereferencename"] = "StatisticsDomain" ;
				MemberSchema.StatisticsDB.Tags["gemini::reftype"] = "single" ;
				MemberSchema.StatisticsDB.Tags["gemini::reversereftype"] = "single" ;
				MemberSchema.SyncConfig = _schema.AddPureRelationElement("SyncConfig", TC.SyncConfig.GetRFLClassSchema(true), "Domain", string.Empty) ;
				MemberSchema.SyncConfig.Tags["gemini::reftype"] = "single" ;
				MemberSchema.SyncConfig.Tags["gemini::reversereftype"] = "single" ;
				MemberSchema.UQCollector = _schema.AddPureRelationElement("UQCollector", CollectorInfoUQ.GetRFLClassSchema(true), "Domain", string.Empty) ;
				MemberSchema.UQCollector.Tags["gemini::reftype"] = "single" ;
				MemberSchema.UQCollector.Tags["gemini::reversereftype"] = "single" ;
				MemberSchema.WhitelistDB = _schema.AddRelationSchemaElement(typeof(DBConnection), "WhitelistDB_RefID", DBConnection.GetRFLClassSchema(true), "WhitelistDomain") ;
				MemberSchema.WhitelistDB.Tags["aggregate"] = "aggregate" ;
				MemberSchema.WhitelistDB.Tags["gemini::reftype"] = "single" ;
				MemberSchema.WhitelistDB.Tags["gemini::reversereftype"] = "single" ;

				// Complete is set only after every element is added. Any exception above leaves
				// Complete false, and the next full call re-runs this block on the same _schema.
				_schema.Complete = true ;
			}
		}
	#endregion RFLSchemaObjects

	#region AccessMethods

		/// <summary>
		///    Password for all rights
		/// </summary>
		public string AllAccessPassword
		{
			get
			{
					return m_wstrAllAccessPassword ;
			}
			set
			{
				// Change tracking must see the previous value, so the field is written only after
				// SetChanged.
				SetChanged( MemberSchema.AllAccessPassword, m_wstrAllAccessPassword, value ) ; 
					m_wstrAllAccessPassword = value ;
			}
		}

		/// <summary>
		///    Toolserver should send denied badmail to unknown targets
		/// </summary>
		public bool BadmailDeniedElements
		{
			get
			{
					return m_blnBadmailDeniedElements ;
			}
			set
			{
				SetChanged( MemberSchema.BadmailDeniedElements, m_blnBadmailDeniedElements, value ) ; 
					m_blnBadmailDeniedElements = value ;
			}
		}

		/// <summary>
		///    Password to access config data
		/// </summary>
		public string CfgAccPwd
		{
			get
			{
					return m_wstrCfgAccPwd ;
			}
			set
			{
				SetChanged( MemberSchema.CfgAccPwd, m_wstrCfgAccPwd, value ) ; 
					m_wstrCfgAccPwd = value ;
			}
		}

		/// <summary>
		///    Arbitrary comment
		/// </summary>
		public string Comment
		{
			get
			{
					return m_wstrComment ;
			}
			set
			{
				SetChanged( MemberSchema.Comment, m_wstrComment, value ) ; 
					m_wstrComment = value ;
			}
		}

		/// <summary>
		///    Disable Writing Of Processed Identifier during Delivery
		/// </summary>
		public bool DisableProcessedIdentifier
		{
			get
			{
					return m_blnDisableProcessedIdentifier ;
			}
			set
			{
				SetChanged( MemberSchema.DisableProcessedIdentifier, m_blnDisableProcessedIdentifier, value ) ; 
					m_blnDisableProcessedIdentifier = value ;
			}
		}

		/// <summary>
		///    Literal name of domain
		/// </summary>
		public string DisplayName
		{
			get
			{
					return m_wstrDisplayName ;
			}
			set
			{
				SetChanged( MemberSchema.DisplayName, m_wstrDisplayName, value ) ; 
					m_wstrDisplayName = value ;
			}
		}

		/// <summary>
		///    Maximum source file size ( 0: no limit, bytes )
		/// </summary>
		public long MaxDocSizeOnDisk
		{
			get
			{
					return m_lngMaxDocSizeOnDisk ;
			}
			set
			{
				SetChanged( MemberSchema.MaxDocSizeOnDisk, m_lngMaxDocSizeOnDisk, value ) ; 
					m_lngMaxDocSizeOnDisk = value ;
			}
		}

		/// <summary>
		///    Maximum depth when recursivly extracting archives ( -1: no limit, 0: no extraction )
		/// </summary>
		public long MaxExtractionDepth
		{
			get
			{
					return m_lngMaxExtractionDepth ;
			}
			set
			{
				SetChanged( MemberSchema.MaxExtractionDepth, m_lngMaxExtractionDepth, value ) ; 
					m_lngMaxExtractionDepth = value ;
			}
		}

		/// <summary>
		///    Maximum amount of msgs in the first level when extracting archives ( -1: no limit, 0: no extraction )
		/// </summary>
		public long MaxTopLevelSubElements
		{
			get
			{
					return m_lngMaxTopLevelSubElements ;
			}
			set
			{
				SetChanged( MemberSchema.MaxTopLevelSubElements, m_lngMaxTopLevelSubElements, value ) ; 
					m_lngMaxTopLevelSubElements = value ;
			}
		}

		/// <summary>
		///    Maximum count of entries of one dPS processing history ( 0=ignore , ...) *)
		/// </summary>
		public long ProcHistMaxCount
		{
			get
			{
					return m_lngProcHistMaxCount ;
			}
			set
			{
				SetChanged( MemberSchema.ProcHistMaxCount, m_lngProcHistMaxCount, value ) ; 
					m_lngProcHistMaxCount = value ;
			}
		}

		/// <summary>
		///    Maximum age in Hours of entries of one Instance dPS processing history ( 0=ignore , ...)
		/// </summary>
		public long ProcHistMaxHours
		{
			get
			{
					return m_lngProcHistMaxHours ;
			}
			set
			{
				SetChanged( MemberSchema.ProcHistMaxHours, m_lngProcHistMaxHours, value ) ; 
					m_lngProcHistMaxHours = value ;
			}
		}

		/// <summary>
		///    Is proxy enabled ?
		/// </summary>
		public bool ProxyEnabled
		{
			get
			{
					return m_blnProxyEnabled ;
			}
			set
			{
				SetChanged( MemberSchema.ProxyEnabled, m_blnProxyEnabled, value ) ; 
					m_blnProxyEnabled = value ;
			}
		}

		/// <summary>
		///    Password for the proxy access
		/// </summary>
		public string ProxyPassword
		{
			get
			{
					return m_wstrProxyPassword ;
			}
			set
			{
				SetChanged( MemberSchema.ProxyPassword, m_wstrProxyPassword, value ) ; 
					m_wstrProxyPassword = value ;
			}
		}

		/// <summary>
		///    Proxy port
		/// </summary>
		public long ProxyPort
		{
			get
			{
					return m_lngProxyPort ;
			}
			set
			{
				SetChanged( MemberSchema.ProxyPort, m_lngProxyPort, value ) ; 
					m_lngProxyPort = value ;
			}
		}

		/// <summary>
		///    Proxy URL
		/// </summary>
		public string ProxyURL
		{
			get
			{
					return m_wstrProxyURL ;
			}
			set
			{
				SetChanged( MemberSchema.ProxyURL, m_wstrProxyURL, value ) ; 
					m_wstrProxyURL = value ;
			}
		}

		/// <summary>
		///    Username for the proxy access
		/// </summary>
		public string ProxyUser
		{
			get
			{
					return m_wstrProxyUser ;
			}
			set
			{
				SetChanged( MemberSchema.ProxyUser, m_wstrProxyUser, value ) ; 
					m_wstrProxyUser = value ;
			}
		}

		/// <summary>
		///    TCP-Port for Remoting
		/// </summary>
		public long RemotingPort
		{
			get
			{
					return m_lngRemotingPort ;
			}
			set
			{
				SetChanged( MemberSchema.RemotingPort, m_lngRemotingPort, value ) ; 
					m_lngRemotingPort = value ;
			}
		}

		/// <summary>
		///    should pdf text extraction be used for EXP searches ?
		/// </summary>
		public bool SearchInPDF
		{
			get
			{
					return m_blnSearchInPDF ;
			}
			set
			{
				SetChanged( MemberSchema.SearchInPDF, m_blnSearchInPDF, value ) ; 
					m_blnSearchInPDF = value ;
			}
		}

		/// <summary>
		///    wait time in seconds between tenant config checks and/or tool releases
		/// </summary>
		public SellenorDuration TenantConfigCheckInterval
		{
			get
			{
					return m_durTenantConfigCheckInterval ;
			}
			set
			{
				SetChanged( MemberSchema.TenantConfigCheckInterval, m_durTenantConfigCheckInterval, value ) ; 
					m_durTenantConfigCheckInterval = value ;
			}
		}

		/// <summary>
		///    Use existing filter behaviour with embedded archive detection ?
		/// </summary>
		public bool UseEmbeddedArchiveDetection
		{
			get
			{
					return m_blnUseEmbeddedArchiveDetection ;
			}
			set
			{
				SetChanged( MemberSchema.UseEmbeddedArchiveDetection, m_blnUseEmbeddedArchiveDetection, value ) ; 
					m_blnUseEmbeddedArchiveDetection = value ;
			}
		}

		/// <summary>
		///    Use a single statistics db
		/// </summary>
		public bool UseGlobalStatsDB
		{
			get
			{
					return m_blnUseGlobalStatsDB ;
			}
			set
			{
				SetChanged( MemberSchema.UseGlobalStatsDB, m_blnUseGlobalStatsDB, value ) ; 
					m_blnUseGlobalStatsDB = value ;
			}
		}

		/// <summary>
		///    Use a separate Relay queue ?
		/// </summary>
		[Obsolete( "Version 21.0; Removed bc not working as intended, use Retry from SmtpService instead", false )]
		public bool UseRelayQueue
		{
			get
			{
					return m_blnUseRelayQueue ;
			}
			set
			{
				SetChanged( MemberSchema.UseRelayQueue, m_blnUseRelayQueue, value ) ; 
					m_blnUseRelayQueue = value ;
			}
		}

		/// <summary>
		///    true: ManagementAgent should send only one notification
		/// </summary>
		public bool UseSingleNotification
		{
			get
			{
					return m_blnUseSingleNotification ;
			}
			set
			{
				SetChanged( MemberSchema.UseSingleNotification, m_blnUseSingleNotification, value ) ; 
					m_blnUseSingleNotification = value ;
			}
		}

		/// <summary>
		///    use sqlite backend for statistic's
		/// </summary>
		public bool UseSqliteStatistic
		{
			get
			{
					return m_blnUseSqliteStatistic ;
			}
			set
			{
				SetChanged( MemberSchema.UseSqliteStatistic, m_blnUseSqliteStatistic, value ) ; 
					m_blnUseSqliteStatistic = value ;
			}
		}

		/// <summary>
		///    use sqlite backend for userlist
		/// </summary>
		public bool UseSqliteUserlist
		{
			get
			{
					return m_blnUseSqliteUserlist ;
			}
			set
			{
				SetChanged( MemberSchema.UseSqliteUserlist, m_blnUseSqliteUserlist, value ) ; 
					m_blnUseSqliteUserlist = value ;
			}
		}

		/// <summary>
		///    URL for the webclient link
		/// </summary>
		public string WebClientUrl
		{
			get
			{
					return m_wstrWebClientUrl ;
			}
			set
			{
				SetChanged( MemberSchema.WebClientUrl, m_wstrWebClientUrl, value ) ; 
					m_wstrWebClientUrl = value ;
			}
		}


		/// <summary>
		///    AQCollector: Collector for AQ messages
		/// </summary>
		public CollectorInfoAQ AQCollector
		{
			get
			{
				// The lookup runs on every get and is keyed by this object's ObjectID. The result
				// is not cached in this class.
				return Contexts.GetInstanceFrom<CollectorInfoAQ>(DBContext, CollectorInfoAQ.MemberSchema.Domain, ObjectID) ;
			}
			set
			{
				// The current partner is read from the database before anything changes. It has to
				// be captured first, because assigning value.Domain would change what this lookup
				// returns.
				var oldValue = this.AQCollector ;
				// First clear old reference to (this) - if any
				if (oldValue != value && oldValue != null)
				{
					oldValue.Domain = null ;
				}
				// Then establish new reference
				if (value != null)
				{
					// The link is written on the collector's side, since this class has no column
					// for it. The change is tracked by that object, not by this domain.
					value.Domain = this ;
				}
			}
		}
		/// <summary>
		///    admission list
		/// </summary>
		public AdmissionList Access
		{
			get
			{
				return Contexts.GetInstance<AdmissionList>(DBContext, this.m_refAccess) ;
			}
			set
			{
				// Only the object ID is stored. The getter resolves the instance again through
				// DBContext on each access.
				long newValueID = Contexts.GetObjectID(value) ;
				// SetChanged receives the old ID before the field is overwritten, so change
				// tracking sees both values.
				SetChanged( MemberSchema.Access, m_refAccess, newValueID ) ;
				this.m_refAccess = newValueID ;
			}
		}

		/// <summary>
		/// This is the raw ID form of Access. It writes the same field and tracking element as the
		/// object setter, but performs no lookup.
		/// </summary>
		public long Access_RefID
		{
			get
			{
				return m_refAccess ;
			}
			set
			{
				// This is the same tracking element as the Access property, so both setters report
				// as one change.
				SetChanged( MemberSchema.Access, m_refAccess, value ) ;
				this.m_refAccess = value ;
			}
		}
		/// <summary>
		///    list of the admins
		/// </summary>
		public AddressList Administrators
		{
			get
			{
				return Contexts.GetInstance<AddressList>(DBContext, this.m_refAdministrators) ;
			}
			set
			{
				long newValueID = Contexts.GetObjectID(value) ;
				SetChanged( MemberSchema.Administrators, m_refAdministrators, newValueID ) ;
				this.m_refAdministrators = newValueID ;
			}
		}

		public long Administrators_RefID
		{
			get
			{
				return m_refAdministrators ;
			}
			set
			{
				SetChanged( MemberSchema.Administrators, m_refAdministrators, value ) ;
				this.m_refAdministrators = value ;
			}
		}
		/// <summary>
		///    "Path for badmail area"
		/// </summary>
		public FileSystemLocation BadmailLocation
		{
			get
			{
				return Contexts.GetInstance<FileSystemLocation>(DBContext, this.m_refBadmailLocation) ;
			}
			set
			{
				long newValueID = Contexts.GetObjectID(value) ;
				SetChanged( MemberSchema.BadmailLocation, m_refBadmailLocation, newValueID ) ;
				this.m_refBadmailLocation = newValueID ;
			}
		}

		public long BadmailLocation_RefID
		{
			get
			{
				return m_refBadmailLocation ;
			}
			set
			{
				SetChanged( MemberSchema.BadmailLocation, m_refBadmailLocation, value ) ;
				this.m_refBadmailLocation = value ;
			}
		}
		/// <summary>
		///    concerning configuration filter engine
		/// </summary>
		public DBConnection ClerkConfiguration
		{
			get
			{
				return Contexts.GetInstance<DBConnection>(DBContext, this.m_refClerkConfiguration) ;
			}
			set
			{
				long newValueID = Contexts.GetObjectID(value) ;
				SetChanged( MemberSchema.ClerkConfiguration, m_refClerkConfiguration, newValueID ) ;
				this.m_refClerkConfiguration = newValueID ;
			}
		}

		public long ClerkConfiguration_RefID
		{
			get
			{
				return m_refClerkConfiguration ;
			}
			set
			{
				SetChanged( MemberSchema.ClerkConfiguration, m_refClerkConfiguration, value ) ;
				this.m_refClerkConfiguration = value ;
			}
		}
		/// <summary>
		///    Combiner template to be used
		/// </summary>
		public NotificationTPL CombinerTemplate
		{
			get
			{
				return Contexts.GetInstance<NotificationTPL>(DBContext, this.m_refCombinerTemplate) ;
			}
			set
			{
				long newValueID = Contexts.GetObjectID(value) ;
				SetChanged( MemberSchema.CombinerTemplate, m_refCombinerTemplate, newValueID ) ;
				this.m_refCombinerTemplate = newValueID ;
			}
		}

		public long CombinerTemplate_RefID
		{
			get
			{
				return m_refCombinerTemplate ;
			}
			set
			{
				SetChanged( MemberSchema.CombinerTemplate, m_refCombinerTemplate, value ) ;
				this.m_refCombinerTemplate = value ;
			}
		}
		/// <summary>
		///    Zusätzliche Einstellungen für das EWS-Add-On
		/// </summary>
		public EwsConfiguration EwsConfiguration
		{
			get
			{
				return Contexts.GetInstanceFrom<EwsConfiguration>(DBContext, TC.EwsConfiguration.MemberSchema.Domain, ObjectID) ;
			}
			set
			{
				// This uses the same detach-then-attach order as AQCollector. With reftype single
				// on both sides, only one EwsConfiguration should point at this domain.
				var oldValue = this.EwsConfiguration ;
				// First clear old reference to (this) - if any
				if (oldValue != value && oldValue != null)
				{
					oldValue.Domain = null ;
				}
				// Then establish new reference
				if (value != null)
				{
					value.Domain = this ;
				}
			}
		}
		/// <summary>
		///    URLs of remote GlobalSummary servers
		/// </summary>
		public GlobalSummary GlobalSummaryServer
		{
			get
			{
				return Contexts.GetInstanceFrom<GlobalSummary>(DBContext, GlobalSummary.MemberSchema.Domain, ObjectID) ;
			}
			set
			{
				// This uses the same detach-then-attach order as AQCollector.
				var oldValue = this.GlobalSummaryServer ;
				// First clear old reference to (this) - if any
				if (oldValue != value && oldValue != null)
				{
					oldValue.Domain = null ;
				}
				// Then establish new reference
				if (value != null)
				{
					value.Domain = this ;
				}
			}
		}
		/// <summary>
		///    list of i/o addresses
		/// </summary>
		public AddressList Internal
		{
			get
			{
				return Contexts.GetInstance<AddressList>(DBContext, this.m_refInternal) ;
			}
			set
			{
				long newValueID = Contexts.GetObjectID(value) ;
				SetChanged( MemberSchema.Internal, m_refInternal, newValueID ) ;
				this.m_refInternal = newValueID ;
			}
		}

		public long Internal_RefID
		{
			get
			{
				return m_refInternal ;
			}
			set
			{
				SetChanged( MemberSchema.Internal, m_refInternal, value ) ;
				this.m_refInternal = value ;
			}
		}
		/// <summary>
		///    Database connection info for licensing
		/// </summary>
		public DBConnection Licensing
		{
			get
			{
				return Contexts.GetInstance<DBConnection>(DBContext, this.m_refLicensing) ;
			}
			set
			{
				long newValueID = Contexts.GetObjectID(value) ;
				SetChanged( MemberSchema.Licensing, m_refLicensing, newValueID ) ;
				this.m_refLicensing = newValueID ;
			}
		}

		public long Licensing_RefID
		{
			get
			{
				return m_refLicensing ;
			}
			set
			{
				SetChanged( MemberSchema.Licensing, m_refLicensing, value ) ;
				this.m_refLicensing = value ;
			}
		}
		/// <summary>
		///    list of gui notifier
		/// </summary>
		public AddressList Notifier
		{
			get
			{
				return Contexts.GetInstance<AddressList>(DBContext, this.m_refNotifier) ;
			}
			set
			{
				long newValueID = Contexts.GetObjectID(value) ;
				SetChanged( MemberSchema.Notifier, m_refNotifier, newValueID ) ;
				this.m_refNotifier = newValueID ;
			}
		}

		public long Notifier_RefID
		{
			get
			{
				return m_refNotifier ;
			}
			set
			{
				SetChanged( MemberSchema.Notifier, m_refNotifier, value ) ;
				this.m_refNotifier = value ;
			}
		}


		/// <summary>
		///    RQCollector: Collector for RQ messages
		/// </summary>
		public CollectorInfoRQ RQCollector
		{
			get
			{
				return Contexts.GetInstanceFrom<CollectorInfoRQ>(DBContext, CollectorInfoRQ.MemberSchema.Domain, ObjectID) ;
			}
			set
			{
				// This uses the same detach-then-attach order as AQCollector.
				var oldValue = this.RQCollector ;
				// First clear old reference to (this) - if any
				if (oldValue != value && oldValue != null)
				{
					oldValue.Domain = null ;
				}
				// Then establish new reference
				if (value != null)
				{
					value.Domain = this ;
				}
			}
		}
		/// <summary>
		///    RelayQueue defaults to Xtract
		/// </summary>
		[Obsolete( "Version 21.0; Removed bc not working as intended, use Retry from SmtpService instead", false )]
		public FileSystemLocation RelayQueue
		{
			get
			{
				return Contexts.GetInstance<FileSystemLocation>(DBContext, this.m_refRelayQueue) ;
			}
			set
			{
				long newValueID = Contexts.GetObjectID(value) ;
				SetChanged( MemberSchema.RelayQueue, m_refRelayQueue, newValueID ) ;
				this.m_refRelayQueue = newValueID ;
			}
		}

		[Obsolete( "Version 21.0; Removed bc not working as intended, use Retry from SmtpService instead", false )]
		public long RelayQueue_RefID
		{
			get
			{
				return m_refRelayQueue ;
			}
			set
			{
				SetChanged( MemberSchema.RelayQueue, m_refRelayQueue, value ) ;
				this.m_refRelayQueue = value ;
			}
		}
		/// <summary>
		///    to be used for reply sender
		/// </summary>
		public AddressList Reply
		{
			get
			{
				return Contexts.GetInstance<AddressList>(DBContext, this.m_refReply) ;
			}
			set
			{
				long newValueID = Contexts.GetObjectID(value) ;
				SetChanged( MemberSchema.Reply, m_refReply, newValueID ) ;
				this.m_refReply = newValueID ;
			}
		}

		public long Reply_RefID
		{
			get
			{
				return m_refReply ;
			}
			set
			{
				SetChanged( MemberSchema.Reply, m_refReply, value ) ;
				this.m_refReply = value ;
			}
		}
		/// <summary>
		///	Get or Set Server associated with this object.
		/// </summary>
		public SellenorDBCollection<ToolServer> Server
		{
			get
			{
				// Each get returns a collection queried by the servers' Domain member. Adding to
				// it does not change the relation; use ServerAdd or the setter for that.
				return Contexts.GetInstances<ToolServer>(DBContext, ToolServer.MemberSchema.Domain, ObjectID ) ;
			}
			set
			{
				// Replace mode makes the given collection the full set of servers linked to this
				// domain.
				Contexts.MaintainInstances<ToolServer>(DBContext, value, ToolServer.GetRFLClassSchema(true), ToolServer.MemberSchema.Domain, ObjectID, Contexts.MaintenanceMode.Set ) ;
			}
		}

		/// <summary>
		///	Add another Server to this object's collection for an RFL 'aggregate' relation.
		/// </summary>
		public void ServerAdd( SellenorDBCollection<ToolServer> others )
		{
				// Add mode links the given servers without touching those already linked.
				Contexts.MaintainInstances<ToolServer>(DBContext, others, ToolServer.GetRFLClassSchema(true), ToolServer.MemberSchema.Domain, ObjectID, Contexts.MaintenanceMode.Add ) ;
		}

		/// <summary>
		///	Remove another Server from this object's collection for an RFL 'aggregate' relation.
		/// </summary>
		public void ServerRemove( SellenorDBCollection<ToolServer> others )
		{
				// Remove mode unlinks only the given servers from this domain.
				Contexts.MaintainInstances<ToolServer>(DBContext, others, ToolServer.GetRFLClassSchema(true), ToolServer.MemberSchema.Domain, ObjectID, Contexts.MaintenanceMode.Remove ) ;
		}

		/// <summary>
		///    Database connection info for statistics / overall manage components
		/// </summary>
		public DBConnection StatisticsDB
		{
			get
			{
				return Contexts.GetInstance<DBConnection>(DBContext, this.m_refStatisticsDB) ;
			}
			set
			{
				long newValueID = Contexts.GetObjectID(value) ;
				SetChanged( MemberSchema.StatisticsDB, m_refStatisticsDB, newValueID ) ;
				this.m_refStatisticsDB = newValueID ;
			}
		}

		public long StatisticsDB_RefID
		{
			get
			{
				return m_refStatisticsDB ;
			}
			set
			{
				SetChanged( MemberSchema.StatisticsDB, m_refStatisticsDB, value ) ;
				this.m_refStatisticsDB = value ;
			}
		}


		/// <summary>
		///    RegEx for soft namespace-mapping
		/// </summary>
		public SyncConfig SyncConfig
		{
			get
			{
				return Contexts.GetInstanceFrom<SyncConfig>(DBContext, TC.SyncConfig.MemberSchema.Domain, ObjectID) ;
			}
			set
			{
				// This uses the same detach-then-attach order as AQCollector.
				var oldValue = this.SyncConfig ;
				// First clear old reference to (this) - if any
				if (oldValue != value && oldValue != null)
				{
					oldValue.Domain = null ;
				}
				// Then establish new reference
				if (value != null)
				{
					value.Domain = this ;
				}
			}
		}
		/// <summary>
		///    UQCollector: Collector for UQ messages
		/// </summary>
		public CollectorInfoUQ UQCollector
		{
			get
			{
				return Contexts.GetInstanceFrom<CollectorInfoUQ>(DBContext, CollectorInfoUQ.MemberSchema.Domain, ObjectID) ;
			}
			set
			{
				// This uses the same detach-then-attach order as AQCollector.
				var oldValue = this.UQCollector ;
				// First clear old reference to (this) - if any
				if (oldValue != value && oldValue != null)
				{
					oldValue.Domain = null ;
				}
				// Then establish new reference
				if (value != null)
				{
					value.Domain = this ;
				}
			}
		}
		/// <summary>
		///    Database connection info for whitelists
		/// </summary>
		public DBConnection WhitelistDB
		{
			get
			{
				return Contexts.GetInstance<DBConnection>(DBContext, this.m_refWhitelistDB) ;
			}
			set
			{
				long newValueID = Contexts.GetObjectID(value) ;
				SetChanged( MemberSchema.WhitelistDB, m_refWhitelistDB, newValueID ) ;
				this.m_refWhitelistDB = newValueID ;
			}
		}

		public long WhitelistDB_RefID
		{
			get
			{
				return m_refWhitelistDB ;
			}
			set
			{
				SetChanged( MemberSchema.WhitelistDB, m_refWhitelistDB, value ) ;
				this.m_refWhitelistDB = value ;
			}
		}

	#endregion AccessMethods

	#region Constructor

		/// <summary>
		/// Strings start empty rather than null. Numeric limits, ports and reference IDs start at
		/// 0, and the duration starts at SellenorDuration.Zero.
		/// </summary>
		public ToolDomain()
		{
			m_wstrAllAccessPassword = "" ;
			m_blnBadmailDeniedElements = false ;
			m_wstrCfgAccPwd = "" ;
			m_wstrComment = "" ;
			m_blnDisableProcessedIdentifier = false ;
			m_wstrDisplayName = "" ;
			m_lngMaxDocSizeOnDisk = 0 ;
			// 0 here means no extraction, according to the member's own description; -1 would mean
			// no limit.
			m_lngMaxExtractionDepth = 0 ;
			// As with MaxExtractionDepth, 0 means no extraction.
			m_lngMaxTopLevelSubElements = 0 ;
			m_lngProcHistMaxCount = 0 ;
			m_lngProcHistMaxHours = 0 ;
			m_blnProxyEnabled = false ;
			m_wstrProxyPassword = "" ;
			m_lngProxyPort = 0 ;
			m_wstrProxyURL = "" ;
			m_wstrProxyUser = "" ;
			m_lngRemotingPort = 0 ;
			m_blnSearchInPDF = false ;
			m_durTenantConfigCheckInterval = SellenorDuration.Zero ;
			m_blnUseEmbeddedArchiveDetection = false ;
			m_blnUseGlobalStatsDB = false ;
			m_blnUseRelayQueue = false ;
			m_blnUseSingleNotification = false ;
			m_blnUseSqliteStatistic = false ;
			m_blnUseSqliteUserlist = false ;
			m_wstrWebClientUrl = "" ;
			m_refAccess = 0 ;
			m_refAdministrators = 0 ;
			m_refBadmailLocation = 0 ;
			m_refClerkConfiguration = 0 ;
			m_refCombinerTemplate = 0 ;
			m_refInternal = 0 ;
			m_refLicensing = 0 ;
			m_refNotifier = 0 ;
			m_refRelayQueue = 0 ;
			m_refReply = 0 ;
			m_refStatisticsDB = 0 ;
			m_refWhitelistDB = 0 ;
			// This second assignment overrides the false set above, so a new domain starts with
			// BadmailDeniedElements true. The earlier line only keeps the member-by-member reset
			// complete.
			m_blnBadmailDeniedElements = true ; /* Default value */
		}

	#endregion Constructor

	#region CopyConstructor

		/// <summary>
		/// The copy constructor copies only the value members listed below. The m_ref fields are
		/// not assigned here, and pure relations such as the collectors and Server live on the
		/// other objects.
		/// </summary>
		public ToolDomain( ToolDomain other)
			: base( other )
		{
			m_wstrAllAccessPassword = other.m_wstrAllAccessPassword ;
			m_blnBadmailDeniedElements = other.m_blnBadmailDeniedElements ;
			m_wstrCfgAccPwd = other.m_wstrCfgAccPwd ;
			m_wstrComment = other.m_wstrComment ;
			m_blnDisableProcessedIdentifier = other.m_blnDisableProcessedIdentifier ;
			m_wstrDisplayName = other.m_wstrDisplayName ;
			m_lngMaxDocSizeOnDisk = other.m_lngMaxDocSizeOnDisk ;
			m_lngMaxExtractionDepth = other.m_lngMaxExtractionDepth ;
			m_lngMaxTopLevelSubElements = other.m_lngMaxTopLevelSubElements ;
			m_lngProcHistMaxCount = other.m_lngProcHistMaxCount ;
			m_lngProcHistMaxHours = other.m_lngProcHistMaxHours ;
			m_blnProxyEnabled = other.m_blnProxyEnabled ;
			// The string is copied as a reference. Because strings are immutable, the clone and
			// the original never affect each other through it.
			m_wstrProxyPassword = other.m_wstrProxyPassword ;
			m_lngProxyPort = other.m_lngProxyPort ;
			m_wstrProxyURL = other.m_wstrProxyURL ;
			m_wstrProxyUser = other.m_wstrProxyUser ;
			m_lngRemotingPort = other.m_lngRemotingPort ;
			m_blnSearchInPDF = other.m_blnSearchInPDF ;
			// SellenorDuration is assigned as is. Whether this shares an instance depends on whether
			// SellenorDuration is a value or reference type.
			m_durTenantConfigCheckInterval = other.m_durTenantConfigCheckInterval ;
			m_blnUseEmbeddedArchiveDetection = other.m_blnUseEmbeddedArchiveDetection ;
			m_blnUseGlobalStatsDB = other.m_blnUseGlobalStatsDB ;
			m_blnUseRelayQueue = other.m_blnUseRelayQueue ;
			m_blnUseSingleNotification = other.m_blnUseSingleNotification ;
			m_blnUseSqliteStatistic = other.m_blnUseSqliteStatistic ;
			m_blnUseSqliteUserlist = other.m_blnUseSqliteUserlist ;
			m_wstrWebClientUrl = other.m_wstrWebClientUrl ;
		}

	#endregion CopyConstructor

	#region RFLSchemaAccess
		/// <summary>
		///		<para>
		///			The schema definition for this class from the viewpoint of reflection:
		///			<br/>
		///			<c>
		///				_schema = new SellenorRFLSchema..." ) ;<br/>
		///				_schema.AddMemberSchemaElement(...) ;<br/>
		///				...<br/>
		///			</c>
		///		</para>
		/// </summary>
		public static SellenorRFLSchema ClassSchema
		{
			get
			{
					// This passes false, so reading ClassSchema always returns a fully built
					// schema.
					return GetRFLClassSchema(false) ;
			}
		}

		public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
		{
			// Initialization runs before the return, so with false the caller gets the complete
			// schema.
			InitSchema(ignoreInitialization) ;
			return _schema ;
		}

		/// <summary>
		///		<para>
		///			Convenience method for overriding schema definition in derived classes ie classes which are
		///			created by using 'Extend with RFL -> Derive existent Class' in Gemini Designer.
		///		</para>
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				// This returns the static field directly, without calling InitSchema.
				return _schema ;
			}
		}

		

		/// <summary>
		///		<para>
		///			Create a clone object of this object.
		///		</para>
		/// </summary>
		/// <remarks>
		///		<para>
		///			Returned clone object has the following characteristics:
		///			<ul>
		///				<li>MetaData of class instance are same as of this object</li>
		///				<li>Member variables are same as of this object</li>
		///			</ul>
		///		</para>
		/// </remarks>
        public new ToolDomain Clone()
		{
            // The cast holds because CloneRFL below always builds a ToolDomain.
            return (ToolDomain)CloneRFL();
		}

		/// <summary>
		///		<para>
		///			Create a clone for this object.
		///		</para>
		/// </summary>
		/// <remarks>
		///		<para>
		///			This method is primarily intended for internal use of Gemini framework plumbing.
		///			Use type safe other method <see cref="Clone"/> for domain related programming.
		///		</para>
		///		<para>
		///			Returned clone has the following characteristics:
		///			<ul>
		///				<li>MetaData of class instance are same as of this object</li>
		///				<li>Member variables are same as of this object</li>
		///			</ul>
		///		</para>
		/// </remarks>
		public override SellenorReflection CloneRFL()
		{
		    // Cloning goes through the copy constructor, so a clone carries exactly what that
		    // constructor copies.
		    return new ToolDomain(this) ;
		}

		/// <summary>
		/// This is the factory registered with SellenorRFLSchema.Create. It yields a default-initialized
		/// instance, including BadmailDeniedElements = true.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new ToolDomain() ;
		}
	#endregion RFLSchemaAccess
	}
}
