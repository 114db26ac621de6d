/*
 * Turns any TC.SpamCritBase entity, whatever its subtype, into one JSON object and writes it back.
 * The nullable fields of that object are the union of all subtype members. FillAutomatically tests
 * the entity against each subtype with as-casts and copies only the members that subtype has.
 * Linked entities become either embedded copies or _Ref reference objects, as
 * ImportReferenceHandling decides. ExportToGeminiObject writes non-null scalars back, and
 * ExportReferencedObjects applies links through Services as ExportReferenceHandling decides.
 * Protect and Unprotect hand a data protector down to embedded children, and per-field ignore
 * flags let a derived class skip scalars in either direction.
 */
using TC;
using System;
using System.Collections.Generic;

using MelvoRa.Gemini.Poco;
using C = MelvoRa.Gemini;

using Newtonsoft.Json;

namespace OBDALIA.Poco
{
    using TC.Poco;
    /// <summary>
    /// A field stays null unless the entity being read has the matching member.
    /// NullValueHandling.Ignore keeps null fields out of the JSON, so a serialised criterion shows
    /// only the members of its own subtype. Reading a TC.SpamDCMinSize, for example, sets
    /// Threshold, Action, Job or Job_Ref, Active, Name and Priority among the fields declared here;
    /// the word-list, program and scale fields stay absent. The class extends SellenorDBEntityTC
    /// and overrides its fill, protect, export and create hooks.
    /// </summary>
    public class SpamCritBase : SellenorDBEntityTC
    {
        /// <summary>
        /// A linked entity is kept in one of two shapes: WhiteList holds an embedded copy and
        /// WhiteList_Ref holds a reference object. FillAutomatically sets only one of them per
        /// call. The choice depends on whether ImportReferenceHandling maps the WhiteList schema
        /// member to an ImportInfo or to null. The same pairing holds for BlackList, Job, each
        /// ExternalProgram field, Classificator and the three word-list collections.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public AddressListBase WhiteList;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public AddressListBase.ReferenceObject WhiteList_Ref;
        /// <summary>
        /// Read from and written to TC.SpamDCPassWords only. Being a bool?, it can stay null, and a
        /// null value is skipped on export, so the entity keeps its own value in that case.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public bool? SearchBody;
        /// <summary>
        /// Paired with SearchBody on TC.SpamDCPassWords. ExportToGeminiObject unwraps it to the
        /// entity's long with a cast, and only after checking it for null.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? PassThreshold;
        /// <summary>
        /// Word lists of a TC.SpamDCPassWords. Both lists stay null when the entity's collection is
        /// empty, so an empty collection and an absent one look the same in JSON. The embedded list
        /// is built with FillEmbedded for each element and the _Ref list with Fill for each
        /// element; both keep the entity's enumeration order.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public List<WordList> PassWordLists;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public List<WordList.ReferenceObject> PassWordLists_Ref;
        /// <summary>
        /// Only TC.SpamDCMinSize carries this member. It is copied in, and written back when
        /// non-null.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? Threshold;
        /// <summary>
        /// Collections of a TC.SpamDCCharset, built the same way as PassWordLists. As there, an
        /// empty source collection leaves both fields null.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public List<WordList> CharsetLists;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public List<WordList.ReferenceObject> CharsetLists_Ref;
        /// <summary>
        /// Set from TC.SpamDCBlackList. Only one of the pair is filled, and neither is filled when
        /// the entity's BlackList is null or the schema member has no ImportReferenceHandling
        /// entry.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public AddressListBase BlackList;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public AddressListBase.ReferenceObject BlackList_Ref;
        /// <summary>
        /// Belongs to TC.SpamDCAttas alone.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? MinNumber;
        /// <summary>
        /// Read from the TC.SpamDefCritBase family type itself, not from a particular subtype, so
        /// any criterion in that family gets it.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? Action;
        /// <summary>
        /// One pair serves two schema members, SpamDefCritBase.MemberSchema.Job and
        /// SpamComCritBase.MemberSchema.Job. Each fills, exports, protects and unprotects this pair
        /// in its own branch. On the entity side the member is JobSpam; here it is JobBase and its
        /// ReferenceObject.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public JobBase Job;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public JobBase.ReferenceObject Job_Ref;
        /// <summary>
        /// XHeader, CountChar and MinScale come only from TC.SpamCCXImport, which also supplies
        /// FullScale and NullScale.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string XHeader;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string CountChar;
        /// <summary>
        /// Shared by several subtypes. TC.SpamCCXImport, TC.SpamCCManyRecips, TC.SpamCCFromNumber
        /// and TC.SpamCCWords each read and write it, all under the one FullScale flag pair.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? FullScale;
        /// <summary>
        /// The most widely shared scalar. TC.SpamCCXImport, SpamCCSpace, SpamCCSASID, SpamCCSASI,
        /// SpamCCManyRecips, SpamCCKAS, SpamCCFromNumber, SpamCCExSCL and SpamCCWords all map it.
        /// If an entity matches more than one of these as-casts, the block that runs last in
        /// FillAutomatically sets the value. ExportToGeminiObject then writes that one value into
        /// every matching type.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? NullScale;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? MinScale;
        /// <summary>
        /// Mapped for TC.SpamCCSpace, SpamCCSASID, SpamCCSASI, SpamCCKAS, SpamCCExSCL and
        /// SpamCCCoRE, under a single flag pair.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? NoSpamWeight;
        /// <summary>
        /// The five program links SpaceProg, SASIDProg, SASIProg, KASProg and DCCProg each belong
        /// to one subtype: TC.SpamCCSpace, SpamCCSASID, SpamCCSASI, SpamCCKAS and SpamCCDCC in that
        /// order. On the entity they have the types EPSpace, EPSASID, EPSASI, EPKAS and EPDCC. Here
        /// all five use ExternalProgram and its ReferenceObject.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public ExternalProgram SpaceProg;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public ExternalProgram.ReferenceObject SpaceProg_Ref;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public ExternalProgram SASIDProg;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public ExternalProgram.ReferenceObject SASIDProg_Ref;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public ExternalProgram SASIProg;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public ExternalProgram.ReferenceObject SASIProg_Ref;
        /// <summary>
        /// Only TC.SpamCCManyImages has it; no link comes with it.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? ImageCount;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public ExternalProgram KASProg;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public ExternalProgram.ReferenceObject KASProg_Ref;
        /// <summary>
        /// HideChars is filled by TC.SpamCCHiddenJunkSubject and by the two hidden-words subtypes.
        /// RemoveChars, ReplaceChars and ResultsChars are filled only by
        /// TC.SpamCCHiddenWordsSubject and TC.SpamCCHiddenWordsBody. Strings are exported only when
        /// non-null, so a null here leaves the entity's string as it was.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string HideChars;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string RemoveChars;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string ReplaceChars;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string ResultsChars;
        /// <summary>
        /// Mapped only for the hidden-words subtypes, which both directions reach only inside the
        /// TC.SpamCCWords branch.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public bool? SmartILSearch;
        /// <summary>
        /// HideCharsThreshold, CheckForDigits and AdvancedJunkCheck come only from
        /// TC.SpamCCHiddenJunkSubject.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? HideCharsThreshold;
        /// <summary>
        /// ClassAChars and ClassBChars are shared by TC.SpamCCHiddenJunkSubject and
        /// TC.SpamCCHiddenJunkBody, each under one flag pair.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string ClassAChars;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string ClassBChars;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public bool? CheckForDigits;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public bool? AdvancedJunkCheck;
        /// <summary>
        /// EmptyLinesThreshold and AdvancedHTMLCheck come only from TC.SpamCCHiddenJunkBody.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? EmptyLinesThreshold;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public bool? AdvancedHTMLCheck;
        /// <summary>
        /// Only TC.SpamCCDCC has it, next to its DCCProg link.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? ResultThreshold;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public ExternalProgram DCCProg;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public ExternalProgram.ReferenceObject DCCProg_Ref;
        /// <summary>
        /// Link of a TC.SpamCCCoRE. The entity member is TC.ClassificatorBase; this object keeps a
        /// ClassificatorBase or its ReferenceObject.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public ClassificatorBase Classificator;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public ClassificatorBase.ReferenceObject Classificator_Ref;
        /// <summary>
        /// Word lists of TC.SpamCCWords, which includes the hidden-words subtypes. They are built
        /// like PassWordLists.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public List<WordList> SpamWordLists;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public List<WordList.ReferenceObject> SpamWordLists_Ref;
        /// <summary>
        /// Read from the TC.SpamComCritBase family type, at the end of that branch after all of its
        /// subtype blocks.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? Weight;
        /// <summary>
        /// Active, Name and Priority are copied for every criterion. This happens outside both
        /// family branches and after them.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public bool? Active;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string Name;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? Priority;

