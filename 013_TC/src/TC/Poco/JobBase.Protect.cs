/*
 * Walks the job's nested settings and calls Protect with the given data protector on each one
 * whose schema key has a non-null entry in the import handling map, or, when the import map lacks
 * that key, in the export handling map. The override sits on the shared JobBase partial, so one
 * method covers the properties of every job schema. Each block pairs one schema's MemberSchema key
 * with one property of this class. Both maps are only read here, and they must be filled before
 * the call, since their entries alone pick what gets protected. ProtectPrivateKey and
 * ProtectConnectionString run unconditionally between the blocks, splitting the pass into three
 * stretches that share one dataProtector.
 */
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;
namespace TC.Poco
{
    /// <summary> Base class for jobs. Needed to keep polymophism based on a single type ('JobBase')</summary>
    public partial class JobBase : SellenorDBEntityTC
    {
        /// <summary>
        /// Asks every sub-setting this job holds by reference to protect itself with dataProtector.
        /// Each member follows the same rule. If ImportReferenceHandling has the member's key, that
        /// entry alone decides, and ExportReferenceHandling is never read for that member. Only
        /// when the import map lacks the key does a non-null export entry count. An entry's value
        /// is only tested against null, so any non-null value turns protection on. Null references
        /// and null list items are skipped, so unset members never throw. Both maps must be
        /// non-null, or the first ContainsKey call throws NullReferenceException. The blocks run in
        /// a fixed order, and an exception from any Protect call ends the method, leaving every
        /// later member unprotected. Several keys from different job schemas lead to the same
        /// property, so one object can be protected more than once in a single pass.
        /// </summary>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            // Import wins even when its entry is null. Say the import map holds SMTPServer with
            // null and the export map holds SMTPServer with a value. The import branch is taken,
            // its null test fails, and SMTPServer_SMTPConnection is left unprotected, because the
            // export else-if is never reached.
            if (ImportReferenceHandling.ContainsKey(JobWebCryptSMTP.MemberSchema.SMTPServer))
            {
                // Only the presence of a non-null entry matters here. Any two non-null values lead
                // to the same single Protect call.
                if (ImportReferenceHandling[JobWebCryptSMTP.MemberSchema.SMTPServer] != null)
                    SMTPServer_SMTPConnection?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWebCryptSMTP.MemberSchema.SMTPServer) && ExportReferenceHandling[JobWebCryptSMTP.MemberSchema.SMTPServer] != null)
                SMTPServer_SMTPConnection?.Protect(dataProtector);
            // List members test the list for null before any map lookup, so a null UrlRegEx skips
            // this whole block. A present but empty list still reaches the loop and makes no
            // Protect calls. Each item is tested on its own, so null items are passed over and the
            // loop goes on to the next one.
            if (UrlRegEx != null)
            {
                // The outer null test has already passed, so a present key here commits the block
                // to the import side, even when the list turns out to be empty.
                if (ImportReferenceHandling.ContainsKey(JobWDUrlScan.MemberSchema.UrlRegEx))
                {
                    // Say UrlRegEx holds four entries, one of them null, and the import value is
                    // non-null. This loop then makes three Protect calls and steps over the null
                    // one without stopping.
                    if (ImportReferenceHandling[JobWDUrlScan.MemberSchema.UrlRegEx] != null)
                        foreach (var li in UrlRegEx)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobWDUrlScan.MemberSchema.UrlRegEx) && ExportReferenceHandling[JobWDUrlScan.MemberSchema.UrlRegEx] != null)
                    foreach (var li in UrlRegEx)
                        li?.Protect(dataProtector);
            }
            // The UsedScanners key from JobWDUrlScan targets UsedScanners_EPUrlScan. JobWDVirus's
            // UsedScanners key targets UsedScanners_EPAntivirus further down.
            if (UsedScanners_EPUrlScan != null)
            {
                // Only JobWDUrlScan's key is read in this block. An entry filed under JobWDVirus's
                // UsedScanners key has no effect on this list.
                if (ImportReferenceHandling.ContainsKey(JobWDUrlScan.MemberSchema.UsedScanners))
                {
                    // Every non-null scanner in the URL-scan list gets the same dataProtector.
                    // Items have no keys of their own, so they cannot be protected one by one.
                    if (ImportReferenceHandling[JobWDUrlScan.MemberSchema.UsedScanners] != null)
                        foreach (var li in UsedScanners_EPUrlScan)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobWDUrlScan.MemberSchema.UsedScanners) && ExportReferenceHandling[JobWDUrlScan.MemberSchema.UsedScanners] != null)
                    foreach (var li in UsedScanners_EPUrlScan)
                        li?.Protect(dataProtector);
            }
            // JobWDPdfProtect's Engine key maps to Engine_EPPdfAnalyzer. JobWDCleanMacro, the PDF
            // crypt schemas and JobBridgeAzureBlob each map their own Engine key to a differently
            // suffixed property, so the suffix must match the schema.
            if (ImportReferenceHandling.ContainsKey(JobWDPdfProtect.MemberSchema.Engine))
            {
                // Engine_EPPdfAnalyzer is called through ?., so a qualifying entry with no engine
                // set makes no call and raises nothing.
                if (ImportReferenceHandling[JobWDPdfProtect.MemberSchema.Engine] != null)
                    Engine_EPPdfAnalyzer?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDPdfProtect.MemberSchema.Engine) && ExportReferenceHandling[JobWDPdfProtect.MemberSchema.Engine] != null)
                Engine_EPPdfAnalyzer?.Protect(dataProtector);
            // ASPDFLoadError has no other route in this method, so this pair of lookups is its
            // only chance of protection during a pass.
            if (ImportReferenceHandling.ContainsKey(JobWDPdfProtect.MemberSchema.ASPDFLoadError))
            {
                // The indexer is read only after ContainsKey succeeds, so it never sees an absent
                // key. A present key holding null falls through with no call.
                if (ImportReferenceHandling[JobWDPdfProtect.MemberSchema.ASPDFLoadError] != null)
                    ASPDFLoadError?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDPdfProtect.MemberSchema.ASPDFLoadError) && ExportReferenceHandling[JobWDPdfProtect.MemberSchema.ASPDFLoadError] != null)
                ASPDFLoadError?.Protect(dataProtector);
            // Each schema's AttachmentFilter key has its own suffixed property. JobWDPdfProtect's
            // goes to the WDPDFP one, and no other key reaches it.
            if (ImportReferenceHandling.ContainsKey(JobWDPdfProtect.MemberSchema.AttachmentFilter))
            {
                // A non-null value here protects only the WDPDFP attachment filter. The WDMacro,
                // SP, IDG, WF, Con and WDVirus filters each wait for their own schema key further
                // on.
                if (ImportReferenceHandling[JobWDPdfProtect.MemberSchema.AttachmentFilter] != null)
                    AttachmentFilter_FPSlamaAttaWDPDFP?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDPdfProtect.MemberSchema.AttachmentFilter) && ExportReferenceHandling[JobWDPdfProtect.MemberSchema.AttachmentFilter] != null)
                AttachmentFilter_FPSlamaAttaWDPDFP?.Protect(dataProtector);
            // This key targets the WDPDFPArch-suffixed property, not ArchiveSlama_FPSlama. Entries
            // here never reach the object protected by the JobWDFP and JobCWContent ArchiveSlama
            // keys.
            if (ImportReferenceHandling.ContainsKey(JobWDPdfProtect.MemberSchema.ArchiveSlama))
            {
                // Say import holds this key with a non-null value and export holds nothing. The
                // inner test passes and ArchiveSlama_FPSlamaWDPDFPArch gets one call, while
                // ArchiveSlama_FPSlama is left alone by this block.
                if (ImportReferenceHandling[JobWDPdfProtect.MemberSchema.ArchiveSlama] != null)
                    ArchiveSlama_FPSlamaWDPDFPArch?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDPdfProtect.MemberSchema.ArchiveSlama) && ExportReferenceHandling[JobWDPdfProtect.MemberSchema.ArchiveSlama] != null)
                ArchiveSlama_FPSlamaWDPDFPArch?.Protect(dataProtector);
            // ASSizeRestriction is also reached through JobWDFPSize's key just below. When both
            // keys find a qualifying entry, Protect runs twice on the same object in one pass.
            if (ImportReferenceHandling.ContainsKey(JobWDMailSize.MemberSchema.ASSizeRestriction))
            {
                // This is the first of the two ASSizeRestriction routes. Its outcome has no
                // bearing on whether the JobWDFPSize block also calls Protect.
                if (ImportReferenceHandling[JobWDMailSize.MemberSchema.ASSizeRestriction] != null)
                    ASSizeRestriction?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDMailSize.MemberSchema.ASSizeRestriction) && ExportReferenceHandling[JobWDMailSize.MemberSchema.ASSizeRestriction] != null)
                ASSizeRestriction?.Protect(dataProtector);
            // FPSlamasSize sits between the two ASSizeRestriction blocks, but it has only this one
            // key.
            if (ImportReferenceHandling.ContainsKey(JobWDFPSize.MemberSchema.FPSlamasSize))
            {
                // A non-null value protects FPSlamasSize once. A null import value shuts out the
                // export map, which is consulted only when import lacks the key entirely.
                if (ImportReferenceHandling[JobWDFPSize.MemberSchema.FPSlamasSize] != null)
                    FPSlamasSize?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDFPSize.MemberSchema.FPSlamasSize) && ExportReferenceHandling[JobWDFPSize.MemberSchema.FPSlamasSize] != null)
                FPSlamasSize?.Protect(dataProtector);
            // Second route to ASSizeRestriction after JobWDMailSize's key. Each block does its own
            // lookups, and whichever finds a qualifying entry protects the object.
            if (ImportReferenceHandling.ContainsKey(JobWDFPSize.MemberSchema.ASSizeRestriction))
            {
                // Say both schemas' ASSizeRestriction keys hold non-null import values. The
                // JobWDMailSize block has already called Protect, this test passes too, and
                // ASSizeRestriction gets its second call in the same pass.
                if (ImportReferenceHandling[JobWDFPSize.MemberSchema.ASSizeRestriction] != null)
                    ASSizeRestriction?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDFPSize.MemberSchema.ASSizeRestriction) && ExportReferenceHandling[JobWDFPSize.MemberSchema.ASSizeRestriction] != null)
                ASSizeRestriction?.Protect(dataProtector);
            // this.FPSlama is reached again through JobCWContent's FPSlama key. Two qualifying
            // entries mean two Protect calls on one object.
            if (ImportReferenceHandling.ContainsKey(JobWDFP.MemberSchema.FPSlama))
            {
                // The this. prefix only qualifies the property. The object is the same one the
                // JobCWContent FPSlama block reaches later.
                if (ImportReferenceHandling[JobWDFP.MemberSchema.FPSlama] != null)
                    this.FPSlama?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDFP.MemberSchema.FPSlama) && ExportReferenceHandling[JobWDFP.MemberSchema.FPSlama] != null)
                this.FPSlama?.Protect(dataProtector);
            // ASFPRestriction is decided by JobWDFP's key alone, whatever the FPSlama decision
            // just above was.
            if (ImportReferenceHandling.ContainsKey(JobWDFP.MemberSchema.ASFPRestriction))
            {
                // A non-null import value leads to one call. The ?. keeps an unset ASFPRestriction
                // from throwing.
                if (ImportReferenceHandling[JobWDFP.MemberSchema.ASFPRestriction] != null)
                    ASFPRestriction?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDFP.MemberSchema.ASFPRestriction) && ExportReferenceHandling[JobWDFP.MemberSchema.ASFPRestriction] != null)
                ASFPRestriction?.Protect(dataProtector);
            // The JobWDFP and JobCWContent ArchiveSlama keys both lead to ArchiveSlama_FPSlama.
            // JobWDPdfProtect's ArchiveSlama key leads to ArchiveSlama_FPSlamaWDPDFPArch instead,
            // so the owning schema, not the member name, picks the property.
            if (ImportReferenceHandling.ContainsKey(JobWDFP.MemberSchema.ArchiveSlama))
            {
                // This is the first of two routes to ArchiveSlama_FPSlama. If the key is present
                // here with a null import value, the JobCWContent block can still protect the
                // object on its own.
                if (ImportReferenceHandling[JobWDFP.MemberSchema.ArchiveSlama] != null)
                    ArchiveSlama_FPSlama?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDFP.MemberSchema.ArchiveSlama) && ExportReferenceHandling[JobWDFP.MemberSchema.ArchiveSlama] != null)
                ArchiveSlama_FPSlama?.Protect(dataProtector);
            // JobWDCleanMacro's Engine key goes to Engine_EPOfficeAnalyzer, not to the PDF
            // analyzer property.
            if (ImportReferenceHandling.ContainsKey(JobWDCleanMacro.MemberSchema.Engine))
            {
                // Say import holds JobWDCleanMacro's Engine with a value and JobWDPdfProtect's
                // Engine is in neither map. Then only Engine_EPOfficeAnalyzer is protected, and
                // Engine_EPPdfAnalyzer stays as it was.
                if (ImportReferenceHandling[JobWDCleanMacro.MemberSchema.Engine] != null)
                    Engine_EPOfficeAnalyzer?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDCleanMacro.MemberSchema.Engine) && ExportReferenceHandling[JobWDCleanMacro.MemberSchema.Engine] != null)
                Engine_EPOfficeAnalyzer?.Protect(dataProtector);
            // JobWDCleanMacro's AttachmentFilter goes to its WDMacro-suffixed property, separate
            // from the PDF one above.
            if (ImportReferenceHandling.ContainsKey(JobWDCleanMacro.MemberSchema.AttachmentFilter))
            {
                // The WDMacro attachment filter gets at most one call here, and no later block
                // targets it.
                if (ImportReferenceHandling[JobWDCleanMacro.MemberSchema.AttachmentFilter] != null)
                    AttachmentFilter_FPSlamaAttaWDMacro?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDCleanMacro.MemberSchema.AttachmentFilter) && ExportReferenceHandling[JobWDCleanMacro.MemberSchema.AttachmentFilter] != null)
                AttachmentFilter_FPSlamaAttaWDMacro?.Protect(dataProtector);
            // ASCheckRestricted has a single route, through JobWDChecker's key.
            if (ImportReferenceHandling.ContainsKey(JobWDChecker.MemberSchema.ASCheckRestricted))
            {
                // Only a non-null import value reaches this call. An import entry set to null also
                // closes the export route for this member.
                if (ImportReferenceHandling[JobWDChecker.MemberSchema.ASCheckRestricted] != null)
                    ASCheckRestricted?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDChecker.MemberSchema.ASCheckRestricted) && ExportReferenceHandling[JobWDChecker.MemberSchema.ASCheckRestricted] != null)
                ASCheckRestricted?.Protect(dataProtector);
            // ASUserRequest is reached only through this key in this method. With no entry in
            // either map it stays unprotected.
            if (ImportReferenceHandling.ContainsKey(JobUserRequest.MemberSchema.ASUserRequest))
            {
                // A null ASUserRequest turns the call into a no-op, even when the entry qualifies.
                if (ImportReferenceHandling[JobUserRequest.MemberSchema.ASUserRequest] != null)
                    ASUserRequest?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobUserRequest.MemberSchema.ASUserRequest) && ExportReferenceHandling[JobUserRequest.MemberSchema.ASUserRequest] != null)
                ASUserRequest?.Protect(dataProtector);
            // Only the list's own key is looked up, and items have no entries of their own, so one
            // qualifying entry protects every non-null footer.
            if (Footers != null)
            {
                // The list already passed its null test, so jobs without footers never reach these
                // lookups.
                if (ImportReferenceHandling.ContainsKey(JobTrailer.MemberSchema.Footers))
                {
                    // Say Footers holds two items and the import value is non-null. Both get
                    // Protect in enumeration order, and an exception from the first stops the
                    // second and every block after it.
                    if (ImportReferenceHandling[JobTrailer.MemberSchema.Footers] != null)
                        foreach (var li in Footers)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobTrailer.MemberSchema.Footers) && ExportReferenceHandling[JobTrailer.MemberSchema.Footers] != null)
                    foreach (var li in Footers)
                        li?.Protect(dataProtector);
            }
            // ASTrailerSuccess sits between the Footers and Attachments lists, and none of the
            // three decisions depends on another.
            if (ImportReferenceHandling.ContainsKey(JobTrailer.MemberSchema.ASTrailerSuccess))
            {
                // One non-null import value gives one call on ASTrailerSuccess when it is set.
                if (ImportReferenceHandling[JobTrailer.MemberSchema.ASTrailerSuccess] != null)
                    ASTrailerSuccess?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobTrailer.MemberSchema.ASTrailerSuccess) && ExportReferenceHandling[JobTrailer.MemberSchema.ASTrailerSuccess] != null)
                ASTrailerSuccess?.Protect(dataProtector);
            // A null Attachments list skips both lookups. An empty one passes them and makes no
            // calls.
            if (Attachments != null)
            {
                // This JobTrailer key is looked up only after Attachments passed its null test.
                if (ImportReferenceHandling.ContainsKey(JobTrailer.MemberSchema.Attachments))
                {
                    // Each non-null attachment gets the same dataProtector. A list of zero items
                    // makes zero calls even though the entry qualifies.
                    if (ImportReferenceHandling[JobTrailer.MemberSchema.Attachments] != null)
                        foreach (var li in Attachments)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobTrailer.MemberSchema.Attachments) && ExportReferenceHandling[JobTrailer.MemberSchema.Attachments] != null)
                    foreach (var li in Attachments)
                        li?.Protect(dataProtector);
            }
            // Selectors follows the list rule, with one key deciding for all items.
            if (Selectors != null)
            {
                // The gate is the same as for the other JobTrailer lists, applied to Selectors
                // under its own key.
                if (ImportReferenceHandling.ContainsKey(JobTrailer.MemberSchema.Selectors))
                {
                    // With three selectors and a non-null import value, three Protect calls run.
                    // With the value null, none run and export is not consulted.
                    if (ImportReferenceHandling[JobTrailer.MemberSchema.Selectors] != null)
                        foreach (var li in Selectors)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobTrailer.MemberSchema.Selectors) && ExportReferenceHandling[JobTrailer.MemberSchema.Selectors] != null)
                    foreach (var li in Selectors)
                        li?.Protect(dataProtector);
            }
            // ASTest has one route, through JobTestBase's key.
            if (ImportReferenceHandling.ContainsKey(JobTestBase.MemberSchema.ASTest))
            {
                // When the entry qualifies but ASTest is unset, the ?. call does nothing.
                if (ImportReferenceHandling[JobTestBase.MemberSchema.ASTest] != null)
                    ASTest?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobTestBase.MemberSchema.ASTest) && ExportReferenceHandling[JobTestBase.MemberSchema.ASTest] != null)
                ASTest?.Protect(dataProtector);
            // CombinedCriteria follows the list rule. Null items inside are skipped.
            if (CombinedCriteria != null)
            {
                // The list already passed its null test. A non-null CombinedCriteria list now goes
                // unprotected only when neither map qualifies, and an import entry set to null
                // counts as not qualifying.
                if (ImportReferenceHandling.ContainsKey(JobSpam.MemberSchema.CombinedCriteria))
                {
                    // Each criterion gets the same dataProtector. A null item is passed over and
                    // the loop moves on.
                    if (ImportReferenceHandling[JobSpam.MemberSchema.CombinedCriteria] != null)
                        foreach (var li in CombinedCriteria)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobSpam.MemberSchema.CombinedCriteria) && ExportReferenceHandling[JobSpam.MemberSchema.CombinedCriteria] != null)
                    foreach (var li in CombinedCriteria)
                        li?.Protect(dataProtector);
            }
            // DefinitiveCriteria follows the list rule. Null items inside are skipped.
            if (DefinitiveCriteria != null)
            {
                // DefinitiveCriteria is gated by its own JobSpam key. An entry for
                // CombinedCriteria does not count here.
                if (ImportReferenceHandling.ContainsKey(JobSpam.MemberSchema.DefinitiveCriteria))
                {
                    // Say there are two criteria, the first null, and the import value is
                    // non-null. The first item is skipped and the second gets one call.
                    if (ImportReferenceHandling[JobSpam.MemberSchema.DefinitiveCriteria] != null)
                        foreach (var li in DefinitiveCriteria)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobSpam.MemberSchema.DefinitiveCriteria) && ExportReferenceHandling[JobSpam.MemberSchema.DefinitiveCriteria] != null)
                    foreach (var li in DefinitiveCriteria)
                        li?.Protect(dataProtector);
            }
            // ASSpamMedium, ASSpamHigh and ASSpamLow are decided one by one, so an entry for one
            // level does not protect the others.
            if (ImportReferenceHandling.ContainsKey(JobSpam.MemberSchema.ASSpamMedium))
            {
                // ASSpamMedium is handled before ASSpamHigh and ASSpamLow, so an exception here
                // leaves both of those unprotected.
                if (ImportReferenceHandling[JobSpam.MemberSchema.ASSpamMedium] != null)
                    ASSpamMedium?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobSpam.MemberSchema.ASSpamMedium) && ExportReferenceHandling[JobSpam.MemberSchema.ASSpamMedium] != null)
                ASSpamMedium?.Protect(dataProtector);
            // ASSpamHigh's decision reads only its own key in each map.
            if (ImportReferenceHandling.ContainsKey(JobSpam.MemberSchema.ASSpamHigh))
            {
                // A non-null import value gives one call. A null import value gives no call and no
                // export fallback.
                if (ImportReferenceHandling[JobSpam.MemberSchema.ASSpamHigh] != null)
                    ASSpamHigh?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobSpam.MemberSchema.ASSpamHigh) && ExportReferenceHandling[JobSpam.MemberSchema.ASSpamHigh] != null)
                ASSpamHigh?.Protect(dataProtector);
            // ASSpamLow is the last of the three spam levels, read under JobSpam's key.
            if (ImportReferenceHandling.ContainsKey(JobSpam.MemberSchema.ASSpamLow))
            {
                // A qualifying entry with ASSpamLow unset makes no call.
                if (ImportReferenceHandling[JobSpam.MemberSchema.ASSpamLow] != null)
                    ASSpamLow?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobSpam.MemberSchema.ASSpamLow) && ExportReferenceHandling[JobSpam.MemberSchema.ASSpamLow] != null)
                ASSpamLow?.Protect(dataProtector);
            // RegExSender is shared with JobCWAddress's key further down. With qualifying entries
            // under both keys, each item is protected twice.
            if (RegExSender != null)
            {
                // This is the first of two routes to RegExSender, and it reads JobSimpleAction's
                // key.
                if (ImportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.RegExSender))
                {
                    // Say RegExSender holds two patterns and both the JobSimpleAction and
                    // JobCWAddress keys hold non-null import values. This loop makes two calls now
                    // and the later block makes two more, so two objects get four calls in all.
                    if (ImportReferenceHandling[JobSimpleAction.MemberSchema.RegExSender] != null)
                        foreach (var li in RegExSender)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.RegExSender) && ExportReferenceHandling[JobSimpleAction.MemberSchema.RegExSender] != null)
                    foreach (var li in RegExSender)
                        li?.Protect(dataProtector);
            }
            // RegExRecipients is also walked by the JobCWAddress block. Each block decides on its
            // own key.
            if (RegExRecipients != null)
            {
                // Only JobSimpleAction's RegExRecipients key counts in this block. JobCWAddress's
                // key is read separately later.
                if (ImportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.RegExRecipients))
                {
                    // Each non-null recipient pattern gets one call, and an empty list gets none.
                    if (ImportReferenceHandling[JobSimpleAction.MemberSchema.RegExRecipients] != null)
                        foreach (var li in RegExRecipients)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.RegExRecipients) && ExportReferenceHandling[JobSimpleAction.MemberSchema.RegExRecipients] != null)
                    foreach (var li in RegExRecipients)
                        li?.Protect(dataProtector);
            }
            // RegExHeaders is also walked by the JobCWAddress block, so items may be protected
            // twice.
            if (RegExHeaders != null)
            {
                // The list passed its null test, so this lookup now picks between the import and
                // export routes.
                if (ImportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.RegExHeaders))
                {
                    // With five header patterns, one of them null, four calls run here.
                    if (ImportReferenceHandling[JobSimpleAction.MemberSchema.RegExHeaders] != null)
                        foreach (var li in RegExHeaders)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.RegExHeaders) && ExportReferenceHandling[JobSimpleAction.MemberSchema.RegExHeaders] != null)
                    foreach (var li in RegExHeaders)
                        li?.Protect(dataProtector);
            }
            // RegExBodies is also walked by the JobCWAddress block, so items may be protected
            // twice.
            if (RegExBodies != null)
            {
                // RegExBodies follows the same pattern as the other JobSimpleAction lists.
                if (ImportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.RegExBodies))
                {
                    // Each non-null body pattern gets one call per qualifying block, so two
                    // qualifying keys mean two calls on each.
                    if (ImportReferenceHandling[JobSimpleAction.MemberSchema.RegExBodies] != null)
                        foreach (var li in RegExBodies)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.RegExBodies) && ExportReferenceHandling[JobSimpleAction.MemberSchema.RegExBodies] != null)
                    foreach (var li in RegExBodies)
                        li?.Protect(dataProtector);
            }
            // ASDone is shared with JobPDFCrypt's ASDone key further down.
            if (ImportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.ASDone))
            {
                // This is the first of two routes to ASDone. JobPDFCrypt's key is the other.
                if (ImportReferenceHandling[JobSimpleAction.MemberSchema.ASDone] != null)
                    ASDone?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.ASDone) && ExportReferenceHandling[JobSimpleAction.MemberSchema.ASDone] != null)
                ASDone?.Protect(dataProtector);
            // Callback has only this route in the method.
            if (ImportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.Callback))
            {
                // A non-null import value calls Protect on Callback once, if Callback is set.
                if (ImportReferenceHandling[JobSimpleAction.MemberSchema.Callback] != null)
                    Callback?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.Callback) && ExportReferenceHandling[JobSimpleAction.MemberSchema.Callback] != null)
                Callback?.Protect(dataProtector);
            // AttaSelector is gated only by JobSimpleAction's key.
            if (ImportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.AttaSelector))
            {
                // An unset AttaSelector with a qualifying value makes no call.
                if (ImportReferenceHandling[JobSimpleAction.MemberSchema.AttaSelector] != null)
                    AttaSelector?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.AttaSelector) && ExportReferenceHandling[JobSimpleAction.MemberSchema.AttaSelector] != null)
                AttaSelector?.Protect(dataProtector);
            // RegExAttaContent is reached only through JobSimpleAction's key in this method.
            if (RegExAttaContent != null)
            {
                // This block is entered only with a non-null RegExAttaContent list.
                if (ImportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.RegExAttaContent))
                {
                    // Each non-null item gets one call. Export is read only when import lacks this
                    // key.
                    if (ImportReferenceHandling[JobSimpleAction.MemberSchema.RegExAttaContent] != null)
                        foreach (var li in RegExAttaContent)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.RegExAttaContent) && ExportReferenceHandling[JobSimpleAction.MemberSchema.RegExAttaContent] != null)
                    foreach (var li in RegExAttaContent)
                        li?.Protect(dataProtector);
            }
            // RegExAttaName is reached only through JobSimpleAction's key in this method.
            if (RegExAttaName != null)
            {
                // The same rule holds for RegExAttaName, decided by its own key.
                if (ImportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.RegExAttaName))
                {
                    // Say import lacks the key and export holds it with a non-null value. Control
                    // skips this branch, takes the else-if, and every non-null item is protected
                    // once.
                    if (ImportReferenceHandling[JobSimpleAction.MemberSchema.RegExAttaName] != null)
                        foreach (var li in RegExAttaName)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.RegExAttaName) && ExportReferenceHandling[JobSimpleAction.MemberSchema.RegExAttaName] != null)
                    foreach (var li in RegExAttaName)
                        li?.Protect(dataProtector);
            }
            // StellentExcerpter is the target of three keys: JobSimpleAction here, then
            // JobCWCreditCard and JobCWContent. That allows up to three Protect calls on it per
            // pass.
            if (ImportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.StellentExcerpter))
            {
                // Say only JobCWContent's StellentExcerpter key holds a value. This block and the
                // JobCWCreditCard block make no call, and the object is protected once at the
                // third route.
                if (ImportReferenceHandling[JobSimpleAction.MemberSchema.StellentExcerpter] != null)
                    StellentExcerpter?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobSimpleAction.MemberSchema.StellentExcerpter) && ExportReferenceHandling[JobSimpleAction.MemberSchema.StellentExcerpter] != null)
                StellentExcerpter?.Protect(dataProtector);
            // JobSharePoint's EP key goes to EP_EPSharePoint. The EP keys of JobIDGard,
            // JobCWCreditCard, JobConnectWorkflow and JobConnections each go to their own EP_
            // property.
            if (ImportReferenceHandling.ContainsKey(JobSharePoint.MemberSchema.EP))
            {
                // A SharePoint entry protects EP_EPSharePoint alone and leaves the other EP_
                // properties as they are.
                if (ImportReferenceHandling[JobSharePoint.MemberSchema.EP] != null)
                    EP_EPSharePoint?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobSharePoint.MemberSchema.EP) && ExportReferenceHandling[JobSharePoint.MemberSchema.EP] != null)
                EP_EPSharePoint?.Protect(dataProtector);
            // ASSPSuccess and ASSPFailure are decided independently, each by its own JobSharePoint
            // key.
            if (ImportReferenceHandling.ContainsKey(JobSharePoint.MemberSchema.ASSPSuccess))
            {
                // There is one call when the value is non-null and ASSPSuccess is set.
                if (ImportReferenceHandling[JobSharePoint.MemberSchema.ASSPSuccess] != null)
                    ASSPSuccess?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobSharePoint.MemberSchema.ASSPSuccess) && ExportReferenceHandling[JobSharePoint.MemberSchema.ASSPSuccess] != null)
                ASSPSuccess?.Protect(dataProtector);
            // ASSPFailure reads only its own key, so the success entry above does not cover it.
            if (ImportReferenceHandling.ContainsKey(JobSharePoint.MemberSchema.ASSPFailure))
            {
                // A null import value blocks this member without consulting export.
                if (ImportReferenceHandling[JobSharePoint.MemberSchema.ASSPFailure] != null)
                    ASSPFailure?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobSharePoint.MemberSchema.ASSPFailure) && ExportReferenceHandling[JobSharePoint.MemberSchema.ASSPFailure] != null)
                ASSPFailure?.Protect(dataProtector);
            // this.KeyValueMap follows the list rule. A null map skips the lookups entirely.
            if (this.KeyValueMap != null)
            {
                // This block is reached only with a non-null KeyValueMap.
                if (ImportReferenceHandling.ContainsKey(JobSharePoint.MemberSchema.KeyValueMap))
                {
                    // Each non-null mapping item gets one call. Items are not filtered beyond the
                    // null test.
                    if (ImportReferenceHandling[JobSharePoint.MemberSchema.KeyValueMap] != null)
                        foreach (var li in this.KeyValueMap)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobSharePoint.MemberSchema.KeyValueMap) && ExportReferenceHandling[JobSharePoint.MemberSchema.KeyValueMap] != null)
                    foreach (var li in this.KeyValueMap)
                        li?.Protect(dataProtector);
            }
            // JobSharePoint's AttachmentFilter goes to the SP-suffixed property.
            if (ImportReferenceHandling.ContainsKey(JobSharePoint.MemberSchema.AttachmentFilter))
            {
                // Only the SP attachment filter is affected by this key.
                if (ImportReferenceHandling[JobSharePoint.MemberSchema.AttachmentFilter] != null)
                    AttachmentFilter_FPSlamaAttaSP?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobSharePoint.MemberSchema.AttachmentFilter) && ExportReferenceHandling[JobSharePoint.MemberSchema.AttachmentFilter] != null)
                AttachmentFilter_FPSlamaAttaSP?.Protect(dataProtector);
            // AttachmentCondition keys also map per schema. JobSafe's goes to the Safe-suffixed
            // property.
            if (ImportReferenceHandling.ContainsKey(JobSafe.MemberSchema.AttachmentCondition))
            {
                // This key protects only the Safe-suffixed attachment condition. The PdfC2 and DLP
                // conditions have their own keys.
                if (ImportReferenceHandling[JobSafe.MemberSchema.AttachmentCondition] != null)
                    AttachmentCondition_FPSlamaAttaSafe?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobSafe.MemberSchema.AttachmentCondition) && ExportReferenceHandling[JobSafe.MemberSchema.AttachmentCondition] != null)
                AttachmentCondition_FPSlamaAttaSafe?.Protect(dataProtector);
            // SafeDatabase is reached only through JobSafe's key.
            if (ImportReferenceHandling.ContainsKey(JobSafe.MemberSchema.SafeDatabase))
            {
                // There is one call when the value qualifies and SafeDatabase is set.
                if (ImportReferenceHandling[JobSafe.MemberSchema.SafeDatabase] != null)
                    SafeDatabase?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobSafe.MemberSchema.SafeDatabase) && ExportReferenceHandling[JobSafe.MemberSchema.SafeDatabase] != null)
                SafeDatabase?.Protect(dataProtector);
            // The two RichtextToMime action sets are decided separately, the success one first.
            if (ImportReferenceHandling.ContainsKey(JobRichtextToMime.MemberSchema.ASRichTextToMimeSuccess))
            {
                // A non-null value gives one call on ASRichTextToMimeSuccess.
                if (ImportReferenceHandling[JobRichtextToMime.MemberSchema.ASRichTextToMimeSuccess] != null)
                    ASRichTextToMimeSuccess?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobRichtextToMime.MemberSchema.ASRichTextToMimeSuccess) && ExportReferenceHandling[JobRichtextToMime.MemberSchema.ASRichTextToMimeSuccess] != null)
                ASRichTextToMimeSuccess?.Protect(dataProtector);
            // ASRichTextToMimeError has its own key, and the success entry does not cover it.
            if (ImportReferenceHandling.ContainsKey(JobRichtextToMime.MemberSchema.ASRichTextToMimeError))
            {
                // A null import value stops both the call and the export fallback for this member.
                if (ImportReferenceHandling[JobRichtextToMime.MemberSchema.ASRichTextToMimeError] != null)
                    ASRichTextToMimeError?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobRichtextToMime.MemberSchema.ASRichTextToMimeError) && ExportReferenceHandling[JobRichtextToMime.MemberSchema.ASRichTextToMimeError] != null)
                ASRichTextToMimeError?.Protect(dataProtector);
            // ASRPostSuccess has a single route, through JobRPost's key.
            if (ImportReferenceHandling.ContainsKey(JobRPost.MemberSchema.ASRPostSuccess))
            {
                // ASRPostSuccess is protected once when the import value is non-null.
                if (ImportReferenceHandling[JobRPost.MemberSchema.ASRPostSuccess] != null)
                    ASRPostSuccess?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobRPost.MemberSchema.ASRPostSuccess) && ExportReferenceHandling[JobRPost.MemberSchema.ASRPostSuccess] != null)
                ASRPostSuccess?.Protect(dataProtector);
            // Connection is reached only through JobRemoteProcess's key.
            if (ImportReferenceHandling.ContainsKey(JobRemoteProcess.MemberSchema.Connection))
            {
                // Connection gets at most one call per pass.
                if (ImportReferenceHandling[JobRemoteProcess.MemberSchema.Connection] != null)
                    Connection?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobRemoteProcess.MemberSchema.Connection) && ExportReferenceHandling[JobRemoteProcess.MemberSchema.Connection] != null)
                Connection?.Protect(dataProtector);
            // The three JobRemoteProcess action outcomes are each gated by their own key.
            if (ImportReferenceHandling.ContainsKey(JobRemoteProcess.MemberSchema.ActionSuccess))
            {
                // Say import holds ActionSuccess as non-null and ActionError as null, and export
                // holds ActionError as non-null. ActionSuccess is protected, but ActionError is
                // not, because its import key exists.
                if (ImportReferenceHandling[JobRemoteProcess.MemberSchema.ActionSuccess] != null)
                    ActionSuccess?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobRemoteProcess.MemberSchema.ActionSuccess) && ExportReferenceHandling[JobRemoteProcess.MemberSchema.ActionSuccess] != null)
                ActionSuccess?.Protect(dataProtector);
            // ActionRestricted is decided by its own key, apart from the success and error
            // outcomes.
            if (ImportReferenceHandling.ContainsKey(JobRemoteProcess.MemberSchema.ActionRestricted))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobRemoteProcess.MemberSchema.ActionRestricted] != null)
                    ActionRestricted?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobRemoteProcess.MemberSchema.ActionRestricted) && ExportReferenceHandling[JobRemoteProcess.MemberSchema.ActionRestricted] != null)
                ActionRestricted?.Protect(dataProtector);
            // ActionError is the last of the three JobRemoteProcess outcomes.
            if (ImportReferenceHandling.ContainsKey(JobRemoteProcess.MemberSchema.ActionError))
            {
                // A null import value leaves ActionError unprotected, even when the export entry
                // is non-null.
                if (ImportReferenceHandling[JobRemoteProcess.MemberSchema.ActionError] != null)
                    ActionError?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobRemoteProcess.MemberSchema.ActionError) && ExportReferenceHandling[JobRemoteProcess.MemberSchema.ActionError] != null)
                ActionError?.Protect(dataProtector);
            // Engine_EPPdfCrypt2 is the target of three Engine keys: JobPdfCryptVer,
            // JobPdfCryptSigEnc and JobPdfCrypt2. Up to three Protect calls can land on it.
            if (ImportReferenceHandling.ContainsKey(JobPdfCryptVer.MemberSchema.Engine))
            {
                // This is the first of three Engine_EPPdfCrypt2 routes, read under
                // JobPdfCryptVer's key.
                if (ImportReferenceHandling[JobPdfCryptVer.MemberSchema.Engine] != null)
                    Engine_EPPdfCrypt2?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobPdfCryptVer.MemberSchema.Engine) && ExportReferenceHandling[JobPdfCryptVer.MemberSchema.Engine] != null)
                Engine_EPPdfCrypt2?.Protect(dataProtector);
            // Second route to Engine_EPPdfCrypt2, decided only by JobPdfCryptSigEnc's key.
            if (ImportReferenceHandling.ContainsKey(JobPdfCryptSigEnc.MemberSchema.Engine))
            {
                // If both this key and JobPdfCryptVer's hold non-null import values,
                // Engine_EPPdfCrypt2 has had two calls by this point.
                if (ImportReferenceHandling[JobPdfCryptSigEnc.MemberSchema.Engine] != null)
                    Engine_EPPdfCrypt2?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobPdfCryptSigEnc.MemberSchema.Engine) && ExportReferenceHandling[JobPdfCryptSigEnc.MemberSchema.Engine] != null)
                Engine_EPPdfCrypt2?.Protect(dataProtector);
            // Restrictions is also reached through JobPdfCrypt2's key below. Two qualifying
            // entries give two calls.
            if (ImportReferenceHandling.ContainsKey(JobPdfCryptSigEnc.MemberSchema.Restrictions))
            {
                // This is the first of two Restrictions routes, read under JobPdfCryptSigEnc's
                // key.
                if (ImportReferenceHandling[JobPdfCryptSigEnc.MemberSchema.Restrictions] != null)
                    Restrictions?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobPdfCryptSigEnc.MemberSchema.Restrictions) && ExportReferenceHandling[JobPdfCryptSigEnc.MemberSchema.Restrictions] != null)
                Restrictions?.Protect(dataProtector);
            // Third route to Engine_EPPdfCrypt2, decided only by JobPdfCrypt2's key.
            if (ImportReferenceHandling.ContainsKey(JobPdfCrypt2.MemberSchema.Engine))
            {
                // With all three Engine keys qualifying, this is the third call on
                // Engine_EPPdfCrypt2.
                if (ImportReferenceHandling[JobPdfCrypt2.MemberSchema.Engine] != null)
                    Engine_EPPdfCrypt2?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobPdfCrypt2.MemberSchema.Engine) && ExportReferenceHandling[JobPdfCrypt2.MemberSchema.Engine] != null)
                Engine_EPPdfCrypt2?.Protect(dataProtector);
            // ResultMailBody has a single route, through JobPdfCrypt2's key.
            if (ImportReferenceHandling.ContainsKey(JobPdfCrypt2.MemberSchema.ResultMailBody))
            {
                // There is one call when ResultMailBody is set and the value qualifies.
                if (ImportReferenceHandling[JobPdfCrypt2.MemberSchema.ResultMailBody] != null)
                    ResultMailBody?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobPdfCrypt2.MemberSchema.ResultMailBody) && ExportReferenceHandling[JobPdfCrypt2.MemberSchema.ResultMailBody] != null)
                ResultMailBody?.Protect(dataProtector);
            // Header is gated by JobPdfCrypt2's key alone.
            if (ImportReferenceHandling.ContainsKey(JobPdfCrypt2.MemberSchema.Header))
            {
                // An unset Header with a qualifying value makes no call.
                if (ImportReferenceHandling[JobPdfCrypt2.MemberSchema.Header] != null)
                    Header?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobPdfCrypt2.MemberSchema.Header) && ExportReferenceHandling[JobPdfCrypt2.MemberSchema.Header] != null)
                Header?.Protect(dataProtector);
            // JobPdfCrypt2's AttachmentCondition goes to the PdfC2-suffixed property.
            if (ImportReferenceHandling.ContainsKey(JobPdfCrypt2.MemberSchema.AttachmentCondition))
            {
                // This protects only the PdfC2 attachment condition.
                if (ImportReferenceHandling[JobPdfCrypt2.MemberSchema.AttachmentCondition] != null)
                    AttachmentCondition_FPSlamaAttaPdfC2?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobPdfCrypt2.MemberSchema.AttachmentCondition) && ExportReferenceHandling[JobPdfCrypt2.MemberSchema.AttachmentCondition] != null)
                AttachmentCondition_FPSlamaAttaPdfC2?.Protect(dataProtector);
            // Second route to Restrictions, after JobPdfCryptSigEnc's key.
            if (ImportReferenceHandling.ContainsKey(JobPdfCrypt2.MemberSchema.Restrictions))
            {
                // Say JobPdfCryptSigEnc's key is absent from both maps and JobPdfCrypt2's key is
                // non-null in import. Then Restrictions gets exactly one call, here.
                if (ImportReferenceHandling[JobPdfCrypt2.MemberSchema.Restrictions] != null)
                    Restrictions?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobPdfCrypt2.MemberSchema.Restrictions) && ExportReferenceHandling[JobPdfCrypt2.MemberSchema.Restrictions] != null)
                Restrictions?.Protect(dataProtector);
            // MyEPPDFCrypt has a single route, through JobPDFCrypt's key.
            if (ImportReferenceHandling.ContainsKey(JobPDFCrypt.MemberSchema.MyEPPDFCrypt))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobPDFCrypt.MemberSchema.MyEPPDFCrypt] != null)
                    MyEPPDFCrypt?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobPDFCrypt.MemberSchema.MyEPPDFCrypt) && ExportReferenceHandling[JobPDFCrypt.MemberSchema.MyEPPDFCrypt] != null)
                MyEPPDFCrypt?.Protect(dataProtector);
            // Same ASDone as the JobSimpleAction block, so it may be protected twice.
            if (ImportReferenceHandling.ContainsKey(JobPDFCrypt.MemberSchema.ASDone))
            {
                // Say JobSimpleAction's ASDone key is null in import, while this key is absent
                // from import and non-null in export. The earlier block made no call, and the
                // else-if route here calls Protect once.
                if (ImportReferenceHandling[JobPDFCrypt.MemberSchema.ASDone] != null)
                    ASDone?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobPDFCrypt.MemberSchema.ASDone) && ExportReferenceHandling[JobPDFCrypt.MemberSchema.ASDone] != null)
                ASDone?.Protect(dataProtector);
            // ASError is reached through three keys: JobPDFCrypt here, JobCrypt and JobArchive. Up
            // to three calls can land on it.
            if (ImportReferenceHandling.ContainsKey(JobPDFCrypt.MemberSchema.ASError))
            {
                // This is the first of three ASError routes, read under JobPDFCrypt's key.
                if (ImportReferenceHandling[JobPDFCrypt.MemberSchema.ASError] != null)
                    ASError?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobPDFCrypt.MemberSchema.ASError) && ExportReferenceHandling[JobPDFCrypt.MemberSchema.ASError] != null)
                ASError?.Protect(dataProtector);
            // RecipientList is reached only through JobJournaling's key.
            if (ImportReferenceHandling.ContainsKey(JobJournaling.MemberSchema.RecipientList))
            {
                // RecipientList gets at most one call per pass.
                if (ImportReferenceHandling[JobJournaling.MemberSchema.RecipientList] != null)
                    RecipientList?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobJournaling.MemberSchema.RecipientList) && ExportReferenceHandling[JobJournaling.MemberSchema.RecipientList] != null)
                RecipientList?.Protect(dataProtector);
            // JobIDGard's EP key goes to EP_EPIDGard only.
            if (ImportReferenceHandling.ContainsKey(JobIDGard.MemberSchema.EP))
            {
                // EP_EPIDGard is the only target of this key.
                if (ImportReferenceHandling[JobIDGard.MemberSchema.EP] != null)
                    EP_EPIDGard?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobIDGard.MemberSchema.EP) && ExportReferenceHandling[JobIDGard.MemberSchema.EP] != null)
                EP_EPIDGard?.Protect(dataProtector);
            // ASIDGSuccess and ASIDGFailure each have their own key.
            if (ImportReferenceHandling.ContainsKey(JobIDGard.MemberSchema.ASIDGSuccess))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobIDGard.MemberSchema.ASIDGSuccess] != null)
                    ASIDGSuccess?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobIDGard.MemberSchema.ASIDGSuccess) && ExportReferenceHandling[JobIDGard.MemberSchema.ASIDGSuccess] != null)
                ASIDGSuccess?.Protect(dataProtector);
            // ASIDGFailure is decided apart from the success entry above.
            if (ImportReferenceHandling.ContainsKey(JobIDGard.MemberSchema.ASIDGFailure))
            {
                // A null import value means no call and no export fallback.
                if (ImportReferenceHandling[JobIDGard.MemberSchema.ASIDGFailure] != null)
                    ASIDGFailure?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobIDGard.MemberSchema.ASIDGFailure) && ExportReferenceHandling[JobIDGard.MemberSchema.ASIDGFailure] != null)
                ASIDGFailure?.Protect(dataProtector);
            // JobIDGard's AttachmentFilter goes to the IDG-suffixed property.
            if (ImportReferenceHandling.ContainsKey(JobIDGard.MemberSchema.AttachmentFilter))
            {
                // Only the IDG attachment filter is affected.
                if (ImportReferenceHandling[JobIDGard.MemberSchema.AttachmentFilter] != null)
                    AttachmentFilter_FPSlamaAttaIDG?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobIDGard.MemberSchema.AttachmentFilter) && ExportReferenceHandling[JobIDGard.MemberSchema.AttachmentFilter] != null)
                AttachmentFilter_FPSlamaAttaIDG?.Protect(dataProtector);
            // Variables follows the list rule. Each non-null item gets one call.
            if (Variables != null)
            {
                // This block is reached only with a non-null Variables list.
                if (ImportReferenceHandling.ContainsKey(JobExtractVariable.MemberSchema.Variables))
                {
                    // Say there are three variables, all non-null, and the import value is
                    // non-null. Three calls run in enumeration order.
                    if (ImportReferenceHandling[JobExtractVariable.MemberSchema.Variables] != null)
                        foreach (var li in Variables)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobExtractVariable.MemberSchema.Variables) && ExportReferenceHandling[JobExtractVariable.MemberSchema.Variables] != null)
                    foreach (var li in Variables)
                        li?.Protect(dataProtector);
            }
            // The JobDLPReview, JobDLPCollect and JobDLPAnalyse AttachmentCondition keys each have
            // their own property. An entry under one never protects the others.
            if (ImportReferenceHandling.ContainsKey(JobDLPReview.MemberSchema.AttachmentCondition))
            {
                // This affects only the DLP review attachment condition.
                if (ImportReferenceHandling[JobDLPReview.MemberSchema.AttachmentCondition] != null)
                    AttachmentCondition_FPSlamaAttaDLPRev?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobDLPReview.MemberSchema.AttachmentCondition) && ExportReferenceHandling[JobDLPReview.MemberSchema.AttachmentCondition] != null)
                AttachmentCondition_FPSlamaAttaDLPRev?.Protect(dataProtector);
            // This affects only the DLP collect attachment condition.
            if (ImportReferenceHandling.ContainsKey(JobDLPCollect.MemberSchema.AttachmentCondition))
            {
                // There is one call when the value qualifies and the condition is set.
                if (ImportReferenceHandling[JobDLPCollect.MemberSchema.AttachmentCondition] != null)
                    AttachmentCondition_FPSlamaAttaDLPCol?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobDLPCollect.MemberSchema.AttachmentCondition) && ExportReferenceHandling[JobDLPCollect.MemberSchema.AttachmentCondition] != null)
                AttachmentCondition_FPSlamaAttaDLPCol?.Protect(dataProtector);
            // CollectConfig is also reached through JobDLPAnalyse's key below.
            if (ImportReferenceHandling.ContainsKey(JobDLPCollect.MemberSchema.CollectConfig))
            {
                // This is the first of two CollectConfig routes.
                if (ImportReferenceHandling[JobDLPCollect.MemberSchema.CollectConfig] != null)
                    CollectConfig?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobDLPCollect.MemberSchema.CollectConfig) && ExportReferenceHandling[JobDLPCollect.MemberSchema.CollectConfig] != null)
                CollectConfig?.Protect(dataProtector);
            if (ImportReferenceHandling.ContainsKey(JobDLPAnalyse.MemberSchema.AttachmentCondition))
            {
                // This affects only the DLPAna-suffixed attachment condition.
                if (ImportReferenceHandling[JobDLPAnalyse.MemberSchema.AttachmentCondition] != null)
                    AttachmentCondition_FPSlamaAttaDLPAna?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobDLPAnalyse.MemberSchema.AttachmentCondition) && ExportReferenceHandling[JobDLPAnalyse.MemberSchema.AttachmentCondition] != null)
                AttachmentCondition_FPSlamaAttaDLPAna?.Protect(dataProtector);
            // Same CollectConfig as the JobDLPCollect block, so it may be protected twice.
            if (ImportReferenceHandling.ContainsKey(JobDLPAnalyse.MemberSchema.CollectConfig))
            {
                // Say both CollectConfig keys are non-null in import. CollectConfig gets its first
                // call in the JobDLPCollect block and its second here.
                if (ImportReferenceHandling[JobDLPAnalyse.MemberSchema.CollectConfig] != null)
                    CollectConfig?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobDLPAnalyse.MemberSchema.CollectConfig) && ExportReferenceHandling[JobDLPAnalyse.MemberSchema.CollectConfig] != null)
                CollectConfig?.Protect(dataProtector);
            // AnalyseCriteria follows the list rule, decided by JobDLPAnalyse's key.
            if (AnalyseCriteria != null)
            {
                // This block is reached only with a non-null AnalyseCriteria list.
                if (ImportReferenceHandling.ContainsKey(JobDLPAnalyse.MemberSchema.AnalyseCriteria))
                {
                    // Each non-null criterion gets one call, in enumeration order.
                    if (ImportReferenceHandling[JobDLPAnalyse.MemberSchema.AnalyseCriteria] != null)
                        foreach (var li in AnalyseCriteria)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobDLPAnalyse.MemberSchema.AnalyseCriteria) && ExportReferenceHandling[JobDLPAnalyse.MemberSchema.AnalyseCriteria] != null)
                    foreach (var li in AnalyseCriteria)
                        li?.Protect(dataProtector);
            }
            // ASDLPAUnrestricted has a single route, through JobDLPAnalyse's key.
            if (ImportReferenceHandling.ContainsKey(JobDLPAnalyse.MemberSchema.ASDLPAUnrestricted))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobDLPAnalyse.MemberSchema.ASDLPAUnrestricted] != null)
                    ASDLPAUnrestricted?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobDLPAnalyse.MemberSchema.ASDLPAUnrestricted) && ExportReferenceHandling[JobDLPAnalyse.MemberSchema.ASDLPAUnrestricted] != null)
                ASDLPAUnrestricted?.Protect(dataProtector);
            // ASDLPAWarning has its own key, apart from the unrestricted outcome.
            if (ImportReferenceHandling.ContainsKey(JobDLPAnalyse.MemberSchema.ASDLPAWarning))
            {
                // A null import value means no call.
                if (ImportReferenceHandling[JobDLPAnalyse.MemberSchema.ASDLPAWarning] != null)
                    ASDLPAWarning?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobDLPAnalyse.MemberSchema.ASDLPAWarning) && ExportReferenceHandling[JobDLPAnalyse.MemberSchema.ASDLPAWarning] != null)
                ASDLPAWarning?.Protect(dataProtector);
            // ASProbable has a single route, through JobDlpAi's key.
            if (ImportReferenceHandling.ContainsKey(JobDlpAi.MemberSchema.ASProbable))
            {
                // There is one call when ASProbable is set and the value qualifies.
                if (ImportReferenceHandling[JobDlpAi.MemberSchema.ASProbable] != null)
                    ASProbable?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobDlpAi.MemberSchema.ASProbable) && ExportReferenceHandling[JobDlpAi.MemberSchema.ASProbable] != null)
                ASProbable?.Protect(dataProtector);
            // Classifier is gated by JobDlpAi's key only.
            if (ImportReferenceHandling.ContainsKey(JobDlpAi.MemberSchema.Classifier))
            {
                // A null import value leaves Classifier as it is and skips export.
                if (ImportReferenceHandling[JobDlpAi.MemberSchema.Classifier] != null)
                    Classifier?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobDlpAi.MemberSchema.Classifier) && ExportReferenceHandling[JobDlpAi.MemberSchema.Classifier] != null)
                Classifier?.Protect(dataProtector);
            // Guardrail is decided by its own JobDlpAi key.
            if (ImportReferenceHandling.ContainsKey(JobDlpAi.MemberSchema.Guardrail))
            {
                // There is one call when Guardrail is set.
                if (ImportReferenceHandling[JobDlpAi.MemberSchema.Guardrail] != null)
                    Guardrail?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobDlpAi.MemberSchema.Guardrail) && ExportReferenceHandling[JobDlpAi.MemberSchema.Guardrail] != null)
                Guardrail?.Protect(dataProtector);
            // UsedPrompt is the last member handled before ProtectPrivateKey runs.
            if (ImportReferenceHandling.ContainsKey(JobDlpAi.MemberSchema.UsedPrompt))
            {
                // There is one call when the value qualifies. After this, control always reaches
                // ProtectPrivateKey.
                if (ImportReferenceHandling[JobDlpAi.MemberSchema.UsedPrompt] != null)
                    UsedPrompt?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobDlpAi.MemberSchema.UsedPrompt) && ExportReferenceHandling[JobDlpAi.MemberSchema.UsedPrompt] != null)
                UsedPrompt?.Protect(dataProtector);
            // ProtectPrivateKey is not gated by either handling map and runs on every call,
            // whatever the entries say. A throw from it leaves every block below unprocessed, from
            // JobDecompression onwards.
            ProtectPrivateKey(dataProtector);
            // This is the first block after ProtectPrivateKey, so it runs only if that call
            // returned normally.
            if (ImportReferenceHandling.ContainsKey(JobDecompression.MemberSchema.FileSelector))
            {
                // There is one call on FileSelector when the value qualifies.
                if (ImportReferenceHandling[JobDecompression.MemberSchema.FileSelector] != null)
                    FileSelector?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobDecompression.MemberSchema.FileSelector) && ExportReferenceHandling[JobDecompression.MemberSchema.FileSelector] != null)
                FileSelector?.Protect(dataProtector);
            // The Options keys map per schema as well. JobDecompression's goes to
            // Options_DecompressionOptions.
            if (ImportReferenceHandling.ContainsKey(JobDecompression.MemberSchema.Options))
            {
                // Only Options_DecompressionOptions is protected. The other Options_ properties
                // wait for their own schema keys.
                if (ImportReferenceHandling[JobDecompression.MemberSchema.Options] != null)
                    Options_DecompressionOptions?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobDecompression.MemberSchema.Options) && ExportReferenceHandling[JobDecompression.MemberSchema.Options] != null)
                Options_DecompressionOptions?.Protect(dataProtector);
            // ASDCCRestriction has a single route, through JobDCC's key.
            if (ImportReferenceHandling.ContainsKey(JobDCC.MemberSchema.ASDCCRestriction))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobDCC.MemberSchema.ASDCCRestriction] != null)
                    ASDCCRestriction?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobDCC.MemberSchema.ASDCCRestriction) && ExportReferenceHandling[JobDCC.MemberSchema.ASDCCRestriction] != null)
                ASDCCRestriction?.Protect(dataProtector);
            // DCCProg is decided by its own JobDCC key.
            if (ImportReferenceHandling.ContainsKey(JobDCC.MemberSchema.DCCProg))
            {
                // An unset DCCProg makes no call.
                if (ImportReferenceHandling[JobDCC.MemberSchema.DCCProg] != null)
                    DCCProg?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobDCC.MemberSchema.DCCProg) && ExportReferenceHandling[JobDCC.MemberSchema.DCCProg] != null)
                DCCProg?.Protect(dataProtector);
            // ASImageRestriction has a single route, through JobCWXBlock's key.
            if (ImportReferenceHandling.ContainsKey(JobCWXBlock.MemberSchema.ASImageRestriction))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobCWXBlock.MemberSchema.ASImageRestriction] != null)
                    ASImageRestriction?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCWXBlock.MemberSchema.ASImageRestriction) && ExportReferenceHandling[JobCWXBlock.MemberSchema.ASImageRestriction] != null)
                ASImageRestriction?.Protect(dataProtector);
            // ProgramXBlock is decided apart from ASImageRestriction.
            if (ImportReferenceHandling.ContainsKey(JobCWXBlock.MemberSchema.ProgramXBlock))
            {
                // A null import value means no call and no export fallback.
                if (ImportReferenceHandling[JobCWXBlock.MemberSchema.ProgramXBlock] != null)
                    ProgramXBlock?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCWXBlock.MemberSchema.ProgramXBlock) && ExportReferenceHandling[JobCWXBlock.MemberSchema.ProgramXBlock] != null)
                ProgramXBlock?.Protect(dataProtector);
            // ASRecipientRestriction has a single route.
            if (ImportReferenceHandling.ContainsKey(JobCWRecipientCount.MemberSchema.ASRecipientRestriction))
            {
                // There is one call when ASRecipientRestriction is set.
                if (ImportReferenceHandling[JobCWRecipientCount.MemberSchema.ASRecipientRestriction] != null)
                    ASRecipientRestriction?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCWRecipientCount.MemberSchema.ASRecipientRestriction) && ExportReferenceHandling[JobCWRecipientCount.MemberSchema.ASRecipientRestriction] != null)
                ASRecipientRestriction?.Protect(dataProtector);
            // JobCWCreditCard's EP key goes to EP_EPCreditCard only.
            if (ImportReferenceHandling.ContainsKey(JobCWCreditCard.MemberSchema.EP))
            {
                // A credit-card entry protects EP_EPCreditCard and no other EP_ property.
                if (ImportReferenceHandling[JobCWCreditCard.MemberSchema.EP] != null)
                    EP_EPCreditCard?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCWCreditCard.MemberSchema.EP) && ExportReferenceHandling[JobCWCreditCard.MemberSchema.EP] != null)
                EP_EPCreditCard?.Protect(dataProtector);
            // AttachmentSelection has a single route, through JobCWCreditCard's key.
            if (ImportReferenceHandling.ContainsKey(JobCWCreditCard.MemberSchema.AttachmentSelection))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobCWCreditCard.MemberSchema.AttachmentSelection] != null)
                    AttachmentSelection?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCWCreditCard.MemberSchema.AttachmentSelection) && ExportReferenceHandling[JobCWCreditCard.MemberSchema.AttachmentSelection] != null)
                AttachmentSelection?.Protect(dataProtector);
            // ArchiveExclusion is decided by its own key.
            if (ImportReferenceHandling.ContainsKey(JobCWCreditCard.MemberSchema.ArchiveExclusion))
            {
                // An unset ArchiveExclusion makes no call.
                if (ImportReferenceHandling[JobCWCreditCard.MemberSchema.ArchiveExclusion] != null)
                    ArchiveExclusion?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCWCreditCard.MemberSchema.ArchiveExclusion) && ExportReferenceHandling[JobCWCreditCard.MemberSchema.ArchiveExclusion] != null)
                ArchiveExclusion?.Protect(dataProtector);
            // JobCWCreditCard's Options key goes to Options_CreditCardOptions.
            if (ImportReferenceHandling.ContainsKey(JobCWCreditCard.MemberSchema.Options))
            {
                // Only Options_CreditCardOptions is protected by this key.
                if (ImportReferenceHandling[JobCWCreditCard.MemberSchema.Options] != null)
                    Options_CreditCardOptions?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCWCreditCard.MemberSchema.Options) && ExportReferenceHandling[JobCWCreditCard.MemberSchema.Options] != null)
                Options_CreditCardOptions?.Protect(dataProtector);
            // ASFound has a single route.
            if (ImportReferenceHandling.ContainsKey(JobCWCreditCard.MemberSchema.ASFound))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobCWCreditCard.MemberSchema.ASFound] != null)
                    ASFound?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCWCreditCard.MemberSchema.ASFound) && ExportReferenceHandling[JobCWCreditCard.MemberSchema.ASFound] != null)
                ASFound?.Protect(dataProtector);
            // Second of three routes to StellentExcerpter. This one fires only on a qualifying
            // entry under JobCWCreditCard's key.
            if (ImportReferenceHandling.ContainsKey(JobCWCreditCard.MemberSchema.StellentExcerpter))
            {
                // Say JobSimpleAction's key qualified earlier and this key also qualifies.
                // StellentExcerpter then gets its second call here.
                if (ImportReferenceHandling[JobCWCreditCard.MemberSchema.StellentExcerpter] != null)
                    StellentExcerpter?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCWCreditCard.MemberSchema.StellentExcerpter) && ExportReferenceHandling[JobCWCreditCard.MemberSchema.StellentExcerpter] != null)
                StellentExcerpter?.Protect(dataProtector);
            // ASContentRestriction has a single route, through JobCWContent's key.
            if (ImportReferenceHandling.ContainsKey(JobCWContent.MemberSchema.ASContentRestriction))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobCWContent.MemberSchema.ASContentRestriction] != null)
                    ASContentRestriction?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCWContent.MemberSchema.ASContentRestriction) && ExportReferenceHandling[JobCWContent.MemberSchema.ASContentRestriction] != null)
                ASContentRestriction?.Protect(dataProtector);
            // Shares ArchiveSlama_FPSlama with the JobWDFP block, so it can be protected twice per
            // pass.
            if (ImportReferenceHandling.ContainsKey(JobCWContent.MemberSchema.ArchiveSlama))
            {
                // Say JobWDFP's ArchiveSlama key is null in import and this key is non-null in
                // export only. The earlier block made no call, and the else-if here protects the
                // object once.
                if (ImportReferenceHandling[JobCWContent.MemberSchema.ArchiveSlama] != null)
                    ArchiveSlama_FPSlama?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCWContent.MemberSchema.ArchiveSlama) && ExportReferenceHandling[JobCWContent.MemberSchema.ArchiveSlama] != null)
                ArchiveSlama_FPSlama?.Protect(dataProtector);
            // Same this.FPSlama as the JobWDFP block. A missing or null entry under JobWDFP's key
            // does not stop protection here.
            if (ImportReferenceHandling.ContainsKey(JobCWContent.MemberSchema.FPSlama))
            {
                // If JobWDFP's FPSlama key already qualified, a qualifying value here gives
                // this.FPSlama a second call.
                if (ImportReferenceHandling[JobCWContent.MemberSchema.FPSlama] != null)
                    this.FPSlama?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCWContent.MemberSchema.FPSlama) && ExportReferenceHandling[JobCWContent.MemberSchema.FPSlama] != null)
                this.FPSlama?.Protect(dataProtector);
            // Third route to StellentExcerpter. Any one of the three keys is enough to protect it.
            if (ImportReferenceHandling.ContainsKey(JobCWContent.MemberSchema.StellentExcerpter))
            {
                // With all three StellentExcerpter keys qualifying, this is the third call on the
                // object.
                if (ImportReferenceHandling[JobCWContent.MemberSchema.StellentExcerpter] != null)
                    StellentExcerpter?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCWContent.MemberSchema.StellentExcerpter) && ExportReferenceHandling[JobCWContent.MemberSchema.StellentExcerpter] != null)
                StellentExcerpter?.Protect(dataProtector);
            // ForbiddenWordLists and AllowedWordLists below are decided separately, each by its
            // own key.
            if (ForbiddenWordLists != null)
            {
                // This block is reached only with a non-null ForbiddenWordLists list.
                if (ImportReferenceHandling.ContainsKey(JobCWContent.MemberSchema.ForbiddenWordLists))
                {
                    // Each non-null forbidden list gets one call.
                    if (ImportReferenceHandling[JobCWContent.MemberSchema.ForbiddenWordLists] != null)
                        foreach (var li in ForbiddenWordLists)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobCWContent.MemberSchema.ForbiddenWordLists) && ExportReferenceHandling[JobCWContent.MemberSchema.ForbiddenWordLists] != null)
                    foreach (var li in ForbiddenWordLists)
                        li?.Protect(dataProtector);
            }
            // AllowedWordLists follows the list rule, independent of the forbidden list.
            if (AllowedWordLists != null)
            {
                // This block is reached only with a non-null AllowedWordLists list.
                if (ImportReferenceHandling.ContainsKey(JobCWContent.MemberSchema.AllowedWordLists))
                {
                    // Say there are two allowed lists and the import value is non-null. Two calls
                    // run.
                    if (ImportReferenceHandling[JobCWContent.MemberSchema.AllowedWordLists] != null)
                        foreach (var li in AllowedWordLists)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobCWContent.MemberSchema.AllowedWordLists) && ExportReferenceHandling[JobCWContent.MemberSchema.AllowedWordLists] != null)
                    foreach (var li in AllowedWordLists)
                        li?.Protect(dataProtector);
            }
            // ASAddressRestriction has a single route, through JobCWAddress's key.
            if (ImportReferenceHandling.ContainsKey(JobCWAddress.MemberSchema.ASAddressRestriction))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobCWAddress.MemberSchema.ASAddressRestriction] != null)
                    ASAddressRestriction?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCWAddress.MemberSchema.ASAddressRestriction) && ExportReferenceHandling[JobCWAddress.MemberSchema.ASAddressRestriction] != null)
                ASAddressRestriction?.Protect(dataProtector);
            // SMTPProbe is decided by its own JobCWAddress key.
            if (ImportReferenceHandling.ContainsKey(JobCWAddress.MemberSchema.SMTPProbe))
            {
                // An unset SMTPProbe makes no call.
                if (ImportReferenceHandling[JobCWAddress.MemberSchema.SMTPProbe] != null)
                    SMTPProbe?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCWAddress.MemberSchema.SMTPProbe) && ExportReferenceHandling[JobCWAddress.MemberSchema.SMTPProbe] != null)
                SMTPProbe?.Protect(dataProtector);
            // Same list as JobSimpleAction's RegExSender block. A qualifying entry under either
            // key protects every non-null item.
            if (RegExSender != null)
            {
                // This is the second RegExSender route, read under JobCWAddress's key.
                if (ImportReferenceHandling.ContainsKey(JobCWAddress.MemberSchema.RegExSender))
                {
                    // Say JobSimpleAction's key was absent from both maps. This loop is then the
                    // only place the sender patterns get protected.
                    if (ImportReferenceHandling[JobCWAddress.MemberSchema.RegExSender] != null)
                        foreach (var li in RegExSender)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobCWAddress.MemberSchema.RegExSender) && ExportReferenceHandling[JobCWAddress.MemberSchema.RegExSender] != null)
                    foreach (var li in RegExSender)
                        li?.Protect(dataProtector);
            }
            // Same RegExRecipients list as JobSimpleAction's block.
            if (RegExRecipients != null)
            {
                // This is the second RegExRecipients route, decided by JobCWAddress's key alone.
                if (ImportReferenceHandling.ContainsKey(JobCWAddress.MemberSchema.RegExRecipients))
                {
                    // Each non-null recipient pattern gets one call here.
                    if (ImportReferenceHandling[JobCWAddress.MemberSchema.RegExRecipients] != null)
                        foreach (var li in RegExRecipients)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobCWAddress.MemberSchema.RegExRecipients) && ExportReferenceHandling[JobCWAddress.MemberSchema.RegExRecipients] != null)
                    foreach (var li in RegExRecipients)
                        li?.Protect(dataProtector);
            }
            // Same RegExHeaders list as JobSimpleAction's block.
            if (RegExHeaders != null)
            {
                // This is the second RegExHeaders route.
                if (ImportReferenceHandling.ContainsKey(JobCWAddress.MemberSchema.RegExHeaders))
                {
                    // A null import value here skips this loop, whatever the JobSimpleAction block
                    // did.
                    if (ImportReferenceHandling[JobCWAddress.MemberSchema.RegExHeaders] != null)
                        foreach (var li in RegExHeaders)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobCWAddress.MemberSchema.RegExHeaders) && ExportReferenceHandling[JobCWAddress.MemberSchema.RegExHeaders] != null)
                    foreach (var li in RegExHeaders)
                        li?.Protect(dataProtector);
            }
            // Same RegExBodies list as JobSimpleAction's block.
            if (RegExBodies != null)
            {
                // This is the second RegExBodies route.
                if (ImportReferenceHandling.ContainsKey(JobCWAddress.MemberSchema.RegExBodies))
                {
                    // Each non-null body pattern gets one call.
                    if (ImportReferenceHandling[JobCWAddress.MemberSchema.RegExBodies] != null)
                        foreach (var li in RegExBodies)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobCWAddress.MemberSchema.RegExBodies) && ExportReferenceHandling[JobCWAddress.MemberSchema.RegExBodies] != null)
                    foreach (var li in RegExBodies)
                        li?.Protect(dataProtector);
            }
            // ASCryptProImportFailed has a single route.
            if (ImportReferenceHandling.ContainsKey(JobCryptProImport.MemberSchema.ASCryptProImportFailed))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobCryptProImport.MemberSchema.ASCryptProImportFailed] != null)
                    ASCryptProImportFailed?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCryptProImport.MemberSchema.ASCryptProImportFailed) && ExportReferenceHandling[JobCryptProImport.MemberSchema.ASCryptProImportFailed] != null)
                ASCryptProImportFailed?.Protect(dataProtector);
            // WinCertEngine and KMSEngine below are gated separately under JobCryptProImport.
            if (ImportReferenceHandling.ContainsKey(JobCryptProImport.MemberSchema.WinCertEngine))
            {
                // WinCertEngine gets one call when it is set and the entry qualifies.
                if (ImportReferenceHandling[JobCryptProImport.MemberSchema.WinCertEngine] != null)
                    WinCertEngine?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCryptProImport.MemberSchema.WinCertEngine) && ExportReferenceHandling[JobCryptProImport.MemberSchema.WinCertEngine] != null)
                WinCertEngine?.Protect(dataProtector);
            // KMSEngine reads only its own key, so a WinCertEngine entry does not cover it.
            if (ImportReferenceHandling.ContainsKey(JobCryptProImport.MemberSchema.KMSEngine))
            {
                // A null import value means no call and no export fallback.
                if (ImportReferenceHandling[JobCryptProImport.MemberSchema.KMSEngine] != null)
                    KMSEngine?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCryptProImport.MemberSchema.KMSEngine) && ExportReferenceHandling[JobCryptProImport.MemberSchema.KMSEngine] != null)
                KMSEngine?.Protect(dataProtector);
            // Config is reached only through JobCryptProImport's key.
            if (ImportReferenceHandling.ContainsKey(JobCryptProImport.MemberSchema.Config))
            {
                // There is one call on Config when the value qualifies.
                if (ImportReferenceHandling[JobCryptProImport.MemberSchema.Config] != null)
                    Config?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCryptProImport.MemberSchema.Config) && ExportReferenceHandling[JobCryptProImport.MemberSchema.Config] != null)
                Config?.Protect(dataProtector);
            // ChannelMap follows the list rule under JobCryptOutgoing's key.
            if (ChannelMap != null)
            {
                // This block is reached only with a non-null ChannelMap list.
                if (ImportReferenceHandling.ContainsKey(JobCryptOutgoing.MemberSchema.ChannelMap))
                {
                    // Each non-null channel entry gets one call.
                    if (ImportReferenceHandling[JobCryptOutgoing.MemberSchema.ChannelMap] != null)
                        foreach (var li in ChannelMap)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobCryptOutgoing.MemberSchema.ChannelMap) && ExportReferenceHandling[JobCryptOutgoing.MemberSchema.ChannelMap] != null)
                    foreach (var li in ChannelMap)
                        li?.Protect(dataProtector);
            }
            // ASSuccess is shared with JobArchive's ASSuccess key further down.
            if (ImportReferenceHandling.ContainsKey(JobCryptImport.MemberSchema.ASSuccess))
            {
                // Say both ASSuccess keys are non-null in import. ASSuccess gets one call here and
                // another in the JobArchive block.
                if (ImportReferenceHandling[JobCryptImport.MemberSchema.ASSuccess] != null)
                    ASSuccess?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCryptImport.MemberSchema.ASSuccess) && ExportReferenceHandling[JobCryptImport.MemberSchema.ASSuccess] != null)
                ASSuccess?.Protect(dataProtector);
            // ASCryptSuccess has a single route, through JobCrypt's key.
            if (ImportReferenceHandling.ContainsKey(JobCrypt.MemberSchema.ASCryptSuccess))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobCrypt.MemberSchema.ASCryptSuccess] != null)
                    ASCryptSuccess?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCrypt.MemberSchema.ASCryptSuccess) && ExportReferenceHandling[JobCrypt.MemberSchema.ASCryptSuccess] != null)
                ASCryptSuccess?.Protect(dataProtector);
            // Second route to ASError, decided by JobCrypt's key alone.
            if (ImportReferenceHandling.ContainsKey(JobCrypt.MemberSchema.ASError))
            {
                // If JobPDFCrypt's key also qualified, ASError has now had two calls.
                if (ImportReferenceHandling[JobCrypt.MemberSchema.ASError] != null)
                    ASError?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCrypt.MemberSchema.ASError) && ExportReferenceHandling[JobCrypt.MemberSchema.ASError] != null)
                ASError?.Protect(dataProtector);
            // Program is decided by JobCrypt's key only.
            if (ImportReferenceHandling.ContainsKey(JobCrypt.MemberSchema.Program))
            {
                // An unset Program makes no call.
                if (ImportReferenceHandling[JobCrypt.MemberSchema.Program] != null)
                    Program?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCrypt.MemberSchema.Program) && ExportReferenceHandling[JobCrypt.MemberSchema.Program] != null)
                Program?.Protect(dataProtector);
            // ASCoReRestriction has a single route.
            if (ImportReferenceHandling.ContainsKey(JobCoRE.MemberSchema.ASCoReRestriction))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobCoRE.MemberSchema.ASCoReRestriction] != null)
                    ASCoReRestriction?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCoRE.MemberSchema.ASCoReRestriction) && ExportReferenceHandling[JobCoRE.MemberSchema.ASCoReRestriction] != null)
                ASCoReRestriction?.Protect(dataProtector);
            // Classificator is decided by its own JobCoRE key.
            if (ImportReferenceHandling.ContainsKey(JobCoRE.MemberSchema.Classificator))
            {
                // There is one call when Classificator is set.
                if (ImportReferenceHandling[JobCoRE.MemberSchema.Classificator] != null)
                    Classificator?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCoRE.MemberSchema.Classificator) && ExportReferenceHandling[JobCoRE.MemberSchema.Classificator] != null)
                Classificator?.Protect(dataProtector);
            // JobConnectWorkflow's EP key goes to EP_EPWorkflow only.
            if (ImportReferenceHandling.ContainsKey(JobConnectWorkflow.MemberSchema.EP))
            {
                // There is one call on EP_EPWorkflow when the value qualifies.
                if (ImportReferenceHandling[JobConnectWorkflow.MemberSchema.EP] != null)
                    EP_EPWorkflow?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobConnectWorkflow.MemberSchema.EP) && ExportReferenceHandling[JobConnectWorkflow.MemberSchema.EP] != null)
                EP_EPWorkflow?.Protect(dataProtector);
            // ASConWFSuccess and ASConWFFailure each have their own key.
            if (ImportReferenceHandling.ContainsKey(JobConnectWorkflow.MemberSchema.ASConWFSuccess))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobConnectWorkflow.MemberSchema.ASConWFSuccess] != null)
                    ASConWFSuccess?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobConnectWorkflow.MemberSchema.ASConWFSuccess) && ExportReferenceHandling[JobConnectWorkflow.MemberSchema.ASConWFSuccess] != null)
                ASConWFSuccess?.Protect(dataProtector);
            // ASConWFFailure is decided apart from the success entry above.
            if (ImportReferenceHandling.ContainsKey(JobConnectWorkflow.MemberSchema.ASConWFFailure))
            {
                // A null import value means no call.
                if (ImportReferenceHandling[JobConnectWorkflow.MemberSchema.ASConWFFailure] != null)
                    ASConWFFailure?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobConnectWorkflow.MemberSchema.ASConWFFailure) && ExportReferenceHandling[JobConnectWorkflow.MemberSchema.ASConWFFailure] != null)
                ASConWFFailure?.Protect(dataProtector);
            // JobConnectWorkflow's AttachmentFilter goes to the WF-suffixed property.
            if (ImportReferenceHandling.ContainsKey(JobConnectWorkflow.MemberSchema.AttachmentFilter))
            {
                // Only the WF attachment filter is affected.
                if (ImportReferenceHandling[JobConnectWorkflow.MemberSchema.AttachmentFilter] != null)
                    AttachmentFilter_FPSlamaAttaWF?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobConnectWorkflow.MemberSchema.AttachmentFilter) && ExportReferenceHandling[JobConnectWorkflow.MemberSchema.AttachmentFilter] != null)
                AttachmentFilter_FPSlamaAttaWF?.Protect(dataProtector);
            // CustomFieldMappings follows the list rule under JobConnectWorkflow's key.
            if (CustomFieldMappings != null)
            {
                // This block is reached only with a non-null CustomFieldMappings list.
                if (ImportReferenceHandling.ContainsKey(JobConnectWorkflow.MemberSchema.CustomFieldMappings))
                {
                    // Each non-null mapping gets one call.
                    if (ImportReferenceHandling[JobConnectWorkflow.MemberSchema.CustomFieldMappings] != null)
                        foreach (var li in CustomFieldMappings)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobConnectWorkflow.MemberSchema.CustomFieldMappings) && ExportReferenceHandling[JobConnectWorkflow.MemberSchema.CustomFieldMappings] != null)
                    foreach (var li in CustomFieldMappings)
                        li?.Protect(dataProtector);
            }
            // JobConnections' EP key goes to EP_EPConnections only.
            if (ImportReferenceHandling.ContainsKey(JobConnections.MemberSchema.EP))
            {
                // There is one call on EP_EPConnections when the value qualifies.
                if (ImportReferenceHandling[JobConnections.MemberSchema.EP] != null)
                    EP_EPConnections?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobConnections.MemberSchema.EP) && ExportReferenceHandling[JobConnections.MemberSchema.EP] != null)
                EP_EPConnections?.Protect(dataProtector);
            // ASCONSuccess has a single route.
            if (ImportReferenceHandling.ContainsKey(JobConnections.MemberSchema.ASCONSuccess))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobConnections.MemberSchema.ASCONSuccess] != null)
                    ASCONSuccess?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobConnections.MemberSchema.ASCONSuccess) && ExportReferenceHandling[JobConnections.MemberSchema.ASCONSuccess] != null)
                ASCONSuccess?.Protect(dataProtector);
            // ASCONFailure is decided by its own key.
            if (ImportReferenceHandling.ContainsKey(JobConnections.MemberSchema.ASCONFailure))
            {
                // A null import value means no call.
                if (ImportReferenceHandling[JobConnections.MemberSchema.ASCONFailure] != null)
                    ASCONFailure?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobConnections.MemberSchema.ASCONFailure) && ExportReferenceHandling[JobConnections.MemberSchema.ASCONFailure] != null)
                ASCONFailure?.Protect(dataProtector);
            // JobConnections' AttachmentFilter goes to the Con-suffixed property.
            if (ImportReferenceHandling.ContainsKey(JobConnections.MemberSchema.AttachmentFilter))
            {
                // Only the Con attachment filter is affected.
                if (ImportReferenceHandling[JobConnections.MemberSchema.AttachmentFilter] != null)
                    AttachmentFilter_FPSlamaAttaCon?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobConnections.MemberSchema.AttachmentFilter) && ExportReferenceHandling[JobConnections.MemberSchema.AttachmentFilter] != null)
                AttachmentFilter_FPSlamaAttaCon?.Protect(dataProtector);
            // RunApplication is reached only through JobConvertCmdline's key.
            if (ImportReferenceHandling.ContainsKey(JobConvertCmdline.MemberSchema.RunApplication))
            {
                // There is one call on RunApplication when the value qualifies.
                if (ImportReferenceHandling[JobConvertCmdline.MemberSchema.RunApplication] != null)
                    RunApplication?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobConvertCmdline.MemberSchema.RunApplication) && ExportReferenceHandling[JobConvertCmdline.MemberSchema.RunApplication] != null)
                RunApplication?.Protect(dataProtector);
            // JobConvertToPDF's Options key goes to Options_ConvPDFOptions.
            if (ImportReferenceHandling.ContainsKey(JobConvertToPDF.MemberSchema.Options))
            {
                // Only Options_ConvPDFOptions is protected.
                if (ImportReferenceHandling[JobConvertToPDF.MemberSchema.Options] != null)
                    Options_ConvPDFOptions?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobConvertToPDF.MemberSchema.Options) && ExportReferenceHandling[JobConvertToPDF.MemberSchema.Options] != null)
                Options_ConvPDFOptions?.Protect(dataProtector);
            // JobCompression's Options key goes to Options_CompressionOptions.
            if (ImportReferenceHandling.ContainsKey(JobCompression.MemberSchema.Options))
            {
                // Only Options_CompressionOptions is protected.
                if (ImportReferenceHandling[JobCompression.MemberSchema.Options] != null)
                    Options_CompressionOptions?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobCompression.MemberSchema.Options) && ExportReferenceHandling[JobCompression.MemberSchema.Options] != null)
                Options_CompressionOptions?.Protect(dataProtector);
            // ASConvertSuccess and ASConvertError are decided by their own JobConvertBase keys.
            if (ImportReferenceHandling.ContainsKey(JobConvertBase.MemberSchema.ASConvertSuccess))
            {
                // ASConvertSuccess has a single route.
                if (ImportReferenceHandling[JobConvertBase.MemberSchema.ASConvertSuccess] != null)
                    ASConvertSuccess?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobConvertBase.MemberSchema.ASConvertSuccess) && ExportReferenceHandling[JobConvertBase.MemberSchema.ASConvertSuccess] != null)
                ASConvertSuccess?.Protect(dataProtector);
            // ASConvertError is decided apart from the success entry above.
            if (ImportReferenceHandling.ContainsKey(JobConvertBase.MemberSchema.ASConvertError))
            {
                // A null import value means no call.
                if (ImportReferenceHandling[JobConvertBase.MemberSchema.ASConvertError] != null)
                    ASConvertError?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobConvertBase.MemberSchema.ASConvertError) && ExportReferenceHandling[JobConvertBase.MemberSchema.ASConvertError] != null)
                ASConvertError?.Protect(dataProtector);
            // FileType has a single route, through JobConvertBase's key.
            if (ImportReferenceHandling.ContainsKey(JobConvertBase.MemberSchema.FileType))
            {
                // There is one call when FileType is set.
                if (ImportReferenceHandling[JobConvertBase.MemberSchema.FileType] != null)
                    FileType?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobConvertBase.MemberSchema.FileType) && ExportReferenceHandling[JobConvertBase.MemberSchema.FileType] != null)
                FileType?.Protect(dataProtector);
            // RetainDatabase has a single route, through JobClerkJournal's key.
            if (ImportReferenceHandling.ContainsKey(JobClerkJournal.MemberSchema.RetainDatabase))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobClerkJournal.MemberSchema.RetainDatabase] != null)
                    RetainDatabase?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobClerkJournal.MemberSchema.RetainDatabase) && ExportReferenceHandling[JobClerkJournal.MemberSchema.RetainDatabase] != null)
                RetainDatabase?.Protect(dataProtector);
            // ASBridgeSuccess has a single route.
            if (ImportReferenceHandling.ContainsKey(JobBridgeGenericEP.MemberSchema.ASBridgeSuccess))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobBridgeGenericEP.MemberSchema.ASBridgeSuccess] != null)
                    ASBridgeSuccess?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobBridgeGenericEP.MemberSchema.ASBridgeSuccess) && ExportReferenceHandling[JobBridgeGenericEP.MemberSchema.ASBridgeSuccess] != null)
                ASBridgeSuccess?.Protect(dataProtector);
            // ASBridgeRestriction is decided by its own key.
            if (ImportReferenceHandling.ContainsKey(JobBridgeGenericEP.MemberSchema.ASBridgeRestriction))
            {
                // A null import value means no call.
                if (ImportReferenceHandling[JobBridgeGenericEP.MemberSchema.ASBridgeRestriction] != null)
                    ASBridgeRestriction?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobBridgeGenericEP.MemberSchema.ASBridgeRestriction) && ExportReferenceHandling[JobBridgeGenericEP.MemberSchema.ASBridgeRestriction] != null)
                ASBridgeRestriction?.Protect(dataProtector);
            // ReplaceURLText has a single route.
            if (ImportReferenceHandling.ContainsKey(JobBridgeGenericEP.MemberSchema.ReplaceURLText))
            {
                // There is one call when ReplaceURLText is set.
                if (ImportReferenceHandling[JobBridgeGenericEP.MemberSchema.ReplaceURLText] != null)
                    ReplaceURLText?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobBridgeGenericEP.MemberSchema.ReplaceURLText) && ExportReferenceHandling[JobBridgeGenericEP.MemberSchema.ReplaceURLText] != null)
                ReplaceURLText?.Protect(dataProtector);
            // ReplaceAttachmentText is decided apart from ReplaceURLText.
            if (ImportReferenceHandling.ContainsKey(JobBridgeGenericEP.MemberSchema.ReplaceAttachmentText))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobBridgeGenericEP.MemberSchema.ReplaceAttachmentText] != null)
                    ReplaceAttachmentText?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobBridgeGenericEP.MemberSchema.ReplaceAttachmentText) && ExportReferenceHandling[JobBridgeGenericEP.MemberSchema.ReplaceAttachmentText] != null)
                ReplaceAttachmentText?.Protect(dataProtector);
            // CustomPropertyData has a single route.
            if (ImportReferenceHandling.ContainsKey(JobBridgeGenericEP.MemberSchema.CustomPropertyData))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobBridgeGenericEP.MemberSchema.CustomPropertyData] != null)
                    CustomPropertyData?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobBridgeGenericEP.MemberSchema.CustomPropertyData) && ExportReferenceHandling[JobBridgeGenericEP.MemberSchema.CustomPropertyData] != null)
                CustomPropertyData?.Protect(dataProtector);
            // BridgeEngine is decided by JobBridgeGenericEP's key only.
            if (ImportReferenceHandling.ContainsKey(JobBridgeGenericEP.MemberSchema.BridgeEngine))
            {
                // An unset BridgeEngine makes no call.
                if (ImportReferenceHandling[JobBridgeGenericEP.MemberSchema.BridgeEngine] != null)
                    BridgeEngine?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobBridgeGenericEP.MemberSchema.BridgeEngine) && ExportReferenceHandling[JobBridgeGenericEP.MemberSchema.BridgeEngine] != null)
                BridgeEngine?.Protect(dataProtector);
            // MailExportData is also reached through JobArchive's key below.
            if (ImportReferenceHandling.ContainsKey(JobBridgeGenericEP.MemberSchema.MailExportData))
            {
                // There is one call when the value qualifies. After this block,
                // ProtectConnectionString always runs.
                if (ImportReferenceHandling[JobBridgeGenericEP.MemberSchema.MailExportData] != null)
                    MailExportData?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobBridgeGenericEP.MemberSchema.MailExportData) && ExportReferenceHandling[JobBridgeGenericEP.MemberSchema.MailExportData] != null)
                MailExportData?.Protect(dataProtector);
            // Like ProtectPrivateKey, this runs on every call with no handling check. A throw here
            // stops the Azure Blob, virus, archive and TC.JobBase blocks that follow.
            ProtectConnectionString(dataProtector);
            // JobBridgeAzureBlob's Engine key goes to Engine_EPBridgeAzureBlob.
            if (ImportReferenceHandling.ContainsKey(JobBridgeAzureBlob.MemberSchema.Engine))
            {
                // This runs only if ProtectConnectionString returned normally. It protects only
                // Engine_EPBridgeAzureBlob.
                if (ImportReferenceHandling[JobBridgeAzureBlob.MemberSchema.Engine] != null)
                    Engine_EPBridgeAzureBlob?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobBridgeAzureBlob.MemberSchema.Engine) && ExportReferenceHandling[JobBridgeAzureBlob.MemberSchema.Engine] != null)
                Engine_EPBridgeAzureBlob?.Protect(dataProtector);
            // SandboxAttachmentFilter has a single route.
            if (ImportReferenceHandling.ContainsKey(JobWDVirusSandbox.MemberSchema.SandboxAttachmentFilter))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobWDVirusSandbox.MemberSchema.SandboxAttachmentFilter] != null)
                    SandboxAttachmentFilter?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDVirusSandbox.MemberSchema.SandboxAttachmentFilter) && ExportReferenceHandling[JobWDVirusSandbox.MemberSchema.SandboxAttachmentFilter] != null)
                SandboxAttachmentFilter?.Protect(dataProtector);
            // JobWDVirusFP's AttachmentFilter goes to the WDVirus-suffixed property.
            if (ImportReferenceHandling.ContainsKey(JobWDVirusFP.MemberSchema.AttachmentFilter))
            {
                // Only the WDVirus attachment filter is affected.
                if (ImportReferenceHandling[JobWDVirusFP.MemberSchema.AttachmentFilter] != null)
                    AttachmentFilter_FPSlamaAttaWDVirus?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDVirusFP.MemberSchema.AttachmentFilter) && ExportReferenceHandling[JobWDVirusFP.MemberSchema.AttachmentFilter] != null)
                AttachmentFilter_FPSlamaAttaWDVirus?.Protect(dataProtector);
            // ASAvapiError has a single route, through JobAVAPI's key.
            if (ImportReferenceHandling.ContainsKey(JobAVAPI.MemberSchema.ASAvapiError))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobAVAPI.MemberSchema.ASAvapiError] != null)
                    ASAvapiError?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobAVAPI.MemberSchema.ASAvapiError) && ExportReferenceHandling[JobAVAPI.MemberSchema.ASAvapiError] != null)
                ASAvapiError?.Protect(dataProtector);
            // Server is reached only through JobAVAPI's key.
            if (ImportReferenceHandling.ContainsKey(JobAVAPI.MemberSchema.Server))
            {
                // There is one call on Server when the value qualifies.
                if (ImportReferenceHandling[JobAVAPI.MemberSchema.Server] != null)
                    Server?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobAVAPI.MemberSchema.Server) && ExportReferenceHandling[JobAVAPI.MemberSchema.Server] != null)
                Server?.Protect(dataProtector);
            // StoreConfigurations follows the list rule under JobAVAPI's key.
            if (StoreConfigurations != null)
            {
                // This block is reached only with a non-null StoreConfigurations list.
                if (ImportReferenceHandling.ContainsKey(JobAVAPI.MemberSchema.StoreConfigurations))
                {
                    // Each non-null store configuration gets one call.
                    if (ImportReferenceHandling[JobAVAPI.MemberSchema.StoreConfigurations] != null)
                        foreach (var li in StoreConfigurations)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobAVAPI.MemberSchema.StoreConfigurations) && ExportReferenceHandling[JobAVAPI.MemberSchema.StoreConfigurations] != null)
                    foreach (var li in StoreConfigurations)
                        li?.Protect(dataProtector);
            }
            // this.EWSScanConfiguration is a single reference, so it is checked with ?. rather
            // than an outer list test.
            if (ImportReferenceHandling.ContainsKey(JobAVAPI.MemberSchema.EWSScanConfiguration))
            {
                // There is one call when the value qualifies and the configuration is set.
                if (ImportReferenceHandling[JobAVAPI.MemberSchema.EWSScanConfiguration] != null)
                    this.EWSScanConfiguration?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobAVAPI.MemberSchema.EWSScanConfiguration) && ExportReferenceHandling[JobAVAPI.MemberSchema.EWSScanConfiguration] != null)
                this.EWSScanConfiguration?.Protect(dataProtector);
            // JobWDVirus's UsedScanners key targets the antivirus list, not the URL-scan list
            // guarded above.
            if (UsedScanners_EPAntivirus != null)
            {
                // This block is reached only with a non-null antivirus scanner list.
                if (ImportReferenceHandling.ContainsKey(JobWDVirus.MemberSchema.UsedScanners))
                {
                    // Say the URL-scan key qualified but this key is absent from both maps. The
                    // URL-scan list was protected above and this list is left as it is.
                    if (ImportReferenceHandling[JobWDVirus.MemberSchema.UsedScanners] != null)
                        foreach (var li in UsedScanners_EPAntivirus)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(JobWDVirus.MemberSchema.UsedScanners) && ExportReferenceHandling[JobWDVirus.MemberSchema.UsedScanners] != null)
                    foreach (var li in UsedScanners_EPAntivirus)
                        li?.Protect(dataProtector);
            }
            // ASClean, ASVirus, ASDenied and ASCustom are each decided by their own JobWDVirus
            // key.
            if (ImportReferenceHandling.ContainsKey(JobWDVirus.MemberSchema.ASClean))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobWDVirus.MemberSchema.ASClean] != null)
                    ASClean?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDVirus.MemberSchema.ASClean) && ExportReferenceHandling[JobWDVirus.MemberSchema.ASClean] != null)
                ASClean?.Protect(dataProtector);
            // ASVirus reads only its own key.
            if (ImportReferenceHandling.ContainsKey(JobWDVirus.MemberSchema.ASVirus))
            {
                // A null import value means no call.
                if (ImportReferenceHandling[JobWDVirus.MemberSchema.ASVirus] != null)
                    ASVirus?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDVirus.MemberSchema.ASVirus) && ExportReferenceHandling[JobWDVirus.MemberSchema.ASVirus] != null)
                ASVirus?.Protect(dataProtector);
            // ASDenied has a single route.
            if (ImportReferenceHandling.ContainsKey(JobWDVirus.MemberSchema.ASDenied))
            {
                // There is one call when ASDenied is set.
                if (ImportReferenceHandling[JobWDVirus.MemberSchema.ASDenied] != null)
                    ASDenied?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDVirus.MemberSchema.ASDenied) && ExportReferenceHandling[JobWDVirus.MemberSchema.ASDenied] != null)
                ASDenied?.Protect(dataProtector);
            // ASCustom is the last of the JobWDVirus outcomes.
            if (ImportReferenceHandling.ContainsKey(JobWDVirus.MemberSchema.ASCustom))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobWDVirus.MemberSchema.ASCustom] != null)
                    ASCustom?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobWDVirus.MemberSchema.ASCustom) && ExportReferenceHandling[JobWDVirus.MemberSchema.ASCustom] != null)
                ASCustom?.Protect(dataProtector);
            // Same ASSuccess as the JobCryptImport block.
            if (ImportReferenceHandling.ContainsKey(JobArchive.MemberSchema.ASSuccess))
            {
                // If JobCryptImport's key also qualified, ASSuccess has now had two calls.
                if (ImportReferenceHandling[JobArchive.MemberSchema.ASSuccess] != null)
                    ASSuccess?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobArchive.MemberSchema.ASSuccess) && ExportReferenceHandling[JobArchive.MemberSchema.ASSuccess] != null)
                ASSuccess?.Protect(dataProtector);
            // Third route to ASError, decided by JobArchive's key alone.
            if (ImportReferenceHandling.ContainsKey(JobArchive.MemberSchema.ASError))
            {
                // With all three ASError keys qualifying, this is the third call on ASError.
                if (ImportReferenceHandling[JobArchive.MemberSchema.ASError] != null)
                    ASError?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobArchive.MemberSchema.ASError) && ExportReferenceHandling[JobArchive.MemberSchema.ASError] != null)
                ASError?.Protect(dataProtector);
            // Same MailExportData as the JobBridgeGenericEP block, so it may be protected twice.
            if (ImportReferenceHandling.ContainsKey(JobArchive.MemberSchema.MailExportData))
            {
                // Say JobBridgeGenericEP's key is absent from both maps. This block is then
                // MailExportData's only route.
                if (ImportReferenceHandling[JobArchive.MemberSchema.MailExportData] != null)
                    MailExportData?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobArchive.MemberSchema.MailExportData) && ExportReferenceHandling[JobArchive.MemberSchema.MailExportData] != null)
                MailExportData?.Protect(dataProtector);
            // ArchiveIndexTable has a single route.
            if (ImportReferenceHandling.ContainsKey(JobArchive.MemberSchema.ArchiveIndexTable))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[JobArchive.MemberSchema.ArchiveIndexTable] != null)
                    ArchiveIndexTable?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobArchive.MemberSchema.ArchiveIndexTable) && ExportReferenceHandling[JobArchive.MemberSchema.ArchiveIndexTable] != null)
                ArchiveIndexTable?.Protect(dataProtector);
            // ArchiveEngine is decided by JobArchive's key only.
            if (ImportReferenceHandling.ContainsKey(JobArchive.MemberSchema.ArchiveEngine))
            {
                // An unset ArchiveEngine makes no call.
                if (ImportReferenceHandling[JobArchive.MemberSchema.ArchiveEngine] != null)
                    ArchiveEngine?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(JobArchive.MemberSchema.ArchiveEngine) && ExportReferenceHandling[JobArchive.MemberSchema.ArchiveEngine] != null)
                ArchiveEngine?.Protect(dataProtector);
            // Qualified as TC.JobBase because a bare JobBase inside namespace TC.Poco names this
            // class. These keys come from the TC.JobBase schema and cover the members every job
            // carries.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.Condition))
            {
                // There is one call on Condition when the value qualifies.
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.Condition] != null)
                    Condition?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.Condition) && ExportReferenceHandling[TC.JobBase.MemberSchema.Condition] != null)
                Condition?.Protect(dataProtector);
            // ECSLAMASen and ECSLAMARec each read their own key.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ECSLAMASen))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.ECSLAMASen] != null)
                    ECSLAMASen?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ECSLAMASen) && ExportReferenceHandling[TC.JobBase.MemberSchema.ECSLAMASen] != null)
                ECSLAMASen?.Protect(dataProtector);
            // An ECSLAMASen entry does not cover ECSLAMARec.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ECSLAMARec))
            {
                // A null import value means no call.
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.ECSLAMARec] != null)
                    ECSLAMARec?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ECSLAMARec) && ExportReferenceHandling[TC.JobBase.MemberSchema.ECSLAMARec] != null)
                ECSLAMARec?.Protect(dataProtector);
            // Chain has a single route, through TC.JobBase's key.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.Chain))
            {
                // There is one call when Chain is set.
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.Chain] != null)
                    Chain?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.Chain) && ExportReferenceHandling[TC.JobBase.MemberSchema.Chain] != null)
                Chain?.Protect(dataProtector);
            // ExcludedServers follows the list rule under TC.JobBase's key.
            if (ExcludedServers != null)
            {
                // This block is reached only with a non-null ExcludedServers list.
                if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ExcludedServers))
                {
                    // Each non-null server entry gets one call.
                    if (ImportReferenceHandling[TC.JobBase.MemberSchema.ExcludedServers] != null)
                        foreach (var li in ExcludedServers)
                            li?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ExcludedServers) && ExportReferenceHandling[TC.JobBase.MemberSchema.ExcludedServers] != null)
                    foreach (var li in ExcludedServers)
                        li?.Protect(dataProtector);
            }
            // ASJobSuccessful, ASJobError and ASJobRestricted are decided separately.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ASJobSuccessful))
            {
                // There is one call when the value qualifies.
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.ASJobSuccessful] != null)
                    ASJobSuccessful?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ASJobSuccessful) && ExportReferenceHandling[TC.JobBase.MemberSchema.ASJobSuccessful] != null)
                ASJobSuccessful?.Protect(dataProtector);
            // ASJobError reads only its own key.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ASJobError))
            {
                // A null import value means no call.
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.ASJobError] != null)
                    ASJobError?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ASJobError) && ExportReferenceHandling[TC.JobBase.MemberSchema.ASJobError] != null)
                ASJobError?.Protect(dataProtector);
            // ASJobRestricted has a single route.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ASJobRestricted))
            {
                // There is one call when ASJobRestricted is set.
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.ASJobRestricted] != null)
                    ASJobRestricted?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ASJobRestricted) && ExportReferenceHandling[TC.JobBase.MemberSchema.ASJobRestricted] != null)
                ASJobRestricted?.Protect(dataProtector);
            // PasswordManagement is gated like every other member. Without a qualifying entry it
            // is left as it is.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.PasswordManagement))
            {
                // There is one call on PasswordManagement when the value qualifies.
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.PasswordManagement] != null)
                    PasswordManagement?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.PasswordManagement) && ExportReferenceHandling[TC.JobBase.MemberSchema.PasswordManagement] != null)
                PasswordManagement?.Protect(dataProtector);
            // this.CndJobExecuted is the last member handled. A throw anywhere above means it is
            // never reached.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.CndJobExecuted))
            {
                // There is one call when the value qualifies and this.CndJobExecuted is set.
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.CndJobExecuted] != null)
                    this.CndJobExecuted?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.CndJobExecuted) && ExportReferenceHandling[TC.JobBase.MemberSchema.CndJobExecuted] != null)
                this.CndJobExecuted?.Protect(dataProtector);
        }
    }
}
