/*
 * Maps a chain entity to and from a JSON-serializable object. FillAutomatically copies Comment,
 * IsTemplate, the job list and, for three chain subtypes, the EWS scan configuration out of the
 * entity. ExportToGeminiObject and ExportReferencedObjects write those values back. For the EWS
 * configuration and the jobs, the ImportReferenceHandling and ExportReferenceHandling maps decide
 * per member: a non-null info entry means the member is embedded as a full object, a null entry
 * means it travels only as a reference object, and a missing key means it is left out.
 * ProtectAutomatically and UnprotectAutomatically run the data protector over the embedded forms
 * only.
 */
using System.Collections.Generic;

using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

using Newtonsoft.Json;


namespace TC.Poco
{
    /// <summary>
    /// Each member pair (EWSConfiguration with EWSConfiguration_Ref, Jobs with Jobs_Ref) holds the
    /// embedded form and the reference form of one member. Members left null are dropped from the
    /// JSON by NullValueHandling.Ignore.
    /// </summary>
    public class ChainBase : SellenorDBEntityTC
    {
        #region Members
        /// <summary>
        /// Embedded copy of the entity's EWS scan configuration, built by FillEmbedded when the
        /// import info for that member is non-null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EWSScanConfiguration EWSConfiguration;
        /// <summary>
        /// Reference-only form of the same configuration, built when the import info for the member
        /// is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EWSScanConfiguration.ReferenceObject EWSConfiguration_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Comment;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsTemplate;

        /// <summary>
        /// Embedded job copies; Jobs_Ref below holds the reference form. Both stay unset when the
        /// source entity has no jobs.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<JobBase> Jobs;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<JobBase.ReferenceObject> Jobs_Ref;
        #endregion


        /// <summary>
        /// Base runs first, so inherited members are filled before the chain-specific ones. The
        /// cast throws InvalidCastException if e is not a TC.ChainBase.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.ChainBase entity = (TC.ChainBase)e;
            base.FillAutomatically(entity, noid);

            // Export/Import EWS scan configuration

            if (entity is TC.ChainServerJob &&
                ImportReferenceHandling.ContainsKey(TC.ChainServerJob.MemberSchema.EWSConfiguration))
            {
                // The EWS configuration is read only from these three subtypes, each under its own
                // member key. A null configuration is skipped, so neither EWSConfiguration field
                // is set by this block.
                if (((TC.ChainServerJob)entity).EWSConfiguration != null)
                {
                    var importInfo = ImportReferenceHandling[
                        TC.ChainServerJob.MemberSchema.EWSConfiguration];

                    // A null info entry keeps the member as a reference. A non-null entry is
                    // passed to FillEmbedded along with noid to control how the nested object is
                    // copied.
                    if (importInfo == null)
                    {
                        EWSConfiguration_Ref = new EWSScanConfiguration.ReferenceObject();
                        EWSConfiguration_Ref.Fill(((TC.ChainServerJob)entity).EWSConfiguration);
                    }
                    else
                    {
                        EWSConfiguration = new EWSScanConfiguration();
                        EWSConfiguration.FillEmbedded(((TC.ChainServerJob)entity).EWSConfiguration, noid, importInfo);
                    }
                }
            }
            // Same handling for the ChainMasterSrvBef subtype, gated by its own member key in the
            // import map.
            if (entity is TC.ChainMasterSrvBef &&
                ImportReferenceHandling.ContainsKey(TC.ChainMasterSrvBef.MemberSchema.EWSConfiguration))
            {
                if (((TC.ChainMasterSrvBef)entity).EWSConfiguration != null)
                {
                    var importInfo = ImportReferenceHandling[
                        TC.ChainMasterSrvBef.MemberSchema.EWSConfiguration];

                    if (importInfo == null)
                    {
                        EWSConfiguration_Ref = new EWSScanConfiguration.ReferenceObject();
                        EWSConfiguration_Ref.Fill(((TC.ChainMasterSrvBef)entity).EWSConfiguration);
                    }
                    else
                    {
                        EWSConfiguration = new EWSScanConfiguration();
                        EWSConfiguration.FillEmbedded(((TC.ChainMasterSrvBef)entity).EWSConfiguration, noid, importInfo);
                    }
                }
            }
            // Same handling for the ChainMasterSrvAft subtype, gated by its own member key.
            if (entity is TC.ChainMasterSrvAft &&
                ImportReferenceHandling.ContainsKey(TC.ChainMasterSrvAft.MemberSchema.EWSConfiguration))
            {
                if (((TC.ChainMasterSrvAft)entity).EWSConfiguration != null)
                {
                    var importInfo = ImportReferenceHandling[
                        TC.ChainMasterSrvAft.MemberSchema.EWSConfiguration];

                    if (importInfo == null)
                    {
                        EWSConfiguration_Ref = new EWSScanConfiguration.ReferenceObject();
                        EWSConfiguration_Ref.Fill(((TC.ChainMasterSrvAft)entity).EWSConfiguration);
                    }
                    else
                    {
                        EWSConfiguration = new EWSScanConfiguration();
                        EWSConfiguration.FillEmbedded(((TC.ChainMasterSrvAft)entity).EWSConfiguration, noid, importInfo);
                    }
                }
            }