        /// <summary>
        /// Reads entity e into this object. After the base fill, it checks the entity against the
        /// two families, SpamDefCritBase and SpamComCritBase, and then against each subtype with an
        /// as-cast, so one pass handles whatever concrete type arrives. A scalar is copied unless
        /// its Gemini2Poco flag is set. A link is copied only when ImportReferenceHandling has the
        /// member's key. A null ImportInfo gives a ReferenceObject filled by Fill; a non-null one
        /// gives an embedded object filled by FillEmbedded with noid and that ImportInfo. Link
        /// fields are only assigned, never reset, so a reused instance keeps links the entity does
        /// not supply.
        /// </summary>
        protected override void FillAutomatically(C.SellenorDBEntity e, bool noid)
        {
            // The direct cast throws InvalidCastException for any entity that is not a
            // TC.SpamCritBase. Callers must pass a rule entity.
            TC.SpamCritBase le = (TC.SpamCritBase)e;

            // The base fill runs first, so whatever it sets is in place before the subtype blocks
            // below. Active, Name and Priority are set last.
            base.FillAutomatically(le, noid);

            // Every subtype check in this branch is its own if, not an else-if. Several blocks
            // therefore run when the entity's type derives from several of the tested types.
            SpamDefCritBase xle_sdc = le as TC.SpamDefCritBase;
            if (xle_sdc != null)
            {
                SpamDCWhiteList xle_wlst = le as TC.SpamDCWhiteList;
                // The as-cast and the ContainsKey test are combined. A white-list criterion whose
                // schema member has no ImportReferenceHandling entry is skipped, and so is one
                // whose WhiteList is null; both leave the two WhiteList fields untouched.
                if (xle_wlst != null && ImportReferenceHandling.ContainsKey(SpamDCWhiteList.MemberSchema.WhiteList))
                {
                    AddressList xa = xle_wlst.WhiteList;
                    if (xa != null)
                    {
                        ImportInfo xii = ImportReferenceHandling[SpamDCWhiteList.MemberSchema.WhiteList];
                        // A null ImportInfo asks for a reference only. If the key maps to null,
                        // WhiteList_Ref gets a ReferenceObject filled from xa and WhiteList is not
                        // touched. If the key maps to an ImportInfo, WhiteList gets an embedded
                        // copy and WhiteList_Ref is not touched.
                        if (xii == null)
                        {
                            this.WhiteList_Ref = new AddressListBase.ReferenceObject();
                            this.WhiteList_Ref.Fill(xa);
                        }
                        else
                        {
                            this.WhiteList = new AddressListBase();
                            this.WhiteList.FillEmbedded(xa, noid, xii);
                        }
                    }
                }
                SpamDCPassWords xle_dcpsw = le as TC.SpamDCPassWords;
                if (xle_dcpsw != null)
                {
                    // Each scalar is gated by its own Gemini2Poco flag. With the flag set, the
                    // field keeps whatever it held before the call.
                    if (!this.SearchBody_Gemini2Poco_Ignore)
                    {
                        this.SearchBody = xle_dcpsw.SearchBody;
                    }

                    if (!this.PassThreshold_Gemini2Poco_Ignore)
                    {
                        this.PassThreshold = xle_dcpsw.PassThreshold;
                    }

                    // Unlike the single links, this path does not null-check the collection before
                    // reading Count. The entity must therefore supply a collection object, even if
                    // it is empty, whenever the key is present.
                    if (ImportReferenceHandling.ContainsKey(SpamDCPassWords.MemberSchema.PassWordLists))
                    {
                        C.SellenorDBCollection<TC.WordList> xgc = xle_dcpsw.PassWordLists;
                        // An empty collection skips both branches. Neither PassWordLists nor
                        // PassWordLists_Ref is created, and both are left out of the JSON.
                        // Example: with three word lists and a null ImportInfo, PassWordLists_Ref
                        // ends up holding three ReferenceObjects in the collection's order.
                        if (xgc.Count > 0)
                        {
                            ImportInfo xii = ImportReferenceHandling[SpamDCPassWords.MemberSchema.PassWordLists];
                            if (xii == null)
                            {
                                this.PassWordLists_Ref = new List<WordList.ReferenceObject>(); 
                                foreach (TC.WordList xe_c in xgc)
                                {
                                    WordList.ReferenceObject xle_c = new WordList.ReferenceObject();
                                    xle_c.Fill(xe_c);
                                    this.PassWordLists_Ref.Add(xle_c);
                                }
                            }
                            else
                            {
                                this.PassWordLists = new List<WordList>();
                                foreach (TC.WordList xe_c in xgc)
                                {
                                    WordList xle_c = new WordList();
                                    xle_c.FillEmbedded(xe_c, noid, xii);
                                    this.PassWordLists.Add(xle_c);

                                }
                            }
                        }
                    }
                }

                // TC.SpamDCMinSize contributes only Threshold.
                SpamDCMinSize xle_dcsz = le as TC.SpamDCMinSize;
                if (xle_dcsz != null)
                {
                    if (!this.Threshold_Gemini2Poco_Ignore)
                    {
                        this.Threshold = xle_dcsz.Threshold;
                    }
                }

                // Same collection rules as the pass-word lists above. The key must be present and
                // the collection non-empty; then the ImportInfo decides between references and
                // embedded copies.
                SpamDCCharset xle_dcchs = le as TC.SpamDCCharset;
                if (xle_dcchs != null)
                {
                    if (ImportReferenceHandling.ContainsKey(SpamDCCharset.MemberSchema.CharsetLists))
                    {
                        C.SellenorDBCollection<TC.WordList> xgc = xle_dcchs.CharsetLists;
                        if (xgc.Count > 0)
                        {
                            ImportInfo xii = ImportReferenceHandling[SpamDCCharset.MemberSchema.CharsetLists];
                            if (xii == null)
                            {
                                this.CharsetLists_Ref = new List<WordList.ReferenceObject>();
                                foreach (TC.WordList xe_c in xgc)
                                {
                                    WordList.ReferenceObject xle_c = new WordList.ReferenceObject();
                                    xle_c.Fill(xe_c);
                                    this.CharsetLists_Ref.Add(xle_c);
                                }
                            }
                            else
                            {
                                this.CharsetLists = new List<WordList>();
                                foreach (TC.WordList xe_c in xgc)
                                {
                                    WordList xle_c = new WordList();
                                    xle_c.FillEmbedded(xe_c, noid, xii);
                                    this.CharsetLists.Add(xle_c);
                                }
                            }
                        }
                    }
                }

                // Mirrors the white-list block for TC.SpamDCBlackList, with the same combined cast
                // and key test and the same reference-or-embedded choice.
                SpamDCBlackList xle_lst = le as TC.SpamDCBlackList;
                if (xle_lst != null && ImportReferenceHandling.ContainsKey(SpamDCBlackList.MemberSchema.BlackList))
                {
                    AddressList xa = xle_lst.BlackList;
                    if (xa != null)
                    {
                        ImportInfo xii = ImportReferenceHandling[SpamDCBlackList.MemberSchema.BlackList];
                        if (xii == null)
                        {
                            this.BlackList_Ref = new AddressListBase.ReferenceObject();
                            this.BlackList_Ref.Fill(xa);
                        }
                        else
                        {
                            this.BlackList = new AddressListBase();
                            this.BlackList.FillEmbedded(xa, noid, xii);
                        }
                    }
                }

                // TC.SpamDCAttas contributes only MinNumber.
                SpamDCAttas xle_at = le as TC.SpamDCAttas;
                if (xle_at != null)
                {
                    if (!this.MinNumber_Gemini2Poco_Ignore)
                    {
                        this.MinNumber = xle_at.MinNumber;
                    }
                }

                // Action and Job are read from the family type itself, after the subtype blocks,
                // so every SpamDefCritBase gets them whatever its subtype.
                if (!this.Action_Gemini2Poco_Ignore)
                {
                    this.Action = xle_sdc.Action;
                }

                // The SpamDefCritBase Job member fills the shared Job or Job_Ref field. The entity
                // member is JobSpam, while this object keeps JobBase.
                if (ImportReferenceHandling.ContainsKey(SpamDefCritBase.MemberSchema.Job))
                {
                    JobSpam xa = xle_sdc.Job;
                    if (xa != null)
                    {
                        ImportInfo xii = ImportReferenceHandling[SpamDefCritBase.MemberSchema.Job];
                        if (xii == null)
                        {
                            this.Job_Ref = new JobBase.ReferenceObject();
                            this.Job_Ref.Fill(xa);
                        }
                        else
                        {
                            this.Job = new JobBase();
                            this.Job.FillEmbedded(xa, noid, xii);
                        }
                    }
                }
            }

            // The second family. Its subtype blocks come first, then Weight and the family's own
            // Job. Blocks for different subtypes may set the same field, such as NullScale or
            // NoSpamWeight; if more than one of them matches, the value from the later block
            // remains.
            SpamComCritBase xle_sccc = le as TC.SpamComCritBase;
            if (xle_sccc != null)
            {
                // TC.SpamCCXImport is the only source of XHeader, CountChar and MinScale, and one
                // of several sources of FullScale and NullScale.
                SpamCCXImport xle_xh = le as TC.SpamCCXImport;
                if (xle_xh != null)
                {
                    if (!this.XHeader_Gemini2Poco_Ignore)
                    {
                        this.XHeader = xle_xh.XHeader;
                    }

                    if (!this.CountChar_Gemini2Poco_Ignore)
                    {
                        this.CountChar = xle_xh.CountChar;
                    }

                    if (!this.FullScale_Gemini2Poco_Ignore)
                    {
                        this.FullScale = xle_xh.FullScale;
                    }

                    if (!this.NullScale_Gemini2Poco_Ignore)
                    {
                        this.NullScale = xle_xh.NullScale;
                    }

                    if (!this.MinScale_Gemini2Poco_Ignore)
                    {
                        this.MinScale = xle_xh.MinScale;
                    }
                }

                // The subtypes with a program link (SpamCCSpace here, then SpamCCSASID, SpamCCSASI
                // and SpamCCKAS) share one pattern. They copy NullScale and NoSpamWeight, then
                // resolve the program link through ImportReferenceHandling as the address lists
                // do.
                SpamCCSpace xle_csp = le as TC.SpamCCSpace;
                if (xle_csp != null)
                {
                    if (!this.NullScale_Gemini2Poco_Ignore)
                    {
                        this.NullScale = xle_csp.NullScale;
                    }

                    if (!this.NoSpamWeight_Gemini2Poco_Ignore)
                    {
                        this.NoSpamWeight = xle_csp.NoSpamWeight;
                    }

                    if (ImportReferenceHandling.ContainsKey(SpamCCSpace.MemberSchema.SpaceProg))
                    {
                        EPSpace xa = xle_csp.SpaceProg;
                        if (xa != null)
                        {
                            ImportInfo xii = ImportReferenceHandling[SpamCCSpace.MemberSchema.SpaceProg];
                            if (xii == null)
                            {
                                this.SpaceProg_Ref = new ExternalProgram.ReferenceObject();
                                this.SpaceProg_Ref.Fill(xa);
                            }
                            else
                            {
                                this.SpaceProg = new ExternalProgram();
                                this.SpaceProg.FillEmbedded(xa, noid, xii);
                            }
                        }
                    }
                }

                // Same shape as the SpamCCSpace block, with EPSASID as the entity type of the
                // link.
                SpamCCSASID xle_cda = le as TC.SpamCCSASID;
                if (xle_cda != null)
                {
                    if (!this.NullScale_Gemini2Poco_Ignore)
                    {
                        this.NullScale = xle_cda.NullScale;
                    }

                    if (!this.NoSpamWeight_Gemini2Poco_Ignore)
                    {
                        this.NoSpamWeight = xle_cda.NoSpamWeight;
                    }

                    if (ImportReferenceHandling.ContainsKey(SpamCCSASID.MemberSchema.SASIDProg))
                    {
                        EPSASID xa = xle_cda.SASIDProg;
                        if (xa != null)
                        {
                            ImportInfo xii = ImportReferenceHandling[SpamCCSASID.MemberSchema.SASIDProg];
                            if (xii == null)
                            {
                                this.SASIDProg_Ref = new ExternalProgram.ReferenceObject();
                                this.SASIDProg_Ref.Fill(xa);
                            }
                            else
                            {
                                this.SASIDProg = new ExternalProgram();
                                this.SASIDProg.FillEmbedded(xa, noid, xii);
                            }
                        }
                    }
                }

                // Same shape again, with EPSASI as the entity type of the link.
                SpamCCSASI xle_cdi = le as TC.SpamCCSASI;
                if (xle_cdi != null)
                {
                    if (!this.NullScale_Gemini2Poco_Ignore)
                    {
                        this.NullScale = xle_cdi.NullScale;
                    }

                    if (!this.NoSpamWeight_Gemini2Poco_Ignore)
                    {
                        this.NoSpamWeight = xle_cdi.NoSpamWeight;
                    }

                    if (ImportReferenceHandling.ContainsKey(SpamCCSASI.MemberSchema.SASIProg))
                    {
                        EPSASI xa = xle_cdi.SASIProg;
                        if (xa != null)
                        {
                            ImportInfo xii = ImportReferenceHandling[SpamCCSASI.MemberSchema.SASIProg];
                            if (xii == null)
                            {
                                this.SASIProg_Ref = new ExternalProgram.ReferenceObject();
                                this.SASIProg_Ref.Fill(xa);
                            }
                            else
                            {
                                this.SASIProg = new ExternalProgram();
                                this.SASIProg.FillEmbedded(xa, noid, xii);
                            }
                        }
                    }
                }

                // TC.SpamCCManyRecips carries only the two scales and has no link.
                SpamCCManyRecips xle_cmr = le as TC.SpamCCManyRecips;
                if (xle_cmr != null)
                {
                    if (!this.FullScale_Gemini2Poco_Ignore)
                    {
                        this.FullScale = xle_cmr.FullScale;
                    }

                    if (!this.NullScale_Gemini2Poco_Ignore)
                    {
                        this.NullScale = xle_cmr.NullScale;
                    }
                }

                // TC.SpamCCManyImages contributes only ImageCount.
                SpamCCManyImages xle_cmi = le as TC.SpamCCManyImages;
                if (xle_cmi != null)
                {
                    if (!this.ImageCount_Gemini2Poco_Ignore)
                    {
                        this.ImageCount = xle_cmi.ImageCount;
                    }
                }

                // Same shape as the SpamCCSpace block, with EPKAS as the entity type of the link.
                SpamCCKAS xle_cka = le as TC.SpamCCKAS;
                if (xle_cka != null)
                {
                    if (!this.NullScale_Gemini2Poco_Ignore)
                    {
                        this.NullScale = xle_cka.NullScale;
                    }

                    if (!this.NoSpamWeight_Gemini2Poco_Ignore)
                    {
                        this.NoSpamWeight = xle_cka.NoSpamWeight;
                    }

                    if (ImportReferenceHandling.ContainsKey(SpamCCKAS.MemberSchema.KASProg))
                    {
                        EPKAS xa = xle_cka.KASProg;
                        if (xa != null)
                        {
                            ImportInfo xii = ImportReferenceHandling[SpamCCKAS.MemberSchema.KASProg];
                            if (xii == null)
                            {
                                this.KASProg_Ref = new ExternalProgram.ReferenceObject();
                                this.KASProg_Ref.Fill(xa);
                            }
                            else
                            {
                                this.KASProg = new ExternalProgram();
                                this.KASProg.FillEmbedded(xa, noid, xii);
                            }
                        }
                    }
                }

                // Six settings of TC.SpamCCHiddenJunkSubject. The hidden-junk-body block that
                // follows also writes ClassAChars and ClassBChars, and the hidden-words blocks
                // further down also write HideChars.
                SpamCCHiddenJunkSubject xle_chjs = le as TC.SpamCCHiddenJunkSubject;
                if (xle_chjs != null)
                {
                    if (!this.HideCharsThreshold_Gemini2Poco_Ignore)
                    {
                        this.HideCharsThreshold = xle_chjs.HideCharsThreshold;
                    }

                    if (!this.HideChars_Gemini2Poco_Ignore)
                    {
                        this.HideChars = xle_chjs.HideChars;
                    }

                    if (!this.ClassAChars_Gemini2Poco_Ignore)
                    {
                        this.ClassAChars = xle_chjs.ClassAChars;
                    }

                    if (!this.ClassBChars_Gemini2Poco_Ignore)
                    {
                        this.ClassBChars = xle_chjs.ClassBChars;
                    }

                    if (!this.CheckForDigits_Gemini2Poco_Ignore)
                    {
                        this.CheckForDigits = xle_chjs.CheckForDigits;
                    }

                    if (!this.AdvancedJunkCheck_Gemini2Poco_Ignore)
                    {
                        this.AdvancedJunkCheck = xle_chjs.AdvancedJunkCheck;
                    }
                }

                // TC.SpamCCHiddenJunkBody contributes EmptyLinesThreshold, the two class strings
                // and AdvancedHTMLCheck.
                SpamCCHiddenJunkBody xle_chjb = le as TC.SpamCCHiddenJunkBody;
                if (xle_chjb != null)
                {
                    if (!this.EmptyLinesThreshold_Gemini2Poco_Ignore)
                    {
                        this.EmptyLinesThreshold = xle_chjb.EmptyLinesThreshold;
                    }

                    if (!this.ClassAChars_Gemini2Poco_Ignore)
                    {
                        this.ClassAChars = xle_chjb.ClassAChars;
                    }

                    if (!this.ClassBChars_Gemini2Poco_Ignore)
                    {
                        this.ClassBChars = xle_chjb.ClassBChars;
                    }

                    if (!this.AdvancedHTMLCheck_Gemini2Poco_Ignore)
                    {
                        this.AdvancedHTMLCheck = xle_chjb.AdvancedHTMLCheck;
                    }
                }

                // Scales only, like TC.SpamCCManyRecips.
                SpamCCFromNumber xle_cfn = le as TC.SpamCCFromNumber;
                if (xle_cfn != null)
                {
                    if (!this.FullScale_Gemini2Poco_Ignore)
                    {
                        this.FullScale = xle_cfn.FullScale;
                    }

                    if (!this.NullScale_Gemini2Poco_Ignore)
                    {
                        this.NullScale = xle_cfn.NullScale;
                    }
                }

                // NullScale and NoSpamWeight, with no program link.
                SpamCCExSCL xle_cex = le as TC.SpamCCExSCL;
                if (xle_cex != null)
                {
                    if (!this.NullScale_Gemini2Poco_Ignore)
                    {
                        this.NullScale = xle_cex.NullScale;
                    }

                    if (!this.NoSpamWeight_Gemini2Poco_Ignore)
                    {
                        this.NoSpamWeight = xle_cex.NoSpamWeight;
                    }
                }

                // ResultThreshold comes first, then the DCCProg link, with EPDCC as its entity
                // type.
                SpamCCDCC xle_cdc = le as TC.SpamCCDCC;
                if (xle_cdc != null)
                {
                    if (!this.ResultThreshold_Gemini2Poco_Ignore)
                    {
                        this.ResultThreshold = xle_cdc.ResultThreshold;
                    }

                    if (ImportReferenceHandling.ContainsKey(SpamCCDCC.MemberSchema.DCCProg))
                    {
                        EPDCC xa = xle_cdc.DCCProg;
                        if (xa != null)
                        {
                            ImportInfo xii = ImportReferenceHandling[SpamCCDCC.MemberSchema.DCCProg];
                            if (xii == null)
                            {
                                this.DCCProg_Ref = new ExternalProgram.ReferenceObject();
                                this.DCCProg_Ref.Fill(xa);
                            }
                            else
                            {
                                this.DCCProg = new ExternalProgram();
                                this.DCCProg.FillEmbedded(xa, noid, xii);
                            }
                        }
                    }
                }

                // NoSpamWeight without NullScale, then the Classificator link, resolved the same
                // way as the program links.
                SpamCCCoRE xle_ccr = le as TC.SpamCCCoRE;
                if (xle_ccr != null)
                {
                    if (!this.NoSpamWeight_Gemini2Poco_Ignore)
                    {
                        this.NoSpamWeight = xle_ccr.NoSpamWeight;
                    }

                    if (ImportReferenceHandling.ContainsKey(SpamCCCoRE.MemberSchema.Classificator))
                    {
                        TC.ClassificatorBase xa = xle_ccr.Classificator;
                        if (xa != null)
                        {
                            ImportInfo xii = ImportReferenceHandling[SpamCCCoRE.MemberSchema.Classificator];
                            if (xii == null)
                            {
                                this.Classificator_Ref = new ClassificatorBase.ReferenceObject();
                                this.Classificator_Ref.Fill(xa);
                            }
                            else
                            {
                                this.Classificator = new ClassificatorBase();
                                this.Classificator.FillEmbedded(xa, noid, xii);
                            }
                        }
                    }
                }
                // The hidden-words subtypes are tested only inside this TC.SpamCCWords block.
                // Their string settings come first, then FullScale and NullScale at the
                // SpamCCWords level, then the SpamWordLists collection.
                SpamCCWords xle_cws = le as TC.SpamCCWords;
                if (xle_cws != null)
                {
                    // The subject and body variants map the same five members to the same fields.
                    // If an entity were both, the body values would remain.
                    SpamCCHiddenWordsSubject xle_chs = le as TC.SpamCCHiddenWordsSubject;
                    if (xle_chs != null)
                    {
                        if (!this.HideChars_Gemini2Poco_Ignore)
                        {
                            this.HideChars = xle_chs.HideChars;
                        }

                        if (!this.RemoveChars_Gemini2Poco_Ignore)
                        {
                            this.RemoveChars = xle_chs.RemoveChars;
                        }

                        if (!this.ReplaceChars_Gemini2Poco_Ignore)
                        {
                            this.ReplaceChars = xle_chs.ReplaceChars;
                        }

                        if (!this.ResultsChars_Gemini2Poco_Ignore)
                        {
                            this.ResultsChars = xle_chs.ResultsChars;
                        }

                        if (!this.SmartILSearch_Gemini2Poco_Ignore)
                        {
                            this.SmartILSearch = xle_chs.SmartILSearch;
                        }
                    }

                    SpamCCHiddenWordsBody xle_chb = le as TC.SpamCCHiddenWordsBody;
                    if (xle_chb != null)
                    {
                        if (!this.HideChars_Gemini2Poco_Ignore)
                        {
                            this.HideChars = xle_chb.HideChars;
                        }

                        if (!this.RemoveChars_Gemini2Poco_Ignore)
                        {
                            this.RemoveChars = xle_chb.RemoveChars;
                        }

                        if (!this.ReplaceChars_Gemini2Poco_Ignore)
                        {
                            this.ReplaceChars = xle_chb.ReplaceChars;
                        }

                        if (!this.ResultsChars_Gemini2Poco_Ignore)
                        {
                            this.ResultsChars = xle_chb.ResultsChars;
                        }

                        if (!this.SmartILSearch_Gemini2Poco_Ignore)
                        {
                            this.SmartILSearch = xle_chb.SmartILSearch;
                        }
                    }

                    // These are read through xle_cws, so every SpamCCWords subtype supplies the
                    // scales, not only the hidden-words ones.
                    if (!this.FullScale_Gemini2Poco_Ignore)
                    {
                        this.FullScale = xle_cws.FullScale;
                    }

                    if (!this.NullScale_Gemini2Poco_Ignore)
                    {
                        this.NullScale = xle_cws.NullScale;
                    }

                    // Same collection rules as PassWordLists. The key is required, an empty
                    // collection leaves both fields null, and the ImportInfo decides between
                    // references and embedded copies.
                    if (ImportReferenceHandling.ContainsKey(SpamCCWords.MemberSchema.SpamWordLists))
                    {
                        C.SellenorDBCollection<TC.WordList> xgc = xle_cws.SpamWordLists;
                        if (xgc.Count > 0)
                        {
                            ImportInfo xii = ImportReferenceHandling[SpamCCWords.MemberSchema.SpamWordLists];
                            if (xii == null)
                            {
                                this.SpamWordLists_Ref = new List<WordList.ReferenceObject>();
                                foreach (TC.WordList xe_c in xgc)
                                {
                                    WordList.ReferenceObject xle_c = new WordList.ReferenceObject();
                                    xle_c.Fill(xe_c);
                                    this.SpamWordLists_Ref.Add(xle_c);
                                }
                            }
                            else
                            {
                                this.SpamWordLists = new List<WordList>();
                                foreach (TC.WordList xe_c in xgc)
                                {
                                    WordList xle_c = new WordList();
                                    xle_c.FillEmbedded(xe_c, noid, xii);
                                    this.SpamWordLists.Add(xle_c);
                                }
                            }
                        }
                    }
                }

                // Weight is read from the family type, after all subtype blocks.
                if (!this.Weight_Gemini2Poco_Ignore)
                {
                    this.Weight = xle_sccc.Weight;
                }

                // The SpamComCritBase Job member feeds the same Job and Job_Ref pair that the
                // SpamDefCritBase branch uses.
                if (ImportReferenceHandling.ContainsKey(SpamComCritBase.MemberSchema.Job))
                {
                    JobSpam xa = xle_sccc.Job;
                    if (xa != null)
                    {
                        ImportInfo xii = ImportReferenceHandling[SpamComCritBase.MemberSchema.Job];
                        if (xii == null)
                        {
                            this.Job_Ref = new JobBase.ReferenceObject();
                            this.Job_Ref.Fill(xa);
                        }
                        else
                        {
                            this.Job = new JobBase();
                            this.Job.FillEmbedded(xa, noid, xii);
                        }
                    }
                }
            }
            // These three come from TC.SpamCritBase itself, so every criterion passes through
            // them, whether or not either family branch matched.
            if (!this.Active_Gemini2Poco_Ignore)
            {
                this.Active = le.Active;
            }

            if (!this.Name_Gemini2Poco_Ignore)
            {
                this.Name = le.Name;
            }

            if (!this.Priority_Gemini2Poco_Ignore)
            {
                this.Priority = le.Priority;
            }
        }

