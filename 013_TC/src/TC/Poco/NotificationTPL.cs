/*
 * Maps a notification template entity from the TC model to a JSON-serializable transfer object and
 * back. FillAutomatically copies scalar fields and, for each related member listed in
 * ImportReferenceHandling, fills either reference objects or embedded copies. FillManually adds
 * job references found through the entity's actions and the tenant override state. On the way
 * back, ExportToGeminiObject writes non-null scalars onto the entity, ExportReferencedObjects
 * writes the related members listed in ExportReferenceHandling, and BeforeExportToGeminiObject
 * makes sure an override entity exists. PrepareForOverride narrows an export to the override
 * alone, and the Protect/Unprotect pair runs a data protector over embedded objects.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini.Poco;
using MemberSchema = TC.NotificationTPL.MemberSchema;

namespace TC.Poco
{
    using OBDALIA.Poco;
    /// <summary>
    /// Transfer object for TC.NotificationTPL; the entity type has the same name, so entity types
    /// are written fully qualified throughout. Related members come in pairs: the plain field holds
    /// embedded objects and the _Ref field holds reference objects, and FillAutomatically fills at
    /// most one of the two for any member.
    /// </summary>
    public class NotificationTPL : SellenorDBEntityTC, IOverridable
    {
        /// <summary>
        /// Set by FillAutomatically only when the entity is an AdminNotificationTPL; otherwise it
        /// is not assigned there, and NullValueHandling.Ignore leaves a null value out of the JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? AdminNotificationType;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Subject;
        /// <summary>
        /// Subject and Body can be replaced with the tenant override's text in FillManually, so
        /// after a fill they may differ from the entity's own Subject and Body.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Body;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Comment;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? NotificationType;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? JobType;
        /// <summary>
        /// Nullable so that a missing JSON value leaves the entity's AllowOverride untouched on
        /// export; BeforeExportToGeminiObject checks the entity's AllowOverride, not this field.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? AllowOverride;
        /// <summary>
        /// Within this class only FillManually assigns it; Newtonsoft.Json can still set the
        /// private setter on deserialization because of the JsonProperty attribute. Null means no
        /// override was seen, while false or true is copied to the override entity's Enabled flag
        /// in BeforeExportToGeminiObject.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? OverrideEnabled { get; private set; }
        /// <summary>
        /// Modification date of the tenant override, converted with Services.GetPocoDateTime; it is
        /// set whenever the entity has an override, even when the override text is not applied.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastModDateOverride { get; private set; }
        /// <summary>
        /// Each _Ref list is built with ReferenceObject.Fill and exported with SetMultiReference;
        /// the list beside it is built with FillEmbedded and exported with SetMultiObject.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ActionBase> Actions;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ActionBase.ReferenceObject> Actions_Ref;
        /// <summary>
        /// Single related member: on import a null entity value, not an empty count, leaves both
        /// ToolDom and ToolDom_Ref null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolDomain ToolDom;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolDomain.ReferenceObject ToolDom_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<LocationSummary> LocationSummary;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<LocationSummary.ReferenceObject> LocationSummary_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<SummaryBase> SummaryBase;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<SummaryBase.ReferenceObject> SummaryBase_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ReviewOptions> ReviewOptionsBlock;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ReviewOptions.ReferenceObject> ReviewOptionsBlock_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ReviewOptions> ReviewOptionsRelease;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ReviewOptions.ReferenceObject> ReviewOptionsRelease_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ReviewOptions> ReviewOptionsInsert;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ReviewOptions.ReferenceObject> ReviewOptionsInsert_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<NotifImageTxtGen> GeneratedImages;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<NotifImageTxtGen.ReferenceObject> GeneratedImages_Ref;
        /// <summary>
        /// The tenant override, exported as a NotificationTplOverride entity. PrepareForOverride
        /// makes this the only member exported, with containment info, so in that mode the embedded
        /// Override is written rather than Override_Ref.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TenantOverride Override;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TenantOverride.ReferenceObject Override_Ref;
        /// <summary>
        /// Uses the same ActionBase types and the same ActionNotification entity type as Actions,
        /// but under its own schema key, so the two lists are filled and exported independently.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ActionBase> NotificationActions;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ActionBase.ReferenceObject> NotificationActions_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<PwdMgmt> PasswordManagementConfigs;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<PwdMgmt.ReferenceObject> PasswordManagementConfigs_Ref;

        /// <summary>
        /// Rebuilt on each FillManually from the jobs reachable through the entity's actions.
        /// JobReferenceComparer decides equality, so references it treats as equal are kept once.
        /// DefaultValueHandling.Ignore drops the set from the JSON while it is null.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public HashSet<JobBase.ReferenceObject> Jobs { get; set; }
        /// <summary>
        /// Assigned only through PrepareForOverride and read in FillManually, so it must be set
        /// before the fill to change how the override text is applied. Null keeps the default: the
        /// override text is used only when the stored override is enabled.
        /// </summary>
        protected OverrideOption? OverrideOption { get; set; }

        /// <summary>
        /// Puts the object into override-only export mode. Afterwards ExportToGeminiObject writes
        /// no scalar fields and ExportReferencedObjects handles only the Override member. Call it
        /// before FillManually if the option should also affect the fill.
        /// </summary>
        public void PrepareForOverride(OverrideOption? overrideOption = null)
        {
            OverrideOption = overrideOption;

            // Sets every Poco2Gemini ignore flag, so ExportToGeminiObject skips Subject, Body and
            // all the other scalars even when they hold values.
            DeactivateAllPoco2Gemini();

            // Removes every other member entry. Each block in ExportReferencedObjects starts with
            // ContainsKey, so a member without an entry is not written at all.
            ExportReferenceHandling.Clear();

            // A non-null export info sends Override down the embedded SetSingleObject path. It
            // also makes ProtectAutomatically and UnprotectAutomatically process Override, as long
            // as ImportReferenceHandling has no Override key.
            ExportReferenceHandling[MemberSchema.Override] = MelvoRa.Gemini.Poco.ExportInfo.CreateContainment();
        }

        /// <summary>
        /// Adds what FillAutomatically does not: job references derived from the entity's actions
        /// and the tenant override state. Casts e to TC.NotificationTPL, so an entity of any other
        /// type throws InvalidCastException.
        /// </summary>
        protected override void FillManually(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            base.FillManually(e, noid);

            // A fresh set on every call, so repeated fills do not keep jobs collected from an
            // earlier entity.
            Jobs = new HashSet<JobBase.ReferenceObject>(new JobReferenceComparer());

            TC.NotificationTPL nt = (TC.NotificationTPL)e;
            // Reads the entity's Actions directly, whatever ImportReferenceHandling says, so Jobs
            // is filled even when the Actions member itself is not imported.
            if (nt.Actions.Any())
            {
                // Each action's job comes from GetJobForAction, null jobs are dropped, and the
                // rest become reference objects. For example, actions whose jobs are J1, none and
                // J2 give two reference objects, or one if JobReferenceComparer treats J1 and J2
                // as equal.
                foreach (JobBase.ReferenceObject ref1 in
                    nt.Actions.Select(a => a.GetJobForAction()).Where(a => a != null).Select(CreateReferenceObject))
                {
                    Jobs.Add(ref1);
                }
            }

            // With no override, OverrideEnabled and LastModDateOverride stay null and Subject and
            // Body are not replaced. BeforeExportToGeminiObject then leaves the override's Enabled
            // flag alone.
            if (nt.Override == null)
                return;

            // Set to false before the option check, so a caller that chose a non-data option still
            // sees that an override exists, but it counts as off.
            OverrideEnabled = false;
            // The date is taken before the option check, so it is available in every mode whenever
            // an override exists.
            LastModDateOverride = MelvoRa.Gemini.Poco.Services.GetPocoDateTime(nt.Override.LastModDate);

            // Any option other than OverrideData stops here, leaving OverrideEnabled false and the
            // template text unchanged; a null option falls through to the check below.
            if (OverrideOption.HasValue && OverrideOption != TC.Poco.OverrideOption.OverrideData)
                return;

            // True when the stored override is enabled, or when OverrideData is requested,
            // whatever the stored flag says. Trace: option null and Enabled false gives false;
            // option null and Enabled true gives true; option OverrideData and Enabled false gives
            // true.
            OverrideEnabled = nt.Override.Enabled || OverrideOption.GetValueOrDefault() == TC.Poco.OverrideOption.OverrideData;
            // A false result stops here, so Subject and Body keep whatever values they already
            // hold.
            if (!OverrideEnabled.GetValueOrDefault())
                return;

            // Only Subject and Body come from the override; DisplayName, Comment and the other
            // scalars keep the template's values.
            Subject = nt.Override.Subject;
            Body = nt.Override.Body;
        }

        /// <summary>
        /// Turns a job entity into its reference form for the Jobs set; a null job gives null
        /// instead of an empty reference object.
        /// </summary>
        private JobBase.ReferenceObject CreateReferenceObject(TC.JobBase job)
        {
            if (job == null)
                return null;

            JobBase.ReferenceObject referenceObject = new JobBase.ReferenceObject();
            referenceObject.Fill(job);
            return referenceObject;
        }

        /// <summary>
        /// Works on the entity before export and, apart from the base call, reads only
        /// OverrideEnabled from this object. Only a master entity whose own AllowOverride is true
        /// is touched; for any other entity nothing happens beyond the base call.
        /// </summary>
        public override void BeforeExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            base.BeforeExportToGeminiObject(entity);
            TC.NotificationTPL notificationTpl;
            // The assignment inside the condition binds notificationTpl to the cast result.
            // Because of the && order, AllowOverride is read only when IsMasterEntity passed and
            // the cast gave a non-null template.
            if (MelvoRa.Gemini.SellenorDBEntityExtensions.IsMasterEntity(entity) && (notificationTpl = entity as TC.NotificationTPL) != null && notificationTpl.AllowOverride)
            {
                if (notificationTpl.Override == null)
                {
                    // Creates the missing override in the template's own DBContext and registers
                    // it there with UpdateEntity, so the Enabled write below always has an
                    // override to work on.
                    NotificationTplOverride notificationTplOverride = Services.CreateEntity<NotificationTplOverride>(notificationTpl.DBContext);
                    notificationTpl.Override = notificationTplOverride;
                    notificationTpl.DBContext.UpdateEntity(notificationTplOverride);
                }

                // The Enabled write runs inside a KeepModificationDate scope bound to the
                // override; the using block disposes that scope when it exits, including when the
                // write throws.
                using (new MelvoRa.Gemini.SellenorDBEntity.KeepModificationDate(notificationTpl.Override))
                {
                    // Only a value set by FillManually or read from JSON changes Enabled. A null
                    // OverrideEnabled leaves the stored flag as it is, for example on an object
                    // filled from a template that had no override.
                    if (OverrideEnabled.HasValue)
                        notificationTpl.Override.Enabled = OverrideEnabled.GetValueOrDefault();
                }
            }
        }

        /// <summary>
        /// Copies each scalar field unless its Gemini2Poco ignore flag is set, then each related
        /// member that has an ImportReferenceHandling entry. For a listed member, null import info
        /// gives reference objects in the _Ref field, and non-null info gives embedded copies via
        /// FillEmbedded, with noid and the info passed along. Unlisted members, empty collections
        /// and null single values leave both fields of the pair null.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            // Casts first so the base fill and every read below use the typed entity; an entity of
            // the wrong type throws here.
            TC.NotificationTPL notificationTPL = (TC.NotificationTPL)e;
            base.FillAutomatically(notificationTPL, noid);
            AdminNotificationTPL adminNotificationTpl;
            // AdminNotificationType exists only on AdminNotificationTPL, so for a plain template
            // it is skipped and not assigned.
            if ((adminNotificationTpl = notificationTPL as AdminNotificationTPL) != null && !AdminNotificationType_Gemini2Poco_Ignore)
                AdminNotificationType = adminNotificationTpl.AdminNotificationType;
            // DeactivateAllGemini2Poco sets all eight scalar flags at once; after that, this
            // method fills only related members.
            if (!Subject_Gemini2Poco_Ignore)
                Subject = notificationTPL.Subject;
            if (!Body_Gemini2Poco_Ignore)
                Body = notificationTPL.Body;
            if (!DisplayName_Gemini2Poco_Ignore)
                DisplayName = notificationTPL.DisplayName;
            if (!Comment_Gemini2Poco_Ignore)
                Comment = notificationTPL.Comment;
            if (!NotificationType_Gemini2Poco_Ignore)
                NotificationType = notificationTPL.NotificationType;
            if (!JobType_Gemini2Poco_Ignore)
                JobType = notificationTPL.JobType;
            if (!AllowOverride_Gemini2Poco_Ignore)
                AllowOverride = notificationTPL.AllowOverride;
            // ContainsKey decides whether the member is imported at all; the value stored under
            // the key then picks reference or embedded form.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Actions))
            {
                var actionNotificationsTemp = notificationTPL.Actions;
                // An empty collection leaves Actions and Actions_Ref null rather than an empty
                // list. Nothing is then serialized, and ExportReferencedObjects skips the member
                // on the way back.
                if (actionNotificationsTemp.Count != 0)
                {
                    var importInfo = ImportReferenceHandling[MemberSchema.Actions];
                    // Null info means reference form: each action is filled with
                    // ReferenceObject.Fill, and the embedded Actions list stays null.
                    if (importInfo == null)
                    {
                        Actions_Ref = new List<ActionBase.ReferenceObject>();
                        foreach (var obj in actionNotificationsTemp)
                        {
                            var pocoObj = new ActionBase.ReferenceObject();
                            pocoObj.Fill(obj);
                            Actions_Ref.Add(pocoObj);
                        }
                    }
                    else
                    {
                        // Non-null info means embedded form: each ActionBase gets its entity
                        // together with this member's noid flag and import info.
                        Actions = new List<ActionBase>();
                        foreach (var obj in actionNotificationsTemp)
                        {
                            var pocoObj = new ActionBase();
                            pocoObj.FillEmbedded(obj, noid, importInfo);
                            Actions.Add(pocoObj);
                        }
                    }
                }
            }
            // ToolDom is a single member, so a null entity value, not an empty count, skips it.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.ToolDom))
            {
                var toolDomainObj = notificationTPL.ToolDom;
                if (toolDomainObj != null)
                {
                    var importInfo = ImportReferenceHandling[MemberSchema.ToolDom];
                    if (importInfo == null)
                    {
                        ToolDom_Ref = new ToolDomain.ReferenceObject();
                        ToolDom_Ref.Fill(toolDomainObj);
                    }
                    else
                    {
                        ToolDom = new ToolDomain();
                        ToolDom.FillEmbedded(toolDomainObj, noid, importInfo);
                    }
                }
            }
            // The same reference-or-embedded choice as for Actions, applied to LocationSummary.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.LocationSummary))
            {
                var locationSummarysTemp = notificationTPL.LocationSummary;
                if (locationSummarysTemp.Count != 0)
                {
                    var importInfo = ImportReferenceHandling[MemberSchema.LocationSummary];
                    if (importInfo == null)
                    {
                        LocationSummary_Ref = new List<LocationSummary.ReferenceObject>();
                        foreach (var obj in locationSummarysTemp)
                        {
                            var pocoObj = new LocationSummary.ReferenceObject();
                            pocoObj.Fill(obj);
                            LocationSummary_Ref.Add(pocoObj);
                        }
                    }
                    else
                    {
                        LocationSummary = new List<LocationSummary>();
                        foreach (var obj in locationSummarysTemp)
                        {
                            var pocoObj = new LocationSummary();
                            pocoObj.FillEmbedded(obj, noid, importInfo);
                            LocationSummary.Add(pocoObj);
                        }
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(MemberSchema.SummaryBase))
            {
                var summaryBasesTemp = notificationTPL.SummaryBase;
                if (summaryBasesTemp.Count != 0)
                {
                    var importInfo = ImportReferenceHandling[MemberSchema.SummaryBase];
                    if (importInfo == null)
                    {
                        SummaryBase_Ref = new List<SummaryBase.ReferenceObject>();
                        foreach (var obj in summaryBasesTemp)
                        {
                            var pocoObj = new SummaryBase.ReferenceObject();
                            pocoObj.Fill(obj);
                            SummaryBase_Ref.Add(pocoObj);
                        }
                    }
                    else
                    {
                        SummaryBase = new List<SummaryBase>();
                        foreach (var obj in summaryBasesTemp)
                        {
                            var pocoObj = new SummaryBase();
                            pocoObj.FillEmbedded(obj, noid, importInfo);
                            SummaryBase.Add(pocoObj);
                        }
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsBlock))
            {
                // The three ReviewOptions members share element types, but each has its own schema
                // key and its own pair of fields, so Block, Release and Insert can be imported in
                // different forms.
                var reviewOptionssTemp = notificationTPL.ReviewOptionsBlock;
                if (reviewOptionssTemp.Count != 0)
                {
                    var importInfo = ImportReferenceHandling[MemberSchema.ReviewOptionsBlock];
                    if (importInfo == null)
                    {
                        ReviewOptionsBlock_Ref = new List<ReviewOptions.ReferenceObject>();
                        foreach (var obj in reviewOptionssTemp)
                        {
                            var pocoObj = new ReviewOptions.ReferenceObject();
                            pocoObj.Fill(obj);
                            ReviewOptionsBlock_Ref.Add(pocoObj);
                        }
                    }
                    else
                    {
                        ReviewOptionsBlock = new List<ReviewOptions>();
                        foreach (var obj in reviewOptionssTemp)
                        {
                            var pocoObj = new ReviewOptions();
                            pocoObj.FillEmbedded(obj, noid, importInfo);
                            ReviewOptionsBlock.Add(pocoObj);
                        }
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsRelease))
            {
                var reviewOptionssTemp = notificationTPL.ReviewOptionsRelease;
                if (reviewOptionssTemp.Count != 0)
                {
                    var importInfo = ImportReferenceHandling[MemberSchema.ReviewOptionsRelease];
                    if (importInfo == null)
                    {
                        ReviewOptionsRelease_Ref = new List<ReviewOptions.ReferenceObject>();
                        foreach (var obj in reviewOptionssTemp)
                        {
                            var pocoObj = new ReviewOptions.ReferenceObject();
                            pocoObj.Fill(obj);
                            ReviewOptionsRelease_Ref.Add(pocoObj);
                        }
                    }
                    else
                    {
                        ReviewOptionsRelease = new List<ReviewOptions>();
                        foreach (var obj in reviewOptionssTemp)
                        {
                            var pocoObj = new ReviewOptions();
                            pocoObj.FillEmbedded(obj, noid, importInfo);
                            ReviewOptionsRelease.Add(pocoObj);
                        }
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsInsert))
            {
                var reviewOptionssTemp = notificationTPL.ReviewOptionsInsert;
                if (reviewOptionssTemp.Count != 0)
                {
                    var importInfo = ImportReferenceHandling[MemberSchema.ReviewOptionsInsert];
                    if (importInfo == null)
                    {
                        ReviewOptionsInsert_Ref = new List<ReviewOptions.ReferenceObject>();
                        foreach (var obj in reviewOptionssTemp)
                        {
                            var pocoObj = new ReviewOptions.ReferenceObject();
                            pocoObj.Fill(obj);
                            ReviewOptionsInsert_Ref.Add(pocoObj);
                        }
                    }
                    else
                    {
                        ReviewOptionsInsert = new List<ReviewOptions>();
                        foreach (var obj in reviewOptionssTemp)
                        {
                            var pocoObj = new ReviewOptions();
                            pocoObj.FillEmbedded(obj, noid, importInfo);
                            ReviewOptionsInsert.Add(pocoObj);
                        }
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(MemberSchema.GeneratedImages))
            {
                var notifImageTxtGensTemp = notificationTPL.GeneratedImages;
                if (notifImageTxtGensTemp.Count != 0)
                {
                    var importInfo = ImportReferenceHandling[MemberSchema.GeneratedImages];
                    if (importInfo == null)
                    {
                        GeneratedImages_Ref = new List<NotifImageTxtGen.ReferenceObject>();
                        foreach (var obj in notifImageTxtGensTemp)
                        {
                            var pocoObj = new NotifImageTxtGen.ReferenceObject();
                            pocoObj.Fill(obj);
                            GeneratedImages_Ref.Add(pocoObj);
                        }
                    }
                    else
                    {
                        GeneratedImages = new List<NotifImageTxtGen>();
                        foreach (var obj in notifImageTxtGensTemp)
                        {
                            var pocoObj = new NotifImageTxtGen();
                            pocoObj.FillEmbedded(obj, noid, importInfo);
                            GeneratedImages.Add(pocoObj);
                        }
                    }
                }
            }
            // Override follows the single-member pattern. PrepareForOverride changes only the
            // export entries, so whether Override is filled here still depends on
            // ImportReferenceHandling.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Override))
            {
                var notificationTplOverrideObj = notificationTPL.Override;
                if (notificationTplOverrideObj != null)
                {
                    var importInfo = ImportReferenceHandling[MemberSchema.Override];
                    if (importInfo == null)
                    {
                        Override_Ref = new TenantOverride.ReferenceObject();
                        Override_Ref.Fill(notificationTplOverrideObj);
                    }
                    else
                    {
                        Override = new TenantOverride();
                        Override.FillEmbedded(notificationTplOverrideObj, noid, importInfo);
                    }
                }
            }
            // Reads the entity's NotificationActions collection, which is separate from Actions
            // even though both map to ActionBase.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.NotificationActions))
            {
                var actionNotificationsTemp = notificationTPL.NotificationActions;
                if (actionNotificationsTemp.Count != 0)
                {
                    var importInfo = ImportReferenceHandling[MemberSchema.NotificationActions];
                    if (importInfo == null)
                    {
                        NotificationActions_Ref = new List<ActionBase.ReferenceObject>();
                        foreach (var obj in actionNotificationsTemp)
                        {
                            var pocoObj = new ActionBase.ReferenceObject();
                            pocoObj.Fill(obj);
                            NotificationActions_Ref.Add(pocoObj);
                        }
                    }
                    else
                    {
                        NotificationActions = new List<ActionBase>();
                        foreach (var obj in actionNotificationsTemp)
                        {
                            var pocoObj = new ActionBase();
                            pocoObj.FillEmbedded(obj, noid, importInfo);
                            NotificationActions.Add(pocoObj);
                        }
                    }
                }
            }
            // PasswordManagementConfigs follows the same count check and the same
            // reference-or-embedded choice as the other list members.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.PasswordManagementConfigs))
            {
                var pwdMgmtsTemp = notificationTPL.PasswordManagementConfigs;
                if (pwdMgmtsTemp.Count != 0)
                {
                    var importInfo = ImportReferenceHandling[MemberSchema.PasswordManagementConfigs];
                    if (importInfo == null)
                    {
                        PasswordManagementConfigs_Ref = new List<PwdMgmt.ReferenceObject>();
                        foreach (var obj in pwdMgmtsTemp)
                        {
                            var pocoObj = new PwdMgmt.ReferenceObject();
                            pocoObj.Fill(obj);
                            PasswordManagementConfigs_Ref.Add(pocoObj);
                        }
                    }
                    else
                    {
                        PasswordManagementConfigs = new List<PwdMgmt>();
                        foreach (var obj in pwdMgmtsTemp)
                        {
                            var pocoObj = new PwdMgmt();
                            pocoObj.FillEmbedded(obj, noid, importInfo);
                            PasswordManagementConfigs.Add(pocoObj);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the data protector over embedded objects only; reference objects are never passed
        /// to it. For each member the import entry takes precedence: if ImportReferenceHandling has
        /// the key, its value decides, and ExportReferenceHandling is checked only when the import
        /// key is absent. Trace: an import key with null info means nothing is protected, even if
        /// export info is non-null; no import key plus non-null export info means every non-null
        /// element is protected.
        /// </summary>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            // A null list is skipped before any lookup, and the ?. call skips null elements inside
            // the list.
            if (Actions != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.Actions))
                {
                    if (ImportReferenceHandling[MemberSchema.Actions] != null)
                    {
                        foreach (var obj in Actions)
                        {
                            obj?.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.Actions) && ExportReferenceHandling[MemberSchema.Actions] != null)
                {
                    foreach (var obj in Actions)
                    {
                        obj?.Protect(dataProtector);
                    }
                }
            }
            // Single members have no outer null check; the ?. call handles a null ToolDom instead.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.ToolDom))
            {
                if (ImportReferenceHandling[MemberSchema.ToolDom] != null)
                {
                    ToolDom?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(MemberSchema.ToolDom) && ExportReferenceHandling[MemberSchema.ToolDom] != null)
            {
                ToolDom?.Protect(dataProtector);
            }
            if (LocationSummary != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.LocationSummary))
                {
                    if (ImportReferenceHandling[MemberSchema.LocationSummary] != null)
                    {
                        foreach (var obj in LocationSummary)
                        {
                            obj?.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.LocationSummary) && ExportReferenceHandling[MemberSchema.LocationSummary] != null)
                {
                    foreach (var obj in LocationSummary)
                    {
                        obj?.Protect(dataProtector);
                    }
                }
            }
            if (SummaryBase != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.SummaryBase))
                {
                    if (ImportReferenceHandling[MemberSchema.SummaryBase] != null)
                    {
                        foreach (var obj in SummaryBase)
                        {
                            obj?.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.SummaryBase) && ExportReferenceHandling[MemberSchema.SummaryBase] != null)
                {
                    foreach (var obj in SummaryBase)
                    {
                        obj?.Protect(dataProtector);
                    }
                }
            }
            if (ReviewOptionsBlock != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsBlock))
                {
                    if (ImportReferenceHandling[MemberSchema.ReviewOptionsBlock] != null)
                    {
                        foreach (var obj in ReviewOptionsBlock)
                        {
                            obj?.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsBlock) && ExportReferenceHandling[MemberSchema.ReviewOptionsBlock] != null)
                {
                    foreach (var obj in ReviewOptionsBlock)
                    {
                        obj?.Protect(dataProtector);
                    }
                }
            }
            if (ReviewOptionsRelease != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsRelease))
                {
                    if (ImportReferenceHandling[MemberSchema.ReviewOptionsRelease] != null)
                    {
                        foreach (var obj in ReviewOptionsRelease)
                        {
                            obj?.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsRelease) && ExportReferenceHandling[MemberSchema.ReviewOptionsRelease] != null)
                {
                    foreach (var obj in ReviewOptionsRelease)
                    {
                        obj?.Protect(dataProtector);
                    }
                }
            }
            if (ReviewOptionsInsert != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsInsert))
                {
                    if (ImportReferenceHandling[MemberSchema.ReviewOptionsInsert] != null)
                    {
                        foreach (var obj in ReviewOptionsInsert)
                        {
                            obj?.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsInsert) && ExportReferenceHandling[MemberSchema.ReviewOptionsInsert] != null)
                {
                    foreach (var obj in ReviewOptionsInsert)
                    {
                        obj?.Protect(dataProtector);
                    }
                }
            }
            if (GeneratedImages != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.GeneratedImages))
                {
                    if (ImportReferenceHandling[MemberSchema.GeneratedImages] != null)
                    {
                        foreach (var obj in GeneratedImages)
                        {
                            obj?.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.GeneratedImages) && ExportReferenceHandling[MemberSchema.GeneratedImages] != null)
                {
                    foreach (var obj in GeneratedImages)
                    {
                        obj?.Protect(dataProtector);
                    }
                }
            }
            // In PrepareForOverride mode, Override is protected through the export branch, because
            // that mode stores non-null export info for it, provided no import key for Override
            // exists.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Override))
            {
                if (ImportReferenceHandling[MemberSchema.Override] != null)
                {
                    Override?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(MemberSchema.Override) && ExportReferenceHandling[MemberSchema.Override] != null)
            {
                Override?.Protect(dataProtector);
            }
            if (NotificationActions != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.NotificationActions))
                {
                    if (ImportReferenceHandling[MemberSchema.NotificationActions] != null)
                    {
                        foreach (var obj in NotificationActions)
                        {
                            obj?.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.NotificationActions) && ExportReferenceHandling[MemberSchema.NotificationActions] != null)
                {
                    foreach (var obj in NotificationActions)
                    {
                        obj?.Protect(dataProtector);
                    }
                }
            }
            if (PasswordManagementConfigs != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.PasswordManagementConfigs))
                {
                    if (ImportReferenceHandling[MemberSchema.PasswordManagementConfigs] != null)
                    {
                        foreach (var obj in PasswordManagementConfigs)
                        {
                            obj?.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.PasswordManagementConfigs) && ExportReferenceHandling[MemberSchema.PasswordManagementConfigs] != null)
                {
                    foreach (var obj in PasswordManagementConfigs)
                    {
                        obj?.Protect(dataProtector);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors ProtectAutomatically with Unprotect: the same members, the same
        /// import-before-export precedence and the same null handling. A member added to one method
        /// needs the same conditions in the other, or data protected on one side will not be
        /// unprotected on the other.
        /// </summary>
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            if (Actions != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.Actions))
                {
                    if (ImportReferenceHandling[MemberSchema.Actions] != null)
                    {
                        foreach (var obj in Actions)
                        {
                            obj?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.Actions) && ExportReferenceHandling[MemberSchema.Actions] != null)
                {
                    foreach (var obj in Actions)
                    {
                        obj?.Unprotect(dataProtector);
                    }
                }
            }
            // Like Protect, ToolDom relies on the ?. call rather than an outer null check.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.ToolDom))
            {
                if (ImportReferenceHandling[MemberSchema.ToolDom] != null)
                {
                    ToolDom?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(MemberSchema.ToolDom) && ExportReferenceHandling[MemberSchema.ToolDom] != null)
            {
                ToolDom?.Unprotect(dataProtector);
            }
            if (LocationSummary != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.LocationSummary))
                {
                    if (ImportReferenceHandling[MemberSchema.LocationSummary] != null)
                    {
                        foreach (var obj in LocationSummary)
                        {
                            obj?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.LocationSummary) && ExportReferenceHandling[MemberSchema.LocationSummary] != null)
                {
                    foreach (var obj in LocationSummary)
                    {
                        obj?.Unprotect(dataProtector);
                    }
                }
            }
            if (SummaryBase != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.SummaryBase))
                {
                    if (ImportReferenceHandling[MemberSchema.SummaryBase] != null)
                    {
                        foreach (var obj in SummaryBase)
                        {
                            obj?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.SummaryBase) && ExportReferenceHandling[MemberSchema.SummaryBase] != null)
                {
                    foreach (var obj in SummaryBase)
                    {
                        obj?.Unprotect(dataProtector);
                    }
                }
            }
            if (ReviewOptionsBlock != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsBlock))
                {
                    if (ImportReferenceHandling[MemberSchema.ReviewOptionsBlock] != null)
                    {
                        foreach (var obj in ReviewOptionsBlock)
                        {
                            obj?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsBlock) && ExportReferenceHandling[MemberSchema.ReviewOptionsBlock] != null)
                {
                    foreach (var obj in ReviewOptionsBlock)
                    {
                        obj?.Unprotect(dataProtector);
                    }
                }
            }
            if (ReviewOptionsRelease != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsRelease))
                {
                    if (ImportReferenceHandling[MemberSchema.ReviewOptionsRelease] != null)
                    {
                        foreach (var obj in ReviewOptionsRelease)
                        {
                            obj?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsRelease) && ExportReferenceHandling[MemberSchema.ReviewOptionsRelease] != null)
                {
                    foreach (var obj in ReviewOptionsRelease)
                    {
                        obj?.Unprotect(dataProtector);
                    }
                }
            }
            if (ReviewOptionsInsert != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsInsert))
                {
                    if (ImportReferenceHandling[MemberSchema.ReviewOptionsInsert] != null)
                    {
                        foreach (var obj in ReviewOptionsInsert)
                        {
                            obj?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsInsert) && ExportReferenceHandling[MemberSchema.ReviewOptionsInsert] != null)
                {
                    foreach (var obj in ReviewOptionsInsert)
                    {
                        obj?.Unprotect(dataProtector);
                    }
                }
            }
            if (GeneratedImages != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.GeneratedImages))
                {
                    if (ImportReferenceHandling[MemberSchema.GeneratedImages] != null)
                    {
                        foreach (var obj in GeneratedImages)
                        {
                            obj?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.GeneratedImages) && ExportReferenceHandling[MemberSchema.GeneratedImages] != null)
                {
                    foreach (var obj in GeneratedImages)
                    {
                        obj?.Unprotect(dataProtector);
                    }
                }
            }
            // Override is unprotected under the same conditions that ProtectAutomatically uses to
            // protect it.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Override))
            {
                if (ImportReferenceHandling[MemberSchema.Override] != null)
                {
                    Override?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(MemberSchema.Override) && ExportReferenceHandling[MemberSchema.Override] != null)
            {
                Override?.Unprotect(dataProtector);
            }
            if (NotificationActions != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.NotificationActions))
                {
                    if (ImportReferenceHandling[MemberSchema.NotificationActions] != null)
                    {
                        foreach (var obj in NotificationActions)
                        {
                            obj?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.NotificationActions) && ExportReferenceHandling[MemberSchema.NotificationActions] != null)
                {
                    foreach (var obj in NotificationActions)
                    {
                        obj?.Unprotect(dataProtector);
                    }
                }
            }
            if (PasswordManagementConfigs != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.PasswordManagementConfigs))
                {
                    if (ImportReferenceHandling[MemberSchema.PasswordManagementConfigs] != null)
                    {
                        foreach (var obj in PasswordManagementConfigs)
                        {
                            obj?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.PasswordManagementConfigs) && ExportReferenceHandling[MemberSchema.PasswordManagementConfigs] != null)
                {
                    foreach (var obj in PasswordManagementConfigs)
                    {
                        obj?.Unprotect(dataProtector);
                    }
                }
            }
        }

        #region Gemini2Poco and Poco2Gemini

        /// <summary>
        /// When a flag is true, FillAutomatically leaves the matching field unchanged instead of
        /// copying it from the entity. JsonIgnore keeps the flags out of the JSON, so they are not
        /// carried along with the serialized object.
        /// </summary>
        [JsonIgnore]
        protected bool AdminNotificationType_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Subject_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Body_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool NotificationType_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool JobType_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool AllowOverride_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets all eight Gemini2Poco flags, so a later FillAutomatically copies no scalar fields;
        /// nothing in this class sets them back to false.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            AdminNotificationType_Gemini2Poco_Ignore = true;
            Subject_Gemini2Poco_Ignore = true;
            Body_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            NotificationType_Gemini2Poco_Ignore = true;
            JobType_Gemini2Poco_Ignore = true;
            AllowOverride_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// When a flag is true, ExportToGeminiObject does not write the matching field onto the
        /// entity, even if the field holds a value.
        /// </summary>
        [JsonIgnore]
        protected bool AdminNotificationType_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Subject_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Body_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool NotificationType_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool JobType_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool AllowOverride_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Called by PrepareForOverride. Nothing in this class clears these flags, so override-only
        /// export mode lasts for the rest of the object's lifetime.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            AdminNotificationType_Poco2Gemini_Ignore = true;
            Subject_Poco2Gemini_Ignore = true;
            Body_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
            NotificationType_Poco2Gemini_Ignore = true;
            JobType_Poco2Gemini_Ignore = true;
            AllowOverride_Poco2Gemini_Ignore = true;
        }

        #endregion

        /// <summary>
        /// Writes scalar fields onto the entity. A field is written only when its Poco2Gemini flag
        /// is clear and it holds a value, so a null string or an empty nullable leaves the entity's
        /// value unchanged. A string therefore cannot be cleared to null this way, although an
        /// empty string is written.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            // Casts before the base call, so the base export and the writes below use the same
            // typed entity.
            TC.NotificationTPL notificationTPL = (TC.NotificationTPL)entity;
            base.ExportToGeminiObject(notificationTPL);
            AdminNotificationTPL adminNotificationTpl;
            // Written only to an AdminNotificationTPL; for a plain template the value is dropped.
            if ((adminNotificationTpl = notificationTPL as AdminNotificationTPL) != null && !AdminNotificationType_Poco2Gemini_Ignore && AdminNotificationType.HasValue)
                adminNotificationTpl.AdminNotificationType = AdminNotificationType.Value;
            if (!Subject_Poco2Gemini_Ignore && Subject != null)
                notificationTPL.Subject = Subject;
            if (!Body_Poco2Gemini_Ignore && Body != null)
                notificationTPL.Body = Body;
            if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
                notificationTPL.DisplayName = DisplayName;
            if (!Comment_Poco2Gemini_Ignore && Comment != null)
                notificationTPL.Comment = Comment;
            if (!NotificationType_Poco2Gemini_Ignore && NotificationType.HasValue)
                notificationTPL.NotificationType = NotificationType.Value;
            if (!JobType_Poco2Gemini_Ignore && JobType.HasValue)
                notificationTPL.JobType = JobType.Value;
            // AllowOverride is written here, while BeforeExportToGeminiObject reads the entity's
            // AllowOverride, so which value it sees depends on which of the two runs first.
            if (!AllowOverride_Poco2Gemini_Ignore && AllowOverride.HasValue)
                notificationTPL.AllowOverride = AllowOverride.Value;
        }

        /// <summary>
        /// Writes only the related members that have an ExportReferenceHandling entry. Non-null
        /// export info sends the embedded field through SetMultiObject or SetSingleObject, with
        /// IsCreating telling whether the entity is new. Null info sends the _Ref field through
        /// SetMultiReference or SetSingleReference. On each path a change-log call comes before the
        /// write, and a null field in the chosen form skips the member entirely rather than
        /// clearing it.
        /// </summary>
        public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            TC.NotificationTPL notificationTPL = (TC.NotificationTPL)entity;
            base.ExportReferencedObjects(ctx, notificationTPL);
            if (ExportReferenceHandling.ContainsKey(MemberSchema.Actions))
            {
                var exportInfo = ExportReferenceHandling[MemberSchema.Actions];
                // Non-null info picks the embedded Actions list; Actions_Ref is ignored on this
                // path even if it is filled.
                if (exportInfo != null)
                {
                    if (Actions != null)
                    {
                        // The change log gets the embedded list together with
                        // exportInfo.LogAsReference before the objects are written.
                        Services.SetChangeLogObject(this, MemberSchema.Actions, Actions, exportInfo.LogAsReference);
                        // The second type argument is the entity type: ActionBase transfer objects
                        // map to ActionNotification entities.
                        Services.SetMultiObject<ActionBase, ActionNotification>(ctx, Actions, notificationTPL, MemberSchema.Actions, IsCreating(notificationTPL), exportInfo);
                    }
                }
                else if (Actions_Ref != null)
                {
                    // Reference path: the change log gets the reference list, then
                    // SetMultiReference writes it under the same key.
                    Services.SetChangeLogReference(this, MemberSchema.Actions, Actions_Ref);
                    Services.SetMultiReference<ActionBase.ReferenceObject, ActionNotification>(ctx, Actions_Ref, notificationTPL, MemberSchema.Actions);
                }
            }
            if (ExportReferenceHandling.ContainsKey(MemberSchema.ToolDom))
            {
                var exportInfo = ExportReferenceHandling[MemberSchema.ToolDom];
                if (exportInfo != null)
                {
                    if (ToolDom != null)
                    {
                        Services.SetChangeLogObject(this, MemberSchema.ToolDom, ToolDom, exportInfo.LogAsReference);
                        // Single members use SetSingleObject and SetSingleReference instead of the
                        // Multi variants.
                        Services.SetSingleObject<ToolDomain, TC.ToolDomain>(ctx, ToolDom, notificationTPL, MemberSchema.ToolDom, IsCreating(notificationTPL), exportInfo);
                    }
                }
                else if (ToolDom_Ref != null)
                {
                    Services.SetChangeLogReference(this, MemberSchema.ToolDom, ToolDom_Ref);
                    Services.SetSingleReference<ToolDomain.ReferenceObject, TC.ToolDomain>(ctx, ToolDom_Ref, notificationTPL, MemberSchema.ToolDom);
                }
            }
            if (ExportReferenceHandling.ContainsKey(MemberSchema.LocationSummary))
            {
                var exportInfo = ExportReferenceHandling[MemberSchema.LocationSummary];
                if (exportInfo != null)
                {
                    if (LocationSummary != null)
                    {
                        Services.SetChangeLogObject(this, MemberSchema.LocationSummary, LocationSummary, exportInfo.LogAsReference);
                        Services.SetMultiObject<LocationSummary, TC.LocationSummary>(ctx, LocationSummary, notificationTPL, MemberSchema.LocationSummary, IsCreating(notificationTPL), exportInfo);
                    }
                }
                else if (LocationSummary_Ref != null)
                {
                    Services.SetChangeLogReference(this, MemberSchema.LocationSummary, LocationSummary_Ref);
                    Services.SetMultiReference<LocationSummary.ReferenceObject, TC.LocationSummary>(ctx, LocationSummary_Ref, notificationTPL, MemberSchema.LocationSummary);
                }
            }
            if (ExportReferenceHandling.ContainsKey(MemberSchema.SummaryBase))
            {
                var exportInfo = ExportReferenceHandling[MemberSchema.SummaryBase];
                if (exportInfo != null)
                {
                    if (SummaryBase != null)
                    {
                        Services.SetChangeLogObject(this, MemberSchema.SummaryBase, SummaryBase, exportInfo.LogAsReference);
                        Services.SetMultiObject<SummaryBase, TC.SummaryBase>(ctx, SummaryBase, notificationTPL, MemberSchema.SummaryBase, IsCreating(notificationTPL), exportInfo);
                    }
                }
                else if (SummaryBase_Ref != null)
                {
                    Services.SetChangeLogReference(this, MemberSchema.SummaryBase, SummaryBase_Ref);
                    Services.SetMultiReference<SummaryBase.ReferenceObject, TC.SummaryBase>(ctx, SummaryBase_Ref, notificationTPL, MemberSchema.SummaryBase);
                }
            }
            if (ExportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsBlock))
            {
                var exportInfo = ExportReferenceHandling[MemberSchema.ReviewOptionsBlock];
                if (exportInfo != null)
                {
                    if (ReviewOptionsBlock != null)
                    {
                        Services.SetChangeLogObject(this, MemberSchema.ReviewOptionsBlock, ReviewOptionsBlock, exportInfo.LogAsReference);
                        Services.SetMultiObject<ReviewOptions, TC.ReviewOptions>(ctx, ReviewOptionsBlock, notificationTPL, MemberSchema.ReviewOptionsBlock, IsCreating(notificationTPL), exportInfo);
                    }
                }
                else if (ReviewOptionsBlock_Ref != null)
                {
                    Services.SetChangeLogReference(this, MemberSchema.ReviewOptionsBlock, ReviewOptionsBlock_Ref);
                    Services.SetMultiReference<ReviewOptions.ReferenceObject, TC.ReviewOptions>(ctx, ReviewOptionsBlock_Ref, notificationTPL, MemberSchema.ReviewOptionsBlock);
                }
            }
            if (ExportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsRelease))
            {
                var exportInfo = ExportReferenceHandling[MemberSchema.ReviewOptionsRelease];
                if (exportInfo != null)
                {
                    if (ReviewOptionsRelease != null)
                    {
                        Services.SetChangeLogObject(this, MemberSchema.ReviewOptionsRelease, ReviewOptionsRelease, exportInfo.LogAsReference);
                        Services.SetMultiObject<ReviewOptions, TC.ReviewOptions>(ctx, ReviewOptionsRelease, notificationTPL, MemberSchema.ReviewOptionsRelease, IsCreating(notificationTPL), exportInfo);
                    }
                }
                else if (ReviewOptionsRelease_Ref != null)
                {
                    Services.SetChangeLogReference(this, MemberSchema.ReviewOptionsRelease, ReviewOptionsRelease_Ref);
                    Services.SetMultiReference<ReviewOptions.ReferenceObject, TC.ReviewOptions>(ctx, ReviewOptionsRelease_Ref, notificationTPL, MemberSchema.ReviewOptionsRelease);
                }
            }
            if (ExportReferenceHandling.ContainsKey(MemberSchema.ReviewOptionsInsert))
            {
                var exportInfo = ExportReferenceHandling[MemberSchema.ReviewOptionsInsert];
                if (exportInfo != null)
                {
                    if (ReviewOptionsInsert != null)
                    {
                        Services.SetChangeLogObject(this, MemberSchema.ReviewOptionsInsert, ReviewOptionsInsert, exportInfo.LogAsReference);
                        Services.SetMultiObject<ReviewOptions, TC.ReviewOptions>(ctx, ReviewOptionsInsert, notificationTPL, MemberSchema.ReviewOptionsInsert, IsCreating(notificationTPL), exportInfo);
                    }
                }
                else if (ReviewOptionsInsert_Ref != null)
                {
                    Services.SetChangeLogReference(this, MemberSchema.ReviewOptionsInsert, ReviewOptionsInsert_Ref);
                    Services.SetMultiReference<ReviewOptions.ReferenceObject, TC.ReviewOptions>(ctx, ReviewOptionsInsert_Ref, notificationTPL, MemberSchema.ReviewOptionsInsert);
                }
            }
            if (ExportReferenceHandling.ContainsKey(MemberSchema.GeneratedImages))
            {
                var exportInfo = ExportReferenceHandling[MemberSchema.GeneratedImages];
                if (exportInfo != null)
                {
                    if (GeneratedImages != null)
                    {
                        Services.SetChangeLogObject(this, MemberSchema.GeneratedImages, GeneratedImages, exportInfo.LogAsReference);
                        Services.SetMultiObject<NotifImageTxtGen, TC.NotifImageTxtGen>(ctx, GeneratedImages, notificationTPL, MemberSchema.GeneratedImages, IsCreating(notificationTPL), exportInfo);
                    }
                }
                else if (GeneratedImages_Ref != null)
                {
                    Services.SetChangeLogReference(this, MemberSchema.GeneratedImages, GeneratedImages_Ref);
                    Services.SetMultiReference<NotifImageTxtGen.ReferenceObject, TC.NotifImageTxtGen>(ctx, GeneratedImages_Ref, notificationTPL, MemberSchema.GeneratedImages);
                }
            }
            // In PrepareForOverride mode this is the only block that runs, and its containment
            // info takes it down the embedded Override path.
            if (ExportReferenceHandling.ContainsKey(MemberSchema.Override))
            {
                var exportInfo = ExportReferenceHandling[MemberSchema.Override];
                if (exportInfo != null)
                {
                    if (Override != null)
                    {
                        Services.SetChangeLogObject(this, MemberSchema.Override, Override, exportInfo.LogAsReference);
                        // TenantOverride transfer objects map to NotificationTplOverride entities,
                        // the same type BeforeExportToGeminiObject creates when the template has
                        // no override.
                        Services.SetSingleObject<TenantOverride, NotificationTplOverride>(ctx, Override, notificationTPL, MemberSchema.Override, IsCreating(notificationTPL), exportInfo);
                    }
                }
                else if (Override_Ref != null)
                {
                    Services.SetChangeLogReference(this, MemberSchema.Override, Override_Ref);
                    Services.SetSingleReference<TenantOverride.ReferenceObject, NotificationTplOverride>(ctx, Override_Ref, notificationTPL, MemberSchema.Override);
                }
            }
            // NotificationActions uses the same ActionNotification entity type as Actions but its
            // own key, so both lists can be written in one export.
            if (ExportReferenceHandling.ContainsKey(MemberSchema.NotificationActions))
            {
                var exportInfo = ExportReferenceHandling[MemberSchema.NotificationActions];
                if (exportInfo != null)
                {
                    if (NotificationActions != null)
                    {
                        Services.SetChangeLogObject(this, MemberSchema.NotificationActions, NotificationActions, exportInfo.LogAsReference);
                        Services.SetMultiObject<ActionBase, ActionNotification>(ctx, NotificationActions, notificationTPL, MemberSchema.NotificationActions, IsCreating(notificationTPL), exportInfo);
                    }
                }
                else if (NotificationActions_Ref != null)
                {
                    Services.SetChangeLogReference(this, MemberSchema.NotificationActions, NotificationActions_Ref);
                    Services.SetMultiReference<ActionBase.ReferenceObject, ActionNotification>(ctx, NotificationActions_Ref, notificationTPL, MemberSchema.NotificationActions);
                }
            }
            // PasswordManagementConfigs maps PwdMgmt transfer objects to TC.PwdMgmt entities and
            // follows the same embedded-or-reference choice.
            if (ExportReferenceHandling.ContainsKey(MemberSchema.PasswordManagementConfigs))
            {
                var exportInfo = ExportReferenceHandling[MemberSchema.PasswordManagementConfigs];
                if (exportInfo != null)
                {
                    if (PasswordManagementConfigs != null)
                    {
                        Services.SetChangeLogObject(this, MemberSchema.PasswordManagementConfigs, PasswordManagementConfigs, exportInfo.LogAsReference);
                        Services.SetMultiObject<PwdMgmt, TC.PwdMgmt>(ctx, PasswordManagementConfigs, notificationTPL, MemberSchema.PasswordManagementConfigs, IsCreating(notificationTPL), exportInfo);
                    }
                }
                else if (PasswordManagementConfigs_Ref != null)
                {
                    Services.SetChangeLogReference(this, MemberSchema.PasswordManagementConfigs, PasswordManagementConfigs_Ref);
                    Services.SetMultiReference<PwdMgmt.ReferenceObject, TC.PwdMgmt>(ctx, PasswordManagementConfigs_Ref, notificationTPL, MemberSchema.PasswordManagementConfigs);
                }
            }
        }
        /// <summary>
        /// Reference form of a template: whatever the base reference fills, plus DisplayName.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                TC.NotificationTPL notificationTPL = (TC.NotificationTPL)e;
                base.FillAutomatically(notificationTPL);
                // DisplayName is copied unconditionally; the full object's ignore flags do not
                // apply here.
                DisplayName = notificationTPL.DisplayName;
            }
        }
    }
}
