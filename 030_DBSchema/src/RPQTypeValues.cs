namespace DBSchema
{
	using JT = TC.Root.JobTypes;
	using SR = TC.Root.StatisticsResults;

	public partial class RPQBase
	{
		/// <summary>
		/// Values of the statistics JobType column. Configured jobs keep their TC.Root.JobTypes
		/// number; mail-flow kinds and internal server jobs, which have none, are numbered from 1000.
		/// </summary>
		public enum JobTypeValue
		{
			Undefined = -1,
			Spam = JT.JobSpam,
			AvapiInterface = JT.JobAVAPI,
			CwScanDb = JT.JobCWContentDBScan,
			WdDbScanFingerprint = JT.JobWDFPDBScan,
			CwSimpleActions = JT.JobSimpleActionDBScan,
			CwScanCcx = JT.JobCWCreditCardDBScan,
			PostProcessDbScan = JT.JobPostProcessDBScan,
			WdDbScan = JT.JobWDVirusDBScan,
			Inbound = 1000,
			Intern,
			Reprocess,
			MailProcessing,
			MailRestrictionsDOMS,
			Load,
			GarbageCollection,
			LoadProfile,
			BEACMonitor,
			BEACUpdate,
			Timesync,
			FileDeleter
		}
	}

	public partial class RPQAnalyse
	{
		/// <summary>
		/// Values of the statistics AnalyseType column. Results that TC.Root.StatisticsResults
		/// names keep its number; processing time, scan passes and scan engines are numbered from 1000.
		/// </summary>
		public enum AnalyseTypeValue
		{
			CwContent = SR.CWCORestrictedWord,
			WdFp = SR.WDFPFingerprintFound,
			Archive = SR.STKAArchiveSuccess,
			CwCc = SR.CWCCRestricted,
			ProcessingTime = 1000,
			AuthenticateBase,
			AuthenticateBase2,
			AuthenticateBase3,
			WdScan_1,
			CwScanDb_1,
			PostProcessDbScan_1,
			AvapiSecondary,
			LiveScanDb,
			VirusDbScanSingle,
			CwSimpleActions,
			NEC,
			Sophos,
			CareWin,
			PatternCloud,
			BitDefender,
			GoogleCloud,
			VirusTotal,
			FireEyeWebUI,
			FireEyeApi
		}
	}
}