        /// <summary>
        /// Calls Protect on each embedded child held by this object. For each link the import
        /// mapping is checked first. If ImportReferenceHandling has the key, the child is protected
        /// only when its ImportInfo is non-null, and ExportReferenceHandling is not consulted. If
        /// the key is absent, a non-null ExportInfo for the same member enables protection.
        /// ReferenceObjects and scalars are not passed to the protector here, and null children and
        /// null list elements are skipped.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // Example: if the import key is present but maps to null, nothing is protected, even
            // when the export mapping holds an ExportInfo, because the else branch is never
            // reached.
            if (ImportReferenceHandling.ContainsKey(SpamDCWhiteList.MemberSchema.WhiteList))
            {
                if (ImportReferenceHandling[SpamDCWhiteList.MemberSchema.WhiteList] != null)
                {
                    AddressListBase xa = this.WhiteList;
                    if (xa != null) xa.Protect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamDCWhiteList.MemberSchema.WhiteList)
                && this.ExportReferenceHandling[SpamDCWhiteList.MemberSchema.WhiteList] != null)
            {
                    AddressListBase xa = this.WhiteList;
                    if (xa != null) xa.Protect(dataProtector);
            }

            // Collections are checked for null first, so the mapping lookups are skipped when no
            // embedded list exists. That is the case, for instance, after FillAutomatically met an
            // empty source collection or chose the _Ref form.
            if (this.PassWordLists != null)
            {
                if (ImportReferenceHandling.ContainsKey(SpamDCPassWords.MemberSchema.PassWordLists))
                {
                    if (ImportReferenceHandling[SpamDCPassWords.MemberSchema.PassWordLists] != null)
                    {
                        // Elements are protected one by one in list order, and a null element is
                        // passed over without stopping the loop.
                        foreach (WordList xa in this.PassWordLists)
                        {
                            if (xa == null) continue;
                            xa.Protect( dataProtector );
                        }
                    }
                }
                else
                if (this.ExportReferenceHandling.ContainsKey(SpamDCPassWords.MemberSchema.PassWordLists)
                    && this.ExportReferenceHandling[SpamDCPassWords.MemberSchema.PassWordLists] != null)
                {
                    foreach (WordList xa in this.PassWordLists)
                    {
                        if (xa == null) continue;
                        xa.Protect( dataProtector );
                    }
                }
            }	
            if (this.CharsetLists != null)
            {
                if (ImportReferenceHandling.ContainsKey(SpamDCCharset.MemberSchema.CharsetLists))
                {
                    if (ImportReferenceHandling[SpamDCCharset.MemberSchema.CharsetLists] != null)
                    {
                        foreach (WordList xa in this.CharsetLists)
                        {
                            if (xa == null) continue;
                            xa.Protect( dataProtector );
                        }
                    }
                }
                else
                if (this.ExportReferenceHandling.ContainsKey(SpamDCCharset.MemberSchema.CharsetLists)
                    && this.ExportReferenceHandling[SpamDCCharset.MemberSchema.CharsetLists] != null)
                {
                    foreach (WordList xa in this.CharsetLists)
                    {
                        if (xa == null) continue;
                        xa.Protect( dataProtector );
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(SpamDCBlackList.MemberSchema.BlackList))
            {
                if (ImportReferenceHandling[SpamDCBlackList.MemberSchema.BlackList] != null)
                {
                    AddressListBase xa = this.BlackList;
                    if (xa != null) xa.Protect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamDCBlackList.MemberSchema.BlackList)
                && this.ExportReferenceHandling[SpamDCBlackList.MemberSchema.BlackList] != null)
            {
                    AddressListBase xa = this.BlackList;
                    if (xa != null) xa.Protect(dataProtector);
            }
            // Job has two keys. This first block uses the SpamDefCritBase schema member.
            if (ImportReferenceHandling.ContainsKey(SpamDefCritBase.MemberSchema.Job))
            {
                if (ImportReferenceHandling[SpamDefCritBase.MemberSchema.Job] != null)
                {
                    JobBase xa = this.Job;
                    if (xa != null) xa.Protect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamDefCritBase.MemberSchema.Job)
                && this.ExportReferenceHandling[SpamDefCritBase.MemberSchema.Job] != null)
            {
                    JobBase xa = this.Job;
                    if (xa != null) xa.Protect(dataProtector);
            }
            // The five program links and the Classificator follow the same import-then-export key
            // test as the address lists.
            if (ImportReferenceHandling.ContainsKey(SpamCCSpace.MemberSchema.SpaceProg))
            {
                if (ImportReferenceHandling[SpamCCSpace.MemberSchema.SpaceProg] != null)
                {
                    ExternalProgram xa = this.SpaceProg;
                    if (xa != null) xa.Protect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamCCSpace.MemberSchema.SpaceProg)
                && this.ExportReferenceHandling[SpamCCSpace.MemberSchema.SpaceProg] != null)
            {
                    ExternalProgram xa = this.SpaceProg;
                    if (xa != null) xa.Protect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(SpamCCSASID.MemberSchema.SASIDProg))
            {
                if (ImportReferenceHandling[SpamCCSASID.MemberSchema.SASIDProg] != null)
                {
                    ExternalProgram xa = this.SASIDProg;
                    if (xa != null) xa.Protect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamCCSASID.MemberSchema.SASIDProg)
                && this.ExportReferenceHandling[SpamCCSASID.MemberSchema.SASIDProg] != null)
            {
                    ExternalProgram xa = this.SASIDProg;
                    if (xa != null) xa.Protect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(SpamCCSASI.MemberSchema.SASIProg))
            {
                if (ImportReferenceHandling[SpamCCSASI.MemberSchema.SASIProg] != null)
                {
                    ExternalProgram xa = this.SASIProg;
                    if (xa != null) xa.Protect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamCCSASI.MemberSchema.SASIProg)
                && this.ExportReferenceHandling[SpamCCSASI.MemberSchema.SASIProg] != null)
            {
                    ExternalProgram xa = this.SASIProg;
                    if (xa != null) xa.Protect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(SpamCCKAS.MemberSchema.KASProg))
            {
                if (ImportReferenceHandling[SpamCCKAS.MemberSchema.KASProg] != null)
                {
                    ExternalProgram xa = this.KASProg;
                    if (xa != null) xa.Protect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamCCKAS.MemberSchema.KASProg)
                && this.ExportReferenceHandling[SpamCCKAS.MemberSchema.KASProg] != null)
            {
                    ExternalProgram xa = this.KASProg;
                    if (xa != null) xa.Protect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(SpamCCDCC.MemberSchema.DCCProg))
            {
                if (ImportReferenceHandling[SpamCCDCC.MemberSchema.DCCProg] != null)
                {
                    ExternalProgram xa = this.DCCProg;
                    if (xa != null) xa.Protect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamCCDCC.MemberSchema.DCCProg)
                && this.ExportReferenceHandling[SpamCCDCC.MemberSchema.DCCProg] != null)
            {
                    ExternalProgram xa = this.DCCProg;
                    if (xa != null) xa.Protect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(SpamCCCoRE.MemberSchema.Classificator))
            {
                if (ImportReferenceHandling[SpamCCCoRE.MemberSchema.Classificator] != null)
                {
                    ClassificatorBase xa = this.Classificator;
                    if (xa != null) xa.Protect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamCCCoRE.MemberSchema.Classificator)
                && this.ExportReferenceHandling[SpamCCCoRE.MemberSchema.Classificator] != null)
            {
                    ClassificatorBase xa = this.Classificator;
                    if (xa != null) xa.Protect(dataProtector);
            }
            if (this.SpamWordLists != null)
            {
                if (ImportReferenceHandling.ContainsKey(SpamCCWords.MemberSchema.SpamWordLists))
                {
                    if (ImportReferenceHandling[SpamCCWords.MemberSchema.SpamWordLists] != null)
                    {
                        foreach (WordList xa in this.SpamWordLists)
                        {
                            if (xa == null) continue;
                            xa.Protect( dataProtector );
                        }
                    }
                }
                else
                if (this.ExportReferenceHandling.ContainsKey(SpamCCWords.MemberSchema.SpamWordLists)
                    && this.ExportReferenceHandling[SpamCCWords.MemberSchema.SpamWordLists] != null)
                {
                    foreach (WordList xa in this.SpamWordLists)
                    {
                        if (xa == null) continue;
                        xa.Protect( dataProtector );
                    }
                }
            }	
            // The second Job block, keyed by the SpamComCritBase schema member. It acts on the
            // same Job field as the earlier block.
            if (ImportReferenceHandling.ContainsKey(SpamComCritBase.MemberSchema.Job))
            {
                if (ImportReferenceHandling[SpamComCritBase.MemberSchema.Job] != null)
                {
                    JobBase xa = this.Job;
                    if (xa != null) xa.Protect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamComCritBase.MemberSchema.Job)
                && this.ExportReferenceHandling[SpamComCritBase.MemberSchema.Job] != null)
            {
                    JobBase xa = this.Job;
                    if (xa != null) xa.Protect(dataProtector);
            }
    	}

        /// <summary>
        /// The inverse of ProtectAutomatically. It visits the same members with the same
        /// import-before-export key logic and the same null skips, but calls Unprotect instead of
        /// Protect.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(SpamDCWhiteList.MemberSchema.WhiteList))
            {
                if (ImportReferenceHandling[SpamDCWhiteList.MemberSchema.WhiteList] != null)
                {
                    AddressListBase xa = this.WhiteList;
                    if (xa != null) xa.Unprotect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamDCWhiteList.MemberSchema.WhiteList)
                && this.ExportReferenceHandling[SpamDCWhiteList.MemberSchema.WhiteList] != null)
            {
                    AddressListBase xa = this.WhiteList;
                    if (xa != null) xa.Unprotect(dataProtector);
            }

            // The same null guard on the list comes before any mapping lookup.
            if (this.PassWordLists != null)
            {
                if (ImportReferenceHandling.ContainsKey(SpamDCPassWords.MemberSchema.PassWordLists))
                {
                    if (ImportReferenceHandling[SpamDCPassWords.MemberSchema.PassWordLists] != null)
                    {
                        foreach (WordList xa in this.PassWordLists)
                        {
                            if (xa == null) continue;
                            xa.Unprotect( dataProtector );
                        }
                    }
                }
                else
                if (this.ExportReferenceHandling.ContainsKey(SpamDCPassWords.MemberSchema.PassWordLists)
                    && this.ExportReferenceHandling[SpamDCPassWords.MemberSchema.PassWordLists] != null)
                {
                    foreach (WordList xa in this.PassWordLists)
                    {
                        if (xa == null) continue;
                        xa.Unprotect( dataProtector );
                    }
                }
            }	
            if (this.CharsetLists != null)
            {
                if (ImportReferenceHandling.ContainsKey(SpamDCCharset.MemberSchema.CharsetLists))
                {
                    if (ImportReferenceHandling[SpamDCCharset.MemberSchema.CharsetLists] != null)
                    {
                        foreach (WordList xa in this.CharsetLists)
                        {
                            if (xa == null) continue;
                            xa.Unprotect( dataProtector );
                        }
                    }
                }
                else
                if (this.ExportReferenceHandling.ContainsKey(SpamDCCharset.MemberSchema.CharsetLists)
                    && this.ExportReferenceHandling[SpamDCCharset.MemberSchema.CharsetLists] != null)
                {
                    foreach (WordList xa in this.CharsetLists)
                    {
                        if (xa == null) continue;
                        xa.Unprotect( dataProtector );
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(SpamDCBlackList.MemberSchema.BlackList))
            {
                if (ImportReferenceHandling[SpamDCBlackList.MemberSchema.BlackList] != null)
                {
                    AddressListBase xa = this.BlackList;
                    if (xa != null) xa.Unprotect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamDCBlackList.MemberSchema.BlackList)
                && this.ExportReferenceHandling[SpamDCBlackList.MemberSchema.BlackList] != null)
            {
                    AddressListBase xa = this.BlackList;
                    if (xa != null) xa.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(SpamDefCritBase.MemberSchema.Job))
            {
                if (ImportReferenceHandling[SpamDefCritBase.MemberSchema.Job] != null)
                {
                    JobBase xa = this.Job;
                    if (xa != null) xa.Unprotect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamDefCritBase.MemberSchema.Job)
                && this.ExportReferenceHandling[SpamDefCritBase.MemberSchema.Job] != null)
            {
                    JobBase xa = this.Job;
                    if (xa != null) xa.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(SpamCCSpace.MemberSchema.SpaceProg))
            {
                if (ImportReferenceHandling[SpamCCSpace.MemberSchema.SpaceProg] != null)
                {
                    ExternalProgram xa = this.SpaceProg;
                    if (xa != null) xa.Unprotect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamCCSpace.MemberSchema.SpaceProg)
                && this.ExportReferenceHandling[SpamCCSpace.MemberSchema.SpaceProg] != null)
            {
                    ExternalProgram xa = this.SpaceProg;
                    if (xa != null) xa.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(SpamCCSASID.MemberSchema.SASIDProg))
            {
                if (ImportReferenceHandling[SpamCCSASID.MemberSchema.SASIDProg] != null)
                {
                    ExternalProgram xa = this.SASIDProg;
                    if (xa != null) xa.Unprotect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamCCSASID.MemberSchema.SASIDProg)
                && this.ExportReferenceHandling[SpamCCSASID.MemberSchema.SASIDProg] != null)
            {
                    ExternalProgram xa = this.SASIDProg;
                    if (xa != null) xa.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(SpamCCSASI.MemberSchema.SASIProg))
            {
                if (ImportReferenceHandling[SpamCCSASI.MemberSchema.SASIProg] != null)
                {
                    ExternalProgram xa = this.SASIProg;
                    if (xa != null) xa.Unprotect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamCCSASI.MemberSchema.SASIProg)
                && this.ExportReferenceHandling[SpamCCSASI.MemberSchema.SASIProg] != null)
            {
                    ExternalProgram xa = this.SASIProg;
                    if (xa != null) xa.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(SpamCCKAS.MemberSchema.KASProg))
            {
                if (ImportReferenceHandling[SpamCCKAS.MemberSchema.KASProg] != null)
                {
                    ExternalProgram xa = this.KASProg;
                    if (xa != null) xa.Unprotect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamCCKAS.MemberSchema.KASProg)
                && this.ExportReferenceHandling[SpamCCKAS.MemberSchema.KASProg] != null)
            {
                    ExternalProgram xa = this.KASProg;
                    if (xa != null) xa.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(SpamCCDCC.MemberSchema.DCCProg))
            {
                if (ImportReferenceHandling[SpamCCDCC.MemberSchema.DCCProg] != null)
                {
                    ExternalProgram xa = this.DCCProg;
                    if (xa != null) xa.Unprotect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamCCDCC.MemberSchema.DCCProg)
                && this.ExportReferenceHandling[SpamCCDCC.MemberSchema.DCCProg] != null)
            {
                    ExternalProgram xa = this.DCCProg;
                    if (xa != null) xa.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(SpamCCCoRE.MemberSchema.Classificator))
            {
                if (ImportReferenceHandling[SpamCCCoRE.MemberSchema.Classificator] != null)
                {
                    ClassificatorBase xa = this.Classificator;
                    if (xa != null) xa.Unprotect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamCCCoRE.MemberSchema.Classificator)
                && this.ExportReferenceHandling[SpamCCCoRE.MemberSchema.Classificator] != null)
            {
                    ClassificatorBase xa = this.Classificator;
                    if (xa != null) xa.Unprotect(dataProtector);
            }
            if (this.SpamWordLists != null)
            {
                if (ImportReferenceHandling.ContainsKey(SpamCCWords.MemberSchema.SpamWordLists))
                {
                    if (ImportReferenceHandling[SpamCCWords.MemberSchema.SpamWordLists] != null)
                    {
                        foreach (WordList xa in this.SpamWordLists)
                        {
                            if (xa == null) continue;
                            xa.Unprotect( dataProtector );
                        }
                    }
                }
                else
                if (this.ExportReferenceHandling.ContainsKey(SpamCCWords.MemberSchema.SpamWordLists)
                    && this.ExportReferenceHandling[SpamCCWords.MemberSchema.SpamWordLists] != null)
                {
                    foreach (WordList xa in this.SpamWordLists)
                    {
                        if (xa == null) continue;
                        xa.Unprotect( dataProtector );
                    }
                }
            }	
            // The second Job block, keyed by the SpamComCritBase schema member and acting on the
            // same Job field.
            if (ImportReferenceHandling.ContainsKey(SpamComCritBase.MemberSchema.Job))
            {
                if (ImportReferenceHandling[SpamComCritBase.MemberSchema.Job] != null)
                {
                    JobBase xa = this.Job;
                    if (xa != null) xa.Unprotect(dataProtector);
                }
            }
            else
            if (this.ExportReferenceHandling.ContainsKey(SpamComCritBase.MemberSchema.Job)
                && this.ExportReferenceHandling[SpamComCritBase.MemberSchema.Job] != null)
            {
                    JobBase xa = this.Job;
                    if (xa != null) xa.Unprotect(dataProtector);
            }
    	}

        #region Gemini2Poco

        #region Properties

        /// <summary>
        /// Gemini2Poco flags are read only by FillAutomatically. Auto-properties start false, so
        /// every scalar is read by default; setting a flag makes the fill leave that field as it
        /// was. The flags are JsonIgnore, so they are not serialised. Link members have no flag and
        /// are controlled by ImportReferenceHandling alone.
        /// </summary>
        [JsonIgnore]
        protected bool SearchBody_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool PassThreshold_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Threshold_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool MinNumber_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Action_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool XHeader_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool CountChar_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool FullScale_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool NullScale_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool MinScale_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool NoSpamWeight_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ImageCount_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool HideChars_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool RemoveChars_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ReplaceChars_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ResultsChars_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SmartILSearch_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool HideCharsThreshold_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ClassAChars_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ClassBChars_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool CheckForDigits_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool AdvancedJunkCheck_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool EmptyLinesThreshold_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool AdvancedHTMLCheck_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ResultThreshold_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Weight_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Active_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Name_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Priority_Gemini2Poco_Ignore { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Sets every Gemini2Poco flag, which turns off all scalar reads in FillAutomatically. A
        /// derived class can then clear single flags to read only chosen fields. This must run
        /// before the fill to take effect, and link fields are still read as
        /// ImportReferenceHandling decides.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            SearchBody_Gemini2Poco_Ignore = true;
            PassThreshold_Gemini2Poco_Ignore = true;
            Threshold_Gemini2Poco_Ignore = true;
            MinNumber_Gemini2Poco_Ignore = true;
            Action_Gemini2Poco_Ignore = true;
            XHeader_Gemini2Poco_Ignore = true;
            CountChar_Gemini2Poco_Ignore = true;
            FullScale_Gemini2Poco_Ignore = true;
            NullScale_Gemini2Poco_Ignore = true;
            MinScale_Gemini2Poco_Ignore = true;
            NoSpamWeight_Gemini2Poco_Ignore = true;
            ImageCount_Gemini2Poco_Ignore = true;
            HideChars_Gemini2Poco_Ignore = true;
            RemoveChars_Gemini2Poco_Ignore = true;
            ReplaceChars_Gemini2Poco_Ignore = true;
            ResultsChars_Gemini2Poco_Ignore = true;
            SmartILSearch_Gemini2Poco_Ignore = true;
            HideCharsThreshold_Gemini2Poco_Ignore = true;
            ClassAChars_Gemini2Poco_Ignore = true;
            ClassBChars_Gemini2Poco_Ignore = true;
            CheckForDigits_Gemini2Poco_Ignore = true;
            AdvancedJunkCheck_Gemini2Poco_Ignore = true;
            EmptyLinesThreshold_Gemini2Poco_Ignore = true;
            AdvancedHTMLCheck_Gemini2Poco_Ignore = true;
            ResultThreshold_Gemini2Poco_Ignore = true;
            Weight_Gemini2Poco_Ignore = true;
            Active_Gemini2Poco_Ignore = true;
            Name_Gemini2Poco_Ignore = true;
            Priority_Gemini2Poco_Ignore = true;
        }
        #endregion
        #endregion
        #region Poco2Gemini

        #region Properties

        /// <summary>
        /// Poco2Gemini flags are read only by ExportToGeminiObject and also default to false. A set
        /// flag keeps the entity's current value for that member, just as a null field does.
        /// </summary>
        [JsonIgnore]
        protected bool SearchBody_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool PassThreshold_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Threshold_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool MinNumber_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Action_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool XHeader_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool CountChar_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool FullScale_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool NullScale_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool MinScale_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool NoSpamWeight_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ImageCount_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool HideChars_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool RemoveChars_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ReplaceChars_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ResultsChars_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SmartILSearch_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool HideCharsThreshold_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ClassAChars_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ClassBChars_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool CheckForDigits_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool AdvancedJunkCheck_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool EmptyLinesThreshold_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool AdvancedHTMLCheck_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ResultThreshold_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Weight_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Active_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Name_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Priority_Poco2Gemini_Ignore { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Sets every Poco2Gemini flag, so ExportToGeminiObject writes none of the scalars until
        /// single flags are cleared. Links written by ExportReferencedObjects are not affected by
        /// these flags.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            SearchBody_Poco2Gemini_Ignore = true;
            PassThreshold_Poco2Gemini_Ignore = true;
            Threshold_Poco2Gemini_Ignore = true;
            MinNumber_Poco2Gemini_Ignore = true;
            Action_Poco2Gemini_Ignore = true;
            XHeader_Poco2Gemini_Ignore = true;
            CountChar_Poco2Gemini_Ignore = true;
            FullScale_Poco2Gemini_Ignore = true;
            NullScale_Poco2Gemini_Ignore = true;
            MinScale_Poco2Gemini_Ignore = true;
            NoSpamWeight_Poco2Gemini_Ignore = true;
            ImageCount_Poco2Gemini_Ignore = true;
            HideChars_Poco2Gemini_Ignore = true;
            RemoveChars_Poco2Gemini_Ignore = true;
            ReplaceChars_Poco2Gemini_Ignore = true;
            ResultsChars_Poco2Gemini_Ignore = true;
            SmartILSearch_Poco2Gemini_Ignore = true;
            HideCharsThreshold_Poco2Gemini_Ignore = true;
            ClassAChars_Poco2Gemini_Ignore = true;
            ClassBChars_Poco2Gemini_Ignore = true;
            CheckForDigits_Poco2Gemini_Ignore = true;
            AdvancedJunkCheck_Poco2Gemini_Ignore = true;
            EmptyLinesThreshold_Poco2Gemini_Ignore = true;
            AdvancedHTMLCheck_Poco2Gemini_Ignore = true;
            ResultThreshold_Poco2Gemini_Ignore = true;
            Weight_Poco2Gemini_Ignore = true;
            Active_Poco2Gemini_Ignore = true;
            Name_Poco2Gemini_Ignore = true;
            Priority_Poco2Gemini_Ignore = true;
        }
        #endregion
        #endregion

		/// <summary>
		/// A criterion is made with the spam job that embeds it.
		/// </summary>
		public override bool CanCreate(out string msg)
		{
			// No condition is checked here: the method returns true and leaves msg null.
			msg = null;
			return true;
		}

		/// <summary>
		/// Writes this object's scalars into the entity, using the same family and subtype as-casts
		/// as FillAutomatically. A member is written only when its Poco2Gemini flag is clear and
		/// its value is non-null, so null means leave as is rather than clear. Nullable values are
		/// unwrapped with a cast after that check. Linked objects are not touched here;
		/// ExportReferencedObjects handles them.
		/// </summary>
		public override void ExportToGeminiObject(C.SellenorDBEntity entity)
		{
			// The direct cast throws for any entity that is not a TC.SpamCritBase.
			TC.SpamCritBase le = (TC.SpamCritBase) entity;

			// The base export runs before the subtype members, and Active, Name and Priority are
			// written last.
			base.ExportToGeminiObject(le);

			SpamDefCritBase xle_sdc = le as TC.SpamDefCritBase;
            if (xle_sdc != null)
            {
                SpamDCPassWords xle_dcpwl = le as TC.SpamDCPassWords;
                if (xle_dcpwl != null)
                {
                    // Example: if SearchBody is null and PassThreshold is set, only PassThreshold
                    // is written and the entity keeps its own SearchBody.
                    if (!this.SearchBody_Poco2Gemini_Ignore && this.SearchBody != null)
                    {
                        xle_dcpwl.SearchBody = (bool) this.SearchBody;
                    }

                    if (!this.PassThreshold_Poco2Gemini_Ignore && this.PassThreshold != null)
                    {
                        xle_dcpwl.PassThreshold = (long) this.PassThreshold;
                    }
                }

                SpamDCMinSize xle_dcsz = le as TC.SpamDCMinSize;
                if (xle_dcsz != null)
                {
                    if (!this.Threshold_Poco2Gemini_Ignore && this.Threshold != null)
                    {
                        xle_dcsz.Threshold = (long) this.Threshold;
                    }
                }

                SpamDCAttas xle_dca = le as TC.SpamDCAttas;
                if (xle_dca != null)
                {
                    if (!this.MinNumber_Poco2Gemini_Ignore && this.MinNumber != null)
                    {
                        xle_dca.MinNumber = (long) this.MinNumber;
                    }
                }

                // Action is written for any SpamDefCritBase, after the subtype members.
                if (!this.Action_Poco2Gemini_Ignore && this.Action != null)
                {
                    xle_sdc.Action = (long) this.Action;
                }
            }
            
            // NullScale and NoSpamWeight are written into every matching subtype below, so one
            // value lands in all of them if several casts match.
            SpamComCritBase xle_ssc = le as TC.SpamComCritBase;
            if (xle_ssc != null)
            {
                SpamCCXImport xle_cx = le as TC.SpamCCXImport;
                if (xle_cx != null)
                {
                    if (!this.XHeader_Poco2Gemini_Ignore && this.XHeader != null)
                    {
                        xle_cx.XHeader = this.XHeader;
                    }

                    if (!this.CountChar_Poco2Gemini_Ignore && this.CountChar != null)
                    {
                        xle_cx.CountChar = this.CountChar;
                    }

                    if (!this.FullScale_Poco2Gemini_Ignore && this.FullScale != null)
                    {
                        xle_cx.FullScale = (long) this.FullScale;
                    }

                    if (!this.NullScale_Poco2Gemini_Ignore && this.NullScale != null)
                    {
                        xle_cx.NullScale = (long) this.NullScale;
                    }

                    if (!this.MinScale_Poco2Gemini_Ignore && this.MinScale != null)
                    {
                        xle_cx.MinScale = (long) this.MinScale;
                    }
                }

                // Subtypes that have a program link export only their scalars here; the link
                // itself goes through ExportReferencedObjects.
                SpamCCSpace xle_csp = le as TC.SpamCCSpace;
                if (xle_csp != null)
                {
                    if (!this.NullScale_Poco2Gemini_Ignore && this.NullScale != null)
                    {
                        xle_csp.NullScale = (long) this.NullScale;
                    }

                    if (!this.NoSpamWeight_Poco2Gemini_Ignore && this.NoSpamWeight != null)
                    {
                        xle_csp.NoSpamWeight = (long) this.NoSpamWeight;
                    }
                }

                SpamCCSASID xle_cda = le as TC.SpamCCSASID;
                if (xle_cda != null)
                {
                    if (!this.NullScale_Poco2Gemini_Ignore && this.NullScale != null)
                    {
                        xle_cda.NullScale = (long) this.NullScale;
                    }

                    if (!this.NoSpamWeight_Poco2Gemini_Ignore && this.NoSpamWeight != null)
                    {
                        xle_cda.NoSpamWeight = (long) this.NoSpamWeight;
                    }
                }

                SpamCCSASI xle_cdi = le as TC.SpamCCSASI;
                if (xle_cdi != null)
                {
                    if (!this.NullScale_Poco2Gemini_Ignore && this.NullScale != null)
                    {
                        xle_cdi.NullScale = (long) this.NullScale;
                    }

                    if (!this.NoSpamWeight_Poco2Gemini_Ignore && this.NoSpamWeight != null)
                    {
                        xle_cdi.NoSpamWeight = (long) this.NoSpamWeight;
                    }
                }

                SpamCCManyRecips xle_cmr = le as TC.SpamCCManyRecips;
                if (xle_cmr != null)
                {
                    if (!this.FullScale_Poco2Gemini_Ignore && this.FullScale != null)
                    {
                        xle_cmr.FullScale = (long) this.FullScale;
                    }

                    if (!this.NullScale_Poco2Gemini_Ignore && this.NullScale != null)
                    {
                        xle_cmr.NullScale = (long) this.NullScale;
                    }
                }

                SpamCCManyImages xle_cmi = le as TC.SpamCCManyImages;
                if (xle_cmi != null)
                {
                    if (!this.ImageCount_Poco2Gemini_Ignore && this.ImageCount != null)
                    {
                        xle_cmi.ImageCount = (long) this.ImageCount;
                    }
                }

                SpamCCKAS xle_cka = le as TC.SpamCCKAS;
                if (xle_cka != null)
                {
                    if (!this.NullScale_Poco2Gemini_Ignore && this.NullScale != null)
                    {
                        xle_cka.NullScale = (long) this.NullScale;
                    }

                    if (!this.NoSpamWeight_Poco2Gemini_Ignore && this.NoSpamWeight != null)
                    {
                        xle_cka.NoSpamWeight = (long) this.NoSpamWeight;
                    }
                }

                SpamCCHiddenJunkSubject xle_chjs = le as TC.SpamCCHiddenJunkSubject;
                if (xle_chjs != null)
                {
                    if (!this.HideCharsThreshold_Poco2Gemini_Ignore && this.HideCharsThreshold != null)
                    {
                        xle_chjs.HideCharsThreshold = (long) this.HideCharsThreshold;
                    }

                    if (!this.HideChars_Poco2Gemini_Ignore && this.HideChars != null)
                    {
                        xle_chjs.HideChars = this.HideChars;
                    }

                    if (!this.ClassAChars_Poco2Gemini_Ignore && this.ClassAChars != null)
                    {
                        xle_chjs.ClassAChars = this.ClassAChars;
                    }

                    if (!this.ClassBChars_Poco2Gemini_Ignore && this.ClassBChars != null)
                    {
                        xle_chjs.ClassBChars = this.ClassBChars;
                    }

                    if (!this.CheckForDigits_Poco2Gemini_Ignore && this.CheckForDigits != null)
                    {
                        xle_chjs.CheckForDigits = (bool) this.CheckForDigits;
                    }

                    if (!this.AdvancedJunkCheck_Poco2Gemini_Ignore && this.AdvancedJunkCheck != null)
                    {
                        xle_chjs.AdvancedJunkCheck = (bool) this.AdvancedJunkCheck;
                    }
                }

                SpamCCHiddenJunkBody xle_chjb = le as TC.SpamCCHiddenJunkBody;
                if (xle_chjb != null)
                {
                    if (!this.EmptyLinesThreshold_Poco2Gemini_Ignore && this.EmptyLinesThreshold != null)
                    {
                        xle_chjb.EmptyLinesThreshold = (long) this.EmptyLinesThreshold;
                    }

                    if (!this.ClassAChars_Poco2Gemini_Ignore && this.ClassAChars != null)
                    {
                        xle_chjb.ClassAChars = this.ClassAChars;
                    }

                    if (!this.ClassBChars_Poco2Gemini_Ignore && this.ClassBChars != null)
                    {
                        xle_chjb.ClassBChars = this.ClassBChars;
                    }

                    if (!this.AdvancedHTMLCheck_Poco2Gemini_Ignore && this.AdvancedHTMLCheck != null)
                    {
                        xle_chjb.AdvancedHTMLCheck = (bool) this.AdvancedHTMLCheck;
                    }
                }

                SpamCCFromNumber xle_cfn = le as TC.SpamCCFromNumber;
                if (xle_cfn != null)
                {
                    if (!this.FullScale_Poco2Gemini_Ignore && this.FullScale != null)
                    {
                        xle_cfn.FullScale = (long) this.FullScale;
                    }

                    if (!this.NullScale_Poco2Gemini_Ignore && this.NullScale != null)
                    {
                        xle_cfn.NullScale = (long) this.NullScale;
                    }
                }

                SpamCCExSCL xle_cex = le as TC.SpamCCExSCL;
                if (xle_cex != null)
                {
                    if (!this.NullScale_Poco2Gemini_Ignore && this.NullScale != null)
                    {
                        xle_cex.NullScale = (long) this.NullScale;
                    }

                    if (!this.NoSpamWeight_Poco2Gemini_Ignore && this.NoSpamWeight != null)
                    {
                        xle_cex.NoSpamWeight = (long) this.NoSpamWeight;
                    }
                }

                SpamCCDCC xle_cdc = le as TC.SpamCCDCC;
                if (xle_cdc != null)
                {
                    if (!this.ResultThreshold_Poco2Gemini_Ignore && this.ResultThreshold != null)
                    {
                        xle_cdc.ResultThreshold = (long) this.ResultThreshold;
                    }
                }

                SpamCCCoRE xle_ccr = le as TC.SpamCCCoRE;
                if (xle_ccr != null)
                {
                    if (!this.NoSpamWeight_Poco2Gemini_Ignore && this.NoSpamWeight != null)
                    {
                        xle_ccr.NoSpamWeight = (long) this.NoSpamWeight;
                    }
                }

                // As in the fill, the hidden-words subtypes are reached only through
                // TC.SpamCCWords, and the scales are written at the SpamCCWords level.
                SpamCCWords xle_cws = le as TC.SpamCCWords;
                if (xle_cws != null)
                {
                    SpamCCHiddenWordsSubject xle_chs = le as TC.SpamCCHiddenWordsSubject;
                    if (xle_chs != null)
                    {
                        if (!this.HideChars_Poco2Gemini_Ignore && this.HideChars != null)
                        {
                            xle_chs.HideChars = this.HideChars;
                        }

                        if (!this.RemoveChars_Poco2Gemini_Ignore && this.RemoveChars != null)
                        {
                            xle_chs.RemoveChars = this.RemoveChars;
                        }

                        if (!this.ReplaceChars_Poco2Gemini_Ignore && this.ReplaceChars != null)
                        {
                            xle_chs.ReplaceChars = this.ReplaceChars;
                        }

                        if (!this.ResultsChars_Poco2Gemini_Ignore && this.ResultsChars != null)
                        {
                            xle_chs.ResultsChars = this.ResultsChars;
                        }

                        if (!this.SmartILSearch_Poco2Gemini_Ignore && this.SmartILSearch != null)
                        {
                            xle_chs.SmartILSearch = (bool) this.SmartILSearch;
                        }
                    }

                    SpamCCHiddenWordsBody xle_chb = le as TC.SpamCCHiddenWordsBody;
                    if (xle_chb != null)
                    {
                        if (!this.HideChars_Poco2Gemini_Ignore && this.HideChars != null)
                        {
                            xle_chb.HideChars = this.HideChars;
                        }

                        if (!this.RemoveChars_Poco2Gemini_Ignore && this.RemoveChars != null)
                        {
                            xle_chb.RemoveChars = this.RemoveChars;
                        }

                        if (!this.ReplaceChars_Poco2Gemini_Ignore && this.ReplaceChars != null)
                        {
                            xle_chb.ReplaceChars = this.ReplaceChars;
                        }

                        if (!this.ResultsChars_Poco2Gemini_Ignore && this.ResultsChars != null)
                        {
                            xle_chb.ResultsChars = this.ResultsChars;
                        }

                        if (!this.SmartILSearch_Poco2Gemini_Ignore && this.SmartILSearch != null)
                        {
                            xle_chb.SmartILSearch = (bool) this.SmartILSearch;
                        }
                    }

                    if (!this.FullScale_Poco2Gemini_Ignore && this.FullScale != null)
                    {
                        xle_cws.FullScale = (long) this.FullScale;
                    }

                    if (!this.NullScale_Poco2Gemini_Ignore && this.NullScale != null)
                    {
                        xle_cws.NullScale = (long) this.NullScale;
                    }
                }

                // Weight is written after all subtype blocks of this family.
                if (!this.Weight_Poco2Gemini_Ignore && this.Weight != null)
                {
                    xle_ssc.Weight = (long) this.Weight;
                }
            }
            // The common members of every criterion, written whether or not a family branch
            // matched.
            if (!this.Active_Poco2Gemini_Ignore && this.Active != null)
            {
                le.Active = (bool) this.Active;
            }

            if (!this.Name_Poco2Gemini_Ignore && this.Name != null)
            {
                le.Name = this.Name;
            }

            if (!this.Priority_Poco2Gemini_Ignore && this.Priority != null)
            {
                le.Priority = (long) this.Priority;
            }
        }

        /// <summary>
        /// Writes this object's links into the entity. For each link, the subtype cast must match
        /// and ExportReferenceHandling must contain the member. A non-null ExportInfo selects the
        /// embedded object, a null one the _Ref field. Each path first records a change-log entry
        /// through Services and then applies the value through the matching Single or Multi call. A
        /// null field on the chosen path means the member is skipped; the other shape is not used
        /// as a fallback.
        /// </summary>
        public override void ExportReferencedObjects(C.SellenorDBContext ctx, C.SellenorDBEntity entity)
        {
            TC.SpamCritBase le = (TC.SpamCritBase) entity;

            // Base links are exported before the subtype links.
            base.ExportReferencedObjects(ctx, le);

            SpamDefCritBase xle_sdc = le as TC.SpamDefCritBase;
            if (xle_sdc != null)
            {
                SpamDCWhiteList xle_wlst = le as TC.SpamDCWhiteList;
                // The key test sits in the same if as the cast. With the key absent, the entity's
                // white list is left untouched.
                if (xle_wlst != null && ExportReferenceHandling.ContainsKey(SpamDCWhiteList.MemberSchema.WhiteList))
                {
                    ExportInfo xei = ExportReferenceHandling[SpamDCWhiteList.MemberSchema.WhiteList];
                    // Example: with an ExportInfo present and WhiteList set, the change log is
                    // written with xei.LogAsReference, then SetSingleObject runs with
                    // IsCreating(xle_wlst) and xei. With the ExportInfo null and WhiteList_Ref
                    // set, SetChangeLogReference runs and then SetSingleReference.
                    if (xei != null)
                    {
                        if (this.WhiteList != null)
                        {
                            Services.SetChangeLogObject<SpamCritBase, AddressListBase>(this, SpamDCWhiteList.MemberSchema.WhiteList, this.WhiteList, xei.LogAsReference);
                            Services.SetSingleObject<AddressListBase, AddressList>(ctx, this.WhiteList, xle_wlst, SpamDCWhiteList.MemberSchema.WhiteList, IsCreating(xle_wlst), xei);
                        }
                    }
                    else if (this.WhiteList_Ref != null)
                    {
                        Services.SetChangeLogReference<SpamCritBase, AddressListBase.ReferenceObject>(this, SpamDCWhiteList.MemberSchema.WhiteList, this.WhiteList_Ref);
                        Services.SetSingleReference<AddressListBase.ReferenceObject, AddressList>(ctx, this.WhiteList_Ref, xle_wlst, SpamDCWhiteList.MemberSchema.WhiteList);
                    }
                }

                SpamDCPassWords xle_dcpsw = le as TC.SpamDCPassWords;
                // Collections go through the Multi variants, and the list is cast to IEnumerable
                // for the change-log call.
                if (xle_dcpsw != null && ExportReferenceHandling.ContainsKey(SpamDCPassWords.MemberSchema.PassWordLists))
                {
                    ExportInfo xei = ExportReferenceHandling[SpamDCPassWords.MemberSchema.PassWordLists];
                    if (xei != null)
                    {
                        if (this.PassWordLists != null)
                        {
                            Services.SetChangeLogObject<SpamCritBase, WordList>(this, SpamDCPassWords.MemberSchema.PassWordLists, (IEnumerable<WordList>) this.PassWordLists, xei.LogAsReference);
                            Services.SetMultiObject<WordList, TC.WordList>(ctx, this.PassWordLists, xle_dcpsw, SpamDCPassWords.MemberSchema.PassWordLists, IsCreating(xle_dcpsw), xei);
                        }
                    }
                    else if (this.PassWordLists_Ref != null)
                    {
                        Services.SetChangeLogReference<SpamCritBase, WordList.ReferenceObject>(this, SpamDCPassWords.MemberSchema.PassWordLists, (IEnumerable<WordList.ReferenceObject>) this.PassWordLists_Ref);
                        Services.SetMultiReference<WordList.ReferenceObject, TC.WordList>(ctx, this.PassWordLists_Ref, xle_dcpsw, SpamDCPassWords.MemberSchema.PassWordLists);
                    }
                }

                SpamDCCharset xle_dcchs = le as TC.SpamDCCharset;
                if (xle_dcchs != null && ExportReferenceHandling.ContainsKey(SpamDCCharset.MemberSchema.CharsetLists))
                {
                    ExportInfo xei = ExportReferenceHandling[SpamDCCharset.MemberSchema.CharsetLists];
                    if (xei != null)
                    {
                        if (this.CharsetLists != null)
                        {
                            Services.SetChangeLogObject<SpamCritBase, WordList>(this, SpamDCCharset.MemberSchema.CharsetLists, (IEnumerable<WordList>) this.CharsetLists, xei.LogAsReference);
                            Services.SetMultiObject<WordList, TC.WordList>(ctx, this.CharsetLists, xle_dcchs, SpamDCCharset.MemberSchema.CharsetLists, IsCreating(xle_dcchs), xei);
                        }
                    }
                    else if (this.CharsetLists_Ref != null)
                    {
                        Services.SetChangeLogReference<SpamCritBase, WordList.ReferenceObject>(this, SpamDCCharset.MemberSchema.CharsetLists, (IEnumerable<WordList.ReferenceObject>) this.CharsetLists_Ref);
                        Services.SetMultiReference<WordList.ReferenceObject, TC.WordList>(ctx, this.CharsetLists_Ref, xle_dcchs, SpamDCCharset.MemberSchema.CharsetLists);
                    }
                }

                SpamDCBlackList xle_lst = le as TC.SpamDCBlackList;
                if (xle_lst != null && ExportReferenceHandling.ContainsKey(SpamDCBlackList.MemberSchema.BlackList))
                {
                    ExportInfo xei = ExportReferenceHandling[SpamDCBlackList.MemberSchema.BlackList];
                    if (xei != null)
                    {
                        if (this.BlackList != null)
                        {
                            Services.SetChangeLogObject<SpamCritBase, AddressListBase>(this, SpamDCBlackList.MemberSchema.BlackList, this.BlackList, xei.LogAsReference);
                            Services.SetSingleObject<AddressListBase, AddressList>(ctx, this.BlackList, xle_lst, SpamDCBlackList.MemberSchema.BlackList, IsCreating(xle_lst), xei);
                        }
                    }
                    else if (this.BlackList_Ref != null)
                    {
                        Services.SetChangeLogReference<SpamCritBase, AddressListBase.ReferenceObject>(this, SpamDCBlackList.MemberSchema.BlackList, this.BlackList_Ref);
                        Services.SetSingleReference<AddressListBase.ReferenceObject, AddressList>(ctx, this.BlackList_Ref, xle_lst, SpamDCBlackList.MemberSchema.BlackList);
                    }
                }

                // Job of the SpamDefCritBase family. No subtype cast is needed, and the entity
                // type is JobSpam.
                if (ExportReferenceHandling.ContainsKey(SpamDefCritBase.MemberSchema.Job))
                {
                    ExportInfo xei = ExportReferenceHandling[SpamDefCritBase.MemberSchema.Job];
                    if (xei != null)
                    {
                        if (this.Job != null)
                        {
                            Services.SetChangeLogObject<SpamCritBase, JobBase>(this, SpamDefCritBase.MemberSchema.Job, this.Job, xei.LogAsReference);
                            Services.SetSingleObject<JobBase, JobSpam>(ctx, this.Job, xle_sdc, SpamDefCritBase.MemberSchema.Job, IsCreating(xle_sdc), xei);
                        }
                    }
                    else if (this.Job_Ref != null)
                    {
                        Services.SetChangeLogReference<SpamCritBase, JobBase.ReferenceObject>(this, SpamDefCritBase.MemberSchema.Job, this.Job_Ref);
                        Services.SetSingleReference<JobBase.ReferenceObject, JobSpam>(ctx, this.Job_Ref, xle_sdc, SpamDefCritBase.MemberSchema.Job);
                    }
                }
            }

            // Link exports for the SpamComCritBase family. Subtypes that carry only scalars have
            // no block here.
            SpamComCritBase xle_sccc = le as TC.SpamComCritBase;
            if (xle_sccc != null)
            {
                SpamCCSpace xle_csp = le as TC.SpamCCSpace;
                if (xle_csp != null && ExportReferenceHandling.ContainsKey(SpamCCSpace.MemberSchema.SpaceProg))
                {
                    ExportInfo xei = ExportReferenceHandling[SpamCCSpace.MemberSchema.SpaceProg];
                    if (xei != null)
                    {
                        if (this.SpaceProg != null)
                        {
                            Services.SetChangeLogObject<SpamCritBase, ExternalProgram>(this, SpamCCSpace.MemberSchema.SpaceProg, this.SpaceProg, xei.LogAsReference);
                            Services.SetSingleObject<ExternalProgram, EPSpace>(ctx, this.SpaceProg, xle_csp, SpamCCSpace.MemberSchema.SpaceProg, IsCreating(xle_csp), xei);
                        }
                    }
                    else if (this.SpaceProg_Ref != null)
                    {
                        Services.SetChangeLogReference<SpamCritBase, ExternalProgram.ReferenceObject>(this, SpamCCSpace.MemberSchema.SpaceProg, this.SpaceProg_Ref);
                        Services.SetSingleReference<ExternalProgram.ReferenceObject, EPSpace>(ctx, this.SpaceProg_Ref, xle_csp, SpamCCSpace.MemberSchema.SpaceProg);
                    }
                }

                SpamCCSASID xle_cda = le as TC.SpamCCSASID;
                if (xle_cda != null && ExportReferenceHandling.ContainsKey(SpamCCSASID.MemberSchema.SASIDProg))
                {
                    ExportInfo xei = ExportReferenceHandling[SpamCCSASID.MemberSchema.SASIDProg];
                    if (xei != null)
                    {
                        if (this.SASIDProg != null)
                        {
                            Services.SetChangeLogObject<SpamCritBase, ExternalProgram>(this, SpamCCSASID.MemberSchema.SASIDProg, this.SASIDProg, xei.LogAsReference);
                            Services.SetSingleObject<ExternalProgram, EPSASID>(ctx, this.SASIDProg, xle_cda, SpamCCSASID.MemberSchema.SASIDProg, IsCreating(xle_cda), xei);
                        }
                    }
                    else if (this.SASIDProg_Ref != null)
                    {
                        Services.SetChangeLogReference<SpamCritBase, ExternalProgram.ReferenceObject>(this, SpamCCSASID.MemberSchema.SASIDProg, this.SASIDProg_Ref);
                        Services.SetSingleReference<ExternalProgram.ReferenceObject, EPSASID>(ctx, this.SASIDProg_Ref, xle_cda, SpamCCSASID.MemberSchema.SASIDProg);
                    }
                }

                SpamCCSASI xle_cdi = le as TC.SpamCCSASI;
                if (xle_cdi != null && ExportReferenceHandling.ContainsKey(SpamCCSASI.MemberSchema.SASIProg))
                {
                    ExportInfo xei = ExportReferenceHandling[SpamCCSASI.MemberSchema.SASIProg];
                    if (xei != null)
                    {
                        if (this.SASIProg != null)
                        {
                            Services.SetChangeLogObject<SpamCritBase, ExternalProgram>(this, SpamCCSASI.MemberSchema.SASIProg, this.SASIProg, xei.LogAsReference);
                            Services.SetSingleObject<ExternalProgram, EPSASI>(ctx, this.SASIProg, xle_cdi, SpamCCSASI.MemberSchema.SASIProg, IsCreating(xle_cdi), xei);
                        }
                    }
                    else if (this.SASIProg_Ref != null)
                    {
                        Services.SetChangeLogReference<SpamCritBase, ExternalProgram.ReferenceObject>(this, SpamCCSASI.MemberSchema.SASIProg, this.SASIProg_Ref);
                        Services.SetSingleReference<ExternalProgram.ReferenceObject, EPSASI>(ctx, this.SASIProg_Ref, xle_cdi, SpamCCSASI.MemberSchema.SASIProg);
                    }
                }

                SpamCCKAS xle_cka = le as TC.SpamCCKAS;
                if (xle_cka != null && ExportReferenceHandling.ContainsKey(SpamCCKAS.MemberSchema.KASProg))
                {
                    ExportInfo xei = ExportReferenceHandling[SpamCCKAS.MemberSchema.KASProg];
                    if (xei != null)
                    {
                        if (this.KASProg != null)
                        {
                            Services.SetChangeLogObject<SpamCritBase, ExternalProgram>(this, SpamCCKAS.MemberSchema.KASProg, this.KASProg, xei.LogAsReference);
                            Services.SetSingleObject<ExternalProgram, EPKAS>(ctx, this.KASProg, xle_cka, SpamCCKAS.MemberSchema.KASProg, IsCreating(xle_cka), xei);
                        }
                    }
                    else if (this.KASProg_Ref != null)
                    {
                        Services.SetChangeLogReference<SpamCritBase, ExternalProgram.ReferenceObject>(this, SpamCCKAS.MemberSchema.KASProg, this.KASProg_Ref);
                        Services.SetSingleReference<ExternalProgram.ReferenceObject, EPKAS>(ctx, this.KASProg_Ref, xle_cka, SpamCCKAS.MemberSchema.KASProg);
                    }
                }

                SpamCCDCC xle_cdc = le as TC.SpamCCDCC;
                if (xle_cdc != null && ExportReferenceHandling.ContainsKey(SpamCCDCC.MemberSchema.DCCProg))
                {
                    ExportInfo xei = ExportReferenceHandling[SpamCCDCC.MemberSchema.DCCProg];
                    if (xei != null)
                    {
                        if (this.DCCProg != null)
                        {
                            Services.SetChangeLogObject<SpamCritBase, ExternalProgram>(this, SpamCCDCC.MemberSchema.DCCProg, this.DCCProg, xei.LogAsReference);
                            Services.SetSingleObject<ExternalProgram, EPDCC>(ctx, this.DCCProg, xle_cdc, SpamCCDCC.MemberSchema.DCCProg, IsCreating(xle_cdc), xei);
                        }
                    }
                    else if (this.DCCProg_Ref != null)
                    {
                        Services.SetChangeLogReference<SpamCritBase, ExternalProgram.ReferenceObject>(this, SpamCCDCC.MemberSchema.DCCProg, this.DCCProg_Ref);
                        Services.SetSingleReference<ExternalProgram.ReferenceObject, EPDCC>(ctx, this.DCCProg_Ref, xle_cdc, SpamCCDCC.MemberSchema.DCCProg);
                    }
                }

                SpamCCCoRE xle_ccr = le as TC.SpamCCCoRE;
                if (xle_ccr != null && ExportReferenceHandling.ContainsKey(SpamCCCoRE.MemberSchema.Classificator))
                {
                    // The classificator follows the same rules as the program links. The entity
                    // type here is TC.ClassificatorBase.
                    ExportInfo xei = ExportReferenceHandling[SpamCCCoRE.MemberSchema.Classificator];
                    if (xei != null)
                    {
                        if (this.Classificator != null)
                        {
                            Services.SetChangeLogObject<SpamCritBase, ClassificatorBase>(this, SpamCCCoRE.MemberSchema.Classificator, this.Classificator, xei.LogAsReference);
                            Services.SetSingleObject<ClassificatorBase, TC.ClassificatorBase>(ctx, this.Classificator, xle_ccr, SpamCCCoRE.MemberSchema.Classificator, IsCreating(xle_ccr), xei);
                        }
                    }
                    else if (this.Classificator_Ref != null)
                    {
                        Services.SetChangeLogReference<SpamCritBase, ClassificatorBase.ReferenceObject>(this, SpamCCCoRE.MemberSchema.Classificator, this.Classificator_Ref);
                        Services.SetSingleReference<ClassificatorBase.ReferenceObject, TC.ClassificatorBase>(ctx, this.Classificator_Ref, xle_ccr, SpamCCCoRE.MemberSchema.Classificator);
                    }
                }

                SpamCCWords xle_cws = le as TC.SpamCCWords;
                if (xle_cws != null && ExportReferenceHandling.ContainsKey(SpamCCWords.MemberSchema.SpamWordLists))
                {
                    ExportInfo xei = ExportReferenceHandling[SpamCCWords.MemberSchema.SpamWordLists];
                    if (xei != null)
                    {
                        if (this.SpamWordLists != null)
                        {
                            Services.SetChangeLogObject<SpamCritBase, WordList>(this, SpamCCWords.MemberSchema.SpamWordLists, (IEnumerable<WordList>) this.SpamWordLists, xei.LogAsReference);
                            Services.SetMultiObject<WordList, TC.WordList>(ctx, this.SpamWordLists, xle_cws, SpamCCWords.MemberSchema.SpamWordLists, IsCreating(xle_cws), xei);
                        }
                    }
                    else if (this.SpamWordLists_Ref != null)
                    {
                        Services.SetChangeLogReference<SpamCritBase, WordList.ReferenceObject>(this, SpamCCWords.MemberSchema.SpamWordLists, (IEnumerable<WordList.ReferenceObject>) this.SpamWordLists_Ref);
                        Services.SetMultiReference<WordList.ReferenceObject, TC.WordList>(ctx, this.SpamWordLists_Ref, xle_cws, SpamCCWords.MemberSchema.SpamWordLists);
                    }
                }

                // Job of the SpamComCritBase family, using the same Job and Job_Ref fields as the
                // SpamDefCritBase branch.
                if (ExportReferenceHandling.ContainsKey(SpamComCritBase.MemberSchema.Job))
                {
                    ExportInfo xei = ExportReferenceHandling[SpamComCritBase.MemberSchema.Job];
                    if (xei != null)
                    {
                        if (this.Job != null)
                        {
                            Services.SetChangeLogObject<SpamCritBase, JobBase>(this, SpamComCritBase.MemberSchema.Job, this.Job, xei.LogAsReference);
                            Services.SetSingleObject<JobBase, JobSpam>(ctx, this.Job, xle_sccc, SpamComCritBase.MemberSchema.Job, IsCreating(xle_sccc), xei);
                        }
                    }
                    else if (this.Job_Ref != null)
                    {
                        Services.SetChangeLogReference<SpamCritBase, JobBase.ReferenceObject>(this, SpamComCritBase.MemberSchema.Job, this.Job_Ref);
                        Services.SetSingleReference<JobBase.ReferenceObject, JobSpam>(ctx, this.Job_Ref, xle_sccc, SpamComCritBase.MemberSchema.Job);
                    }
                }
            }
        }
#region Gemini2Poco

        /// <summary>
        /// Reference form of a criterion, built on SellenorDBEntityTC.ReferenceObject. Its fill
        /// adds nothing to the base reference fill except the type check.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject 
        {
            protected override void FillAutomatically(C.SellenorDBEntity e)
            {
                // This cast throws InvalidCastException for any entity that is not a
                // TC.SpamCritBase, before the base reference fill runs.
                TC.SpamCritBase le = (TC.SpamCritBase)e;

                base.FillAutomatically(le);

            }
        }
#endregion
    }
}
