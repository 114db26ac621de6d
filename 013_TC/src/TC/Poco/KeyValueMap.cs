/*
 * Maps a TC.KeyValueMap database entity to and from a JSON-serializable object, used when
 * importing and exporting records. FillAutomatically copies entity data into this object. The Key,
 * Value and Comment strings are copied directly. Each linked member becomes either a full embedded
 * copy or a lightweight reference, depending on its entry in ImportReferenceHandling.
 * ProtectAutomatically and UnprotectAutomatically pass a data protector down to the embedded
 * copies only. ExportToGeminiObject writes the strings back onto an entity, and
 * ExportReferencedObjects then attaches linked objects or references through Services according to
 * ExportReferenceHandling. The job and PGP members are handled only when the entity is a
 * KeyValueWF, KeyValueSP or KeyValuePGP subtype.
 */
using System.Linq;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{
    /// <summary>
    /// A single class covers several entity subtypes, so some members stay null for any given
    /// record. For example, SPJob and SPJob_Ref are only ever filled from a KeyValueSP.
    /// </summary>
    public class KeyValueMap : SellenorDBEntityTC
    {
        #region properties
        /// <summary>
        /// Null members are left out of the JSON. Because at most one of each object/_Ref pair is
        /// filled per import, usually only one of the two appears in the output.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase ConnectWFJob;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase.ReferenceObject ConnectWFJob_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase SPJob;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase.ReferenceObject SPJob_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PGPExeOptions PGPOptions;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PGPExeOptions.ReferenceObject PGPOptions_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Key;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Value;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Comment;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ConvPDFOptions Options;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ConvPDFOptions.ReferenceObject Options_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ExternalProgram EP;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ExternalProgram.ReferenceObject EP_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IndexTable ArchiveIndexTable;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IndexTable.ReferenceObject ArchiveIndexTable_Ref;
        #endregion
        /// <summary>
        /// Places no condition on creation: it always allows it and returns a null message.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            msg = null;
            return true;
        }
        #region Fill/Protect/Unprotect from SellenorDBEntity to Poco
        /// <summary>
        /// Copies the entity's data into this object, with the base fields first. A linked member
        /// is skipped entirely when it has no key in ImportReferenceHandling or when the entity's
        /// value is null. In that case both the object and the _Ref field stay null. For example,
        /// suppose the map holds Options→null and has no key for EP. An entity with both set then
        /// yields a filled Options_Ref, while Options, EP and EP_Ref are all left null.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws if e is not a TC.KeyValueMap, so callers must pass an entity of this
            // family.
            var entity = (TC.KeyValueMap)e;
            base.FillAutomatically(entity, noid);

            // The pattern match both tests the subtype and gives typed access to ConnectWFJob. For
            // other subtypes the block is skipped and the job fields keep their previous values.
            if(entity is KeyValueWF KeyValueWF)
            {
                if (ImportReferenceHandling.ContainsKey(KeyValueWF.MemberSchema.ConnectWFJob))
                {
                    var embeddedEntity = KeyValueWF.ConnectWFJob;
                    if (embeddedEntity != null)
                    {
                        var importInfo = ImportReferenceHandling[KeyValueWF.MemberSchema.ConnectWFJob];
                        // A null entry means "reference only". The reference object captures just
                        // enough of the linked entity to find it again, while a non-null entry
                        // requests a full embedded copy.
                        if (importInfo == null)
                        {
                            this.ConnectWFJob_Ref = new JobBase.ReferenceObject();
                            this.ConnectWFJob_Ref.Fill(embeddedEntity);
                        }
                        else
                        {
                            this.ConnectWFJob = new JobBase();
                            // noid and importInfo are passed through so the embedded job follows
                            // the same id and nested-reference rules as this object.
                            this.ConnectWFJob.FillEmbedded(embeddedEntity, noid, importInfo);
                        }
                    }
                }
            }
            if(entity is KeyValueSP KeyValueSP)
            {
                if (ImportReferenceHandling.ContainsKey(KeyValueSP.MemberSchema.SPJob))
                {
                    var embeddedEntity = KeyValueSP.SPJob;
                    if (embeddedEntity != null)
                    {
                        var importInfo = ImportReferenceHandling[KeyValueSP.MemberSchema.SPJob];
                        if (importInfo == null)
                        {
                            this.SPJob_Ref = new JobBase.ReferenceObject();
                            this.SPJob_Ref.Fill(embeddedEntity);
                        }
                        else
                        {
                            this.SPJob = new JobBase();
                            this.SPJob.FillEmbedded(embeddedEntity, noid, importInfo);
                        }
                    }
                }
            }
            // PGP options follow the same embedded-or-reference rule, but only for KeyValuePGP
            // entities.
            if(entity is KeyValuePGP KeyValuePGP)
            {
                if (ImportReferenceHandling.ContainsKey(KeyValuePGP.MemberSchema.PGPOptions))
                {
                    var embeddedEntity = KeyValuePGP.PGPOptions;
                    if (embeddedEntity != null)
                    {
                        var importInfo = ImportReferenceHandling[KeyValuePGP.MemberSchema.PGPOptions];
                        if (importInfo == null)
                        {
                            this.PGPOptions_Ref = new PGPExeOptions.ReferenceObject();
                            this.PGPOptions_Ref.Fill(embeddedEntity);
                        }
                        else
                        {
                            this.PGPOptions = new PGPExeOptions();
                            this.PGPOptions.FillEmbedded(embeddedEntity, noid, importInfo);
                        }
                    }
                }
            }
            // Each string copy can be switched off on its own by a subclass.
            // DeactivateAllGemini2Poco switches off all three at once.
            if(!Key_Gemini2Poco_Ignore)
            {
                this.Key = entity.Key;
            }
            if(!Value_Gemini2Poco_Ignore)
            {
                this.Value = entity.Value;
            }
            if(!Comment_Gemini2Poco_Ignore)
            {
                this.Comment = entity.Comment;
            }
            // The entity's Options and the other two members below are checked without a type
            // test. Their schema keys are looked up on TC.KeyValueMap directly.
            if (ImportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.Options))
            {
                var embeddedEntity = entity.Options;
                if (embeddedEntity != null)
                {
                    var importInfo = ImportReferenceHandling[TC.KeyValueMap.MemberSchema.Options];
                    if (importInfo == null)
                    {
                        this.Options_Ref = new ConvPDFOptions.ReferenceObject();
                        this.Options_Ref.Fill(embeddedEntity);
                    }
                    else
                    {
                        // A fresh instance is created for each fill, so an earlier embedded copy
                        // is replaced rather than merged.
                        this.Options = new ConvPDFOptions();
                        this.Options.FillEmbedded(embeddedEntity, noid, importInfo);
                    }
                }
            }
            // The external program member is handled the same way: embedded if its import info is
            // non-null, reference if null, skipped if absent.
            if (ImportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.EP))
            {
                var embeddedEntity = entity.EP;
                if (embeddedEntity != null)
                {
                    var importInfo = ImportReferenceHandling[TC.KeyValueMap.MemberSchema.EP];
                    if (importInfo == null)
                    {
                        this.EP_Ref = new ExternalProgram.ReferenceObject();
                        this.EP_Ref.Fill(embeddedEntity);
                    }
                    else
                    {
                        this.EP = new ExternalProgram();
                        this.EP.FillEmbedded(embeddedEntity, noid, importInfo);
                    }
                }
            }
            // The archive index table is the last linked member and follows the same three-way
            // rule.
            if (ImportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.ArchiveIndexTable))
            {
                var embeddedEntity = entity.ArchiveIndexTable;
                if (embeddedEntity != null)
                {
                    var importInfo = ImportReferenceHandling[TC.KeyValueMap.MemberSchema.ArchiveIndexTable];
                    if (importInfo == null)
                    {
                        this.ArchiveIndexTable_Ref = new IndexTable.ReferenceObject();
                        this.ArchiveIndexTable_Ref.Fill(embeddedEntity);
                    }
                    else
                    {
                        this.ArchiveIndexTable = new IndexTable();
                        this.ArchiveIndexTable.FillEmbedded(embeddedEntity, noid, importInfo);
                    }
                }
            }
        }
        /// <summary>
        /// Runs the protector over every embedded linked object. Reference objects and the plain
        /// strings are not passed to it. No subtype test is made here; the null-conditional calls
        /// simply do nothing for members that were never filled.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // The import map takes precedence. If the key exists there, the export map is never
            // consulted for this member, even when the import entry is null and nothing gets
            // protected.
            if (ImportReferenceHandling.ContainsKey(KeyValueWF.MemberSchema.ConnectWFJob))
            {
                var importInfo = ImportReferenceHandling[KeyValueWF.MemberSchema.ConnectWFJob];
                // A null entry marks the member as reference-only, so there is no embedded copy to
                // protect.
                if (importInfo != null)
                {
                    this.ConnectWFJob?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(KeyValueWF.MemberSchema.ConnectWFJob))
            {
                var exportInfo = ExportReferenceHandling[KeyValueWF.MemberSchema.ConnectWFJob];
                if (exportInfo != null)
                {
                    this.ConnectWFJob?.Protect(dataProtector);
                }
            }
            // Same import-then-export precedence for the job member.
            if (ImportReferenceHandling.ContainsKey(KeyValueSP.MemberSchema.SPJob))
            {
                var importInfo = ImportReferenceHandling[KeyValueSP.MemberSchema.SPJob];
                if (importInfo != null)
                {
                    this.SPJob?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(KeyValueSP.MemberSchema.SPJob))
            {
                var exportInfo = ExportReferenceHandling[KeyValueSP.MemberSchema.SPJob];
                if (exportInfo != null)
                {
                    this.SPJob?.Protect(dataProtector);
                }
            }
            // Same precedence for the PGP options.
            if (ImportReferenceHandling.ContainsKey(KeyValuePGP.MemberSchema.PGPOptions))
            {
                var importInfo = ImportReferenceHandling[KeyValuePGP.MemberSchema.PGPOptions];
                if (importInfo != null)
                {
                    this.PGPOptions?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(KeyValuePGP.MemberSchema.PGPOptions))
            {
                var exportInfo = ExportReferenceHandling[KeyValuePGP.MemberSchema.PGPOptions];
                if (exportInfo != null)
                {
                    this.PGPOptions?.Protect(dataProtector);
                }
            }
            // From here on the members belong to every KeyValueMap, with the same lookup order.
            if (ImportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.Options))
            {
                var importInfo = ImportReferenceHandling[TC.KeyValueMap.MemberSchema.Options];
                if (importInfo != null)
                {
                    this.Options?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.Options))
            {
                var exportInfo = ExportReferenceHandling[TC.KeyValueMap.MemberSchema.Options];
                if (exportInfo != null)
                {
                    this.Options?.Protect(dataProtector);
                }
            }
            // External program: protected only when its handling entry is non-null.
            if (ImportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.EP))
            {
                var importInfo = ImportReferenceHandling[TC.KeyValueMap.MemberSchema.EP];
                if (importInfo != null)
                {
                    this.EP?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.EP))
            {
                var exportInfo = ExportReferenceHandling[TC.KeyValueMap.MemberSchema.EP];
                if (exportInfo != null)
                {
                    this.EP?.Protect(dataProtector);
                }
            }
            // Archive index table: the last member passed through the protector.
            if (ImportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.ArchiveIndexTable))
            {
                var importInfo = ImportReferenceHandling[TC.KeyValueMap.MemberSchema.ArchiveIndexTable];
                if (importInfo != null)
                {
                    this.ArchiveIndexTable?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.ArchiveIndexTable))
            {
                var exportInfo = ExportReferenceHandling[TC.KeyValueMap.MemberSchema.ArchiveIndexTable];
                if (exportInfo != null)
                {
                    this.ArchiveIndexTable?.Protect(dataProtector);
                }
            }
        }
        /// <summary>
        /// Reverses ProtectAutomatically, visiting the same members under the same
        /// import-then-export precedence. A member protected there is therefore unprotected here,
        /// as long as the handling maps have not changed in between.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // The import map is checked first, so that Unprotect picks exactly the members that
            // Protect picked.
            if (ImportReferenceHandling.ContainsKey(KeyValueWF.MemberSchema.ConnectWFJob))
            {
                var importInfo = ImportReferenceHandling[KeyValueWF.MemberSchema.ConnectWFJob];
                if (importInfo != null)
                {
                    this.ConnectWFJob?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(KeyValueWF.MemberSchema.ConnectWFJob))
            {
                var exportInfo = ExportReferenceHandling[KeyValueWF.MemberSchema.ConnectWFJob];
                if (exportInfo != null)
                {
                    this.ConnectWFJob?.Unprotect(dataProtector);
                }
            }
            // Job member, same precedence.
            if (ImportReferenceHandling.ContainsKey(KeyValueSP.MemberSchema.SPJob))
            {
                var importInfo = ImportReferenceHandling[KeyValueSP.MemberSchema.SPJob];
                if (importInfo != null)
                {
                    this.SPJob?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(KeyValueSP.MemberSchema.SPJob))
            {
                var exportInfo = ExportReferenceHandling[KeyValueSP.MemberSchema.SPJob];
                if (exportInfo != null)
                {
                    this.SPJob?.Unprotect(dataProtector);
                }
            }
            // PGP options, same precedence.
            if (ImportReferenceHandling.ContainsKey(KeyValuePGP.MemberSchema.PGPOptions))
            {
                var importInfo = ImportReferenceHandling[KeyValuePGP.MemberSchema.PGPOptions];
                if (importInfo != null)
                {
                    this.PGPOptions?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(KeyValuePGP.MemberSchema.PGPOptions))
            {
                var exportInfo = ExportReferenceHandling[KeyValuePGP.MemberSchema.PGPOptions];
                if (exportInfo != null)
                {
                    this.PGPOptions?.Unprotect(dataProtector);
                }
            }
            // Options, with the lookup order mirroring the protect pass.
            if (ImportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.Options))
            {
                var importInfo = ImportReferenceHandling[TC.KeyValueMap.MemberSchema.Options];
                if (importInfo != null)
                {
                    this.Options?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.Options))
            {
                var exportInfo = ExportReferenceHandling[TC.KeyValueMap.MemberSchema.Options];
                if (exportInfo != null)
                {
                    this.Options?.Unprotect(dataProtector);
                }
            }
            // External program, unprotected only when its entry is non-null.
            if (ImportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.EP))
            {
                var importInfo = ImportReferenceHandling[TC.KeyValueMap.MemberSchema.EP];
                if (importInfo != null)
                {
                    this.EP?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.EP))
            {
                var exportInfo = ExportReferenceHandling[TC.KeyValueMap.MemberSchema.EP];
                if (exportInfo != null)
                {
                    this.EP?.Unprotect(dataProtector);
                }
            }
            // Archive index table, handled like the others.
            if (ImportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.ArchiveIndexTable))
            {
                var importInfo = ImportReferenceHandling[TC.KeyValueMap.MemberSchema.ArchiveIndexTable];
                if (importInfo != null)
                {
                    this.ArchiveIndexTable?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.ArchiveIndexTable))
            {
                var exportInfo = ExportReferenceHandling[TC.KeyValueMap.MemberSchema.ArchiveIndexTable];
                if (exportInfo != null)
                {
                    this.ArchiveIndexTable?.Unprotect(dataProtector);
                }
            }
        }
        #endregion

        #region Deactivate Gemini2Poco
        /// <summary>
        /// Excluded from JSON. These flags only control the copy from the entity into this object
        /// in FillAutomatically. They start false, so every string is copied by default.
        /// </summary>
        [JsonIgnore]
        protected bool Key_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Value_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Turns off all three string copies at once. It must run before FillAutomatically for it
        /// to take effect.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            Key_Gemini2Poco_Ignore = true;
            Value_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
        }
        #endregion

        #region Deactivate Poco2Gemini
        /// <summary>
        /// Excluded from JSON. These flags only control ExportToGeminiObject, and all three start
        /// false.
        /// </summary>
        [JsonIgnore]
        protected bool Key_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Value_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Turns off writing Key, Value and Comment back to the entity. Linked members are
        /// unaffected.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            Key_Poco2Gemini_Ignore = true;
            Value_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
        }
        #endregion

        #region Export from Poco to SellenorDBEntity
        /// <summary>
        /// Writes the strings onto the entity after the base export. A null string here leaves the
        /// entity's existing value unchanged, so this path cannot clear a field to null.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // The cast throws if the entity is not a TC.KeyValueMap.
            var obj = (TC.KeyValueMap)entity;
            base.ExportToGeminiObject(obj);

            if(!Key_Poco2Gemini_Ignore && this.Key != null)
            {
                obj.Key = this.Key;
            }
            if(!Value_Poco2Gemini_Ignore && this.Value != null)
            {
                obj.Value = this.Value;
            }
            if (!Comment_Poco2Gemini_Ignore && this.Comment != null)
            {
                obj.Comment = this.Comment;
            }
        }
        /// <summary>
        /// Attaches linked members to the entity through Services, keyed by
        /// ExportReferenceHandling. A missing key skips the member. A non-null entry exports the
        /// embedded object, and a null entry exports only the reference. Each attachment first
        /// records a change-log entry and then sets the value on the entity.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var obj = (TC.KeyValueMap)entity;
            base.ExportReferencedObjects(ctx, obj);

            // Subtype-only members are attached only when the target entity has the matching type.
            // For example, a ConnectWFJob filled on this object is ignored when exporting to a
            // KeyValueSP.
            if(obj is KeyValueWF KeyValueWF)
            {
                if (ExportReferenceHandling.ContainsKey(KeyValueWF.MemberSchema.ConnectWFJob))
                {
                    var exportInfo = ExportReferenceHandling[KeyValueWF.MemberSchema.ConnectWFJob];
                    // Mirrors the import rule: non-null info means a full object, and null info
                    // means a reference. Even when the info is non-null, a null ConnectWFJob
                    // leaves the entity untouched.
                    if (exportInfo != null)
                    {
                        if (this.ConnectWFJob != null)
                        {
                            // The change log is recorded before the value is set.
                            // exportInfo.LogAsReference decides whether the log entry holds the
                            // whole object or only its reference.
                            Services.SetChangeLogObject<KeyValueMap, JobBase>(this, KeyValueWF.MemberSchema.ConnectWFJob, this.ConnectWFJob, exportInfo.LogAsReference);
                            // IsCreating tells SetSingleObject whether the owning entity is new.
                            // The second type argument is the concrete entity type the job is
                            // written as, here JobConnectWorkflow.
                            Services.SetSingleObject<JobBase, JobConnectWorkflow>(ctx, this.ConnectWFJob, KeyValueWF, KeyValueWF.MemberSchema.ConnectWFJob, IsCreating(KeyValueWF), exportInfo);
                        }
                    }
                    else
                    {
                        // Reference-only path. It is taken when the export entry is null, and it
                        // uses ConnectWFJob_Ref, not the embedded object.
                        if (this.ConnectWFJob_Ref != null)
                        {
                            Services.SetChangeLogReference<KeyValueMap, JobBase.ReferenceObject>(this, KeyValueWF.MemberSchema.ConnectWFJob, this.ConnectWFJob_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobConnectWorkflow>(ctx, this.ConnectWFJob_Ref, KeyValueWF, KeyValueWF.MemberSchema.ConnectWFJob);
                        }
                    }
                }
            }
            if(obj is KeyValueSP KeyValueSP)
            {
                if (ExportReferenceHandling.ContainsKey(KeyValueSP.MemberSchema.SPJob))
                {
                    var exportInfo = ExportReferenceHandling[KeyValueSP.MemberSchema.SPJob];
                    if (exportInfo != null)
                    {
                        if (this.SPJob != null)
                        {
                            Services.SetChangeLogObject<KeyValueMap, JobBase>(this, KeyValueSP.MemberSchema.SPJob, this.SPJob, exportInfo.LogAsReference);
                            // Here the job is written as a JobSharePoint. Only this subtype block
                            // maps it to that type.
                            Services.SetSingleObject<JobBase, JobSharePoint>(ctx, this.SPJob, KeyValueSP, KeyValueSP.MemberSchema.SPJob, IsCreating(KeyValueSP), exportInfo);
                        }
                    }
                    else
                    {
                        if (this.SPJob_Ref != null)
                        {
                            Services.SetChangeLogReference<KeyValueMap, JobBase.ReferenceObject>(this, KeyValueSP.MemberSchema.SPJob, this.SPJob_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobSharePoint>(ctx, this.SPJob_Ref, KeyValueSP, KeyValueSP.MemberSchema.SPJob);
                        }
                    }
                }
            }
            // PGP options are attached only to KeyValuePGP entities.
            if(obj is KeyValuePGP KeyValuePGP)
            {
                if (ExportReferenceHandling.ContainsKey(KeyValuePGP.MemberSchema.PGPOptions))
                {
                    var exportInfo = ExportReferenceHandling[KeyValuePGP.MemberSchema.PGPOptions];
                    if (exportInfo != null)
                    {
                        if (this.PGPOptions != null)
                        {
                            Services.SetChangeLogObject<KeyValueMap, PGPExeOptions>(this, KeyValuePGP.MemberSchema.PGPOptions, this.PGPOptions, exportInfo.LogAsReference);
                            // The POCO PGPExeOptions is written as the entity type
                            // TC.PGPExeOptions.
                            Services.SetSingleObject<PGPExeOptions, TC.PGPExeOptions>(ctx, this.PGPOptions, KeyValuePGP, KeyValuePGP.MemberSchema.PGPOptions, IsCreating(KeyValuePGP), exportInfo);
                        }
                    }
                    else
                    {
                        if (this.PGPOptions_Ref != null)
                        {
                            Services.SetChangeLogReference<KeyValueMap, PGPExeOptions.ReferenceObject>(this, KeyValuePGP.MemberSchema.PGPOptions, this.PGPOptions_Ref);
                            Services.SetSingleReference<PGPExeOptions.ReferenceObject, TC.PGPExeOptions>(ctx, this.PGPOptions_Ref, KeyValuePGP, KeyValuePGP.MemberSchema.PGPOptions);
                        }
                    }
                }
            }
            // From here on the members exist on every KeyValueMap, so obj is used directly with no
            // type test.
            if (ExportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.Options))
            {
                var exportInfo = ExportReferenceHandling[TC.KeyValueMap.MemberSchema.Options];
                if (exportInfo != null)
                {
                    if (this.Options != null)
                    {
                        Services.SetChangeLogObject<KeyValueMap, ConvPDFOptions>(this, TC.KeyValueMap.MemberSchema.Options, this.Options, exportInfo.LogAsReference);
                        // Options are written as TC.ConvPDFOptions onto the entity.
                        Services.SetSingleObject<ConvPDFOptions, TC.ConvPDFOptions>(ctx, this.Options, obj, TC.KeyValueMap.MemberSchema.Options, IsCreating(obj), exportInfo);
                    }
                }
                else
                {
                    // A null export entry exports only Options_Ref, and it does so only when that
                    // reference was filled.
                    if (this.Options_Ref != null)
                    {
                        Services.SetChangeLogReference<KeyValueMap, ConvPDFOptions.ReferenceObject>(this, TC.KeyValueMap.MemberSchema.Options, this.Options_Ref);
                        Services.SetSingleReference<ConvPDFOptions.ReferenceObject, TC.ConvPDFOptions>(ctx, this.Options_Ref, obj, TC.KeyValueMap.MemberSchema.Options);
                    }
                }
            }
            if (ExportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.EP))
            {
                var exportInfo = ExportReferenceHandling[TC.KeyValueMap.MemberSchema.EP];
                if (exportInfo != null)
                {
                    if (this.EP != null)
                    {
                        Services.SetChangeLogObject<KeyValueMap, ExternalProgram>(this, TC.KeyValueMap.MemberSchema.EP, this.EP, exportInfo.LogAsReference);
                        // The external program is written as the entity type TC.EPCrypt, not a
                        // general program type.
                        Services.SetSingleObject<ExternalProgram, TC.EPCrypt>(ctx, this.EP, obj, TC.KeyValueMap.MemberSchema.EP, IsCreating(obj), exportInfo);
                    }
                }
                else
                {
                    if (this.EP_Ref != null)
                    {
                        Services.SetChangeLogReference<KeyValueMap, ExternalProgram.ReferenceObject>(this, TC.KeyValueMap.MemberSchema.EP, this.EP_Ref);
                        Services.SetSingleReference<ExternalProgram.ReferenceObject, TC.EPCrypt>(ctx, this.EP_Ref, obj, TC.KeyValueMap.MemberSchema.EP);
                    }
                }
            }
            // The archive index table is the last linked member attached to the entity.
            if (ExportReferenceHandling.ContainsKey(TC.KeyValueMap.MemberSchema.ArchiveIndexTable))
            {
                var exportInfo = ExportReferenceHandling[TC.KeyValueMap.MemberSchema.ArchiveIndexTable];
                if (exportInfo != null)
                {
                    if (this.ArchiveIndexTable != null)
                    {
                        Services.SetChangeLogObject<KeyValueMap, IndexTable>(this, TC.KeyValueMap.MemberSchema.ArchiveIndexTable, this.ArchiveIndexTable, exportInfo.LogAsReference);
                        Services.SetSingleObject<IndexTable, TC.IndexTable>(ctx, this.ArchiveIndexTable, obj, TC.KeyValueMap.MemberSchema.ArchiveIndexTable, IsCreating(obj), exportInfo);
                    }
                }
                else
                {
                    if (this.ArchiveIndexTable_Ref != null)
                    {
                        Services.SetChangeLogReference<KeyValueMap, IndexTable.ReferenceObject>(this, TC.KeyValueMap.MemberSchema.ArchiveIndexTable, this.ArchiveIndexTable_Ref);
                        Services.SetSingleReference<IndexTable.ReferenceObject, TC.IndexTable>(ctx, this.ArchiveIndexTable_Ref, obj, TC.KeyValueMap.MemberSchema.ArchiveIndexTable);
                    }
                }
            }
        }
        #endregion
        #region ReferenceObject
        /// <summary>
        /// Reference form of a KeyValueMap. It is used when another object points to one of these
        /// records without embedding it.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Adds nothing beyond the base fill. The cast still requires the entity to be a
            /// TC.KeyValueMap and throws otherwise.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var obj = (TC.KeyValueMap)e;
                base.FillAutomatically(obj);
            }
        }
        #endregion
    }
}
