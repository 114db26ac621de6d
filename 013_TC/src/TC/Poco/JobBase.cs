/*
 * Fills a POCO job from a database job entity during import, by overriding FillAutomatically. The
 * source is cast to TC.JobBase and handed to the base implementation first. Then a long series of
 * `as` casts tests it against concrete job types, and each match copies that type's members into
 * the single flat POCO. Scalar members are copied unless their per-member _Gemini2Poco_Ignore flag
 * is set. Reference members are copied only when ImportReferenceHandling has an entry for their
 * schema key: a null ImportInfo yields ReferenceObject values through Fill, and a non-null one
 * yields embedded copies through FillEmbedded with noid and that same ImportInfo. The members
 * common to every job are copied last.
 */
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TC.Poco
{
    using OBDALIA.Poco;
    public partial class JobBase: SellenorDBEntityTC
    {
        /// <summary>
        /// Copies values over from a class of the same type during import.
        /// </summary>
        /// <param name="e">the copy source</param>
        /// <param name="noid">indicates, whether the id may be ignored.</param>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            // This is a direct cast, unlike the `as` tests below, so it throws
            // InvalidCastException when e is not a TC.JobBase; only job entities may reach this
            // override. Every later test reuses a rather than e, so the source is cast only once.
            var a = (TC.JobBase)e;
            // The base fill runs before anything here is written and receives the already-cast
            // source and the same noid. Any member the base sets under a name that is also
            // assigned in this method is overwritten afterwards, unless that member's ignore flag
            // on this POCO is set.
            base.FillAutomatically(a, noid);
            // Each subtype test is a separate if, not an else-if chain, so every cast that
            // succeeds runs its block, in file order. If a source passed two tests that write the
            // same POCO member, the later block's value would be the one kept. A source that
            // passes no test still gets the common members copied at the end.
            var eConvTo = a as JobWebCryptSMTP; 
            // In this block and every block like it, the typed variable (eConvTo here) is the only
            // way to reach the subtype's members, because a is still typed as TC.JobBase.
            if (eConvTo != null)
            {
                // The ..._Gemini2Poco_Ignore flags are read from this target, not from the source,
                // so setting one before the import keeps that member's current value. Example:
                // with Marker_Gemini2Poco_Ignore true and UseSMTP_Gemini2Poco_Ignore false, only
                // UseSMTP is overwritten and Marker keeps whatever it held.
                if (!this.Marker_Gemini2Poco_Ignore) { Marker = eConvTo.Marker; }
                if (!this.UseSMTP_Gemini2Poco_Ignore) { UseSMTP = eConvTo.UseSMTP; }
                // A reference member is processed only when its schema key is present in
                // ImportReferenceHandling. With no key, neither SMTPServer_SMTPConnection nor
                // SMTPServer_SMTPConnection_Ref is written, and both keep their prior values.
                // Every single-reference block in this method follows this same key check, then
                // null check, then ImportInfo choice.
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWebCryptSMTP.MemberSchema.SMTPServer))
                {
                // A null source connection writes nothing, so the target members keep their prior
                // values instead of being cleared to null.
                TC.SMTPConnection tmp = eConvTo.SMTPServer;
                if (tmp != null) {
                    // The entry exists, but its value may still be null. A null value is what
                    // selects reference mode in the branch below, so callers mark a member for
                    // reference-only import by storing null under its key rather than by leaving
                    // the key out.
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWebCryptSMTP.MemberSchema.SMTPServer];
                                // The two output forms live in two different members: reference
                                // mode writes only SMTPServer_SMTPConnection_Ref, and embedded
                                // mode writes only SMTPServer_SMTPConnection. Neither branch
                                // clears the other member, so a value left there earlier survives
                                // this call.
                                if (importInfo == null)
                                {
                                    SMTPServer_SMTPConnection_Ref = new SMTPConnection.ReferenceObject();
                                    // Fill gets only the source object; neither noid nor any
                                    // ImportInfo reaches the reference object, so its content does
                                    // not depend on the import settings.
                                    SMTPServer_SMTPConnection_Ref.Fill(tmp);
                                }
                                else
                                {
                                    SMTPServer_SMTPConnection = new SMTPConnection();
                                    // FillEmbedded receives noid and this member's ImportInfo, so
                                    // the nested connection copies its own members under the same
                                    // entry, and the noid choice carries to every depth of the
                                    // embedded copy.
                                    SMTPServer_SMTPConnection.FillEmbedded(tmp, noid, importInfo);
                                }
                    }
                }
            }
            // JobWDUrlScan contributes no scalar members, only two collections. Collections use
            // the same key check and ImportInfo choice as single references but build a whole
            // list, one element per source item.
            var eConvS1 = a as JobWDUrlScan; 
            if (eConvS1 != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDUrlScan.MemberSchema.UrlRegEx))
                {
                // A collection is tested with Count > 0 rather than against null, so an empty
                // source collection writes nothing. UrlRegEx and UrlRegEx_Ref then keep their
                // prior values, possibly null, instead of becoming empty lists.
                MelvoRa.Gemini.SellenorDBCollection<TC.RegEx> tmpa = eConvS1.UrlRegEx;
                if (tmpa.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDUrlScan.MemberSchema.UrlRegEx];
                                // Example: if the UrlRegEx entry holds null and the source has two
                                // patterns, UrlRegEx_Ref becomes a two-element list of
                                // ReferenceObjects and UrlRegEx is untouched. If the entry holds
                                // an ImportInfo, UrlRegEx becomes two embedded RegEx copies and
                                // UrlRegEx_Ref is untouched. If the key is absent, both stay as
                                // they were.
                                if (importInfo == null)
                                {
                                    // The new list replaces any earlier UrlRegEx_Ref outright
                                    // rather than being appended to. Elements are added in the
                                    // order the source collection enumerates them, so positions
                                    // match the source.
                                    UrlRegEx_Ref = new System.Collections.Generic.List<RegEx.ReferenceObject>();
                                    foreach (TC.RegEx combase in tmpa)
                                    {
                                        RegEx.ReferenceObject c2s = new RegEx.ReferenceObject();
                                        // Each element gets its own ReferenceObject filled only
                                        // from that source element, so no reference object is
                                        // shared between list positions.
                                        c2s.Fill(combase);
                                        UrlRegEx_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    // The list is assigned before the loop runs. If FillEmbedded
                                    // throws partway through, UrlRegEx is already the new list and
                                    // holds only the elements added so far.
                                    UrlRegEx = new System.Collections.Generic.List<RegEx>();
                                    foreach (TC.RegEx combase in tmpa)
                                    {
                                        RegEx c2s = new RegEx();
                                        // All elements receive the one ImportInfo stored under the
                                        // UrlRegEx key, so every element follows the same import
                                        // rules; there is no per-element setting.
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        UrlRegEx.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDUrlScan.MemberSchema.UsedScanners))
                {
                // The source elements are TC.EPUrlScan, but the POCO stores them as the general
                // ExternalProgram type, both as references and as embedded copies.
                MelvoRa.Gemini.SellenorDBCollection<TC.EPUrlScan> tmpb = eConvS1.UsedScanners;
                if (tmpb.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDUrlScan.MemberSchema.UsedScanners];
                                if (importInfo == null)
                                {
                                    // The _EPUrlScan suffix is the only thing that keeps this list
                                    // apart from UsedScanners_EPAntivirus_Ref. The JobWDVirus
                                    // block fills that list from its own member, which is also
                                    // named UsedScanners in the source.
                                    UsedScanners_EPUrlScan_Ref = new System.Collections.Generic.List<ExternalProgram.ReferenceObject>();
                                    foreach (TC.EPUrlScan combase in tmpb)
                                    {
                                        ExternalProgram.ReferenceObject c2s = new ExternalProgram.ReferenceObject();
                                        c2s.Fill(combase);
                                        UsedScanners_EPUrlScan_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    UsedScanners_EPUrlScan = new System.Collections.Generic.List<ExternalProgram>();
                                    foreach (TC.EPUrlScan combase in tmpb)
                                    {
                                        ExternalProgram c2s = new ExternalProgram();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        UsedScanners_EPUrlScan.Add(c2s);
                                    }
                                }
                    }
                }
            }
            // JobWDPdfProtect copies seven flag or filter members and then four single references:
            // an engine, a load-error action sequence and two FPSlama-derived filters.
            var eConvS2 = a as JobWDPdfProtect; 
            if (eConvS2 != null)
            {
                if (!this.ProtectAllForSuccess_Gemini2Poco_Ignore) { ProtectAllForSuccess = eConvS2.ProtectAllForSuccess; }
                if (!this.IgnoreEncryptedPdf_Gemini2Poco_Ignore) { IgnoreEncryptedPdf = eConvS2.IgnoreEncryptedPdf; }
                if (!this.IgnoreSignedPdf_Gemini2Poco_Ignore) { IgnoreSignedPdf = eConvS2.IgnoreSignedPdf; }
                if (!this.RemoveAllAnnotations_Gemini2Poco_Ignore) { RemoveAllAnnotations = eConvS2.RemoveAllAnnotations; }
                if (!this.AnnotationFilter_Gemini2Poco_Ignore) { AnnotationFilter = eConvS2.AnnotationFilter; }
                if (!this.URIWhiteList_Gemini2Poco_Ignore) { URIWhiteList = eConvS2.URIWhiteList; }
                // The POCO has one SearchInArchives member, which this block shares with the
                // JobWDFP, JobCWCreditCard, JobCWContent, JobCryptProImport, JobCryptImport and
                // JobWDVirus blocks. Whichever matching block runs last sets it.
                if (!this.SearchInArchives_Gemini2Poco_Ignore) { SearchInArchives = eConvS2.SearchInArchives; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDPdfProtect.MemberSchema.Engine))
                {
                // TC.EPPdfAnalyzer is stored as ExternalProgram. The Engine_EPPdfAnalyzer name
                // keeps it apart from Engine_EPOfficeAnalyzer, Engine_EPPdfCrypt2 and
                // Engine_EPBridgeAzureBlob, which other blocks fill from source members that are
                // also called Engine.
                TC.EPPdfAnalyzer tmpc = eConvS2.Engine;
                if (tmpc != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDPdfProtect.MemberSchema.Engine];
                                if (importInfo == null)
                                {
                                    Engine_EPPdfAnalyzer_Ref = new ExternalProgram.ReferenceObject();
                                    Engine_EPPdfAnalyzer_Ref.Fill(tmpc);
                                }
                                else
                                {
                                    Engine_EPPdfAnalyzer = new ExternalProgram();
                                    Engine_EPPdfAnalyzer.FillEmbedded(tmpc, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDPdfProtect.MemberSchema.ASPDFLoadError))
                {
                // An ActionSequence source becomes an ActionBase on the POCO side. Every AS...
                // action member in this method uses the same mapping.
                TC.ActionSequence tmpd = eConvS2.ASPDFLoadError;
                if (tmpd != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDPdfProtect.MemberSchema.ASPDFLoadError];
                                if (importInfo == null)
                                {
                                    ASPDFLoadError_Ref = new ActionBase.ReferenceObject();
                                    ASPDFLoadError_Ref.Fill(tmpd);
                                }
                                else
                                {
                                    ASPDFLoadError = new ActionBase();
                                    ASPDFLoadError.FillEmbedded(tmpd, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDPdfProtect.MemberSchema.AttachmentFilter))
                {
                // TC.FPSlamaAttaWDPDFP is stored as the general FPSlama. The suffix separates this
                // member from the six other AttachmentFilter_ members, which the CleanMacro,
                // SharePoint, IDGard, ConnectWorkflow, Connections and WDVirusFP blocks fill from
                // source members of the same name.
                TC.FPSlamaAttaWDPDFP tmpe = eConvS2.AttachmentFilter;
                if (tmpe != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDPdfProtect.MemberSchema.AttachmentFilter];
                                if (importInfo == null)
                                {
                                    AttachmentFilter_FPSlamaAttaWDPDFP_Ref = new FPSlama.ReferenceObject();
                                    AttachmentFilter_FPSlamaAttaWDPDFP_Ref.Fill(tmpe);
                                }
                                else
                                {
                                    AttachmentFilter_FPSlamaAttaWDPDFP = new FPSlama();
                                    AttachmentFilter_FPSlamaAttaWDPDFP.FillEmbedded(tmpe, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDPdfProtect.MemberSchema.ArchiveSlama))
                {
                // This block writes ArchiveSlama_FPSlamaWDPDFPArch, which is distinct from the
                // ArchiveSlama_FPSlama member that the JobWDFP and JobCWContent blocks fill from
                // their own ArchiveSlama.
                TC.FPSlamaWDPDFPArch tmpf = eConvS2.ArchiveSlama;
                if (tmpf != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDPdfProtect.MemberSchema.ArchiveSlama];
                                if (importInfo == null)
                                {
                                    ArchiveSlama_FPSlamaWDPDFPArch_Ref = new FPSlama.ReferenceObject();
                                    ArchiveSlama_FPSlamaWDPDFPArch_Ref.Fill(tmpf);
                                }
                                else
                                {
                                    ArchiveSlama_FPSlamaWDPDFPArch = new FPSlama();
                                    ArchiveSlama_FPSlamaWDPDFPArch.FillEmbedded(tmpf, noid, importInfo);
                                }
                    }
                }
            }
            // JobWDMailSize copies two scalars and one action sequence.
            var eConvS3 = a as JobWDMailSize; 
            if (eConvS3 != null)
            {
                if (!this.MaxSize_Gemini2Poco_Ignore) { MaxSize = eConvS3.MaxSize; }
                if (!this.ConsiderRecipients_Gemini2Poco_Ignore) { ConsiderRecipients = eConvS3.ConsiderRecipients; }
                // ASSizeRestriction and ASSizeRestriction_Ref are also written by the JobWDFPSize
                // block below, so the two job types share these POCO members.
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDMailSize.MemberSchema.ASSizeRestriction))
                {
                TC.ActionSequence tmpg = eConvS3.ASSizeRestriction;
                if (tmpg != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDMailSize.MemberSchema.ASSizeRestriction];
                                if (importInfo == null)
                                {
                                    ASSizeRestriction_Ref = new ActionBase.ReferenceObject();
                                    ASSizeRestriction_Ref.Fill(tmpg);
                                }
                                else
                                {
                                    ASSizeRestriction = new ActionBase();
                                    ASSizeRestriction.FillEmbedded(tmpg, noid, importInfo);
                                }
                    }
                }
            }
            // JobWDFPSize writes IgnoreLinkedAttachments, a member it shares with the JobWDFP and
            // JobSimpleAction blocks.
            var eConvS4 = a as JobWDFPSize; 
            if (eConvS4 != null)
            {
                if (!this.IgnoreLinkedAttachments_Gemini2Poco_Ignore) { IgnoreLinkedAttachments = eConvS4.IgnoreLinkedAttachments; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDFPSize.MemberSchema.FPSlamasSize))
                {
                // TC.FPSlamaSize is stored as FPSlama under FPSlamasSize, separate from the plain
                // FPSlama member.
                TC.FPSlamaSize tmph = eConvS4.FPSlamasSize;
                if (tmph != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDFPSize.MemberSchema.FPSlamasSize];
                                if (importInfo == null)
                                {
                                    FPSlamasSize_Ref = new FPSlama.ReferenceObject();
                                    FPSlamasSize_Ref.Fill(tmph);
                                }
                                else
                                {
                                    FPSlamasSize = new FPSlama();
                                    FPSlamasSize.FillEmbedded(tmph, noid, importInfo);
                                }
                    }
                }
                // This writes the same target members as the JobWDMailSize block above. A source
                // passing both tests would keep this later value.
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDFPSize.MemberSchema.ASSizeRestriction))
                {
                TC.ActionSequence tmpi = eConvS4.ASSizeRestriction;
                if (tmpi != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDFPSize.MemberSchema.ASSizeRestriction];
                                if (importInfo == null)
                                {
                                    ASSizeRestriction_Ref = new ActionBase.ReferenceObject();
                                    ASSizeRestriction_Ref.Fill(tmpi);
                                }
                                else
                                {
                                    ASSizeRestriction = new ActionBase();
                                    ASSizeRestriction.FillEmbedded(tmpi, noid, importInfo);
                                }
                    }
                }
            }
            // JobWDFP fills FPSlama and ArchiveSlama_FPSlama, which the JobCWContent block fills
            // again from its own members of the same names.
            var eConvS5 = a as JobWDFP; 
            if (eConvS5 != null)
            {
                if (!this.SearchInArchives_Gemini2Poco_Ignore) { SearchInArchives = eConvS5.SearchInArchives; }
                if (!this.IgnoreLinkedAttachments_Gemini2Poco_Ignore) { IgnoreLinkedAttachments = eConvS5.IgnoreLinkedAttachments; }
                // The schema key comes from TC.JobWDFP.MemberSchema, so the JobWDFP and
                // JobCWContent entries in ImportReferenceHandling are looked up separately, even
                // though both lead to the same POCO member.
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDFP.MemberSchema.FPSlama))
                {
                TC.FPSlama tmpj = eConvS5.FPSlama;
                if (tmpj != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDFP.MemberSchema.FPSlama];
                                if (importInfo == null)
                                {
                                    FPSlama_Ref = new FPSlama.ReferenceObject();
                                    FPSlama_Ref.Fill(tmpj);
                                }
                                else
                                {
                                    // FPSlama names both the property and its type. The assignment
                                    // and the FillEmbedded call act on the property, while the new
                                    // expressions name the type, following the usual C# rule for a
                                    // member that shares its type's name.
                                    FPSlama = new FPSlama();
                                    FPSlama.FillEmbedded(tmpj, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDFP.MemberSchema.ASFPRestriction))
                {
                TC.ActionSequence tmpk = eConvS5.ASFPRestriction;
                if (tmpk != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDFP.MemberSchema.ASFPRestriction];
                                if (importInfo == null)
                                {
                                    ASFPRestriction_Ref = new ActionBase.ReferenceObject();
                                    ASFPRestriction_Ref.Fill(tmpk);
                                }
                                else
                                {
                                    ASFPRestriction = new ActionBase();
                                    ASFPRestriction.FillEmbedded(tmpk, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDFP.MemberSchema.ArchiveSlama))
                {
                // This member is shared with the JobCWContent block, which also writes
                // ArchiveSlama_FPSlama and ArchiveSlama_FPSlama_Ref.
                TC.FPSlama tmpl = eConvS5.ArchiveSlama;
                if (tmpl != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDFP.MemberSchema.ArchiveSlama];
                                if (importInfo == null)
                                {
                                    ArchiveSlama_FPSlama_Ref = new FPSlama.ReferenceObject();
                                    ArchiveSlama_FPSlama_Ref.Fill(tmpl);
                                }
                                else
                                {
                                    ArchiveSlama_FPSlama = new FPSlama();
                                    ArchiveSlama_FPSlama.FillEmbedded(tmpl, noid, importInfo);
                                }
                    }
                }
            }
            // JobWDCleanMacro copies one flag, an engine and an attachment filter.
            var eConvS6 = a as JobWDCleanMacro; 
            if (eConvS6 != null)
            {
                if (!this.DetectOnly_Gemini2Poco_Ignore) { DetectOnly = eConvS6.DetectOnly; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDCleanMacro.MemberSchema.Engine))
                {
                // TC.EPOfficeAnalyzer is stored as ExternalProgram under Engine_EPOfficeAnalyzer.
                TC.EPOfficeAnalyzer tmpm = eConvS6.Engine;
                if (tmpm != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDCleanMacro.MemberSchema.Engine];
                                if (importInfo == null)
                                {
                                    Engine_EPOfficeAnalyzer_Ref = new ExternalProgram.ReferenceObject();
                                    Engine_EPOfficeAnalyzer_Ref.Fill(tmpm);
                                }
                                else
                                {
                                    Engine_EPOfficeAnalyzer = new ExternalProgram();
                                    Engine_EPOfficeAnalyzer.FillEmbedded(tmpm, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDCleanMacro.MemberSchema.AttachmentFilter))
                {
                // TC.FPSlamaAttaWDMacro becomes FPSlama under its own suffixed AttachmentFilter_
                // member.
                TC.FPSlamaAttaWDMacro tmpn = eConvS6.AttachmentFilter;
                if (tmpn != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDCleanMacro.MemberSchema.AttachmentFilter];
                                if (importInfo == null)
                                {
                                    AttachmentFilter_FPSlamaAttaWDMacro_Ref = new FPSlama.ReferenceObject();
                                    AttachmentFilter_FPSlamaAttaWDMacro_Ref.Fill(tmpn);
                                }
                                else
                                {
                                    AttachmentFilter_FPSlamaAttaWDMacro = new FPSlama();
                                    AttachmentFilter_FPSlamaAttaWDMacro.FillEmbedded(tmpn, noid, importInfo);
                                }
                    }
                }
            }
            // JobWDChecker has no scalar members here, only the one action sequence.
            var eConvS7 = a as JobWDChecker; 
            if (eConvS7 != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDChecker.MemberSchema.ASCheckRestricted))
                {
                TC.ActionSequence tmop = eConvS7.ASCheckRestricted;
                if (tmop != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDChecker.MemberSchema.ASCheckRestricted];
                                if (importInfo == null)
                                {
                                    ASCheckRestricted_Ref = new ActionBase.ReferenceObject();
                                    ASCheckRestricted_Ref.Fill(tmop);
                                }
                                else
                                {
                                    ASCheckRestricted = new ActionBase();
                                    ASCheckRestricted.FillEmbedded(tmop, noid, importInfo);
                                }
                    }
                }
            }
            // JobUserRequest likewise contributes only one action sequence.
            var eConvS8 = a as JobUserRequest; 
            if (eConvS8 != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.JobUserRequest.MemberSchema.ASUserRequest))
                {
                TC.ActionSequence tmpq = eConvS8.ASUserRequest;
                if (tmpq != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobUserRequest.MemberSchema.ASUserRequest];
                                if (importInfo == null)
                                {
                                    ASUserRequest_Ref = new ActionBase.ReferenceObject();
                                    ASUserRequest_Ref.Fill(tmpq);
                                }
                                else
                                {
                                    ASUserRequest = new ActionBase();
                                    ASUserRequest.FillEmbedded(tmpq, noid, importInfo);
                                }
                    }
                }
            }
            // JobTrailer copies ten scalar-style members, one of them through the string-array
            // converter, and then four references, three of them collections.
            var eConvS9 = a as JobTrailer; 
            if (eConvS9 != null)
            {
                if (!this.IgnoreSignedMails_Gemini2Poco_Ignore) { IgnoreSignedMails = eConvS9.IgnoreSignedMails; }
                if (!this.TextPosition_Gemini2Poco_Ignore) { TextPosition = eConvS9.TextPosition; }
                if (!this.AppendTrailersOnError_Gemini2Poco_Ignore) { AppendTrailersOnError = eConvS9.AppendTrailersOnError; }
                if (!this.ForceConversion_Gemini2Poco_Ignore) { ForceConversion = eConvS9.ForceConversion; }
                // Sellenor string arrays go through PocoEntity.ConvertSellenorWStringArray instead of being
                // assigned directly. This turns the database-side array type into the POCO
                // property type.
                if (!this.InlineVariable_Gemini2Poco_Ignore) { InlineVariable = PocoEntity.ConvertSellenorWStringArray(eConvS9.InlineVariable); }
                if (!this.FindPlaceholder_Gemini2Poco_Ignore) { FindPlaceholder = eConvS9.FindPlaceholder; }
                if (!this.FindPatterns_Gemini2Poco_Ignore) { FindPatterns = eConvS9.FindPatterns; }
                if (!this.PlaceholderDelimiter_Gemini2Poco_Ignore) { PlaceholderDelimiter = eConvS9.PlaceholderDelimiter; }
                if (!this.PlaceholderReplace_Gemini2Poco_Ignore) { PlaceholderReplace = eConvS9.PlaceholderReplace; }
                if (!this.IgnoreMissingHtmlbody_Gemini2Poco_Ignore) { IgnoreMissingHtmlbody = eConvS9.IgnoreMissingHtmlbody; }
                if (!this.UseAlternativeSelector_Gemini2Poco_Ignore) { UseAlternativeSelector = eConvS9.UseAlternativeSelector; }
                // Footers holds TC.TrailerDocument items, which become TrailerDocument references
                // or embedded copies.
                if (this.ImportReferenceHandling.ContainsKey(TC.JobTrailer.MemberSchema.Footers))
                {
                MelvoRa.Gemini.SellenorDBCollection<TC.TrailerDocument> tmpra = eConvS9.Footers;
                // As with every collection here, an empty Footers leaves Footers and Footers_Ref
                // at their prior values.
                if (tmpra.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobTrailer.MemberSchema.Footers];
                                if (importInfo == null)
                                {
                                    Footers_Ref = new System.Collections.Generic.List<TrailerDocument.ReferenceObject>();
                                    foreach (TC.TrailerDocument combase in tmpra)
                                    {
                                        TrailerDocument.ReferenceObject c2s = new TrailerDocument.ReferenceObject();
                                        c2s.Fill(combase);
                                        Footers_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    Footers = new System.Collections.Generic.List<TrailerDocument>();
                                    foreach (TC.TrailerDocument combase in tmpra)
                                    {
                                        TrailerDocument c2s = new TrailerDocument();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        Footers.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobTrailer.MemberSchema.ASTrailerSuccess))
                {
                // ASTrailerSuccess follows the single-reference rules: no key or a null source
                // means nothing is written.
                TC.ActionSequence tmps = eConvS9.ASTrailerSuccess;
                if (tmps != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobTrailer.MemberSchema.ASTrailerSuccess];
                                if (importInfo == null)
                                {
                                    ASTrailerSuccess_Ref = new ActionBase.ReferenceObject();
                                    ASTrailerSuccess_Ref.Fill(tmps);
                                }
                                else
                                {
                                    ASTrailerSuccess = new ActionBase();
                                    ASTrailerSuccess.FillEmbedded(tmps, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobTrailer.MemberSchema.Attachments))
                {
                // tmpd here is a new local scoped to this block; the tmpd in the JobWDPdfProtect
                // block is a separate variable. The same holds for tmpe below.
                MelvoRa.Gemini.SellenorDBCollection<TC.TrailerAtta> tmpd = eConvS9.Attachments;
                if (tmpd.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobTrailer.MemberSchema.Attachments];
                                if (importInfo == null)
                                {
                                    Attachments_Ref = new System.Collections.Generic.List<TrailerAtta.ReferenceObject>();
                                    foreach (TC.TrailerAtta combase in tmpd)
                                    {
                                        TrailerAtta.ReferenceObject c2s = new TrailerAtta.ReferenceObject();
                                        c2s.Fill(combase);
                                        Attachments_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    Attachments = new System.Collections.Generic.List<TrailerAtta>();
                                    foreach (TC.TrailerAtta combase in tmpd)
                                    {
                                        TrailerAtta c2s = new TrailerAtta();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        Attachments.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobTrailer.MemberSchema.Selectors))
                {
                // The Selectors source items are TC.RegExHeaderTrailer, but both output lists use
                // the general RegEx type.
                MelvoRa.Gemini.SellenorDBCollection<TC.RegExHeaderTrailer> tmpe = eConvS9.Selectors;
                if (tmpe.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobTrailer.MemberSchema.Selectors];
                                if (importInfo == null)
                                {
                                    // Selectors_Ref holds RegEx.ReferenceObject values, the same
                                    // element type used for the regex lists of JobSimpleAction and
                                    // JobCWAddress.
                                    Selectors_Ref = new System.Collections.Generic.List<RegEx.ReferenceObject>();
                                    foreach (TC.RegExHeaderTrailer combase in tmpe)
                                    {
                                        RegEx.ReferenceObject c2s = new RegEx.ReferenceObject();
                                        c2s.Fill(combase);
                                        Selectors_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    Selectors = new System.Collections.Generic.List<RegEx>();
                                    foreach (TC.RegExHeaderTrailer combase in tmpe)
                                    {
                                        RegEx c2s = new RegEx();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        Selectors.Add(c2s);
                                    }
                                }
                    }
                }
            }
            // The JobTestBase block nests two further subtype tests. Their members are copied
            // before the shared ASTest member.
            var eConvS10 = a as JobTestBase; 
            if (eConvS10 != null)
            {
                // These inner tests are also separate ifs, so each applies whenever its cast
                // succeeds, independent of the other.
                var eConvS11 = a as JobTestIniString; 
                if (eConvS11 != null)
                {
                    if (!this.IniString_Gemini2Poco_Ignore) { IniString = eConvS11.IniString; }
                }
                var eConvS12 = a as JobTestFunction; 
                if (eConvS12 != null)
                {
                    if (!this.CompletelyExpandDocument_Gemini2Poco_Ignore) { CompletelyExpandDocument = eConvS12.CompletelyExpandDocument; }
                    if (!this.ExpandWithPersisting_Gemini2Poco_Ignore) { ExpandWithPersisting = eConvS12.ExpandWithPersisting; }
                    if (!this.LogDocumentStructure_Gemini2Poco_Ignore) { LogDocumentStructure = eConvS12.LogDocumentStructure; }
                }
                // ASTest is read through eConvS10, so it is copied for any source that passes the
                // JobTestBase test, whatever the nested tests found.
                if (this.ImportReferenceHandling.ContainsKey(TC.JobTestBase.MemberSchema.ASTest))
                {
                TC.ActionSequence tmpjk = eConvS10.ASTest;
                if (tmpjk != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobTestBase.MemberSchema.ASTest];
                                if (importInfo == null)
                                {
                                    ASTest_Ref = new ActionBase.ReferenceObject();
                                    ASTest_Ref.Fill(tmpjk);
                                }
                                else
                                {
                                    ASTest = new ActionBase();
                                    ASTest.FillEmbedded(tmpjk, noid, importInfo);
                                }
                    }
                }
            }
            // JobSpfValidate contributes scalars only, with no reference members.
            var eConvS13 = a as JobSpfValidate; 
            if (eConvS13 != null)
            {
                // AlternativeDns and Validation are shared with the JobDkimValidate block, which
                // writes the same two POCO members.
                if (!this.AlternativeDns_Gemini2Poco_Ignore) { AlternativeDns = eConvS13.AlternativeDns; }
                if (!this.Validation_Gemini2Poco_Ignore) { Validation = eConvS13.Validation; }
                if (!this.DebugSpfRecord_Gemini2Poco_Ignore) { DebugSpfRecord = eConvS13.DebugSpfRecord; }
                if (!this.DnsMaxRequests_Gemini2Poco_Ignore) { DnsMaxRequests = eConvS13.DnsMaxRequests; }
                if (!this.SpfRequestDepth_Gemini2Poco_Ignore) { SpfRequestDepth = eConvS13.SpfRequestDepth; }
                if (!this.AdditionalReceivedHeader_Gemini2Poco_Ignore) { AdditionalReceivedHeader = eConvS13.AdditionalReceivedHeader; }
            }
            // JobSpam copies eight scalars, two criteria lists and three action sequences.
            var eConvS14 = a as JobSpam; 
            if (eConvS14 != null)
            {
                if (!this.ThresholdAction1_Gemini2Poco_Ignore) { ThresholdAction1 = eConvS14.ThresholdAction1; }
                if (!this.ThresholdAction2_Gemini2Poco_Ignore) { ThresholdAction2 = eConvS14.ThresholdAction2; }
                if (!this.ThresholdAction3_Gemini2Poco_Ignore) { ThresholdAction3 = eConvS14.ThresholdAction3; }
                if (!this.WriteHeaderStars_Gemini2Poco_Ignore) { WriteHeaderStars = eConvS14.WriteHeaderStars; }
                if (!this.WriteExchangeSCL_Gemini2Poco_Ignore) { WriteExchangeSCL = eConvS14.WriteExchangeSCL; }
                if (!this.SCLMapping_Gemini2Poco_Ignore) { SCLMapping = eConvS14.SCLMapping; }
                if (!this.SCLMediumVal_Gemini2Poco_Ignore) { SCLMediumVal = eConvS14.SCLMediumVal; }
                if (!this.SCLHighVal_Gemini2Poco_Ignore) { SCLHighVal = eConvS14.SCLHighVal; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSpam.MemberSchema.CombinedCriteria))
                {
                // The TC.SpamComCritBase items are stored as the general SpamCritBase type.
                MelvoRa.Gemini.SellenorDBCollection<TC.SpamComCritBase> tmpka = eConvS14.CombinedCriteria;
                if (tmpka.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSpam.MemberSchema.CombinedCriteria];
                                if (importInfo == null)
                                {
                                    CombinedCriteria_Ref = new System.Collections.Generic.List<SpamCritBase.ReferenceObject>();
                                    foreach (TC.SpamComCritBase combase in tmpka)
                                    {
                                        SpamCritBase.ReferenceObject c2s = new SpamCritBase.ReferenceObject();
                                        c2s.Fill(combase);
                                        CombinedCriteria_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    CombinedCriteria = new System.Collections.Generic.List<SpamCritBase>();
                                    foreach (TC.SpamComCritBase combase in tmpka)
                                    {
                                        SpamCritBase c2s = new SpamCritBase();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        CombinedCriteria.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSpam.MemberSchema.DefinitiveCriteria))
                {
                // DefinitiveCriteria uses the same element type, SpamCritBase, as CombinedCriteria
                // but goes to a separate list with its own schema key and ImportInfo. The two
                // lists never mix.
                MelvoRa.Gemini.SellenorDBCollection<TC.SpamDefCritBase> tmpkb = eConvS14.DefinitiveCriteria;
                if (tmpkb.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSpam.MemberSchema.DefinitiveCriteria];
                                if (importInfo == null)
                                {
                                    DefinitiveCriteria_Ref = new System.Collections.Generic.List<SpamCritBase.ReferenceObject>();
                                    foreach (TC.SpamDefCritBase combase in tmpkb)
                                    {
                                        SpamCritBase.ReferenceObject c2s = new SpamCritBase.ReferenceObject();
                                        c2s.Fill(combase);
                                        DefinitiveCriteria_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    DefinitiveCriteria = new System.Collections.Generic.List<SpamCritBase>();
                                    foreach (TC.SpamDefCritBase combase in tmpkb)
                                    {
                                        SpamCritBase c2s = new SpamCritBase();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        DefinitiveCriteria.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSpam.MemberSchema.ASSpamMedium))
                {
                // The medium, high and low action sequences each have their own key, so one can be
                // imported as a reference while another is embedded.
                TC.ActionSequence tmpkc = eConvS14.ASSpamMedium;
                if (tmpkc != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSpam.MemberSchema.ASSpamMedium];
                                if (importInfo == null)
                                {
                                    ASSpamMedium_Ref = new ActionBase.ReferenceObject();
                                    ASSpamMedium_Ref.Fill(tmpkc);
                                }
                                else
                                {
                                    ASSpamMedium = new ActionBase();
                                    ASSpamMedium.FillEmbedded(tmpkc, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSpam.MemberSchema.ASSpamHigh))
                {
                TC.ActionSequence tmpkd = eConvS14.ASSpamHigh;
                if (tmpkd != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSpam.MemberSchema.ASSpamHigh];
                                if (importInfo == null)
                                {
                                    ASSpamHigh_Ref = new ActionBase.ReferenceObject();
                                    ASSpamHigh_Ref.Fill(tmpkd);
                                }
                                else
                                {
                                    ASSpamHigh = new ActionBase();
                                    ASSpamHigh.FillEmbedded(tmpkd, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSpam.MemberSchema.ASSpamLow))
                {
                TC.ActionSequence tmpke = eConvS14.ASSpamLow;
                if (tmpke != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSpam.MemberSchema.ASSpamLow];
                                if (importInfo == null)
                                {
                                    ASSpamLow_Ref = new ActionBase.ReferenceObject();
                                    ASSpamLow_Ref.Fill(tmpke);
                                }
                                else
                                {
                                    ASSpamLow = new ActionBase();
                                    ASSpamLow.FillEmbedded(tmpke, noid, importInfo);
                                }
                    }
                }
            }
            // JobSimpleAction has the most members of any block. Its four regex lists and
            // AddSMTPRegExRecips are the same POCO members that the JobCWAddress block fills.
            var eConvS15 = a as JobSimpleAction; 
            if (eConvS15 != null)
            {
                // AddSMTPRegExRecips is shared with JobCWAddress.
                if (!this.AddSMTPRegExRecips_Gemini2Poco_Ignore) { AddSMTPRegExRecips = eConvS15.AddSMTPRegExRecips; }
                if (!this.MatchesAsFiles_Gemini2Poco_Ignore) { MatchesAsFiles = eConvS15.MatchesAsFiles; }
                if (!this.IgnoreLinkedAttachments_Gemini2Poco_Ignore) { IgnoreLinkedAttachments = eConvS15.IgnoreLinkedAttachments; }
                if (!this.ExcerptBody_Gemini2Poco_Ignore) { ExcerptBody = eConvS15.ExcerptBody; }
                if (!this.ExcerptAttachments_Gemini2Poco_Ignore) { ExcerptAttachments = eConvS15.ExcerptAttachments; }
                // RegExSender, RegExRecipients, RegExHeaders and RegExBodies are also written by
                // the JobCWAddress block, each from a source collection of the same name.
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExSender))
                {
                MelvoRa.Gemini.SellenorDBCollection<TC.RegEx> tmpkf = eConvS15.RegExSender;
                if (tmpkf.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExSender];
                                if (importInfo == null)
                                {
                                    RegExSender_Ref = new System.Collections.Generic.List<RegEx.ReferenceObject>();
                                    foreach (TC.RegEx combase in tmpkf)
                                    {
                                        RegEx.ReferenceObject c2s = new RegEx.ReferenceObject();
                                        c2s.Fill(combase);
                                        RegExSender_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    RegExSender = new System.Collections.Generic.List<RegEx>();
                                    foreach (TC.RegEx combase in tmpkf)
                                    {
                                        RegEx c2s = new RegEx();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        RegExSender.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExRecipients))
                {
                MelvoRa.Gemini.SellenorDBCollection<TC.RegEx> tmpkg = eConvS15.RegExRecipients;
                if (tmpkg.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExRecipients];
                                if (importInfo == null)
                                {
                                    RegExRecipients_Ref = new System.Collections.Generic.List<RegEx.ReferenceObject>();
                                    foreach (TC.RegEx combase in tmpkg)
                                    {
                                        RegEx.ReferenceObject c2s = new RegEx.ReferenceObject();
                                        c2s.Fill(combase);
                                        RegExRecipients_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    RegExRecipients = new System.Collections.Generic.List<RegEx>();
                                    foreach (TC.RegEx combase in tmpkg)
                                    {
                                        RegEx c2s = new RegEx();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        RegExRecipients.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExHeaders))
                {
                // TC.RegExHeader items are stored as plain RegEx, so the header-specific source
                // type is not kept in the POCO list's type.
                MelvoRa.Gemini.SellenorDBCollection<TC.RegExHeader> tmpkh = eConvS15.RegExHeaders;
                if (tmpkh.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExHeaders];
                                if (importInfo == null)
                                {
                                    RegExHeaders_Ref = new System.Collections.Generic.List<RegEx.ReferenceObject>();
                                    foreach (TC.RegExHeader combase in tmpkh)
                                    {
                                        RegEx.ReferenceObject c2s = new RegEx.ReferenceObject();
                                        c2s.Fill(combase);
                                        RegExHeaders_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    RegExHeaders = new System.Collections.Generic.List<RegEx>();
                                    foreach (TC.RegExHeader combase in tmpkh)
                                    {
                                        RegEx c2s = new RegEx();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        RegExHeaders.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExBodies))
                {
                MelvoRa.Gemini.SellenorDBCollection<TC.RegExBody> tmpki = eConvS15.RegExBodies;
                if (tmpki.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExBodies];
                                if (importInfo == null)
                                {
                                    RegExBodies_Ref = new System.Collections.Generic.List<RegEx.ReferenceObject>();
                                    foreach (TC.RegExBody combase in tmpki)
                                    {
                                        RegEx.ReferenceObject c2s = new RegEx.ReferenceObject();
                                        c2s.Fill(combase);
                                        RegExBodies_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    RegExBodies = new System.Collections.Generic.List<RegEx>();
                                    foreach (TC.RegExBody combase in tmpki)
                                    {
                                        RegEx c2s = new RegEx();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        RegExBodies.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.ASDone))
                {
                // ASDone and ASDone_Ref are shared with the JobPDFCrypt block.
                TC.ActionSequence tmpkj = eConvS15.ASDone;
                if (tmpkj != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.ASDone];
                                if (importInfo == null)
                                {
                                    ASDone_Ref = new ActionBase.ReferenceObject();
                                    ASDone_Ref.Fill(tmpkj);
                                }
                                else
                                {
                                    ASDone = new ActionBase();
                                    ASDone.FillEmbedded(tmpkj, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.Callback))
                {
                // TC.EPMatchCallback is stored as ExternalProgram under Callback.
                TC.EPMatchCallback tmpkk = eConvS15.Callback;
                if (tmpkk != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.Callback];
                                if (importInfo == null)
                                {
                                    Callback_Ref = new ExternalProgram.ReferenceObject();
                                    Callback_Ref.Fill(tmpkk);
                                }
                                else
                                {
                                    Callback = new ExternalProgram();
                                    Callback.FillEmbedded(tmpkk, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.AttaSelector))
                {
                // AttaSelector takes a TC.FPSlama directly, with no narrower source type.
                TC.FPSlama tmpkl = eConvS15.AttaSelector;
                if (tmpkl != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.AttaSelector];
                                if (importInfo == null)
                                {
                                    AttaSelector_Ref = new FPSlama.ReferenceObject();
                                    AttaSelector_Ref.Fill(tmpkl);
                                }
                                else
                                {
                                    AttaSelector = new FPSlama();
                                    AttaSelector.FillEmbedded(tmpkl, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExAttaContent))
                {
                // TC.RegExAttachmentContent items become RegEx, like the other regex collections.
                MelvoRa.Gemini.SellenorDBCollection<TC.RegExAttachmentContent> tmpkm = eConvS15.RegExAttaContent;
                if (tmpkm.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExAttaContent];
                                if (importInfo == null)
                                {
                                    RegExAttaContent_Ref = new System.Collections.Generic.List<RegEx.ReferenceObject>();
                                    foreach (TC.RegExAttachmentContent combase in tmpkm)
                                    {
                                        RegEx.ReferenceObject c2s = new RegEx.ReferenceObject();
                                        c2s.Fill(combase);
                                        RegExAttaContent_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    RegExAttaContent = new System.Collections.Generic.List<RegEx>();
                                    foreach (TC.RegExAttachmentContent combase in tmpkm)
                                    {
                                        RegEx c2s = new RegEx();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        RegExAttaContent.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.RegExAttaName))
                {
                // TC.RegExAttachmentName items become RegEx as well.
                MelvoRa.Gemini.SellenorDBCollection<TC.RegExAttachmentName> tmpkn = eConvS15.RegExAttaName;
                if (tmpkn.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.RegExAttaName];
                                if (importInfo == null)
                                {
                                    RegExAttaName_Ref = new System.Collections.Generic.List<RegEx.ReferenceObject>();
                                    foreach (TC.RegExAttachmentName combase in tmpkn)
                                    {
                                        RegEx.ReferenceObject c2s = new RegEx.ReferenceObject();
                                        c2s.Fill(combase);
                                        RegExAttaName_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    RegExAttaName = new System.Collections.Generic.List<RegEx>();
                                    foreach (TC.RegExAttachmentName combase in tmpkn)
                                    {
                                        RegEx c2s = new RegEx();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        RegExAttaName.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSimpleAction.MemberSchema.StellentExcerpter))
                {
                // StellentExcerpter and StellentExcerpter_Ref are shared with the JobCWCreditCard
                // and JobCWContent blocks.
                TC.EPStellentExcerpter tmpko = eConvS15.StellentExcerpter;
                if (tmpko != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSimpleAction.MemberSchema.StellentExcerpter];
                                if (importInfo == null)
                                {
                                    StellentExcerpter_Ref = new ExternalProgram.ReferenceObject();
                                    StellentExcerpter_Ref.Fill(tmpko);
                                }
                                else
                                {
                                    StellentExcerpter = new ExternalProgram();
                                    StellentExcerpter.FillEmbedded(tmpko, noid, importInfo);
                                }
                    }
                }
            }
            // JobSharePoint copies nine scalars, an endpoint, two action sequences, a key/value
            // list and an attachment filter.
            var eConvS16 = a as JobSharePoint; 
            if (eConvS16 != null)
            {
                if (!this.ListNameOnServer_Gemini2Poco_Ignore) { ListNameOnServer = eConvS16.ListNameOnServer; }
                if (!this.FolderPathOnServer_Gemini2Poco_Ignore) { FolderPathOnServer = eConvS16.FolderPathOnServer; }
                if (!this.CreateNewFolders_Gemini2Poco_Ignore) { CreateNewFolders = eConvS16.CreateNewFolders; }
                if (!this.OnFileExists_Gemini2Poco_Ignore) { OnFileExists = eConvS16.OnFileExists; }
                if (!this.CheckinType_Gemini2Poco_Ignore) { CheckinType = eConvS16.CheckinType; }
                if (!this.CheckinComment_Gemini2Poco_Ignore) { CheckinComment = eConvS16.CheckinComment; }
                // AddUrlToBody, RemoveAttachments and JobSuccessCriterion are also written by the
                // JobConnections block, and RemoveAttachments by JobIDGard too.
                if (!this.AddUrlToBody_Gemini2Poco_Ignore) { AddUrlToBody = eConvS16.AddUrlToBody; }
                if (!this.RemoveAttachments_Gemini2Poco_Ignore) { RemoveAttachments = eConvS16.RemoveAttachments; }
                if (!this.JobSuccessCriterion_Gemini2Poco_Ignore) { JobSuccessCriterion = eConvS16.JobSuccessCriterion; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSharePoint.MemberSchema.EP))
                {
                // TC.EPSharePoint is stored as ExternalProgram under EP_EPSharePoint. The suffix
                // separates it from the other EP_ members, which the IDGard, CreditCard,
                // ConnectWorkflow and Connections blocks fill from their own EP members.
                TC.EPSharePoint tmpkp = eConvS16.EP;
                if (tmpkp != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSharePoint.MemberSchema.EP];
                                if (importInfo == null)
                                {
                                    EP_EPSharePoint_Ref = new ExternalProgram.ReferenceObject();
                                    EP_EPSharePoint_Ref.Fill(tmpkp);
                                }
                                else
                                {
                                    EP_EPSharePoint = new ExternalProgram();
                                    EP_EPSharePoint.FillEmbedded(tmpkp, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSharePoint.MemberSchema.ASSPSuccess))
                {
                // The success and failure sequences have independent keys and are imported
                // independently.
                TC.ActionSequence tmpkq = eConvS16.ASSPSuccess;
                if (tmpkq != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSharePoint.MemberSchema.ASSPSuccess];
                                if (importInfo == null)
                                {
                                    ASSPSuccess_Ref = new ActionBase.ReferenceObject();
                                    ASSPSuccess_Ref.Fill(tmpkq);
                                }
                                else
                                {
                                    ASSPSuccess = new ActionBase();
                                    ASSPSuccess.FillEmbedded(tmpkq, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSharePoint.MemberSchema.ASSPFailure))
                {
                TC.ActionSequence tmpkr = eConvS16.ASSPFailure;
                if (tmpkr != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSharePoint.MemberSchema.ASSPFailure];
                                if (importInfo == null)
                                {
                                    ASSPFailure_Ref = new ActionBase.ReferenceObject();
                                    ASSPFailure_Ref.Fill(tmpkr);
                                }
                                else
                                {
                                    ASSPFailure = new ActionBase();
                                    ASSPFailure.FillEmbedded(tmpkr, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSharePoint.MemberSchema.KeyValueMap))
                {
                // The TC.KeyValueSP items are stored as KeyValueMap.
                MelvoRa.Gemini.SellenorDBCollection<TC.KeyValueSP> tmpks = eConvS16.KeyValueMap;
                if (tmpks.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSharePoint.MemberSchema.KeyValueMap];
                                if (importInfo == null)
                                {
                                    KeyValueMap_Ref = new System.Collections.Generic.List<KeyValueMap.ReferenceObject>();
                                    foreach (TC.KeyValueSP combase in tmpks)
                                    {
                                        KeyValueMap.ReferenceObject c2s = new KeyValueMap.ReferenceObject();
                                        c2s.Fill(combase);
                                        KeyValueMap_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    // KeyValueMap names both this list property and its element
                                    // type. The assignment and the Add call resolve to the
                                    // property, while the declarations and new expressions resolve
                                    // to the type.
                                    KeyValueMap = new System.Collections.Generic.List<KeyValueMap>();
                                    foreach (TC.KeyValueSP combase in tmpks)
                                    {
                                        KeyValueMap c2s = new KeyValueMap();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        KeyValueMap.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSharePoint.MemberSchema.AttachmentFilter))
                {
                TC.FPSlamaAttaSP tmpkt = eConvS16.AttachmentFilter;
                if (tmpkt != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSharePoint.MemberSchema.AttachmentFilter];
                                if (importInfo == null)
                                {
                                    AttachmentFilter_FPSlamaAttaSP_Ref = new FPSlama.ReferenceObject();
                                    AttachmentFilter_FPSlamaAttaSP_Ref.Fill(tmpkt);
                                }
                                else
                                {
                                    AttachmentFilter_FPSlamaAttaSP = new FPSlama();
                                    AttachmentFilter_FPSlamaAttaSP.FillEmbedded(tmpkt, noid, importInfo);
                                }
                    }
                }
            }
            // JobSafe copies five scalars and two references.
            var eConvS17 = a as JobSafe; 
            if (eConvS17 != null)
            {
                if (!this.PreventProcessNoAtta_Gemini2Poco_Ignore) { PreventProcessNoAtta = eConvS17.PreventProcessNoAtta; }
                // The enable flags and thresholds are copied as separate members, so ignoring one
                // flag does not stop its paired threshold from being overwritten.
                if (!this.UseQueueErrorThr_Gemini2Poco_Ignore) { UseQueueErrorThr = eConvS17.UseQueueErrorThr; }
                if (!this.QueueErrorThr_Gemini2Poco_Ignore) { QueueErrorThr = eConvS17.QueueErrorThr; }
                if (!this.UseQueueWarningThr_Gemini2Poco_Ignore) { UseQueueWarningThr = eConvS17.UseQueueWarningThr; }
                if (!this.QueueWarningThr_Gemini2Poco_Ignore) { QueueWarningThr = eConvS17.QueueWarningThr; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSafe.MemberSchema.AttachmentCondition))
                {
                TC.FPSlamaAttaSafe tmpku = eConvS17.AttachmentCondition;
                if (tmpku != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSafe.MemberSchema.AttachmentCondition];
                                if (importInfo == null)
                                {
                                    AttachmentCondition_FPSlamaAttaSafe_Ref = new FPSlama.ReferenceObject();
                                    AttachmentCondition_FPSlamaAttaSafe_Ref.Fill(tmpku);
                                }
                                else
                                {
                                    AttachmentCondition_FPSlamaAttaSafe = new FPSlama();
                                    AttachmentCondition_FPSlamaAttaSafe.FillEmbedded(tmpku, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobSafe.MemberSchema.SafeDatabase))
                {
                // SafeDatabase is a TC.LocationBase stored as LocationBase, the same POCO type the
                // JobClerkJournal block uses for RetainDatabase.
                TC.LocationBase tmpkv = eConvS17.SafeDatabase;
                if (tmpkv != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobSafe.MemberSchema.SafeDatabase];
                                if (importInfo == null)
                                {
                                    SafeDatabase_Ref = new LocationBase.ReferenceObject();
                                    SafeDatabase_Ref.Fill(tmpkv);
                                }
                                else
                                {
                                    SafeDatabase = new LocationBase();
                                    SafeDatabase.FillEmbedded(tmpkv, noid, importInfo);
                                }
                    }
                }
            }
            // JobRichtextToMime copies three scalars and a success and an error sequence.
            var eConvS18 = a as JobRichtextToMime; 
            if (eConvS18 != null)
            {
                if (!this.TargetEmailContent_Gemini2Poco_Ignore) { TargetEmailContent = eConvS18.TargetEmailContent; }
                if (!this.Preferences_Gemini2Poco_Ignore) { Preferences = eConvS18.Preferences; }
                if (!this.BadCorrelatorIsTnef_Gemini2Poco_Ignore) { BadCorrelatorIsTnef = eConvS18.BadCorrelatorIsTnef; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeSuccess))
                {
                TC.ActionSequence tmpkw = eConvS18.ASRichTextToMimeSuccess;
                if (tmpkw != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeSuccess];
                                if (importInfo == null)
                                {
                                    ASRichTextToMimeSuccess_Ref = new ActionBase.ReferenceObject();
                                    ASRichTextToMimeSuccess_Ref.Fill(tmpkw);
                                }
                                else
                                {
                                    ASRichTextToMimeSuccess = new ActionBase();
                                    ASRichTextToMimeSuccess.FillEmbedded(tmpkw, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeError))
                {
                TC.ActionSequence tmpkx = eConvS18.ASRichTextToMimeError;
                if (tmpkx != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeError];
                                if (importInfo == null)
                                {
                                    ASRichTextToMimeError_Ref = new ActionBase.ReferenceObject();
                                    ASRichTextToMimeError_Ref.Fill(tmpkx);
                                }
                                else
                                {
                                    ASRichTextToMimeError = new ActionBase();
                                    ASRichTextToMimeError.FillEmbedded(tmpkx, noid, importInfo);
                                }
                    }
                }
            }
            var eConvS19 = a as JobRPost; 
            if (eConvS19 != null)
            {
                // Both RPost string arrays are converted the same way as the other Sellenor string
                // arrays.
                if (!this.RPostSubjectMarkers_Gemini2Poco_Ignore) { RPostSubjectMarkers = PocoEntity.ConvertSellenorWStringArray(eConvS19.RPostSubjectMarkers); }
                if (!this.RPostDomains_Gemini2Poco_Ignore) { RPostDomains = PocoEntity.ConvertSellenorWStringArray(eConvS19.RPostDomains); }
                // ASRPostSuccess is the only reference member of JobRPost.
                if (this.ImportReferenceHandling.ContainsKey(TC.JobRPost.MemberSchema.ASRPostSuccess))
                {
                TC.ActionSequence tmpky = eConvS19.ASRPostSuccess;
                if (tmpky != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobRPost.MemberSchema.ASRPostSuccess];
                                if (importInfo == null)
                                {
                                    ASRPostSuccess_Ref = new ActionBase.ReferenceObject();
                                    ASRPostSuccess_Ref.Fill(tmpky);
                                }
                                else
                                {
                                    ASRPostSuccess = new ActionBase();
                                    ASRPostSuccess.FillEmbedded(tmpky, noid, importInfo);
                                }
                    }
                }
            }
            // JobRemoteProcess has no scalars here; it has a connection and three action
            // sequences.
            var eConvS20 = a as JobRemoteProcess; 
            if (eConvS20 != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.JobRemoteProcess.MemberSchema.Connection))
                {
                // TC.EPRemoteProcess is stored as ExternalProgram under Connection.
                TC.EPRemoteProcess tmpkz = eConvS20.Connection;
                if (tmpkz != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobRemoteProcess.MemberSchema.Connection];
                                if (importInfo == null)
                                {
                                    Connection_Ref = new ExternalProgram.ReferenceObject();
                                    Connection_Ref.Fill(tmpkz);
                                }
                                else
                                {
                                    Connection = new ExternalProgram();
                                    Connection.FillEmbedded(tmpkz, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobRemoteProcess.MemberSchema.ActionSuccess))
                {
                // ActionSuccess, ActionRestricted and ActionError each use their own schema key
                // and ImportInfo.
                TC.ActionSequence tmpma = eConvS20.ActionSuccess;
                if (tmpma != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobRemoteProcess.MemberSchema.ActionSuccess];
                                if (importInfo == null)
                                {
                                    ActionSuccess_Ref = new ActionBase.ReferenceObject();
                                    ActionSuccess_Ref.Fill(tmpma);
                                }
                                else
                                {
                                    ActionSuccess = new ActionBase();
                                    ActionSuccess.FillEmbedded(tmpma, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobRemoteProcess.MemberSchema.ActionRestricted))
                {
                TC.ActionSequence tmpmb = eConvS20.ActionRestricted;
                if (tmpmb != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobRemoteProcess.MemberSchema.ActionRestricted];
                                if (importInfo == null)
                                {
                                    ActionRestricted_Ref = new ActionBase.ReferenceObject();
                                    ActionRestricted_Ref.Fill(tmpmb);
                                }
                                else
                                {
                                    ActionRestricted = new ActionBase();
                                    ActionRestricted.FillEmbedded(tmpmb, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobRemoteProcess.MemberSchema.ActionError))
                {
                TC.ActionSequence tmpmc = eConvS20.ActionError;
                if (tmpmc != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobRemoteProcess.MemberSchema.ActionError];
                                if (importInfo == null)
                                {
                                    ActionError_Ref = new ActionBase.ReferenceObject();
                                    ActionError_Ref.Fill(tmpmc);
                                }
                                else
                                {
                                    ActionError = new ActionBase();
                                    ActionError.FillEmbedded(tmpmc, noid, importInfo);
                                }
                    }
                }
            }
            // JobPdfCryptVer shares DetachSignature, AllowUnknownCertsForVer,
            // AllowInvalidCertsForVer and NoImportOnVer with the JobCryptIncoming block.
            var eConvS21 = a as JobPdfCryptVer; 
            if (eConvS21 != null)
            {
                if (!this.DetachSignature_Gemini2Poco_Ignore) { DetachSignature = eConvS21.DetachSignature; }
                if (!this.AllowUnknownCertsForVer_Gemini2Poco_Ignore) { AllowUnknownCertsForVer = eConvS21.AllowUnknownCertsForVer; }
                if (!this.AllowInvalidCertsForVer_Gemini2Poco_Ignore) { AllowInvalidCertsForVer = eConvS21.AllowInvalidCertsForVer; }
                if (!this.NoImportOnVer_Gemini2Poco_Ignore) { NoImportOnVer = eConvS21.NoImportOnVer; }
                if (!this.DoNotCheckCertificates_Gemini2Poco_Ignore) { DoNotCheckCertificates = eConvS21.DoNotCheckCertificates; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobPdfCryptVer.MemberSchema.Engine))
                {
                // Engine_EPPdfCrypt2 is written by this block, the JobPdfCryptSigEnc block and the
                // JobPdfCrypt2 block, each from its own Engine member and schema key.
                TC.EPPdfCrypt2 tmpmd = eConvS21.Engine;
                if (tmpmd != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobPdfCryptVer.MemberSchema.Engine];
                                if (importInfo == null)
                                {
                                    Engine_EPPdfCrypt2_Ref = new ExternalProgram.ReferenceObject();
                                    Engine_EPPdfCrypt2_Ref.Fill(tmpmd);
                                }
                                else
                                {
                                    Engine_EPPdfCrypt2 = new ExternalProgram();
                                    Engine_EPPdfCrypt2.FillEmbedded(tmpmd, noid, importInfo);
                                }
                    }
                }
            }
            // JobPdfCryptSigEnc shares most of its scalars with JobPdfCrypt2, and ActOnEncrypted
            // with JobCryptOutgoing.
            var eConvS22 = a as JobPdfCryptSigEnc; 
            if (eConvS22 != null)
            {
                if (!this.Mode_Gemini2Poco_Ignore) { Mode = eConvS22.Mode; }
                if (!this.IgnoreCertificatePurpose_Gemini2Poco_Ignore) { IgnoreCertificatePurpose = eConvS22.IgnoreCertificatePurpose; }
                if (!this.ActOnEncrypted_Gemini2Poco_Ignore) { ActOnEncrypted = eConvS22.ActOnEncrypted; }
                if (!this.AllowInvalidCertsForSig_Gemini2Poco_Ignore) { AllowInvalidCertsForSig = eConvS22.AllowInvalidCertsForSig; }
                if (!this.EncryptionAlgorithm_Gemini2Poco_Ignore) { EncryptionAlgorithm = eConvS22.EncryptionAlgorithm; }
                if (!this.SignatureAlgorithm_Gemini2Poco_Ignore) { SignatureAlgorithm = eConvS22.SignatureAlgorithm; }
                if (!this.SendUserParameters_Gemini2Poco_Ignore) { SendUserParameters = eConvS22.SendUserParameters; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobPdfCryptSigEnc.MemberSchema.Engine))
                {
                TC.EPPdfCrypt2 tmpme = eConvS22.Engine;
                if (tmpme != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobPdfCryptSigEnc.MemberSchema.Engine];
                                if (importInfo == null)
                                {
                                    Engine_EPPdfCrypt2_Ref = new ExternalProgram.ReferenceObject();
                                    Engine_EPPdfCrypt2_Ref.Fill(tmpme);
                                }
                                else
                                {
                                    Engine_EPPdfCrypt2 = new ExternalProgram();
                                    Engine_EPPdfCrypt2.FillEmbedded(tmpme, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobPdfCryptSigEnc.MemberSchema.Restrictions))
                {
                // Restrictions and Restrictions_Ref are shared with the JobPdfCrypt2 block. The
                // source type TC.PdfRestrictions maps to the POCO type of the same name.
                TC.PdfRestrictions tmpmf = eConvS22.Restrictions;
                if (tmpmf != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobPdfCryptSigEnc.MemberSchema.Restrictions];
                                if (importInfo == null)
                                {
                                    Restrictions_Ref = new PdfRestrictions.ReferenceObject();
                                    Restrictions_Ref.Fill(tmpmf);
                                }
                                else
                                {
                                    Restrictions = new PdfRestrictions();
                                    Restrictions.FillEmbedded(tmpmf, noid, importInfo);
                                }
                    }
                }
            }
            // JobPdfCrypt2 copies sixteen scalars and five references.
            var eConvS23 = a as JobPdfCrypt2; 
            if (eConvS23 != null)
            {
                if (!this.HeaderIconPath_Gemini2Poco_Ignore) { HeaderIconPath = eConvS23.HeaderIconPath; }
                if (!this.HeaderPageIconPath_Gemini2Poco_Ignore) { HeaderPageIconPath = eConvS23.HeaderPageIconPath; }
                if (!this.ResultMailBodyType_Gemini2Poco_Ignore) { ResultMailBodyType = eConvS23.ResultMailBodyType; }
                if (!this.OutputAttachmentName_Gemini2Poco_Ignore) { OutputAttachmentName = eConvS23.OutputAttachmentName; }
                if (!this.PreventEncryptNoAtta_Gemini2Poco_Ignore) { PreventEncryptNoAtta = eConvS23.PreventEncryptNoAtta; }
                if (!this.AddCompleteEMail_Gemini2Poco_Ignore) { AddCompleteEMail = eConvS23.AddCompleteEMail; }
                if (!this.AttachedEMailName_Gemini2Poco_Ignore) { AttachedEMailName = eConvS23.AttachedEMailName; }
                if (!this.ExcludeAttas_Gemini2Poco_Ignore) { ExcludeAttas = eConvS23.ExcludeAttas; }
                // EncryptionAlgorithm is also written by the JobPdfCryptSigEnc block.
                if (!this.EncryptionAlgorithm_Gemini2Poco_Ignore) { EncryptionAlgorithm = eConvS23.EncryptionAlgorithm; }
                if (!this.AppendFiles_Gemini2Poco_Ignore) { AppendFiles = eConvS23.AppendFiles; }
                if (!this.AppendOnly_Gemini2Poco_Ignore) { AppendOnly = eConvS23.AppendOnly; }
                if (!this.Mode_Gemini2Poco_Ignore) { Mode = eConvS23.Mode; }
                if (!this.IgnoreCertificatePurpose_Gemini2Poco_Ignore) { IgnoreCertificatePurpose = eConvS23.IgnoreCertificatePurpose; }
                if (!this.AllowInvalidCertsForSig_Gemini2Poco_Ignore) { AllowInvalidCertsForSig = eConvS23.AllowInvalidCertsForSig; }
                if (!this.SignatureAlgorithm_Gemini2Poco_Ignore) { SignatureAlgorithm = eConvS23.SignatureAlgorithm; }
                if (!this.SendUserParameters_Gemini2Poco_Ignore) { SendUserParameters = eConvS23.SendUserParameters; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobPdfCrypt2.MemberSchema.Engine))
                {
                TC.EPPdfCrypt2 tmpmg = eConvS23.Engine;
                if (tmpmg != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobPdfCrypt2.MemberSchema.Engine];
                                if (importInfo == null)
                                {
                                    Engine_EPPdfCrypt2_Ref = new ExternalProgram.ReferenceObject();
                                    Engine_EPPdfCrypt2_Ref.Fill(tmpmg);
                                }
                                else
                                {
                                    Engine_EPPdfCrypt2 = new ExternalProgram();
                                    Engine_EPPdfCrypt2.FillEmbedded(tmpmg, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobPdfCrypt2.MemberSchema.ResultMailBody))
                {
                // TC.PdfCrypt2TplResultMail here and TC.PdfCrypt2TplHeader below both become
                // PdfCrypt2Tpl, in separate members with separate keys.
                TC.PdfCrypt2TplResultMail tmpmh = eConvS23.ResultMailBody;
                if (tmpmh != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobPdfCrypt2.MemberSchema.ResultMailBody];
                                if (importInfo == null)
                                {
                                    ResultMailBody_Ref = new PdfCrypt2Tpl.ReferenceObject();
                                    ResultMailBody_Ref.Fill(tmpmh);
                                }
                                else
                                {
                                    ResultMailBody = new PdfCrypt2Tpl();
                                    ResultMailBody.FillEmbedded(tmpmh, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobPdfCrypt2.MemberSchema.Header))
                {
                TC.PdfCrypt2TplHeader tmpmi = eConvS23.Header;
                if (tmpmi != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobPdfCrypt2.MemberSchema.Header];
                                if (importInfo == null)
                                {
                                    Header_Ref = new PdfCrypt2Tpl.ReferenceObject();
                                    Header_Ref.Fill(tmpmi);
                                }
                                else
                                {
                                    Header = new PdfCrypt2Tpl();
                                    Header.FillEmbedded(tmpmi, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobPdfCrypt2.MemberSchema.AttachmentCondition))
                {
                // TC.FPSlamaAttaPdfC2 becomes FPSlama under a suffixed AttachmentCondition_
                // member. The JobSafe and three JobDLP blocks each have their own suffix.
                TC.FPSlamaAttaPdfC2 tmpmj = eConvS23.AttachmentCondition;
                if (tmpmj != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobPdfCrypt2.MemberSchema.AttachmentCondition];
                                if (importInfo == null)
                                {
                                    AttachmentCondition_FPSlamaAttaPdfC2_Ref = new FPSlama.ReferenceObject();
                                    AttachmentCondition_FPSlamaAttaPdfC2_Ref.Fill(tmpmj);
                                }
                                else
                                {
                                    AttachmentCondition_FPSlamaAttaPdfC2 = new FPSlama();
                                    AttachmentCondition_FPSlamaAttaPdfC2.FillEmbedded(tmpmj, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobPdfCrypt2.MemberSchema.Restrictions))
                {
                TC.PdfRestrictions tmpmk = eConvS23.Restrictions;
                if (tmpmk != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobPdfCrypt2.MemberSchema.Restrictions];
                                if (importInfo == null)
                                {
                                    Restrictions_Ref = new PdfRestrictions.ReferenceObject();
                                    Restrictions_Ref.Fill(tmpmk);
                                }
                                else
                                {
                                    Restrictions = new PdfRestrictions();
                                    Restrictions.FillEmbedded(tmpmk, noid, importInfo);
                                }
                    }
                }
            }
            // JobPDFCrypt copies eight scalars, an engine and two action sequences.
            var eConvS24 = a as JobPDFCrypt; 
            if (eConvS24 != null)
            {
                if (!this.SignedMailIsError_Gemini2Poco_Ignore) { SignedMailIsError = eConvS24.SignedMailIsError; }
                if (!this.Encrypt_Gemini2Poco_Ignore) { Encrypt = eConvS24.Encrypt; }
                if (!this.DenySaving_Gemini2Poco_Ignore) { DenySaving = eConvS24.DenySaving; }
                if (!this.DenyPrinting_Gemini2Poco_Ignore) { DenyPrinting = eConvS24.DenyPrinting; }
                if (!this.UseEncryptionId_Gemini2Poco_Ignore) { UseEncryptionId = eConvS24.UseEncryptionId; }
                if (!this.EncryptionId_Gemini2Poco_Ignore) { EncryptionId = eConvS24.EncryptionId; }
                if (!this.DenyCopy_Gemini2Poco_Ignore) { DenyCopy = eConvS24.DenyCopy; }
                if (!this.DenyAnnotation_Gemini2Poco_Ignore) { DenyAnnotation = eConvS24.DenyAnnotation; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobPDFCrypt.MemberSchema.MyEPPDFCrypt))
                {
                // TC.EPPDFCrypt is stored as ExternalProgram under MyEPPDFCrypt.
                TC.EPPDFCrypt tmpml = eConvS24.MyEPPDFCrypt;
                if (tmpml != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobPDFCrypt.MemberSchema.MyEPPDFCrypt];
                                if (importInfo == null)
                                {
                                    MyEPPDFCrypt_Ref = new ExternalProgram.ReferenceObject();
                                    MyEPPDFCrypt_Ref.Fill(tmpml);
                                }
                                else
                                {
                                    MyEPPDFCrypt = new ExternalProgram();
                                    MyEPPDFCrypt.FillEmbedded(tmpml, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobPDFCrypt.MemberSchema.ASDone))
                {
                // ASDone is shared with the JobSimpleAction block.
                TC.ActionSequence tmpmm = eConvS24.ASDone;
                if (tmpmm != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobPDFCrypt.MemberSchema.ASDone];
                                if (importInfo == null)
                                {
                                    ASDone_Ref = new ActionBase.ReferenceObject();
                                    ASDone_Ref.Fill(tmpmm);
                                }
                                else
                                {
                                    ASDone = new ActionBase();
                                    ASDone.FillEmbedded(tmpmm, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobPDFCrypt.MemberSchema.ASError))
                {
                // ASError and ASError_Ref are also written by the JobCrypt and JobArchive blocks.
                TC.ActionSequence tmpmn = eConvS24.ASError;
                if (tmpmn != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobPDFCrypt.MemberSchema.ASError];
                                if (importInfo == null)
                                {
                                    ASError_Ref = new ActionBase.ReferenceObject();
                                    ASError_Ref.Fill(tmpmn);
                                }
                                else
                                {
                                    ASError = new ActionBase();
                                    ASError.FillEmbedded(tmpmn, noid, importInfo);
                                }
                    }
                }
            }
            // JobJournaling copies three scalars and a recipient list.
            var eConvS25 = a as JobJournaling; 
            if (eConvS25 != null)
            {
                if (!this.JournalingType_Gemini2Poco_Ignore) { JournalingType = eConvS25.JournalingType; }
                if (!this.EnvelopeRecXHeaderName_Gemini2Poco_Ignore) { EnvelopeRecXHeaderName = eConvS25.EnvelopeRecXHeaderName; }
                if (!this.UseXHeaderRec_Gemini2Poco_Ignore) { UseXHeaderRec = eConvS25.UseXHeaderRec; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobJournaling.MemberSchema.RecipientList))
                {
                // TC.AddressList is stored as AddressListBase.
                TC.AddressList tmpmo = eConvS25.RecipientList;
                if (tmpmo != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobJournaling.MemberSchema.RecipientList];
                                if (importInfo == null)
                                {
                                    RecipientList_Ref = new AddressListBase.ReferenceObject();
                                    RecipientList_Ref.Fill(tmpmo);
                                }
                                else
                                {
                                    RecipientList = new AddressListBase();
                                    RecipientList.FillEmbedded(tmpmo, noid, importInfo);
                                }
                    }
                }
            }
            // JobIDGard copies four scalars, an endpoint, two action sequences and an attachment
            // filter.
            var eConvS26 = a as JobIDGard; 
            if (eConvS26 != null)
            {
                if (!this.SubjectID_Gemini2Poco_Ignore) { SubjectID = eConvS26.SubjectID; }
                if (!this.SetSenderAsBoxOwner_Gemini2Poco_Ignore) { SetSenderAsBoxOwner = eConvS26.SetSenderAsBoxOwner; }
                if (!this.AddContentToBody_Gemini2Poco_Ignore) { AddContentToBody = eConvS26.AddContentToBody; }
                // RemoveAttachments is shared with the JobSharePoint and JobConnections blocks.
                if (!this.RemoveAttachments_Gemini2Poco_Ignore) { RemoveAttachments = eConvS26.RemoveAttachments; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobIDGard.MemberSchema.EP))
                {
                TC.EPIDGard tmpmp = eConvS26.EP;
                if (tmpmp != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobIDGard.MemberSchema.EP];
                                if (importInfo == null)
                                {
                                    EP_EPIDGard_Ref = new ExternalProgram.ReferenceObject();
                                    EP_EPIDGard_Ref.Fill(tmpmp);
                                }
                                else
                                {
                                    EP_EPIDGard = new ExternalProgram();
                                    EP_EPIDGard.FillEmbedded(tmpmp, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobIDGard.MemberSchema.ASIDGSuccess))
                {
                // The success and failure sequences are independent, like the other paired AS
                // members.
                TC.ActionSequence tmpmq = eConvS26.ASIDGSuccess;
                if (tmpmq != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobIDGard.MemberSchema.ASIDGSuccess];
                                if (importInfo == null)
                                {
                                    ASIDGSuccess_Ref = new ActionBase.ReferenceObject();
                                    ASIDGSuccess_Ref.Fill(tmpmq);
                                }
                                else
                                {
                                    ASIDGSuccess = new ActionBase();
                                    ASIDGSuccess.FillEmbedded(tmpmq, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobIDGard.MemberSchema.ASIDGFailure))
                {
                TC.ActionSequence tmpmr = eConvS26.ASIDGFailure;
                if (tmpmr != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobIDGard.MemberSchema.ASIDGFailure];
                                if (importInfo == null)
                                {
                                    ASIDGFailure_Ref = new ActionBase.ReferenceObject();
                                    ASIDGFailure_Ref.Fill(tmpmr);
                                }
                                else
                                {
                                    ASIDGFailure = new ActionBase();
                                    ASIDGFailure.FillEmbedded(tmpmr, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobIDGard.MemberSchema.AttachmentFilter))
                {
                TC.FPSlamaAttaIDG tmpms = eConvS26.AttachmentFilter;
                if (tmpms != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobIDGard.MemberSchema.AttachmentFilter];
                                if (importInfo == null)
                                {
                                    AttachmentFilter_FPSlamaAttaIDG_Ref = new FPSlama.ReferenceObject();
                                    AttachmentFilter_FPSlamaAttaIDG_Ref.Fill(tmpms);
                                }
                                else
                                {
                                    AttachmentFilter_FPSlamaAttaIDG = new FPSlama();
                                    AttachmentFilter_FPSlamaAttaIDG.FillEmbedded(tmpms, noid, importInfo);
                                }
                    }
                }
            }
            // JobExtractVariable has a single collection member.
            var eConvS27 = a as JobExtractVariable; 
            if (eConvS27 != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.JobExtractVariable.MemberSchema.Variables))
                {
                MelvoRa.Gemini.SellenorDBCollection<TC.ExtractedVariable> tmpmv = eConvS27.Variables;
                if (tmpmv.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobExtractVariable.MemberSchema.Variables];
                                if (importInfo == null)
                                {
                                    // The TC.ExtractedVariable items are stored as RegEx
                                    // references or RegEx copies.
                                    Variables_Ref = new System.Collections.Generic.List<RegEx.ReferenceObject>();
                                    foreach (TC.ExtractedVariable combase in tmpmv)
                                    {
                                        RegEx.ReferenceObject c2s = new RegEx.ReferenceObject();
                                        c2s.Fill(combase);
                                        Variables_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    Variables = new System.Collections.Generic.List<RegEx>();
                                    foreach (TC.ExtractedVariable combase in tmpmv)
                                    {
                                        RegEx c2s = new RegEx();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        Variables.Add(c2s);
                                    }
                                }
                    }
                }
            }
            // Each of the three JobDLP blocks has its own Prevent...NoAtta flag and a suffixed
            // AttachmentCondition_ member.
            var eConvS28 = a as JobDLPReview; 
            if (eConvS28 != null)
            {
                if (!this.PreventReviewNoAtta_Gemini2Poco_Ignore) { PreventReviewNoAtta = eConvS28.PreventReviewNoAtta; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobDLPReview.MemberSchema.AttachmentCondition))
                {
                TC.FPSlamaAttaDLPRev tmpmw = eConvS28.AttachmentCondition;
                if (tmpmw != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobDLPReview.MemberSchema.AttachmentCondition];
                                if (importInfo == null)
                                {
                                    AttachmentCondition_FPSlamaAttaDLPRev_Ref = new FPSlama.ReferenceObject();
                                    AttachmentCondition_FPSlamaAttaDLPRev_Ref.Fill(tmpmw);
                                }
                                else
                                {
                                    AttachmentCondition_FPSlamaAttaDLPRev = new FPSlama();
                                    AttachmentCondition_FPSlamaAttaDLPRev.FillEmbedded(tmpmw, noid, importInfo);
                                }
                    }
                }
            }
            // JobDLPCollect adds CollectConfig to the shared pattern.
            var eConvS29 = a as JobDLPCollect; 
            if (eConvS29 != null)
            {
                if (!this.PreventCollectNoAtta_Gemini2Poco_Ignore) { PreventCollectNoAtta = eConvS29.PreventCollectNoAtta; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobDLPCollect.MemberSchema.AttachmentCondition))
                {
                TC.FPSlamaAttaDLPCol tmpmx = eConvS29.AttachmentCondition;
                if (tmpmx != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobDLPCollect.MemberSchema.AttachmentCondition];
                                if (importInfo == null)
                                {
                                    AttachmentCondition_FPSlamaAttaDLPCol_Ref = new FPSlama.ReferenceObject();
                                    AttachmentCondition_FPSlamaAttaDLPCol_Ref.Fill(tmpmx);
                                }
                                else
                                {
                                    AttachmentCondition_FPSlamaAttaDLPCol = new FPSlama();
                                    AttachmentCondition_FPSlamaAttaDLPCol.FillEmbedded(tmpmx, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobDLPCollect.MemberSchema.CollectConfig))
                {
                // CollectConfig and CollectConfig_Ref are also written by the JobDLPAnalyse block,
                // each from its own schema key.
                TC.DLPCollectConfig tmpmy = eConvS29.CollectConfig;
                if (tmpmy != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobDLPCollect.MemberSchema.CollectConfig];
                                if (importInfo == null)
                                {
                                    CollectConfig_Ref = new DLPCollectConfig.ReferenceObject();
                                    CollectConfig_Ref.Fill(tmpmy);
                                }
                                else
                                {
                                    CollectConfig = new DLPCollectConfig();
                                    CollectConfig.FillEmbedded(tmpmy, noid, importInfo);
                                }
                    }
                }
            }
            // JobDLPAnalyse copies three scalars, an attachment condition, CollectConfig, a
            // criteria list and two action sequences.
            var eConvS30 = a as JobDLPAnalyse; 
            if (eConvS30 != null)
            {
                if (!this.PreventAnalyseNoAtta_Gemini2Poco_Ignore) { PreventAnalyseNoAtta = eConvS30.PreventAnalyseNoAtta; }
                if (!this.ActionOnMissingData_Gemini2Poco_Ignore) { ActionOnMissingData = eConvS30.ActionOnMissingData; }
                if (!this.EnableLiveDataCollect_Gemini2Poco_Ignore) { EnableLiveDataCollect = eConvS30.EnableLiveDataCollect; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobDLPAnalyse.MemberSchema.AttachmentCondition))
                {
                TC.FPSlamaAttaDLPAna tmpmz = eConvS30.AttachmentCondition;
                if (tmpmz != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobDLPAnalyse.MemberSchema.AttachmentCondition];
                                if (importInfo == null)
                                {
                                    AttachmentCondition_FPSlamaAttaDLPAna_Ref = new FPSlama.ReferenceObject();
                                    AttachmentCondition_FPSlamaAttaDLPAna_Ref.Fill(tmpmz);
                                }
                                else
                                {
                                    AttachmentCondition_FPSlamaAttaDLPAna = new FPSlama();
                                    AttachmentCondition_FPSlamaAttaDLPAna.FillEmbedded(tmpmz, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobDLPAnalyse.MemberSchema.CollectConfig))
                {
                TC.DLPCollectConfig tmpna = eConvS30.CollectConfig;
                if (tmpna != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobDLPAnalyse.MemberSchema.CollectConfig];
                                if (importInfo == null)
                                {
                                    CollectConfig_Ref = new DLPCollectConfig.ReferenceObject();
                                    CollectConfig_Ref.Fill(tmpna);
                                }
                                else
                                {
                                    CollectConfig = new DLPCollectConfig();
                                    CollectConfig.FillEmbedded(tmpna, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobDLPAnalyse.MemberSchema.AnalyseCriteria))
                {
                // The TC.DLPCritBase items map to the POCO DLPCritBase type.
                MelvoRa.Gemini.SellenorDBCollection<TC.DLPCritBase> tmpnb = eConvS30.AnalyseCriteria;
                if (tmpnb.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobDLPAnalyse.MemberSchema.AnalyseCriteria];
                                if (importInfo == null)
                                {
                                    AnalyseCriteria_Ref = new System.Collections.Generic.List<DLPCritBase.ReferenceObject>();
                                    foreach (TC.DLPCritBase combase in tmpnb)
                                    {
                                        DLPCritBase.ReferenceObject c2s = new DLPCritBase.ReferenceObject();
                                        c2s.Fill(combase);
                                        AnalyseCriteria_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    AnalyseCriteria = new System.Collections.Generic.List<DLPCritBase>();
                                    foreach (TC.DLPCritBase combase in tmpnb)
                                    {
                                        DLPCritBase c2s = new DLPCritBase();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        AnalyseCriteria.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobDLPAnalyse.MemberSchema.ASDLPAUnrestricted))
                {
                // The unrestricted and warning sequences are imported independently.
                TC.ActionSequence tmpnc = eConvS30.ASDLPAUnrestricted;
                if (tmpnc != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobDLPAnalyse.MemberSchema.ASDLPAUnrestricted];
                                if (importInfo == null)
                                {
                                    ASDLPAUnrestricted_Ref = new ActionBase.ReferenceObject();
                                    ASDLPAUnrestricted_Ref.Fill(tmpnc);
                                }
                                else
                                {
                                    ASDLPAUnrestricted = new ActionBase();
                                    ASDLPAUnrestricted.FillEmbedded(tmpnc, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobDLPAnalyse.MemberSchema.ASDLPAWarning))
                {
                TC.ActionSequence tmpnd = eConvS30.ASDLPAWarning;
                if (tmpnd != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobDLPAnalyse.MemberSchema.ASDLPAWarning];
                                if (importInfo == null)
                                {
                                    ASDLPAWarning_Ref = new ActionBase.ReferenceObject();
                                    ASDLPAWarning_Ref.Fill(tmpnd);
                                }
                                else
                                {
                                    ASDLPAWarning = new ActionBase();
                                    ASDLPAWarning.FillEmbedded(tmpnd, noid, importInfo);
                                }
                    }
                }
            }
            // JobDlpAi copies three scalars, an action sequence, two external programs and a
            // prompt.
            var eConvS31 = a as JobDlpAi; 
            if (eConvS31 != null)
            {
                if (!this.Confidence_Gemini2Poco_Ignore) { Confidence = eConvS31.Confidence; }
                if (!this.Probable_Gemini2Poco_Ignore) { Probable = eConvS31.Probable; }
                // Method is also written by the JobCrypt block.
                if (!this.Method_Gemini2Poco_Ignore) { Method = eConvS31.Method; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobDlpAi.MemberSchema.ASProbable))
                {
                TC.ActionSequence tmpne = eConvS31.ASProbable;
                if (tmpne != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobDlpAi.MemberSchema.ASProbable];
                                if (importInfo == null)
                                {
                                    ASProbable_Ref = new ActionBase.ReferenceObject();
                                    ASProbable_Ref.Fill(tmpne);
                                }
                                else
                                {
                                    ASProbable = new ActionBase();
                                    ASProbable.FillEmbedded(tmpne, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobDlpAi.MemberSchema.Classifier))
                {
                // Classifier and Guardrail both become ExternalProgram, each under its own member.
                TC.EPAiClassifier tmpnf = eConvS31.Classifier;
                if (tmpnf != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobDlpAi.MemberSchema.Classifier];
                                if (importInfo == null)
                                {
                                    Classifier_Ref = new ExternalProgram.ReferenceObject();
                                    Classifier_Ref.Fill(tmpnf);
                                }
                                else
                                {
                                    Classifier = new ExternalProgram();
                                    Classifier.FillEmbedded(tmpnf, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobDlpAi.MemberSchema.Guardrail))
                {
                TC.EPAiGuardrail tmpng = eConvS31.Guardrail;
                if (tmpng != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobDlpAi.MemberSchema.Guardrail];
                                if (importInfo == null)
                                {
                                    Guardrail_Ref = new ExternalProgram.ReferenceObject();
                                    Guardrail_Ref.Fill(tmpng);
                                }
                                else
                                {
                                    Guardrail = new ExternalProgram();
                                    Guardrail.FillEmbedded(tmpng, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobDlpAi.MemberSchema.UsedPrompt))
                {
                // TC.NamedPrompt is stored as KeyValueMap under UsedPrompt.
                TC.NamedPrompt tmpnh = eConvS31.UsedPrompt;
                if (tmpnh != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobDlpAi.MemberSchema.UsedPrompt];
                                if (importInfo == null)
                                {
                                    UsedPrompt_Ref = new KeyValueMap.ReferenceObject();
                                    UsedPrompt_Ref.Fill(tmpnh);
                                }
                                else
                                {
                                    UsedPrompt = new KeyValueMap();
                                    UsedPrompt.FillEmbedded(tmpnh, noid, importInfo);
                                }
                    }
                }
            }
            // JobDkimValidate contributes scalars only and shares AlternativeDns and Validation
            // with JobSpfValidate.
            var eConvS32 = a as JobDkimValidate; 
            if (eConvS32 != null)
            {
                if (!this.AlternativeDns_Gemini2Poco_Ignore) { AlternativeDns = eConvS32.AlternativeDns; }
                if (!this.MustContainDkimHeader_Gemini2Poco_Ignore) { MustContainDkimHeader = eConvS32.MustContainDkimHeader; }
                if (!this.MustHaveSingleDkimHeader_Gemini2Poco_Ignore) { MustHaveSingleDkimHeader = eConvS32.MustHaveSingleDkimHeader; }
                if (!this.Validation_Gemini2Poco_Ignore) { Validation = eConvS32.Validation; }
                if (!this.DebugPublicKey_Gemini2Poco_Ignore) { DebugPublicKey = eConvS32.DebugPublicKey; }
                if (!this.RemoveHeadersOnSuccess_Gemini2Poco_Ignore) { RemoveHeadersOnSuccess = eConvS32.RemoveHeadersOnSuccess; }
            }
            // JobDkimCreate contributes scalars only.
            var eConvS33 = a as JobDkimCreate; 
            if (eConvS33 != null)
            {
                if (!this.PrivateKey_Gemini2Poco_Ignore) { PrivateKey = eConvS33.PrivateKey; }
                if (!this.Domain_Gemini2Poco_Ignore) { Domain = eConvS33.Domain; }
                if (!this.Selector_Gemini2Poco_Ignore) { Selector = eConvS33.Selector; }
                // HeaderFields is a Sellenor string array and therefore goes through the converter.
                if (!this.HeaderFields_Gemini2Poco_Ignore) { HeaderFields = PocoEntity.ConvertSellenorWStringArray(eConvS33.HeaderFields); }
                if (!this.HashAlgorithm_Gemini2Poco_Ignore) { HashAlgorithm = eConvS33.HashAlgorithm; }
                if (!this.CanonTypeHeader_Gemini2Poco_Ignore) { CanonTypeHeader = eConvS33.CanonTypeHeader; }
                if (!this.CanonTypeBody_Gemini2Poco_Ignore) { CanonTypeBody = eConvS33.CanonTypeBody; }
                if (!this.BodyMaxLength_Gemini2Poco_Ignore) { BodyMaxLength = eConvS33.BodyMaxLength; }
                if (!this.RemoveOtherDkimHeaders_Gemini2Poco_Ignore) { RemoveOtherDkimHeaders = eConvS33.RemoveOtherDkimHeaders; }
            }
            // JobDecompression shares CallTimeout and UseCallTimeout with the JobConvertBase
            // block.
            var eConvS34 = a as JobDecompression; 
            if (eConvS34 != null)
            {
                if (!this.CallTimeout_Gemini2Poco_Ignore) { CallTimeout = eConvS34.CallTimeout; }
                if (!this.UseCallTimeout_Gemini2Poco_Ignore) { UseCallTimeout = eConvS34.UseCallTimeout; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobDecompression.MemberSchema.FileSelector))
                {
                TC.FPSlamaAttaDecomp tmpoa = eConvS34.FileSelector;
                if (tmpoa != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobDecompression.MemberSchema.FileSelector];
                                if (importInfo == null)
                                {
                                    FileSelector_Ref = new FPSlama.ReferenceObject();
                                    FileSelector_Ref.Fill(tmpoa);
                                }
                                else
                                {
                                    FileSelector = new FPSlama();
                                    FileSelector.FillEmbedded(tmpoa, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobDecompression.MemberSchema.Options))
                {
                // The Options source becomes Options_DecompressionOptions. The suffix separates it
                // from the Options_CreditCardOptions, Options_ConvPDFOptions and
                // Options_CompressionOptions members, which other blocks fill from their own
                // Options.
                TC.DecompressionOptions tmpob = eConvS34.Options;
                if (tmpob != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobDecompression.MemberSchema.Options];
                                if (importInfo == null)
                                {
                                    Options_DecompressionOptions_Ref = new DecompressionOptions.ReferenceObject();
                                    Options_DecompressionOptions_Ref.Fill(tmpob);
                                }
                                else
                                {
                                    Options_DecompressionOptions = new DecompressionOptions();
                                    Options_DecompressionOptions.FillEmbedded(tmpob, noid, importInfo);
                                }
                    }
                }
            }
            // JobDCC copies a threshold, an action sequence and an external program.
            var eConvS35 = a as JobDCC; 
            if (eConvS35 != null)
            {
                if (!this.ResultThreshold_Gemini2Poco_Ignore) { ResultThreshold = eConvS35.ResultThreshold; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobDCC.MemberSchema.ASDCCRestriction))
                {
                TC.ActionSequence tmpoc = eConvS35.ASDCCRestriction;
                if (tmpoc != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobDCC.MemberSchema.ASDCCRestriction];
                                if (importInfo == null)
                                {
                                    ASDCCRestriction_Ref = new ActionBase.ReferenceObject();
                                    ASDCCRestriction_Ref.Fill(tmpoc);
                                }
                                else
                                {
                                    ASDCCRestriction = new ActionBase();
                                    ASDCCRestriction.FillEmbedded(tmpoc, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobDCC.MemberSchema.DCCProg))
                {
                // TC.EPDCC is stored as ExternalProgram under DCCProg.
                TC.EPDCC tmpod = eConvS35.DCCProg;
                if (tmpod != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobDCC.MemberSchema.DCCProg];
                                if (importInfo == null)
                                {
                                    DCCProg_Ref = new ExternalProgram.ReferenceObject();
                                    DCCProg_Ref.Fill(tmpod);
                                }
                                else
                                {
                                    DCCProg = new ExternalProgram();
                                    DCCProg.FillEmbedded(tmpod, noid, importInfo);
                                }
                    }
                }
            }
            // JobCWXBlock shares Threshold with the JobCWContent block.
            var eConvS36 = a as JobCWXBlock; 
            if (eConvS36 != null)
            {
                if (!this.Threshold_Gemini2Poco_Ignore) { Threshold = eConvS36.Threshold; }
                if (!this.CheckInArchives_Gemini2Poco_Ignore) { CheckInArchives = eConvS36.CheckInArchives; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWXBlock.MemberSchema.ASImageRestriction))
                {
                TC.ActionSequence tmpoe = eConvS36.ASImageRestriction;
                if (tmpoe != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWXBlock.MemberSchema.ASImageRestriction];
                                if (importInfo == null)
                                {
                                    ASImageRestriction_Ref = new ActionBase.ReferenceObject();
                                    ASImageRestriction_Ref.Fill(tmpoe);
                                }
                                else
                                {
                                    ASImageRestriction = new ActionBase();
                                    ASImageRestriction.FillEmbedded(tmpoe, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWXBlock.MemberSchema.ProgramXBlock))
                {
                // TC.EPXBlock is stored as ExternalProgram under ProgramXBlock.
                TC.EPXBlock tmpof = eConvS36.ProgramXBlock;
                if (tmpof != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWXBlock.MemberSchema.ProgramXBlock];
                                if (importInfo == null)
                                {
                                    ProgramXBlock_Ref = new ExternalProgram.ReferenceObject();
                                    ProgramXBlock_Ref.Fill(tmpof);
                                }
                                else
                                {
                                    ProgramXBlock = new ExternalProgram();
                                    ProgramXBlock.FillEmbedded(tmpof, noid, importInfo);
                                }
                    }
                }
            }
            // JobCWRecipientCount copies one limit and one action sequence.
            var eConvS37 = a as JobCWRecipientCount; 
            if (eConvS37 != null)
            {
                if (!this.RecipientsLimit_Gemini2Poco_Ignore) { RecipientsLimit = eConvS37.RecipientsLimit; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWRecipientCount.MemberSchema.ASRecipientRestriction))
                {
                TC.ActionSequence tmpog = eConvS37.ASRecipientRestriction;
                if (tmpog != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWRecipientCount.MemberSchema.ASRecipientRestriction];
                                if (importInfo == null)
                                {
                                    ASRecipientRestriction_Ref = new ActionBase.ReferenceObject();
                                    ASRecipientRestriction_Ref.Fill(tmpog);
                                }
                                else
                                {
                                    ASRecipientRestriction = new ActionBase();
                                    ASRecipientRestriction.FillEmbedded(tmpog, noid, importInfo);
                                }
                    }
                }
            }
            // JobCWCreditCard shares its search and excerpt flags with JobCWContent, and
            // SearchInBody with JobWDVirus.
            var eConvS38 = a as JobCWCreditCard; 
            if (eConvS38 != null)
            {
                if (!this.SearchInAttachments_Gemini2Poco_Ignore) { SearchInAttachments = eConvS38.SearchInAttachments; }
                if (!this.SearchInArchives_Gemini2Poco_Ignore) { SearchInArchives = eConvS38.SearchInArchives; }
                if (!this.SearchInBody_Gemini2Poco_Ignore) { SearchInBody = eConvS38.SearchInBody; }
                if (!this.SearchInSubject_Gemini2Poco_Ignore) { SearchInSubject = eConvS38.SearchInSubject; }
                if (!this.ExcerptText_Gemini2Poco_Ignore) { ExcerptText = eConvS38.ExcerptText; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.EP))
                {
                TC.EPCreditCard tmpoh = eConvS38.EP;
                if (tmpoh != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWCreditCard.MemberSchema.EP];
                                if (importInfo == null)
                                {
                                    EP_EPCreditCard_Ref = new ExternalProgram.ReferenceObject();
                                    EP_EPCreditCard_Ref.Fill(tmpoh);
                                }
                                else
                                {
                                    EP_EPCreditCard = new ExternalProgram();
                                    EP_EPCreditCard.FillEmbedded(tmpoh, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.AttachmentSelection))
                {
                // AttachmentSelection and ArchiveExclusion are both FPSlama, but they are separate
                // members with separate keys.
                TC.FPSlama tmpoi = eConvS38.AttachmentSelection;
                if (tmpoi != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWCreditCard.MemberSchema.AttachmentSelection];
                                if (importInfo == null)
                                {
                                    AttachmentSelection_Ref = new FPSlama.ReferenceObject();
                                    AttachmentSelection_Ref.Fill(tmpoi);
                                }
                                else
                                {
                                    AttachmentSelection = new FPSlama();
                                    AttachmentSelection.FillEmbedded(tmpoi, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.ArchiveExclusion))
                {
                TC.FPSlama tmpoj = eConvS38.ArchiveExclusion;
                if (tmpoj != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWCreditCard.MemberSchema.ArchiveExclusion];
                                if (importInfo == null)
                                {
                                    ArchiveExclusion_Ref = new FPSlama.ReferenceObject();
                                    ArchiveExclusion_Ref.Fill(tmpoj);
                                }
                                else
                                {
                                    ArchiveExclusion = new FPSlama();
                                    ArchiveExclusion.FillEmbedded(tmpoj, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.Options))
                {
                // TC.CreditCardOptions is stored under Options_CreditCardOptions.
                TC.CreditCardOptions tmpok = eConvS38.Options;
                if (tmpok != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWCreditCard.MemberSchema.Options];
                                if (importInfo == null)
                                {
                                    Options_CreditCardOptions_Ref = new CreditCardOptions.ReferenceObject();
                                    Options_CreditCardOptions_Ref.Fill(tmpok);
                                }
                                else
                                {
                                    Options_CreditCardOptions = new CreditCardOptions();
                                    Options_CreditCardOptions.FillEmbedded(tmpok, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.ASFound))
                {
                // ASFound follows the single-reference rules.
                TC.ActionSequence tmpol = eConvS38.ASFound;
                if (tmpol != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWCreditCard.MemberSchema.ASFound];
                                if (importInfo == null)
                                {
                                    ASFound_Ref = new ActionBase.ReferenceObject();
                                    ASFound_Ref.Fill(tmpol);
                                }
                                else
                                {
                                    ASFound = new ActionBase();
                                    ASFound.FillEmbedded(tmpol, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWCreditCard.MemberSchema.StellentExcerpter))
                {
                TC.EPStellentExcerpter tmpom = eConvS38.StellentExcerpter;
                if (tmpom != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWCreditCard.MemberSchema.StellentExcerpter];
                                if (importInfo == null)
                                {
                                    StellentExcerpter_Ref = new ExternalProgram.ReferenceObject();
                                    StellentExcerpter_Ref.Fill(tmpom);
                                }
                                else
                                {
                                    StellentExcerpter = new ExternalProgram();
                                    StellentExcerpter.FillEmbedded(tmpom, noid, importInfo);
                                }
                    }
                }
            }
            // JobCWContent copies ten scalars, an action sequence, two FPSlama members, an
            // excerpter and two word lists.
            var eConvS39 = a as JobCWContent; 
            if (eConvS39 != null)
            {
                if (!this.SearchInAttachments_Gemini2Poco_Ignore) { SearchInAttachments = eConvS39.SearchInAttachments; }
                if (!this.SearchInBody_Gemini2Poco_Ignore) { SearchInBody = eConvS39.SearchInBody; }
                if (!this.SearchInSubject_Gemini2Poco_Ignore) { SearchInSubject = eConvS39.SearchInSubject; }
                if (!this.SearchInHeader_Gemini2Poco_Ignore) { SearchInHeader = eConvS39.SearchInHeader; }
                if (!this.ExcerptText_Gemini2Poco_Ignore) { ExcerptText = eConvS39.ExcerptText; }
                if (!this.Extraction_Gemini2Poco_Ignore) { Extraction = eConvS39.Extraction; }
                if (!this.Threshold_Gemini2Poco_Ignore) { Threshold = eConvS39.Threshold; }
                if (!this.Filter_Gemini2Poco_Ignore) { Filter = eConvS39.Filter; }
                if (!this.FilterCharacters_Gemini2Poco_Ignore) { FilterCharacters = eConvS39.FilterCharacters; }
                if (!this.SearchInArchives_Gemini2Poco_Ignore) { SearchInArchives = eConvS39.SearchInArchives; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.ASContentRestriction))
                {
                TC.ActionSequence tmpon = eConvS39.ASContentRestriction;
                if (tmpon != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWContent.MemberSchema.ASContentRestriction];
                                if (importInfo == null)
                                {
                                    ASContentRestriction_Ref = new ActionBase.ReferenceObject();
                                    ASContentRestriction_Ref.Fill(tmpon);
                                }
                                else
                                {
                                    ASContentRestriction = new ActionBase();
                                    ASContentRestriction.FillEmbedded(tmpon, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.ArchiveSlama))
                {
                // ArchiveSlama_FPSlama and FPSlama are the same POCO members that the JobWDFP
                // block writes.
                TC.FPSlama tmpoo = eConvS39.ArchiveSlama;
                if (tmpoo != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWContent.MemberSchema.ArchiveSlama];
                                if (importInfo == null)
                                {
                                    ArchiveSlama_FPSlama_Ref = new FPSlama.ReferenceObject();
                                    ArchiveSlama_FPSlama_Ref.Fill(tmpoo);
                                }
                                else
                                {
                                    ArchiveSlama_FPSlama = new FPSlama();
                                    ArchiveSlama_FPSlama.FillEmbedded(tmpoo, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.FPSlama))
                {
                TC.FPSlama tmpop = eConvS39.FPSlama;
                if (tmpop != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWContent.MemberSchema.FPSlama];
                                if (importInfo == null)
                                {
                                    FPSlama_Ref = new FPSlama.ReferenceObject();
                                    FPSlama_Ref.Fill(tmpop);
                                }
                                else
                                {
                                    FPSlama = new FPSlama();
                                    FPSlama.FillEmbedded(tmpop, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.StellentExcerpter))
                {
                TC.EPStellentExcerpter tmpoq = eConvS39.StellentExcerpter;
                if (tmpoq != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWContent.MemberSchema.StellentExcerpter];
                                if (importInfo == null)
                                {
                                    StellentExcerpter_Ref = new ExternalProgram.ReferenceObject();
                                    StellentExcerpter_Ref.Fill(tmpoq);
                                }
                                else
                                {
                                    StellentExcerpter = new ExternalProgram();
                                    StellentExcerpter.FillEmbedded(tmpoq, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.ForbiddenWordLists))
                {
                // ForbiddenWordLists and AllowedWordLists both hold TC.WordList items but are
                // separate lists with separate keys.
                MelvoRa.Gemini.SellenorDBCollection<TC.WordList> tmpor = eConvS39.ForbiddenWordLists;
                if (tmpor.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWContent.MemberSchema.ForbiddenWordLists];
                                if (importInfo == null)
                                {
                                    ForbiddenWordLists_Ref = new System.Collections.Generic.List<WordList.ReferenceObject>();
                                    foreach (TC.WordList combase in tmpor)
                                    {
                                        WordList.ReferenceObject c2s = new WordList.ReferenceObject();
                                        c2s.Fill(combase);
                                        ForbiddenWordLists_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    ForbiddenWordLists = new System.Collections.Generic.List<WordList>();
                                    foreach (TC.WordList combase in tmpor)
                                    {
                                        WordList c2s = new WordList();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        ForbiddenWordLists.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWContent.MemberSchema.AllowedWordLists))
                {
                MelvoRa.Gemini.SellenorDBCollection<TC.WordList> tmpos = eConvS39.AllowedWordLists;
                if (tmpos.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWContent.MemberSchema.AllowedWordLists];
                                if (importInfo == null)
                                {
                                    AllowedWordLists_Ref = new System.Collections.Generic.List<WordList.ReferenceObject>();
                                    foreach (TC.WordList combase in tmpos)
                                    {
                                        WordList.ReferenceObject c2s = new WordList.ReferenceObject();
                                        c2s.Fill(combase);
                                        AllowedWordLists_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    AllowedWordLists = new System.Collections.Generic.List<WordList>();
                                    foreach (TC.WordList combase in tmpos)
                                    {
                                        WordList c2s = new WordList();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        AllowedWordLists.Add(c2s);
                                    }
                                }
                    }
                }
            }
            // JobCWClean shares BodyHandling with the JobCryptIncoming block.
            var eConvS40 = a as JobCWClean; 
            if (eConvS40 != null)
            {
                if (!this.BodyHandling_Gemini2Poco_Ignore) { BodyHandling = eConvS40.BodyHandling; }
                // HeaderPatterns goes through the same string-array converter as the other
                // Sellenor string arrays.
                if (!this.HeaderPatterns_Gemini2Poco_Ignore) { HeaderPatterns = PocoEntity.ConvertSellenorWStringArray(eConvS40.HeaderPatterns); }
            }
            // JobCWAddress fills the same four regex lists and AddSMTPRegExRecips as
            // JobSimpleAction.
            var eConvS41 = a as JobCWAddress; 
            if (eConvS41 != null)
            {
                if (!this.VrfyRecipientsDir_Gemini2Poco_Ignore) { VrfyRecipientsDir = eConvS41.VrfyRecipientsDir; }
                if (!this.VrfyRecipientsADAM_Gemini2Poco_Ignore) { VrfyRecipientsADAM = eConvS41.VrfyRecipientsADAM; }
                if (!this.AddSMTPRegExRecips_Gemini2Poco_Ignore) { AddSMTPRegExRecips = eConvS41.AddSMTPRegExRecips; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.ASAddressRestriction))
                {
                TC.ActionSequence tmpot = eConvS41.ASAddressRestriction;
                if (tmpot != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWAddress.MemberSchema.ASAddressRestriction];
                                if (importInfo == null)
                                {
                                    ASAddressRestriction_Ref = new ActionBase.ReferenceObject();
                                    ASAddressRestriction_Ref.Fill(tmpot);
                                }
                                else
                                {
                                    ASAddressRestriction = new ActionBase();
                                    ASAddressRestriction.FillEmbedded(tmpot, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.SMTPProbe))
                {
                // SMTPProbe uses the SMTPConnection type, like the JobWebCryptSMTP member, but it
                // is stored in its own SMTPProbe and SMTPProbe_Ref members.
                TC.SMTPConnection tmpou = eConvS41.SMTPProbe;
                if (tmpou != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWAddress.MemberSchema.SMTPProbe];
                                if (importInfo == null)
                                {
                                    SMTPProbe_Ref = new SMTPConnection.ReferenceObject();
                                    SMTPProbe_Ref.Fill(tmpou);
                                }
                                else
                                {
                                    SMTPProbe = new SMTPConnection();
                                    SMTPProbe.FillEmbedded(tmpou, noid, importInfo);
                                }
                    }
                }
                // RegExSender through RegExBodies here write the same POCO members as the
                // JobSimpleAction block.
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.RegExSender))
                {
                MelvoRa.Gemini.SellenorDBCollection<TC.RegEx> tmpov = eConvS41.RegExSender;
                if (tmpov.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWAddress.MemberSchema.RegExSender];
                                if (importInfo == null)
                                {
                                    RegExSender_Ref = new System.Collections.Generic.List<RegEx.ReferenceObject>();
                                    foreach (TC.RegEx combase in tmpov)
                                    {
                                        RegEx.ReferenceObject c2s = new RegEx.ReferenceObject();
                                        c2s.Fill(combase);
                                        RegExSender_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    RegExSender = new System.Collections.Generic.List<RegEx>();
                                    foreach (TC.RegEx combase in tmpov)
                                    {
                                        RegEx c2s = new RegEx();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        RegExSender.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.RegExRecipients))
                {
                MelvoRa.Gemini.SellenorDBCollection<TC.RegEx> tmpow = eConvS41.RegExRecipients;
                if (tmpow.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWAddress.MemberSchema.RegExRecipients];
                                if (importInfo == null)
                                {
                                    RegExRecipients_Ref = new System.Collections.Generic.List<RegEx.ReferenceObject>();
                                    foreach (TC.RegEx combase in tmpow)
                                    {
                                        RegEx.ReferenceObject c2s = new RegEx.ReferenceObject();
                                        c2s.Fill(combase);
                                        RegExRecipients_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    RegExRecipients = new System.Collections.Generic.List<RegEx>();
                                    foreach (TC.RegEx combase in tmpow)
                                    {
                                        RegEx c2s = new RegEx();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        RegExRecipients.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.RegExHeaders))
                {
                MelvoRa.Gemini.SellenorDBCollection<TC.RegExHeader> tmpox = eConvS41.RegExHeaders;
                if (tmpox.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWAddress.MemberSchema.RegExHeaders];
                                if (importInfo == null)
                                {
                                    RegExHeaders_Ref = new System.Collections.Generic.List<RegEx.ReferenceObject>();
                                    foreach (TC.RegExHeader combase in tmpox)
                                    {
                                        RegEx.ReferenceObject c2s = new RegEx.ReferenceObject();
                                        c2s.Fill(combase);
                                        RegExHeaders_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    RegExHeaders = new System.Collections.Generic.List<RegEx>();
                                    foreach (TC.RegExHeader combase in tmpox)
                                    {
                                        RegEx c2s = new RegEx();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        RegExHeaders.Add(c2s);
                                    }
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCWAddress.MemberSchema.RegExBodies))
                {
                MelvoRa.Gemini.SellenorDBCollection<TC.RegExBody> tmpoy = eConvS41.RegExBodies;
                if (tmpoy.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCWAddress.MemberSchema.RegExBodies];
                                if (importInfo == null)
                                {
                                    RegExBodies_Ref = new System.Collections.Generic.List<RegEx.ReferenceObject>();
                                    foreach (TC.RegExBody combase in tmpoy)
                                    {
                                        RegEx.ReferenceObject c2s = new RegEx.ReferenceObject();
                                        c2s.Fill(combase);
                                        RegExBodies_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    RegExBodies = new System.Collections.Generic.List<RegEx>();
                                    foreach (TC.RegExBody combase in tmpoy)
                                    {
                                        RegEx c2s = new RegEx();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        RegExBodies.Add(c2s);
                                    }
                                }
                    }
                }
            }
            // JobCryptProImport copies seven scalars, an action sequence, two engines and a
            // configuration.
            var eConvS42 = a as JobCryptProImport; 
            if (eConvS42 != null)
            {
                if (!this.SearchInArchives_Gemini2Poco_Ignore) { SearchInArchives = eConvS42.SearchInArchives; }
                if (!this.UseKeyManager_Gemini2Poco_Ignore) { UseKeyManager = eConvS42.UseKeyManager; }
                if (!this.UseWinCert_Gemini2Poco_Ignore) { UseWinCert = eConvS42.UseWinCert; }
                if (!this.ImportSMIME_Gemini2Poco_Ignore) { ImportSMIME = eConvS42.ImportSMIME; }
                if (!this.ImportPGP_Gemini2Poco_Ignore) { ImportPGP = eConvS42.ImportPGP; }
                if (!this.ConvertMailToMIME_Gemini2Poco_Ignore) { ConvertMailToMIME = eConvS42.ConvertMailToMIME; }
                if (!this.IgnoreFormatErrors_Gemini2Poco_Ignore) { IgnoreFormatErrors = eConvS42.IgnoreFormatErrors; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCryptProImport.MemberSchema.ASCryptProImportFailed))
                {
                TC.ActionSequence tmpoz = eConvS42.ASCryptProImportFailed;
                if (tmpoz != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCryptProImport.MemberSchema.ASCryptProImportFailed];
                                if (importInfo == null)
                                {
                                    ASCryptProImportFailed_Ref = new ActionBase.ReferenceObject();
                                    ASCryptProImportFailed_Ref.Fill(tmpoz);
                                }
                                else
                                {
                                    ASCryptProImportFailed = new ActionBase();
                                    ASCryptProImportFailed.FillEmbedded(tmpoz, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCryptProImport.MemberSchema.WinCertEngine))
                {
                // TC.EPWinCert here and TC.EPKMS below both become ExternalProgram, in separate
                // members.
                TC.EPWinCert tmppa = eConvS42.WinCertEngine;
                if (tmppa != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCryptProImport.MemberSchema.WinCertEngine];
                                if (importInfo == null)
                                {
                                    WinCertEngine_Ref = new ExternalProgram.ReferenceObject();
                                    WinCertEngine_Ref.Fill(tmppa);
                                }
                                else
                                {
                                    WinCertEngine = new ExternalProgram();
                                    WinCertEngine.FillEmbedded(tmppa, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCryptProImport.MemberSchema.KMSEngine))
                {
                TC.EPKMS tmppb = eConvS42.KMSEngine;
                if (tmppb != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCryptProImport.MemberSchema.KMSEngine];
                                if (importInfo == null)
                                {
                                    KMSEngine_Ref = new ExternalProgram.ReferenceObject();
                                    KMSEngine_Ref.Fill(tmppb);
                                }
                                else
                                {
                                    KMSEngine = new ExternalProgram();
                                    KMSEngine.FillEmbedded(tmppb, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCryptProImport.MemberSchema.Config))
                {
                // TC.CryptProImportConf maps to CryptProImportConf under Config.
                TC.CryptProImportConf tmppc = eConvS42.Config;
                if (tmppc != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCryptProImport.MemberSchema.Config];
                                if (importInfo == null)
                                {
                                    Config_Ref = new CryptProImportConf.ReferenceObject();
                                    Config_Ref.Fill(tmppc);
                                }
                                else
                                {
                                    Config = new CryptProImportConf();
                                    Config.FillEmbedded(tmppc, noid, importInfo);
                                }
                    }
                }
            }
            // The JobCrypt block nests three subtype tests. It then copies the members read
            // through eConvS43, so those apply to any source passing the JobCrypt test.
            var eConvS43 = a as JobCrypt; 
            if (eConvS43 != null)
            {
                // JobCryptOutgoing copies twenty-one scalars and the ChannelMap list.
                var eConvO1 = a as JobCryptOutgoing; 
                if (eConvO1 != null)
                {
                    if (!this.KeepTextbodyOnly_Gemini2Poco_Ignore) { KeepTextbodyOnly = eConvO1.KeepTextbodyOnly; }
                    if (!this.SplitByEncryptors_Gemini2Poco_Ignore) { SplitByEncryptors = eConvO1.SplitByEncryptors; }
                    // MailHandling, ActOnTnef and ClientHandling are also written by the
                    // JobCryptIncoming block just below.
                    if (!this.MailHandling_Gemini2Poco_Ignore) { MailHandling = eConvO1.MailHandling; }
                    if (!this.ActOnEncrypted_Gemini2Poco_Ignore) { ActOnEncrypted = eConvO1.ActOnEncrypted; }
                    if (!this.RequireKey_Gemini2Poco_Ignore) { RequireKey = eConvO1.RequireKey; }
                    if (!this.UseMap_Gemini2Poco_Ignore) { UseMap = eConvO1.UseMap; }
                    if (!this.UseGlobalMap_Gemini2Poco_Ignore) { UseGlobalMap = eConvO1.UseGlobalMap; }
                    if (!this.MapBeforeSelf_Gemini2Poco_Ignore) { MapBeforeSelf = eConvO1.MapBeforeSelf; }
                    if (!this.ActOnSLAMA_Gemini2Poco_Ignore) { ActOnSLAMA = eConvO1.ActOnSLAMA; }
                    if (!this.ActOnSigned_Gemini2Poco_Ignore) { ActOnSigned = eConvO1.ActOnSigned; }
                    if (!this.ActOnTnef_Gemini2Poco_Ignore) { ActOnTnef = eConvO1.ActOnTnef; }
                    if (!this.HeaderHandling_Gemini2Poco_Ignore) { HeaderHandling = eConvO1.HeaderHandling; }
                    if (!this.ClientHandling_Gemini2Poco_Ignore) { ClientHandling = eConvO1.ClientHandling; }
                    if (!this.RemoveHtmlBodies_Gemini2Poco_Ignore) { RemoveHtmlBodies = eConvO1.RemoveHtmlBodies; }
                    if (!this.SendUserParameters_Gemini2Poco_Ignore) { SendUserParameters = eConvO1.SendUserParameters; }
                    if (!this.IgnoreCertificatePurpose_Gemini2Poco_Ignore) { IgnoreCertificatePurpose = eConvO1.IgnoreCertificatePurpose; }
                    if (!this.AllowInvalidCertsForEnc_Gemini2Poco_Ignore) { AllowInvalidCertsForEnc = eConvO1.AllowInvalidCertsForEnc; }
                    if (!this.AllowInvalidCertsForSig_Gemini2Poco_Ignore) { AllowInvalidCertsForSig = eConvO1.AllowInvalidCertsForSig; }
                    if (!this.PreferUtf8Bodies_Gemini2Poco_Ignore) { PreferUtf8Bodies = eConvO1.PreferUtf8Bodies; }
                    if (!this.AllowUnknownCertsForEnc_Gemini2Poco_Ignore) { AllowUnknownCertsForEnc = eConvO1.AllowUnknownCertsForEnc; }
                    if (!this.SignEvenIfNotEnc_Gemini2Poco_Ignore) { SignEvenIfNotEnc = eConvO1.SignEvenIfNotEnc; }
                    // ChannelMap holds TC.CryptChannelMap items that map to CryptChannelMap.
                    if (this.ImportReferenceHandling.ContainsKey(TC.JobCryptOutgoing.MemberSchema.ChannelMap))
                    {
                    MelvoRa.Gemini.SellenorDBCollection<TC.CryptChannelMap> tmppd = eConvO1.ChannelMap;
                    if (tmppd.Count > 0) {
                        MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCryptOutgoing.MemberSchema.ChannelMap];
                                    if (importInfo == null)
                                    {
                                        ChannelMap_Ref = new System.Collections.Generic.List<CryptChannelMap.ReferenceObject>();
                                        foreach (TC.CryptChannelMap combase in tmppd)
                                        {
                                            CryptChannelMap.ReferenceObject c2s = new CryptChannelMap.ReferenceObject();
                                            c2s.Fill(combase);
                                            ChannelMap_Ref.Add(c2s);
                                        }
                                    }
                                    else
                                    {
                                        ChannelMap = new System.Collections.Generic.List<CryptChannelMap>();
                                        foreach (TC.CryptChannelMap combase in tmppd)
                                        {
                                            CryptChannelMap c2s = new CryptChannelMap();
                                            c2s.FillEmbedded(combase, noid, importInfo);
                                            ChannelMap.Add(c2s);
                                        }
                                    }
                        }
                    }
                }
                // JobCryptIncoming copies scalars only. BodyHandling is shared with JobCWClean,
                // and the ...ForVer flags with JobPdfCryptVer.
                var eConvI1 = a as JobCryptIncoming; 
                if (eConvI1 != null)
                {
                    if (!this.DetachSignature_Gemini2Poco_Ignore) { DetachSignature = eConvI1.DetachSignature; }
                    if (!this.MailHandling_Gemini2Poco_Ignore) { MailHandling = eConvI1.MailHandling; }
                    if (!this.EnforceSecurity_Gemini2Poco_Ignore) { EnforceSecurity = eConvI1.EnforceSecurity; }
                    if (!this.ActOnTnef_Gemini2Poco_Ignore) { ActOnTnef = eConvI1.ActOnTnef; }
                    if (!this.ClientHandling_Gemini2Poco_Ignore) { ClientHandling = eConvI1.ClientHandling; }
                    if (!this.AllowUnknownCertsForVer_Gemini2Poco_Ignore) { AllowUnknownCertsForVer = eConvI1.AllowUnknownCertsForVer; }
                    if (!this.AllowInvalidCertsForVer_Gemini2Poco_Ignore) { AllowInvalidCertsForVer = eConvI1.AllowInvalidCertsForVer; }
                    if (!this.DenyInvalidCertsForDec_Gemini2Poco_Ignore) { DenyInvalidCertsForDec = eConvI1.DenyInvalidCertsForDec; }
                    if (!this.NoImportOnVer_Gemini2Poco_Ignore) { NoImportOnVer = eConvI1.NoImportOnVer; }
                    if (!this.BodyHandling_Gemini2Poco_Ignore) { BodyHandling = eConvI1.BodyHandling; }
                    if (!this.SenderMustMatchSigner_Gemini2Poco_Ignore) { SenderMustMatchSigner = eConvI1.SenderMustMatchSigner; }
                }
                // JobCryptImport shares SearchInArchives with several blocks, and ASSuccess with
                // JobArchive.
                var eConvI2 = a as JobCryptImport; 
                if (eConvI2 != null)
                {
                    if (!this.SearchInArchives_Gemini2Poco_Ignore) { SearchInArchives = eConvI2.SearchInArchives; }
                    if (this.ImportReferenceHandling.ContainsKey(TC.JobCryptImport.MemberSchema.ASSuccess))
                    {
                    TC.ActionSequence tmppe = eConvI2.ASSuccess;
                    if (tmppe != null) {
                        MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCryptImport.MemberSchema.ASSuccess];
                                    if (importInfo == null)
                                    {
                                        ASSuccess_Ref = new ActionBase.ReferenceObject();
                                        ASSuccess_Ref.Fill(tmppe);
                                    }
                                    else
                                    {
                                        ASSuccess = new ActionBase();
                                        ASSuccess.FillEmbedded(tmppe, noid, importInfo);
                                    }
                        }
                    }
                }
                // These JobCrypt-level members come after the nested subtype blocks. Method is
                // shared with the JobDlpAi block.
                if (!this.Method_Gemini2Poco_Ignore) { Method = eConvS43.Method; }
                if (!this.Tenant_Gemini2Poco_Ignore) { Tenant = eConvS43.Tenant; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCrypt.MemberSchema.ASCryptSuccess))
                {
                TC.ActionSequence tmppf = eConvS43.ASCryptSuccess;
                if (tmppf != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCrypt.MemberSchema.ASCryptSuccess];
                                if (importInfo == null)
                                {
                                    ASCryptSuccess_Ref = new ActionBase.ReferenceObject();
                                    ASCryptSuccess_Ref.Fill(tmppf);
                                }
                                else
                                {
                                    ASCryptSuccess = new ActionBase();
                                    ASCryptSuccess.FillEmbedded(tmppf, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCrypt.MemberSchema.ASError))
                {
                TC.ActionSequence tmppg = eConvS43.ASError;
                if (tmppg != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCrypt.MemberSchema.ASError];
                                if (importInfo == null)
                                {
                                    ASError_Ref = new ActionBase.ReferenceObject();
                                    ASError_Ref.Fill(tmppg);
                                }
                                else
                                {
                                    ASError = new ActionBase();
                                    ASError.FillEmbedded(tmppg, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCrypt.MemberSchema.Program))
                {
                // TC.EPCrypt is stored as ExternalProgram under Program.
                TC.EPCrypt tmpph = eConvS43.Program;
                if (tmpph != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCrypt.MemberSchema.Program];
                                if (importInfo == null)
                                {
                                    Program_Ref = new ExternalProgram.ReferenceObject();
                                    Program_Ref.Fill(tmpph);
                                }
                                else
                                {
                                    Program = new ExternalProgram();
                                    Program.FillEmbedded(tmpph, noid, importInfo);
                                }
                    }
                }
            }
            // JobCoRE copies two scalars, an action sequence and a classificator.
            var eConvS44 = a as JobCoRE; 
            if (eConvS44 != null)
            {
                if (!this.Thresholds_Gemini2Poco_Ignore) { Thresholds = eConvS44.Thresholds; }
                if (!this.RunActionAlways_Gemini2Poco_Ignore) { RunActionAlways = eConvS44.RunActionAlways; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCoRE.MemberSchema.ASCoReRestriction))
                {
                TC.ActionSequence tmppi = eConvS44.ASCoReRestriction;
                if (tmppi != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCoRE.MemberSchema.ASCoReRestriction];
                                if (importInfo == null)
                                {
                                    ASCoReRestriction_Ref = new ActionBase.ReferenceObject();
                                    ASCoReRestriction_Ref.Fill(tmppi);
                                }
                                else
                                {
                                    ASCoReRestriction = new ActionBase();
                                    ASCoReRestriction.FillEmbedded(tmppi, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobCoRE.MemberSchema.Classificator))
                {
                // TC.ClassificatorBase maps to ClassificatorBase.
                TC.ClassificatorBase tmppj = eConvS44.Classificator;
                if (tmppj != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCoRE.MemberSchema.Classificator];
                                if (importInfo == null)
                                {
                                    Classificator_Ref = new ClassificatorBase.ReferenceObject();
                                    Classificator_Ref.Fill(tmppj);
                                }
                                else
                                {
                                    Classificator = new ClassificatorBase();
                                    Classificator.FillEmbedded(tmppj, noid, importInfo);
                                }
                    }
                }
            }
            // JobCopyToMailbox contributes scalars only.
            var eConvS45 = a as JobCopyToMailbox; 
            if (eConvS45 != null)
            {
                if (!this.UpdateUnchanged_Gemini2Poco_Ignore) { UpdateUnchanged = eConvS45.UpdateUnchanged; }
                if (!this.UseCustomFolder_Gemini2Poco_Ignore) { UseCustomFolder = eConvS45.UseCustomFolder; }
                if (!this.CustomFolderName_Gemini2Poco_Ignore) { CustomFolderName = eConvS45.CustomFolderName; }
                if (!this.SubjectExtensionType_Gemini2Poco_Ignore) { SubjectExtensionType = eConvS45.SubjectExtensionType; }
                if (!this.SubjectExtension_Gemini2Poco_Ignore) { SubjectExtension = eConvS45.SubjectExtension; }
                if (!this.CreateOneCopyOnly_Gemini2Poco_Ignore) { CreateOneCopyOnly = eConvS45.CreateOneCopyOnly; }
                if (!this.CustomFolderType_Gemini2Poco_Ignore) { CustomFolderType = eConvS45.CustomFolderType; }
                if (!this.ReplaceMethod_Gemini2Poco_Ignore) { ReplaceMethod = eConvS45.ReplaceMethod; }
                if (!this.TargetMailbox_Gemini2Poco_Ignore) { TargetMailbox = eConvS45.TargetMailbox; }
            }
            // JobConnectWorkflow copies eight scalars, an endpoint, two action sequences, an
            // attachment filter and a mapping list.
            var eConvS46 = a as JobConnectWorkflow; 
            if (eConvS46 != null)
            {
                if (!this.ActionType_Gemini2Poco_Ignore) { ActionType = eConvS46.ActionType; }
                if (!this.WorkflowName_Gemini2Poco_Ignore) { WorkflowName = eConvS46.WorkflowName; }
                if (!this.TaskName_Gemini2Poco_Ignore) { TaskName = eConvS46.TaskName; }
                if (!this.FormName_Gemini2Poco_Ignore) { FormName = eConvS46.FormName; }
                if (!this.UploadBody_Gemini2Poco_Ignore) { UploadBody = eConvS46.UploadBody; }
                if (!this.UploadAttachments_Gemini2Poco_Ignore) { UploadAttachments = eConvS46.UploadAttachments; }
                if (!this.BodyWorkflowField_Gemini2Poco_Ignore) { BodyWorkflowField = eConvS46.BodyWorkflowField; }
                if (!this.AttachmentsWorkflowField_Gemini2Poco_Ignore) { AttachmentsWorkflowField = eConvS46.AttachmentsWorkflowField; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobConnectWorkflow.MemberSchema.EP))
                {
                TC.EPWorkflow tmppk = eConvS46.EP;
                if (tmppk != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobConnectWorkflow.MemberSchema.EP];
                                if (importInfo == null)
                                {
                                    EP_EPWorkflow_Ref = new ExternalProgram.ReferenceObject();
                                    EP_EPWorkflow_Ref.Fill(tmppk);
                                }
                                else
                                {
                                    EP_EPWorkflow = new ExternalProgram();
                                    EP_EPWorkflow.FillEmbedded(tmppk, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobConnectWorkflow.MemberSchema.ASConWFSuccess))
                {
                TC.ActionSequence tmppl = eConvS46.ASConWFSuccess;
                if (tmppl != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobConnectWorkflow.MemberSchema.ASConWFSuccess];
                                if (importInfo == null)
                                {
                                    ASConWFSuccess_Ref = new ActionBase.ReferenceObject();
                                    ASConWFSuccess_Ref.Fill(tmppl);
                                }
                                else
                                {
                                    ASConWFSuccess = new ActionBase();
                                    ASConWFSuccess.FillEmbedded(tmppl, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobConnectWorkflow.MemberSchema.ASConWFFailure))
                {
                TC.ActionSequence tmppm = eConvS46.ASConWFFailure;
                if (tmppm != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobConnectWorkflow.MemberSchema.ASConWFFailure];
                                if (importInfo == null)
                                {
                                    ASConWFFailure_Ref = new ActionBase.ReferenceObject();
                                    ASConWFFailure_Ref.Fill(tmppm);
                                }
                                else
                                {
                                    ASConWFFailure = new ActionBase();
                                    ASConWFFailure.FillEmbedded(tmppm, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobConnectWorkflow.MemberSchema.AttachmentFilter))
                {
                TC.FPSlamaAttaWF tmppn = eConvS46.AttachmentFilter;
                if (tmppn != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobConnectWorkflow.MemberSchema.AttachmentFilter];
                                if (importInfo == null)
                                {
                                    AttachmentFilter_FPSlamaAttaWF_Ref = new FPSlama.ReferenceObject();
                                    AttachmentFilter_FPSlamaAttaWF_Ref.Fill(tmppn);
                                }
                                else
                                {
                                    AttachmentFilter_FPSlamaAttaWF = new FPSlama();
                                    AttachmentFilter_FPSlamaAttaWF.FillEmbedded(tmppn, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobConnectWorkflow.MemberSchema.CustomFieldMappings))
                {
                // The TC.KeyValueWF items are stored as KeyValueMap, the same element type that
                // JobSharePoint's KeyValueMap list uses.
                MelvoRa.Gemini.SellenorDBCollection<TC.KeyValueWF> tmppo = eConvS46.CustomFieldMappings;
                if (tmppo.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobConnectWorkflow.MemberSchema.CustomFieldMappings];
                                if (importInfo == null)
                                {
                                    CustomFieldMappings_Ref = new System.Collections.Generic.List<KeyValueMap.ReferenceObject>();
                                    foreach (TC.KeyValueWF combase in tmppo)
                                    {
                                        KeyValueMap.ReferenceObject c2s = new KeyValueMap.ReferenceObject();
                                        c2s.Fill(combase);
                                        CustomFieldMappings_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    CustomFieldMappings = new System.Collections.Generic.List<KeyValueMap>();
                                    foreach (TC.KeyValueWF combase in tmppo)
                                    {
                                        KeyValueMap c2s = new KeyValueMap();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        CustomFieldMappings.Add(c2s);
                                    }
                                }
                    }
                }
            }
            // JobConnections copies six scalars, an endpoint, two action sequences and an
            // attachment filter.
            var eConvS47 = a as JobConnections; 
            if (eConvS47 != null)
            {
                if (!this.CancelUploadOnError_Gemini2Poco_Ignore) { CancelUploadOnError = eConvS47.CancelUploadOnError; }
                if (!this.PublishFiles_Gemini2Poco_Ignore) { PublishFiles = eConvS47.PublishFiles; }
                if (!this.RetrieveDDL_Gemini2Poco_Ignore) { RetrieveDDL = eConvS47.RetrieveDDL; }
                if (!this.AddUrlToBody_Gemini2Poco_Ignore) { AddUrlToBody = eConvS47.AddUrlToBody; }
                if (!this.RemoveAttachments_Gemini2Poco_Ignore) { RemoveAttachments = eConvS47.RemoveAttachments; }
                if (!this.JobSuccessCriterion_Gemini2Poco_Ignore) { JobSuccessCriterion = eConvS47.JobSuccessCriterion; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobConnections.MemberSchema.EP))
                {
                TC.EPConnections tmppp = eConvS47.EP;
                if (tmppp != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobConnections.MemberSchema.EP];
                                if (importInfo == null)
                                {
                                    EP_EPConnections_Ref = new ExternalProgram.ReferenceObject();
                                    EP_EPConnections_Ref.Fill(tmppp);
                                }
                                else
                                {
                                    EP_EPConnections = new ExternalProgram();
                                    EP_EPConnections.FillEmbedded(tmppp, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobConnections.MemberSchema.ASCONSuccess))
                {
                TC.ActionSequence tmppq = eConvS47.ASCONSuccess;
                if (tmppq != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobConnections.MemberSchema.ASCONSuccess];
                                if (importInfo == null)
                                {
                                    ASCONSuccess_Ref = new ActionBase.ReferenceObject();
                                    ASCONSuccess_Ref.Fill(tmppq);
                                }
                                else
                                {
                                    ASCONSuccess = new ActionBase();
                                    ASCONSuccess.FillEmbedded(tmppq, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobConnections.MemberSchema.ASCONFailure))
                {
                TC.ActionSequence tmppr = eConvS47.ASCONFailure;
                if (tmppr != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobConnections.MemberSchema.ASCONFailure];
                                if (importInfo == null)
                                {
                                    ASCONFailure_Ref = new ActionBase.ReferenceObject();
                                    ASCONFailure_Ref.Fill(tmppr);
                                }
                                else
                                {
                                    ASCONFailure = new ActionBase();
                                    ASCONFailure.FillEmbedded(tmppr, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobConnections.MemberSchema.AttachmentFilter))
                {
                TC.FPSlamaAttaCon tmpps = eConvS47.AttachmentFilter;
                if (tmpps != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobConnections.MemberSchema.AttachmentFilter];
                                if (importInfo == null)
                                {
                                    AttachmentFilter_FPSlamaAttaCon_Ref = new FPSlama.ReferenceObject();
                                    AttachmentFilter_FPSlamaAttaCon_Ref.Fill(tmpps);
                                }
                                else
                                {
                                    AttachmentFilter_FPSlamaAttaCon = new FPSlama();
                                    AttachmentFilter_FPSlamaAttaCon.FillEmbedded(tmpps, noid, importInfo);
                                }
                    }
                }
            }
            // The JobConvertBase block nests three subtype tests, then copies fifteen shared
            // scalars and three references read through eConvS48.
            var eConvS48 = a as JobConvertBase; 
            if (eConvS48 != null)
            {
                // JobConvertCmdline adds a file extension and the application to run.
                var eConvO2 = a as JobConvertCmdline; 
                if (eConvO2 != null)
                {
                    if (!this.FileExtension_Gemini2Poco_Ignore) { FileExtension = eConvO2.FileExtension; }
                    if (this.ImportReferenceHandling.ContainsKey(TC.JobConvertCmdline.MemberSchema.RunApplication))
                    {
                    // TC.EPRun is stored as ExternalProgram under RunApplication.
                    TC.EPRun tmppt = eConvO2.RunApplication;
                    if (tmppt != null) {
                        MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobConvertCmdline.MemberSchema.RunApplication];
                                    if (importInfo == null)
                                    {
                                        RunApplication_Ref = new ExternalProgram.ReferenceObject();
                                        RunApplication_Ref.Fill(tmppt);
                                    }
                                    else
                                    {
                                        RunApplication = new ExternalProgram();
                                        RunApplication.FillEmbedded(tmppt, noid, importInfo);
                                    }
                        }
                    }
                }
                // JobConvertToPDF has only its Options member, stored as Options_ConvPDFOptions.
                var eConvO3 = a as JobConvertToPDF; 
                if (eConvO3 != null)
                {
                    if (this.ImportReferenceHandling.ContainsKey(TC.JobConvertToPDF.MemberSchema.Options))
                    {
                    TC.ConvPDFOptions tmppu = eConvO3.Options;
                    if (tmppu != null) {
                        MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobConvertToPDF.MemberSchema.Options];
                                    if (importInfo == null)
                                    {
                                        Options_ConvPDFOptions_Ref = new ConvPDFOptions.ReferenceObject();
                                        Options_ConvPDFOptions_Ref.Fill(tmppu);
                                    }
                                    else
                                    {
                                        Options_ConvPDFOptions = new ConvPDFOptions();
                                        Options_ConvPDFOptions.FillEmbedded(tmppu, noid, importInfo);
                                    }
                        }
                    }
                }
                // JobCompression has only its Options member, stored as
                // Options_CompressionOptions.
                var eConvO4 = a as JobCompression; 
                if (eConvO4 != null)
                {
                    if (this.ImportReferenceHandling.ContainsKey(TC.JobCompression.MemberSchema.Options))
                    {
                    TC.CompressionOptions tmppv = eConvO4.Options;
                    if (tmppv != null) {
                        MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobCompression.MemberSchema.Options];
                                    if (importInfo == null)
                                    {
                                        Options_CompressionOptions_Ref = new CompressionOptions.ReferenceObject();
                                        Options_CompressionOptions_Ref.Fill(tmppv);
                                    }
                                    else
                                    {
                                        Options_CompressionOptions = new CompressionOptions();
                                        Options_CompressionOptions.FillEmbedded(tmppv, noid, importInfo);
                                    }
                        }
                    }
                }
                if (!this.AttachmentSizeMax_Gemini2Poco_Ignore) { AttachmentSizeMax = eConvS48.AttachmentSizeMax; }
                if (!this.AttachmentSizeMin_Gemini2Poco_Ignore) { AttachmentSizeMin = eConvS48.AttachmentSizeMin; }
                if (!this.UseAttachmentMaxSize_Gemini2Poco_Ignore) { UseAttachmentMaxSize = eConvS48.UseAttachmentMaxSize; }
                if (!this.UseAttachmentMinSize_Gemini2Poco_Ignore) { UseAttachmentMinSize = eConvS48.UseAttachmentMinSize; }
                if (!this.UseFileType_Gemini2Poco_Ignore) { UseFileType = eConvS48.UseFileType; }
                if (!this.KeepOriginal_Gemini2Poco_Ignore) { KeepOriginal = eConvS48.KeepOriginal; }
                if (!this.IncludeLinkedAttas_Gemini2Poco_Ignore) { IncludeLinkedAttas = eConvS48.IncludeLinkedAttas; }
                // CallTimeout and UseCallTimeout are shared with the JobDecompression block.
                if (!this.CallTimeout_Gemini2Poco_Ignore) { CallTimeout = eConvS48.CallTimeout; }
                if (!this.MaxSizeRatio_Gemini2Poco_Ignore) { MaxSizeRatio = eConvS48.MaxSizeRatio; }
                if (!this.UseMaxSizeRatio_Gemini2Poco_Ignore) { UseMaxSizeRatio = eConvS48.UseMaxSizeRatio; }
                if (!this.UseCallTimeout_Gemini2Poco_Ignore) { UseCallTimeout = eConvS48.UseCallTimeout; }
                if (!this.RemoveOriginalExt_Gemini2Poco_Ignore) { RemoveOriginalExt = eConvS48.RemoveOriginalExt; }
                if (!this.SingleOutputFile_Gemini2Poco_Ignore) { SingleOutputFile = eConvS48.SingleOutputFile; }
                if (!this.SingleOutputFileName_Gemini2Poco_Ignore) { SingleOutputFileName = eConvS48.SingleOutputFileName; }
                if (!this.SingleConversionFailProducesError_Gemini2Poco_Ignore) { SingleConversionFailProducesError = eConvS48.SingleConversionFailProducesError; }
                // The success and error sequences are imported independently.
                if (this.ImportReferenceHandling.ContainsKey(TC.JobConvertBase.MemberSchema.ASConvertSuccess))
                {
                TC.ActionSequence tmppw = eConvS48.ASConvertSuccess;
                if (tmppw != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobConvertBase.MemberSchema.ASConvertSuccess];
                                if (importInfo == null)
                                {
                                    ASConvertSuccess_Ref = new ActionBase.ReferenceObject();
                                    ASConvertSuccess_Ref.Fill(tmppw);
                                }
                                else
                                {
                                    ASConvertSuccess = new ActionBase();
                                    ASConvertSuccess.FillEmbedded(tmppw, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobConvertBase.MemberSchema.ASConvertError))
                {
                TC.ActionSequence tmppx = eConvS48.ASConvertError;
                if (tmppx != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobConvertBase.MemberSchema.ASConvertError];
                                if (importInfo == null)
                                {
                                    ASConvertError_Ref = new ActionBase.ReferenceObject();
                                    ASConvertError_Ref.Fill(tmppx);
                                }
                                else
                                {
                                    ASConvertError = new ActionBase();
                                    ASConvertError.FillEmbedded(tmppx, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobConvertBase.MemberSchema.FileType))
                {
                // FileType takes a TC.FPSlama directly.
                TC.FPSlama tmppy = eConvS48.FileType;
                if (tmppy != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobConvertBase.MemberSchema.FileType];
                                if (importInfo == null)
                                {
                                    FileType_Ref = new FPSlama.ReferenceObject();
                                    FileType_Ref.Fill(tmppy);
                                }
                                else
                                {
                                    FileType = new FPSlama();
                                    FileType.FillEmbedded(tmppy, noid, importInfo);
                                }
                    }
                }
            }
            // JobClerkJournal has a single LocationBase member, RetainDatabase.
            var eConvS49 = a as JobClerkJournal; 
            if (eConvS49 != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.JobClerkJournal.MemberSchema.RetainDatabase))
                {
                TC.LocationBase tmppz = eConvS49.RetainDatabase;
                if (tmppz != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobClerkJournal.MemberSchema.RetainDatabase];
                                if (importInfo == null)
                                {
                                    RetainDatabase_Ref = new LocationBase.ReferenceObject();
                                    RetainDatabase_Ref.Fill(tmppz);
                                }
                                else
                                {
                                    RetainDatabase = new LocationBase();
                                    RetainDatabase.FillEmbedded(tmppz, noid, importInfo);
                                }
                    }
                }
            }
            // JobClerkAction copies two scalars only.
            var eConvS50 = a as JobClerkAction; 
            if (eConvS50 != null)
            {
                if (!this.MaxDeputyCascading_Gemini2Poco_Ignore) { MaxDeputyCascading = eConvS50.MaxDeputyCascading; }
                if (!this.AlwaysProcessOnResend_Gemini2Poco_Ignore) { AlwaysProcessOnResend = eConvS50.AlwaysProcessOnResend; }
            }
            // JobCheckServerProc copies two scalars only.
            var eConvS51 = a as JobCheckServerProc; 
            if (eConvS51 != null)
            {
                if (!this.InvalidNotifyAdmin_Gemini2Poco_Ignore) { InvalidNotifyAdmin = eConvS51.InvalidNotifyAdmin; }
                if (!this.SelfNotifyAdmin_Gemini2Poco_Ignore) { SelfNotifyAdmin = eConvS51.SelfNotifyAdmin; }
            }
            // JobBridgeGenericEP copies four scalars and seven references.
            var eConvS52 = a as JobBridgeGenericEP; 
            if (eConvS52 != null)
            {
                if (!this.ModifyMail_Gemini2Poco_Ignore) { ModifyMail = eConvS52.ModifyMail; }
                if (!this.ReplaceAttachment_Gemini2Poco_Ignore) { ReplaceAttachment = eConvS52.ReplaceAttachment; }
                if (!this.AttachmentSuffix_Gemini2Poco_Ignore) { AttachmentSuffix = eConvS52.AttachmentSuffix; }
                if (!this.PrependUrl_Gemini2Poco_Ignore) { PrependUrl = eConvS52.PrependUrl; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.ASBridgeSuccess))
                {
                TC.ActionSequence tmpqa = eConvS52.ASBridgeSuccess;
                if (tmpqa != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.ASBridgeSuccess];
                                if (importInfo == null)
                                {
                                    ASBridgeSuccess_Ref = new ActionBase.ReferenceObject();
                                    ASBridgeSuccess_Ref.Fill(tmpqa);
                                }
                                else
                                {
                                    ASBridgeSuccess = new ActionBase();
                                    ASBridgeSuccess.FillEmbedded(tmpqa, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.ASBridgeRestriction))
                {
                TC.ActionSequence tmpqb = eConvS52.ASBridgeRestriction;
                if (tmpqb != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.ASBridgeRestriction];
                                if (importInfo == null)
                                {
                                    ASBridgeRestriction_Ref = new ActionBase.ReferenceObject();
                                    ASBridgeRestriction_Ref.Fill(tmpqb);
                                }
                                else
                                {
                                    ASBridgeRestriction = new ActionBase();
                                    ASBridgeRestriction.FillEmbedded(tmpqb, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.ReplaceURLText))
                {
                // TC.BridgeReplaceText is stored as InformationBase, here and for
                // ReplaceAttachmentText, each in its own member.
                TC.BridgeReplaceText tmpqc = eConvS52.ReplaceURLText;
                if (tmpqc != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.ReplaceURLText];
                                if (importInfo == null)
                                {
                                    ReplaceURLText_Ref = new InformationBase.ReferenceObject();
                                    ReplaceURLText_Ref.Fill(tmpqc);
                                }
                                else
                                {
                                    ReplaceURLText = new InformationBase();
                                    ReplaceURLText.FillEmbedded(tmpqc, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.ReplaceAttachmentText))
                {
                TC.BridgeReplaceText tmpqd = eConvS52.ReplaceAttachmentText;
                if (tmpqd != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.ReplaceAttachmentText];
                                if (importInfo == null)
                                {
                                    ReplaceAttachmentText_Ref = new InformationBase.ReferenceObject();
                                    ReplaceAttachmentText_Ref.Fill(tmpqd);
                                }
                                else
                                {
                                    ReplaceAttachmentText = new InformationBase();
                                    ReplaceAttachmentText.FillEmbedded(tmpqd, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.CustomPropertyData))
                {
                // TC.CustomProperty maps to CustomProperty under CustomPropertyData.
                TC.CustomProperty tmpqe = eConvS52.CustomPropertyData;
                if (tmpqe != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.CustomPropertyData];
                                if (importInfo == null)
                                {
                                    CustomPropertyData_Ref = new CustomProperty.ReferenceObject();
                                    CustomPropertyData_Ref.Fill(tmpqe);
                                }
                                else
                                {
                                    CustomPropertyData = new CustomProperty();
                                    CustomPropertyData.FillEmbedded(tmpqe, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.BridgeEngine))
                {
                // TC.EPBridge is stored as ExternalProgram under BridgeEngine.
                TC.EPBridge tmpqf = eConvS52.BridgeEngine;
                if (tmpqf != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.BridgeEngine];
                                if (importInfo == null)
                                {
                                    BridgeEngine_Ref = new ExternalProgram.ReferenceObject();
                                    BridgeEngine_Ref.Fill(tmpqf);
                                }
                                else
                                {
                                    BridgeEngine = new ExternalProgram();
                                    BridgeEngine.FillEmbedded(tmpqf, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobBridgeGenericEP.MemberSchema.MailExportData))
                {
                // MailExportData and MailExportData_Ref are shared with the JobArchive block.
                TC.MailExport tmpqg = eConvS52.MailExportData;
                if (tmpqg != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBridgeGenericEP.MemberSchema.MailExportData];
                                if (importInfo == null)
                                {
                                    MailExportData_Ref = new MailExport.ReferenceObject();
                                    MailExportData_Ref.Fill(tmpqg);
                                }
                                else
                                {
                                    MailExportData = new MailExport();
                                    MailExportData.FillEmbedded(tmpqg, noid, importInfo);
                                }
                    }
                }
            }
            // JobBridgeAzureBlob copies six scalars and an engine.
            var eConvS53 = a as JobBridgeAzureBlob; 
            if (eConvS53 != null)
            {
                if (!this.ConnectionString_Gemini2Poco_Ignore) { ConnectionString = eConvS53.ConnectionString; }
                if (!this.BlobContainerName_Gemini2Poco_Ignore) { BlobContainerName = eConvS53.BlobContainerName; }
                if (!this.BlobRelativePath_Gemini2Poco_Ignore) { BlobRelativePath = eConvS53.BlobRelativePath; }
                if (!this.BlobNameTemplate_Gemini2Poco_Ignore) { BlobNameTemplate = eConvS53.BlobNameTemplate; }
                if (!this.OverwriteExisting_Gemini2Poco_Ignore) { OverwriteExisting = eConvS53.OverwriteExisting; }
                if (!this.ExportAttachments_Gemini2Poco_Ignore) { ExportAttachments = eConvS53.ExportAttachments; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobBridgeAzureBlob.MemberSchema.Engine))
                {
                // TC.EPBridgeAzureBlob becomes ExternalProgram under Engine_EPBridgeAzureBlob.
                TC.EPBridgeAzureBlob tmpqh = eConvS53.Engine;
                if (tmpqh != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBridgeAzureBlob.MemberSchema.Engine];
                                if (importInfo == null)
                                {
                                    Engine_EPBridgeAzureBlob_Ref = new ExternalProgram.ReferenceObject();
                                    Engine_EPBridgeAzureBlob_Ref.Fill(tmpqh);
                                }
                                else
                                {
                                    Engine_EPBridgeAzureBlob = new ExternalProgram();
                                    Engine_EPBridgeAzureBlob.FillEmbedded(tmpqh, noid, importInfo);
                                }
                    }
                }
            }
            // The JobWDVirus block nests three subtype tests, then copies its own scalars, scanner
            // list and four action sequences through eConvS54.
            var eConvS54 = a as JobWDVirus; 
            if (eConvS54 != null)
            {
                // JobWDVirusSandbox has only its sandbox attachment filter.
                var eConvO5 = a as JobWDVirusSandbox; 
                if (eConvO5 != null)
                {
                    if (this.ImportReferenceHandling.ContainsKey(TC.JobWDVirusSandbox.MemberSchema.SandboxAttachmentFilter))
                    {
                    TC.FPSlamaAttaWDSandbox tmpqi = eConvO5.SandboxAttachmentFilter;
                    if (tmpqi != null) {
                        MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDVirusSandbox.MemberSchema.SandboxAttachmentFilter];
                                    if (importInfo == null)
                                    {
                                        SandboxAttachmentFilter_Ref = new FPSlama.ReferenceObject();
                                        SandboxAttachmentFilter_Ref.Fill(tmpqi);
                                    }
                                    else
                                    {
                                        SandboxAttachmentFilter = new FPSlama();
                                        SandboxAttachmentFilter.FillEmbedded(tmpqi, noid, importInfo);
                                    }
                        }
                    }
                }
                // JobWDVirusFP has only its AttachmentFilter, stored as
                // AttachmentFilter_FPSlamaAttaWDVirus.
                var eConvO6 = a as JobWDVirusFP; 
                if (eConvO6 != null)
                {
                    if (this.ImportReferenceHandling.ContainsKey(TC.JobWDVirusFP.MemberSchema.AttachmentFilter))
                    {
                    TC.FPSlamaAttaWDVirus tmpqj = eConvO6.AttachmentFilter;
                    if (tmpqj != null) {
                        MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDVirusFP.MemberSchema.AttachmentFilter];
                                    if (importInfo == null)
                                    {
                                        AttachmentFilter_FPSlamaAttaWDVirus_Ref = new FPSlama.ReferenceObject();
                                        AttachmentFilter_FPSlamaAttaWDVirus_Ref.Fill(tmpqj);
                                    }
                                    else
                                    {
                                        AttachmentFilter_FPSlamaAttaWDVirus = new FPSlama();
                                        AttachmentFilter_FPSlamaAttaWDVirus.FillEmbedded(tmpqj, noid, importInfo);
                                    }
                        }
                    }
                }
                // JobAVAPI copies five scalars, one of them through the timer converter, then four
                // references.
                var eConvO7 = a as JobAVAPI; 
                if (eConvO7 != null)
                {
                    // RescanStartTimes goes through ConvertSellenorTimer, not the string-array
                    // converter.
                    if (!this.RescanStartTimes_Gemini2Poco_Ignore) { RescanStartTimes = PocoEntity.ConvertSellenorTimer(eConvO7.RescanStartTimes); }
                    if (!this.SMTPInjectEnabled_Gemini2Poco_Ignore) { SMTPInjectEnabled = eConvO7.SMTPInjectEnabled; }
                    // The source SMTPServer is stored under SMTPServer_wstr, separate from the
                    // SMTPServer_SMTPConnection members of the JobWebCryptSMTP block.
                    if (!this.SMTPServer_wstr_Gemini2Poco_Ignore) { SMTPServer_wstr = eConvO7.SMTPServer; }
                    if (!this.SMTPPort_Gemini2Poco_Ignore) { SMTPPort = eConvO7.SMTPPort; }
                    if (!this.UseScheduledMode_Gemini2Poco_Ignore) { UseScheduledMode = eConvO7.UseScheduledMode; }
                    if (this.ImportReferenceHandling.ContainsKey(TC.JobAVAPI.MemberSchema.ASAvapiError))
                    {
                    TC.ActionSequence tmpqk = eConvO7.ASAvapiError;
                    if (tmpqk != null) {
                        MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobAVAPI.MemberSchema.ASAvapiError];
                                    if (importInfo == null)
                                    {
                                        ASAvapiError_Ref = new ActionBase.ReferenceObject();
                                        ASAvapiError_Ref.Fill(tmpqk);
                                    }
                                    else
                                    {
                                        ASAvapiError = new ActionBase();
                                        ASAvapiError.FillEmbedded(tmpqk, noid, importInfo);
                                    }
                        }
                    }
                    if (this.ImportReferenceHandling.ContainsKey(TC.JobAVAPI.MemberSchema.Server))
                    {
                    // TC.ToolServer maps to ToolServer, the same element type as the
                    // ExcludedServers list.
                    TC.ToolServer tmpql = eConvO7.Server;
                    if (tmpql != null) {
                        MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobAVAPI.MemberSchema.Server];
                                    if (importInfo == null)
                                    {
                                        Server_Ref = new ToolServer.ReferenceObject();
                                        Server_Ref.Fill(tmpql);
                                    }
                                    else
                                    {
                                        Server = new ToolServer();
                                        Server.FillEmbedded(tmpql, noid, importInfo);
                                    }
                        }
                    }
                    if (this.ImportReferenceHandling.ContainsKey(TC.JobAVAPI.MemberSchema.StoreConfigurations))
                    {
                    // StoreConfigurations holds TC.AVAPIConfiguration items that map to
                    // AVAPIConfiguration.
                    MelvoRa.Gemini.SellenorDBCollection<TC.AVAPIConfiguration> tmpqm = eConvO7.StoreConfigurations;
                    if (tmpqm.Count > 0) {
                        MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobAVAPI.MemberSchema.StoreConfigurations];
                                    if (importInfo == null)
                                    {
                                        StoreConfigurations_Ref = new System.Collections.Generic.List<AVAPIConfiguration.ReferenceObject>();
                                        foreach (TC.AVAPIConfiguration combase in tmpqm)
                                        {
                                            AVAPIConfiguration.ReferenceObject c2s = new AVAPIConfiguration.ReferenceObject();
                                            c2s.Fill(combase);
                                            StoreConfigurations_Ref.Add(c2s);
                                        }
                                    }
                                    else
                                    {
                                        StoreConfigurations = new System.Collections.Generic.List<AVAPIConfiguration>();
                                        foreach (TC.AVAPIConfiguration combase in tmpqm)
                                        {
                                            AVAPIConfiguration c2s = new AVAPIConfiguration();
                                            c2s.FillEmbedded(combase, noid, importInfo);
                                            StoreConfigurations.Add(c2s);
                                        }
                                    }
                        }
                    }
                    if (this.ImportReferenceHandling.ContainsKey(TC.JobAVAPI.MemberSchema.EWSScanConfiguration))
                    {
                    // EWSScanConfiguration names both the property and its type. The assignment
                    // and the FillEmbedded call act on the property, while the new expressions
                    // name the type.
                    TC.EWSScanConfiguration tmpqn = eConvO7.EWSScanConfiguration;
                    if (tmpqn != null) {
                        MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobAVAPI.MemberSchema.EWSScanConfiguration];
                                    if (importInfo == null)
                                    {
                                        EWSScanConfiguration_Ref = new EWSScanConfiguration.ReferenceObject();
                                        EWSScanConfiguration_Ref.Fill(tmpqn);
                                    }
                                    else
                                    {
                                        EWSScanConfiguration = new EWSScanConfiguration();
                                        EWSScanConfiguration.FillEmbedded(tmpqn, noid, importInfo);
                                    }
                        }
                    }
                }
                // These JobWDVirus-level copies run after the nested subtype blocks.
                // SearchInArchives and SearchInBody are shared with other blocks.
                if (!this.SearchInArchives_Gemini2Poco_Ignore) { SearchInArchives = eConvS54.SearchInArchives; }
                if (!this.SearchInBody_Gemini2Poco_Ignore) { SearchInBody = eConvS54.SearchInBody; }
                if (!this.CleanVirus_Gemini2Poco_Ignore) { CleanVirus = eConvS54.CleanVirus; }
                if (!this.UseMD5Hash_Gemini2Poco_Ignore) { UseMD5Hash = eConvS54.UseMD5Hash; }
                if (!this.UseSHA256_Gemini2Poco_Ignore) { UseSHA256 = eConvS54.UseSHA256; }
                if (!this.UseSHA512_Gemini2Poco_Ignore) { UseSHA512 = eConvS54.UseSHA512; }
                if (!this.ScanMode_Gemini2Poco_Ignore) { ScanMode = eConvS54.ScanMode; }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDVirus.MemberSchema.UsedScanners))
                {
                // The TC.EPAntivirus items become ExternalProgram under UsedScanners_EPAntivirus,
                // separate from UsedScanners_EPUrlScan.
                MelvoRa.Gemini.SellenorDBCollection<TC.EPAntivirus> tmpqo = eConvS54.UsedScanners;
                if (tmpqo.Count > 0) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDVirus.MemberSchema.UsedScanners];
                                if (importInfo == null)
                                {
                                    UsedScanners_EPAntivirus_Ref = new System.Collections.Generic.List<ExternalProgram.ReferenceObject>();
                                    foreach (TC.EPAntivirus combase in tmpqo)
                                    {
                                        ExternalProgram.ReferenceObject c2s = new ExternalProgram.ReferenceObject();
                                        c2s.Fill(combase);
                                        UsedScanners_EPAntivirus_Ref.Add(c2s);
                                    }
                                }
                                else
                                {
                                    UsedScanners_EPAntivirus = new System.Collections.Generic.List<ExternalProgram>();
                                    foreach (TC.EPAntivirus combase in tmpqo)
                                    {
                                        ExternalProgram c2s = new ExternalProgram();
                                        c2s.FillEmbedded(combase, noid, importInfo);
                                        UsedScanners_EPAntivirus.Add(c2s);
                                    }
                                }
                    }
                }
                // ASClean, ASVirus, ASDenied and ASCustom each have their own key and ImportInfo.
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDVirus.MemberSchema.ASClean))
                {
                TC.ActionSequence tmpqp = eConvS54.ASClean;
                if (tmpqp != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDVirus.MemberSchema.ASClean];
                                if (importInfo == null)
                                {
                                    ASClean_Ref = new ActionBase.ReferenceObject();
                                    ASClean_Ref.Fill(tmpqp);
                                }
                                else
                                {
                                    ASClean = new ActionBase();
                                    ASClean.FillEmbedded(tmpqp, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDVirus.MemberSchema.ASVirus))
                {
                TC.ActionSequence tmpqq = eConvS54.ASVirus;
                if (tmpqq != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDVirus.MemberSchema.ASVirus];
                                if (importInfo == null)
                                {
                                    ASVirus_Ref = new ActionBase.ReferenceObject();
                                    ASVirus_Ref.Fill(tmpqq);
                                }
                                else
                                {
                                    ASVirus = new ActionBase();
                                    ASVirus.FillEmbedded(tmpqq, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDVirus.MemberSchema.ASDenied))
                {
                TC.ActionSequence tmpqr = eConvS54.ASDenied;
                if (tmpqr != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDVirus.MemberSchema.ASDenied];
                                if (importInfo == null)
                                {
                                    ASDenied_Ref = new ActionBase.ReferenceObject();
                                    ASDenied_Ref.Fill(tmpqr);
                                }
                                else
                                {
                                    ASDenied = new ActionBase();
                                    ASDenied.FillEmbedded(tmpqr, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobWDVirus.MemberSchema.ASCustom))
                {
                TC.ActionSequence tmpqs = eConvS54.ASCustom;
                if (tmpqs != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobWDVirus.MemberSchema.ASCustom];
                                if (importInfo == null)
                                {
                                    ASCustom_Ref = new ActionBase.ReferenceObject();
                                    ASCustom_Ref.Fill(tmpqs);
                                }
                                else
                                {
                                    ASCustom = new ActionBase();
                                    ASCustom.FillEmbedded(tmpqs, noid, importInfo);
                                }
                    }
                }
            }
            // JobArchive has no scalars here; it has five references.
            var eConvS55 = a as JobArchive; 
            if (eConvS55 != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.JobArchive.MemberSchema.ASSuccess))
                {
                TC.ActionSequence tmpqt = eConvS55.ASSuccess;
                if (tmpqt != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobArchive.MemberSchema.ASSuccess];
                                if (importInfo == null)
                                {
                                    ASSuccess_Ref = new ActionBase.ReferenceObject();
                                    ASSuccess_Ref.Fill(tmpqt);
                                }
                                else
                                {
                                    ASSuccess = new ActionBase();
                                    ASSuccess.FillEmbedded(tmpqt, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobArchive.MemberSchema.ASError))
                {
                TC.ActionSequence tmpqu = eConvS55.ASError;
                if (tmpqu != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobArchive.MemberSchema.ASError];
                                if (importInfo == null)
                                {
                                    ASError_Ref = new ActionBase.ReferenceObject();
                                    ASError_Ref.Fill(tmpqu);
                                }
                                else
                                {
                                    ASError = new ActionBase();
                                    ASError.FillEmbedded(tmpqu, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobArchive.MemberSchema.MailExportData))
                {
                TC.MailExport tmpqv = eConvS55.MailExportData;
                if (tmpqv != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobArchive.MemberSchema.MailExportData];
                                if (importInfo == null)
                                {
                                    MailExportData_Ref = new MailExport.ReferenceObject();
                                    MailExportData_Ref.Fill(tmpqv);
                                }
                                else
                                {
                                    MailExportData = new MailExport();
                                    MailExportData.FillEmbedded(tmpqv, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobArchive.MemberSchema.ArchiveIndexTable))
                {
                // TC.IndexTable maps to IndexTable under ArchiveIndexTable.
                TC.IndexTable tmpqw = eConvS55.ArchiveIndexTable;
                if (tmpqw != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobArchive.MemberSchema.ArchiveIndexTable];
                                if (importInfo == null)
                                {
                                    ArchiveIndexTable_Ref = new IndexTable.ReferenceObject();
                                    ArchiveIndexTable_Ref.Fill(tmpqw);
                                }
                                else
                                {
                                    ArchiveIndexTable = new IndexTable();
                                    ArchiveIndexTable.FillEmbedded(tmpqw, noid, importInfo);
                                }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.JobArchive.MemberSchema.ArchiveEngine))
                {
                // TC.EPKAIArchive is stored as ExternalProgram under ArchiveEngine.
                TC.EPKAIArchive tmpqx = eConvS55.ArchiveEngine;
                if (tmpqx != null) {
                    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobArchive.MemberSchema.ArchiveEngine];
                                if (importInfo == null)
                                {
                                    ArchiveEngine_Ref = new ExternalProgram.ReferenceObject();
                                    ArchiveEngine_Ref.Fill(tmpqx);
                                }
                                else
                                {
                                    ArchiveEngine = new ExternalProgram();
                                    ArchiveEngine.FillEmbedded(tmpqx, noid, importInfo);
                                }
                    }
                }
            }
            // These common members are read straight from a, so they are copied for every source
            // after all subtype blocks, whichever tests matched.
            if (!this.DisplayName_Gemini2Poco_Ignore) { DisplayName = a.DisplayName; }
            if (!this.Active_Gemini2Poco_Ignore) { Active = a.Active; }
            if (!this.Comment_Gemini2Poco_Ignore) { Comment = a.Comment; }
            if (!this.IsTemplate_Gemini2Poco_Ignore) { IsTemplate = a.IsTemplate; }
            if (!this.SubjExtChecked_Gemini2Poco_Ignore) { SubjExtChecked = a.SubjExtChecked; }
            if (!this.SubjExtCheckedType_Gemini2Poco_Ignore) { SubjExtCheckedType = a.SubjExtCheckedType; }
            if (!this.ECSplit_Gemini2Poco_Ignore) { ECSplit = a.ECSplit; }
            if (!this.IgnoreQuarantineDocs_Gemini2Poco_Ignore) { IgnoreQuarantineDocs = a.IgnoreQuarantineDocs; }
            if (!this.Priority_Gemini2Poco_Ignore) { Priority = a.Priority; }
            if (!this.EntryCondition_Gemini2Poco_Ignore) { EntryCondition = a.EntryCondition; }
            if (!this.MissionCriticalEx_Gemini2Poco_Ignore) { MissionCriticalEx = a.MissionCriticalEx; }
            // JobType is copied as stored on the source. It is not derived from which subtype
            // tests matched above.
            if (!this.JobType_Gemini2Poco_Ignore) { JobType = a.JobType; }
            // DeactivationTime goes through ConvertSellenorDateTime to map the database date type.
            if (!this.DeactivationTime_Gemini2Poco_Ignore) { DeactivationTime = PocoEntity.ConvertSellenorDateTime(a.DeactivationTime); }
            // ErrorCount is copied like any other scalar, so an import carries the source's count
            // over unless its ignore flag is set.
            if (!this.ErrorCount_Gemini2Poco_Ignore) { ErrorCount = a.ErrorCount; }
            if (!this.Audit_Gemini2Poco_Ignore) { Audit = a.Audit; }
            if (!this.DontAuditUnprocessed_Gemini2Poco_Ignore) { DontAuditUnprocessed = a.DontAuditUnprocessed; }
            if (!this.Verbose_Gemini2Poco_Ignore) { Verbose = a.Verbose; }
            if (!this.IgnoreDomServerProc_Gemini2Poco_Ignore) { IgnoreDomServerProc = a.IgnoreDomServerProc; }
            if (!this.ProcessNotifications_Gemini2Poco_Ignore) { ProcessNotifications = a.ProcessNotifications; }
            if (!this.RunsLongterm_Gemini2Poco_Ignore) { RunsLongterm = a.RunsLongterm; }
            if (!this.IgnoreInStatistics_Gemini2Poco_Ignore) { IgnoreInStatistics = a.IgnoreInStatistics; }
            if (!this.IgnoreSignedEncryptedMails_Gemini2Poco_Ignore) { IgnoreSignedEncryptedMails = a.IgnoreSignedEncryptedMails; }
            // The common references follow the same key check, null check and ImportInfo choice as
            // the subtype references above.
            if (this.ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.Condition))
            {
            // The condition's source type is TC.CndLogical, and it is stored as
            // ConditionBase.
            TC.CndLogical tmpqy = a.Condition;
            if (tmpqy != null) {
                MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBase.MemberSchema.Condition];
                        if (importInfo == null)
                        {
                            Condition_Ref = new ConditionBase.ReferenceObject();
                            Condition_Ref.Fill(tmpqy);
                        }
                        else
                        {
                            Condition = new ConditionBase();
                            Condition.FillEmbedded(tmpqy, noid, importInfo);
                        }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ECSLAMASen))
            {
            // ECSLAMASen and ECSLAMARec are both TC.SLAMA mapped to SLAMA, with separate keys, so
            // one can be a reference and the other embedded.
            TC.SLAMA tmpqz = a.ECSLAMASen;
            if (tmpqz != null) {
                MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBase.MemberSchema.ECSLAMASen];
                        if (importInfo == null)
                        {
                            ECSLAMASen_Ref = new SLAMA.ReferenceObject();
                            ECSLAMASen_Ref.Fill(tmpqz);
                        }
                        else
                        {
                            ECSLAMASen = new SLAMA();
                            ECSLAMASen.FillEmbedded(tmpqz, noid, importInfo);
                        }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ECSLAMARec))
            {
            TC.SLAMA tmpra = a.ECSLAMARec;
            if (tmpra != null) {
                MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBase.MemberSchema.ECSLAMARec];
                        if (importInfo == null)
                        {
                            ECSLAMARec_Ref = new SLAMA.ReferenceObject();
                            ECSLAMARec_Ref.Fill(tmpra);
                        }
                        else
                        {
                            ECSLAMARec = new SLAMA();
                            ECSLAMARec.FillEmbedded(tmpra, noid, importInfo);
                        }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.Chain))
            {
            // TC.ChainBase maps to ChainBase under Chain.
            TC.ChainBase tmprb = a.Chain;
            if (tmprb != null) {
                MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBase.MemberSchema.Chain];
                        if (importInfo == null)
                        {
                            Chain_Ref = new ChainBase.ReferenceObject();
                            Chain_Ref.Fill(tmprb);
                        }
                        else
                        {
                            Chain = new ChainBase();
                            Chain.FillEmbedded(tmprb, noid, importInfo);
                        }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ExcludedServers))
            {
            // ExcludedServers is a collection, so an empty source list writes nothing, as with
            // every list here.
            MelvoRa.Gemini.SellenorDBCollection<TC.ToolServer> tmprc = a.ExcludedServers;
            if (tmprc.Count > 0) {
                MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBase.MemberSchema.ExcludedServers];
                        if (importInfo == null)
                        {
                            ExcludedServers_Ref = new System.Collections.Generic.List<ToolServer.ReferenceObject>();
                            foreach (TC.ToolServer combase in tmprc)
                            {
                                ToolServer.ReferenceObject c2s = new ToolServer.ReferenceObject();
                                c2s.Fill(combase);
                                ExcludedServers_Ref.Add(c2s);
                            }
                        }
                        else
                        {
                            ExcludedServers = new System.Collections.Generic.List<ToolServer>();
                            foreach (TC.ToolServer combase in tmprc)
                            {
                                ToolServer c2s = new ToolServer();
                                c2s.FillEmbedded(combase, noid, importInfo);
                                ExcludedServers.Add(c2s);
                            }
                        }
                }
            }
            // ASJobSuccessful, ASJobError and ASJobRestricted each have their own key and
            // ImportInfo.
            if (this.ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ASJobSuccessful))
            {
            TC.ActionSequence tmprd = a.ASJobSuccessful;
            if (tmprd != null) {
                MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBase.MemberSchema.ASJobSuccessful];
                        if (importInfo == null)
                        {
                            ASJobSuccessful_Ref = new ActionBase.ReferenceObject();
                            ASJobSuccessful_Ref.Fill(tmprd);
                        }
                        else
                        {
                            ASJobSuccessful = new ActionBase();
                            ASJobSuccessful.FillEmbedded(tmprd, noid, importInfo);
                        }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ASJobError))
            {
            TC.ActionSequence tmpre = a.ASJobError;
            if (tmpre != null) {
                MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBase.MemberSchema.ASJobError];
                        if (importInfo == null)
                        {
                            ASJobError_Ref = new ActionBase.ReferenceObject();
                            ASJobError_Ref.Fill(tmpre);
                        }
                        else
                        {
                            ASJobError = new ActionBase();
                            ASJobError.FillEmbedded(tmpre, noid, importInfo);
                        }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.ASJobRestricted))
            {
            TC.ActionSequence tmprf = a.ASJobRestricted;
            if (tmprf != null) {
                MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBase.MemberSchema.ASJobRestricted];
                        if (importInfo == null)
                        {
                            ASJobRestricted_Ref = new ActionBase.ReferenceObject();
                            ASJobRestricted_Ref.Fill(tmprf);
                        }
                        else
                        {
                            ASJobRestricted = new ActionBase();
                            ASJobRestricted.FillEmbedded(tmprf, noid, importInfo);
                        }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.PasswordManagement))
            {
            // TC.PwdMgmtJob maps to PwdMgmtJob under PasswordManagement.
            TC.PwdMgmtJob tmprg = a.PasswordManagement;
            if (tmprg != null) {
                MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBase.MemberSchema.PasswordManagement];
                        if (importInfo == null)
                        {
                            PasswordManagement_Ref = new PwdMgmtJob.ReferenceObject();
                            PasswordManagement_Ref.Fill(tmprg);
                        }
                        else
                        {
                            PasswordManagement = new PwdMgmtJob();
                            PasswordManagement.FillEmbedded(tmprg, noid, importInfo);
                        }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.JobBase.MemberSchema.CndJobExecuted))
            {
            // TC.CndJobExecuted is stored as ConditionBase, the same POCO type as Condition but in
            // separate members. The embedded branch reaches the property through this.
            TC.CndJobExecuted tmprh = a.CndJobExecuted;
            if (tmprh != null) {
                MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.JobBase.MemberSchema.CndJobExecuted];
                        if (importInfo == null)
                        {
                            CndJobExecuted_Ref = new ConditionBase.ReferenceObject();
                            CndJobExecuted_Ref.Fill(tmprh);
                        }
                        else
                        {
                            this.CndJobExecuted = new ConditionBase();
                            this.CndJobExecuted.FillEmbedded(tmprh, noid, importInfo);
                        }
                }
            }
        }
    }
}
