/*
 * Walks a fixed list of this object's configuration members and passes one data protector to each
 * referenced object's Protect method and to a series of Protect helper calls. Two maps keyed by
 * schema members decide whether each member is protected. An entry in ImportReferenceHandling
 * decides on its own, and ExportReferenceHandling is consulted only when the import map lacks that
 * key; either way the entry's value must be non-null. Null collections, null elements and null
 * references are passed over without error. Steps run in source order with no error handling, so
 * an exception from any Protect call stops every later member.
 */
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{
	public partial class ExternalProgram
	{
		/// <summary>
		/// Nothing is returned; the whole result is side effects on referenced objects and on
		/// whatever the helper calls update. dataProtector is forwarded unchanged to every call and
		/// is not checked here, so any null handling is left to the callees. Elements are visited
		/// in the collection's own enumeration order, and an element that appears twice in one
		/// collection receives Protect twice.
		/// </summary>
		protected override void ProtectAutomatically(global::MelvoRa.Gemini.Poco.IDataProtector dataProtector)
		{
			// This is the template for every collection block below. When JobsXBlock is non-null
			// and ImportReferenceHandling has the key, a non-null value protects all elements and
			// a null value protects none. Example: import {JobsXBlock: null} with export
			// {JobsXBlock: x} protects nothing, because the else-if is tied to the ContainsKey
			// test, not to the null test.
			if (JobsXBlock != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPXBlock.MemberSchema.JobsXBlock))
				{
					// The indexer is read only after ContainsKey has confirmed the key, so a
					// missing key never reaches it. A key that is present but mapped to null ends
					// the block here, and the export map is not consulted.
					if (this.ImportReferenceHandling[EPXBlock.MemberSchema.JobsXBlock] != null)
					{
						foreach (var item in JobsXBlock)
						{
							// A null element is skipped with continue instead of ending the loop,
							// so a collection [a, null, b] still protects a and b.
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPXBlock.MemberSchema.JobsXBlock) && this.ExportReferenceHandling[EPXBlock.MemberSchema.JobsXBlock] != null)
				{
					// This export branch runs only because the import map has no entry for the key
					// at all. Its own entry must also be non-null before any element is protected.
					foreach (var item in JobsXBlock)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// The property name carries a suffix, while the key is EPWorkflow's Jobs member.
			// Several later blocks pair differently named properties with a Jobs key from other
			// schema types, so any edit must keep each property matched to its key.
			if (Jobs_JobConnectWorkflow != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPWorkflow.MemberSchema.Jobs))
				{
					if (this.ImportReferenceHandling[EPWorkflow.MemberSchema.Jobs] != null)
					{
						foreach (var item in Jobs_JobConnectWorkflow)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPWorkflow.MemberSchema.Jobs) && this.ExportReferenceHandling[EPWorkflow.MemberSchema.Jobs] != null)
				{
					foreach (var item in Jobs_JobConnectWorkflow)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// These two helpers run on every call with no lookup in either map, unlike the gated
			// blocks around them. They run after the workflow jobs and before the
			// certificate-store members.
			ProtectGenCertRootPassword(dataProtector);
			ProtectGenCertTemplatePassword(dataProtector);
			// From here the keys come from TC.EPWinCert's schema. The gating is the same as for
			// JobsXBlock, evaluated against the ImportJobs key.
			if (ImportJobs != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TC.EPWinCert.MemberSchema.ImportJobs))
				{
					if (this.ImportReferenceHandling[TC.EPWinCert.MemberSchema.ImportJobs] != null)
					{
						foreach (var item in ImportJobs)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TC.EPWinCert.MemberSchema.ImportJobs) && this.ExportReferenceHandling[TC.EPWinCert.MemberSchema.ImportJobs] != null)
				{
					foreach (var item in ImportJobs)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// An empty but non-null KeyManagers collection passes every check and then makes no
			// Protect calls, so empty and null give the same outcome.
			if (KeyManagers != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TC.EPWinCert.MemberSchema.KeyManagers))
				{
					if (this.ImportReferenceHandling[TC.EPWinCert.MemberSchema.KeyManagers] != null)
					{
						foreach (var item in KeyManagers)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TC.EPWinCert.MemberSchema.KeyManagers) && this.ExportReferenceHandling[TC.EPWinCert.MemberSchema.KeyManagers] != null)
				{
					foreach (var item in KeyManagers)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// The key is the EPWinCert schema member of the same name, and the two-map rule is
			// applied to it unchanged.
			if (REVERSEREF_EPPdfCrypt2_WinCertStore != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TC.EPWinCert.MemberSchema.REVERSEREF_EPPdfCrypt2_WinCertStore))
				{
					if (this.ImportReferenceHandling[TC.EPWinCert.MemberSchema.REVERSEREF_EPPdfCrypt2_WinCertStore] != null)
					{
						foreach (var item in REVERSEREF_EPPdfCrypt2_WinCertStore)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TC.EPWinCert.MemberSchema.REVERSEREF_EPPdfCrypt2_WinCertStore) && this.ExportReferenceHandling[TC.EPWinCert.MemberSchema.REVERSEREF_EPPdfCrypt2_WinCertStore] != null)
				{
					foreach (var item in REVERSEREF_EPPdfCrypt2_WinCertStore)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// SMIMEEngines is the last collection tied to EPWinCert's schema; the blocks after it
			// switch to other schema types.
			if (SMIMEEngines != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TC.EPWinCert.MemberSchema.SMIMEEngines))
				{
					if (this.ImportReferenceHandling[TC.EPWinCert.MemberSchema.SMIMEEngines] != null)
					{
						foreach (var item in SMIMEEngines)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TC.EPWinCert.MemberSchema.SMIMEEngines) && this.ExportReferenceHandling[TC.EPWinCert.MemberSchema.SMIMEEngines] != null)
				{
					foreach (var item in SMIMEEngines)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// This is the template for single references. The maps are checked first and the
			// member's null test comes last through ?., the reverse of the collection blocks.
			// Example: if import lacks AVEngine and export maps it to a non-null value, AVEngine
			// is protected when set, and nothing happens when it is null.
			if (ImportReferenceHandling.ContainsKey(EPUrlScan.MemberSchema.AVEngine))
			{
				if (this.ImportReferenceHandling[EPUrlScan.MemberSchema.AVEngine] != null)
				{
					AVEngine?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPUrlScan.MemberSchema.AVEngine) && this.ExportReferenceHandling[EPUrlScan.MemberSchema.AVEngine] != null)
			{
				AVEngine?.Protect(dataProtector);
			}
			
			// Jobs_JobWDUrlScan is paired with EPUrlScan's Jobs key, which is a different key from
			// the EPWorkflow, EPSharePoint and other Jobs keys used elsewhere.
			if (Jobs_JobWDUrlScan != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPUrlScan.MemberSchema.Jobs))
				{
					if (this.ImportReferenceHandling[EPUrlScan.MemberSchema.Jobs] != null)
					{
						foreach (var item in Jobs_JobWDUrlScan)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPUrlScan.MemberSchema.Jobs) && this.ExportReferenceHandling[EPUrlScan.MemberSchema.Jobs] != null)
				{
					foreach (var item in Jobs_JobWDUrlScan)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// Server_ToolServer is looked up under EPTnef2Mime's Server key. The import and export
			// branches exclude each other, so this block calls Protect on the reference at most
			// once.
			if (ImportReferenceHandling.ContainsKey(EPTnef2Mime.MemberSchema.Server))
			{
				if (this.ImportReferenceHandling[EPTnef2Mime.MemberSchema.Server] != null)
				{
					Server_ToolServer?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPTnef2Mime.MemberSchema.Server) && this.ExportReferenceHandling[EPTnef2Mime.MemberSchema.Server] != null)
			{
				Server_ToolServer?.Protect(dataProtector);
			}
			
			// Three blocks keyed by EPStellentExcerpter's schema follow, each over its own
			// collection. Each key is decided separately, so allowing one of them does not allow
			// the others.
			if (JobsCWContent != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPStellentExcerpter.MemberSchema.JobsCWContent))
				{
					if (this.ImportReferenceHandling[EPStellentExcerpter.MemberSchema.JobsCWContent] != null)
					{
						foreach (var item in JobsCWContent)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPStellentExcerpter.MemberSchema.JobsCWContent) && this.ExportReferenceHandling[EPStellentExcerpter.MemberSchema.JobsCWContent] != null)
				{
					foreach (var item in JobsCWContent)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// The key name matches the property name here, so both should change together.
			if (JobsCWCreditCard != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPStellentExcerpter.MemberSchema.JobsCWCreditCard))
				{
					if (this.ImportReferenceHandling[EPStellentExcerpter.MemberSchema.JobsCWCreditCard] != null)
					{
						foreach (var item in JobsCWCreditCard)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPStellentExcerpter.MemberSchema.JobsCWCreditCard) && this.ExportReferenceHandling[EPStellentExcerpter.MemberSchema.JobsCWCreditCard] != null)
				{
					foreach (var item in JobsCWCreditCard)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// The last EPStellentExcerpter block. A null entry for this key under import blocks
			// JobsAdvAction even when the export map would allow it.
			if (JobsAdvAction != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPStellentExcerpter.MemberSchema.JobsAdvAction))
				{
					if (this.ImportReferenceHandling[EPStellentExcerpter.MemberSchema.JobsAdvAction] != null)
					{
						foreach (var item in JobsAdvAction)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPStellentExcerpter.MemberSchema.JobsAdvAction) && this.ExportReferenceHandling[EPStellentExcerpter.MemberSchema.JobsAdvAction] != null)
				{
					foreach (var item in JobsAdvAction)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// this.SpamCCSpace and SpamCCSpace refer to the same member. The gating uses EPSpace's
			// key.
			if (this.SpamCCSpace != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPSpace.MemberSchema.SpamCCSpace))
				{
					if (this.ImportReferenceHandling[EPSpace.MemberSchema.SpamCCSpace] != null)
					{
						foreach (var item in this.SpamCCSpace)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPSpace.MemberSchema.SpamCCSpace) && this.ExportReferenceHandling[EPSpace.MemberSchema.SpamCCSpace] != null)
				{
					foreach (var item in this.SpamCCSpace)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// This helper is called without any map lookup, so it runs even when neither map names
			// EPSharePoint.MemberSchema.Jobs.
			ProtectSharePointPassword(dataProtector);
			// The SharePoint jobs follow the helper call, so any exception from the helper
			// prevents them from being protected.
			if (Jobs_JobSharePoint != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPSharePoint.MemberSchema.Jobs))
				{
					if (this.ImportReferenceHandling[EPSharePoint.MemberSchema.Jobs] != null)
					{
						foreach (var item in Jobs_JobSharePoint)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPSharePoint.MemberSchema.Jobs) && this.ExportReferenceHandling[EPSharePoint.MemberSchema.Jobs] != null)
				{
					foreach (var item in Jobs_JobSharePoint)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// SpamCCSASID and the SpamCCSASI block after it use keys from two different schema
			// types, EPSASID and EPSASI, and are decided independently.
			if (this.SpamCCSASID != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPSASID.MemberSchema.SpamCCSASID))
				{
					if (this.ImportReferenceHandling[EPSASID.MemberSchema.SpamCCSASID] != null)
					{
						foreach (var item in this.SpamCCSASID)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPSASID.MemberSchema.SpamCCSASID) && this.ExportReferenceHandling[EPSASID.MemberSchema.SpamCCSASID] != null)
				{
					foreach (var item in this.SpamCCSASID)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			if (this.SpamCCSASI != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPSASI.MemberSchema.SpamCCSASI))
				{
					if (this.ImportReferenceHandling[EPSASI.MemberSchema.SpamCCSASI] != null)
					{
						foreach (var item in this.SpamCCSASI)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPSASI.MemberSchema.SpamCCSASI) && this.ExportReferenceHandling[EPSASI.MemberSchema.SpamCCSASI] != null)
				{
					foreach (var item in this.SpamCCSASI)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// This is a single reference, so the map checks run even when JobRemoteProcess is
			// null. Only the final ?. call is skipped in that case.
			if (ImportReferenceHandling.ContainsKey(EPRemoteProcess.MemberSchema.JobRemoteProcess))
			{
				if (this.ImportReferenceHandling[EPRemoteProcess.MemberSchema.JobRemoteProcess] != null)
				{
					this.JobRemoteProcess?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPRemoteProcess.MemberSchema.JobRemoteProcess) && this.ExportReferenceHandling[EPRemoteProcess.MemberSchema.JobRemoteProcess] != null)
			{
				this.JobRemoteProcess?.Protect(dataProtector);
			}
			
			// KeyManager and WinCertStore below are single references keyed by EPPdfCrypt2's
			// schema. The KeyManagers collection above, under EPWinCert's key, is a separate
			// member with its own checks.
			if (ImportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.KeyManager))
			{
				if (this.ImportReferenceHandling[EPPdfCrypt2.MemberSchema.KeyManager] != null)
				{
					KeyManager?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.KeyManager) && this.ExportReferenceHandling[EPPdfCrypt2.MemberSchema.KeyManager] != null)
			{
				KeyManager?.Protect(dataProtector);
			}
			
			if (ImportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.WinCertStore))
			{
				if (this.ImportReferenceHandling[EPPdfCrypt2.MemberSchema.WinCertStore] != null)
				{
					WinCertStore?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.WinCertStore) && this.ExportReferenceHandling[EPPdfCrypt2.MemberSchema.WinCertStore] != null)
			{
				WinCertStore?.Protect(dataProtector);
			}
			
			// Four collection blocks keyed by EPPdfCrypt2's schema follow: Jobs, JobsSigEnc,
			// JobsVer and, under EPPDFCrypt's key, PDFCryptJobs. Each is gated on its own key.
			if (Jobs_JobPdfCrypt2 != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.Jobs))
				{
					if (this.ImportReferenceHandling[EPPdfCrypt2.MemberSchema.Jobs] != null)
					{
						foreach (var item in Jobs_JobPdfCrypt2)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.Jobs) && this.ExportReferenceHandling[EPPdfCrypt2.MemberSchema.Jobs] != null)
				{
					foreach (var item in Jobs_JobPdfCrypt2)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			if (JobsSigEnc != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.JobsSigEnc))
				{
					if (this.ImportReferenceHandling[EPPdfCrypt2.MemberSchema.JobsSigEnc] != null)
					{
						foreach (var item in JobsSigEnc)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.JobsSigEnc) && this.ExportReferenceHandling[EPPdfCrypt2.MemberSchema.JobsSigEnc] != null)
				{
					foreach (var item in JobsSigEnc)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			if (JobsVer != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.JobsVer))
				{
					if (this.ImportReferenceHandling[EPPdfCrypt2.MemberSchema.JobsVer] != null)
					{
						foreach (var item in JobsVer)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.JobsVer) && this.ExportReferenceHandling[EPPdfCrypt2.MemberSchema.JobsVer] != null)
				{
					foreach (var item in JobsVer)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// The key comes from EPPDFCrypt, a different schema type from the EPPdfCrypt2 keys
			// just above.
			if (PDFCryptJobs != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPPDFCrypt.MemberSchema.PDFCryptJobs))
				{
					if (this.ImportReferenceHandling[EPPDFCrypt.MemberSchema.PDFCryptJobs] != null)
					{
						foreach (var item in PDFCryptJobs)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPPDFCrypt.MemberSchema.PDFCryptJobs) && this.ExportReferenceHandling[EPPDFCrypt.MemberSchema.PDFCryptJobs] != null)
				{
					foreach (var item in PDFCryptJobs)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// Both this block and the next use a CleanJobs key, but from different schema types
			// (EPPdfAnalyzer and EPOfficeAnalyzer), and each drives a different suffixed property.
			if (CleanJobs_JobWDPdfProtect != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPPdfAnalyzer.MemberSchema.CleanJobs))
				{
					if (this.ImportReferenceHandling[EPPdfAnalyzer.MemberSchema.CleanJobs] != null)
					{
						foreach (var item in CleanJobs_JobWDPdfProtect)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPPdfAnalyzer.MemberSchema.CleanJobs) && this.ExportReferenceHandling[EPPdfAnalyzer.MemberSchema.CleanJobs] != null)
				{
					foreach (var item in CleanJobs_JobWDPdfProtect)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// A null entry for EPOfficeAnalyzer's CleanJobs key under import leaves
			// CleanJobs_JobWDCleanMacro unprotected, whatever the export map holds.
			if (CleanJobs_JobWDCleanMacro != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPOfficeAnalyzer.MemberSchema.CleanJobs))
				{
					if (this.ImportReferenceHandling[EPOfficeAnalyzer.MemberSchema.CleanJobs] != null)
					{
						foreach (var item in CleanJobs_JobWDCleanMacro)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPOfficeAnalyzer.MemberSchema.CleanJobs) && this.ExportReferenceHandling[EPOfficeAnalyzer.MemberSchema.CleanJobs] != null)
				{
					foreach (var item in CleanJobs_JobWDCleanMacro)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// This is a single reference keyed by EPMatchCallback's schema, with map checks first
			// and the null-conditional call last.
			if (ImportReferenceHandling.ContainsKey(EPMatchCallback.MemberSchema.JobSimpleAction))
			{
				if (this.ImportReferenceHandling[EPMatchCallback.MemberSchema.JobSimpleAction] != null)
				{
					this.JobSimpleAction?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPMatchCallback.MemberSchema.JobSimpleAction) && this.ExportReferenceHandling[EPMatchCallback.MemberSchema.JobSimpleAction] != null)
			{
				this.JobSimpleAction?.Protect(dataProtector);
			}
			
			// ACRunExternalProgram and the JobConvert reference below both take their keys from
			// EPRun's schema, but one is a collection and the other a single reference.
			if (ACRunExternalProgram != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPRun.MemberSchema.ACRunExternalProgram))
				{
					if (this.ImportReferenceHandling[EPRun.MemberSchema.ACRunExternalProgram] != null)
					{
						foreach (var item in ACRunExternalProgram)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPRun.MemberSchema.ACRunExternalProgram) && this.ExportReferenceHandling[EPRun.MemberSchema.ACRunExternalProgram] != null)
				{
					foreach (var item in ACRunExternalProgram)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			if (ImportReferenceHandling.ContainsKey(EPRun.MemberSchema.JobConvert))
			{
				if (this.ImportReferenceHandling[EPRun.MemberSchema.JobConvert] != null)
				{
					JobConvert?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPRun.MemberSchema.JobConvert) && this.ExportReferenceHandling[EPRun.MemberSchema.JobConvert] != null)
			{
				JobConvert?.Protect(dataProtector);
			}
			
			// SpamCCKAS is decided by EPKAS's key. The EPKAS CloudProxy block follows.
			if (this.SpamCCKAS != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPKAS.MemberSchema.SpamCCKAS))
				{
					if (this.ImportReferenceHandling[EPKAS.MemberSchema.SpamCCKAS] != null)
					{
						foreach (var item in this.SpamCCKAS)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPKAS.MemberSchema.SpamCCKAS) && this.ExportReferenceHandling[EPKAS.MemberSchema.SpamCCKAS] != null)
				{
					foreach (var item in this.SpamCCKAS)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// CloudProxy is also reached later under the EPAVSophosSXL, EPAVSavapi2 and
			// EPAVKaspersky keys. Each key is checked separately, and each one that passes calls
			// Protect on the same reference.
			if (ImportReferenceHandling.ContainsKey(EPKAS.MemberSchema.CloudProxy))
			{
				if (this.ImportReferenceHandling[EPKAS.MemberSchema.CloudProxy] != null)
				{
					CloudProxy?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPKAS.MemberSchema.CloudProxy) && this.ExportReferenceHandling[EPKAS.MemberSchema.CloudProxy] != null)
			{
				CloudProxy?.Protect(dataProtector);
			}
			
			// This block begins a run of members keyed by TC.EPKMS's schema, ending with the
			// REVERSEREF collection.
			if (ImportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.WebServicePrivate))
			{
				if (this.ImportReferenceHandling[TC.EPKMS.MemberSchema.WebServicePrivate] != null)
				{
					WebServicePrivate?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.WebServicePrivate) && this.ExportReferenceHandling[TC.EPKMS.MemberSchema.WebServicePrivate] != null)
			{
				WebServicePrivate?.Protect(dataProtector);
			}
			
			// This pass is independent of the EPWinCert ImportJobs block above. Each schema key is
			// checked on its own, so the keys that pass decide how many times the elements are
			// visited.
			if (ImportJobs != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.ImportJobs))
				{
					if (this.ImportReferenceHandling[TC.EPKMS.MemberSchema.ImportJobs] != null)
					{
						foreach (var item in ImportJobs)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.ImportJobs) && this.ExportReferenceHandling[TC.EPKMS.MemberSchema.ImportJobs] != null)
				{
					foreach (var item in ImportJobs)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// SMIMECache, KeyRing and Override below are single references with identical gating,
			// each under its own EPKMS key.
			if (ImportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.SMIMECache))
			{
				if (this.ImportReferenceHandling[TC.EPKMS.MemberSchema.SMIMECache] != null)
				{
					SMIMECache?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.SMIMECache) && this.ExportReferenceHandling[TC.EPKMS.MemberSchema.SMIMECache] != null)
			{
				SMIMECache?.Protect(dataProtector);
			}
			
			if (ImportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.KeyRing))
			{
				if (this.ImportReferenceHandling[TC.EPKMS.MemberSchema.KeyRing] != null)
				{
					KeyRing?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.KeyRing) && this.ExportReferenceHandling[TC.EPKMS.MemberSchema.KeyRing] != null)
			{
				KeyRing?.Protect(dataProtector);
			}
			
			if (ImportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.Override))
			{
				if (this.ImportReferenceHandling[TC.EPKMS.MemberSchema.Override] != null)
				{
					Override?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.Override) && this.ExportReferenceHandling[TC.EPKMS.MemberSchema.Override] != null)
			{
				Override?.Protect(dataProtector);
			}
			
			// CryptEngines is tested through this. but enumerated without it; both refer to the
			// same member.
			if (this.CryptEngines != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.CryptEngines))
				{
					if (this.ImportReferenceHandling[TC.EPKMS.MemberSchema.CryptEngines] != null)
					{
						foreach (var item in CryptEngines)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.CryptEngines) && this.ExportReferenceHandling[TC.EPKMS.MemberSchema.CryptEngines] != null)
				{
					foreach (var item in CryptEngines)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// The key name matches the property name exactly, and the key comes from EPKMS's
			// schema.
			if (REVERSEREF_EPPdfCrypt2_KeyManager != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.REVERSEREF_EPPdfCrypt2_KeyManager))
				{
					if (this.ImportReferenceHandling[TC.EPKMS.MemberSchema.REVERSEREF_EPPdfCrypt2_KeyManager] != null)
					{
						foreach (var item in REVERSEREF_EPPdfCrypt2_KeyManager)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.REVERSEREF_EPPdfCrypt2_KeyManager) && this.ExportReferenceHandling[TC.EPKMS.MemberSchema.REVERSEREF_EPPdfCrypt2_KeyManager] != null)
				{
					foreach (var item in REVERSEREF_EPPdfCrypt2_KeyManager)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// This is called unconditionally and is a separate helper from ProtectArchivePassword
			// further down.
			ProtectArchivePasswd(dataProtector);
			// ArchiveJobs follows the archive helper and uses EPKAIArchive's key.
			if (ArchiveJobs != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPKAIArchive.MemberSchema.ArchiveJobs))
				{
					if (this.ImportReferenceHandling[EPKAIArchive.MemberSchema.ArchiveJobs] != null)
					{
						foreach (var item in ArchiveJobs)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPKAIArchive.MemberSchema.ArchiveJobs) && this.ExportReferenceHandling[EPKAIArchive.MemberSchema.ArchiveJobs] != null)
				{
					foreach (var item in ArchiveJobs)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			
			// The helper runs without gating, before the EPIDGard jobs block that follows.
			ProtectIDGardSecret(dataProtector);
			if (Jobs_JobIDGard != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPIDGard.MemberSchema.Jobs))
				{
					if (this.ImportReferenceHandling[EPIDGard.MemberSchema.Jobs] != null)
					{
						foreach (var item in Jobs_JobIDGard)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPIDGard.MemberSchema.Jobs) && this.ExportReferenceHandling[EPIDGard.MemberSchema.Jobs] != null)
				{
					foreach (var item in Jobs_JobIDGard)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// DCCJobs and SpamCCDCC both use keys from EPDCC's schema but are decided separately.
			if (DCCJobs != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPDCC.MemberSchema.DCCJobs))
				{
					if (this.ImportReferenceHandling[EPDCC.MemberSchema.DCCJobs] != null)
					{
						foreach (var item in DCCJobs)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPDCC.MemberSchema.DCCJobs) && this.ExportReferenceHandling[EPDCC.MemberSchema.DCCJobs] != null)
				{
					foreach (var item in DCCJobs)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			if (this.SpamCCDCC != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPDCC.MemberSchema.SpamCCDCC))
				{
					if (this.ImportReferenceHandling[EPDCC.MemberSchema.SpamCCDCC] != null)
					{
						foreach (var item in this.SpamCCDCC)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPDCC.MemberSchema.SpamCCDCC) && this.ExportReferenceHandling[EPDCC.MemberSchema.SpamCCDCC] != null)
				{
					foreach (var item in this.SpamCCDCC)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// Three helper calls in a row, none gated by either map, run before the EPSMIME
			// WinCertEngine block.
			ProtectCompanyPassword(dataProtector);
			
			ProtectIssuerPassword(dataProtector);
			
			ProtectLDAPPassword(dataProtector);
			
			// WinCertEngine is keyed by EPSMIME's schema and follows the single-reference pattern.
			if (ImportReferenceHandling.ContainsKey(EPSMIME.MemberSchema.WinCertEngine))
			{
				if (this.ImportReferenceHandling[EPSMIME.MemberSchema.WinCertEngine] != null)
				{
					WinCertEngine?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPSMIME.MemberSchema.WinCertEngine) && this.ExportReferenceHandling[EPSMIME.MemberSchema.WinCertEngine] != null)
			{
				WinCertEngine?.Protect(dataProtector);
			}
			
			// ProtectKeyringPassphrase is called here and again before the EPPGP block further
			// down, both times unconditionally.
			ProtectKeyringPassphrase(dataProtector);
			// ExeOptions and the PGPProcessedSlama block below take their keys from EPPGP2's
			// schema.
			if (ImportReferenceHandling.ContainsKey(EPPGP2.MemberSchema.ExeOptions))
			{
				if (this.ImportReferenceHandling[EPPGP2.MemberSchema.ExeOptions] != null)
				{
					ExeOptions?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPPGP2.MemberSchema.ExeOptions) && this.ExportReferenceHandling[EPPGP2.MemberSchema.ExeOptions] != null)
			{
				ExeOptions?.Protect(dataProtector);
			}
			
			
			// PGPProcessedSlama is checked here under EPPGP2's key and again below under EPPGP's
			// key. Each key that passes calls Protect on the same reference.
			if (ImportReferenceHandling.ContainsKey(EPPGP2.MemberSchema.PGPProcessedSlama))
			{
				if (this.ImportReferenceHandling[EPPGP2.MemberSchema.PGPProcessedSlama] != null)
				{
					PGPProcessedSlama?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPPGP2.MemberSchema.PGPProcessedSlama) && this.ExportReferenceHandling[EPPGP2.MemberSchema.PGPProcessedSlama] != null)
			{
				PGPProcessedSlama?.Protect(dataProtector);
			}
			
			ProtectKeyringPassphrase(dataProtector);
			// This is the EPPGP key for the same PGPProcessedSlama member gated just above.
			if (ImportReferenceHandling.ContainsKey(EPPGP.MemberSchema.PGPProcessedSlama))
			{
				if (this.ImportReferenceHandling[EPPGP.MemberSchema.PGPProcessedSlama] != null)
				{
					PGPProcessedSlama?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPPGP.MemberSchema.PGPProcessedSlama) && this.ExportReferenceHandling[EPPGP.MemberSchema.PGPProcessedSlama] != null)
			{
				PGPProcessedSlama?.Protect(dataProtector);
			}
			
			// Four members keyed by TC.EPCrypt's schema follow: two collections (Jobs,
			// KeyValueMap), then two single references (CertKeySlama, KMSEngine).
			if (Jobs_JobCrypt != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TC.EPCrypt.MemberSchema.Jobs))
				{
					if (this.ImportReferenceHandling[TC.EPCrypt.MemberSchema.Jobs] != null)
					{
						foreach (var item in Jobs_JobCrypt)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TC.EPCrypt.MemberSchema.Jobs) && this.ExportReferenceHandling[TC.EPCrypt.MemberSchema.Jobs] != null)
				{
					foreach (var item in Jobs_JobCrypt)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// Each element of KeyValueMap must itself expose Protect, and null elements are
			// skipped like those of every other collection.
			if (this.KeyValueMap != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TC.EPCrypt.MemberSchema.KeyValueMap))
				{
					if (this.ImportReferenceHandling[TC.EPCrypt.MemberSchema.KeyValueMap] != null)
					{
						foreach (var item in this.KeyValueMap)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TC.EPCrypt.MemberSchema.KeyValueMap) && this.ExportReferenceHandling[TC.EPCrypt.MemberSchema.KeyValueMap] != null)
				{
					foreach (var item in this.KeyValueMap)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// CertKeySlama is a single reference. A present import key with a null value skips it
			// even when export allows it.
			if (ImportReferenceHandling.ContainsKey(TC.EPCrypt.MemberSchema.CertKeySlama))
			{
				if (this.ImportReferenceHandling[TC.EPCrypt.MemberSchema.CertKeySlama] != null)
				{
					CertKeySlama?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.EPCrypt.MemberSchema.CertKeySlama) && this.ExportReferenceHandling[TC.EPCrypt.MemberSchema.CertKeySlama] != null)
			{
				CertKeySlama?.Protect(dataProtector);
			}
			
			if (ImportReferenceHandling.ContainsKey(TC.EPCrypt.MemberSchema.KMSEngine))
			{
				if (this.ImportReferenceHandling[TC.EPCrypt.MemberSchema.KMSEngine] != null)
				{
					KMSEngine?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.EPCrypt.MemberSchema.KMSEngine) && this.ExportReferenceHandling[TC.EPCrypt.MemberSchema.KMSEngine] != null)
			{
				KMSEngine?.Protect(dataProtector);
			}
			
			// Jobs_JobCWCreditCard uses EPCreditCard's Jobs key, which differs from the
			// EPStellentExcerpter JobsCWCreditCard key used earlier.
			if (Jobs_JobCWCreditCard != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPCreditCard.MemberSchema.Jobs))
				{
					if (this.ImportReferenceHandling[EPCreditCard.MemberSchema.Jobs] != null)
					{
						foreach (var item in Jobs_JobCWCreditCard)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPCreditCard.MemberSchema.Jobs) && this.ExportReferenceHandling[EPCreditCard.MemberSchema.Jobs] != null)
				{
					foreach (var item in Jobs_JobCWCreditCard)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// This is gated by EPConnections' Jobs key with the same two-map rule.
			if (Jobs_JobConnections != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPConnections.MemberSchema.Jobs))
				{
					if (this.ImportReferenceHandling[EPConnections.MemberSchema.Jobs] != null)
					{
						foreach (var item in Jobs_JobConnections)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPConnections.MemberSchema.Jobs) && this.ExportReferenceHandling[EPConnections.MemberSchema.Jobs] != null)
				{
					foreach (var item in Jobs_JobConnections)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// The key comes from EPBridgeAzureBlob's schema. The EPBridge Job block below is a
			// separate member under a different key.
			if (JobAzureBlob != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPBridgeAzureBlob.MemberSchema.JobAzureBlob))
				{
					if (this.ImportReferenceHandling[EPBridgeAzureBlob.MemberSchema.JobAzureBlob] != null)
					{
						foreach (var item in JobAzureBlob)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPBridgeAzureBlob.MemberSchema.JobAzureBlob) && this.ExportReferenceHandling[EPBridgeAzureBlob.MemberSchema.JobAzureBlob] != null)
				{
					foreach (var item in JobAzureBlob)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			
			// This archive helper is called unconditionally, separately from ProtectArchivePasswd
			// above.
			ProtectArchivePassword(dataProtector);
			// Job is a collection despite its singular name, so its elements are enumerated like
			// those of the other collection blocks.
			if (Job != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPBridge.MemberSchema.Job))
				{
					if (this.ImportReferenceHandling[EPBridge.MemberSchema.Job] != null)
					{
						foreach (var item in Job)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPBridge.MemberSchema.Job) && this.ExportReferenceHandling[EPBridge.MemberSchema.Job] != null)
				{
					foreach (var item in Job)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// This is the second of four CloudProxy checks. Only the key changes, to
			// EPAVSophosSXL's.
			if (ImportReferenceHandling.ContainsKey(EPAVSophosSXL.MemberSchema.CloudProxy))
			{
				if (this.ImportReferenceHandling[EPAVSophosSXL.MemberSchema.CloudProxy] != null)
				{
					CloudProxy?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPAVSophosSXL.MemberSchema.CloudProxy) && this.ExportReferenceHandling[EPAVSophosSXL.MemberSchema.CloudProxy] != null)
			{
				CloudProxy?.Protect(dataProtector);
			}
			
			// CloudCfg is checked under EPAVSophos4's key here and under EPAVSophos3's key next,
			// each on its own.
			if (ImportReferenceHandling.ContainsKey(EPAVSophos4.MemberSchema.CloudCfg))
			{
				if (this.ImportReferenceHandling[EPAVSophos4.MemberSchema.CloudCfg] != null)
				{
					CloudCfg?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPAVSophos4.MemberSchema.CloudCfg) && this.ExportReferenceHandling[EPAVSophos4.MemberSchema.CloudCfg] != null)
			{
				CloudCfg?.Protect(dataProtector);
			}
			
			if (ImportReferenceHandling.ContainsKey(EPAVSophos3.MemberSchema.CloudCfg))
			{
				if (this.ImportReferenceHandling[EPAVSophos3.MemberSchema.CloudCfg] != null)
				{
					CloudCfg?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPAVSophos3.MemberSchema.CloudCfg) && this.ExportReferenceHandling[EPAVSophos3.MemberSchema.CloudCfg] != null)
			{
				CloudCfg?.Protect(dataProtector);
			}
			
			// This CloudProxy check uses EPAVSavapi2's key.
			if (ImportReferenceHandling.ContainsKey(EPAVSavapi2.MemberSchema.CloudProxy))
			{
				if (this.ImportReferenceHandling[EPAVSavapi2.MemberSchema.CloudProxy] != null)
				{
					CloudProxy?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPAVSavapi2.MemberSchema.CloudProxy) && this.ExportReferenceHandling[EPAVSavapi2.MemberSchema.CloudProxy] != null)
			{
				CloudProxy?.Protect(dataProtector);
			}
			
			// This CloudProxy check uses EPAVKaspersky's key, the last of the four.
			if (ImportReferenceHandling.ContainsKey(EPAVKaspersky.MemberSchema.CloudProxy))
			{
				if (this.ImportReferenceHandling[EPAVKaspersky.MemberSchema.CloudProxy] != null)
				{
					CloudProxy?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPAVKaspersky.MemberSchema.CloudProxy) && this.ExportReferenceHandling[EPAVKaspersky.MemberSchema.CloudProxy] != null)
			{
				CloudProxy?.Protect(dataProtector);
			}
			
			// DetectedTypeNum is a collection whose elements expose Protect, and it is gated by
			// TC.EPAntivirus's key.
			if (this.DetectedTypeNum != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TC.EPAntivirus.MemberSchema.DetectedTypeNum))
				{
					if (this.ImportReferenceHandling[TC.EPAntivirus.MemberSchema.DetectedTypeNum] != null)
					{
						foreach (var item in this.DetectedTypeNum)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TC.EPAntivirus.MemberSchema.DetectedTypeNum) && this.ExportReferenceHandling[TC.EPAntivirus.MemberSchema.DetectedTypeNum] != null)
				{
					foreach (var item in this.DetectedTypeNum)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// Jobs_JobWDVirus uses TC.EPAntivirus's Jobs key. UrlScanEngine below is a single
			// reference from the same schema.
			if (Jobs_JobWDVirus != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TC.EPAntivirus.MemberSchema.Jobs))
				{
					if (this.ImportReferenceHandling[TC.EPAntivirus.MemberSchema.Jobs] != null)
					{
						foreach (var item in Jobs_JobWDVirus)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TC.EPAntivirus.MemberSchema.Jobs) && this.ExportReferenceHandling[TC.EPAntivirus.MemberSchema.Jobs] != null)
				{
					foreach (var item in Jobs_JobWDVirus)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			if (ImportReferenceHandling.ContainsKey(TC.EPAntivirus.MemberSchema.UrlScanEngine))
			{
				if (this.ImportReferenceHandling[TC.EPAntivirus.MemberSchema.UrlScanEngine] != null)
				{
					UrlScanEngine?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.EPAntivirus.MemberSchema.UrlScanEngine) && this.ExportReferenceHandling[TC.EPAntivirus.MemberSchema.UrlScanEngine] != null)
			{
				UrlScanEngine?.Protect(dataProtector);
			}

			// JobDlpAi is visited here under EPAiGuardrail's key and again below under
			// EPAiClassifier's key. Each key is checked on its own.
			if (this.JobDlpAi != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPAiGuardrail.MemberSchema.JobDlpAi))
				{
					if (this.ImportReferenceHandling[EPAiGuardrail.MemberSchema.JobDlpAi] != null)
					{
						foreach (var item in this.JobDlpAi)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPAiGuardrail.MemberSchema.JobDlpAi) && this.ExportReferenceHandling[EPAiGuardrail.MemberSchema.JobDlpAi] != null)
				{
					foreach (var item in this.JobDlpAi)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// DefaultPrompt is a single reference keyed by EPAiClassifier's schema.
			if (ImportReferenceHandling.ContainsKey(EPAiClassifier.MemberSchema.DefaultPrompt))
			{
				if (this.ImportReferenceHandling[EPAiClassifier.MemberSchema.DefaultPrompt] != null)
				{
					DefaultPrompt?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(EPAiClassifier.MemberSchema.DefaultPrompt) && this.ExportReferenceHandling[EPAiClassifier.MemberSchema.DefaultPrompt] != null)
			{
				DefaultPrompt?.Protect(dataProtector);
			}
			
			// This is the EPAiClassifier pass over the same JobDlpAi collection as above. The
			// collection is walked again whenever this key passes.
			if (this.JobDlpAi != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(EPAiClassifier.MemberSchema.JobDlpAi))
				{
					if (this.ImportReferenceHandling[EPAiClassifier.MemberSchema.JobDlpAi] != null)
					{
						foreach (var item in this.JobDlpAi)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(EPAiClassifier.MemberSchema.JobDlpAi) && this.ExportReferenceHandling[EPAiClassifier.MemberSchema.JobDlpAi] != null)
				{
					foreach (var item in this.JobDlpAi)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// This helper is called unconditionally, just before the members keyed by this type's
			// own schema.
			ProtectDomainPassword(dataProtector);
			// The remaining keys come from TC.ExternalProgram's own schema rather than from
			// another type's.
			if (ImportReferenceHandling.ContainsKey(TC.ExternalProgram.MemberSchema.Updater))
			{
				if (this.ImportReferenceHandling[TC.ExternalProgram.MemberSchema.Updater] != null)
				{
					Updater?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.ExternalProgram.MemberSchema.Updater) && this.ExportReferenceHandling[TC.ExternalProgram.MemberSchema.Updater] != null)
			{
				Updater?.Protect(dataProtector);
			}
			
			// ReturnCodeMaps is a collection under the ExternalProgram schema, and its null
			// elements are skipped.
			if (ReturnCodeMaps != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TC.ExternalProgram.MemberSchema.ReturnCodeMaps))
				{
					if (this.ImportReferenceHandling[TC.ExternalProgram.MemberSchema.ReturnCodeMaps] != null)
					{
						foreach (var item in ReturnCodeMaps)
						{
							if (item == null)
							{
								continue;
							}
							
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TC.ExternalProgram.MemberSchema.ReturnCodeMaps) && this.ExportReferenceHandling[TC.ExternalProgram.MemberSchema.ReturnCodeMaps] != null)
				{
					foreach (var item in ReturnCodeMaps)
					{
						if (item == null)
						{
							continue;
						}
						
						item.Protect(dataProtector);
					}
				}
			}
			
			// WebService is the last step. An exception from any earlier Protect call means this
			// step is never reached.
			if (ImportReferenceHandling.ContainsKey(TC.ExternalProgram.MemberSchema.WebService))
			{
				if (this.ImportReferenceHandling[TC.ExternalProgram.MemberSchema.WebService] != null)
				{
					WebService?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.ExternalProgram.MemberSchema.WebService) && this.ExportReferenceHandling[TC.ExternalProgram.MemberSchema.WebService] != null)
			{
				WebService?.Protect(dataProtector);
			}
		}
	}
}
