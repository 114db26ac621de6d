/*
 * Reverses data protection on an ExternalProgram and on the objects it references, using one
 * IDataProtector passed down the whole graph. The single override runs a fixed sequence of steps.
 * Password, secret and passphrase helpers on this object run unconditionally. Each referenced
 * object or collection is entered only when its member-schema key passes a gate over two shared
 * dictionaries: ImportReferenceHandling is checked first, and ExportReferenceHandling only when
 * the import map lacks the key. Collections are tested for null, then walked with null items
 * skipped; single references use null-conditional calls. Nothing is caught, so an exception from
 * any step ends the whole call.
 */
namespace TC.Poco
{
  using Newtonsoft.Json;
  using Newtonsoft.Json.Converters;
  using MelvoRa.Gemini.Poco;

    public partial class ExternalProgram : SellenorDBEntityTC
    {
	    /// <summary>
	    /// Every reference below passes the same gate. If ImportReferenceHandling contains the key,
	    /// that entry alone decides: a non-null value lets the code descend, and a null value stops
	    /// it. There is no fallback to the export map in that case. Only a key absent from the
	    /// import map lets a non-null ExportReferenceHandling entry decide. For example, import
	    /// {JobsXBlock: null} with export {JobsXBlock: h} unprotects nothing for JobsXBlock. Both
	    /// dictionaries must be non-null. The AVEngine check reads them unconditionally, so a null
	    /// map throws there if not sooner.
	    /// </summary>
	    protected override void UnprotectAutomatically(IDataProtector dataProtector)
	    {
		    // Testing the collection first means a null JobsXBlock skips both dictionary lookups.
		    // An empty collection passes this test, but the loop below then does nothing.
		    if (this.JobsXBlock != null)
		    {
			    // The key is the JobsXBlock entry of EPXBlock's member schema. This inner if has
			    // no else, so a key that is present but maps to null ends the block without trying
			    // the export branch.
			    if (this.ImportReferenceHandling.ContainsKey(EPXBlock.MemberSchema.JobsXBlock))
			    {
				    if (this.ImportReferenceHandling[EPXBlock.MemberSchema.JobsXBlock] != null)
				    {
					    // Every item receives the same protector instance. The order of
					    // unprotection follows the collection's enumeration order.
					    foreach (var item in this.JobsXBlock)
					    {
						    // Null entries are stepped over rather than dereferenced. A list [a,
						    // null, b] unprotects a, then b, and never throws on the gap.
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPXBlock.MemberSchema.JobsXBlock)
				    && this.ExportReferenceHandling[EPXBlock.MemberSchema.JobsXBlock] != null)
			    {
				    // This branch is reached only when the import map lacks the key. The &&
				    // short-circuits, so the indexer runs only after ContainsKey has succeeded and
				    // cannot raise KeyNotFoundException.
				    foreach (var item in this.JobsXBlock)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // The schema member is just Jobs, but the property walked is Jobs_JobConnectWorkflow.
		    // Several schemas below (EPUrlScan, EPSharePoint, EPPdfCrypt2, EPIDGard, EPCreditCard,
		    // EPConnections, EPAntivirus and others) each have a Jobs key, and each maps to its
		    // own suffixed property here.
		    if (this.Jobs_JobConnectWorkflow != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPWorkflow.MemberSchema.Jobs))
			    {
				    if (this.ImportReferenceHandling[EPWorkflow.MemberSchema.Jobs] != null)
				    {
					    foreach (var item in this.Jobs_JobConnectWorkflow)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPWorkflow.MemberSchema.Jobs)
				    && this.ExportReferenceHandling[EPWorkflow.MemberSchema.Jobs] != null)
			    {
				    foreach (var item in this.Jobs_JobConnectWorkflow)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // These helpers run with no dictionary check. Fields held on this object itself are
		    // unprotected on every call, whatever the reference-handling maps say. Any exception
		    // they raise stops the rest of the sequence.
		    this.UnprotectGenCertRootPassword(dataProtector);
		    this.UnprotectGenCertTemplatePassword(dataProtector);
		    // ImportJobs is gated here by the EPWinCert schema key. The same property is checked
		    // again later under the EPKMS key, and each key is evaluated on its own.
		    if (this.ImportJobs != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(TC.EPWinCert.MemberSchema.ImportJobs))
			    {
				    if (this.ImportReferenceHandling[TC.EPWinCert.MemberSchema.ImportJobs] != null)
				    {
					    foreach (var item in this.ImportJobs)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(TC.EPWinCert.MemberSchema.ImportJobs)
				    && this.ExportReferenceHandling[TC.EPWinCert.MemberSchema.ImportJobs] != null)
			    {
				    foreach (var item in this.ImportJobs)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // This is the KeyManagers collection under the EPWinCert key. As in every collection
		    // block, a null KeyManagers skips the dictionary lookups entirely.
		    if (this.KeyManagers != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(TC.EPWinCert.MemberSchema.KeyManagers))
			    {
				    if (this.ImportReferenceHandling[TC.EPWinCert.MemberSchema.KeyManagers] != null)
				    {
					    foreach (var item in this.KeyManagers)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(TC.EPWinCert.MemberSchema.KeyManagers)
				    && this.ExportReferenceHandling[TC.EPWinCert.MemberSchema.KeyManagers] != null)
			    {
				    foreach (var item in this.KeyManagers)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // The name is used as it stands. The walk is identical to the forward collections, and
		    // only the EPWinCert schema key that gates it differs.
		    if (this.REVERSEREF_EPPdfCrypt2_WinCertStore != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(TC.EPWinCert.MemberSchema.REVERSEREF_EPPdfCrypt2_WinCertStore))
			    {
				    if (this.ImportReferenceHandling[TC.EPWinCert.MemberSchema.REVERSEREF_EPPdfCrypt2_WinCertStore] != null)
				    {
					    foreach (var item in this.REVERSEREF_EPPdfCrypt2_WinCertStore)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(TC.EPWinCert.MemberSchema.REVERSEREF_EPPdfCrypt2_WinCertStore)
				    && this.ExportReferenceHandling[TC.EPWinCert.MemberSchema.REVERSEREF_EPPdfCrypt2_WinCertStore] != null)
			    {
				    foreach (var item in this.REVERSEREF_EPPdfCrypt2_WinCertStore)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // SMIMEEngines closes the group of references keyed by EPWinCert's schema. Its items
		    // are unprotected under the same import-then-export rule.
		    if (this.SMIMEEngines != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(TC.EPWinCert.MemberSchema.SMIMEEngines))
			    {
				    if (this.ImportReferenceHandling[TC.EPWinCert.MemberSchema.SMIMEEngines] != null)
				    {
					    foreach (var item in this.SMIMEEngines)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(TC.EPWinCert.MemberSchema.SMIMEEngines)
				    && this.ExportReferenceHandling[TC.EPWinCert.MemberSchema.SMIMEEngines] != null)
			    {
				    foreach (var item in this.SMIMEEngines)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // Single references have no outer null test, unlike the collection blocks. The
		    // dictionaries are read even when AVEngine is null, and the ?. then turns a null
		    // reference into no call.
		    if (this.ImportReferenceHandling.ContainsKey(EPUrlScan.MemberSchema.AVEngine))
		    {
			    if (this.ImportReferenceHandling[EPUrlScan.MemberSchema.AVEngine] != null)
			    {
				    // With an import entry present and non-null, a null AVEngine simply does
				    // nothing. It is not treated as an error.
				    this.AVEngine?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPUrlScan.MemberSchema.AVEngine)
			        && this.ExportReferenceHandling[EPUrlScan.MemberSchema.AVEngine] != null)
		    {
			    this.AVEngine?.Unprotect(dataProtector);
		    }
		    // This is EPUrlScan's Jobs key, mapped to the Jobs_JobWDUrlScan property. A
		    // present-but-null import entry leaves these jobs protected even when the export map
		    // holds a value.
		    if (this.Jobs_JobWDUrlScan != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPUrlScan.MemberSchema.Jobs))
			    {
				    if (this.ImportReferenceHandling[EPUrlScan.MemberSchema.Jobs] != null)
				    {
					    foreach (var item in this.Jobs_JobWDUrlScan)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPUrlScan.MemberSchema.Jobs)
				    && this.ExportReferenceHandling[EPUrlScan.MemberSchema.Jobs] != null)
			    {
				    foreach (var item in this.Jobs_JobWDUrlScan)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // EPTnef2Mime's Server key controls the Server_ToolServer property. The schema member
		    // and the property have different names, so a rename must keep this pairing.
		    if (this.ImportReferenceHandling.ContainsKey(EPTnef2Mime.MemberSchema.Server))
		    {
			    if (this.ImportReferenceHandling[EPTnef2Mime.MemberSchema.Server] != null)
			    {
				    // Null-conditional, so an absent Server_ToolServer is skipped silently rather
				    // than throwing.
				    this.Server_ToolServer?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPTnef2Mime.MemberSchema.Server)
			        && this.ExportReferenceHandling[EPTnef2Mime.MemberSchema.Server] != null)
		    {
			    this.Server_ToolServer?.Unprotect(dataProtector);
		    }
		    // The first of three EPStellentExcerpter collections, each with its own key. Content
		    // jobs can therefore be unprotected while credit-card or action jobs are not.
		    if (this.JobsCWContent != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPStellentExcerpter.MemberSchema.JobsCWContent))
			    {
				    if (this.ImportReferenceHandling[EPStellentExcerpter.MemberSchema.JobsCWContent] != null)
				    {
					    foreach (var item in this.JobsCWContent)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPStellentExcerpter.MemberSchema.JobsCWContent)
				    && this.ExportReferenceHandling[EPStellentExcerpter.MemberSchema.JobsCWContent] != null)
			    {
				    foreach (var item in this.JobsCWContent)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // The second EPStellentExcerpter collection. It is independent of JobsCWContent, so a
		    // missing key there does not affect this block.
		    if (this.JobsCWCreditCard != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPStellentExcerpter.MemberSchema.JobsCWCreditCard))
			    {
				    if (this.ImportReferenceHandling[EPStellentExcerpter.MemberSchema.JobsCWCreditCard] != null)
				    {
					    foreach (var item in this.JobsCWCreditCard)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPStellentExcerpter.MemberSchema.JobsCWCreditCard)
				    && this.ExportReferenceHandling[EPStellentExcerpter.MemberSchema.JobsCWCreditCard] != null)
			    {
				    foreach (var item in this.JobsCWCreditCard)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // The third EPStellentExcerpter collection, gated by its own JobsAdvAction key.
		    if (this.JobsAdvAction != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPStellentExcerpter.MemberSchema.JobsAdvAction))
			    {
				    if (this.ImportReferenceHandling[EPStellentExcerpter.MemberSchema.JobsAdvAction] != null)
				    {
					    foreach (var item in this.JobsAdvAction)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPStellentExcerpter.MemberSchema.JobsAdvAction)
				    && this.ExportReferenceHandling[EPStellentExcerpter.MemberSchema.JobsAdvAction] != null)
			    {
				    foreach (var item in this.JobsAdvAction)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // This is EPSpace's SpamCCSpace collection, walked with the same null-item skipping as
		    // the other collections.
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
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPSpace.MemberSchema.SpamCCSpace)
				    && this.ExportReferenceHandling[EPSpace.MemberSchema.SpamCCSpace] != null)
			    {
				    foreach (var item in this.SpamCCSpace)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // This runs unconditionally, like the other own-field helpers. It sits between the
		    // EPSpace and EPSharePoint reference blocks.
		    this.UnprotectSharePointPassword(dataProtector);
		    // EPSharePoint's Jobs key maps to Jobs_JobSharePoint. An empty list passes the null
		    // test and unprotects nothing.
		    if (this.Jobs_JobSharePoint != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPSharePoint.MemberSchema.Jobs))
			    {
				    if (this.ImportReferenceHandling[EPSharePoint.MemberSchema.Jobs] != null)
				    {
					    foreach (var item in this.Jobs_JobSharePoint)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPSharePoint.MemberSchema.Jobs)
				    && this.ExportReferenceHandling[EPSharePoint.MemberSchema.Jobs] != null)
			    {
				    foreach (var item in this.Jobs_JobSharePoint)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // EPSASID and EPSASI (next block) are distinct schemas with distinct keys and
		    // properties. Each of the two collections is gated separately.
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
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPSASID.MemberSchema.SpamCCSASID)
				    && this.ExportReferenceHandling[EPSASID.MemberSchema.SpamCCSASID] != null)
			    {
				    foreach (var item in this.SpamCCSASID)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // EPSASI's collection. Enabling SpamCCSASID in either map has no effect here.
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
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPSASI.MemberSchema.SpamCCSASI)
				    && this.ExportReferenceHandling[EPSASI.MemberSchema.SpamCCSASI] != null)
			    {
				    foreach (var item in this.SpamCCSASI)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // EPRemoteProcess's JobRemoteProcess is a single reference, so the dictionaries are
		    // read whether or not the property is set.
		    if (this.ImportReferenceHandling.ContainsKey(EPRemoteProcess.MemberSchema.JobRemoteProcess))
		    {
			    if (this.ImportReferenceHandling[EPRemoteProcess.MemberSchema.JobRemoteProcess] != null)
			    {
				    this.JobRemoteProcess?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPRemoteProcess.MemberSchema.JobRemoteProcess)
			        && this.ExportReferenceHandling[EPRemoteProcess.MemberSchema.JobRemoteProcess] != null)
		    {
			    this.JobRemoteProcess?.Unprotect(dataProtector);
		    }
		    // KeyManager and WinCertStore (next block) are single references under EPPdfCrypt2's
		    // schema. The REVERSEREF collections earlier and later are keyed by EPWinCert and
		    // EPKMS instead.
		    if (this.ImportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.KeyManager))
		    {
			    if (this.ImportReferenceHandling[EPPdfCrypt2.MemberSchema.KeyManager] != null)
			    {
				    this.KeyManager?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.KeyManager)
			        && this.ExportReferenceHandling[EPPdfCrypt2.MemberSchema.KeyManager] != null)
		    {
			    this.KeyManager?.Unprotect(dataProtector);
		    }
		    // A null WinCertStore with a non-null import entry produces no call and no exception.
		    if (this.ImportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.WinCertStore))
		    {
			    if (this.ImportReferenceHandling[EPPdfCrypt2.MemberSchema.WinCertStore] != null)
			    {
				    this.WinCertStore?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.WinCertStore)
			        && this.ExportReferenceHandling[EPPdfCrypt2.MemberSchema.WinCertStore] != null)
		    {
			    this.WinCertStore?.Unprotect(dataProtector);
		    }
		    // These are EPPdfCrypt2's three job collections, Jobs, JobsSigEnc and JobsVer. Each is
		    // checked against its own key in the same order both times.
		    if (this.Jobs_JobPdfCrypt2 != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.Jobs))
			    {
				    if (this.ImportReferenceHandling[EPPdfCrypt2.MemberSchema.Jobs] != null)
				    {
					    foreach (var item in this.Jobs_JobPdfCrypt2)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.Jobs)
				    && this.ExportReferenceHandling[EPPdfCrypt2.MemberSchema.Jobs] != null)
			    {
				    foreach (var item in this.Jobs_JobPdfCrypt2)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // The JobsSigEnc collection. It does not depend on whether Jobs_JobPdfCrypt2 above was
		    // entered.
		    if (this.JobsSigEnc != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.JobsSigEnc))
			    {
				    if (this.ImportReferenceHandling[EPPdfCrypt2.MemberSchema.JobsSigEnc] != null)
				    {
					    foreach (var item in this.JobsSigEnc)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.JobsSigEnc)
				    && this.ExportReferenceHandling[EPPdfCrypt2.MemberSchema.JobsSigEnc] != null)
			    {
				    foreach (var item in this.JobsSigEnc)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // The JobsVer collection, the last of the EPPdfCrypt2 references.
		    if (this.JobsVer != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.JobsVer))
			    {
				    if (this.ImportReferenceHandling[EPPdfCrypt2.MemberSchema.JobsVer] != null)
				    {
					    foreach (var item in this.JobsVer)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPPdfCrypt2.MemberSchema.JobsVer)
				    && this.ExportReferenceHandling[EPPdfCrypt2.MemberSchema.JobsVer] != null)
			    {
				    foreach (var item in this.JobsVer)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // EPPDFCrypt is a separate schema from EPPdfCrypt2 despite the similar name. Its
		    // PDFCryptJobs key gates only this property.
		    if (this.PDFCryptJobs != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPPDFCrypt.MemberSchema.PDFCryptJobs))
			    {
				    if (this.ImportReferenceHandling[EPPDFCrypt.MemberSchema.PDFCryptJobs] != null)
				    {
					    foreach (var item in this.PDFCryptJobs)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPPDFCrypt.MemberSchema.PDFCryptJobs)
				    && this.ExportReferenceHandling[EPPDFCrypt.MemberSchema.PDFCryptJobs] != null)
			    {
				    foreach (var item in this.PDFCryptJobs)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // Both EPPdfAnalyzer and EPOfficeAnalyzer (next block) have a CleanJobs key. Here that
		    // key maps to CleanJobs_JobWDPdfProtect, and the next block uses
		    // CleanJobs_JobWDCleanMacro.
		    if (this.CleanJobs_JobWDPdfProtect != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPPdfAnalyzer.MemberSchema.CleanJobs))
			    {
				    if (this.ImportReferenceHandling[EPPdfAnalyzer.MemberSchema.CleanJobs] != null)
				    {
					    foreach (var item in this.CleanJobs_JobWDPdfProtect)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPPdfAnalyzer.MemberSchema.CleanJobs)
				    && this.ExportReferenceHandling[EPPdfAnalyzer.MemberSchema.CleanJobs] != null)
			    {
				    foreach (var item in this.CleanJobs_JobWDPdfProtect)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // EPOfficeAnalyzer's CleanJobs key, kept apart from the PDF one so that each property
		    // follows its own gate.
		    if (this.CleanJobs_JobWDCleanMacro != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPOfficeAnalyzer.MemberSchema.CleanJobs))
			    {
				    if (this.ImportReferenceHandling[EPOfficeAnalyzer.MemberSchema.CleanJobs] != null)
				    {
					    foreach (var item in this.CleanJobs_JobWDCleanMacro)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPOfficeAnalyzer.MemberSchema.CleanJobs)
				    && this.ExportReferenceHandling[EPOfficeAnalyzer.MemberSchema.CleanJobs] != null)
			    {
				    foreach (var item in this.CleanJobs_JobWDCleanMacro)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // EPMatchCallback's single JobSimpleAction reference. Its dictionary lookups happen
		    // even when the property is null.
		    if (this.ImportReferenceHandling.ContainsKey(EPMatchCallback.MemberSchema.JobSimpleAction))
		    {
			    if (this.ImportReferenceHandling[EPMatchCallback.MemberSchema.JobSimpleAction] != null)
			    {
				    this.JobSimpleAction?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPMatchCallback.MemberSchema.JobSimpleAction)
			        && this.ExportReferenceHandling[EPMatchCallback.MemberSchema.JobSimpleAction] != null)
		    {
			    this.JobSimpleAction?.Unprotect(dataProtector);
		    }
		    // EPRun contributes one collection (ACRunExternalProgram) and one single reference
		    // (JobConvert, next block). Each has its own key.
		    if (this.ACRunExternalProgram != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPRun.MemberSchema.ACRunExternalProgram))
			    {
				    if (this.ImportReferenceHandling[EPRun.MemberSchema.ACRunExternalProgram] != null)
				    {
					    foreach (var item in this.ACRunExternalProgram)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPRun.MemberSchema.ACRunExternalProgram)
				    && this.ExportReferenceHandling[EPRun.MemberSchema.ACRunExternalProgram] != null)
			    {
				    foreach (var item in this.ACRunExternalProgram)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // The JobConvert single reference under EPRun. With neither map holding the key, it is
		    // left untouched.
		    if (this.ImportReferenceHandling.ContainsKey(EPRun.MemberSchema.JobConvert))
		    {
			    if (this.ImportReferenceHandling[EPRun.MemberSchema.JobConvert] != null)
			    {
				    this.JobConvert?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPRun.MemberSchema.JobConvert)
			        && this.ExportReferenceHandling[EPRun.MemberSchema.JobConvert] != null)
		    {
			    this.JobConvert?.Unprotect(dataProtector);
		    }
		    // EPKAS's SpamCCKAS collection, followed by EPKAS's CloudProxy single reference.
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
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPKAS.MemberSchema.SpamCCKAS)
				    && this.ExportReferenceHandling[EPKAS.MemberSchema.SpamCCKAS] != null)
			    {
				    foreach (var item in this.SpamCCKAS)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // CloudProxy is reached through four schema keys: EPKAS here, then EPAVSophosSXL,
		    // EPAVSavapi2 and EPAVKaspersky near the end. Each of the four blocks evaluates its
		    // own key on the same property.
		    if (this.ImportReferenceHandling.ContainsKey(EPKAS.MemberSchema.CloudProxy))
		    {
			    if (this.ImportReferenceHandling[EPKAS.MemberSchema.CloudProxy] != null)
			    {
				    this.CloudProxy?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPKAS.MemberSchema.CloudProxy)
			        && this.ExportReferenceHandling[EPKAS.MemberSchema.CloudProxy] != null)
		    {
			    this.CloudProxy?.Unprotect(dataProtector);
		    }
		    // This starts the EPKMS references, a mix of single references (WebServicePrivate,
		    // SMIMECache, KeyRing, Override) and collections.
		    if (this.ImportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.WebServicePrivate))
		    {
			    if (this.ImportReferenceHandling[TC.EPKMS.MemberSchema.WebServicePrivate] != null)
			    {
				    this.WebServicePrivate?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.WebServicePrivate)
			        && this.ExportReferenceHandling[TC.EPKMS.MemberSchema.WebServicePrivate] != null)
		    {
			    this.WebServicePrivate?.Unprotect(dataProtector);
		    }
		    // ImportJobs again, this time gated by EPKMS's key rather than EPWinCert's. The two
		    // gates are evaluated separately on the same collection.
		    if (this.ImportJobs != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.ImportJobs))
			    {
				    if (this.ImportReferenceHandling[TC.EPKMS.MemberSchema.ImportJobs] != null)
				    {
					    foreach (var item in this.ImportJobs)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.ImportJobs)
				    && this.ExportReferenceHandling[TC.EPKMS.MemberSchema.ImportJobs] != null)
			    {
				    foreach (var item in this.ImportJobs)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // The SMIMECache single reference, a null-conditional call under the EPKMS key.
		    if (this.ImportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.SMIMECache))
		    {
			    if (this.ImportReferenceHandling[TC.EPKMS.MemberSchema.SMIMECache] != null)
			    {
				    this.SMIMECache?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.SMIMECache)
			        && this.ExportReferenceHandling[TC.EPKMS.MemberSchema.SMIMECache] != null)
		    {
			    this.SMIMECache?.Unprotect(dataProtector);
		    }
		    // The KeyRing single reference. Its gating does not depend on any other EPKMS key.
		    if (this.ImportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.KeyRing))
		    {
			    if (this.ImportReferenceHandling[TC.EPKMS.MemberSchema.KeyRing] != null)
			    {
				    this.KeyRing?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.KeyRing)
			        && this.ExportReferenceHandling[TC.EPKMS.MemberSchema.KeyRing] != null)
		    {
			    this.KeyRing?.Unprotect(dataProtector);
		    }
		    // The Override single reference, the last of the EPKMS singles before its collections.
		    if (this.ImportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.Override))
		    {
			    if (this.ImportReferenceHandling[TC.EPKMS.MemberSchema.Override] != null)
			    {
				    this.Override?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.Override)
			        && this.ExportReferenceHandling[TC.EPKMS.MemberSchema.Override] != null)
		    {
			    this.Override?.Unprotect(dataProtector);
		    }
		    // CryptEngines is an EPKMS collection, handled with the null-collection and null-item
		    // skips.
		    if (this.CryptEngines != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.CryptEngines))
			    {
				    if (this.ImportReferenceHandling[TC.EPKMS.MemberSchema.CryptEngines] != null)
				    {
					    foreach (var item in this.CryptEngines)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.CryptEngines)
				    && this.ExportReferenceHandling[TC.EPKMS.MemberSchema.CryptEngines] != null)
			    {
				    foreach (var item in this.CryptEngines)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // The reverse-reference collection keyed by EPKMS, walked exactly like a forward
		    // collection.
		    if (this.REVERSEREF_EPPdfCrypt2_KeyManager != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.REVERSEREF_EPPdfCrypt2_KeyManager))
			    {
				    if (this.ImportReferenceHandling[TC.EPKMS.MemberSchema.REVERSEREF_EPPdfCrypt2_KeyManager] != null)
				    {
					    foreach (var item in this.REVERSEREF_EPPdfCrypt2_KeyManager)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(TC.EPKMS.MemberSchema.REVERSEREF_EPPdfCrypt2_KeyManager)
				    && this.ExportReferenceHandling[TC.EPKMS.MemberSchema.REVERSEREF_EPPdfCrypt2_KeyManager] != null)
			    {
				    foreach (var item in this.REVERSEREF_EPPdfCrypt2_KeyManager)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // This runs unconditionally and is a different helper from UnprotectArchivePassword,
		    // which runs later. Each is used under the name it has.
		    this.UnprotectArchivePasswd(dataProtector);
		    // EPKAIArchive's ArchiveJobs collection, entered only through the import-then-export
		    // gate.
		    if (this.ArchiveJobs != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPKAIArchive.MemberSchema.ArchiveJobs))
			    {
				    if (this.ImportReferenceHandling[EPKAIArchive.MemberSchema.ArchiveJobs] != null)
				    {
					    foreach (var item in this.ArchiveJobs)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPKAIArchive.MemberSchema.ArchiveJobs)
				    && this.ExportReferenceHandling[EPKAIArchive.MemberSchema.ArchiveJobs] != null)
			    {
				    foreach (var item in this.ArchiveJobs)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // The own-field helper runs before the Jobs_JobIDGard references and needs no
		    // dictionary entry.
		    this.UnprotectIDGardSecret(dataProtector);
		    // EPIDGard's Jobs key maps to the Jobs_JobIDGard property.
		    if (this.Jobs_JobIDGard != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPIDGard.MemberSchema.Jobs))
			    {
				    if (this.ImportReferenceHandling[EPIDGard.MemberSchema.Jobs] != null)
				    {
					    foreach (var item in this.Jobs_JobIDGard)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPIDGard.MemberSchema.Jobs)
				    && this.ExportReferenceHandling[EPIDGard.MemberSchema.Jobs] != null)
			    {
				    foreach (var item in this.Jobs_JobIDGard)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // EPDCC has two collections, DCCJobs and SpamCCDCC (next block), each with its own
		    // key.
		    if (this.DCCJobs != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPDCC.MemberSchema.DCCJobs))
			    {
				    if (this.ImportReferenceHandling[EPDCC.MemberSchema.DCCJobs] != null)
				    {
					    foreach (var item in this.DCCJobs)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPDCC.MemberSchema.DCCJobs)
				    && this.ExportReferenceHandling[EPDCC.MemberSchema.DCCJobs] != null)
			    {
				    foreach (var item in this.DCCJobs)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // The SpamCCDCC collection. A present-but-null import entry here ends the block even
		    // if the export map has a value.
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
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPDCC.MemberSchema.SpamCCDCC)
				    && this.ExportReferenceHandling[EPDCC.MemberSchema.SpamCCDCC] != null)
			    {
				    foreach (var item in this.SpamCCDCC)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // Three own-field helpers run back to back with no gate. If one throws, the later ones
		    // and all remaining reference blocks are skipped.
		    this.UnprotectCompanyPassword(dataProtector);
		    this.UnprotectIssuerPassword(dataProtector);
		    this.UnprotectLDAPPassword(dataProtector);
		    // EPSMIME's WinCertEngine single reference, unprotected through a null-conditional
		    // call.
		    if (this.ImportReferenceHandling.ContainsKey(EPSMIME.MemberSchema.WinCertEngine))
		    {
			    if (this.ImportReferenceHandling[EPSMIME.MemberSchema.WinCertEngine] != null)
			    {
				    this.WinCertEngine?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPSMIME.MemberSchema.WinCertEngine)
			        && this.ExportReferenceHandling[EPSMIME.MemberSchema.WinCertEngine] != null)
		    {
			    this.WinCertEngine?.Unprotect(dataProtector);
		    }
		    // This unconditional helper precedes the EPPGP2 references.
		    this.UnprotectKeyringPassphrase(dataProtector);
		    // EPPGP2's ExeOptions single reference. The dictionaries are read whether or not
		    // ExeOptions is set.
		    if (this.ImportReferenceHandling.ContainsKey(EPPGP2.MemberSchema.ExeOptions))
		    {
			    if (this.ImportReferenceHandling[EPPGP2.MemberSchema.ExeOptions] != null)
			    {
				    this.ExeOptions?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPPGP2.MemberSchema.ExeOptions)
			        && this.ExportReferenceHandling[EPPGP2.MemberSchema.ExeOptions] != null)
		    {
			    this.ExeOptions?.Unprotect(dataProtector);
		    }
		    // PGPProcessedSlama is gated here by EPPGP2's key. The block after the next helper
		    // gates the same property by EPPGP's key.
		    if (this.ImportReferenceHandling.ContainsKey(EPPGP2.MemberSchema.PGPProcessedSlama))
		    {
			    if (this.ImportReferenceHandling[EPPGP2.MemberSchema.PGPProcessedSlama] != null)
			    {
				    this.PGPProcessedSlama?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPPGP2.MemberSchema.PGPProcessedSlama)
			        && this.ExportReferenceHandling[EPPGP2.MemberSchema.PGPProcessedSlama] != null)
		    {
			    this.PGPProcessedSlama?.Unprotect(dataProtector);
		    }
		    this.UnprotectKeyringPassphrase(dataProtector);
		    // This is EPPGP's key for PGPProcessedSlama and is evaluated independently of the
		    // EPPGP2 check above.
		    if (this.ImportReferenceHandling.ContainsKey(EPPGP.MemberSchema.PGPProcessedSlama))
		    {
			    if (this.ImportReferenceHandling[EPPGP.MemberSchema.PGPProcessedSlama] != null)
			    {
				    this.PGPProcessedSlama?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPPGP.MemberSchema.PGPProcessedSlama)
			        && this.ExportReferenceHandling[EPPGP.MemberSchema.PGPProcessedSlama] != null)
		    {
			    this.PGPProcessedSlama?.Unprotect(dataProtector);
		    }
		    // TC.EPCrypt's Jobs key maps to Jobs_JobCrypt. The TC-qualified name is used for this
		    // schema.
		    if (this.Jobs_JobCrypt != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(TC.EPCrypt.MemberSchema.Jobs))
			    {
				    if (this.ImportReferenceHandling[TC.EPCrypt.MemberSchema.Jobs] != null)
				    {
					    foreach (var item in this.Jobs_JobCrypt)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(TC.EPCrypt.MemberSchema.Jobs)
				    && this.ExportReferenceHandling[TC.EPCrypt.MemberSchema.Jobs] != null)
			    {
				    foreach (var item in this.Jobs_JobCrypt)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // KeyValueMap is enumerated as a collection of items, each of which is unprotected if
		    // non-null.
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
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(TC.EPCrypt.MemberSchema.KeyValueMap)
				    && this.ExportReferenceHandling[TC.EPCrypt.MemberSchema.KeyValueMap] != null)
			    {
				    foreach (var item in this.KeyValueMap)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // CertKeySlama and KMSEngine (next block) are EPCrypt single references handled by
		    // null-conditional calls.
		    if (this.ImportReferenceHandling.ContainsKey(TC.EPCrypt.MemberSchema.CertKeySlama))
		    {
			    if (this.ImportReferenceHandling[TC.EPCrypt.MemberSchema.CertKeySlama] != null)
			    {
				    this.CertKeySlama?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(TC.EPCrypt.MemberSchema.CertKeySlama)
			        && this.ExportReferenceHandling[TC.EPCrypt.MemberSchema.CertKeySlama] != null)
		    {
			    this.CertKeySlama?.Unprotect(dataProtector);
		    }
		    // The KMSEngine reference under EPCrypt's schema.
		    if (this.ImportReferenceHandling.ContainsKey(TC.EPCrypt.MemberSchema.KMSEngine))
		    {
			    if (this.ImportReferenceHandling[TC.EPCrypt.MemberSchema.KMSEngine] != null)
			    {
				    this.KMSEngine?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(TC.EPCrypt.MemberSchema.KMSEngine)
			        && this.ExportReferenceHandling[TC.EPCrypt.MemberSchema.KMSEngine] != null)
		    {
			    this.KMSEngine?.Unprotect(dataProtector);
		    }
		    // EPCreditCard's Jobs key maps to Jobs_JobCWCreditCard. This is separate from
		    // EPStellentExcerpter's JobsCWCreditCard collection.
		    if (this.Jobs_JobCWCreditCard != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPCreditCard.MemberSchema.Jobs))
			    {
				    if (this.ImportReferenceHandling[EPCreditCard.MemberSchema.Jobs] != null)
				    {
					    foreach (var item in this.Jobs_JobCWCreditCard)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPCreditCard.MemberSchema.Jobs)
				    && this.ExportReferenceHandling[EPCreditCard.MemberSchema.Jobs] != null)
			    {
				    foreach (var item in this.Jobs_JobCWCreditCard)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // EPConnections' Jobs key maps to the Jobs_JobConnections property.
		    if (this.Jobs_JobConnections != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPConnections.MemberSchema.Jobs))
			    {
				    if (this.ImportReferenceHandling[EPConnections.MemberSchema.Jobs] != null)
				    {
					    foreach (var item in this.Jobs_JobConnections)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPConnections.MemberSchema.Jobs)
				    && this.ExportReferenceHandling[EPConnections.MemberSchema.Jobs] != null)
			    {
				    foreach (var item in this.Jobs_JobConnections)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // JobAzureBlob is a collection despite its singular name, because it is iterated. It
		    // is gated by EPBridgeAzureBlob's key.
		    if (this.JobAzureBlob != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPBridgeAzureBlob.MemberSchema.JobAzureBlob))
			    {
				    if (this.ImportReferenceHandling[EPBridgeAzureBlob.MemberSchema.JobAzureBlob] != null)
				    {
					    foreach (var item in this.JobAzureBlob)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPBridgeAzureBlob.MemberSchema.JobAzureBlob)
				    && this.ExportReferenceHandling[EPBridgeAzureBlob.MemberSchema.JobAzureBlob] != null)
			    {
				    foreach (var item in this.JobAzureBlob)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // This runs unconditionally and is distinct from UnprotectArchivePasswd called
		    // earlier.
		    this.UnprotectArchivePassword(dataProtector);
		    // Job is also iterated as a collection, under EPBridge's key. A null Job skips the
		    // block.
		    if (this.Job != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(EPBridge.MemberSchema.Job))
			    {
				    if (this.ImportReferenceHandling[EPBridge.MemberSchema.Job] != null)
				    {
					    foreach (var item in this.Job)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPBridge.MemberSchema.Job)
				    && this.ExportReferenceHandling[EPBridge.MemberSchema.Job] != null)
			    {
				    foreach (var item in this.Job)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // The second of the four CloudProxy gates, this one keyed by EPAVSophosSXL.
		    if (this.ImportReferenceHandling.ContainsKey(EPAVSophosSXL.MemberSchema.CloudProxy))
		    {
			    if (this.ImportReferenceHandling[EPAVSophosSXL.MemberSchema.CloudProxy] != null)
			    {
				    this.CloudProxy?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPAVSophosSXL.MemberSchema.CloudProxy)
			        && this.ExportReferenceHandling[EPAVSophosSXL.MemberSchema.CloudProxy] != null)
		    {
			    this.CloudProxy?.Unprotect(dataProtector);
		    }
		    // CloudCfg is gated by both EPAVSophos4 and EPAVSophos3 (next block). Each key is
		    // tested on its own.
		    if (this.ImportReferenceHandling.ContainsKey(EPAVSophos4.MemberSchema.CloudCfg))
		    {
			    if (this.ImportReferenceHandling[EPAVSophos4.MemberSchema.CloudCfg] != null)
			    {
				    this.CloudCfg?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPAVSophos4.MemberSchema.CloudCfg)
			        && this.ExportReferenceHandling[EPAVSophos4.MemberSchema.CloudCfg] != null)
		    {
			    this.CloudCfg?.Unprotect(dataProtector);
		    }
		    // The EPAVSophos3 gate for the same CloudCfg property.
		    if (this.ImportReferenceHandling.ContainsKey(EPAVSophos3.MemberSchema.CloudCfg))
		    {
			    if (this.ImportReferenceHandling[EPAVSophos3.MemberSchema.CloudCfg] != null)
			    {
				    this.CloudCfg?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPAVSophos3.MemberSchema.CloudCfg)
			        && this.ExportReferenceHandling[EPAVSophos3.MemberSchema.CloudCfg] != null)
		    {
			    this.CloudCfg?.Unprotect(dataProtector);
		    }
		    // The EPAVSavapi2 gate for CloudProxy.
		    if (this.ImportReferenceHandling.ContainsKey(EPAVSavapi2.MemberSchema.CloudProxy))
		    {
			    if (this.ImportReferenceHandling[EPAVSavapi2.MemberSchema.CloudProxy] != null)
			    {
				    this.CloudProxy?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPAVSavapi2.MemberSchema.CloudProxy)
			        && this.ExportReferenceHandling[EPAVSavapi2.MemberSchema.CloudProxy] != null)
		    {
			    this.CloudProxy?.Unprotect(dataProtector);
		    }
		    // The EPAVKaspersky gate, the last of the four CloudProxy checks.
		    if (this.ImportReferenceHandling.ContainsKey(EPAVKaspersky.MemberSchema.CloudProxy))
		    {
			    if (this.ImportReferenceHandling[EPAVKaspersky.MemberSchema.CloudProxy] != null)
			    {
				    this.CloudProxy?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPAVKaspersky.MemberSchema.CloudProxy)
			        && this.ExportReferenceHandling[EPAVKaspersky.MemberSchema.CloudProxy] != null)
		    {
			    this.CloudProxy?.Unprotect(dataProtector);
		    }
		    // DetectedTypeNum is iterated, so its items carry their own Unprotect. It is gated by
		    // EPAntivirus's key.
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
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(TC.EPAntivirus.MemberSchema.DetectedTypeNum)
				    && this.ExportReferenceHandling[TC.EPAntivirus.MemberSchema.DetectedTypeNum] != null)
			    {
				    foreach (var item in this.DetectedTypeNum)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // EPAntivirus's Jobs key maps to the Jobs_JobWDVirus property.
		    if (this.Jobs_JobWDVirus != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(TC.EPAntivirus.MemberSchema.Jobs))
			    {
				    if (this.ImportReferenceHandling[TC.EPAntivirus.MemberSchema.Jobs] != null)
				    {
					    foreach (var item in this.Jobs_JobWDVirus)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(TC.EPAntivirus.MemberSchema.Jobs)
				    && this.ExportReferenceHandling[TC.EPAntivirus.MemberSchema.Jobs] != null)
			    {
				    foreach (var item in this.Jobs_JobWDVirus)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // UrlScanEngine is the EPAntivirus single reference. The dictionaries are read even
		    // when it is null.
		    if (this.ImportReferenceHandling.ContainsKey(TC.EPAntivirus.MemberSchema.UrlScanEngine))
		    {
			    if (this.ImportReferenceHandling[TC.EPAntivirus.MemberSchema.UrlScanEngine] != null)
			    {
				    this.UrlScanEngine?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(TC.EPAntivirus.MemberSchema.UrlScanEngine)
			        && this.ExportReferenceHandling[TC.EPAntivirus.MemberSchema.UrlScanEngine] != null)
		    {
			    this.UrlScanEngine?.Unprotect(dataProtector);
		    }
		    // JobDlpAi is gated here by EPAiGuardrail's key and again by EPAiClassifier's key
		    // below. The two gates are evaluated separately.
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
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPAiGuardrail.MemberSchema.JobDlpAi)
				    && this.ExportReferenceHandling[EPAiGuardrail.MemberSchema.JobDlpAi] != null)
			    {
				    foreach (var item in this.JobDlpAi)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // EPAiClassifier's DefaultPrompt single reference, unprotected through a
		    // null-conditional call.
		    if (this.ImportReferenceHandling.ContainsKey(EPAiClassifier.MemberSchema.DefaultPrompt))
		    {
			    if (this.ImportReferenceHandling[EPAiClassifier.MemberSchema.DefaultPrompt] != null)
			    {
				    this.DefaultPrompt?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(EPAiClassifier.MemberSchema.DefaultPrompt)
			        && this.ExportReferenceHandling[EPAiClassifier.MemberSchema.DefaultPrompt] != null)
		    {
			    this.DefaultPrompt?.Unprotect(dataProtector);
		    }
		    // The EPAiClassifier gate for the JobDlpAi collection, independent of the
		    // EPAiGuardrail gate above.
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
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(EPAiClassifier.MemberSchema.JobDlpAi)
				    && this.ExportReferenceHandling[EPAiClassifier.MemberSchema.JobDlpAi] != null)
			    {
				    foreach (var item in this.JobDlpAi)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // This runs unconditionally before the references keyed by ExternalProgram's own
		    // member schema.
		    this.UnprotectDomainPassword(dataProtector);
		    // The last group uses TC.ExternalProgram's own schema keys instead of another type's.
		    // They follow the same import-then-export rule.
		    if (this.ImportReferenceHandling.ContainsKey(TC.ExternalProgram.MemberSchema.Updater))
		    {
			    if (this.ImportReferenceHandling[TC.ExternalProgram.MemberSchema.Updater] != null)
			    {
				    this.Updater?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(TC.ExternalProgram.MemberSchema.Updater)
			        && this.ExportReferenceHandling[TC.ExternalProgram.MemberSchema.Updater] != null)
		    {
			    this.Updater?.Unprotect(dataProtector);
		    }
		    // ReturnCodeMaps items are unprotected one by one, with null items skipped.
		    if (this.ReturnCodeMaps != null)
		    {
			    if (this.ImportReferenceHandling.ContainsKey(TC.ExternalProgram.MemberSchema.ReturnCodeMaps))
			    {
				    if (this.ImportReferenceHandling[TC.ExternalProgram.MemberSchema.ReturnCodeMaps] != null)
				    {
					    foreach (var item in this.ReturnCodeMaps)
					    {
						    if (item == null)
						    {
							    continue;
						    }
						    item.Unprotect(dataProtector);
					    }
				    }
			    }
			    else if (this.ExportReferenceHandling.ContainsKey(TC.ExternalProgram.MemberSchema.ReturnCodeMaps)
				    && this.ExportReferenceHandling[TC.ExternalProgram.MemberSchema.ReturnCodeMaps] != null)
			    {
				    foreach (var item in this.ReturnCodeMaps)
				    {
					    if (item == null)
					    {
						    continue;
					    }
					    item.Unprotect(dataProtector);
				    }
			    }
		    }
		    // WebService is the final step. After it the method returns with nothing, and any
		    // effects live only in the objects' own Unprotect calls.
		    if (this.ImportReferenceHandling.ContainsKey(TC.ExternalProgram.MemberSchema.WebService))
		    {
			    if (this.ImportReferenceHandling[TC.ExternalProgram.MemberSchema.WebService] != null)
			    {
				    this.WebService?.Unprotect(dataProtector);
			    }
		    }
		    else if (this.ExportReferenceHandling.ContainsKey(TC.ExternalProgram.MemberSchema.WebService)
			        && this.ExportReferenceHandling[TC.ExternalProgram.MemberSchema.WebService] != null)
		    {
			    this.WebService?.Unprotect(dataProtector);
		    }
	    }
	}
}
