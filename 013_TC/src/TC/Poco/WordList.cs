/*
 * Maps a word-list entity to and from its serializable form, adding override handling and a job
 * summary. FillManually reads OverrideOption, which PrepareForOverride stores, to choose whether
 * the override record's Patterns, Weight and UseICURegEx replace the list's own values. It also
 * gathers the jobs reachable through five relations into one set. On export,
 * BeforeExportToGeminiObject makes sure a master list that allows overrides has an override
 * record, then writes OverrideEnabled into it. To export only the override, call
 * PrepareForOverride before filling and exporting.
 */
using MelvoRa.Gemini;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TC.Poco
{
    public partial class WordList : SellenorDBEntityTC, IOverridable
    {
        /// <summary>
        /// IsTemplate is excluded in both directions from construction on, so it is never read from
        /// the entity or written back unless a caller resets these flags.
        /// </summary>
        public WordList()
        {
            // DisabledMembers
            this.IsTemplate_Gemini2Poco_Ignore = true;
            this.IsTemplate_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Null means the override data applies only when the override record's own Enabled flag is
        /// true. OverrideData forces it to apply. Any other value leaves OverrideEnabled false and
        /// the list's own data in place.
        /// </summary>
        protected OverrideOption? OverrideOption { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? OverrideEnabled { get; private set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastModDateOverride { get; private set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public HashSet<JobBase.ReferenceObject> Jobs { get; set; }

        protected override void FillManually(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            base.FillManually(e, noid);

            var wordList = (TC.WordList)e;
            if (wordList.Override != null)
            {
                // Starts at false, so that when an override record exists, the flag is serialized
                // even when the option skips the block below. Without a record it stays null and
                // is omitted.
                OverrideEnabled = false;
                LastModDateOverride = MelvoRa.Gemini.Poco.Services.GetPocoDateTime(wordList.Override.LastModDate);
                if (!OverrideOption.HasValue
                    || OverrideOption == TC.Poco.OverrideOption.OverrideData)
                {
                    // only override when explicitly enabled or override data is desired
                    OverrideEnabled = wordList.Override.Enabled
                        || OverrideOption == TC.Poco.OverrideOption.OverrideData;

                    // Example: option null and Override.Enabled false gives false, so the list
                    // keeps its own Patterns. Option OverrideData gives true whatever Enabled
                    // holds, so the three override values replace the ones already in the fields.
                    if (OverrideEnabled.GetValueOrDefault())
                    {
                        Patterns = wordList.Override.Patterns;
                        Weight = wordList.Override.Weight;
                        UseICURegEx = wordList.Override.UseICURegEx;
                    }
                }
            }

            // Jobs is rebuilt on every fill. The comparer decides which reference objects count as
            // duplicates, so a job reached through several relations is kept once.
            Jobs = new HashSet<JobBase.ReferenceObject>(new JobReferenceComparer());

            if (wordList.Walljobs.Any())
            {
                foreach (var wallJob in wordList.Walljobs.Select(CreateReferenceObject))
                {
                    Jobs.Add(wallJob);
                }
            }

            if (wordList.WalljobsAllowed.Any())
            {
                foreach (var wallJob in wordList.WalljobsAllowed.Select(CreateReferenceObject))
                {
                    Jobs.Add(wallJob);
                }
            }

            // Criteria without a job are skipped here. Wall-job entries above go through
            // CreateReferenceObject without such a check.
            if (wordList.WordCrits.Any())
            {
                foreach (var crit in wordList.WordCrits)
                {
                    if (crit.Job != null)
                    {
                        Jobs.Add(CreateReferenceObject(crit.Job));
                    }
                }
            }

            if (wordList.PassWordCrits.Any())
            {
                foreach (var crit in wordList.PassWordCrits)
                {
                    if (crit.Job != null)
                    {
                        Jobs.Add(CreateReferenceObject(crit.Job));
                    }
                }
            }

            if (wordList.CharsetCrits.Any())
            {
                foreach (var crit in wordList.CharsetCrits)
                {
                    if (crit.Job != null)
                    {
                        Jobs.Add(CreateReferenceObject(crit.Job));
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a null job; otherwise a new reference object filled from the job.
        /// </summary>
        private JobBase.ReferenceObject CreateReferenceObject(TC.JobBase job)
        {
            if (job == null)
            {
                return null;
            }

            var jobBase = new JobBase.ReferenceObject();
            jobBase.Fill(job);

            return jobBase;
        }

        public override void BeforeExportToGeminiObject(SellenorDBEntity entity)
        {
            base.BeforeExportToGeminiObject(entity);

            // Only a master entity that allows overrides gets an override record. For other
            // entities this step adds nothing beyond the base call.
            if (entity.IsMasterEntity())
            {
                var wordList = entity as TC.WordList;
                if (wordList != null && wordList.AllowOverride)
                {
                    if (wordList.Override == null)
                    {
                        // The new override is created in the word list's own DBContext and
                        // attached before UpdateEntity, so it is saved together with the list.
                        var wordListOverride = Services.CreateEntity<TC.WordListOverride>(wordList.DBContext);
                        wordList.Override = wordListOverride;
                        wordList.DBContext.UpdateEntity(wordListOverride);
                    }

                    // The Enabled write happens inside this scope on the override record, which is
                    // the same record whose LastModDate FillManually reports.
                    using (var keepModificationDate = new SellenorDBEntity.KeepModificationDate(wordList.Override))
                    {
                        // A null OverrideEnabled leaves the stored Enabled flag unchanged.
                        if (OverrideEnabled.HasValue)
                        {
                            wordList.Override.Enabled = OverrideEnabled.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every scalar export is switched off and the export map holds only the Override relation,
        /// as containment. A later export therefore writes nothing but the override record. The
        /// stored option affects only fills made after this call.
        /// </summary>
        public void PrepareForOverride(OverrideOption? overrideOption = null)
        {
            OverrideOption = overrideOption;

            this.DeactivateAllPoco2Gemini();
            this.ExportReferenceHandling.Clear();
            ExportReferenceHandling[TC.WordList.MemberSchema.Override] = MelvoRa.Gemini.Poco.ExportInfo.CreateContainment();
        }

        public WordList.ReferenceObject AsReferenceObject()
        {
            // Built straight from ID and DisplayName, without going through the reference object's
            // Fill.
            ReferenceObject result = new ReferenceObject 
            { 
                ObjectID = this.ID, 
                DisplayName = DisplayName 
            };                
            return result;
        }
    }
}