            // Scalar fields are copied unless the matching Gemini2Poco ignore flag is set. After
            // DeactivateAllGemini2Poco, both stay null unless a subclass clears a flag again.
            if (!Comment_Gemini2Poco_Ignore) Comment = entity.Comment;
            if (!IsTemplate_Gemini2Poco_Ignore) IsTemplate = entity.IsTemplate;

            // Jobs are copied only when the import map names the member; otherwise both job lists
            // keep their current value.
            if (ImportReferenceHandling.ContainsKey(TC.ChainBase.MemberSchema.Jobs))
            {
                var entities = entity.Jobs;
                // entity.Jobs is read without a null check, so it must be a list. An empty list
                // builds neither Jobs nor Jobs_Ref.
                if (entities.Count > 0)
                {
                    var importInfo = ImportReferenceHandling[TC.ChainBase.MemberSchema.Jobs];
                    // With null info, each job becomes a reference object; otherwise each is
                    // embedded through FillEmbedded with the same info. Three source jobs give
                    // three entries, in source order, in whichever list is built.
                    if (importInfo == null)
                    {
                        Jobs_Ref = new List<JobBase.ReferenceObject>();
                        foreach (var e_Jobs in entities)
                        {
                            var item = new JobBase.ReferenceObject();
                            item.Fill(e_Jobs);
                            Jobs_Ref.Add(item);
                        }
                    }
                    else
                    {
                        Jobs = new List<JobBase>();
                        foreach (var e_Jobs in entities)
                        {
                            var item = new JobBase();
                            item.FillEmbedded(e_Jobs, noid, importInfo);
                            Jobs.Add(item);
                        }

                    }
                }
            }
        }


        /// <summary>
        /// For each member key the import map takes precedence: if it contains the key, the export
        /// map is not consulted, even when the import entry is null. Only a non-null entry in the
        /// deciding map leads to Protect. Reference forms are not passed to the protector here.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.ChainServerJob.MemberSchema.EWSConfiguration))
            {
                if (ImportReferenceHandling[TC.ChainServerJob.MemberSchema.EWSConfiguration] != null)
                {
                    // The null-conditional call skips a missing configuration instead of throwing.
                    EWSConfiguration?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.ChainServerJob.MemberSchema.EWSConfiguration) &&
                        ExportReferenceHandling[TC.ChainServerJob.MemberSchema.EWSConfiguration] != null)
            {
                EWSConfiguration?.Protect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(TC.ChainMasterSrvBef.MemberSchema.EWSConfiguration))
            {
                if (ImportReferenceHandling[TC.ChainMasterSrvBef.MemberSchema.EWSConfiguration] != null)
                {
                    EWSConfiguration?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.ChainMasterSrvBef.MemberSchema.EWSConfiguration) &&
                        ExportReferenceHandling[TC.ChainMasterSrvBef.MemberSchema.EWSConfiguration] != null)
            {
                EWSConfiguration?.Protect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(TC.ChainMasterSrvAft.MemberSchema.EWSConfiguration))
            {
                if (ImportReferenceHandling[TC.ChainMasterSrvAft.MemberSchema.EWSConfiguration] != null)
                {
                    EWSConfiguration?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.ChainMasterSrvAft.MemberSchema.EWSConfiguration) &&
                        ExportReferenceHandling[TC.ChainMasterSrvAft.MemberSchema.EWSConfiguration] != null)
            {
                EWSConfiguration?.Protect(dataProtector);
            }

