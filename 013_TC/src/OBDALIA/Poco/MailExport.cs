/*
 * Maps a mail export settings record between the stored TC.MailExport entity and a
 * JSON-serialisable form, in both directions. FillAutomatically copies values from the entity, and
 * ExportToGeminiObject plus ExportReferencedObjects write them back. The ImportReferenceHandling
 * and ExportReferenceHandling dictionaries, inherited from the base class, decide per relation
 * whether a linked job or configuration travels as a full embedded object, as a reference-only
 * object, or not at all. ProtectAutomatically and UnprotectAutomatically reach only the embedded
 * objects those dictionaries select. Protected per-field ignore flags can leave out each scalar
 * setting in either direction.
 */
using TC;
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace OBDALIA.Poco
{
    using TC.Poco;
    using Newtonsoft.Json;

    using Services = MelvoRa.Gemini.Poco.Services;

    /// <summary>
    /// The settings record's fields map one-to-one onto the stored TC.MailExport entity. Each
    /// related job and configuration has a pair of members: the full object and a reference-only
    /// form.
    /// </summary>
    public class MailExport: SellenorDBEntityTC
    {
        /// <summary>
        /// The six settings are nullable, and NullValueHandling.Include makes Newtonsoft.Json write
        /// a null one as an explicit null instead of dropping it. Null here means no value was
        /// filled or supplied. ExportToGeminiObject relies on that: a null setting leaves the
        /// entity's current value alone rather than overwriting it.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public bool? ExportAttachments;
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public long? ExportBody;
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public long? ExportBodyExcerpt;
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public bool? ExportMail;
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public long? ExportTnefMail;
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public bool? ExportTnefProperties;

        /// <summary>
        /// Associated Bridge Job.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public JobBase BridgeJob;

        /// <summary>
        /// Associated Bridge Job.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public JobBase.ReferenceObject BridgeJob_Ref;

        /// <summary>
        /// Associated Bridge Configuration.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public BridgeConfiguration BridgeConfig;

        /// <summary>
        /// Associated Bridge Configuration.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public BridgeConfiguration.ReferenceObject BridgeConfig_Ref;

        /// <summary>
        /// Associated Archive Job.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public JobBase ArchiveJob;

        /// <summary>
        /// Associated Archive Job.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public JobBase.ReferenceObject ArchiveJob_Ref;

        /// <summary>
        /// Creation is never refused here, whatever the record holds. msg is always null and the
        /// result is always true.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            msg = null;
            return true;
        }

        /// <summary>
        /// Reads the entity into this record. Scalar settings are copied unless their Gemini2Poco
        /// ignore flag is set. Relations are read only when ImportReferenceHandling contains their
        /// member key. noid is passed unchanged to the base class and to every embedded fill.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException when e is not a TC.MailExport, before any
            // field has been touched.
            var entity = (global::TC.MailExport)e;
            // The base class fills its own members before this class fills the mail export
            // members, so anything here that depends on base state sees it already set.
            base.FillAutomatically(entity, noid);
            // Each ignore flag is false by default, so every setting is copied unless a subclass
            // or caller sets the flag, one at a time or through DeactivateAllGemini2Poco. When a
            // flag is set, the field keeps whatever value it already had.
            if (!ExportAttachments_Gemini2Poco_Ignore)
            {
                this.ExportAttachments = entity.ExportAttachments;
            }

            if (!ExportBody_Gemini2Poco_Ignore)
            {
                this.ExportBody = entity.ExportBody;
            }

            if (!ExportBodyExcerpt_Gemini2Poco_Ignore)
            {
                this.ExportBodyExcerpt = entity.ExportBodyExcerpt;
            }

            if (!ExportMail_Gemini2Poco_Ignore)
            {
                this.ExportMail = entity.ExportMail;
            }

            if (!ExportTnefMail_Gemini2Poco_Ignore)
            {
                this.ExportTnefMail = entity.ExportTnefMail;
            }

            if (!ExportTnefProperties_Gemini2Poco_Ignore)
            {
                this.ExportTnefProperties = entity.ExportTnefProperties;
            }

            // The value stored under a relation's key picks its form. A null value fills only
            // BridgeJob_Ref. A non-null value fills the full BridgeJob object and is passed on as
            // the handling for its nested members. A missing key, or an entity with no job
            // attached, leaves both members null.
            if (this.ImportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.BridgeJob))
            {
                // The entity exposes this relation as JobBridgeGenericEP, but it is mapped into
                // the general JobBase type, so both the bridge job and the archive job share one
                // record and reference type.
                global::TC.JobBridgeGenericEP BridgeJober = entity.BridgeJob;
                if (BridgeJober != null)
                {
                    var imIn = this.ImportReferenceHandling[global::TC.MailExport.MemberSchema.BridgeJob];
                    // Only one of the pair is written per fill. For example, a key mapped to null
                    // fills BridgeJob_Ref through Fill and leaves BridgeJob as it was.
                    if (imIn == null)
                    {
                        this.BridgeJob_Ref = new JobBase.ReferenceObject();
                        this.BridgeJob_Ref.Fill(BridgeJober);
                    }
                    else
                    {
                        // FillEmbedded gets the nested handling in imIn, which controls how deep
                        // the embedded job's own relations are read.
                        this.BridgeJob = new JobBase();
                        this.BridgeJob.FillEmbedded(BridgeJober, noid, imIn);
                    }
                }
            }

            // Same pattern as BridgeJob: the key decides whether the configuration is read at all,
            // and its value decides between the reference form and the embedded form.
            if (this.ImportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.BridgeConfig))
            {
                global::TC.BridgeConfiguration BridgeConfiger = entity.BridgeConfig;
                if (BridgeConfiger != null)
                {
                    var imIn = this.ImportReferenceHandling[global::TC.MailExport.MemberSchema.BridgeConfig];
                    if (imIn == null)
                    {
                        this.BridgeConfig_Ref = new BridgeConfiguration.ReferenceObject();
                        this.BridgeConfig_Ref.Fill(BridgeConfiger);
                    }
                    else
                    {
                        this.BridgeConfig = new BridgeConfiguration();
                        this.BridgeConfig.FillEmbedded(BridgeConfiger, noid, imIn);
                    }
                }
            }

            // Same pattern again for the archive job. The entity type is JobArchive, but the
            // record types are JobBase and JobBase.ReferenceObject.
            if (this.ImportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.ArchiveJob))
            {
                global::TC.JobArchive ArchiveJober = entity.ArchiveJob;
                if (ArchiveJober != null)
                {
                    var imIn = this.ImportReferenceHandling[global::TC.MailExport.MemberSchema.ArchiveJob];
                    if (imIn == null)
                    {
                        this.ArchiveJob_Ref = new JobBase.ReferenceObject();
                        this.ArchiveJob_Ref.Fill(ArchiveJober);
                    }
                    else
                    {
                        this.ArchiveJob = new JobBase();
                        this.ArchiveJob.FillEmbedded(ArchiveJober, noid, imIn);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the protector on to the embedded related objects only. Reference-only members are
        /// never protected. For each relation, an entry in ImportReferenceHandling takes
        /// precedence. ExportReferenceHandling is consulted only when the import dictionary lacks
        /// the key.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // Example: if import maps BridgeJob to null and export maps it to a non-null setting,
            // nothing is protected, because the import key exists and its null value marks the
            // reference form. The ?. operator skips the call when the embedded object was never
            // filled.
            if (this.ImportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.BridgeJob))
            {
                if (this.ImportReferenceHandling[global::TC.MailExport.MemberSchema.BridgeJob] != null)
                {
                    this.BridgeJob?.Protect(dataProtector);
                }
            }
            else
            {
                // This branch serves records whose relation is known only from the export
                // settings, such as one built for writing rather than read from an entity.
                if (this.ExportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.BridgeJob))
                {
                    if (this.ExportReferenceHandling[global::TC.MailExport.MemberSchema.BridgeJob] != null)
                    {
                        this.BridgeJob?.Protect(dataProtector);
                    }
                }
            }

            // The precedence is identical for the configuration, with import first and export only
            // as a fallback.
            if (this.ImportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.BridgeConfig))
            {
                if (this.ImportReferenceHandling[global::TC.MailExport.MemberSchema.BridgeConfig] != null)
                {
                    this.BridgeConfig?.Protect(dataProtector);
                }
            }
            else
            {
                if (this.ExportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.BridgeConfig))
                {
                    if (this.ExportReferenceHandling[global::TC.MailExport.MemberSchema.BridgeConfig] != null)
                    {
                        this.BridgeConfig?.Protect(dataProtector);
                    }
                }
            }

            // The precedence is identical for the archive job.
            if (this.ImportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.ArchiveJob))
            {
                if (this.ImportReferenceHandling[global::TC.MailExport.MemberSchema.ArchiveJob] != null)
                {
                    this.ArchiveJob?.Protect(dataProtector);
                }
            }
            else
            {
                if (this.ExportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.ArchiveJob))
                {
                    if (this.ExportReferenceHandling[global::TC.MailExport.MemberSchema.ArchiveJob] != null)
                    {
                        this.ArchiveJob?.Protect(dataProtector);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors ProtectAutomatically: the same dictionary precedence and the same null checks
        /// decide which embedded objects get Unprotect. Keeping the two methods' conditions in step
        /// means a value protected by one is unprotected by the other.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (this.ImportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.BridgeJob))
            {
                if (this.ImportReferenceHandling[global::TC.MailExport.MemberSchema.BridgeJob] != null)
                {
                    this.BridgeJob?.Unprotect(dataProtector);
                }
            }
            else
            {
                if (this.ExportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.BridgeJob))
                {
                    if (this.ExportReferenceHandling[global::TC.MailExport.MemberSchema.BridgeJob] != null)
                    {
                        this.BridgeJob?.Unprotect(dataProtector);
                    }
                }
            }

            // The configuration uses the same import-then-export choice as in
            // ProtectAutomatically.
            if (this.ImportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.BridgeConfig))
            {
                if (this.ImportReferenceHandling[global::TC.MailExport.MemberSchema.BridgeConfig] != null)
                {
                    this.BridgeConfig?.Unprotect(dataProtector);
                }
            }
            else
            {
                if (this.ExportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.BridgeConfig))
                {
                    if (this.ExportReferenceHandling[global::TC.MailExport.MemberSchema.BridgeConfig] != null)
                    {
                        this.BridgeConfig?.Unprotect(dataProtector);
                    }
                }
            }

            // The archive job uses the same import-then-export choice as in ProtectAutomatically.
            if (this.ImportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.ArchiveJob))
            {
                if (this.ImportReferenceHandling[global::TC.MailExport.MemberSchema.ArchiveJob] != null)
                {
                    this.ArchiveJob?.Unprotect(dataProtector);
                }
            }
            else
            {
                if (this.ExportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.ArchiveJob))
                {
                    if (this.ExportReferenceHandling[global::TC.MailExport.MemberSchema.ArchiveJob] != null)
                    {
                        this.ArchiveJob?.Unprotect(dataProtector);
                    }
                }
            }
        }

        #region Mapping Gemini -> Poco

        /// <summary>
        /// Not serialised, because of JsonIgnore. When true, FillAutomatically skips copying the
        /// matching setting from the entity.
        /// </summary>
        [JsonIgnore]
        protected bool ExportAttachments_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ExportBody_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ExportBodyExcerpt_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ExportMail_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ExportTnefMail_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ExportTnefProperties_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Turns on every Gemini2Poco ignore flag, so a later FillAutomatically copies no scalar
        /// setting and fills only base members and relations. No method here turns the flags back
        /// off.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            this.ExportAttachments_Gemini2Poco_Ignore = true;
            this.ExportBody_Gemini2Poco_Ignore = true;
            this.ExportBodyExcerpt_Gemini2Poco_Ignore = true;
            this.ExportMail_Gemini2Poco_Ignore = true;
            this.ExportTnefMail_Gemini2Poco_Ignore = true;
            this.ExportTnefProperties_Gemini2Poco_Ignore = true;
        }

        #endregion

        #region Mapping Poco -> Gemini

        /// <summary>
        /// Not serialised. When true, ExportToGeminiObject leaves the matching entity property
        /// untouched even if this record holds a value.
        /// </summary>
        [JsonIgnore]
        protected bool ExportAttachments_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ExportBody_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ExportBodyExcerpt_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ExportMail_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ExportTnefMail_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ExportTnefProperties_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Turns on every Poco2Gemini ignore flag, so ExportToGeminiObject then writes no scalar
        /// setting beyond what the base class writes.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            this.ExportAttachments_Poco2Gemini_Ignore = true;
            this.ExportBody_Poco2Gemini_Ignore = true;
            this.ExportBodyExcerpt_Poco2Gemini_Ignore = true;
            this.ExportMail_Poco2Gemini_Ignore = true;
            this.ExportTnefMail_Poco2Gemini_Ignore = true;
            this.ExportTnefProperties_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Writes the scalar settings onto the entity. The cast throws InvalidCastException when
        /// entity is not a TC.MailExport. Relations are not touched here; they are handled by
        /// ExportReferencedObjects.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var gemini = (global::TC.MailExport)entity;
            // The base class writes its own members first, before the mail export settings are
            // applied.
            base.ExportToGeminiObject(gemini);
            if (!this.ExportAttachments_Poco2Gemini_Ignore)
            {
                // A setting is written only when its flag is off and it holds a value. For
                // example, ExportBody null with its flag off leaves the entity's ExportBody
                // unchanged, while ExportBody 3 writes 3 through .Value.
                if (this.ExportAttachments != null)
                {
                    gemini.ExportAttachments = this.ExportAttachments.Value;
                }
            }

            if (!this.ExportBody_Poco2Gemini_Ignore)
            {
                if (this.ExportBody != null)
                {
                    gemini.ExportBody = this.ExportBody.Value;
                }
            }

            if (!this.ExportBodyExcerpt_Poco2Gemini_Ignore)
            {
                if (this.ExportBodyExcerpt != null)
                {
                    gemini.ExportBodyExcerpt = this.ExportBodyExcerpt.Value;
                }
            }

            if (!this.ExportMail_Poco2Gemini_Ignore)
            {
                if (this.ExportMail != null)
                {
                    gemini.ExportMail = this.ExportMail.Value;
                }
            }

            if (!this.ExportTnefMail_Poco2Gemini_Ignore)
            {
                if (this.ExportTnefMail != null)
                {
                    gemini.ExportTnefMail = this.ExportTnefMail.Value;
                }
            }

            if (!this.ExportTnefProperties_Poco2Gemini_Ignore)
            {
                if (this.ExportTnefProperties != null)
                {
                    gemini.ExportTnefProperties = this.ExportTnefProperties.Value;
                }
            }
        }

        /// <summary>
        /// Writes the three relations onto the entity through the shared Services helpers, each
        /// paired with a change-log call. A relation is handled only when ExportReferenceHandling
        /// has its key. A non-null setting uses the full object, and a null setting uses the _Ref
        /// member. If the chosen member is null, no call is made and the entity's relation is not
        /// changed here.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var gemini = (global::TC.MailExport)entity;
            // The base class handles its own references before the mail export relations are
            // processed.
            base.ExportReferencedObjects(ctx, gemini);
            if (this.ExportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.BridgeJob))
            {
                var imex = this.ExportReferenceHandling[global::TC.MailExport.MemberSchema.BridgeJob];
                // The setting selects which member of the pair is read. A full BridgeJob is
                // ignored when the setting is null, and BridgeJob_Ref is ignored when it is
                // non-null.
                if (imex != null)
                {
                    if (this.BridgeJob != null)
                    {
                        // The change log is recorded before the relation is set.
                        // imex.LogAsReference is passed on to decide how the embedded job appears
                        // in that log.
                        Services.SetChangeLogObject<global::OBDALIA.Poco.MailExport, global::TC.Poco.JobBase>(
                            this, 
                            global::TC.MailExport.MemberSchema.BridgeJob, 
                            this.BridgeJob, 
                            imex.LogAsReference);

                        // IsCreating(gemini) tells the helper whether the owning entity is new,
                        // and imex carries the nested handling for the embedded job's own
                        // relations.
                        Services.SetSingleObject<global::TC.Poco.JobBase, global::TC.JobBridgeGenericEP>(
                           ctx, 
                           this.BridgeJob, 
                           gemini, 
                           global::TC.MailExport.MemberSchema.BridgeJob, 
                           this.IsCreating(gemini),
                           imex);
                    }
                }
                else
                {
                    // With a null setting, only the reference form is exported. A record filled
                    // with a non-null import setting has only BridgeJob set, so its BridgeJob_Ref
                    // is null and nothing is written.
                    if (this.BridgeJob_Ref != null)
                    {
                        Services.SetChangeLogReference<global::OBDALIA.Poco.MailExport, global::TC.Poco.JobBase.ReferenceObject>(
                            this,
                            global::TC.MailExport.MemberSchema.BridgeJob, 
                            this.BridgeJob_Ref);

                        // The entity type argument JobBridgeGenericEP must match the declared type
                        // of the entity's BridgeJob member.
                        Services.SetSingleReference<global::TC.Poco.JobBase.ReferenceObject, global::TC.JobBridgeGenericEP>(
                           ctx, 
                           this.BridgeJob_Ref, 
                           gemini, 
                           global::TC.MailExport.MemberSchema.BridgeJob);
                    }
                }
            }

            // The configuration follows the same object-or-reference choice, using BridgeConfig
            // and BridgeConfig_Ref.
            if (this.ExportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.BridgeConfig))
            {
                var imex = this.ExportReferenceHandling[global::TC.MailExport.MemberSchema.BridgeConfig];
                if (imex != null)
                {
                    if (this.BridgeConfig != null)
                    {
                        Services.SetChangeLogObject<global::OBDALIA.Poco.MailExport, global::TC.Poco.BridgeConfiguration>(
                            this, 
                            global::TC.MailExport.MemberSchema.BridgeConfig, 
                            this.BridgeConfig, 
                            imex.LogAsReference);

                        Services.SetSingleObject<global::TC.Poco.BridgeConfiguration, global::TC.BridgeConfiguration>(
                           ctx, 
                           this.BridgeConfig, 
                           gemini, 
                           global::TC.MailExport.MemberSchema.BridgeConfig, 
                           this.IsCreating(gemini),
                           imex);
                    }
                }
                else
                {
                    if (this.BridgeConfig_Ref != null)
                    {
                        Services.SetChangeLogReference<global::OBDALIA.Poco.MailExport, global::TC.Poco.BridgeConfiguration.ReferenceObject>(
                            this,
                            global::TC.MailExport.MemberSchema.BridgeConfig, 
                            this.BridgeConfig_Ref);

                        Services.SetSingleReference<global::TC.Poco.BridgeConfiguration.ReferenceObject, global::TC.BridgeConfiguration>(
                           ctx, 
                           this.BridgeConfig_Ref, 
                           gemini, 
                           global::TC.MailExport.MemberSchema.BridgeConfig);
                    }
                }
            }

            // The archive job follows the same choice. The entity type argument is JobArchive,
            // although the record types are shared with the bridge job.
            if (this.ExportReferenceHandling.ContainsKey(global::TC.MailExport.MemberSchema.ArchiveJob))
            {
                var imex = this.ExportReferenceHandling[global::TC.MailExport.MemberSchema.ArchiveJob];
                if (imex != null)
                {
                    if (this.ArchiveJob != null)
                    {
                        Services.SetChangeLogObject<global::OBDALIA.Poco.MailExport, global::TC.Poco.JobBase>(
                            this, 
                            global::TC.MailExport.MemberSchema.ArchiveJob, 
                            this.ArchiveJob, 
                            imex.LogAsReference);

                        Services.SetSingleObject<global::TC.Poco.JobBase, global::TC.JobArchive>(
                           ctx, 
                           this.ArchiveJob, 
                           gemini, 
                           global::TC.MailExport.MemberSchema.ArchiveJob, 
                           this.IsCreating(gemini),
                           imex);
                    }
                }
                else
                {
                    if (this.ArchiveJob_Ref != null)
                    {
                        Services.SetChangeLogReference<global::OBDALIA.Poco.MailExport, global::TC.Poco.JobBase.ReferenceObject>(
                            this,
                            global::TC.MailExport.MemberSchema.ArchiveJob, 
                            this.ArchiveJob_Ref);

                        Services.SetSingleReference<global::TC.Poco.JobBase.ReferenceObject, global::TC.JobArchive>(
                           ctx, 
                           this.ArchiveJob_Ref, 
                           gemini, 
                           global::TC.MailExport.MemberSchema.ArchiveJob);
                    }
                }
            }
        }

        #endregion

        #region Reference Object for easy access

        /// <summary>
        /// Reference-only form of this record. The new modifier hides the base ReferenceObject
        /// type, so MailExport.ReferenceObject resolves here.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Adds no fields of its own. The cast makes a non-TC.MailExport entity throw
            /// InvalidCastException before the base fill runs.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var entity = (global::TC.MailExport) e;
                base.FillAutomatically(entity);
            }

        }

        #endregion

    }
}
