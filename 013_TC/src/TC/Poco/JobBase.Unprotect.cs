/*
 * Unlocks, through the given data protector, each referenced sub-object and each element of each
 * referenced list on a job, but only for members whose schema key is selected in
 * ImportReferenceHandling or, when that map lacks the key, in ExportReferenceHandling with a
 * non-null value. One JobBase carries the properties of every job type, so this single override
 * walks keys from many MemberSchema classes in a fixed sequence of independent blocks. The method
 * only reads the two maps, and it dereferences both directly, so both must exist before it is
 * called. Two calls, UnprotectPrivateKey and UnprotectConnectionString, run on every invocation
 * whatever the maps contain. The method returns nothing, so a caller cannot tell from it which
 * members were actually unlocked.
 */
namespace TC.Poco
{
    using OBDALIA.Poco;
    public  partial  class JobBase : SellenorDBEntityTC
    {
        /// <summary>
        /// Unprotects each sub-object and list that this job references, but only for members
        /// listed in the import or export reference handling. The import map is checked first. If a
        /// member's key is in the import map, the export map is not consulted for that member. A
        /// key that is present but whose value is null means the member is skipped, not that it
        /// falls back to export. Members found in neither map are left protected. Each referenced
        /// object handles its own unprotection through its Unprotect call, and null references are
        /// skipped with the null-conditional operator.
        /// </summary>
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            // This is the pattern every block below follows: import entry first, export entry only
            // when the import map lacks the key. If the import key were checked without the else,
            // a member present in both maps would be unprotected twice.
            if (ImportReferenceHandling.ContainsKey(TC.JobWebCryptSMTP.MemberSchema.SMTPServer))
            {
                // The key alone is not enough. A null handling value means the member is
                // registered but not to be transferred, so it stays protected.
                if (ImportReferenceHandling[TC.JobWebCryptSMTP.MemberSchema.SMTPServer] != null)
                {
                    // Example: the import map holds the SMTPServer key with a non-null value and
                    // SMTPServer_SMTPConnection is set, so exactly one Unprotect call happens
                    // here. If the property is null, the null-conditional call does nothing and
                    // the block ends without error.
                    SMTPServer_SMTPConnection?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWebCryptSMTP.MemberSchema.SMTPServer))
            {
                // Reached only when the import map has no SMTPServer key. Example: import has no
                // entry and export maps the key to a non-null value, so the connection is
                // unprotected through this branch. An export entry whose value is null still
                // leaves it protected.
                if (ExportReferenceHandling[TC.JobWebCryptSMTP.MemberSchema.SMTPServer] != null)
                {
                    // The import and export branches exclude each other, so within this block the
                    // connection gets at most one Unprotect call, whichever map supplied the key.
                    SMTPServer_SMTPConnection?.Unprotect(dataProtector);
                }
            }
            // List members are guarded for null before the maps are read, so a missing list skips
            // the member whatever the maps say. A null element inside the list is skipped by the
            // element's null-conditional call.
            if (UrlRegEx != null)
            {
                // The key is looked up only after the list itself has proved non-null. The indexer
                // on the next line runs only after ContainsKey succeeded, so the map is never
                // indexed with an absent key.
                if (ImportReferenceHandling.ContainsKey(TC.JobWDUrlScan.MemberSchema.UrlRegEx))
                {
                    if (ImportReferenceHandling[TC.JobWDUrlScan.MemberSchema.UrlRegEx] != null)
                    {
                        // Example: UrlRegEx holds three entries and the middle one is null. The
                        // loop visits all three in list order and makes two Unprotect calls, one
                        // for each non-null element.
                        foreach (var currentRegEx in UrlRegEx) // if es liefert TC.RegEx
                        {
                            // Each element unlocks itself on its own. An exception thrown by one
                            // call leaves the method at once, so the rest of this list and every
                            // later block stay untouched.
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobWDUrlScan.MemberSchema.UrlRegEx))
                {
                    // This is the same export fallback as for single objects, applied to the whole
                    // list at once: either every non-null element is unprotected or none of them
                    // is.
                    if (ExportReferenceHandling[TC.JobWDUrlScan.MemberSchema.UrlRegEx] != null)
                    {
                        foreach (var currentRegEx in UrlRegEx) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // UrlScan and the antivirus block further down use differently suffixed scanner
            // properties, so each has its own list even though both map to a UsedScanners schema
            // key.
            if (UsedScanners_EPUrlScan != null)
            {
                // This key belongs to the UrlScan schema's UsedScanners member. Only
                // UsedScanners_EPUrlScan is touched here, never the antivirus scanner list handled
                // near the end of the method.
                if (ImportReferenceHandling.ContainsKey(TC.JobWDUrlScan.MemberSchema.UsedScanners))
                {
                    if (ImportReferenceHandling[TC.JobWDUrlScan.MemberSchema.UsedScanners] != null)
                    {
                        // An empty UsedScanners_EPUrlScan list passes the outer null guard, but
                        // the loop body never runs, so no Unprotect call is made.
                        foreach (var currentExternalProgram in UsedScanners_EPUrlScan) // if es liefert TC.ExternalProgram
                        {
                            currentExternalProgram?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobWDUrlScan.MemberSchema.UsedScanners))
                {
                    // Export is read only because the import map has no UsedScanners entry for
                    // this schema. An import entry with a null value would already have ended the
                    // block without reaching here.
                    if (ExportReferenceHandling[TC.JobWDUrlScan.MemberSchema.UsedScanners] != null)
                    {
                        foreach (var currentExternalProgram in UsedScanners_EPUrlScan) // if es liefert TC.ExternalProgram
                        {
                            currentExternalProgram?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // Several job types share a schema member name such as Engine, AttachmentFilter or
            // Options. The backing property is suffixed per job type, so each key unlocks only its
            // own property.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDPdfProtect.MemberSchema.Engine))
            {
                // Reaching this line means the import map contains the PdfProtect Engine key. A
                // null value stored under it keeps Engine_EPPdfAnalyzer protected and, because of
                // the else, also keeps the export map from being read.
                if (ImportReferenceHandling[TC.JobWDPdfProtect.MemberSchema.Engine] != null)
                {
                    // This key unlocks only Engine_EPPdfAnalyzer. Engine_EPOfficeAnalyzer,
                    // Engine_EPPdfCrypt2 and Engine_EPBridgeAzureBlob are each tied to their own
                    // Engine keys further down.
                    Engine_EPPdfAnalyzer?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDPdfProtect.MemberSchema.Engine))
            {
                // Export fallback for the PdfProtect Engine key, checked for a non-null value in
                // the same way as the import side.
                if (ExportReferenceHandling[TC.JobWDPdfProtect.MemberSchema.Engine] != null)
                {
                    Engine_EPPdfAnalyzer?.Unprotect(dataProtector);
                }
            }
            // ASPDFLoadError has a single key in this method, so each call unprotects it at most
            // once, unlike shared members such as ASError or StellentExcerpter.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDPdfProtect.MemberSchema.ASPDFLoadError))
            {
                if (ImportReferenceHandling[TC.JobWDPdfProtect.MemberSchema.ASPDFLoadError] != null)
                {
                    ASPDFLoadError?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDPdfProtect.MemberSchema.ASPDFLoadError))
            {
                if (ExportReferenceHandling[TC.JobWDPdfProtect.MemberSchema.ASPDFLoadError] != null)
                {
                    ASPDFLoadError?.Unprotect(dataProtector);
                }
            }
            // The PdfProtect AttachmentFilter key maps to AttachmentFilter_FPSlamaAttaWDPDFP only.
            // Each job type's attachment filter has its own suffixed property and its own key.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDPdfProtect.MemberSchema.AttachmentFilter))
            {
                if (ImportReferenceHandling[TC.JobWDPdfProtect.MemberSchema.AttachmentFilter] != null)
                {
                    AttachmentFilter_FPSlamaAttaWDPDFP?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDPdfProtect.MemberSchema.AttachmentFilter))
            {
                if (ExportReferenceHandling[TC.JobWDPdfProtect.MemberSchema.AttachmentFilter] != null)
                {
                    AttachmentFilter_FPSlamaAttaWDPDFP?.Unprotect(dataProtector);
                }
            }
            // This ArchiveSlama key unlocks ArchiveSlama_FPSlamaWDPDFPArch, which no other key in
            // this method reaches, so that property gets at most one call.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDPdfProtect.MemberSchema.ArchiveSlama))
            {
                if (ImportReferenceHandling[TC.JobWDPdfProtect.MemberSchema.ArchiveSlama] != null)
                {
                    ArchiveSlama_FPSlamaWDPDFPArch?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDPdfProtect.MemberSchema.ArchiveSlama))
            {
                if (ExportReferenceHandling[TC.JobWDPdfProtect.MemberSchema.ArchiveSlama] != null)
                {
                    ArchiveSlama_FPSlamaWDPDFPArch?.Unprotect(dataProtector);
                }
            }
            // ASSizeRestriction is also reached from the FPSize key below. When both keys are
            // handled, the same object has Unprotect called twice, once per matching key.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDMailSize.MemberSchema.ASSizeRestriction))
            {
                // Example: the MailSize key is only in export with a non-null value, and the
                // FPSize key is only in import with a null value. This block unlocks
                // ASSizeRestriction through export while the FPSize block skips it, so there is
                // one call in total.
                if (ImportReferenceHandling[TC.JobWDMailSize.MemberSchema.ASSizeRestriction] != null)
                {
                    ASSizeRestriction?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDMailSize.MemberSchema.ASSizeRestriction))
            {
                // Export side of the MailSize key. It ignores the FPSize key, which is evaluated
                // separately in its own block.
                if (ExportReferenceHandling[TC.JobWDMailSize.MemberSchema.ASSizeRestriction] != null)
                {
                    ASSizeRestriction?.Unprotect(dataProtector);
                }
            }
            // FPSlamasSize is a different property from FPSlama. This key reaches it only through
            // the FPSize schema, so it gets at most one call.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDFPSize.MemberSchema.FPSlamasSize))
            {
                if (ImportReferenceHandling[TC.JobWDFPSize.MemberSchema.FPSlamasSize] != null)
                {
                    FPSlamasSize?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDFPSize.MemberSchema.FPSlamasSize))
            {
                if (ExportReferenceHandling[TC.JobWDFPSize.MemberSchema.FPSlamasSize] != null)
                {
                    FPSlamasSize?.Unprotect(dataProtector);
                }
            }
            // This is the second path to ASSizeRestriction, keyed by the FPSize schema rather than
            // the MailSize schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDFPSize.MemberSchema.ASSizeRestriction))
            {
                // This block is evaluated independently of the MailSize block, so an entry here
                // takes effect even when the MailSize key is absent from both maps.
                if (ImportReferenceHandling[TC.JobWDFPSize.MemberSchema.ASSizeRestriction] != null)
                {
                    ASSizeRestriction?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDFPSize.MemberSchema.ASSizeRestriction))
            {
                // An export entry under the FPSize key counts only when the import map lacks that
                // same FPSize key. What the MailSize key holds in either map has no bearing here.
                if (ExportReferenceHandling[TC.JobWDFPSize.MemberSchema.ASSizeRestriction] != null)
                {
                    ASSizeRestriction?.Unprotect(dataProtector);
                }
            }
            // FPSlama and ArchiveSlama_FPSlama are also reached from the CWContent keys further
            // down, so one object can be unprotected once per matching key.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDFP.MemberSchema.FPSlama))
            {
                // This is the first of two routes to FPSlama. The CWContent FPSlama key further
                // down can reach the same object again within the same call.
                if (ImportReferenceHandling[TC.JobWDFP.MemberSchema.FPSlama] != null)
                {
                    FPSlama?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDFP.MemberSchema.FPSlama))
            {
                if (ExportReferenceHandling[TC.JobWDFP.MemberSchema.FPSlama] != null)
                {
                    FPSlama?.Unprotect(dataProtector);
                }
            }
            // ASFPRestriction is reached from this key alone, so the WDFP entries in the two maps
            // fully decide its fate.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDFP.MemberSchema.ASFPRestriction))
            {
                if (ImportReferenceHandling[TC.JobWDFP.MemberSchema.ASFPRestriction] != null)
                {
                    ASFPRestriction?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDFP.MemberSchema.ASFPRestriction))
            {
                if (ExportReferenceHandling[TC.JobWDFP.MemberSchema.ASFPRestriction] != null)
                {
                    ASFPRestriction?.Unprotect(dataProtector);
                }
            }
            // ArchiveSlama_FPSlama is shared with the CWContent ArchiveSlama key. The PdfProtect
            // ArchiveSlama key above uses a separate property.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDFP.MemberSchema.ArchiveSlama))
            {
                // Example: the JobWDFP ArchiveSlama key is missing from both maps while the
                // CWContent ArchiveSlama key is in export with a non-null value. This block does
                // nothing and the later one unlocks ArchiveSlama_FPSlama once.
                if (ImportReferenceHandling[TC.JobWDFP.MemberSchema.ArchiveSlama] != null)
                {
                    ArchiveSlama_FPSlama?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDFP.MemberSchema.ArchiveSlama))
            {
                if (ExportReferenceHandling[TC.JobWDFP.MemberSchema.ArchiveSlama] != null)
                {
                    ArchiveSlama_FPSlama?.Unprotect(dataProtector);
                }
            }
            // The CleanMacro Engine key controls only Engine_EPOfficeAnalyzer. It is separate from
            // the PdfProtect Engine key and its analyzer above.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDCleanMacro.MemberSchema.Engine))
            {
                if (ImportReferenceHandling[TC.JobWDCleanMacro.MemberSchema.Engine] != null)
                {
                    Engine_EPOfficeAnalyzer?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDCleanMacro.MemberSchema.Engine))
            {
                if (ExportReferenceHandling[TC.JobWDCleanMacro.MemberSchema.Engine] != null)
                {
                    Engine_EPOfficeAnalyzer?.Unprotect(dataProtector);
                }
            }
            // AttachmentFilter_FPSlamaAttaWDMacro belongs to the CleanMacro key. A PdfProtect
            // AttachmentFilter entry does not unlock it.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDCleanMacro.MemberSchema.AttachmentFilter))
            {
                if (ImportReferenceHandling[TC.JobWDCleanMacro.MemberSchema.AttachmentFilter] != null)
                {
                    AttachmentFilter_FPSlamaAttaWDMacro?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDCleanMacro.MemberSchema.AttachmentFilter))
            {
                if (ExportReferenceHandling[TC.JobWDCleanMacro.MemberSchema.AttachmentFilter] != null)
                {
                    AttachmentFilter_FPSlamaAttaWDMacro?.Unprotect(dataProtector);
                }
            }
            // ASCheckRestricted has a single key, so the outcome depends only on the Checker
            // schema entry in the two maps.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDChecker.MemberSchema.ASCheckRestricted))
            {
                if (ImportReferenceHandling[TC.JobWDChecker.MemberSchema.ASCheckRestricted] != null)
                {
                    ASCheckRestricted?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDChecker.MemberSchema.ASCheckRestricted))
            {
                if (ExportReferenceHandling[TC.JobWDChecker.MemberSchema.ASCheckRestricted] != null)
                {
                    ASCheckRestricted?.Unprotect(dataProtector);
                }
            }
            // ASUserRequest is unlocked at most once, from whichever map holds the key first in
            // import-then-export order.
            if (ImportReferenceHandling.ContainsKey(TC.JobUserRequest.MemberSchema.ASUserRequest))
            {
                if (ImportReferenceHandling[TC.JobUserRequest.MemberSchema.ASUserRequest] != null)
                {
                    ASUserRequest?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobUserRequest.MemberSchema.ASUserRequest))
            {
                if (ExportReferenceHandling[TC.JobUserRequest.MemberSchema.ASUserRequest] != null)
                {
                    ASUserRequest?.Unprotect(dataProtector);
                }
            }
            // Footers is checked before any map is read. When it is null, both maps are ignored
            // for this member and no Unprotect call happens.
            if (Footers != null)
            {
                // The Trailer schema's Footers key decides for the whole list. The maps cannot
                // select or skip individual footer entries.
                if (ImportReferenceHandling.ContainsKey(TC.JobTrailer.MemberSchema.Footers))
                {
                    if (ImportReferenceHandling[TC.JobTrailer.MemberSchema.Footers] != null)
                    {
                        // An empty list is substituted when Footers is null. The outer check
                        // already excludes null, so the loop always runs over the real list here.
                        foreach (var currentTrailerDocument in Footers ?? new System.Collections.Generic.List<TrailerDocument>()) // if es liefert TC.TrailerDocument
                        {
                            // Null footer entries are passed over, and every non-null entry is
                            // unprotected in list order.
                            currentTrailerDocument?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobTrailer.MemberSchema.Footers))
                {
                    // Export fallback for Footers, entered only when the import map lacks the key.
                    if (ExportReferenceHandling[TC.JobTrailer.MemberSchema.Footers] != null)
                    {
                        foreach (var currentTrailerDocument in Footers ?? new System.Collections.Generic.List<TrailerDocument>()) // if es liefert TC.TrailerDocument
                        {
                            currentTrailerDocument?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // ASTrailerSuccess is a single reference under the Trailer schema. A null property
            // ends the block quietly even when a map selects it.
            if (ImportReferenceHandling.ContainsKey(TC.JobTrailer.MemberSchema.ASTrailerSuccess))
            {
                if (ImportReferenceHandling[TC.JobTrailer.MemberSchema.ASTrailerSuccess] != null)
                {
                    ASTrailerSuccess?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobTrailer.MemberSchema.ASTrailerSuccess))
            {
                if (ExportReferenceHandling[TC.JobTrailer.MemberSchema.ASTrailerSuccess] != null)
                {
                    ASTrailerSuccess?.Unprotect(dataProtector);
                }
            }
            // Attachments follows the list pattern. A null list skips both maps, and an empty list
            // runs the key checks but makes no calls.
            if (Attachments != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.JobTrailer.MemberSchema.Attachments))
                {
                    if (ImportReferenceHandling[TC.JobTrailer.MemberSchema.Attachments] != null)
                    {
                        foreach (var currentTrailerAtta in Attachments) // if es liefert TC.TrailerAtta
                        {
                            // Example: two attachments, both non-null, give two Unprotect calls in
                            // list order. If one were null, only the other would be called.
                            currentTrailerAtta?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobTrailer.MemberSchema.Attachments))
                {
                    if (ExportReferenceHandling[TC.JobTrailer.MemberSchema.Attachments] != null)
                    {
                        foreach (var currentTrailerAtta in Attachments) // if es liefert TC.TrailerAtta
                        {
                            currentTrailerAtta?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // Selectors is another list under the Trailer schema, with the same outer null guard
            // as Footers and Attachments.
            if (Selectors != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.JobTrailer.MemberSchema.Selectors))
                {
                    if (ImportReferenceHandling[TC.JobTrailer.MemberSchema.Selectors] != null)
                    {
                        foreach (var currentRegEx in Selectors) // if es liefert TC.RegEx
                        {
                            // Each selector element unlocks itself. The list container is never
                            // passed to the protector.
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobTrailer.MemberSchema.Selectors))
                {
                    if (ExportReferenceHandling[TC.JobTrailer.MemberSchema.Selectors] != null)
                    {
                        foreach (var currentRegEx in Selectors) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // ASTest is keyed by the JobTestBase schema and has no other route in this method.
            if (ImportReferenceHandling.ContainsKey(TC.JobTestBase.MemberSchema.ASTest))
            {
                if (ImportReferenceHandling[TC.JobTestBase.MemberSchema.ASTest] != null)
                {
                    ASTest?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobTestBase.MemberSchema.ASTest))
            {
                if (ExportReferenceHandling[TC.JobTestBase.MemberSchema.ASTest] != null)
                {
                    ASTest?.Unprotect(dataProtector);
                }
            }
            if (CombinedCriteria != null)
            {
                // The CombinedCriteria key controls the entire list of criteria. There is no entry
                // for individual criteria.
                if (ImportReferenceHandling.ContainsKey(TC.JobSpam.MemberSchema.CombinedCriteria))
                {
                    if (ImportReferenceHandling[TC.JobSpam.MemberSchema.CombinedCriteria] != null)
                    {
                        foreach (var currentSpamCritBase in CombinedCriteria) // if es liefert TC.SpamCritBase
                        {
                            // A null criterion is skipped. Whatever a criterion unlocks inside
                            // itself is left to its own Unprotect.
                            currentSpamCritBase?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobSpam.MemberSchema.CombinedCriteria))
                {
                    if (ExportReferenceHandling[TC.JobSpam.MemberSchema.CombinedCriteria] != null)
                    {
                        foreach (var currentSpamCritBase in CombinedCriteria) // if es liefert TC.SpamCritBase
                        {
                            currentSpamCritBase?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            if (DefinitiveCriteria != null)
            {
                // DefinitiveCriteria has its own key, separate from CombinedCriteria, so the two
                // spam lists can be treated differently in the same call.
                if (ImportReferenceHandling.ContainsKey(TC.JobSpam.MemberSchema.DefinitiveCriteria))
                {
                    if (ImportReferenceHandling[TC.JobSpam.MemberSchema.DefinitiveCriteria] != null)
                    {
                        foreach (var currentSpamCritBase in DefinitiveCriteria) // if es liefert TC.SpamCritBase
                        {
                            currentSpamCritBase?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobSpam.MemberSchema.DefinitiveCriteria))
                {
                    if (ExportReferenceHandling[TC.JobSpam.MemberSchema.DefinitiveCriteria] != null)
                    {
                        foreach (var currentSpamCritBase in DefinitiveCriteria) // if es liefert TC.SpamCritBase
                        {
                            currentSpamCritBase?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // ASSpamMedium, ASSpamHigh and ASSpamLow each have their own key. Selecting one of
            // them in a map leaves the other two protected unless they are selected too.
            if (ImportReferenceHandling.ContainsKey(TC.JobSpam.MemberSchema.ASSpamMedium))
            {
                if (ImportReferenceHandling[TC.JobSpam.MemberSchema.ASSpamMedium] != null)
                {
                    ASSpamMedium?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobSpam.MemberSchema.ASSpamMedium))
            {
                if (ExportReferenceHandling[TC.JobSpam.MemberSchema.ASSpamMedium] != null)
                {
                    ASSpamMedium?.Unprotect(dataProtector);
                }
            }
            // Example: both import and export hold ASSpamHigh with non-null values. Only the
            // import branch runs, so ASSpamHigh gets one call.
            if (ImportReferenceHandling.ContainsKey(TC.JobSpam.MemberSchema.ASSpamHigh))
            {
                if (ImportReferenceHandling[TC.JobSpam.MemberSchema.ASSpamHigh] != null)
                {
                    ASSpamHigh?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobSpam.MemberSchema.ASSpamHigh))
            {
                if (ExportReferenceHandling[TC.JobSpam.MemberSchema.ASSpamHigh] != null)
                {
                    ASSpamHigh?.Unprotect(dataProtector);
                }
            }
            // ASSpamLow depends solely on its own Spam schema key.
            if (ImportReferenceHandling.ContainsKey(TC.JobSpam.MemberSchema.ASSpamLow))
            {
                if (ImportReferenceHandling[TC.JobSpam.MemberSchema.ASSpamLow] != null)
                {
                    ASSpamLow?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobSpam.MemberSchema.ASSpamLow))
            {
                if (ExportReferenceHandling[TC.JobSpam.MemberSchema.ASSpamLow] != null)
                {
                    ASSpamLow?.Unprotect(dataProtector);
                }
            }
            // RegExSender, RegExRecipients, RegExHeaders and RegExBodies are reached from both the
            // SimpleAction keys here and the CWAddress keys further down. Each matching key walks
            // the same list again.
            if (RegExSender != null)
            {
                // This is the SimpleAction route for RegExSender. The CWAddress key later can walk
                // the same list a second time.
                if (ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExSender))
                {
                    if (ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExSender] != null)
                    {
                        foreach (var currentRegEx in RegExSender) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExSender))
                {
                    if (ExportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExSender] != null)
                    {
                        foreach (var currentRegEx in RegExSender) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            if (RegExRecipients != null)
            {
                // RegExRecipients is the second of the four regex lists shared with the CWAddress
                // schema. The outer null guard applies to both routes.
                if (ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExRecipients))
                {
                    if (ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExRecipients] != null)
                    {
                        foreach (var currentRegEx in RegExRecipients) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExRecipients))
                {
                    if (ExportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExRecipients] != null)
                    {
                        foreach (var currentRegEx in RegExRecipients) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            if (RegExHeaders != null)
            {
                // RegExHeaders is examined under the SimpleAction key here. Its CWAddress key is
                // evaluated separately and can unlock it again.
                if (ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExHeaders))
                {
                    if (ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExHeaders] != null)
                    {
                        foreach (var currentRegEx in RegExHeaders) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExHeaders))
                {
                    if (ExportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExHeaders] != null)
                    {
                        foreach (var currentRegEx in RegExHeaders) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            if (RegExBodies != null)
            {
                // Example: RegExBodies has four non-null entries and is selected by both the
                // SimpleAction and the CWAddress key, so it receives eight Unprotect calls in
                // total, four per walk.
                if (ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExBodies))
                {
                    if (ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExBodies] != null)
                    {
                        foreach (var currentRegEx in RegExBodies) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExBodies))
                {
                    if (ExportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExBodies] != null)
                    {
                        foreach (var currentRegEx in RegExBodies) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // ASDone is also reached from the PDFCrypt ASDone key, so it can be unprotected once
            // per matching key.
            if (ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.ASDone))
            {
                // This is the first route to ASDone. The PDFCrypt ASDone key below is the second,
                // and each is evaluated on its own.
                if (ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.ASDone] != null)
                {
                    ASDone?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.ASDone))
            {
                if (ExportReferenceHandling[TC.JobSimpleAction.MemberSchema.ASDone] != null)
                {
                    ASDone?.Unprotect(dataProtector);
                }
            }
            // Callback is a single reference reached only through the SimpleAction schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.Callback))
            {
                if (ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.Callback] != null)
                {
                    Callback?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.Callback))
            {
                if (ExportReferenceHandling[TC.JobSimpleAction.MemberSchema.Callback] != null)
                {
                    Callback?.Unprotect(dataProtector);
                }
            }
            // AttaSelector is handled as one object, not as a list, so it is passed straight to
            // its own Unprotect.
            if (ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.AttaSelector))
            {
                if (ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.AttaSelector] != null)
                {
                    AttaSelector?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.AttaSelector))
            {
                if (ExportReferenceHandling[TC.JobSimpleAction.MemberSchema.AttaSelector] != null)
                {
                    AttaSelector?.Unprotect(dataProtector);
                }
            }
            // RegExAttaContent is a list keyed only by the SimpleAction schema, so each call walks
            // it at most once.
            if (RegExAttaContent != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExAttaContent))
                {
                    if (ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExAttaContent] != null)
                    {
                        foreach (var currentRegEx in RegExAttaContent) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExAttaContent))
                {
                    if (ExportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExAttaContent] != null)
                    {
                        foreach (var currentRegEx in RegExAttaContent) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // RegExAttaName follows the same single-route list pattern as RegExAttaContent.
            if (RegExAttaName != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExAttaName))
                {
                    if (ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExAttaName] != null)
                    {
                        foreach (var currentRegEx in RegExAttaName) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExAttaName))
                {
                    if (ExportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExAttaName] != null)
                    {
                        foreach (var currentRegEx in RegExAttaName) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // StellentExcerpter is shared by the SimpleAction, CWCreditCard and CWContent keys. Up
            // to three Unprotect calls can hit the same object.
            if (ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.StellentExcerpter))
            {
                // Example: the SimpleAction and CWContent StellentExcerpter keys are both in
                // import with non-null values, and the CWCreditCard key is absent from both maps.
                // StellentExcerpter then receives two calls.
                if (ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.StellentExcerpter] != null)
                {
                    StellentExcerpter?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.StellentExcerpter))
            {
                if (ExportReferenceHandling[TC.JobSimpleAction.MemberSchema.StellentExcerpter] != null)
                {
                    StellentExcerpter?.Unprotect(dataProtector);
                }
            }
            // The SharePoint EP key unlocks EP_EPSharePoint. The other EP keys map to their own
            // suffixed properties.
            if (ImportReferenceHandling.ContainsKey(TC.JobSharePoint.MemberSchema.EP))
            {
                if (ImportReferenceHandling[TC.JobSharePoint.MemberSchema.EP] != null)
                {
                    EP_EPSharePoint?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobSharePoint.MemberSchema.EP))
            {
                if (ExportReferenceHandling[TC.JobSharePoint.MemberSchema.EP] != null)
                {
                    EP_EPSharePoint?.Unprotect(dataProtector);
                }
            }
            // ASSPSuccess and ASSPFailure have separate keys, so the success and failure
            // references are selected independently.
            if (ImportReferenceHandling.ContainsKey(TC.JobSharePoint.MemberSchema.ASSPSuccess))
            {
                if (ImportReferenceHandling[TC.JobSharePoint.MemberSchema.ASSPSuccess] != null)
                {
                    ASSPSuccess?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobSharePoint.MemberSchema.ASSPSuccess))
            {
                if (ExportReferenceHandling[TC.JobSharePoint.MemberSchema.ASSPSuccess] != null)
                {
                    ASSPSuccess?.Unprotect(dataProtector);
                }
            }
            // ASSPFailure is reached only by its SharePoint key. Selecting ASSPSuccess does not
            // unlock it.
            if (ImportReferenceHandling.ContainsKey(TC.JobSharePoint.MemberSchema.ASSPFailure))
            {
                if (ImportReferenceHandling[TC.JobSharePoint.MemberSchema.ASSPFailure] != null)
                {
                    ASSPFailure?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobSharePoint.MemberSchema.ASSPFailure))
            {
                if (ExportReferenceHandling[TC.JobSharePoint.MemberSchema.ASSPFailure] != null)
                {
                    ASSPFailure?.Unprotect(dataProtector);
                }
            }
            // KeyValueMap is a list under the SharePoint schema. CustomFieldMappings, walked in
            // the ConnectWorkflow section, is a different list.
            if (KeyValueMap != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.JobSharePoint.MemberSchema.KeyValueMap))
                {
                    if (ImportReferenceHandling[TC.JobSharePoint.MemberSchema.KeyValueMap] != null)
                    {
                        foreach (var currentKeyValueMap in KeyValueMap) // if es liefert TC.KeyValueMap
                        {
                            // Each map entry is unlocked in list order, and null entries are
                            // skipped.
                            currentKeyValueMap?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobSharePoint.MemberSchema.KeyValueMap))
                {
                    if (ExportReferenceHandling[TC.JobSharePoint.MemberSchema.KeyValueMap] != null)
                    {
                        foreach (var currentKeyValueMap in KeyValueMap) // if es liefert TC.KeyValueMap
                        {
                            currentKeyValueMap?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // AttachmentFilter_FPSlamaAttaSP is the SharePoint attachment filter and is tied to
            // this key alone.
            if (ImportReferenceHandling.ContainsKey(TC.JobSharePoint.MemberSchema.AttachmentFilter))
            {
                if (ImportReferenceHandling[TC.JobSharePoint.MemberSchema.AttachmentFilter] != null)
                {
                    AttachmentFilter_FPSlamaAttaSP?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobSharePoint.MemberSchema.AttachmentFilter))
            {
                if (ExportReferenceHandling[TC.JobSharePoint.MemberSchema.AttachmentFilter] != null)
                {
                    AttachmentFilter_FPSlamaAttaSP?.Unprotect(dataProtector);
                }
            }
            // The JobSafe AttachmentCondition key unlocks AttachmentCondition_FPSlamaAttaSafe. The
            // AttachmentCondition keys of PdfCrypt2 and the DLP jobs point at other suffixed
            // properties.
            if (ImportReferenceHandling.ContainsKey(TC.JobSafe.MemberSchema.AttachmentCondition))
            {
                if (ImportReferenceHandling[TC.JobSafe.MemberSchema.AttachmentCondition] != null)
                {
                    AttachmentCondition_FPSlamaAttaSafe?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobSafe.MemberSchema.AttachmentCondition))
            {
                if (ExportReferenceHandling[TC.JobSafe.MemberSchema.AttachmentCondition] != null)
                {
                    AttachmentCondition_FPSlamaAttaSafe?.Unprotect(dataProtector);
                }
            }
            // SafeDatabase is reached only through the Safe schema. RetainDatabase under
            // ClerkJournal is a separate property.
            if (ImportReferenceHandling.ContainsKey(TC.JobSafe.MemberSchema.SafeDatabase))
            {
                if (ImportReferenceHandling[TC.JobSafe.MemberSchema.SafeDatabase] != null)
                {
                    SafeDatabase?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobSafe.MemberSchema.SafeDatabase))
            {
                if (ExportReferenceHandling[TC.JobSafe.MemberSchema.SafeDatabase] != null)
                {
                    SafeDatabase?.Unprotect(dataProtector);
                }
            }
            // The RichtextToMime success and error references have separate keys and are decided
            // one at a time.
            if (ImportReferenceHandling.ContainsKey(TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeSuccess))
            {
                if (ImportReferenceHandling[TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeSuccess] != null)
                {
                    ASRichTextToMimeSuccess?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeSuccess))
            {
                if (ExportReferenceHandling[TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeSuccess] != null)
                {
                    ASRichTextToMimeSuccess?.Unprotect(dataProtector);
                }
            }
            // ASRichTextToMimeError depends on this key alone. The success block above has no
            // effect on it.
            if (ImportReferenceHandling.ContainsKey(TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeError))
            {
                if (ImportReferenceHandling[TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeError] != null)
                {
                    ASRichTextToMimeError?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeError))
            {
                if (ExportReferenceHandling[TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeError] != null)
                {
                    ASRichTextToMimeError?.Unprotect(dataProtector);
                }
            }
            // ASRPostSuccess is reached only through the RPost schema key.
            if (ImportReferenceHandling.ContainsKey(TC.JobRPost.MemberSchema.ASRPostSuccess))
            {
                if (ImportReferenceHandling[TC.JobRPost.MemberSchema.ASRPostSuccess] != null)
                {
                    ASRPostSuccess?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobRPost.MemberSchema.ASRPostSuccess))
            {
                if (ExportReferenceHandling[TC.JobRPost.MemberSchema.ASRPostSuccess] != null)
                {
                    ASRPostSuccess?.Unprotect(dataProtector);
                }
            }
            // The RemoteProcess Connection key unlocks Connection. SMTPServer_SMTPConnection at
            // the top is a different property reached by a different key.
            if (ImportReferenceHandling.ContainsKey(TC.JobRemoteProcess.MemberSchema.Connection))
            {
                if (ImportReferenceHandling[TC.JobRemoteProcess.MemberSchema.Connection] != null)
                {
                    Connection?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobRemoteProcess.MemberSchema.Connection))
            {
                if (ExportReferenceHandling[TC.JobRemoteProcess.MemberSchema.Connection] != null)
                {
                    Connection?.Unprotect(dataProtector);
                }
            }
            // ActionSuccess, ActionRestricted and ActionError follow one another, each with its
            // own key, so any subset of the three can be unlocked.
            if (ImportReferenceHandling.ContainsKey(TC.JobRemoteProcess.MemberSchema.ActionSuccess))
            {
                if (ImportReferenceHandling[TC.JobRemoteProcess.MemberSchema.ActionSuccess] != null)
                {
                    ActionSuccess?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobRemoteProcess.MemberSchema.ActionSuccess))
            {
                if (ExportReferenceHandling[TC.JobRemoteProcess.MemberSchema.ActionSuccess] != null)
                {
                    ActionSuccess?.Unprotect(dataProtector);
                }
            }
            // ActionRestricted depends only on its RemoteProcess key. Its neighbours' entries do
            // not affect it.
            if (ImportReferenceHandling.ContainsKey(TC.JobRemoteProcess.MemberSchema.ActionRestricted))
            {
                if (ImportReferenceHandling[TC.JobRemoteProcess.MemberSchema.ActionRestricted] != null)
                {
                    ActionRestricted?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobRemoteProcess.MemberSchema.ActionRestricted))
            {
                if (ExportReferenceHandling[TC.JobRemoteProcess.MemberSchema.ActionRestricted] != null)
                {
                    ActionRestricted?.Unprotect(dataProtector);
                }
            }
            // ActionError closes the RemoteProcess group and, like the two before it, has no other
            // route in this method.
            if (ImportReferenceHandling.ContainsKey(TC.JobRemoteProcess.MemberSchema.ActionError))
            {
                if (ImportReferenceHandling[TC.JobRemoteProcess.MemberSchema.ActionError] != null)
                {
                    ActionError?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobRemoteProcess.MemberSchema.ActionError))
            {
                if (ExportReferenceHandling[TC.JobRemoteProcess.MemberSchema.ActionError] != null)
                {
                    ActionError?.Unprotect(dataProtector);
                }
            }
            // Engine_EPPdfCrypt2 is reached from the PdfCryptVer, PdfCryptSigEnc and PdfCrypt2
            // Engine keys. Each matching key calls Unprotect on the same property.
            if (ImportReferenceHandling.ContainsKey(TC.JobPdfCryptVer.MemberSchema.Engine))
            {
                // This is the first of three routes to Engine_EPPdfCrypt2. Example: the
                // PdfCryptVer key is in export with a non-null value, the SigEnc key is absent and
                // the PdfCrypt2 key is in import with a non-null value, so the engine gets two
                // calls.
                if (ImportReferenceHandling[TC.JobPdfCryptVer.MemberSchema.Engine] != null)
                {
                    Engine_EPPdfCrypt2?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobPdfCryptVer.MemberSchema.Engine))
            {
                if (ExportReferenceHandling[TC.JobPdfCryptVer.MemberSchema.Engine] != null)
                {
                    Engine_EPPdfCrypt2?.Unprotect(dataProtector);
                }
            }
            // The SigEnc Engine key is evaluated even when the PdfCryptVer block has already
            // unlocked Engine_EPPdfCrypt2.
            if (ImportReferenceHandling.ContainsKey(TC.JobPdfCryptSigEnc.MemberSchema.Engine))
            {
                if (ImportReferenceHandling[TC.JobPdfCryptSigEnc.MemberSchema.Engine] != null)
                {
                    Engine_EPPdfCrypt2?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobPdfCryptSigEnc.MemberSchema.Engine))
            {
                if (ExportReferenceHandling[TC.JobPdfCryptSigEnc.MemberSchema.Engine] != null)
                {
                    Engine_EPPdfCrypt2?.Unprotect(dataProtector);
                }
            }
            // Restrictions is shared with the PdfCrypt2 Restrictions key below.
            if (ImportReferenceHandling.ContainsKey(TC.JobPdfCryptSigEnc.MemberSchema.Restrictions))
            {
                // This is the first route to Restrictions. The PdfCrypt2 Restrictions key further
                // down is evaluated separately.
                if (ImportReferenceHandling[TC.JobPdfCryptSigEnc.MemberSchema.Restrictions] != null)
                {
                    Restrictions?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobPdfCryptSigEnc.MemberSchema.Restrictions))
            {
                if (ExportReferenceHandling[TC.JobPdfCryptSigEnc.MemberSchema.Restrictions] != null)
                {
                    Restrictions?.Unprotect(dataProtector);
                }
            }
            // Third route to Engine_EPPdfCrypt2, this time under the PdfCrypt2 schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobPdfCrypt2.MemberSchema.Engine))
            {
                if (ImportReferenceHandling[TC.JobPdfCrypt2.MemberSchema.Engine] != null)
                {
                    Engine_EPPdfCrypt2?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobPdfCrypt2.MemberSchema.Engine))
            {
                if (ExportReferenceHandling[TC.JobPdfCrypt2.MemberSchema.Engine] != null)
                {
                    Engine_EPPdfCrypt2?.Unprotect(dataProtector);
                }
            }
            // ResultMailBody is reached only through the PdfCrypt2 key.
            if (ImportReferenceHandling.ContainsKey(TC.JobPdfCrypt2.MemberSchema.ResultMailBody))
            {
                if (ImportReferenceHandling[TC.JobPdfCrypt2.MemberSchema.ResultMailBody] != null)
                {
                    ResultMailBody?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobPdfCrypt2.MemberSchema.ResultMailBody))
            {
                if (ExportReferenceHandling[TC.JobPdfCrypt2.MemberSchema.ResultMailBody] != null)
                {
                    ResultMailBody?.Unprotect(dataProtector);
                }
            }
            // Header likewise has a single PdfCrypt2 key and no other route.
            if (ImportReferenceHandling.ContainsKey(TC.JobPdfCrypt2.MemberSchema.Header))
            {
                if (ImportReferenceHandling[TC.JobPdfCrypt2.MemberSchema.Header] != null)
                {
                    Header?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobPdfCrypt2.MemberSchema.Header))
            {
                if (ExportReferenceHandling[TC.JobPdfCrypt2.MemberSchema.Header] != null)
                {
                    Header?.Unprotect(dataProtector);
                }
            }
            // AttachmentCondition_FPSlamaAttaPdfC2 belongs to this key only.
            if (ImportReferenceHandling.ContainsKey(TC.JobPdfCrypt2.MemberSchema.AttachmentCondition))
            {
                if (ImportReferenceHandling[TC.JobPdfCrypt2.MemberSchema.AttachmentCondition] != null)
                {
                    AttachmentCondition_FPSlamaAttaPdfC2?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobPdfCrypt2.MemberSchema.AttachmentCondition))
            {
                if (ExportReferenceHandling[TC.JobPdfCrypt2.MemberSchema.AttachmentCondition] != null)
                {
                    AttachmentCondition_FPSlamaAttaPdfC2?.Unprotect(dataProtector);
                }
            }
            // Second route to Restrictions. Example: the SigEnc key is absent from both maps and
            // the PdfCrypt2 key is in import with a null value, so Restrictions gets no call at
            // all.
            if (ImportReferenceHandling.ContainsKey(TC.JobPdfCrypt2.MemberSchema.Restrictions))
            {
                if (ImportReferenceHandling[TC.JobPdfCrypt2.MemberSchema.Restrictions] != null)
                {
                    Restrictions?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobPdfCrypt2.MemberSchema.Restrictions))
            {
                if (ExportReferenceHandling[TC.JobPdfCrypt2.MemberSchema.Restrictions] != null)
                {
                    Restrictions?.Unprotect(dataProtector);
                }
            }
            // MyEPPDFCrypt is reached only through the PDFCrypt schema. It is not one of the
            // routes to Engine_EPPdfCrypt2.
            if (ImportReferenceHandling.ContainsKey(TC.JobPDFCrypt.MemberSchema.MyEPPDFCrypt))
            {
                if (ImportReferenceHandling[TC.JobPDFCrypt.MemberSchema.MyEPPDFCrypt] != null)
                {
                    MyEPPDFCrypt?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobPDFCrypt.MemberSchema.MyEPPDFCrypt))
            {
                if (ExportReferenceHandling[TC.JobPDFCrypt.MemberSchema.MyEPPDFCrypt] != null)
                {
                    MyEPPDFCrypt?.Unprotect(dataProtector);
                }
            }
            // Second route to ASDone. Together with the SimpleAction route above, it can produce
            // two calls on the same object.
            if (ImportReferenceHandling.ContainsKey(TC.JobPDFCrypt.MemberSchema.ASDone))
            {
                if (ImportReferenceHandling[TC.JobPDFCrypt.MemberSchema.ASDone] != null)
                {
                    ASDone?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobPDFCrypt.MemberSchema.ASDone))
            {
                if (ExportReferenceHandling[TC.JobPDFCrypt.MemberSchema.ASDone] != null)
                {
                    ASDone?.Unprotect(dataProtector);
                }
            }
            // ASError is shared by the PDFCrypt, Crypt and Archive keys, so the same object can be
            // unprotected up to three times.
            if (ImportReferenceHandling.ContainsKey(TC.JobPDFCrypt.MemberSchema.ASError))
            {
                // This is the first of three routes to ASError. The Crypt and Archive keys follow
                // later.
                if (ImportReferenceHandling[TC.JobPDFCrypt.MemberSchema.ASError] != null)
                {
                    ASError?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobPDFCrypt.MemberSchema.ASError))
            {
                if (ExportReferenceHandling[TC.JobPDFCrypt.MemberSchema.ASError] != null)
                {
                    ASError?.Unprotect(dataProtector);
                }
            }
            // RecipientList is passed to Unprotect as a single object, not walked element by
            // element like the guarded lists.
            if (ImportReferenceHandling.ContainsKey(TC.JobJournaling.MemberSchema.RecipientList))
            {
                if (ImportReferenceHandling[TC.JobJournaling.MemberSchema.RecipientList] != null)
                {
                    RecipientList?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobJournaling.MemberSchema.RecipientList))
            {
                if (ExportReferenceHandling[TC.JobJournaling.MemberSchema.RecipientList] != null)
                {
                    RecipientList?.Unprotect(dataProtector);
                }
            }
            // The IDGard EP key unlocks EP_EPIDGard only.
            if (ImportReferenceHandling.ContainsKey(TC.JobIDGard.MemberSchema.EP))
            {
                if (ImportReferenceHandling[TC.JobIDGard.MemberSchema.EP] != null)
                {
                    EP_EPIDGard?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobIDGard.MemberSchema.EP))
            {
                if (ExportReferenceHandling[TC.JobIDGard.MemberSchema.EP] != null)
                {
                    EP_EPIDGard?.Unprotect(dataProtector);
                }
            }
            // ASIDGSuccess depends on its IDGard key alone.
            if (ImportReferenceHandling.ContainsKey(TC.JobIDGard.MemberSchema.ASIDGSuccess))
            {
                if (ImportReferenceHandling[TC.JobIDGard.MemberSchema.ASIDGSuccess] != null)
                {
                    ASIDGSuccess?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobIDGard.MemberSchema.ASIDGSuccess))
            {
                if (ExportReferenceHandling[TC.JobIDGard.MemberSchema.ASIDGSuccess] != null)
                {
                    ASIDGSuccess?.Unprotect(dataProtector);
                }
            }
            // ASIDGFailure is selected independently of ASIDGSuccess.
            if (ImportReferenceHandling.ContainsKey(TC.JobIDGard.MemberSchema.ASIDGFailure))
            {
                if (ImportReferenceHandling[TC.JobIDGard.MemberSchema.ASIDGFailure] != null)
                {
                    ASIDGFailure?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobIDGard.MemberSchema.ASIDGFailure))
            {
                if (ExportReferenceHandling[TC.JobIDGard.MemberSchema.ASIDGFailure] != null)
                {
                    ASIDGFailure?.Unprotect(dataProtector);
                }
            }
            // AttachmentFilter_FPSlamaAttaIDG is the IDGard attachment filter, reached by this key
            // alone.
            if (ImportReferenceHandling.ContainsKey(TC.JobIDGard.MemberSchema.AttachmentFilter))
            {
                if (ImportReferenceHandling[TC.JobIDGard.MemberSchema.AttachmentFilter] != null)
                {
                    AttachmentFilter_FPSlamaAttaIDG?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobIDGard.MemberSchema.AttachmentFilter))
            {
                if (ExportReferenceHandling[TC.JobIDGard.MemberSchema.AttachmentFilter] != null)
                {
                    AttachmentFilter_FPSlamaAttaIDG?.Unprotect(dataProtector);
                }
            }
            // Variables is a list keyed by the ExtractVariable schema. A null list makes both maps
            // irrelevant for it.
            if (Variables != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.JobExtractVariable.MemberSchema.Variables))
                {
                    if (ImportReferenceHandling[TC.JobExtractVariable.MemberSchema.Variables] != null)
                    {
                        foreach (var currentRegEx in Variables) // if es liefert TC.RegEx
                        {
                            // Each variable element is unlocked on its own, and null entries are
                            // skipped.
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobExtractVariable.MemberSchema.Variables))
                {
                    if (ExportReferenceHandling[TC.JobExtractVariable.MemberSchema.Variables] != null)
                    {
                        foreach (var currentRegEx in Variables) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // The DLPReview AttachmentCondition key maps to AttachmentCondition_FPSlamaAttaDLPRev,
            // which is distinct from the DLPCollect and DLPAnalyse conditions that follow.
            if (ImportReferenceHandling.ContainsKey(TC.JobDLPReview.MemberSchema.AttachmentCondition))
            {
                if (ImportReferenceHandling[TC.JobDLPReview.MemberSchema.AttachmentCondition] != null)
                {
                    AttachmentCondition_FPSlamaAttaDLPRev?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobDLPReview.MemberSchema.AttachmentCondition))
            {
                if (ExportReferenceHandling[TC.JobDLPReview.MemberSchema.AttachmentCondition] != null)
                {
                    AttachmentCondition_FPSlamaAttaDLPRev?.Unprotect(dataProtector);
                }
            }
            // AttachmentCondition_FPSlamaAttaDLPCol is reached only by the DLPCollect key.
            if (ImportReferenceHandling.ContainsKey(TC.JobDLPCollect.MemberSchema.AttachmentCondition))
            {
                if (ImportReferenceHandling[TC.JobDLPCollect.MemberSchema.AttachmentCondition] != null)
                {
                    AttachmentCondition_FPSlamaAttaDLPCol?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobDLPCollect.MemberSchema.AttachmentCondition))
            {
                if (ExportReferenceHandling[TC.JobDLPCollect.MemberSchema.AttachmentCondition] != null)
                {
                    AttachmentCondition_FPSlamaAttaDLPCol?.Unprotect(dataProtector);
                }
            }
            // CollectConfig is shared by the DLPCollect and DLPAnalyse keys.
            if (ImportReferenceHandling.ContainsKey(TC.JobDLPCollect.MemberSchema.CollectConfig))
            {
                // This is the first route to CollectConfig. The DLPAnalyse CollectConfig block
                // below can unlock it again.
                if (ImportReferenceHandling[TC.JobDLPCollect.MemberSchema.CollectConfig] != null)
                {
                    CollectConfig?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobDLPCollect.MemberSchema.CollectConfig))
            {
                if (ExportReferenceHandling[TC.JobDLPCollect.MemberSchema.CollectConfig] != null)
                {
                    CollectConfig?.Unprotect(dataProtector);
                }
            }
            // AttachmentCondition_FPSlamaAttaDLPAna is handled under the DLPAnalyse schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobDLPAnalyse.MemberSchema.AttachmentCondition))
            {
                if (ImportReferenceHandling[TC.JobDLPAnalyse.MemberSchema.AttachmentCondition] != null)
                {
                    AttachmentCondition_FPSlamaAttaDLPAna?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobDLPAnalyse.MemberSchema.AttachmentCondition))
            {
                if (ExportReferenceHandling[TC.JobDLPAnalyse.MemberSchema.AttachmentCondition] != null)
                {
                    AttachmentCondition_FPSlamaAttaDLPAna?.Unprotect(dataProtector);
                }
            }
            // Second route to CollectConfig. Example: the DLPCollect key is in import with a null
            // value and the DLPAnalyse key is in export with a non-null value, so there is one
            // call, from this block.
            if (ImportReferenceHandling.ContainsKey(TC.JobDLPAnalyse.MemberSchema.CollectConfig))
            {
                if (ImportReferenceHandling[TC.JobDLPAnalyse.MemberSchema.CollectConfig] != null)
                {
                    CollectConfig?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobDLPAnalyse.MemberSchema.CollectConfig))
            {
                if (ExportReferenceHandling[TC.JobDLPAnalyse.MemberSchema.CollectConfig] != null)
                {
                    CollectConfig?.Unprotect(dataProtector);
                }
            }
            // AnalyseCriteria is a list under DLPAnalyse. The spam criteria lists earlier are
            // unrelated to it.
            if (AnalyseCriteria != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.JobDLPAnalyse.MemberSchema.AnalyseCriteria))
                {
                    if (ImportReferenceHandling[TC.JobDLPAnalyse.MemberSchema.AnalyseCriteria] != null)
                    {
                        foreach (var currentDLPCritBase in AnalyseCriteria) // if es liefert TC.DLPCritBase
                        {
                            // Null criteria are skipped, and every other entry is unlocked in list
                            // order.
                            currentDLPCritBase?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobDLPAnalyse.MemberSchema.AnalyseCriteria))
                {
                    if (ExportReferenceHandling[TC.JobDLPAnalyse.MemberSchema.AnalyseCriteria] != null)
                    {
                        foreach (var currentDLPCritBase in AnalyseCriteria) // if es liefert TC.DLPCritBase
                        {
                            currentDLPCritBase?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // ASDLPAUnrestricted has a single DLPAnalyse key.
            if (ImportReferenceHandling.ContainsKey(TC.JobDLPAnalyse.MemberSchema.ASDLPAUnrestricted))
            {
                if (ImportReferenceHandling[TC.JobDLPAnalyse.MemberSchema.ASDLPAUnrestricted] != null)
                {
                    ASDLPAUnrestricted?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobDLPAnalyse.MemberSchema.ASDLPAUnrestricted))
            {
                if (ExportReferenceHandling[TC.JobDLPAnalyse.MemberSchema.ASDLPAUnrestricted] != null)
                {
                    ASDLPAUnrestricted?.Unprotect(dataProtector);
                }
            }
            // ASDLPAWarning is decided separately from ASDLPAUnrestricted.
            if (ImportReferenceHandling.ContainsKey(TC.JobDLPAnalyse.MemberSchema.ASDLPAWarning))
            {
                if (ImportReferenceHandling[TC.JobDLPAnalyse.MemberSchema.ASDLPAWarning] != null)
                {
                    ASDLPAWarning?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobDLPAnalyse.MemberSchema.ASDLPAWarning))
            {
                if (ExportReferenceHandling[TC.JobDLPAnalyse.MemberSchema.ASDLPAWarning] != null)
                {
                    ASDLPAWarning?.Unprotect(dataProtector);
                }
            }
            // ASProbable is the first of four DlpAi references, each decided by its own key.
            if (ImportReferenceHandling.ContainsKey(TC.JobDlpAi.MemberSchema.ASProbable))
            {
                if (ImportReferenceHandling[TC.JobDlpAi.MemberSchema.ASProbable] != null)
                {
                    ASProbable?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobDlpAi.MemberSchema.ASProbable))
            {
                if (ExportReferenceHandling[TC.JobDlpAi.MemberSchema.ASProbable] != null)
                {
                    ASProbable?.Unprotect(dataProtector);
                }
            }
            // Classifier is reached only through the DlpAi key. Classificator under the CoRE
            // schema is a different property.
            if (ImportReferenceHandling.ContainsKey(TC.JobDlpAi.MemberSchema.Classifier))
            {
                if (ImportReferenceHandling[TC.JobDlpAi.MemberSchema.Classifier] != null)
                {
                    Classifier?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobDlpAi.MemberSchema.Classifier))
            {
                if (ExportReferenceHandling[TC.JobDlpAi.MemberSchema.Classifier] != null)
                {
                    Classifier?.Unprotect(dataProtector);
                }
            }
            // Guardrail has no route other than this DlpAi key.
            if (ImportReferenceHandling.ContainsKey(TC.JobDlpAi.MemberSchema.Guardrail))
            {
                if (ImportReferenceHandling[TC.JobDlpAi.MemberSchema.Guardrail] != null)
                {
                    Guardrail?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobDlpAi.MemberSchema.Guardrail))
            {
                if (ExportReferenceHandling[TC.JobDlpAi.MemberSchema.Guardrail] != null)
                {
                    Guardrail?.Unprotect(dataProtector);
                }
            }
            // UsedPrompt closes the DlpAi group and, like the others, gets at most one call.
            if (ImportReferenceHandling.ContainsKey(TC.JobDlpAi.MemberSchema.UsedPrompt))
            {
                if (ImportReferenceHandling[TC.JobDlpAi.MemberSchema.UsedPrompt] != null)
                {
                    UsedPrompt?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobDlpAi.MemberSchema.UsedPrompt))
            {
                if (ExportReferenceHandling[TC.JobDlpAi.MemberSchema.UsedPrompt] != null)
                {
                    UsedPrompt?.Unprotect(dataProtector);
                }
            }
            // The private key is unprotected unconditionally, before the remaining blocks and
            // outside the import and export maps, so it is unlocked on every call of this method.
            // Whether it applies to this job is decided inside that method.
            UnprotectPrivateKey(dataProtector);
            // FileSelector is reached only through the Decompression schema key.
            if (ImportReferenceHandling.ContainsKey(TC.JobDecompression.MemberSchema.FileSelector))
            {
                if (ImportReferenceHandling[TC.JobDecompression.MemberSchema.FileSelector] != null)
                {
                    FileSelector?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobDecompression.MemberSchema.FileSelector))
            {
                if (ExportReferenceHandling[TC.JobDecompression.MemberSchema.FileSelector] != null)
                {
                    FileSelector?.Unprotect(dataProtector);
                }
            }
            // The Decompression Options key unlocks Options_DecompressionOptions. The CreditCard,
            // ConvertToPDF and Compression Options keys each have their own suffixed property.
            if (ImportReferenceHandling.ContainsKey(TC.JobDecompression.MemberSchema.Options))
            {
                if (ImportReferenceHandling[TC.JobDecompression.MemberSchema.Options] != null)
                {
                    Options_DecompressionOptions?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobDecompression.MemberSchema.Options))
            {
                if (ExportReferenceHandling[TC.JobDecompression.MemberSchema.Options] != null)
                {
                    Options_DecompressionOptions?.Unprotect(dataProtector);
                }
            }
            // ASDCCRestriction depends only on its DCC key.
            if (ImportReferenceHandling.ContainsKey(TC.JobDCC.MemberSchema.ASDCCRestriction))
            {
                if (ImportReferenceHandling[TC.JobDCC.MemberSchema.ASDCCRestriction] != null)
                {
                    ASDCCRestriction?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobDCC.MemberSchema.ASDCCRestriction))
            {
                if (ExportReferenceHandling[TC.JobDCC.MemberSchema.ASDCCRestriction] != null)
                {
                    ASDCCRestriction?.Unprotect(dataProtector);
                }
            }
            // DCCProg is the second DCC reference and is decided independently of
            // ASDCCRestriction.
            if (ImportReferenceHandling.ContainsKey(TC.JobDCC.MemberSchema.DCCProg))
            {
                if (ImportReferenceHandling[TC.JobDCC.MemberSchema.DCCProg] != null)
                {
                    DCCProg?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobDCC.MemberSchema.DCCProg))
            {
                if (ExportReferenceHandling[TC.JobDCC.MemberSchema.DCCProg] != null)
                {
                    DCCProg?.Unprotect(dataProtector);
                }
            }
            // ASImageRestriction is reached only through the CWXBlock schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobCWXBlock.MemberSchema.ASImageRestriction))
            {
                if (ImportReferenceHandling[TC.JobCWXBlock.MemberSchema.ASImageRestriction] != null)
                {
                    ASImageRestriction?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCWXBlock.MemberSchema.ASImageRestriction))
            {
                if (ExportReferenceHandling[TC.JobCWXBlock.MemberSchema.ASImageRestriction] != null)
                {
                    ASImageRestriction?.Unprotect(dataProtector);
                }
            }
            // ProgramXBlock has a single CWXBlock key.
            if (ImportReferenceHandling.ContainsKey(TC.JobCWXBlock.MemberSchema.ProgramXBlock))
            {
                if (ImportReferenceHandling[TC.JobCWXBlock.MemberSchema.ProgramXBlock] != null)
                {
                    ProgramXBlock?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCWXBlock.MemberSchema.ProgramXBlock))
            {
                if (ExportReferenceHandling[TC.JobCWXBlock.MemberSchema.ProgramXBlock] != null)
                {
                    ProgramXBlock?.Unprotect(dataProtector);
                }
            }
            // ASRecipientRestriction is reached only through the CWRecipientCount schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobCWRecipientCount.MemberSchema.ASRecipientRestriction))
            {
                if (ImportReferenceHandling[TC.JobCWRecipientCount.MemberSchema.ASRecipientRestriction] != null)
                {
                    ASRecipientRestriction?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCWRecipientCount.MemberSchema.ASRecipientRestriction))
            {
                if (ExportReferenceHandling[TC.JobCWRecipientCount.MemberSchema.ASRecipientRestriction] != null)
                {
                    ASRecipientRestriction?.Unprotect(dataProtector);
                }
            }
            // The CWCreditCard EP key unlocks EP_EPCreditCard only.
            if (ImportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.EP))
            {
                if (ImportReferenceHandling[TC.JobCWCreditCard.MemberSchema.EP] != null)
                {
                    EP_EPCreditCard?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.EP))
            {
                if (ExportReferenceHandling[TC.JobCWCreditCard.MemberSchema.EP] != null)
                {
                    EP_EPCreditCard?.Unprotect(dataProtector);
                }
            }
            // AttachmentSelection has no route other than this CWCreditCard key.
            if (ImportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.AttachmentSelection))
            {
                if (ImportReferenceHandling[TC.JobCWCreditCard.MemberSchema.AttachmentSelection] != null)
                {
                    AttachmentSelection?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.AttachmentSelection))
            {
                if (ExportReferenceHandling[TC.JobCWCreditCard.MemberSchema.AttachmentSelection] != null)
                {
                    AttachmentSelection?.Unprotect(dataProtector);
                }
            }
            // ArchiveExclusion depends only on its CWCreditCard key.
            if (ImportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.ArchiveExclusion))
            {
                if (ImportReferenceHandling[TC.JobCWCreditCard.MemberSchema.ArchiveExclusion] != null)
                {
                    ArchiveExclusion?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.ArchiveExclusion))
            {
                if (ExportReferenceHandling[TC.JobCWCreditCard.MemberSchema.ArchiveExclusion] != null)
                {
                    ArchiveExclusion?.Unprotect(dataProtector);
                }
            }
            // Options_CreditCardOptions is tied to the CWCreditCard Options key. The other Options
            // keys do not reach it.
            if (ImportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.Options))
            {
                if (ImportReferenceHandling[TC.JobCWCreditCard.MemberSchema.Options] != null)
                {
                    Options_CreditCardOptions?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.Options))
            {
                if (ExportReferenceHandling[TC.JobCWCreditCard.MemberSchema.Options] != null)
                {
                    Options_CreditCardOptions?.Unprotect(dataProtector);
                }
            }
            // ASFound is reached only by this key.
            if (ImportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.ASFound))
            {
                if (ImportReferenceHandling[TC.JobCWCreditCard.MemberSchema.ASFound] != null)
                {
                    ASFound?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.ASFound))
            {
                if (ExportReferenceHandling[TC.JobCWCreditCard.MemberSchema.ASFound] != null)
                {
                    ASFound?.Unprotect(dataProtector);
                }
            }
            // Second route to StellentExcerpter. It is evaluated regardless of whether the
            // SimpleAction block already unlocked the object.
            if (ImportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.StellentExcerpter))
            {
                if (ImportReferenceHandling[TC.JobCWCreditCard.MemberSchema.StellentExcerpter] != null)
                {
                    StellentExcerpter?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.StellentExcerpter))
            {
                if (ExportReferenceHandling[TC.JobCWCreditCard.MemberSchema.StellentExcerpter] != null)
                {
                    StellentExcerpter?.Unprotect(dataProtector);
                }
            }
            // ASContentRestriction has a single CWContent key.
            if (ImportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.ASContentRestriction))
            {
                if (ImportReferenceHandling[TC.JobCWContent.MemberSchema.ASContentRestriction] != null)
                {
                    ASContentRestriction?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.ASContentRestriction))
            {
                if (ExportReferenceHandling[TC.JobCWContent.MemberSchema.ASContentRestriction] != null)
                {
                    ASContentRestriction?.Unprotect(dataProtector);
                }
            }
            // This is the second path to ArchiveSlama_FPSlama, after the JobWDFP key.
            if (ImportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.ArchiveSlama))
            {
                // A null import value here stops only this route. ArchiveSlama_FPSlama may still
                // have been unlocked earlier by the JobWDFP block.
                if (ImportReferenceHandling[TC.JobCWContent.MemberSchema.ArchiveSlama] != null)
                {
                    ArchiveSlama_FPSlama?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.ArchiveSlama))
            {
                if (ExportReferenceHandling[TC.JobCWContent.MemberSchema.ArchiveSlama] != null)
                {
                    ArchiveSlama_FPSlama?.Unprotect(dataProtector);
                }
            }
            // This is the second path to FPSlama, after the JobWDFP key.
            if (ImportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.FPSlama))
            {
                // Example: the JobWDFP FPSlama key is in export with a non-null value and this key
                // is absent from both maps, so FPSlama got its single call earlier and nothing
                // happens here.
                if (ImportReferenceHandling[TC.JobCWContent.MemberSchema.FPSlama] != null)
                {
                    FPSlama?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.FPSlama))
            {
                if (ExportReferenceHandling[TC.JobCWContent.MemberSchema.FPSlama] != null)
                {
                    FPSlama?.Unprotect(dataProtector);
                }
            }
            // Third route to StellentExcerpter. All three routes selected with non-null values
            // give three calls on one object.
            if (ImportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.StellentExcerpter))
            {
                if (ImportReferenceHandling[TC.JobCWContent.MemberSchema.StellentExcerpter] != null)
                {
                    StellentExcerpter?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.StellentExcerpter))
            {
                if (ExportReferenceHandling[TC.JobCWContent.MemberSchema.StellentExcerpter] != null)
                {
                    StellentExcerpter?.Unprotect(dataProtector);
                }
            }
            // ForbiddenWordLists is a list keyed by CWContent. A null list skips both maps.
            if (ForbiddenWordLists != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.ForbiddenWordLists))
                {
                    if (ImportReferenceHandling[TC.JobCWContent.MemberSchema.ForbiddenWordLists] != null)
                    {
                        foreach (var currentWordList in ForbiddenWordLists) // if es liefert TC.WordList
                        {
                            // Each word list entry unlocks itself, and null entries are skipped.
                            currentWordList?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.ForbiddenWordLists))
                {
                    if (ExportReferenceHandling[TC.JobCWContent.MemberSchema.ForbiddenWordLists] != null)
                    {
                        foreach (var currentWordList in ForbiddenWordLists) // if es liefert TC.WordList
                        {
                            currentWordList?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // AllowedWordLists has its own key, so it can be unlocked while ForbiddenWordLists
            // stays protected, or the reverse.
            if (AllowedWordLists != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.AllowedWordLists))
                {
                    if (ImportReferenceHandling[TC.JobCWContent.MemberSchema.AllowedWordLists] != null)
                    {
                        foreach (var currentWordList in AllowedWordLists) // if es liefert TC.WordList
                        {
                            currentWordList?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.AllowedWordLists))
                {
                    if (ExportReferenceHandling[TC.JobCWContent.MemberSchema.AllowedWordLists] != null)
                    {
                        foreach (var currentWordList in AllowedWordLists) // if es liefert TC.WordList
                        {
                            currentWordList?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // ASAddressRestriction is reached only through the CWAddress schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.ASAddressRestriction))
            {
                if (ImportReferenceHandling[TC.JobCWAddress.MemberSchema.ASAddressRestriction] != null)
                {
                    ASAddressRestriction?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.ASAddressRestriction))
            {
                if (ExportReferenceHandling[TC.JobCWAddress.MemberSchema.ASAddressRestriction] != null)
                {
                    ASAddressRestriction?.Unprotect(dataProtector);
                }
            }
            // SMTPProbe has a single CWAddress key.
            if (ImportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.SMTPProbe))
            {
                if (ImportReferenceHandling[TC.JobCWAddress.MemberSchema.SMTPProbe] != null)
                {
                    SMTPProbe?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.SMTPProbe))
            {
                if (ExportReferenceHandling[TC.JobCWAddress.MemberSchema.SMTPProbe] != null)
                {
                    SMTPProbe?.Unprotect(dataProtector);
                }
            }
            // These are the same four regex lists as the SimpleAction blocks above, now keyed by
            // the CWAddress schema. When both keys are handled, each list is walked twice.
            if (RegExSender != null)
            {
                // This is the second walk of RegExSender, driven by the CWAddress key and
                // independent of the SimpleAction result above.
                if (ImportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.RegExSender))
                {
                    if (ImportReferenceHandling[TC.JobCWAddress.MemberSchema.RegExSender] != null)
                    {
                        foreach (var currentRegEx in RegExSender) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.RegExSender))
                {
                    if (ExportReferenceHandling[TC.JobCWAddress.MemberSchema.RegExSender] != null)
                    {
                        foreach (var currentRegEx in RegExSender) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            if (RegExRecipients != null)
            {
                // The CWAddress route to RegExRecipients is evaluated even when the SimpleAction
                // route already walked the list.
                if (ImportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.RegExRecipients))
                {
                    if (ImportReferenceHandling[TC.JobCWAddress.MemberSchema.RegExRecipients] != null)
                    {
                        foreach (var currentRegEx in RegExRecipients) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.RegExRecipients))
                {
                    if (ExportReferenceHandling[TC.JobCWAddress.MemberSchema.RegExRecipients] != null)
                    {
                        foreach (var currentRegEx in RegExRecipients) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            if (RegExHeaders != null)
            {
                // The CWAddress route to RegExHeaders keeps the same outer null guard as the first
                // route.
                if (ImportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.RegExHeaders))
                {
                    if (ImportReferenceHandling[TC.JobCWAddress.MemberSchema.RegExHeaders] != null)
                    {
                        foreach (var currentRegEx in RegExHeaders) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.RegExHeaders))
                {
                    if (ExportReferenceHandling[TC.JobCWAddress.MemberSchema.RegExHeaders] != null)
                    {
                        foreach (var currentRegEx in RegExHeaders) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            if (RegExBodies != null)
            {
                // The CWAddress route to RegExBodies is the last of the four repeated regex walks.
                if (ImportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.RegExBodies))
                {
                    if (ImportReferenceHandling[TC.JobCWAddress.MemberSchema.RegExBodies] != null)
                    {
                        foreach (var currentRegEx in RegExBodies) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.RegExBodies))
                {
                    if (ExportReferenceHandling[TC.JobCWAddress.MemberSchema.RegExBodies] != null)
                    {
                        foreach (var currentRegEx in RegExBodies) // if es liefert TC.RegEx
                        {
                            currentRegEx?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // ASCryptProImportFailed is reached only through the CryptProImport schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobCryptProImport.MemberSchema.ASCryptProImportFailed))
            {
                if (ImportReferenceHandling[TC.JobCryptProImport.MemberSchema.ASCryptProImportFailed] != null)
                {
                    ASCryptProImportFailed?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCryptProImport.MemberSchema.ASCryptProImportFailed))
            {
                if (ExportReferenceHandling[TC.JobCryptProImport.MemberSchema.ASCryptProImportFailed] != null)
                {
                    ASCryptProImportFailed?.Unprotect(dataProtector);
                }
            }
            // WinCertEngine has a single CryptProImport key.
            if (ImportReferenceHandling.ContainsKey(TC.JobCryptProImport.MemberSchema.WinCertEngine))
            {
                if (ImportReferenceHandling[TC.JobCryptProImport.MemberSchema.WinCertEngine] != null)
                {
                    WinCertEngine?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCryptProImport.MemberSchema.WinCertEngine))
            {
                if (ExportReferenceHandling[TC.JobCryptProImport.MemberSchema.WinCertEngine] != null)
                {
                    WinCertEngine?.Unprotect(dataProtector);
                }
            }
            // KMSEngine is decided separately from WinCertEngine, so either engine can stay
            // protected while the other is unlocked.
            if (ImportReferenceHandling.ContainsKey(TC.JobCryptProImport.MemberSchema.KMSEngine))
            {
                if (ImportReferenceHandling[TC.JobCryptProImport.MemberSchema.KMSEngine] != null)
                {
                    KMSEngine?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCryptProImport.MemberSchema.KMSEngine))
            {
                if (ExportReferenceHandling[TC.JobCryptProImport.MemberSchema.KMSEngine] != null)
                {
                    KMSEngine?.Unprotect(dataProtector);
                }
            }
            // Config depends only on its CryptProImport key.
            if (ImportReferenceHandling.ContainsKey(TC.JobCryptProImport.MemberSchema.Config))
            {
                if (ImportReferenceHandling[TC.JobCryptProImport.MemberSchema.Config] != null)
                {
                    Config?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCryptProImport.MemberSchema.Config))
            {
                if (ExportReferenceHandling[TC.JobCryptProImport.MemberSchema.Config] != null)
                {
                    Config?.Unprotect(dataProtector);
                }
            }
            // ChannelMap is a list under the CryptOutgoing schema. A null list skips both maps.
            if (ChannelMap != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.JobCryptOutgoing.MemberSchema.ChannelMap))
                {
                    if (ImportReferenceHandling[TC.JobCryptOutgoing.MemberSchema.ChannelMap] != null)
                    {
                        foreach (var currentCryptChannelMap in ChannelMap) // if es liefert TC.CryptChannelMap
                        {
                            // Each channel map entry is unlocked in list order, and null entries
                            // are skipped.
                            currentCryptChannelMap?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobCryptOutgoing.MemberSchema.ChannelMap))
                {
                    if (ExportReferenceHandling[TC.JobCryptOutgoing.MemberSchema.ChannelMap] != null)
                    {
                        foreach (var currentCryptChannelMap in ChannelMap) // if es liefert TC.CryptChannelMap
                        {
                            currentCryptChannelMap?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // ASSuccess is shared with the Archive ASSuccess key.
            if (ImportReferenceHandling.ContainsKey(TC.JobCryptImport.MemberSchema.ASSuccess))
            {
                // This is the first route to ASSuccess. The Archive ASSuccess key near the end can
                // unlock it again.
                if (ImportReferenceHandling[TC.JobCryptImport.MemberSchema.ASSuccess] != null)
                {
                    ASSuccess?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCryptImport.MemberSchema.ASSuccess))
            {
                if (ExportReferenceHandling[TC.JobCryptImport.MemberSchema.ASSuccess] != null)
                {
                    ASSuccess?.Unprotect(dataProtector);
                }
            }
            // ASCryptSuccess is reached only through the Crypt schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobCrypt.MemberSchema.ASCryptSuccess))
            {
                if (ImportReferenceHandling[TC.JobCrypt.MemberSchema.ASCryptSuccess] != null)
                {
                    ASCryptSuccess?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCrypt.MemberSchema.ASCryptSuccess))
            {
                if (ExportReferenceHandling[TC.JobCrypt.MemberSchema.ASCryptSuccess] != null)
                {
                    ASCryptSuccess?.Unprotect(dataProtector);
                }
            }
            // Second route to ASError, evaluated whatever the PDFCrypt block decided.
            if (ImportReferenceHandling.ContainsKey(TC.JobCrypt.MemberSchema.ASError))
            {
                if (ImportReferenceHandling[TC.JobCrypt.MemberSchema.ASError] != null)
                {
                    ASError?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCrypt.MemberSchema.ASError))
            {
                if (ExportReferenceHandling[TC.JobCrypt.MemberSchema.ASError] != null)
                {
                    ASError?.Unprotect(dataProtector);
                }
            }
            // Program has a single Crypt key. RunApplication and ProgramXBlock are different
            // properties.
            if (ImportReferenceHandling.ContainsKey(TC.JobCrypt.MemberSchema.Program))
            {
                if (ImportReferenceHandling[TC.JobCrypt.MemberSchema.Program] != null)
                {
                    Program?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCrypt.MemberSchema.Program))
            {
                if (ExportReferenceHandling[TC.JobCrypt.MemberSchema.Program] != null)
                {
                    Program?.Unprotect(dataProtector);
                }
            }
            // ASCoReRestriction is reached only through the CoRE schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobCoRE.MemberSchema.ASCoReRestriction))
            {
                if (ImportReferenceHandling[TC.JobCoRE.MemberSchema.ASCoReRestriction] != null)
                {
                    ASCoReRestriction?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCoRE.MemberSchema.ASCoReRestriction))
            {
                if (ExportReferenceHandling[TC.JobCoRE.MemberSchema.ASCoReRestriction] != null)
                {
                    ASCoReRestriction?.Unprotect(dataProtector);
                }
            }
            // Classificator has a single CoRE key.
            if (ImportReferenceHandling.ContainsKey(TC.JobCoRE.MemberSchema.Classificator))
            {
                if (ImportReferenceHandling[TC.JobCoRE.MemberSchema.Classificator] != null)
                {
                    Classificator?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCoRE.MemberSchema.Classificator))
            {
                if (ExportReferenceHandling[TC.JobCoRE.MemberSchema.Classificator] != null)
                {
                    Classificator?.Unprotect(dataProtector);
                }
            }
            // The ConnectWorkflow EP key unlocks EP_EPWorkflow only.
            if (ImportReferenceHandling.ContainsKey(TC.JobConnectWorkflow.MemberSchema.EP))
            {
                if (ImportReferenceHandling[TC.JobConnectWorkflow.MemberSchema.EP] != null)
                {
                    EP_EPWorkflow?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobConnectWorkflow.MemberSchema.EP))
            {
                if (ExportReferenceHandling[TC.JobConnectWorkflow.MemberSchema.EP] != null)
                {
                    EP_EPWorkflow?.Unprotect(dataProtector);
                }
            }
            // ASConWFSuccess depends on its ConnectWorkflow key alone.
            if (ImportReferenceHandling.ContainsKey(TC.JobConnectWorkflow.MemberSchema.ASConWFSuccess))
            {
                if (ImportReferenceHandling[TC.JobConnectWorkflow.MemberSchema.ASConWFSuccess] != null)
                {
                    ASConWFSuccess?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobConnectWorkflow.MemberSchema.ASConWFSuccess))
            {
                if (ExportReferenceHandling[TC.JobConnectWorkflow.MemberSchema.ASConWFSuccess] != null)
                {
                    ASConWFSuccess?.Unprotect(dataProtector);
                }
            }
            // ASConWFFailure is decided independently of the success reference above.
            if (ImportReferenceHandling.ContainsKey(TC.JobConnectWorkflow.MemberSchema.ASConWFFailure))
            {
                if (ImportReferenceHandling[TC.JobConnectWorkflow.MemberSchema.ASConWFFailure] != null)
                {
                    ASConWFFailure?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobConnectWorkflow.MemberSchema.ASConWFFailure))
            {
                if (ExportReferenceHandling[TC.JobConnectWorkflow.MemberSchema.ASConWFFailure] != null)
                {
                    ASConWFFailure?.Unprotect(dataProtector);
                }
            }
            // AttachmentFilter_FPSlamaAttaWF is the ConnectWorkflow attachment filter, reached by
            // this key alone.
            if (ImportReferenceHandling.ContainsKey(TC.JobConnectWorkflow.MemberSchema.AttachmentFilter))
            {
                if (ImportReferenceHandling[TC.JobConnectWorkflow.MemberSchema.AttachmentFilter] != null)
                {
                    AttachmentFilter_FPSlamaAttaWF?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobConnectWorkflow.MemberSchema.AttachmentFilter))
            {
                if (ExportReferenceHandling[TC.JobConnectWorkflow.MemberSchema.AttachmentFilter] != null)
                {
                    AttachmentFilter_FPSlamaAttaWF?.Unprotect(dataProtector);
                }
            }
            // CustomFieldMappings is a list under ConnectWorkflow, separate from the SharePoint
            // KeyValueMap list.
            if (CustomFieldMappings != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.JobConnectWorkflow.MemberSchema.CustomFieldMappings))
                {
                    if (ImportReferenceHandling[TC.JobConnectWorkflow.MemberSchema.CustomFieldMappings] != null)
                    {
                        foreach (var currentKeyValueMap in CustomFieldMappings) // if es liefert TC.KeyValueMap
                        {
                            // Each mapping entry is unlocked in order, and null entries are
                            // skipped.
                            currentKeyValueMap?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobConnectWorkflow.MemberSchema.CustomFieldMappings))
                {
                    if (ExportReferenceHandling[TC.JobConnectWorkflow.MemberSchema.CustomFieldMappings] != null)
                    {
                        foreach (var currentKeyValueMap in CustomFieldMappings) // if es liefert TC.KeyValueMap
                        {
                            currentKeyValueMap?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // The Connections EP key unlocks EP_EPConnections only.
            if (ImportReferenceHandling.ContainsKey(TC.JobConnections.MemberSchema.EP))
            {
                if (ImportReferenceHandling[TC.JobConnections.MemberSchema.EP] != null)
                {
                    EP_EPConnections?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobConnections.MemberSchema.EP))
            {
                if (ExportReferenceHandling[TC.JobConnections.MemberSchema.EP] != null)
                {
                    EP_EPConnections?.Unprotect(dataProtector);
                }
            }
            // ASCONSuccess is reached only through the Connections schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobConnections.MemberSchema.ASCONSuccess))
            {
                if (ImportReferenceHandling[TC.JobConnections.MemberSchema.ASCONSuccess] != null)
                {
                    ASCONSuccess?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobConnections.MemberSchema.ASCONSuccess))
            {
                if (ExportReferenceHandling[TC.JobConnections.MemberSchema.ASCONSuccess] != null)
                {
                    ASCONSuccess?.Unprotect(dataProtector);
                }
            }
            // ASCONFailure is selected independently of ASCONSuccess.
            if (ImportReferenceHandling.ContainsKey(TC.JobConnections.MemberSchema.ASCONFailure))
            {
                if (ImportReferenceHandling[TC.JobConnections.MemberSchema.ASCONFailure] != null)
                {
                    ASCONFailure?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobConnections.MemberSchema.ASCONFailure))
            {
                if (ExportReferenceHandling[TC.JobConnections.MemberSchema.ASCONFailure] != null)
                {
                    ASCONFailure?.Unprotect(dataProtector);
                }
            }
            // AttachmentFilter_FPSlamaAttaCon belongs to the Connections key alone.
            if (ImportReferenceHandling.ContainsKey(TC.JobConnections.MemberSchema.AttachmentFilter))
            {
                if (ImportReferenceHandling[TC.JobConnections.MemberSchema.AttachmentFilter] != null)
                {
                    AttachmentFilter_FPSlamaAttaCon?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobConnections.MemberSchema.AttachmentFilter))
            {
                if (ExportReferenceHandling[TC.JobConnections.MemberSchema.AttachmentFilter] != null)
                {
                    AttachmentFilter_FPSlamaAttaCon?.Unprotect(dataProtector);
                }
            }
            // RunApplication is reached only through the ConvertCmdline schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobConvertCmdline.MemberSchema.RunApplication))
            {
                if (ImportReferenceHandling[TC.JobConvertCmdline.MemberSchema.RunApplication] != null)
                {
                    RunApplication?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobConvertCmdline.MemberSchema.RunApplication))
            {
                if (ExportReferenceHandling[TC.JobConvertCmdline.MemberSchema.RunApplication] != null)
                {
                    RunApplication?.Unprotect(dataProtector);
                }
            }
            // Options_ConvPDFOptions is tied to the ConvertToPDF Options key.
            if (ImportReferenceHandling.ContainsKey(TC.JobConvertToPDF.MemberSchema.Options))
            {
                if (ImportReferenceHandling[TC.JobConvertToPDF.MemberSchema.Options] != null)
                {
                    Options_ConvPDFOptions?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobConvertToPDF.MemberSchema.Options))
            {
                if (ExportReferenceHandling[TC.JobConvertToPDF.MemberSchema.Options] != null)
                {
                    Options_ConvPDFOptions?.Unprotect(dataProtector);
                }
            }
            // Options_CompressionOptions is tied to the Compression Options key and no other.
            if (ImportReferenceHandling.ContainsKey(TC.JobCompression.MemberSchema.Options))
            {
                if (ImportReferenceHandling[TC.JobCompression.MemberSchema.Options] != null)
                {
                    Options_CompressionOptions?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobCompression.MemberSchema.Options))
            {
                if (ExportReferenceHandling[TC.JobCompression.MemberSchema.Options] != null)
                {
                    Options_CompressionOptions?.Unprotect(dataProtector);
                }
            }
            // ASConvertSuccess is keyed by the ConvertBase schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobConvertBase.MemberSchema.ASConvertSuccess))
            {
                if (ImportReferenceHandling[TC.JobConvertBase.MemberSchema.ASConvertSuccess] != null)
                {
                    ASConvertSuccess?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobConvertBase.MemberSchema.ASConvertSuccess))
            {
                if (ExportReferenceHandling[TC.JobConvertBase.MemberSchema.ASConvertSuccess] != null)
                {
                    ASConvertSuccess?.Unprotect(dataProtector);
                }
            }
            // ASConvertError is decided independently of ASConvertSuccess.
            if (ImportReferenceHandling.ContainsKey(TC.JobConvertBase.MemberSchema.ASConvertError))
            {
                if (ImportReferenceHandling[TC.JobConvertBase.MemberSchema.ASConvertError] != null)
                {
                    ASConvertError?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobConvertBase.MemberSchema.ASConvertError))
            {
                if (ExportReferenceHandling[TC.JobConvertBase.MemberSchema.ASConvertError] != null)
                {
                    ASConvertError?.Unprotect(dataProtector);
                }
            }
            // FileType has a single ConvertBase key.
            if (ImportReferenceHandling.ContainsKey(TC.JobConvertBase.MemberSchema.FileType))
            {
                if (ImportReferenceHandling[TC.JobConvertBase.MemberSchema.FileType] != null)
                {
                    FileType?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobConvertBase.MemberSchema.FileType))
            {
                if (ExportReferenceHandling[TC.JobConvertBase.MemberSchema.FileType] != null)
                {
                    FileType?.Unprotect(dataProtector);
                }
            }
            // RetainDatabase is reached only through the ClerkJournal schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobClerkJournal.MemberSchema.RetainDatabase))
            {
                if (ImportReferenceHandling[TC.JobClerkJournal.MemberSchema.RetainDatabase] != null)
                {
                    RetainDatabase?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobClerkJournal.MemberSchema.RetainDatabase))
            {
                if (ExportReferenceHandling[TC.JobClerkJournal.MemberSchema.RetainDatabase] != null)
                {
                    RetainDatabase?.Unprotect(dataProtector);
                }
            }
            // ASBridgeSuccess is keyed by the BridgeGenericEP schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.ASBridgeSuccess))
            {
                if (ImportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.ASBridgeSuccess] != null)
                {
                    ASBridgeSuccess?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.ASBridgeSuccess))
            {
                if (ExportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.ASBridgeSuccess] != null)
                {
                    ASBridgeSuccess?.Unprotect(dataProtector);
                }
            }
            // ASBridgeRestriction is decided separately from the success reference.
            if (ImportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.ASBridgeRestriction))
            {
                if (ImportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.ASBridgeRestriction] != null)
                {
                    ASBridgeRestriction?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.ASBridgeRestriction))
            {
                if (ExportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.ASBridgeRestriction] != null)
                {
                    ASBridgeRestriction?.Unprotect(dataProtector);
                }
            }
            // ReplaceURLText has a single BridgeGenericEP key.
            if (ImportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.ReplaceURLText))
            {
                if (ImportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.ReplaceURLText] != null)
                {
                    ReplaceURLText?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.ReplaceURLText))
            {
                if (ExportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.ReplaceURLText] != null)
                {
                    ReplaceURLText?.Unprotect(dataProtector);
                }
            }
            // ReplaceAttachmentText is decided independently of ReplaceURLText.
            if (ImportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.ReplaceAttachmentText))
            {
                if (ImportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.ReplaceAttachmentText] != null)
                {
                    ReplaceAttachmentText?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.ReplaceAttachmentText))
            {
                if (ExportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.ReplaceAttachmentText] != null)
                {
                    ReplaceAttachmentText?.Unprotect(dataProtector);
                }
            }
            // CustomPropertyData is reached only through this key.
            if (ImportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.CustomPropertyData))
            {
                if (ImportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.CustomPropertyData] != null)
                {
                    CustomPropertyData?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.CustomPropertyData))
            {
                if (ExportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.CustomPropertyData] != null)
                {
                    CustomPropertyData?.Unprotect(dataProtector);
                }
            }
            // BridgeEngine has a single BridgeGenericEP key. Engine_EPBridgeAzureBlob below is a
            // different property.
            if (ImportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.BridgeEngine))
            {
                if (ImportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.BridgeEngine] != null)
                {
                    BridgeEngine?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.BridgeEngine))
            {
                if (ExportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.BridgeEngine] != null)
                {
                    BridgeEngine?.Unprotect(dataProtector);
                }
            }
            // MailExportData is shared with the Archive MailExportData key.
            if (ImportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.MailExportData))
            {
                // This is the first route to MailExportData. The Archive MailExportData key near
                // the end is the second.
                if (ImportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.MailExportData] != null)
                {
                    MailExportData?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.MailExportData))
            {
                if (ExportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.MailExportData] != null)
                {
                    MailExportData?.Unprotect(dataProtector);
                }
            }
            // The connection string is unprotected on every call, independent of any reference
            // handling entry. It sits between the generic bridge and the Azure blob blocks, and
            // the later blocks do not depend on it.
            UnprotectConnectionString(dataProtector);
            // The AzureBlob Engine key unlocks Engine_EPBridgeAzureBlob only.
            if (ImportReferenceHandling.ContainsKey(TC.JobBridgeAzureBlob.MemberSchema.Engine))
            {
                if (ImportReferenceHandling[TC.JobBridgeAzureBlob.MemberSchema.Engine] != null)
                {
                    Engine_EPBridgeAzureBlob?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBridgeAzureBlob.MemberSchema.Engine))
            {
                if (ExportReferenceHandling[TC.JobBridgeAzureBlob.MemberSchema.Engine] != null)
                {
                    Engine_EPBridgeAzureBlob?.Unprotect(dataProtector);
                }
            }
            // SandboxAttachmentFilter is reached only through the WDVirusSandbox schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDVirusSandbox.MemberSchema.SandboxAttachmentFilter))
            {
                if (ImportReferenceHandling[TC.JobWDVirusSandbox.MemberSchema.SandboxAttachmentFilter] != null)
                {
                    SandboxAttachmentFilter?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDVirusSandbox.MemberSchema.SandboxAttachmentFilter))
            {
                if (ExportReferenceHandling[TC.JobWDVirusSandbox.MemberSchema.SandboxAttachmentFilter] != null)
                {
                    SandboxAttachmentFilter?.Unprotect(dataProtector);
                }
            }
            // AttachmentFilter_FPSlamaAttaWDVirus belongs to the WDVirusFP key.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDVirusFP.MemberSchema.AttachmentFilter))
            {
                if (ImportReferenceHandling[TC.JobWDVirusFP.MemberSchema.AttachmentFilter] != null)
                {
                    AttachmentFilter_FPSlamaAttaWDVirus?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDVirusFP.MemberSchema.AttachmentFilter))
            {
                if (ExportReferenceHandling[TC.JobWDVirusFP.MemberSchema.AttachmentFilter] != null)
                {
                    AttachmentFilter_FPSlamaAttaWDVirus?.Unprotect(dataProtector);
                }
            }
            // ASAvapiError is keyed by the AVAPI schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobAVAPI.MemberSchema.ASAvapiError))
            {
                if (ImportReferenceHandling[TC.JobAVAPI.MemberSchema.ASAvapiError] != null)
                {
                    ASAvapiError?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobAVAPI.MemberSchema.ASAvapiError))
            {
                if (ExportReferenceHandling[TC.JobAVAPI.MemberSchema.ASAvapiError] != null)
                {
                    ASAvapiError?.Unprotect(dataProtector);
                }
            }
            // Server has a single AVAPI key.
            if (ImportReferenceHandling.ContainsKey(TC.JobAVAPI.MemberSchema.Server))
            {
                if (ImportReferenceHandling[TC.JobAVAPI.MemberSchema.Server] != null)
                {
                    Server?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobAVAPI.MemberSchema.Server))
            {
                if (ExportReferenceHandling[TC.JobAVAPI.MemberSchema.Server] != null)
                {
                    Server?.Unprotect(dataProtector);
                }
            }
            // StoreConfigurations is a list under AVAPI. A null list skips both maps.
            if (StoreConfigurations != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.JobAVAPI.MemberSchema.StoreConfigurations))
                {
                    if (ImportReferenceHandling[TC.JobAVAPI.MemberSchema.StoreConfigurations] != null)
                    {
                        foreach (var currentAVAPIConfiguration in StoreConfigurations) // if es liefert TC.AVAPIConfiguration
                        {
                            // Each configuration entry is unlocked in list order, and null entries
                            // are skipped.
                            currentAVAPIConfiguration?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobAVAPI.MemberSchema.StoreConfigurations))
                {
                    if (ExportReferenceHandling[TC.JobAVAPI.MemberSchema.StoreConfigurations] != null)
                    {
                        foreach (var currentAVAPIConfiguration in StoreConfigurations) // if es liefert TC.AVAPIConfiguration
                        {
                            currentAVAPIConfiguration?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // EWSScanConfiguration is a single reference under AVAPI, not a list like
            // StoreConfigurations.
            if (ImportReferenceHandling.ContainsKey(TC.JobAVAPI.MemberSchema.EWSScanConfiguration))
            {
                if (ImportReferenceHandling[TC.JobAVAPI.MemberSchema.EWSScanConfiguration] != null)
                {
                    EWSScanConfiguration?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobAVAPI.MemberSchema.EWSScanConfiguration))
            {
                if (ExportReferenceHandling[TC.JobAVAPI.MemberSchema.EWSScanConfiguration] != null)
                {
                    EWSScanConfiguration?.Unprotect(dataProtector);
                }
            }
            // This is the antivirus scanner list, kept separate from the UrlScan list although
            // both use the UsedScanners member name.
            if (UsedScanners_EPAntivirus != null)
            {
                // The WDVirus UsedScanners key decides for UsedScanners_EPAntivirus. An entry for
                // the UrlScan UsedScanners key does not affect this list.
                if (ImportReferenceHandling.ContainsKey(TC.JobWDVirus.MemberSchema.UsedScanners))
                {
                    if (ImportReferenceHandling[TC.JobWDVirus.MemberSchema.UsedScanners] != null)
                    {
                        foreach (var currentExternalProgram in UsedScanners_EPAntivirus) // if es liefert TC.ExternalProgram
                        {
                            // Example: three scanners, all non-null, give three Unprotect calls.
                            // An empty list gives none.
                            currentExternalProgram?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobWDVirus.MemberSchema.UsedScanners))
                {
                    if (ExportReferenceHandling[TC.JobWDVirus.MemberSchema.UsedScanners] != null)
                    {
                        foreach (var currentExternalProgram in UsedScanners_EPAntivirus) // if es liefert TC.ExternalProgram
                        {
                            currentExternalProgram?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // ASClean is keyed by the WDVirus schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDVirus.MemberSchema.ASClean))
            {
                if (ImportReferenceHandling[TC.JobWDVirus.MemberSchema.ASClean] != null)
                {
                    ASClean?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDVirus.MemberSchema.ASClean))
            {
                if (ExportReferenceHandling[TC.JobWDVirus.MemberSchema.ASClean] != null)
                {
                    ASClean?.Unprotect(dataProtector);
                }
            }
            // ASVirus is decided independently of ASClean.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDVirus.MemberSchema.ASVirus))
            {
                if (ImportReferenceHandling[TC.JobWDVirus.MemberSchema.ASVirus] != null)
                {
                    ASVirus?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDVirus.MemberSchema.ASVirus))
            {
                if (ExportReferenceHandling[TC.JobWDVirus.MemberSchema.ASVirus] != null)
                {
                    ASVirus?.Unprotect(dataProtector);
                }
            }
            // ASDenied has a single WDVirus key.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDVirus.MemberSchema.ASDenied))
            {
                if (ImportReferenceHandling[TC.JobWDVirus.MemberSchema.ASDenied] != null)
                {
                    ASDenied?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDVirus.MemberSchema.ASDenied))
            {
                if (ExportReferenceHandling[TC.JobWDVirus.MemberSchema.ASDenied] != null)
                {
                    ASDenied?.Unprotect(dataProtector);
                }
            }
            // ASCustom closes the WDVirus group and is reached only by this key.
            if (ImportReferenceHandling.ContainsKey(TC.JobWDVirus.MemberSchema.ASCustom))
            {
                if (ImportReferenceHandling[TC.JobWDVirus.MemberSchema.ASCustom] != null)
                {
                    ASCustom?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobWDVirus.MemberSchema.ASCustom))
            {
                if (ExportReferenceHandling[TC.JobWDVirus.MemberSchema.ASCustom] != null)
                {
                    ASCustom?.Unprotect(dataProtector);
                }
            }
            // Second route to ASSuccess. Example: the CryptImport key is absent and the Archive
            // key is in export with a non-null value, so there is one call, from here.
            if (ImportReferenceHandling.ContainsKey(TC.JobArchive.MemberSchema.ASSuccess))
            {
                if (ImportReferenceHandling[TC.JobArchive.MemberSchema.ASSuccess] != null)
                {
                    ASSuccess?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobArchive.MemberSchema.ASSuccess))
            {
                if (ExportReferenceHandling[TC.JobArchive.MemberSchema.ASSuccess] != null)
                {
                    ASSuccess?.Unprotect(dataProtector);
                }
            }
            // Third route to ASError. With all three ASError keys in import with non-null values,
            // ASError gets three calls in one run.
            if (ImportReferenceHandling.ContainsKey(TC.JobArchive.MemberSchema.ASError))
            {
                if (ImportReferenceHandling[TC.JobArchive.MemberSchema.ASError] != null)
                {
                    ASError?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobArchive.MemberSchema.ASError))
            {
                if (ExportReferenceHandling[TC.JobArchive.MemberSchema.ASError] != null)
                {
                    ASError?.Unprotect(dataProtector);
                }
            }
            // Second route to MailExportData, evaluated whatever the bridge block decided.
            if (ImportReferenceHandling.ContainsKey(TC.JobArchive.MemberSchema.MailExportData))
            {
                if (ImportReferenceHandling[TC.JobArchive.MemberSchema.MailExportData] != null)
                {
                    MailExportData?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobArchive.MemberSchema.MailExportData))
            {
                if (ExportReferenceHandling[TC.JobArchive.MemberSchema.MailExportData] != null)
                {
                    MailExportData?.Unprotect(dataProtector);
                }
            }
            // ArchiveIndexTable is reached only through the Archive schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobArchive.MemberSchema.ArchiveIndexTable))
            {
                if (ImportReferenceHandling[TC.JobArchive.MemberSchema.ArchiveIndexTable] != null)
                {
                    ArchiveIndexTable?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobArchive.MemberSchema.ArchiveIndexTable))
            {
                if (ExportReferenceHandling[TC.JobArchive.MemberSchema.ArchiveIndexTable] != null)
                {
                    ArchiveIndexTable?.Unprotect(dataProtector);
                }
            }
            // ArchiveEngine has a single Archive key.
            if (ImportReferenceHandling.ContainsKey(TC.JobArchive.MemberSchema.ArchiveEngine))
            {
                if (ImportReferenceHandling[TC.JobArchive.MemberSchema.ArchiveEngine] != null)
                {
                    ArchiveEngine?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobArchive.MemberSchema.ArchiveEngine))
            {
                if (ExportReferenceHandling[TC.JobArchive.MemberSchema.ArchiveEngine] != null)
                {
                    ArchiveEngine?.Unprotect(dataProtector);
                }
            }
            // The JobBase members come last. They are common to all jobs and follow the same
            // import-before-export rule.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.Condition))
            {
                // Condition is keyed by the JobBase schema and has no other route.
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.Condition] != null)
                {
                    Condition?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.Condition))
            {
                if (ExportReferenceHandling[TC.JobBase.MemberSchema.Condition] != null)
                {
                    Condition?.Unprotect(dataProtector);
                }
            }
            // ECSLAMASen is decided by its own JobBase key.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ECSLAMASen))
            {
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.ECSLAMASen] != null)
                {
                    ECSLAMASen?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ECSLAMASen))
            {
                if (ExportReferenceHandling[TC.JobBase.MemberSchema.ECSLAMASen] != null)
                {
                    ECSLAMASen?.Unprotect(dataProtector);
                }
            }
            // ECSLAMARec is selected independently of ECSLAMASen.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ECSLAMARec))
            {
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.ECSLAMARec] != null)
                {
                    ECSLAMARec?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ECSLAMARec))
            {
                if (ExportReferenceHandling[TC.JobBase.MemberSchema.ECSLAMARec] != null)
                {
                    ECSLAMARec?.Unprotect(dataProtector);
                }
            }
            // Chain has a single JobBase key.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.Chain))
            {
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.Chain] != null)
                {
                    Chain?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.Chain))
            {
                if (ExportReferenceHandling[TC.JobBase.MemberSchema.Chain] != null)
                {
                    Chain?.Unprotect(dataProtector);
                }
            }
            // ExcludedServers is a list, so it gets the same outer null guard and per-element null
            // skip as the other lists.
            if (ExcludedServers != null)
            {
                // The ExcludedServers key decides for the whole server list, not for individual
                // servers.
                if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ExcludedServers))
                {
                    if (ImportReferenceHandling[TC.JobBase.MemberSchema.ExcludedServers] != null)
                    {
                        foreach (var currentToolServer in ExcludedServers) // if es liefert TC.ToolServer
                        {
                            // Null server entries are skipped, and the others are unlocked in list
                            // order.
                            currentToolServer?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ExcludedServers))
                {
                    if (ExportReferenceHandling[TC.JobBase.MemberSchema.ExcludedServers] != null)
                    {
                        foreach (var currentToolServer in ExcludedServers) // if es liefert TC.ToolServer
                        {
                            currentToolServer?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // ASJobSuccessful is keyed by the JobBase schema.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ASJobSuccessful))
            {
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.ASJobSuccessful] != null)
                {
                    ASJobSuccessful?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ASJobSuccessful))
            {
                if (ExportReferenceHandling[TC.JobBase.MemberSchema.ASJobSuccessful] != null)
                {
                    ASJobSuccessful?.Unprotect(dataProtector);
                }
            }
            // ASJobError is decided independently of ASJobSuccessful.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ASJobError))
            {
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.ASJobError] != null)
                {
                    ASJobError?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ASJobError))
            {
                if (ExportReferenceHandling[TC.JobBase.MemberSchema.ASJobError] != null)
                {
                    ASJobError?.Unprotect(dataProtector);
                }
            }
            // ASJobRestricted is the third JobBase result reference, with its own key.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ASJobRestricted))
            {
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.ASJobRestricted] != null)
                {
                    ASJobRestricted?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ASJobRestricted))
            {
                if (ExportReferenceHandling[TC.JobBase.MemberSchema.ASJobRestricted] != null)
                {
                    ASJobRestricted?.Unprotect(dataProtector);
                }
            }
            // PasswordManagement is unprotected only when it is handled for transfer, like the
            // other references. Unlike the private key and the connection string, it is not
            // unlocked unconditionally.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.PasswordManagement))
            {
                // Example: the import map holds PasswordManagement with a null value and export
                // holds it with a non-null value. The import branch wins, so PasswordManagement
                // stays protected.
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.PasswordManagement] != null)
                {
                    PasswordManagement?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.PasswordManagement))
            {
                if (ExportReferenceHandling[TC.JobBase.MemberSchema.PasswordManagement] != null)
                {
                    PasswordManagement?.Unprotect(dataProtector);
                }
            }
            // CndJobExecuted is the last member handled, under its own JobBase key.
            if (ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.CndJobExecuted))
            {
                if (ImportReferenceHandling[TC.JobBase.MemberSchema.CndJobExecuted] != null)
                {
                    CndJobExecuted?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.CndJobExecuted))
            {
                if (ExportReferenceHandling[TC.JobBase.MemberSchema.CndJobExecuted] != null)
                {
                    // This is the final call of the method. Nothing is returned, and the two maps
                    // are left as they were read.
                    CndJobExecuted?.Unprotect(dataProtector);
                }
            }
        }
    }
}
