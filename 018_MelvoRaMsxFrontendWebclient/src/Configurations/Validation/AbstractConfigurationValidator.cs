/*
 * Validates a whole SellenorDBContext with FluentValidation. For each configuration entity type it
 * registers a collection rule that passes every loaded entity of that type to a dedicated child
 * validator. The constructor sets the cascade behaviour, calls the grouped SetRulesFor helpers and
 * then adds a few rules itself, so every rule exists once construction finishes. Entity rules are
 * built through RuleForEachEntity and job rules through RuleForEachJob. The WebClientConfiguration
 * options monitor goes only to the child validators whose constructors accept it, and a final rule
 * checks the structure of the GetAllEntities collection.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators;
using FluentValidation;
using Microsoft.Extensions.Options;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Validation
{
	public abstract partial class AbstractConfigurationValidator : AbstractValidator<SellenorDBContext>
	{
		/// <summary>
		/// Protected because the class is abstract. The derived validator supplies the options
		/// monitor, and the monitor object itself is forwarded to every child validator that takes
		/// it, rather than a value read during construction.
		/// </summary>
		protected AbstractConfigurationValidator(IOptionsMonitor<WebClientConfiguration> wcCfg)
		{
			// With Continue at class level, every registered rule runs even after an earlier one
			// has failed. One Validate call therefore reports problems across all entity types
			// instead of stopping at the first type with an error.
			ClassLevelCascadeMode = CascadeMode.Continue;
			// With Stop at rule level, a single rule ends at its first failing component rather
			// than running the later components of that same rule.
			RuleLevelCascadeMode = CascadeMode.Stop;
			// These calls only register rules and validate nothing yet. FluentValidation runs
			// rules in the order they were registered, so the order of these calls sets the order
			// in which failures are listed.
			SetRulesForBasicSettings();
			SetRulesForJobs(wcCfg);
			SetRulesForTrailer();
			SetRulesForPdfCrypt(wcCfg);
			SetRulesForDlp();
			SetRulesForCrypEngines(wcCfg);
			SetRulesForAntivirus(wcCfg);

			//Sorted alphabetical by classname
			RuleForEachEntity<TC.EPSASID>()
				.SetValidator(new ExternalPrograms.Validators.EpSasiDValidator(wcCfg))
				.WithName("EPSASID");

			// The second argument limits the child validator to its ConfigValidation rule set, so
			// FileSystemLocationValidator rules outside that set are not applied here. The other
			// SetValidator calls in this class pass no rule-set argument.
			RuleForEachEntity<TC.FileSystemLocation>()
				.SetValidator(new Quarantines.Validators.FileSystemLocationValidator(), "ConfigValidation")
				.WithName("FileSystemLocation");

			// ToolDomainValidator is named without a namespace prefix and, like the external
			// program validators, receives the options monitor.
			RuleForEachEntity<TC.ToolDomain>()
				.SetValidator(new ToolDomainValidator(wcCfg))
				.WithName("ToolDomain");

			// Unlike the typed rules, this rule reads GetAllEntities instead of LoadEntities, so
			// one structural validator runs over whatever that collection holds, whatever the
			// entity type. Because it is registered last, its failures appear after those of all
			// typed rules.
			RuleForEach(ctx => ctx.GetAllEntities())
				.SetValidator(new ToolConfigurationStructureValidator())
				.WithName("StructureCheck");

		}



		/// <summary>
		/// Shared starting point for the per-type rules. It returns the initial collection builder
		/// so callers can chain Where, SetValidator and WithName, where WithName supplies the label
		/// shown in failure messages. TEntity must derive from SellenorDBEntity and have a
		/// parameterless constructor.
		/// </summary>
		protected IRuleBuilderInitialCollection<SellenorDBContext, TEntity> RuleForEachEntity<TEntity>() where TEntity : SellenorDBEntity, new()
		{
			// The lambda is only stored in the rule here. LoadEntities runs against the validated
			// context on every Validate call, so the rule sees the entities present at that time.
			// If it returns an empty collection, no element is checked and that type contributes
			// no failures.
			return RuleForEach(ctx => ctx.LoadEntities<TEntity>());
		}


		/// <summary>
		/// Registers the rules for general settings entities. None of these six child validators
		/// takes the options monitor, so this helper needs no parameter.
		/// </summary>
		private void SetRulesForBasicSettings()
		{
			RuleForEachEntity<TC.AddressListBase>()
				.SetValidator(new AddressLists.Validators.AddressListBaseValidator())
				.WithName("AddressList");

			RuleForEachEntity<TC.FingerPrint>()
				.SetValidator(new Fingerprints.Validators.FingerprintValidator())
				.WithName("FingerPrint");

			RuleForEachEntity<TC.NotificationTPL>()
				.SetValidator(new NotificationTemplates.Validators.NotificationTemplateValidator())
				.WithName("NotificationTPL");

			// This validator comes from another MelvoRa namespace and is written out in full,
			// because no using covers it.
			RuleForEachEntity<TC.PwdMgmt>()
				.SetValidator(new MelvoRa.Quamevik.Frontend.Webclient.PasswordManagers.Validators.PasswordManagerValidator())
				.WithName("PwdMgmt");

			RuleForEachEntity<TC.WordList>()
				.SetValidator(new WordLists.Validators.WordListValidator())
				.WithName("WordList");

			// Where filters element by element before the child validator runs. Only maps whose
			// Job is null reach CryptChannelMapValidator. For example, with three maps of which
			// one has a Job set, two are validated and the third produces no failure from this
			// rule.
			RuleForEachEntity<TC.CryptChannelMap>()
				.Where(e => e.Job is null)
				.SetValidator(new ExternalPrograms.Validators.CryptChannelMapValidator())
				.WithName("CryptChannelMap");

		}

		/// <summary>
		/// Registers one rule per job entity type through RuleForEachJob instead of
		/// RuleForEachEntity. Every job child validator here receives the options monitor. Failure
		/// labels repeat each entity class name exactly, including its capitalisation, even where
		/// the validator class spells it differently.
		/// </summary>
		private void SetRulesForJobs(IOptionsMonitor<WebClientConfiguration> wcCfg)
		{
			//Sorted alphabetical by classname
			RuleForEachJob<TC.JobBridgeAzureBlob>(true)
				.SetValidator(new Jobs.Validators.JobBridgeAzureBlobValidator(wcCfg))
				.WithName("JobBridgeAzureBlob");

			RuleForEachJob<TC.JobBridgeGenericEP>(true)
				.SetValidator(new Jobs.Validators.JobBridgeGenericEpValidator(wcCfg))
				.WithName("JobBridgeGenericEP");

			RuleForEachJob<TC.JobCheckServerProc>(true)
				.SetValidator(new Jobs.Validators.JobCheckServerProcValidator(wcCfg))
				.WithName("JobCheckServerProc");

			RuleForEachJob<TC.JobClerkAction>(true)
				.SetValidator(new Jobs.Validators.JobClerkActionValidator(wcCfg))
				.WithName("JobClerkAction");

			RuleForEachJob<TC.JobClerkJournal>(true)
				.SetValidator(new Jobs.Validators.JobClerkJournalValidator(wcCfg))
				.WithName("JobClerkJournal");

			RuleForEachJob<TC.JobCompression>(true)
				.SetValidator(new Jobs.Validators.JobCompressionValidator(wcCfg))
				.WithName("JobCompression");

			RuleForEachJob<TC.JobConnectWorkflow>(true)
				.SetValidator(new Jobs.Validators.JobConnectWorkflowValidator(wcCfg))
				.WithName("JobConnectWorkflow");

			RuleForEachJob<TC.JobConvertCmdline>(true)
				.SetValidator(new Jobs.Validators.JobConvertCmdlineValidator(wcCfg))
				.WithName("JobConvertCmdline");

			RuleForEachJob<TC.JobConvertToPDF>(true)
				.SetValidator(new Jobs.Validators.JobConvertToPdfValidator(wcCfg))
				.WithName("JobConvertToPDF");

			RuleForEachJob<TC.JobCopyToMailbox>(true)
				.SetValidator(new Jobs.Validators.JobCopyToMailboxValidator(wcCfg))
				.WithName("JobCopyToMailbox");
			
			RuleForEachJob<TC.JobCoRE>(true)
				.SetValidator(new Jobs.Validators.JobCoReValidator(wcCfg))
				.WithName("JobCoRE");

			RuleForEachJob<TC.JobCryptImport>(true)
				.SetValidator(new Jobs.Validators.JobCryptImportValidator(wcCfg))
				.WithName("JobCryptImport");

			RuleForEachJob<TC.JobCryptIncoming>(true)
				.SetValidator(new Jobs.Validators.JobCryptIncomingValidator(wcCfg))
				.WithName("JobCryptIncoming");

			RuleForEachJob<TC.JobCryptOutgoing>(true)
				.SetValidator(new Jobs.Validators.JobCryptOutgoingValidator(wcCfg))
				.WithName("JobCryptOutgoing");

			RuleForEachJob<TC.JobCWAddress>(true)
				.SetValidator(new Jobs.Validators.JobCwAddressValidator(wcCfg))
				.WithName("JobCWAddress");

			RuleForEachJob<TC.JobCWClean>(true)
				.SetValidator(new Jobs.Validators.JobCwCleanValidator(wcCfg))
				.WithName("JobCWClean");

			RuleForEachJob<TC.JobCWContent>(true)
				.SetValidator(new Jobs.Validators.JobCwContentValidator(wcCfg))
				.WithName("JobCWContent");

			RuleForEachJob<TC.JobCWCreditCard>(true)
				.SetValidator(new Jobs.Validators.JobCwCreditCardValidator(wcCfg))
				.WithName("JobCWCreditCard");

			RuleForEachJob<TC.JobCWRecipientCount>(true)
				.SetValidator(new Jobs.Validators.JobCwRecipientCountValidator(wcCfg))
				.WithName("JobCWRecipientCount");

			RuleForEachJob<TC.JobDecompression>(true)
				.SetValidator(new Jobs.Validators.JobDecompressionValidator(wcCfg))
				.WithName("JobDecompression");

			RuleForEachJob<TC.JobDkimCreate>(true)
				.SetValidator(new Jobs.Validators.JobDkimCreateValidator(wcCfg))
				.WithName("JobDkimCreate");

			RuleForEachJob<TC.JobDkimValidate>(true)
				.SetValidator(new Jobs.Validators.JobDkimValidateValidator(wcCfg))
				.WithName("JobDkimValidate");

			RuleForEachJob<TC.JobDlpAi>(true)
				.SetValidator(new Jobs.Validators.JobDlpAiValidator(wcCfg))
				.WithName("JobDlpAi");

			RuleForEachJob<TC.JobDLPAnalyse>(true)
				.SetValidator(new Jobs.Validators.JobDlpAnalyseValidator(wcCfg))
				.WithName("JobDLPAnalyse");

			RuleForEachJob<TC.JobDLPCollect>(true)
				.SetValidator(new Jobs.Validators.JobDlpCollectValidator(wcCfg))
				.WithName("JobDLPCollect");

			RuleForEachJob<TC.JobDLPReview>(true)
				.SetValidator(new Jobs.Validators.JobDlpReviewValidator(wcCfg))
				.WithName("JobDLPReview");

			RuleForEachJob<TC.JobExtractVariable>(true)
				.SetValidator(new Jobs.Validators.JobExtractVariableValidator(wcCfg))
				.WithName("JobExtractVariable");


			RuleForEachJob<TC.JobHealthChecker>(true)
				.SetValidator(new Jobs.Validators.JobHealthCheckerValidator(wcCfg))
				.WithName("JobHealthChecker");

			RuleForEachJob<TC.JobJournaling>(true)
				.SetValidator(new Jobs.Validators.JobJournalingValidator(wcCfg))
				.WithName("JobJournaling");

			RuleForEachJob<TC.JobPdfCrypt2>(true)
				.SetValidator(new Jobs.Validators.JobPdfCrypt2Validator(wcCfg))
				.WithName("JobPdfCrypt2");

			RuleForEachJob<TC.JobPdfCryptSigEnc>(true)
				.SetValidator(new Jobs.Validators.JobPdfCryptSigEncValidator(wcCfg))
				.WithName("JobPdfCryptSigEnc");

			RuleForEachJob<TC.JobPdfCryptVer>(true)
				.SetValidator(new Jobs.Validators.JobPdfCryptVerValidator(wcCfg))
				.WithName("JobPdfCryptVer");

			RuleForEachJob<TC.JobRichtextToMime>(true)
				.SetValidator(new Jobs.Validators.JobRichtextToMimeValidator(wcCfg))
				.WithName("JobRichtextToMime");

			RuleForEachJob<TC.JobSimpleAction>(true)
				.SetValidator(new Jobs.Validators.JobSimpleActionValidator(wcCfg))
				.WithName("JobSimpleAction");

			RuleForEachJob<TC.JobSpam>(true)
				.SetValidator(new Jobs.Validators.JobSpamValidator(wcCfg))
				.WithName("JobSpam");

			RuleForEachJob<TC.JobSpfValidate>(true)
				.SetValidator(new Jobs.Validators.JobSpfValidateValidator(wcCfg))
				.WithName("JobSpfValidate");

			RuleForEachJob<TC.JobTestFunction>(true)
				.SetValidator(new Jobs.Validators.JobTestFunctionValidator(wcCfg))
				.WithName("JobTestFunction");

			RuleForEachJob<TC.JobTestIniString>(true)
				.SetValidator(new Jobs.Validators.JobTestIniStringValidator(wcCfg))
				.WithName("JobTestIniString");

			RuleForEachJob<TC.JobTest>(true)
				.SetValidator(new Jobs.Validators.JobTestValidator(wcCfg))
				.WithName("JobTest");

			RuleForEachJob<TC.JobTrailer>(true)
				.SetValidator(new Jobs.Validators.JobTrailerValidator(wcCfg))
				.WithName("JobTrailer");

			RuleForEachJob<TC.JobWDChecker>(true)
				.SetValidator(new Jobs.Validators.JobWdCheckerValidator(wcCfg))
				.WithName("JobWDChecker");

			RuleForEachJob<TC.JobWDCleanMacro>(true)
				.SetValidator(new Jobs.Validators.JobWdCleanMacroValidator(wcCfg))
				.WithName("JobWDCleanMacro");

			RuleForEachJob<TC.JobWDFPSize>(true)
				.SetValidator(new Jobs.Validators.JobWdFpSizeValidator(wcCfg))
				.WithName("JobWDFPSize");

			RuleForEachJob<TC.JobWDFP>(true)
				.SetValidator(new Jobs.Validators.JobWdFpValidator(wcCfg))
				.WithName("JobWDFP");

			RuleForEachJob<TC.JobWDMailSize>(true)
				.SetValidator(new Jobs.Validators.JobWdMailSizeValidator(wcCfg))
				.WithName("JobWDMailSize");

			RuleForEachJob<TC.JobWDPdfProtect>(true)
				.SetValidator(new Jobs.Validators.JobWdPdfProtectValidator(wcCfg))
				.WithName("JobWDPdfProtect");

			RuleForEachJob<TC.JobWDUrlScan>(true)
				.SetValidator(new Jobs.Validators.JobWdUrlScanValidator(wcCfg))
				.WithName("JobWDUrlScan");

			RuleForEachJob<TC.JobWDVirusAdvanced>(true)
				.SetValidator(new Jobs.Validators.JobWdVirusAdvancedValidator(wcCfg))
				.WithName("JobWDVirusAdvanced");

			RuleForEachJob<TC.JobWDVirusSandbox>(true)
				.SetValidator(new Jobs.Validators.JobWdVirusSandboxValidator(wcCfg))
				.WithName("JobWDVirusSandbox");

			// This is the only call in this method that passes false to RuleForEachJob; every
			// other job rule passes true.
			RuleForEachJob<TC.JobWDVirus>(false)
				.SetValidator(new Jobs.Validators.JobWdVirusValidator(wcCfg))
				.WithName("JobWDVirus");

			RuleForEachJob<TC.JobWebCryptSMTP>(true)
				.SetValidator(new Jobs.Validators.JobWebCryptSmtpValidator(wcCfg))
				.WithName("JobWebCryptSMTP");
		}

		/// <summary>
		/// Registers the trailer entity rules. Like the basic settings, none of these child
		/// validators takes the options monitor, which is why this helper has no parameter.
		/// </summary>
		private void SetRulesForTrailer()
		{
			//Sorted alphabetical by classname
			RuleForEachEntity<TC.TrailerAtta>()
				.SetValidator(new TrailerDocuments.Validators.TrailerAttachmentValidator())
				.WithName("TrailerAtta");

			RuleForEachEntity<TC.TrailerAttaCategory>()
				.SetValidator(new TrailerDocuments.Validators.TrailerAttachmentCategoryValidator())
				.WithName("TrailerAttaCategory");

			RuleForEachEntity<TC.TrailerDataSource>()
				.SetValidator(new TrailerDocuments.Validators.TrailerDataSourceValidator())
				.WithName("TrailerDataSource");

			RuleForEachEntity<TC.TrailerDocument>()
				.SetValidator(new TrailerDocuments.Validators.TrailerDocumentValidator())
				.WithName("TrailerDocument");

			RuleForEachEntity<TC.TrailerImageCategory>()
				.SetValidator(new TrailerDocuments.Validators.TrailerImageCategoryValidator())
				.WithName("TrailerImageCategory");

			RuleForEachEntity<TC.TrailerImage>()
				.SetValidator(new TrailerDocuments.Validators.TrailerImageValidator())
				.WithName("TrailerImage");

			RuleForEachEntity<TC.TrailerPositionPattern>()
				.SetValidator(new TrailerDocuments.Validators.TrailerPositionPatternValidator())
				.WithName("TrailerPositionPattern");
		}

		/// <summary>
		/// The template and image validators are built without options. Only the external program
		/// validator for EPPdfCrypt2 receives the monitor, which is why this helper takes a
		/// parameter.
		/// </summary>
		private void SetRulesForPdfCrypt(IOptionsMonitor<WebClientConfiguration> wcCfg)
		{
			RuleForEachEntity<TC.PdfCrypt2Tpl>()
				.SetValidator(new PdfCrypt.Validators.PdfCryptTemplateValidator())
				.WithName("PdfCrypt2Tpl");

			RuleForEachEntity<TC.PdfCrypt2Image>()
				.SetValidator(new PdfCrypt.Validators.PdfCryptImageValidator())
				.WithName("PdfCrypt2Image");

			RuleForEachEntity<TC.EPPdfCrypt2>()
				.SetValidator(new ExternalPrograms.Validators.EpPdfCrypt2Validator(wcCfg))
				.WithName("EPPdfCrypt2");
		}

		/// <summary>
		/// Registers the data leakage prevention rules, none of which needs the options monitor.
		/// </summary>
		private void SetRulesForDlp()
		{
			RuleForEachEntity<TC.DLPCollectConfig>()
				.SetValidator(new DataLeakagePrevention.Validator.DlpCollectConfigValidator())
				.WithName("DLPCollectConfig");

			// The baseline validator is generic and is closed here over the same
			// TC.DLPCritBaseline type that the rule loads, so its checks are typed to that entity.
			RuleForEachEntity<TC.DLPCritBaseline>()
				.SetValidator(new DataLeakagePrevention.Validator.DlpCritBaselineValidator<TC.DLPCritBaseline>())
				.WithName("DLPCritBaseline");

			RuleForEachEntity<TC.DLPCritBLMean>()
				.SetValidator(new DataLeakagePrevention.Validator.DlpCritBlMeanValidator())
				.WithName("DLPCritBLMean");

			RuleForEachEntity<TC.DLPCritBLMeanAtta>()
				.SetValidator(new DataLeakagePrevention.Validator.DlpCritBlMeanAttaValidator())
				.WithName("DLPCritBLMeanAtta");

			RuleForEachEntity<TC.DLPCritBLPerDay>()
				.SetValidator(new DataLeakagePrevention.Validator.DlpCritBlPerDayValidator())
				.WithName("DLPCritBLPerDay");

			RuleForEachEntity<TC.DLPCritBLPerDayAtta>()
				.SetValidator(new DataLeakagePrevention.Validator.DlpCritBlPerDayAttaValidator())
				.WithName("DLPCritBLPerDayAtta");

			// As with the baseline rule, the live-data validator is closed over the entity type
			// the rule loads.
			RuleForEachEntity<TC.DLPCritLiveData>()
				.SetValidator(new DataLeakagePrevention.Validator.DlpCritLiveDataValidator<TC.DLPCritLiveData>())
				.WithName("DLPCritLiveData");

			RuleForEachEntity<TC.DLPCollectConfig>()
				.SetValidator(new DataLeakagePrevention.Validator.DlpCollectConfigValidator())
				.WithName("DLPCollectConfig");

			RuleForEachEntity<TC.DLPThresholdConfig>()
				.SetValidator(new DataLeakagePrevention.Validator.DlpThresholdConfigValidator())
				.WithName("DLPThresholdConfig");
		}

		/// <summary>
		/// Registers the encryption engine external programs. Each of the three validators receives
		/// the options monitor, as the other external program validators in this class do.
		/// </summary>
		private void SetRulesForCrypEngines(IOptionsMonitor<WebClientConfiguration> wcCfg)
		{
			RuleForEachEntity<TC.EPPGP2>()
				.SetValidator(new ExternalPrograms.Validators.EpPgp2Validator(wcCfg))
				.WithName("EPPGP2");

			RuleForEachEntity<TC.EPSMIME>()
				.SetValidator(new ExternalPrograms.Validators.EpSmimeValidator(wcCfg))
				.WithName("EPSMIME");

			RuleForEachEntity<TC.EPKMS>()
				.SetValidator(new ExternalPrograms.Validators.EpKmsValidator(wcCfg))
				.WithName("EPKMS");

		}
		/// <summary>
		/// Registers the antivirus external programs. Each child validator receives the options
		/// monitor, and each label repeats the entity class name, so failures can be traced back to
		/// the engine type.
		/// </summary>
		private void SetRulesForAntivirus(IOptionsMonitor<WebClientConfiguration> wcCfg)
		{
			RuleForEachEntity<TC.EPAVSavapi2>()
				.SetValidator(new ExternalPrograms.Validators.EpAvSavapi2Validator(wcCfg))
				.WithName("EPAVSavapi2");

			RuleForEachEntity<TC.EPAVSophos3>()
				.SetValidator(new ExternalPrograms.Validators.EpAvSophos3Validator(wcCfg))
				.WithName("EPAVSophos3");

			RuleForEachEntity<TC.EPAVSophos4>()
				.SetValidator(new ExternalPrograms.Validators.EpAvSophos4Validator(wcCfg))
				.WithName("EPAVSophos4");

		}
	}
}