            // Without a job list there is nothing embedded to protect. Null entries inside the
            // list are skipped by item?.
            if (Jobs != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.ChainBase.MemberSchema.Jobs))
                {
                    if (ImportReferenceHandling[TC.ChainBase.MemberSchema.Jobs] != null)
                    {
                        foreach (var item in Jobs)
                        {
                            item?.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.ChainBase.MemberSchema.Jobs) &&
                            ExportReferenceHandling[TC.ChainBase.MemberSchema.Jobs] != null)
                {
                    foreach (var item in Jobs)
                    {
                        item?.Protect(dataProtector);
                    }
                }
            }
        }


        /// <summary>
        /// Mirrors ProtectAutomatically with the same key precedence and gating, calling Unprotect
        /// on the embedded members only.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.ChainServerJob.MemberSchema.EWSConfiguration))
            {
                if (ImportReferenceHandling[TC.ChainServerJob.MemberSchema.EWSConfiguration] != null)
                {
                    EWSConfiguration?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.ChainServerJob.MemberSchema.EWSConfiguration) &&
                        ExportReferenceHandling[TC.ChainServerJob.MemberSchema.EWSConfiguration] != null)
            {
                EWSConfiguration?.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(TC.ChainMasterSrvBef.MemberSchema.EWSConfiguration))
            {
                if (ImportReferenceHandling[TC.ChainMasterSrvBef.MemberSchema.EWSConfiguration] != null)
                {
                    EWSConfiguration?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.ChainMasterSrvBef.MemberSchema.EWSConfiguration) &&
                        ExportReferenceHandling[TC.ChainMasterSrvBef.MemberSchema.EWSConfiguration] != null)
            {
                EWSConfiguration?.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(TC.ChainMasterSrvAft.MemberSchema.EWSConfiguration))
            {
                if (ImportReferenceHandling[TC.ChainMasterSrvAft.MemberSchema.EWSConfiguration] != null)
                {
                    EWSConfiguration?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.ChainMasterSrvAft.MemberSchema.EWSConfiguration) &&
                        ExportReferenceHandling[TC.ChainMasterSrvAft.MemberSchema.EWSConfiguration] != null)
            {
                EWSConfiguration?.Unprotect(dataProtector);
            }

            // Jobs are unprotected one by one only when the deciding map entry is non-null; null
            // list items are skipped.
            if (Jobs != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.ChainBase.MemberSchema.Jobs))
                {
                    if (ImportReferenceHandling[TC.ChainBase.MemberSchema.Jobs] != null)
                    {
                        foreach (var item in Jobs)
                        {
                            item?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.ChainBase.MemberSchema.Jobs) &&
                            ExportReferenceHandling[TC.ChainBase.MemberSchema.Jobs] != null)
                {
                    foreach (var item in Jobs)
                    {
                        item?.Unprotect(dataProtector);
                    }
                }
            }
        }


        #region Property Ignore Support
        /// <summary>
        /// The flags are excluded from JSON, so they act as per-instance settings. They default to
        /// false, so every field is copied until a subclass changes them.
        /// </summary>
        [JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool IsTemplate_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Turns off every Gemini2Poco copy at once. A subclass can then clear single flags to
        /// re-enable just the fields it needs.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            Comment_Gemini2Poco_Ignore = true;
            IsTemplate_Gemini2Poco_Ignore = true;
        }
        [JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool IsTemplate_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Same switch for the export direction, read by ExportToGeminiObject.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            Comment_Poco2Gemini_Ignore = true;
            IsTemplate_Poco2Gemini_Ignore = true;
        }
        #endregion


        /// <summary>
        /// Base members are written first. A null value or a set ignore flag leaves the entity's
        /// current value in place, so a null IsTemplate does not reset the flag; the bool cast is
        /// reached only after the null check.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.ChainBase e = (TC.ChainBase)entity;

            base.ExportToGeminiObject(e);

            if (!Comment_Poco2Gemini_Ignore && Comment != null) e.Comment = Comment;
            if (!IsTemplate_Poco2Gemini_Ignore && IsTemplate != null) e.IsTemplate = (bool)IsTemplate;
        }


        /// <summary>
        /// Uses the export map: a non-null info entry pushes the embedded object with IsCreating(e)
        /// and the info, and a null entry links the reference object. Each change is logged through
        /// SetChangeLogObject or SetChangeLogReference before the matching set call.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.ChainBase e = (TC.ChainBase)entity;

            base.ExportReferencedObjects(ctx, e);


            // Export EWS scan configuration

            if (e is TC.ChainServerJob &&
                ExportReferenceHandling.ContainsKey(TC.ChainServerJob.MemberSchema.EWSConfiguration))
            {
                var exportInfo = ExportReferenceHandling[TC.ChainServerJob.MemberSchema.EWSConfiguration];
                if (exportInfo != null)
                {
                    // If the form chosen by the export info is null, nothing is written for this
                    // member, even if the other form is set.
                    if (EWSConfiguration != null)
                    {
                        Services.SetChangeLogObject(this,
                            TC.ChainServerJob.MemberSchema.EWSConfiguration,
                            EWSConfiguration, exportInfo.LogAsReference);
                        Services.SetSingleObject<EWSScanConfiguration, TC.EWSScanConfiguration>(ctx, EWSConfiguration, (TC.ChainServerJob)e, TC.ChainServerJob.MemberSchema.EWSConfiguration, IsCreating(e), exportInfo);
                    }
                }
                else
                {
                    if (EWSConfiguration_Ref != null)
                    {
                        Services.SetChangeLogReference(this,
                            TC.ChainServerJob.MemberSchema.EWSConfiguration,
                            EWSConfiguration_Ref);
                        Services.SetSingleReference<EWSScanConfiguration.ReferenceObject, TC.EWSScanConfiguration>(ctx, EWSConfiguration_Ref, (TC.ChainServerJob)e, TC.ChainServerJob.MemberSchema.EWSConfiguration);
                    }
                }
            }

            // Same export path for the ChainMasterSrvBef subtype under its own member key.
            if (e is TC.ChainMasterSrvBef &&
                ExportReferenceHandling.ContainsKey(TC.ChainMasterSrvBef.MemberSchema.EWSConfiguration))
            {
                var exportInfo = ExportReferenceHandling[TC.ChainMasterSrvBef.MemberSchema.EWSConfiguration];
                if (exportInfo != null)
                {
                    if (EWSConfiguration != null)
                    {
                        Services.SetChangeLogObject(this,
                            TC.ChainMasterSrvBef.MemberSchema.EWSConfiguration,
                            EWSConfiguration, exportInfo.LogAsReference);
                        Services.SetSingleObject<EWSScanConfiguration, TC.EWSScanConfiguration>(ctx, EWSConfiguration, (TC.ChainMasterSrvBef)e, TC.ChainMasterSrvBef.MemberSchema.EWSConfiguration, IsCreating(e), exportInfo);
                    }
                }
                else
                {
                    if (EWSConfiguration_Ref != null)
                    {
                        Services.SetChangeLogReference(this,
                            TC.ChainMasterSrvBef.MemberSchema.EWSConfiguration,
                            EWSConfiguration_Ref);
                        Services.SetSingleReference<EWSScanConfiguration.ReferenceObject, TC.EWSScanConfiguration>(ctx, EWSConfiguration_Ref, (TC.ChainMasterSrvBef)e, TC.ChainMasterSrvBef.MemberSchema.EWSConfiguration);
                    }
                }
            }

            // Same export path for the ChainMasterSrvAft subtype under its own member key.
            if (e is TC.ChainMasterSrvAft &&
                ExportReferenceHandling.ContainsKey(TC.ChainMasterSrvAft.MemberSchema.EWSConfiguration))
            {
                var exportInfo = ExportReferenceHandling[TC.ChainMasterSrvAft.MemberSchema.EWSConfiguration];
                if (exportInfo != null)
                {
                    if (EWSConfiguration != null)
                    {
                        Services.SetChangeLogObject(this,
                            TC.ChainMasterSrvAft.MemberSchema.EWSConfiguration,
                            EWSConfiguration, exportInfo.LogAsReference);
                        Services.SetSingleObject<EWSScanConfiguration, TC.EWSScanConfiguration>(ctx, EWSConfiguration, (TC.ChainMasterSrvAft)e, TC.ChainMasterSrvAft.MemberSchema.EWSConfiguration, IsCreating(e), exportInfo);
                    }
                }
                else
                {
                    if (EWSConfiguration_Ref != null)
                    {
                        Services.SetChangeLogReference(this,
                            TC.ChainMasterSrvAft.MemberSchema.EWSConfiguration,
                            EWSConfiguration_Ref);
                        Services.SetSingleReference<EWSScanConfiguration.ReferenceObject, TC.EWSScanConfiguration>(ctx, EWSConfiguration_Ref, (TC.ChainMasterSrvAft)e, TC.ChainMasterSrvAft.MemberSchema.EWSConfiguration);
                    }
                }
            }


            // Export list of jobs

            if (ExportReferenceHandling.ContainsKey(TC.ChainBase.MemberSchema.Jobs))
            {
                // A non-null entry sends the whole Jobs list through SetMultiObject; for example,
                // two embedded jobs are both handed over in one call.
                var exportInfo = ExportReferenceHandling[TC.ChainBase.MemberSchema.Jobs];
                if (exportInfo != null)
                {
                    if (Jobs != null)
                    {
                        Services.SetChangeLogObject(this,
                            TC.ChainBase.MemberSchema.Jobs,
                            Jobs, exportInfo.LogAsReference);

                        Services.SetMultiObject<JobBase, TC.JobBase>(ctx, Jobs, e, TC.ChainBase.MemberSchema.Jobs, IsCreating(e), exportInfo);

                        return;
                    }
                }
                else
                {
                    // With null info, the Jobs_Ref entries are linked by reference; a null
                    // Jobs_Ref writes nothing for this member.
                    if (Jobs_Ref != null)
                    {
                        Services.SetChangeLogReference(this,
                            TC.ChainBase.MemberSchema.Jobs,
                            Jobs_Ref);

                        Services.SetMultiReference<JobBase.ReferenceObject, TC.JobBase>(ctx, Jobs_Ref, e, TC.ChainBase.MemberSchema.Jobs);
                    }
                }
            }
        }



        /// <summary>
        /// Reference form of a chain; new hides the inherited nested ReferenceObject type name.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Base fills first, so the DisplayName assignment below replaces whatever the base
            /// set.
            /// </summary>
            protected override void FillManually(SellenorDBEntity entity)
            {
                base.FillManually(entity);
                DisplayName = entity.ClassName; // force class (db type) to be the display name
            }


            /// <summary>
            /// Only casts and delegates; the cast throws InvalidCastException for an entity that is
            /// not a chain.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.ChainBase entity = (TC.ChainBase)e;

                base.FillAutomatically(entity);
            }
        }
    }
}
