/*
 * Copies a regex rule entity and its subtypes (body, attachment name, attachment content, header,
 * header trailer, extracted variable) into a flat object that Newtonsoft.Json can serialize, and
 * copies it back again. On import, FillAutomatically copies each scalar unless that scalar's
 * import-skip flag is set. It brings in each job link according to ImportReferenceHandling: a
 * missing key skips the link, a null entry stores a lightweight _Ref, and a non-null entry embeds
 * a full JobBase. On export, ExportToGeminiObject writes the non-null scalars back, and
 * ExportReferencedObjects writes the links using ExportReferenceHandling with the same null and
 * non-null split. The protect and unprotect steps touch only the embedded JobBase objects and
 * never the _Ref objects.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;
using System.ComponentModel;


namespace TC.Poco
{
    #region RegEx
    /// <summary>
    /// One class stands in for every regex subtype, so it holds the union of all subtype members. A
    /// member that the entity's actual subtype lacks is never filled on import and never written on
    /// export, because each subtype block is guarded by a type test.
    /// </summary>
    public class RegEx : SellenorDBEntityTC
    {
        #region field members
        /// <summary>
        /// Checked by CanCreate only when Active is true; with this single entry, Expression is the
        /// one member that an active rule must supply.
        /// </summary>
        private static readonly string[] MANDATORY_MEMBERS = new string[]
        {
            TC.RegEx.MemberSchema.Expression.ColumnName,
        };

        /// <summary>
        /// Each job link comes as a pair: the embedded JobBase is set when the import map entry is
        /// non-null, and the _Ref twin is set when the entry is null. Because nulls are left out of
        /// the JSON, only the filled half of a pair shows up in the output. Filled only when the
        /// entity is a RegExHeaderTrailer.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase TrailerJob;
        /// <summary>
        /// Reference-only form of TrailerJob; set by Fill on a new ReferenceObject instead of by an
        /// embedded copy.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase.ReferenceObject TrailerJob_Ref;
        /// <summary>
        /// Read only from RegExBody entities, and written back only to them on export, as
        /// BodyType.Value when non-null.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public long? BodyType;
        /// <summary>
        /// The body address-job link of a RegExBody, held on the entity as a JobCWAddress.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase JobADRBody;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase.ReferenceObject JobADRBody_Ref;
        /// <summary>
        /// The body simple-action link of a RegExBody, held on the entity as a JobSimpleAction.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase JobSABody;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase.ReferenceObject JobSABody_Ref;
        /// <summary>
        /// Filled only when the entity is a RegExAttachmentName.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase JobSAAttaName;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase.ReferenceObject JobSAAttaName_Ref;
        /// <summary>
        /// Filled only when the entity is a RegExAttachmentContent.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase JobSAAttaContent;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase.ReferenceObject JobSAAttaContent_Ref;
        /// <summary>
        /// Name der Variablen
        /// </summary>
        /// <remarks>regulärer Ausdruck zur extraktion des Variablennamens, ein Replacement gibt es nicht</remarks>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public string VariableName;
        /// <summary>
        /// Nullable so that a missing value in JSON means the export leaves the entity's flag
        /// unchanged. Taken only from ExtractedVariable entities.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public bool? IsJobLocal;
        /// <summary>
        /// The JobExtractVariable link of an ExtractedVariable entity.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase JobExtractVar;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase.ReferenceObject JobExtractVar_Ref;
        /// <summary>
        /// Welche Variable soll extrahiert werden?
        /// </summary>
        /// <remarks>Enum, bestimmt in Zusmamenhang mit GL_JOB_EXTRACT_VARIABLE, welche Variable extrahiert wird</remarks>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public long? Extraction;
        /// <summary>
        /// Copied for every RegExHeader, subtypes included.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public string HeaderName;
        /// <summary>
        /// Nullable for the same reason as the other flags: null means the export leaves the
        /// entity's value unchanged.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public bool? NameIsRegex;
        /// <summary>
        /// The address-job link shared by all header rules.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase JobADRHeader;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase.ReferenceObject JobADRHeader_Ref;
        /// <summary>
        /// The simple-action link shared by all header rules.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase JobSAHeader;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase.ReferenceObject JobSAHeader_Ref;
        /// <summary>
        /// From here down to JobWDUSUrls_Ref, the members belong to every regex entity and are
        /// copied whatever its subtype.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public string Replacement;
        /// <summary>
        /// Null and false are treated alike by CanCreate: in both cases the rule may be created
        /// without the mandatory-member check.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public bool? Active;
        /// <summary>
        /// Regeln mit hoehren Priortaeten werden vorrangig ausgewertet.
        /// </summary>
        /// <remarks>Die Regeln werden aufsteigend nach Prioritaeten ausgewertet.</remarks>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public long? Priority;
        /// <summary>
        /// A free-text member, copied like the other strings; a null value is not written back on
        /// export.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public string Comment;
        /// <summary>
        /// Also the only member that ReferenceObject copies, so a reference-only link still carries
        /// a readable name.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public string DisplayName;
        /// <summary>
        /// RegEx-Expression zum filtern der Nachricht areiten.
        /// </summary>
        /// <remarks>RegEx-Expression zum filtern der Nachricht fuer Pattern-Suche. Wenn ein Match in der Nachricht gefunden wird, dann wird die Prozedur zum Setzen der WORKFLOWs aufgerufen. Wenn das REGEXPRESSIONSTRING mit '=' beginnt, dann wird die uebergebene Nachricht auf EXAKTE UEBEREINSTIMMUNG mit dem Rest des Strings geprueft. .net kann nur auf zusaetzliche Metazeichen von RegEx zurueckgreifen, falls { das String-Ende an der Stelle gewuenscht ist, muss zusaetzlich ein \0 nach dem { angegeben werden. \uFDDF wird bei der DB-Session intern durch [\s\S]{ ersetzt</remarks>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public string Expression;
        /// <summary>
        /// String nicht ersetzen
        /// </summary>
        /// <remarks>replacement deaktivieren, weil replacement eine replaceRegEx und eine replacementStr zur Auswertung unterstützt</remarks>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public bool? IgnoreReplacement;
        /// <summary>
        /// This sender address-job link exists on every regex entity, so it is handled outside the
        /// subtype blocks.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase JobADRSender;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase.ReferenceObject JobADRSender_Ref;
        /// <summary>
        /// The recipients address-job link, present on every regex entity.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase JobADRRecipients;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase.ReferenceObject JobADRRecipients_Ref;
        /// <summary>
        /// The sender simple-action link, present on every regex entity.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase JobSASender;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase.ReferenceObject JobSASender_Ref;
        /// <summary>
        /// The recipients simple-action link, present on every regex entity.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase JobSARecipients;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase.ReferenceObject JobSARecipients_Ref;
        /// <summary>
        /// The URL-scan link, held on the entity as a JobWDUrlScan; it is the last link handled in
        /// each pass.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase JobWDUSUrls;
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]      public JobBase.ReferenceObject JobWDUSUrls_Ref;
        #endregion

        #region static method overrides
        /// <summary>
        /// canCreate prüft, ob zum Erzeugen dieser RegEx genügend Daten vorgegeben sind.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            // An inactive rule skips validation. For example, Active = null with Expression = null
            // returns true and msg = null. Active = true with Expression = null leaves the result
            // to CheckMandatoryMembers.
            if ((Active ?? false) == false)
            {
                // msg is an out parameter, so it must be assigned on this early path as well.
                msg = null;
                return true;
            }
            // The pass or fail result and the message both come from the base check, run over the
            // one-entry list.
            return CheckMandatoryMembers(MANDATORY_MEMBERS, out msg);
        }
        /// <summary>
        /// The direct cast throws InvalidCastException if the entity is not a TC.RegEx, so only
        /// regex entities may reach this override.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid) { FillAutomatically((TC.RegEx)e, noid); }
        /// <summary>
        /// Import direction, from entity to this object. Scalars are gated by the import-skip
        /// flags; links are gated by whether ImportReferenceHandling holds their member key.
        /// </summary>
        protected void FillAutomatically(TC.RegEx e, bool noid)
        {
            // The base members are filled before any regex-specific member.
            base.FillAutomatically(e,noid);
            // Pattern matching both tests the subtype and gives a typed variable, so the body-only
            // members can be read without a separate cast.
            if (e is RegExBody r)
            {
                // A set skip flag leaves BodyType as it already was on this object; it is not
                // cleared to null.
                if(!BodyType_Gemini2Poco_Ignore) BodyType = r.BodyType;
                // A missing key means the link is not imported at all, and both JobADRBody and
                // JobADRBody_Ref keep their current values.
                if(ImportReferenceHandling.ContainsKey(RegExBody.MemberSchema.JobADRBody))
                {
                    // A null link on the entity also leaves both fields untouched; neither an
                    // empty reference nor an empty embedded job is created.
                    JobCWAddress col = r.JobADRBody;
                    if(col != null)
                    {
                        ImportInfo info = ImportReferenceHandling[RegExBody.MemberSchema.JobADRBody];
                        // The same map entry chooses the form. A null ImportInfo gives a reference
                        // holding only what ReferenceObject.Fill takes. A non-null one gives a
                        // full embedded copy, built by FillEmbedded with noid and the info.
                        if(info == null)
                        {
                            JobADRBody_Ref = new JobBase.ReferenceObject();
                            JobADRBody_Ref.Fill(col);
                        }
                        else
                        {
                            // A fresh JobBase is built each time, so a second import replaces the
                            // earlier embedded object rather than merging into it.
                            JobADRBody = new JobBase();
                            JobADRBody.FillEmbedded(col,noid,info);
                        }
                    }
                }
                // Same three-way rule as the address link above (no key, null info, non-null
                // info), applied to the body simple-action job.
                if(ImportReferenceHandling.ContainsKey(RegExBody.MemberSchema.JobSABody))
                {
                    JobSimpleAction col = r.JobSABody;
                    if(col != null)
                    {
                        ImportInfo info = ImportReferenceHandling[RegExBody.MemberSchema.JobSABody];
                        if(info == null)
                        {
                            JobSABody_Ref = new JobBase.ReferenceObject();
                            JobSABody_Ref.Fill(col);
                        }
                        else
                        {
                            JobSABody = new JobBase();
                            JobSABody.FillEmbedded(col,noid,info);
                        }
                    }
                }
            }
            // Name and content are tested separately rather than with else, so each block runs
            // only for its own subtype.
            if (e is RegExAttachment)
            {
                if (e is RegExAttachmentName ra)
                {
                    // A missing map key skips the attachment-name link even when the entity has
                    // one.
                    if(ImportReferenceHandling.ContainsKey(RegExAttachmentName.MemberSchema.JobSAAttaName))
                    {
                        JobSimpleAction col = ra.JobSAAttaName;
                        if(col != null)
                        {
                            ImportInfo info = ImportReferenceHandling[RegExAttachmentName.MemberSchema.JobSAAttaName];
                            // A null entry stores only the reference; a non-null entry embeds a
                            // copy with FillEmbedded.
                            if(info == null)
                            {
                                JobSAAttaName_Ref = new JobBase.ReferenceObject();
                                JobSAAttaName_Ref.Fill(col);
                            }
                            else
                            {
                                JobSAAttaName = new JobBase();
                                JobSAAttaName.FillEmbedded(col,noid,info);
                            }
                        }
                    }
                }
                // Handled like the name block, but for the attachment-content simple-action job.
                if (e is RegExAttachmentContent ra2)
                {
                    if(ImportReferenceHandling.ContainsKey(RegExAttachmentContent.MemberSchema.JobSAAttaContent))
                    {
                        JobSimpleAction col = ra2.JobSAAttaContent;
                        if(col != null)
                        {
                            // The content link's map entry is read only after the key check, so
                            // the indexer never sees a missing key.
                            ImportInfo info = ImportReferenceHandling[RegExAttachmentContent.MemberSchema.JobSAAttaContent];
                            if(info == null)
                            {
                                JobSAAttaContent_Ref = new JobBase.ReferenceObject();
                                JobSAAttaContent_Ref.Fill(col);
                            }
                            else
                            {
                                JobSAAttaContent = new JobBase();
                                JobSAAttaContent.FillEmbedded(col,noid,info);
                            }
                        }
                    }
                }
            }
            // The header block first handles the two header subtypes, trailer and extracted
            // variable. It then copies the members that every header rule has.
            if (e is RegExHeader rh)
            {
                if (e is RegExHeaderTrailer rht)
                {
                    // The trailer job is held on the entity as a JobTrailer; the stored form
                    // follows the same null or non-null map entry rule.
                    if(ImportReferenceHandling.ContainsKey(RegExHeaderTrailer.MemberSchema.TrailerJob))
                    {
                        JobTrailer col = rht.TrailerJob;
                        if(col != null)
                        {
                            ImportInfo info = ImportReferenceHandling[RegExHeaderTrailer.MemberSchema.TrailerJob];
                            if(info == null)
                            {
                                TrailerJob_Ref = new JobBase.ReferenceObject();
                                TrailerJob_Ref.Fill(col);
                            }
                            else
                            {
                                TrailerJob = new JobBase();
                                TrailerJob.FillEmbedded(col,noid,info);
                            }
                        }
                    }
                }
                // Of the scalars, only the variable name and the job-local flag are specific to
                // extracted variables; each has its own skip flag.
                if (e is ExtractedVariable ev)
                {
                    if(!VariableName_Gemini2Poco_Ignore) VariableName = ev.VariableName;
                    if(!IsJobLocal_Gemini2Poco_Ignore) IsJobLocal = ev.IsJobLocal;
                    // The extract-variable job link uses the ExtractedVariable member key for both
                    // the map lookup and the entry read.
                    if(ImportReferenceHandling.ContainsKey(ExtractedVariable.MemberSchema.JobExtractVar))
                    {
                        JobExtractVariable col = ev.JobExtractVar;
                        if(col != null)
                        {
                            ImportInfo info = ImportReferenceHandling[ExtractedVariable.MemberSchema.JobExtractVar];
                            if(info == null)
                            {
                                JobExtractVar_Ref = new JobBase.ReferenceObject();
                                JobExtractVar_Ref.Fill(col);
                            }
                            else
                            {
                                JobExtractVar = new JobBase();
                                JobExtractVar.FillEmbedded(col,noid,info);
                            }
                        }
                    }
                }
                // Runs for every RegExHeader, including both subtypes above, after the
                // subtype-specific members.
                if(!Extraction_Gemini2Poco_Ignore) Extraction = rh.Extraction;
                if(!HeaderName_Gemini2Poco_Ignore) HeaderName = rh.HeaderName;
                if(!NameIsRegex_Gemini2Poco_Ignore) NameIsRegex = rh.NameIsRegex;
                // Header address-job link: skipped when the key is missing, and otherwise
                // reference or embedded according to its entry.
                if(ImportReferenceHandling.ContainsKey(RegExHeader.MemberSchema.JobADRHeader))
                {
                    JobCWAddress col = rh.JobADRHeader;
                    if(col != null)
                    {
                        ImportInfo info = ImportReferenceHandling[RegExHeader.MemberSchema.JobADRHeader];
                        if(info == null)
                        {
                            JobADRHeader_Ref = new JobBase.ReferenceObject();
                            JobADRHeader_Ref.Fill(col);
                        }
                        else
                        {
                            JobADRHeader = new JobBase();
                            JobADRHeader.FillEmbedded(col,noid,info);
                        }
                    }
                }
                // Header simple-action link, following the same three-way rule.
                if(ImportReferenceHandling.ContainsKey(RegExHeader.MemberSchema.JobSAHeader))
                {
                    JobSimpleAction col = rh.JobSAHeader;
                    if(col != null)
                    {
                        ImportInfo info = ImportReferenceHandling[RegExHeader.MemberSchema.JobSAHeader];
                        if(info == null)
                        {
                            JobSAHeader_Ref = new JobBase.ReferenceObject();
                            JobSAHeader_Ref.Fill(col);
                        }
                        else
                        {
                            JobSAHeader = new JobBase();
                            JobSAHeader.FillEmbedded(col,noid,info);
                        }
                    }
                }
            }
            // The base scalars are copied for every regex entity. Any skip flag must be set before
            // this method runs, because the flags are read only here.
            if(!Replacement_Gemini2Poco_Ignore) Replacement = e.Replacement;
            if(!Active_Gemini2Poco_Ignore) Active = e.Active;
            if(!Priority_Gemini2Poco_Ignore) Priority = e.Priority;
            if(!Comment_Gemini2Poco_Ignore) Comment = e.Comment;
            if(!DisplayName_Gemini2Poco_Ignore) DisplayName = e.DisplayName;
            if(!Expression_Gemini2Poco_Ignore) Expression = e.Expression;
            if(!IgnoreReplacement_Gemini2Poco_Ignore) IgnoreReplacement = e.IgnoreReplacement;
            // The five links from here on are read from the base entity e, not from a subtype
            // variable, because every regex entity has them.
            if(ImportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobADRSender))
            {
                JobCWAddress col = e.JobADRSender;
                if(col != null)
                {
                    ImportInfo info = ImportReferenceHandling[TC.RegEx.MemberSchema.JobADRSender];
                    if(info == null)
                    {
                        JobADRSender_Ref = new JobBase.ReferenceObject();
                        JobADRSender_Ref.Fill(col);
                    }
                    else
                    {
                        JobADRSender = new JobBase();
                        JobADRSender.FillEmbedded(col,noid,info);
                    }
                }
            }
            // Recipients address-job link, using the same key, null-check and entry rule as the
            // sender link.
            if(ImportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobADRRecipients))
            {
                JobCWAddress col = e.JobADRRecipients;
                if(col != null)
                {
                    ImportInfo info = ImportReferenceHandling[TC.RegEx.MemberSchema.JobADRRecipients];
                    if(info == null)
                    {
                        JobADRRecipients_Ref = new JobBase.ReferenceObject();
                        JobADRRecipients_Ref.Fill(col);
                    }
                    else
                    {
                        JobADRRecipients = new JobBase();
                        JobADRRecipients.FillEmbedded(col,noid,info);
                    }
                }
            }
            // Sender simple-action link.
            if(ImportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobSASender))
            {
                JobSimpleAction col = e.JobSASender;
                if(col != null)
                {
                    ImportInfo info = ImportReferenceHandling[TC.RegEx.MemberSchema.JobSASender];
                    if(info == null)
                    {
                        JobSASender_Ref = new JobBase.ReferenceObject();
                        JobSASender_Ref.Fill(col);
                    }
                    else
                    {
                        JobSASender = new JobBase();
                        JobSASender.FillEmbedded(col,noid,info);
                    }
                }
            }
            // Recipients simple-action link.
            if(ImportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobSARecipients))
            {
                JobSimpleAction col = e.JobSARecipients;
                if(col != null)
                {
                    ImportInfo info = ImportReferenceHandling[TC.RegEx.MemberSchema.JobSARecipients];
                    if(info == null)
                    {
                        JobSARecipients_Ref = new JobBase.ReferenceObject();
                        JobSARecipients_Ref.Fill(col);
                    }
                    else
                    {
                        JobSARecipients = new JobBase();
                        JobSARecipients.FillEmbedded(col,noid,info);
                    }
                }
            }
            // URL-scan link: the last step of the import.
            if(ImportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobWDUSUrls))
            {
                JobWDUrlScan col = e.JobWDUSUrls;
                if(col != null)
                {
                    ImportInfo info = ImportReferenceHandling[TC.RegEx.MemberSchema.JobWDUSUrls];
                    if(info == null)
                    {
                        JobWDUSUrls_Ref = new JobBase.ReferenceObject();
                        JobWDUSUrls_Ref.Fill(col);
                        // This return ends the method right after the reference is filled. It
                        // skips nothing today, but a step added after this block would not run
                        // when the reference path is taken.
                        return;
                    }
                    JobWDUSUrls = new JobBase();
                    JobWDUSUrls.FillEmbedded(col,noid,info);
                }
            }
        }

        // ProtectAutomatically protects all protectable members.
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
                // A null embedded job is skipped through ?., so a link that was imported as a
                // reference causes no error here.
                if (ImportReferenceHandling.ContainsKey(RegExBody.MemberSchema.JobADRBody))
                {
                    if (ImportReferenceHandling[RegExBody.MemberSchema.JobADRBody] != null)
                    {
                        JobADRBody?.Protect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(RegExBody.MemberSchema.JobADRBody) && ExportReferenceHandling[RegExBody.MemberSchema.JobADRBody] != null)
                {
                    JobADRBody?.Protect(dataProtector);
                }
                // The body simple-action job follows the same import-then-export rule.
                if (ImportReferenceHandling.ContainsKey(RegExBody.MemberSchema.JobSABody))
                {
                    if (ImportReferenceHandling[RegExBody.MemberSchema.JobSABody] != null)
                    {
                        JobSABody?.Protect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(RegExBody.MemberSchema.JobSABody) && ExportReferenceHandling[RegExBody.MemberSchema.JobSABody] != null)
                {
                    JobSABody?.Protect(dataProtector);
                }
                // The attachment-name job is checked whatever the entity's subtype; if it was
                // never filled, the ?. call does nothing.
                if (ImportReferenceHandling.ContainsKey(RegExAttachmentName.MemberSchema.JobSAAttaName))
                {
                    if (ImportReferenceHandling[RegExAttachmentName.MemberSchema.JobSAAttaName] != null)
                    {
                        JobSAAttaName?.Protect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(RegExAttachmentName.MemberSchema.JobSAAttaName) && ExportReferenceHandling[RegExAttachmentName.MemberSchema.JobSAAttaName] != null)
                {
                    JobSAAttaName?.Protect(dataProtector);
                }
                // The attachment-content job is checked by the same rule.
                if (ImportReferenceHandling.ContainsKey(RegExAttachmentContent.MemberSchema.JobSAAttaContent))
                {
                    if (ImportReferenceHandling[RegExAttachmentContent.MemberSchema.JobSAAttaContent] != null)
                    {
                        JobSAAttaContent?.Protect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(RegExAttachmentContent.MemberSchema.JobSAAttaContent) && ExportReferenceHandling[RegExAttachmentContent.MemberSchema.JobSAAttaContent] != null)
                {
                    JobSAAttaContent?.Protect(dataProtector);
                }
                // The trailer job is checked by the same rule.
                if (ImportReferenceHandling.ContainsKey(RegExHeaderTrailer.MemberSchema.TrailerJob))
                {
                    if (ImportReferenceHandling[RegExHeaderTrailer.MemberSchema.TrailerJob] != null)
                    {
                        TrailerJob?.Protect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(RegExHeaderTrailer.MemberSchema.TrailerJob) && ExportReferenceHandling[RegExHeaderTrailer.MemberSchema.TrailerJob] != null)
                {
                    TrailerJob?.Protect(dataProtector);
                }
                // The extract-variable job is checked by the same rule.
                if (ImportReferenceHandling.ContainsKey(ExtractedVariable.MemberSchema.JobExtractVar))
                {
                    if (ImportReferenceHandling[ExtractedVariable.MemberSchema.JobExtractVar] != null)
                    {
                        JobExtractVar?.Protect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(ExtractedVariable.MemberSchema.JobExtractVar) && ExportReferenceHandling[ExtractedVariable.MemberSchema.JobExtractVar] != null)
                {
                    JobExtractVar?.Protect(dataProtector);
                }
                // The header address job is checked by the same rule.
                if (ImportReferenceHandling.ContainsKey(RegExHeader.MemberSchema.JobADRHeader))
                {
                    if (ImportReferenceHandling[RegExHeader.MemberSchema.JobADRHeader] != null)
                    {
                        JobADRHeader?.Protect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(RegExHeader.MemberSchema.JobADRHeader) && ExportReferenceHandling[RegExHeader.MemberSchema.JobADRHeader] != null)
                {
                    JobADRHeader?.Protect(dataProtector);
                }
                // The header simple-action job is checked by the same rule.
                if (ImportReferenceHandling.ContainsKey(RegExHeader.MemberSchema.JobSAHeader))
                {
                    if (ImportReferenceHandling[RegExHeader.MemberSchema.JobSAHeader] != null)
                    {
                        JobSAHeader?.Protect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(RegExHeader.MemberSchema.JobSAHeader) && ExportReferenceHandling[RegExHeader.MemberSchema.JobSAHeader] != null)
                {
                    JobSAHeader?.Protect(dataProtector);
                }
                // The sender address job is checked by the same rule.
                if (ImportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobADRSender))
                {
                    if (ImportReferenceHandling[TC.RegEx.MemberSchema.JobADRSender] != null)
                    {
                        JobADRSender?.Protect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobADRSender) && ExportReferenceHandling[TC.RegEx.MemberSchema.JobADRSender] != null)
                {
                    JobADRSender?.Protect(dataProtector);
                }
                // The recipients address job is checked by the same rule.
                if (ImportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobADRRecipients))
                {
                    if (ImportReferenceHandling[TC.RegEx.MemberSchema.JobADRRecipients] != null)
                    {
                        JobADRRecipients?.Protect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobADRRecipients) && ExportReferenceHandling[TC.RegEx.MemberSchema.JobADRRecipients] != null)
                {
                    JobADRRecipients?.Protect(dataProtector);
                }
                // The sender simple-action job is checked by the same rule.
                if (ImportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobSASender))
                {
                    if (ImportReferenceHandling[TC.RegEx.MemberSchema.JobSASender] != null)
                    {
                        JobSASender?.Protect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobSASender) && ExportReferenceHandling[TC.RegEx.MemberSchema.JobSASender] != null)
                {
                    JobSASender?.Protect(dataProtector);
                }
                // The recipients simple-action job is checked by the same rule.
                if (ImportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobSARecipients))
                {
                    if (ImportReferenceHandling[TC.RegEx.MemberSchema.JobSARecipients] != null)
                    {
                        JobSARecipients?.Protect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobSARecipients) && ExportReferenceHandling[TC.RegEx.MemberSchema.JobSARecipients] != null)
                {
                    JobSARecipients?.Protect(dataProtector);
                }
                // The URL-scan job comes last, so the return inside it skips no other member.
                if (ImportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobWDUSUrls))
                {
                    if (ImportReferenceHandling[TC.RegEx.MemberSchema.JobWDUSUrls] != null)
                    {
                        JobWDUSUrls?.Protect(dataProtector);
                        return;
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobWDUSUrls) && ExportReferenceHandling[TC.RegEx.MemberSchema.JobWDUSUrls] != null)
                {
                    JobWDUSUrls?.Protect(dataProtector);
                }
        }
        /// <summary>
        /// Mirrors ProtectAutomatically with identical key logic, so the jobs that were protected
        /// are exactly the ones unprotected. A change to one method's conditions must be copied to
        /// the other, or round trips stop pairing up.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
                // Same decision as in protection: a non-null import entry wins, and the export map
                // is read only when the import key is absent.
                if (ImportReferenceHandling.ContainsKey(RegExBody.MemberSchema.JobADRBody))
                {
                    if (ImportReferenceHandling[RegExBody.MemberSchema.JobADRBody] != null)
                    {
                        JobADRBody?.Unprotect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(RegExBody.MemberSchema.JobADRBody) && ExportReferenceHandling[RegExBody.MemberSchema.JobADRBody] != null)
                {
                    JobADRBody?.Unprotect(dataProtector);
                }
                // Unprotects the body simple-action job under the same rule.
                if (ImportReferenceHandling.ContainsKey(RegExBody.MemberSchema.JobSABody))
                {
                    if (ImportReferenceHandling[RegExBody.MemberSchema.JobSABody] != null)
                    {
                        JobSABody?.Unprotect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(RegExBody.MemberSchema.JobSABody) && ExportReferenceHandling[RegExBody.MemberSchema.JobSABody] != null)
                {
                    JobSABody?.Unprotect(dataProtector);
                }
                // Unprotects the attachment-name job under the same rule.
                if (ImportReferenceHandling.ContainsKey(RegExAttachmentName.MemberSchema.JobSAAttaName))
                {
                    if (ImportReferenceHandling[RegExAttachmentName.MemberSchema.JobSAAttaName] != null)
                    {
                        JobSAAttaName?.Unprotect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(RegExAttachmentName.MemberSchema.JobSAAttaName) && ExportReferenceHandling[RegExAttachmentName.MemberSchema.JobSAAttaName] != null)
                {
                    JobSAAttaName?.Unprotect(dataProtector);
                }
                // Unprotects the attachment-content job under the same rule.
                if (ImportReferenceHandling.ContainsKey(RegExAttachmentContent.MemberSchema.JobSAAttaContent))
                {
                    if (ImportReferenceHandling[RegExAttachmentContent.MemberSchema.JobSAAttaContent] != null)
                    {
                        JobSAAttaContent?.Unprotect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(RegExAttachmentContent.MemberSchema.JobSAAttaContent) && ExportReferenceHandling[RegExAttachmentContent.MemberSchema.JobSAAttaContent] != null)
                {
                    JobSAAttaContent?.Unprotect(dataProtector);
                }
                // Unprotects the trailer job under the same rule.
                if (ImportReferenceHandling.ContainsKey(RegExHeaderTrailer.MemberSchema.TrailerJob))
                {
                    if (ImportReferenceHandling[RegExHeaderTrailer.MemberSchema.TrailerJob] != null)
                    {
                        TrailerJob?.Unprotect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(RegExHeaderTrailer.MemberSchema.TrailerJob) && ExportReferenceHandling[RegExHeaderTrailer.MemberSchema.TrailerJob] != null)
                {
                    TrailerJob?.Unprotect(dataProtector);
                }
                // Unprotects the extract-variable job under the same rule.
                if (ImportReferenceHandling.ContainsKey(ExtractedVariable.MemberSchema.JobExtractVar))
                {
                    if (ImportReferenceHandling[ExtractedVariable.MemberSchema.JobExtractVar] != null)
                    {
                        JobExtractVar?.Unprotect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(ExtractedVariable.MemberSchema.JobExtractVar) && ExportReferenceHandling[ExtractedVariable.MemberSchema.JobExtractVar] != null)
                {
                    JobExtractVar?.Unprotect(dataProtector);
                }
                // Unprotects the header address job under the same rule.
                if (ImportReferenceHandling.ContainsKey(RegExHeader.MemberSchema.JobADRHeader))
                {
                    if (ImportReferenceHandling[RegExHeader.MemberSchema.JobADRHeader] != null)
                    {
                        JobADRHeader?.Unprotect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(RegExHeader.MemberSchema.JobADRHeader) && ExportReferenceHandling[RegExHeader.MemberSchema.JobADRHeader] != null)
                {
                    JobADRHeader?.Unprotect(dataProtector);
                }
                // Unprotects the header simple-action job under the same rule.
                if (ImportReferenceHandling.ContainsKey(RegExHeader.MemberSchema.JobSAHeader))
                {
                    if (ImportReferenceHandling[RegExHeader.MemberSchema.JobSAHeader] != null)
                    {
                        JobSAHeader?.Unprotect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(RegExHeader.MemberSchema.JobSAHeader) && ExportReferenceHandling[RegExHeader.MemberSchema.JobSAHeader] != null)
                {
                    JobSAHeader?.Unprotect(dataProtector);
                }
                // Unprotects the sender address job under the same rule.
                if (ImportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobADRSender))
                {
                    if (ImportReferenceHandling[TC.RegEx.MemberSchema.JobADRSender] != null)
                    {
                        JobADRSender?.Unprotect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobADRSender) && ExportReferenceHandling[TC.RegEx.MemberSchema.JobADRSender] != null)
                {
                    JobADRSender?.Unprotect(dataProtector);
                }
                // Unprotects the recipients address job under the same rule.
                if (ImportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobADRRecipients))
                {
                    if (ImportReferenceHandling[TC.RegEx.MemberSchema.JobADRRecipients] != null)
                    {
                        JobADRRecipients?.Unprotect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobADRRecipients) && ExportReferenceHandling[TC.RegEx.MemberSchema.JobADRRecipients] != null)
                {
                    JobADRRecipients?.Unprotect(dataProtector);
                }
                // Unprotects the sender simple-action job under the same rule.
                if (ImportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobSASender))
                {
                    if (ImportReferenceHandling[TC.RegEx.MemberSchema.JobSASender] != null)
                    {
                        JobSASender?.Unprotect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobSASender) && ExportReferenceHandling[TC.RegEx.MemberSchema.JobSASender] != null)
                {
                    JobSASender?.Unprotect(dataProtector);
                }
                // Unprotects the recipients simple-action job under the same rule.
                if (ImportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobSARecipients))
                {
                    if (ImportReferenceHandling[TC.RegEx.MemberSchema.JobSARecipients] != null)
                    {
                        JobSARecipients?.Unprotect(dataProtector);
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobSARecipients) && ExportReferenceHandling[TC.RegEx.MemberSchema.JobSARecipients] != null)
                {
                    JobSARecipients?.Unprotect(dataProtector);
                }
                // Last member; the early return here ends the method just as the normal end would.
                if (ImportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobWDUSUrls))
                {
                    if (ImportReferenceHandling[TC.RegEx.MemberSchema.JobWDUSUrls] != null)
                    {
                        JobWDUSUrls?.Unprotect(dataProtector);
                        return;
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobWDUSUrls) && ExportReferenceHandling[TC.RegEx.MemberSchema.JobWDUSUrls] != null)
                {
                    JobWDUSUrls?.Unprotect(dataProtector);
                }
        }
        #endregion
        #region Import Helpers
        // Import Helpers for members whose reference handling code might be ignored
        [JsonIgnore] protected bool BodyType_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Like the other import-skip flags, this one starts out false, so the member is copied
        /// unless the flag is set before import. [JsonIgnore] keeps these flags out of the
        /// serialized output.
        /// </summary>
        [JsonIgnore] protected bool VariableName_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Import-skip flag for IsJobLocal.
        /// </summary>
        [JsonIgnore] protected bool IsJobLocal_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Import-skip flag for Extraction.
        /// </summary>
        [JsonIgnore] protected bool Extraction_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Import-skip flag for HeaderName.
        /// </summary>
        [JsonIgnore] protected bool HeaderName_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Import-skip flag for NameIsRegex.
        /// </summary>
        [JsonIgnore] protected bool NameIsRegex_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Import-skip flag for Replacement.
        /// </summary>
        [JsonIgnore] protected bool Replacement_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Import-skip flag for Active.
        /// </summary>
        [JsonIgnore] protected bool Active_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Import-skip flag for Priority.
        /// </summary>
        [JsonIgnore] protected bool Priority_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Import-skip flag for Comment.
        /// </summary>
        [JsonIgnore] protected bool Comment_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Import-skip flag for DisplayName.
        /// </summary>
        [JsonIgnore] protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Import-skip flag for Expression.
        /// </summary>
        [JsonIgnore] protected bool Expression_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Import-skip flag for IgnoreReplacement.
        /// </summary>
        [JsonIgnore] protected bool IgnoreReplacement_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Sets all 13 import-skip flags to true, after which FillAutomatically copies no regex
        /// scalar and only the links are imported. No method here sets the flags back, so a caller
        /// that wants some members again must clear their flags one by one.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // Each flag is set explicitly, so a new scalar member also needs a line here to be
            // covered.
            BodyType_Gemini2Poco_Ignore = true;
            VariableName_Gemini2Poco_Ignore = true;
            IsJobLocal_Gemini2Poco_Ignore = true;
            Extraction_Gemini2Poco_Ignore = true;
            HeaderName_Gemini2Poco_Ignore = true;
            NameIsRegex_Gemini2Poco_Ignore = true;
            Replacement_Gemini2Poco_Ignore = true;
            Active_Gemini2Poco_Ignore = true;
            Priority_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            Expression_Gemini2Poco_Ignore = true;
            IgnoreReplacement_Gemini2Poco_Ignore = true;
        }
        #endregion
        #region Export Helpers
        // Export Helpers for members whose reference handling code might be ignored
        [JsonIgnore] protected bool BodyType_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Export-skip flag; when false, the member is written to the entity if it is non-null.
        /// </summary>
        [JsonIgnore] protected bool VariableName_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Export-skip flag for IsJobLocal.
        /// </summary>
        [JsonIgnore] protected bool IsJobLocal_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Export-skip flag for Extraction.
        /// </summary>
        [JsonIgnore] protected bool Extraction_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Export-skip flag for HeaderName.
        /// </summary>
        [JsonIgnore] protected bool HeaderName_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Export-skip flag for NameIsRegex.
        /// </summary>
        [JsonIgnore] protected bool NameIsRegex_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Export-skip flag for Replacement.
        /// </summary>
        [JsonIgnore] protected bool Replacement_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Export-skip flag for Active.
        /// </summary>
        [JsonIgnore] protected bool Active_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Export-skip flag for Priority.
        /// </summary>
        [JsonIgnore] protected bool Priority_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Export-skip flag for Comment.
        /// </summary>
        [JsonIgnore] protected bool Comment_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Export-skip flag for DisplayName.
        /// </summary>
        [JsonIgnore] protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Export-skip flag for Expression.
        /// </summary>
        [JsonIgnore] protected bool Expression_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Export-skip flag for IgnoreReplacement.
        /// </summary>
        [JsonIgnore] protected bool IgnoreReplacement_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Export counterpart of DeactivateAllGemini2Poco: all 13 export-skip flags are set, so the
        /// scalar export writes no regex scalar. Link export does not read these flags.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            // The flags cover scalars only; links are controlled by the reference-handling maps.
            BodyType_Poco2Gemini_Ignore = true;
            VariableName_Poco2Gemini_Ignore = true;
            IsJobLocal_Poco2Gemini_Ignore = true;
            Extraction_Poco2Gemini_Ignore = true;
            HeaderName_Poco2Gemini_Ignore = true;
            NameIsRegex_Poco2Gemini_Ignore = true;
            Replacement_Poco2Gemini_Ignore = true;
            Active_Poco2Gemini_Ignore = true;
            Priority_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            Expression_Poco2Gemini_Ignore = true;
            IgnoreReplacement_Poco2Gemini_Ignore = true;
        }
        #endregion
        
        #region exportToGeminiObject overrides
        /// <summary>
        /// The cast throws for entities that are not regex entities, as in the import path.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity) { ExportToGeminiObject((TC.RegEx)entity); }
        /// <summary>
        /// Writes scalars only; job links are written separately by ExportReferencedObjects. Each
        /// scalar is written only when its export-skip flag is false and its value is non-null, so
        /// a null on this object never clears the entity's value. For example, Priority = null
        /// leaves e.Priority unchanged, while Priority = 5 sets it to 5.
        /// </summary>
        protected void ExportToGeminiObject(TC.RegEx e)
        {
            // The base members are written before the regex-specific ones.
            base.ExportToGeminiObject(e);
            if(e is RegExBody re)
            {
                // .Value is safe to read only because of the null test on the same line.
                if(!BodyType_Poco2Gemini_Ignore && BodyType != null)
                    re.BodyType = BodyType.Value;
            }
            // Header members are written for any RegExHeader. The variable members are written
            // only when it is also an ExtractedVariable.
            if(e is RegExHeader ra)
            {
                if (e is ExtractedVariable r)
                {
                    // A variable name with no export-skip flag set is written only when non-null.
                    if(!VariableName_Poco2Gemini_Ignore && VariableName != null)
                        r.VariableName = VariableName;
                    if(!IsJobLocal_Poco2Gemini_Ignore && IsJobLocal != null)
                        r.IsJobLocal = IsJobLocal.Value;
                }
                // These three header scalars are written to every header subtype.
                if(!Extraction_Poco2Gemini_Ignore && Extraction != null)
                    ra.Extraction = Extraction.Value;
                if(!HeaderName_Poco2Gemini_Ignore && HeaderName != null)
                    ra.HeaderName = HeaderName;
                if(!NameIsRegex_Poco2Gemini_Ignore && NameIsRegex != null)
                    ra.NameIsRegex = NameIsRegex.Value;
            }
            // The base scalars are written regardless of subtype.
            if(!Replacement_Poco2Gemini_Ignore && Replacement != null)
                e.Replacement = Replacement;
            if(!Active_Poco2Gemini_Ignore && Active != null)
                e.Active = Active.Value;
            if(!Priority_Poco2Gemini_Ignore && Priority != null)
                e.Priority = Priority.Value;
            if(!Comment_Poco2Gemini_Ignore && Comment != null)
                e.Comment = Comment;
            if(!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
                e.DisplayName = DisplayName;
            // Expression is written only when non-null, so an export cannot clear an existing
            // expression by sending null.
            if(!Expression_Poco2Gemini_Ignore && Expression != null)
                e.Expression = Expression;
            if(!IgnoreReplacement_Poco2Gemini_Ignore && IgnoreReplacement != null)
                e.IgnoreReplacement = IgnoreReplacement.Value;
        }
        #endregion
        #region exportReferencedObjects overrides
        /// <summary>
        /// Writes job links into the entity within the given context. The cast restricts it to
        /// regex entities.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity) { ExportReferencedObjects(ctx, (TC.RegEx)entity); }
        /// <summary>
        /// For each link: a missing export key skips it. A non-null ExportInfo with a non-null
        /// embedded job records a change-log object and then sets the full object. A null
        /// ExportInfo with a non-null _Ref records a change-log reference and then sets the
        /// reference. A non-null info with a null embedded job writes nothing, and the _Ref is not
        /// used as a fallback.
        /// </summary>
        protected void ExportReferencedObjects(SellenorDBContext ctx, TC.RegEx e)
        {
            // The base links are exported before the regex-specific ones.
            base.ExportReferencedObjects(ctx, e);
            if(e is RegExBody re)
            {
                if(ExportReferenceHandling.ContainsKey(RegExBody.MemberSchema.JobADRBody))
                {
                    ExportInfo info = ExportReferenceHandling[RegExBody.MemberSchema.JobADRBody];
                    if(info != null)
                    {
                        if(JobADRBody != null)
                        {
                            // The change log is written before the link is applied. LogAsReference
                            // from the info decides whether the change is logged in reference
                            // form.
                            Services.SetChangeLogObject<RegEx,JobBase>(this,RegExBody.MemberSchema.JobADRBody,JobADRBody,info.LogAsReference);
                            // IsCreating(re) is passed so the service knows whether the owning
                            // entity is new; the info carries the rest of the export options.
                            Services.SetSingleObject<JobBase,JobCWAddress>(ctx, JobADRBody, re, RegExBody.MemberSchema.JobADRBody, IsCreating(re),info);
                        }
                    }
                    else if(JobADRBody_Ref != null)
                    {
                        // Reference path: only the ReferenceObject data reaches the entity, and no
                        // embedded job is built.
                        Services.SetChangeLogReference<RegEx,JobBase.ReferenceObject>(this,RegExBody.MemberSchema.JobADRBody,JobADRBody_Ref);
                        Services.SetSingleReference<JobBase.ReferenceObject,JobCWAddress>(ctx, JobADRBody_Ref, re, RegExBody.MemberSchema.JobADRBody);
                    }
                }
                // Body simple-action link, exported under the same rule.
                if(ExportReferenceHandling.ContainsKey(RegExBody.MemberSchema.JobSABody))
                {
                    ExportInfo info = ExportReferenceHandling[RegExBody.MemberSchema.JobSABody];
                    if(info != null)
                    {
                        if(JobSABody != null)
                        {
                            Services.SetChangeLogObject<RegEx,JobBase>(this,RegExBody.MemberSchema.JobSABody,JobSABody,info.LogAsReference);
                            Services.SetSingleObject<JobBase,JobSimpleAction>(ctx, JobSABody, re, RegExBody.MemberSchema.JobSABody, IsCreating(re),info);
                        }
                    }
                    else if(JobSABody_Ref != null)
                    {
                        Services.SetChangeLogReference<RegEx,JobBase.ReferenceObject>(this,RegExBody.MemberSchema.JobSABody,JobSABody_Ref);
                        Services.SetSingleReference<JobBase.ReferenceObject,JobSimpleAction>(ctx, JobSABody_Ref, re, RegExBody.MemberSchema.JobSABody);
                    }
                }
            }
            // Attachment name and content are tested separately, matching the import side.
            if (e is RegExAttachment)
            {
                if (e is RegExAttachmentName ra)
                {
                    // Attachment-name link, exported under the same rule.
                    if(ExportReferenceHandling.ContainsKey(RegExAttachmentName.MemberSchema.JobSAAttaName))
                    {
                        ExportInfo info = ExportReferenceHandling[RegExAttachmentName.MemberSchema.JobSAAttaName];
                        if(info != null)
                        {
                            if(JobSAAttaName != null)
                            {
                                Services.SetChangeLogObject<RegEx,JobBase>(this,RegExAttachmentName.MemberSchema.JobSAAttaName,JobSAAttaName,info.LogAsReference);
                                Services.SetSingleObject<JobBase,JobSimpleAction>(ctx, JobSAAttaName, ra, RegExAttachmentName.MemberSchema.JobSAAttaName, IsCreating(ra),info);
                            }
                        }
                        else if(JobSAAttaName_Ref != null)
                        {
                            Services.SetChangeLogReference<RegEx,JobBase.ReferenceObject>(this,RegExAttachmentName.MemberSchema.JobSAAttaName,JobSAAttaName_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject,JobSimpleAction>(ctx, JobSAAttaName_Ref, ra, RegExAttachmentName.MemberSchema.JobSAAttaName);
                        }
                    }
                }
                if (e is RegExAttachmentContent ra2)
                {
                    // Attachment-content link, exported under the same rule.
                    if(ExportReferenceHandling.ContainsKey(RegExAttachmentContent.MemberSchema.JobSAAttaContent))
                    {
                        ExportInfo info = ExportReferenceHandling[RegExAttachmentContent.MemberSchema.JobSAAttaContent];
                        if(info != null)
                        {
                            if(JobSAAttaContent != null)
                            {
                                Services.SetChangeLogObject<RegEx,JobBase>(this,RegExAttachmentContent.MemberSchema.JobSAAttaContent,JobSAAttaContent,info.LogAsReference);
                                Services.SetSingleObject<JobBase,JobSimpleAction>(ctx, JobSAAttaContent, ra2, RegExAttachmentContent.MemberSchema.JobSAAttaContent, IsCreating(ra2),info);
                            }
                        }
                        else if(JobSAAttaContent_Ref != null)
                        {
                            Services.SetChangeLogReference<RegEx,JobBase.ReferenceObject>(this,RegExAttachmentContent.MemberSchema.JobSAAttaContent,JobSAAttaContent_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject,JobSimpleAction>(ctx, JobSAAttaContent_Ref, ra2, RegExAttachmentContent.MemberSchema.JobSAAttaContent);
                        }
                    }
                }
            }
            // Header links are handled in the same order as on import: trailer, extracted
            // variable, then the two links that every header rule has.
            if (e is RegExHeader rh)
            {
                if (e is RegExHeaderTrailer rht)
                {
                    // Trailer link, set on the entity as a JobTrailer.
                    if(ExportReferenceHandling.ContainsKey(RegExHeaderTrailer.MemberSchema.TrailerJob))
                    {
                        ExportInfo info = ExportReferenceHandling[RegExHeaderTrailer.MemberSchema.TrailerJob];
                        if(info != null)
                        {
                            if(TrailerJob != null)
                            {
                                Services.SetChangeLogObject<RegEx,JobBase>(this,RegExHeaderTrailer.MemberSchema.TrailerJob,TrailerJob,info.LogAsReference);
                                Services.SetSingleObject<JobBase,JobTrailer>(ctx, TrailerJob, rht, RegExHeaderTrailer.MemberSchema.TrailerJob, IsCreating(rht),info);
                            }
                        }
                        else if(TrailerJob_Ref != null)
                        {
                            Services.SetChangeLogReference<RegEx,JobBase.ReferenceObject>(this,RegExHeaderTrailer.MemberSchema.TrailerJob,TrailerJob_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject,JobTrailer>(ctx, TrailerJob_Ref, rht, RegExHeaderTrailer.MemberSchema.TrailerJob);
                        }
                    }
                }
                if (e is ExtractedVariable r)
                {
                    // Extract-variable link, set on the entity as a JobExtractVariable.
                    if(ExportReferenceHandling.ContainsKey(ExtractedVariable.MemberSchema.JobExtractVar))
                    {
                        ExportInfo info = ExportReferenceHandling[ExtractedVariable.MemberSchema.JobExtractVar];
                        if(info != null)
                        {
                            if(JobExtractVar != null)
                            {
                                Services.SetChangeLogObject<RegEx,JobBase>(this,ExtractedVariable.MemberSchema.JobExtractVar,JobExtractVar,info.LogAsReference);
                                Services.SetSingleObject<JobBase,JobExtractVariable>(ctx, JobExtractVar, r, ExtractedVariable.MemberSchema.JobExtractVar, IsCreating(r),info);
                            }
                        }
                        else if(JobExtractVar_Ref != null)
                        {
                            Services.SetChangeLogReference<RegEx,JobBase.ReferenceObject>(this,ExtractedVariable.MemberSchema.JobExtractVar,JobExtractVar_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject,JobExtractVariable>(ctx, JobExtractVar_Ref, r, ExtractedVariable.MemberSchema.JobExtractVar);
                        }
                    }
                }
                // Header address link for any header subtype.
                if(ExportReferenceHandling.ContainsKey(RegExHeader.MemberSchema.JobADRHeader))
                {
                    ExportInfo info = ExportReferenceHandling[RegExHeader.MemberSchema.JobADRHeader];
                    if(info != null)
                    {
                        if(JobADRHeader != null)
                        {
                            Services.SetChangeLogObject<RegEx,JobBase>(this,RegExHeader.MemberSchema.JobADRHeader,JobADRHeader,info.LogAsReference);
                            Services.SetSingleObject<JobBase,JobCWAddress>(ctx, JobADRHeader, rh, RegExHeader.MemberSchema.JobADRHeader, IsCreating(rh),info);
                        }
                    }
                    else if(JobADRHeader_Ref != null)
                    {
                        Services.SetChangeLogReference<RegEx,JobBase.ReferenceObject>(this,RegExHeader.MemberSchema.JobADRHeader,JobADRHeader_Ref);
                        Services.SetSingleReference<JobBase.ReferenceObject,JobCWAddress>(ctx, JobADRHeader_Ref, rh, RegExHeader.MemberSchema.JobADRHeader);
                    }
                }
                // Header simple-action link for any header subtype.
                if(ExportReferenceHandling.ContainsKey(RegExHeader.MemberSchema.JobSAHeader))
                {
                    ExportInfo info = ExportReferenceHandling[RegExHeader.MemberSchema.JobSAHeader];
                    if(info != null)
                    {
                        if(JobSAHeader != null)
                        {
                            Services.SetChangeLogObject<RegEx,JobBase>(this,RegExHeader.MemberSchema.JobSAHeader,JobSAHeader,info.LogAsReference);
                            Services.SetSingleObject<JobBase,JobSimpleAction>(ctx, JobSAHeader, rh, RegExHeader.MemberSchema.JobSAHeader, IsCreating(rh),info);
                        }
                    }
                    else if(JobSAHeader_Ref != null)
                    {
                        Services.SetChangeLogReference<RegEx,JobBase.ReferenceObject>(this,RegExHeader.MemberSchema.JobSAHeader,JobSAHeader_Ref);
                        Services.SetSingleReference<JobBase.ReferenceObject,JobSimpleAction>(ctx, JobSAHeader_Ref, rh, RegExHeader.MemberSchema.JobSAHeader);
                    }
                }
            }
            // From here the base links are exported against e itself, for every regex entity.
            if(ExportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobADRSender))
            {
                ExportInfo info = ExportReferenceHandling[TC.RegEx.MemberSchema.JobADRSender];
                if(info != null)
                {
                    if(JobADRSender != null)
                    {
                        Services.SetChangeLogObject<RegEx,JobBase>(this,TC.RegEx.MemberSchema.JobADRSender,JobADRSender,info.LogAsReference);
                        Services.SetSingleObject<JobBase,JobCWAddress>(ctx, JobADRSender, e, TC.RegEx.MemberSchema.JobADRSender, IsCreating(e),info);
                    }
                }
                else if(JobADRSender_Ref != null)
                {
                    Services.SetChangeLogReference<RegEx,JobBase.ReferenceObject>(this,TC.RegEx.MemberSchema.JobADRSender,JobADRSender_Ref);
                    Services.SetSingleReference<JobBase.ReferenceObject,JobCWAddress>(ctx, JobADRSender_Ref, e, TC.RegEx.MemberSchema.JobADRSender);
                }
            }
            // Recipients address link, under the same rule.
            if(ExportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobADRRecipients))
            {
                ExportInfo info = ExportReferenceHandling[TC.RegEx.MemberSchema.JobADRRecipients];
                if(info != null)
                {
                    if(JobADRRecipients != null)
                    {
                        Services.SetChangeLogObject<RegEx,JobBase>(this,TC.RegEx.MemberSchema.JobADRRecipients,JobADRRecipients,info.LogAsReference);
                        Services.SetSingleObject<JobBase,JobCWAddress>(ctx, JobADRRecipients, e, TC.RegEx.MemberSchema.JobADRRecipients, IsCreating(e),info);
                    }
                }
                else if(JobADRRecipients_Ref != null)
                {
                    Services.SetChangeLogReference<RegEx,JobBase.ReferenceObject>(this,TC.RegEx.MemberSchema.JobADRRecipients,JobADRRecipients_Ref);
                    Services.SetSingleReference<JobBase.ReferenceObject,JobCWAddress>(ctx, JobADRRecipients_Ref, e, TC.RegEx.MemberSchema.JobADRRecipients);
                }
            }
            // Sender simple-action link, under the same rule.
            if(ExportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobSASender))
            {
                ExportInfo info = ExportReferenceHandling[TC.RegEx.MemberSchema.JobSASender];
                if(info != null)
                {
                    if(JobSASender != null)
                    {
                        Services.SetChangeLogObject<RegEx,JobBase>(this,TC.RegEx.MemberSchema.JobSASender,JobSASender,info.LogAsReference);
                        Services.SetSingleObject<JobBase,JobSimpleAction>(ctx, JobSASender, e, TC.RegEx.MemberSchema.JobSASender, IsCreating(e),info);
                    }
                }
                else if(JobSASender_Ref != null)
                {
                    Services.SetChangeLogReference<RegEx,JobBase.ReferenceObject>(this,TC.RegEx.MemberSchema.JobSASender,JobSASender_Ref);
                    Services.SetSingleReference<JobBase.ReferenceObject,JobSimpleAction>(ctx, JobSASender_Ref, e, TC.RegEx.MemberSchema.JobSASender);
                }
            }
            // Recipients simple-action link, under the same rule.
            if(ExportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobSARecipients))
            {
                ExportInfo info = ExportReferenceHandling[TC.RegEx.MemberSchema.JobSARecipients];
                if(info != null)
                {
                    if(JobSARecipients != null)
                    {
                        Services.SetChangeLogObject<RegEx,JobBase>(this,TC.RegEx.MemberSchema.JobSARecipients,JobSARecipients,info.LogAsReference);
                        Services.SetSingleObject<JobBase,JobSimpleAction>(ctx, JobSARecipients, e, TC.RegEx.MemberSchema.JobSARecipients, IsCreating(e),info);
                    }
                }
                else if(JobSARecipients_Ref != null)
                {
                    Services.SetChangeLogReference<RegEx,JobBase.ReferenceObject>(this,TC.RegEx.MemberSchema.JobSARecipients,JobSARecipients_Ref);
                    Services.SetSingleReference<JobBase.ReferenceObject,JobSimpleAction>(ctx, JobSARecipients_Ref, e, TC.RegEx.MemberSchema.JobSARecipients);
                }
            }
            // URL-scan link, set on the entity as a JobWDUrlScan; it is the last step of the
            // export.
            if(ExportReferenceHandling.ContainsKey(TC.RegEx.MemberSchema.JobWDUSUrls))
            {
                ExportInfo info = ExportReferenceHandling[TC.RegEx.MemberSchema.JobWDUSUrls];
                if(info != null)
                {
                    if(JobWDUSUrls != null)
                    {
                        Services.SetChangeLogObject<RegEx,JobBase>(this,TC.RegEx.MemberSchema.JobWDUSUrls,JobWDUSUrls,info.LogAsReference);
                        Services.SetSingleObject<JobBase,JobWDUrlScan>(ctx, JobWDUSUrls, e, TC.RegEx.MemberSchema.JobWDUSUrls, IsCreating(e),info);
                        // Returns after the embedded object is set; nothing follows in the method,
                        // so the outcome matches falling through.
                        return;
                    }
                }
                else if(JobWDUSUrls_Ref != null)
                {
                    Services.SetChangeLogReference<RegEx,JobBase.ReferenceObject>(this,TC.RegEx.MemberSchema.JobWDUSUrls,JobWDUSUrls_Ref);
                    Services.SetSingleReference<JobBase.ReferenceObject,JobWDUrlScan>(ctx, JobWDUSUrls_Ref, e, TC.RegEx.MemberSchema.JobWDUSUrls);
                }
            }
        }
        #endregion
        #region nested classes
        #region ReferenceObject
        /// <summary>
        /// Lightweight reference to a regex entity, filled instead of an embedded copy. The new
        /// modifier hides the base class's nested ReferenceObject, so RegEx.ReferenceObject refers
        /// to this type.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            #region nested class methods

            /// <summary>
            /// Casts the entity to a regex entity, which throws for other types, and lets the base
            /// copy its members first. It then adds DisplayName, so the reference can be shown by
            /// name without loading the entity.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity gent)
            {
                TC.RegEx e = (TC.RegEx)gent;
                base.FillAutomatically(e);
                DisplayName = e.DisplayName;
            }
            #endregion

        }
        #endregion
        #endregion

        #region generated

        /// <summary>
        /// The parameterless constructor only calls the base one; every field starts at null, and
        /// every skip flag starts at false.
        /// </summary>
        public RegEx() : base()
        {
        }

        #endregion
    }
    #endregion
}
