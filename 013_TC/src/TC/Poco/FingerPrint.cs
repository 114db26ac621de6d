/*
 * Converts a fingerprint entity of the Gemini database layer into a JSON-shaped object and writes
 * it back again. On import, FillAutomatically copies the scalar fields. For each relation
 * registered in ImportReferenceHandling it then builds either reference objects (registered value
 * null) or embedded copies (a non-null ImportInfo). FillManually then derives the two has-pattern
 * flags and gathers a list of job references, without duplicates, found through the slamas of the
 * fingerprint and of its categories. On export, ExportToGeminiObject writes back the non-null
 * scalars, and ExportReferencedObjects sends each registered relation through Services as objects
 * or references. ProtectAutomatically and UnprotectAutomatically walk the embedded lists using the
 * same two maps, and per-field ignore flags gate the scalars.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{
    /// <summary>
    /// One class carries the members of TC.FingerPrint, TC.FingerPrintSpecial and
    /// TC.FingerPrintCategory; the methods pick the applicable ones by type tests on the entity.
    /// Members that do not apply stay null, and NullValueHandling.Ignore then leaves them out of
    /// the JSON. Each relation has two fields: a plain list for embedded copies and a _Ref list for
    /// references. At most one of the two is filled by import, depending on the handling map entry
    /// for that member.
    /// </summary>
    public class FingerPrint : SellenorDBEntityTC
    {
        /// <summary>
        /// In this class only AddJob assigns this list, appending a reference for each distinct job
        /// found through the slamas in FillManually. It stays null when no job is found, so the
        /// property is then missing from the JSON. ExportReferencedObjects does not write it back
        /// to the entity.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<JobBase.ReferenceObject> Jobs_Ref;


        /// <summary>
        /// Filled only when the source entity is a TC.FingerPrintSpecial. On export it is written
        /// back only to such an entity and only when it holds a value.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? SpecialType;

        /// <summary>
        /// This list and the DLP lists below map members of TC.FingerPrintCategory. They are read
        /// and written only when the entity is a category, and only if the member key is registered
        /// in the handling map for that direction.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FingerPrint> Fingerprints;

        /// <summary>
        /// Reference form of the same category member. It is chosen when the handling map holds
        /// null for Fingerprints.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FingerPrint.ReferenceObject> Fingerprints_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DLPCollectConfig> DLPCollectConfigs;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DLPCollectConfig.ReferenceObject> DLPCollectConfigs_Ref;

        /// <summary>
        /// Typed as the shared DLPCritBase but filled from DLPCritBLMeanAtta entities. The two
        /// per-day lists below follow the same scheme with their own entity types.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DLPCritBase> DLPBLMeanAttaCrits;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DLPCritBase.ReferenceObject> DLPBLMeanAttaCrits_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DLPCritBase> DLPBLPerDayAttaCrits;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DLPCritBase.ReferenceObject> DLPBLPerDayAttaCrits_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DLPCritBase> DLPLDPerDayAttaCrits;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DLPCritBase.ReferenceObject> DLPLDPerDayAttaCrits_Ref;

        /// <summary>
        /// DisplayName, Extension, Comment and MatchBoth are plain copies. FillAutomatically reads
        /// them unless their Gemini2Poco flag is set. ExportToGeminiObject writes them only when
        /// non-null and their Poco2Gemini flag is clear.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Extension;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Comment;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? MatchBoth;

        /// <summary>
        /// FillManually recomputes this from HashPatterns and HashPatterns_Ref, whatever its import
        /// ignore flag says.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasHashPattern;

        /// <summary>
        /// FillManually recomputes this from Patterns and Patterns_Ref. The public constructor
        /// switches off exporting it.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasBinaryPattern;

        /// <summary>
        /// The public constructor registers Patterns with non-null info in both maps, so by default
        /// pattern data travels as embedded FingerPrintData objects.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FingerPrintData> Patterns;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FingerPrintData.ReferenceObject> Patterns_Ref;

        /// <summary>
        /// The constructor registers DetectedTypeNum in neither map. By default this member and its
        /// _Ref list are neither imported, exported, nor protected.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DetectedTypeNum> DetectedTypeNum;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DetectedTypeNum.ReferenceObject> DetectedTypeNum_Ref;

        /// <summary>
        /// Used when the entity is a fingerprint that belongs to categories; each item stands for a
        /// TC.FingerPrintCategory. The constructor registers Categories with null in both maps, so
        /// by default only Categories_Ref is filled and exported.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FingerPrint> Categories;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FingerPrint.ReferenceObject> Categories_Ref;

        /// <summary>
        /// The slama lists are not registered by the constructor, so by default the lists
        /// themselves are skipped. FillManually still reads the entity's slamas directly to collect
        /// jobs.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FPSlama> SlamasNeg;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FPSlama.ReferenceObject> SlamasNeg_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FPSlama> SlamasPos;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FPSlama.ReferenceObject> SlamasPos_Ref;

        /// <summary>
        /// Embedded by default in both directions, like HashPatterns below.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FileNamePattern> NamePatterns;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FileNamePattern.ReferenceObject> NamePatterns_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FileHashPattern> HashPatterns;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FileHashPattern.ReferenceObject> HashPatterns_Ref;

        /// <summary>
        /// A single related object rather than a list. Import tests it for null instead of counting
        /// it, and export goes through SetSingleObject or SetSingleReference.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AllowedBytesPattern AllowedBytesPattern;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AllowedBytesPattern.ReferenceObject AllowedBytesPattern_Ref;

        /// <summary>
        /// Sets up the handling maps that every other method consults. A null entry means "handle
        /// as reference" and a non-null info object means "handle as embedded object". A member
        /// with no entry at all is skipped by import, export, protect and unprotect.
        /// </summary>
        public FingerPrint()
        {

            // Null makes FillAutomatically build Categories_Ref from the entity's categories
            // instead of embedding full copies.
            this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.Categories] = null;
            // An empty ImportInfo is enough to select embedding, because FillAutomatically only
            // tests the entry against null before passing it to FillEmbedded.
            this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.HashPatterns] = new ImportInfo { };
            this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.NamePatterns] = new ImportInfo { };
            this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.Patterns] = new ImportInfo { };
            this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.AllowedBytesPattern] = new ImportInfo { };
            // Keeps ExportToGeminiObject from writing HasBinaryPattern onto the entity unless
            // later code clears the flag.
            HasBinaryPattern_Poco2Gemini_Ignore = true;
            // Null makes ExportReferencedObjects link categories from Categories_Ref through
            // SetMultiReference instead of exporting embedded objects.
            this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.Categories] = null;
            // CreateMissing, DeleteUnused and ExportData are not read in this class. The whole
            // ExportInfo is handed to Services.SetMultiObject or SetSingleObject, which acts on
            // them. The same settings are used for name patterns, binary patterns and the
            // allowed-bytes pattern.
            this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.HashPatterns] = new ExportInfo { CreateMissing = true, DeleteUnused = true, ExportData = true };
            this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.NamePatterns] = new ExportInfo { CreateMissing = true, DeleteUnused = true, ExportData = true };
            this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.Patterns] = new ExportInfo { CreateMissing = true, DeleteUnused = true, ExportData = true };
            this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.AllowedBytesPattern] = new ExportInfo { CreateMissing = true, DeleteUnused = true, ExportData = true };
        }

        #region Import/Export
        /// <summary>
        /// Skips every registration made by the public constructor. The handling maps therefore
        /// stay as the base class leaves them, and the HasBinaryPattern export flag stays false.
        /// The bool argument is not read; it only tells this overload apart.
        /// </summary>
        protected FingerPrint(bool dummy)
        {

        }

        /// <summary>
        /// Runs base.FillManually first, then works on two sources. The pattern flags come from
        /// this object's own lists, as filled so far. The jobs come from the entity e, which must
        /// be a TC.FingerPrint, otherwise the cast throws. Jobs are collected from the entity's
        /// slamas whether or not the slama lists themselves were imported.
        /// </summary>
        protected override void FillManually(SellenorDBEntity e, bool noid)
        {
            base.FillManually(e, noid);
            // A null list makes the lifted comparison false, so the flag is true only when at
            // least one of the two lists has an element. For example, Patterns null and
            // Patterns_Ref with 2 entries gives true; both null gives false.
            HasBinaryPattern = this.Patterns?.Count > 0 || this.Patterns_Ref?.Count > 0;
            // Same rule for hash patterns: an empty HashPatterns and a null HashPatterns_Ref give
            // false.
            HasHashPattern = this.HashPatterns?.Count > 0 || this.HashPatterns_Ref?.Count > 0;

            // get jobs
            TC.FingerPrint finger = (TC.FingerPrint)e;

            // HashSet to store all seen jobs
            HashSet<long> seenJobs = new HashSet<long>();

            // iterate over all slamas with relations and add jobs
            this.FillSlamas(finger.SlamasNeg, seenJobs);
            // Both calls share one seenJobs set, so a job reached from a negative and a positive
            // slama is listed once.
            this.FillSlamas(finger.SlamasPos, seenJobs);

            // do same for categories
            foreach (TC.FingerPrintCategory category in finger.Categories)
            {
                // Each category is cast back to TC.FingerPrint to reach its slama lists. The
                // shared seenJobs set spans the categories too, so jobs already found on the
                // fingerprint itself or on an earlier category are skipped. finger.Categories is
                // enumerated without a null check.
                this.FillSlamas(((TC.FingerPrint)category).SlamasNeg, seenJobs);
                this.FillSlamas(((TC.FingerPrint)category).SlamasPos, seenJobs);
            }

        }

        /// <summary>
        /// Builds a reference from this object's own fields rather than from an entity; see the
        /// ReferenceObject constructor below.
        /// </summary>
        public ReferenceObject AsReferenceObject()
        {
            return new ReferenceObject(this);
        }
        /// <summary>
        /// Scans every relation element in each slama's schema and reads the related object when
        /// the element type is JobBase, EPCrypt or CryptProImportConf, or derived from one. Direct
        /// jobs are added one by one; for the two crypt types, each job in their Jobs collection is
        /// added. For example, a slama with a job of ObjectID 5 and an EPCrypt whose Jobs hold IDs
        /// 5 and 7 adds references for 5 and 7, in that order.
        /// </summary>
        protected void FillSlamas(IEnumerable<TC.FPSlama> slamas, HashSet<long> seenJobs)
        {
            // add all jobs of slamas
            TC.JobBase job = default;
            // The three locals are reused as out targets for GetData, so each read replaces
            // whatever the previous relation element left in them.
            TC.EPCrypt crypt = default;
            TC.CryptProImportConf cryptProImport = default;

            // The type tests run in the order JobBase, EPCrypt, CryptProImportConf, and only the
            // first match is read. Relation elements of any other type are passed over.
            foreach (TC.FPSlama slama in slamas)
            {
                // iterate over all schema elements
                foreach (var schemaElement in slama.Schema.RelationElements)
                {
                    // check if schema element is relation of type JobBase
                    if (typeof(TC.JobBase).IsAssignableFrom(schemaElement.Type))
                    {
                        // if yes, add job to list
                        schemaElement.GetData(slama, out job);
                        // AddJob drops a null job, so an empty job relation adds nothing here.
                        AddJob(job, seenJobs);
                    }
                    else if (typeof(TC.EPCrypt).IsAssignableFrom(schemaElement.Type))
                    {
                        // if yes, add jobs of crypt to list
                        schemaElement.GetData(slama, out crypt);
                        // An empty crypt relation is skipped, since its Jobs collection would
                        // otherwise be dereferenced.
                        if (crypt is not null)
                        {
                            // AddJobs enumerates crypt.Jobs directly, so that collection must be
                            // non-null.
                            AddJobs(crypt.Jobs, seenJobs);
                        }

                    }
                    else if (typeof(TC.CryptProImportConf).IsAssignableFrom(schemaElement.Type))
                    {
                        // if yes, add jobs of crypt to list
                        schemaElement.GetData(slama, out cryptProImport);
                        if (cryptProImport is not null)
                        {
                            AddJobs(cryptProImport.Jobs, seenJobs);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends each job through AddJob, which is where null entries and repeated ObjectIDs are
        /// dropped.
        /// </summary>
        private void AddJobs(IEnumerable<TC.JobBase> jobs, HashSet<long> seenJobs)
        {
            // iterate over all jobs
            foreach (var job in jobs)
            {
                AddJob(job, seenJobs);
            }
        }

        /// <summary>
        /// Appends one job reference, keeping the order in which jobs were first seen across all
        /// FillSlamas calls that share the set.
        /// </summary>
        private void AddJob(TC.JobBase job, HashSet<long> seenJobs)
        {
            // HashSet.Add both tests and records the ObjectID in one step and returns false for an
            // ID already present. With IDs 5, 7, 5 in that order, the third call returns here and
            // Jobs_Ref keeps two entries.
            if (job == null || !seenJobs.Add(job.ObjectID))
            {
                return;
            }

            // The list is created only when the first job arrives, so it stays null, and drops out
            // of the JSON, when none is found. An existing list is appended to rather than
            // replaced.
            if (Jobs_Ref == null)
            {
                Jobs_Ref = new List<JobBase.ReferenceObject>();
            }
            // The reference is filled from the job entity by JobBase.ReferenceObject.Fill rather
            // than built from a JobBase poco.
            var jobRef = new JobBase.ReferenceObject();
            jobRef.Fill(job);
            Jobs_Ref.Add(jobRef);
        }

        /// <summary>
        /// Copies the entity, which must be a TC.FingerPrint, into this object. Every relation
        /// passes three gates in turn. The member must be registered in ImportReferenceHandling,
        /// and the entity's collection must be non-empty. Then the registered value chooses
        /// references (null) or embedded copies (non-null ImportInfo, passed to FillEmbedded with
        /// noid). An empty collection leaves both fields as they were, normally null, so they stay
        /// out of the JSON.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {

            TC.FingerPrint x = (TC.FingerPrint)e;
            // The base class fills its own fields from the already cast entity before this class
            // fills its members.
            base.FillAutomatically(x, noid);

            // SpecialType exists only on TC.FingerPrintSpecial; for any other entity the field is
            // left unchanged.
            if (x is TC.FingerPrintSpecial && !this.SpecialType_Gemini2Poco_Ignore)
                this.SpecialType = ((TC.FingerPrintSpecial)x).SpecialType;

            // The pattern variable mx gives typed access to the category-only members; this block
            // is skipped for entities that are not categories.
            if (x is TC.FingerPrintCategory mx)
            {

                // The public constructor registers none of the five category members, so by
                // default this block and the four after it do nothing unless other code adds these
                // keys.
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.Fingerprints))
                {
                    var m = mx.Fingerprints;
                    // mx.Fingerprints is read without a null check; a zero count skips both the
                    // reference and the embedded field.
                    if (m.Count > 0)
                    {
                        var iref = this.ImportReferenceHandling[TC.FingerPrintCategory.MemberSchema.Fingerprints];
                        // A null entry yields references that carry only what ReferenceObject.Fill
                        // takes from each entity, not the full fingerprint.
                        if (iref == null)
                        {
                            var mRef = new List<FingerPrint.ReferenceObject>();
                            foreach (TC.FingerPrint y in m)
                            {
                                var yRef = new FingerPrint.ReferenceObject();
                                yRef.Fill(y);
                                mRef.Add(yRef);
                            }
                            this.Fingerprints_Ref = mRef;
                        }
                        else
                        {
                            // Each child is built with the public constructor, so it carries this
                            // class's default registrations. In turn it embeds its own patterns
                            // and references its own categories when FillEmbedded fills it.
                            var mEmb = new List<FingerPrint>();
                            foreach (TC.FingerPrint y in m)
                            {
                                var yEmb = new FingerPrint();
                                yEmb.FillEmbedded(y, noid, iref);
                                mEmb.Add(yEmb);
                            }
                            this.Fingerprints = mEmb;
                        }
                    }
                }

                // Same three-gate pattern for DLP collect configs, using DLPCollectConfig and its
                // ReferenceObject.
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPCollectConfigs))
                {
                    var m = mx.DLPCollectConfigs;
                    if (m.Count > 0)
                    {
                        var iref = this.ImportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPCollectConfigs];
                        if (iref == null)
                        {
                            var mRef = new List<DLPCollectConfig.ReferenceObject>();
                            foreach (TC.DLPCollectConfig y in m)
                            {
                                var yRef = new DLPCollectConfig.ReferenceObject();
                                yRef.Fill(y);
                                mRef.Add(yRef);
                            }
                            this.DLPCollectConfigs_Ref = mRef;
                        }
                        else
                        {
                            var mEmb = new List<DLPCollectConfig>();
                            foreach (TC.DLPCollectConfig y in m)
                            {
                                var yEmb = new DLPCollectConfig();
                                yEmb.FillEmbedded(y, noid, iref);
                                mEmb.Add(yEmb);
                            }
                            this.DLPCollectConfigs = mEmb;
                        }
                    }
                }

                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPBLMeanAttaCrits))
                {
                    var m = mx.DLPBLMeanAttaCrits;
                    if (m.Count > 0)
                    {
                        var iref = this.ImportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPBLMeanAttaCrits];
                        if (iref == null)
                        {
                            var mRef = new List<DLPCritBase.ReferenceObject>();
                            // The typed foreach casts every item to DLPCritBLMeanAtta, so the
                            // entity list is expected to hold only that type. The poco side stores
                            // them under the shared DLPCritBase and DLPCritBase.ReferenceObject.
                            foreach (DLPCritBLMeanAtta y in m)
                            {
                                var yRef = new DLPCritBase.ReferenceObject();
                                yRef.Fill(y);
                                mRef.Add(yRef);
                            }
                            this.DLPBLMeanAttaCrits_Ref = mRef;
                        }
                        else
                        {
                            var mEmb = new List<DLPCritBase>();
                            foreach (DLPCritBLMeanAtta y in m)
                            {
                                var yEmb = new DLPCritBase();
                                yEmb.FillEmbedded(y, noid, iref);
                                mEmb.Add(yEmb);
                            }
                            this.DLPBLMeanAttaCrits = mEmb;
                        }
                    }
                }

                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPBLPerDayAttaCrits))
                {
                    var m = mx.DLPBLPerDayAttaCrits;
                    if (m.Count > 0)
                    {
                        var iref = this.ImportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPBLPerDayAttaCrits];
                        if (iref == null)
                        {
                            var mRef = new List<DLPCritBase.ReferenceObject>();
                            // As above, with items cast to DLPCritBLPerDayAtta.
                            foreach (DLPCritBLPerDayAtta y in m)
                            {
                                var yRef = new DLPCritBase.ReferenceObject();
                                yRef.Fill(y);
                                mRef.Add(yRef);
                            }
                            this.DLPBLPerDayAttaCrits_Ref = mRef;
                        }
                        else
                        {
                            var mEmb = new List<DLPCritBase>();
                            foreach (DLPCritBLPerDayAtta y in m)
                            {
                                var yEmb = new DLPCritBase();
                                yEmb.FillEmbedded(y, noid, iref);
                                mEmb.Add(yEmb);
                            }
                            this.DLPBLPerDayAttaCrits = mEmb;
                        }
                    }
                }

                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPLDPerDayAttaCrits))
                {
                    var m = mx.DLPLDPerDayAttaCrits;
                    if (m.Count > 0)
                    {
                        var iref = this.ImportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPLDPerDayAttaCrits];
                        if (iref == null)
                        {
                            var mRef = new List<DLPCritBase.ReferenceObject>();
                            // As above, with items cast to DLPCritLDPerDayAtta.
                            foreach (DLPCritLDPerDayAtta y in m)
                            {
                                var yRef = new DLPCritBase.ReferenceObject();
                                yRef.Fill(y);
                                mRef.Add(yRef);
                            }
                            this.DLPLDPerDayAttaCrits_Ref = mRef;
                        }
                        else
                        {
                            var mEmb = new List<DLPCritBase>();
                            foreach (DLPCritLDPerDayAtta y in m)
                            {
                                var yEmb = new DLPCritBase();
                                yEmb.FillEmbedded(y, noid, iref);
                                mEmb.Add(yEmb);
                            }
                            this.DLPLDPerDayAttaCrits = mEmb;
                        }
                    }
                }
            }

            // Scalars are copied as they are, null included, unless the matching import flag is
            // set. DeactivateAllGemini2Poco sets all of these flags at once.
            if (!this.DisplayName_Gemini2Poco_Ignore)
                this.DisplayName = x.DisplayName;

            if (!this.Extension_Gemini2Poco_Ignore)
                this.Extension = x.Extension;

            if (!this.Comment_Gemini2Poco_Ignore)
                this.Comment = x.Comment;

            if (!this.MatchBoth_Gemini2Poco_Ignore)
                this.MatchBoth = x.MatchBoth;

            // These two flags are also assigned in FillManually from the pattern lists, regardless
            // of their ignore flags.
            if (!this.HasHashPattern_Gemini2Poco_Ignore)
                this.HasHashPattern = x.HasHashPattern;

            if (!this.HasBinaryPattern_Gemini2Poco_Ignore)
                this.HasBinaryPattern = x.HasBinaryPattern;

            // Registered with non-null ImportInfo by the public constructor, so by default each
            // FingerPrintData entity is embedded in full through FillEmbedded.
            if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.Patterns))
            {
                var m = x.Patterns;
                if (m.Count > 0)
                {
                    var iref = this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.Patterns];
                    if (iref == null)
                    {
                        var mRef = new List<FingerPrintData.ReferenceObject>();
                        foreach (TC.FingerPrintData y in m)
                        {
                            var yRef = new FingerPrintData.ReferenceObject();
                            yRef.Fill(y);
                            mRef.Add(yRef);
                        }
                        this.Patterns_Ref = mRef;
                    }
                    else
                    {
                        var mEmb = new List<FingerPrintData>();
                        foreach (TC.FingerPrintData y in m)
                        {
                            var yEmb = new FingerPrintData();
                            yEmb.FillEmbedded(y, noid, iref);
                            mEmb.Add(yEmb);
                        }
                        this.Patterns = mEmb;
                    }
                }
            }

            // Not registered by the public constructor, so by default this block is skipped and
            // DetectedTypeNum stays null.
            if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.DetectedTypeNum))
            {
                var m = x.DetectedTypeNum;
                if (m.Count > 0)
                {
                    var iref = this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.DetectedTypeNum];
                    if (iref == null)
                    {
                        var mRef = new List<DetectedTypeNum.ReferenceObject>();
                        foreach (TC.DetectedTypeNum y in m)
                        {
                            var yRef = new DetectedTypeNum.ReferenceObject();
                            yRef.Fill(y);
                            mRef.Add(yRef);
                        }
                        this.DetectedTypeNum_Ref = mRef;
                    }
                    else
                    {
                        var mEmb = new List<DetectedTypeNum>();
                        foreach (TC.DetectedTypeNum y in m)
                        {
                            var yEmb = new DetectedTypeNum();
                            yEmb.FillEmbedded(y, noid, iref);
                            mEmb.Add(yEmb);
                        }
                        this.DetectedTypeNum = mEmb;
                    }
                }
            }

            // Registered as null by the public constructor, so by default only Categories_Ref is
            // built, one reference per category. Each item is cast to TC.FingerPrintCategory.
            if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.Categories))
            {
                var m = x.Categories;
                if (m.Count > 0)
                {
                    var iref = this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.Categories];
                    if (iref == null)
                    {
                        var mRef = new List<FingerPrint.ReferenceObject>();
                        foreach (TC.FingerPrintCategory y in m)
                        {
                            var yRef = new FingerPrint.ReferenceObject();
                            yRef.Fill(y);
                            mRef.Add(yRef);
                        }
                        this.Categories_Ref = mRef;
                    }
                    else
                    {
                        var mEmb = new List<FingerPrint>();
                        foreach (TC.FingerPrintCategory y in m)
                        {
                            var yEmb = new FingerPrint();
                            yEmb.FillEmbedded(y, noid, iref);
                            mEmb.Add(yEmb);
                        }
                        this.Categories = mEmb;
                    }
                }
            }

            // Both slama lists are unregistered by default and skipped here. FillManually still
            // follows the entity's slamas to gather jobs.
            if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.SlamasNeg))
            {
                var m = x.SlamasNeg;
                if (m.Count > 0)
                {
                    var iref = this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.SlamasNeg];
                    if (iref == null)
                    {
                        var mRef = new List<FPSlama.ReferenceObject>();
                        foreach (TC.FPSlama y in m)
                        {
                            var yRef = new FPSlama.ReferenceObject();
                            yRef.Fill(y);
                            mRef.Add(yRef);
                        }
                        this.SlamasNeg_Ref = mRef;
                    }
                    else
                    {
                        var mEmb = new List<FPSlama>();
                        foreach (TC.FPSlama y in m)
                        {
                            var yEmb = new FPSlama();
                            yEmb.FillEmbedded(y, noid, iref);
                            mEmb.Add(yEmb);
                        }
                        this.SlamasNeg = mEmb;
                    }
                }
            }

            if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.SlamasPos))
            {
                var m = x.SlamasPos;
                if (m.Count > 0)
                {
                    var iref = this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.SlamasPos];
                    if (iref == null)
                    {
                        var mRef = new List<FPSlama.ReferenceObject>();
                        foreach (TC.FPSlama y in m)
                        {
                            var yRef = new FPSlama.ReferenceObject();
                            yRef.Fill(y);
                            mRef.Add(yRef);
                        }
                        this.SlamasPos_Ref = mRef;
                    }
                    else
                    {
                        var mEmb = new List<FPSlama>();
                        foreach (TC.FPSlama y in m)
                        {
                            var yEmb = new FPSlama();
                            yEmb.FillEmbedded(y, noid, iref);
                            mEmb.Add(yEmb);
                        }
                        this.SlamasPos = mEmb;
                    }
                }
            }

            // Embedded by default, like Patterns.
            if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.NamePatterns))
            {
                var m = x.NamePatterns;
                if (m.Count > 0)
                {
                    var iref = this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.NamePatterns];
                    if (iref == null)
                    {
                        var mRef = new List<FileNamePattern.ReferenceObject>();
                        foreach (TC.FileNamePattern y in m)
                        {
                            var yRef = new FileNamePattern.ReferenceObject();
                            yRef.Fill(y);
                            mRef.Add(yRef);
                        }
                        this.NamePatterns_Ref = mRef;
                    }
                    else
                    {
                        var mEmb = new List<FileNamePattern>();
                        foreach (TC.FileNamePattern y in m)
                        {
                            var yEmb = new FileNamePattern();
                            yEmb.FillEmbedded(y, noid, iref);
                            mEmb.Add(yEmb);
                        }
                        this.NamePatterns = mEmb;
                    }
                }
            }

            // Embedded by default; the HasHashPattern value that FillManually derives depends on
            // this list or its _Ref twin being filled here.
            if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.HashPatterns))
            {
                var m = x.HashPatterns;
                if (m.Count > 0)
                {
                    var iref = this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.HashPatterns];
                    if (iref == null)
                    {
                        var mRef = new List<FileHashPattern.ReferenceObject>();
                        foreach (TC.FileHashPattern y in m)
                        {
                            var yRef = new FileHashPattern.ReferenceObject();
                            yRef.Fill(y);
                            mRef.Add(yRef);
                        }
                        this.HashPatterns_Ref = mRef;
                    }
                    else
                    {
                        var mEmb = new List<FileHashPattern>();
                        foreach (TC.FileHashPattern y in m)
                        {
                            var yEmb = new FileHashPattern();
                            yEmb.FillEmbedded(y, noid, iref);
                            mEmb.Add(yEmb);
                        }
                        this.HashPatterns = mEmb;
                    }
                }
            }

            // For this single relation the gate is a null check on the entity's value instead of a
            // count. The public constructor's entry makes it embedded by default.
            if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.AllowedBytesPattern))
            {
                var m = x.AllowedBytesPattern;
                if (m != null)
                {
                    var iref = this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.AllowedBytesPattern];
                    if (iref == null)
                    {
                        var mRef = new AllowedBytesPattern.ReferenceObject();
                        mRef.Fill(m);
                        this.AllowedBytesPattern_Ref = mRef;
                    }
                    else
                    {
                        var mEmb = new AllowedBytesPattern();
                        mEmb.FillEmbedded(m, noid, iref);
                        this.AllowedBytesPattern = mEmb;
                    }
                }
            }
        }

        /// <summary>
        /// Passes the data protector to the embedded children. For each list, the import map is
        /// consulted first. If the member is registered there, children are protected only when the
        /// entry is non-null; otherwise the export map entry decides the same way. Reference lists
        /// are not touched and null items are skipped. With the default maps, Patterns items are
        /// protected but Categories items are not, even if the JSON filled Categories.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {

            // A null list skips the member, whatever the maps hold.
            if (this.Fingerprints != null)
            {
                // When the import map has the key it alone decides; a non-null export entry for
                // the same member is then not consulted.
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.Fingerprints))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrintCategory.MemberSchema.Fingerprints] != null)
                    {
                        foreach (var y in this.Fingerprints)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    // Reached only when the import map lacks the key; the export entry must exist
                    // and be non-null.
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.Fingerprints) && this.ExportReferenceHandling[TC.FingerPrintCategory.MemberSchema.Fingerprints] != null)
                    {
                        foreach (var y in this.Fingerprints)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
            }

            if (this.DLPCollectConfigs != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPCollectConfigs))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPCollectConfigs] != null)
                    {
                        foreach (var y in this.DLPCollectConfigs)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPCollectConfigs) && this.ExportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPCollectConfigs] != null)
                    {
                        foreach (var y in this.DLPCollectConfigs)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
            }

            if (this.DLPBLMeanAttaCrits != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPBLMeanAttaCrits))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPBLMeanAttaCrits] != null)
                    {
                        foreach (var y in this.DLPBLMeanAttaCrits)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPBLMeanAttaCrits) && this.ExportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPBLMeanAttaCrits] != null)
                    {
                        foreach (var y in this.DLPBLMeanAttaCrits)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
            }

            if (this.DLPBLPerDayAttaCrits != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPBLPerDayAttaCrits))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPBLPerDayAttaCrits] != null)
                    {
                        foreach (var y in this.DLPBLPerDayAttaCrits)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPBLPerDayAttaCrits) && this.ExportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPBLPerDayAttaCrits] != null)
                    {
                        foreach (var y in this.DLPBLPerDayAttaCrits)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
            }

            if (this.DLPLDPerDayAttaCrits != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPLDPerDayAttaCrits))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPLDPerDayAttaCrits] != null)
                    {
                        foreach (var y in this.DLPLDPerDayAttaCrits)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPLDPerDayAttaCrits) && this.ExportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPLDPerDayAttaCrits] != null)
                    {
                        foreach (var y in this.DLPLDPerDayAttaCrits)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
            }

            // With the default maps, Patterns, NamePatterns and HashPatterns take the import
            // branch with non-null entries, so their items are protected.
            if (this.Patterns != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.Patterns))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.Patterns] != null)
                    {
                        foreach (var y in this.Patterns)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.Patterns) && this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.Patterns] != null)
                    {
                        foreach (var y in this.Patterns)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
            }

            if (this.DetectedTypeNum != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.DetectedTypeNum))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.DetectedTypeNum] != null)
                    {
                        foreach (var y in this.DetectedTypeNum)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.DetectedTypeNum) && this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.DetectedTypeNum] != null)
                    {
                        foreach (var y in this.DetectedTypeNum)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
            }

            // Categories is registered as null in the import map by default, so its items are not
            // protected even when the list is filled.
            if (this.Categories != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.Categories))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.Categories] != null)
                    {
                        foreach (var y in this.Categories)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.Categories) && this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.Categories] != null)
                    {
                        foreach (var y in this.Categories)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
            }

            // SlamasNeg and SlamasPos are in neither default map, so their items are left as they
            // are unless other code registers them.
            if (this.SlamasNeg != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.SlamasNeg))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.SlamasNeg] != null)
                    {
                        foreach (var y in this.SlamasNeg)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.SlamasNeg) && this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.SlamasNeg] != null)
                    {
                        foreach (var y in this.SlamasNeg)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
            }

            if (this.SlamasPos != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.SlamasPos))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.SlamasPos] != null)
                    {
                        foreach (var y in this.SlamasPos)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.SlamasPos) && this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.SlamasPos] != null)
                    {
                        foreach (var y in this.SlamasPos)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
            }

            if (this.NamePatterns != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.NamePatterns))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.NamePatterns] != null)
                    {
                        foreach (var y in this.NamePatterns)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.NamePatterns) && this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.NamePatterns] != null)
                    {
                        foreach (var y in this.NamePatterns)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
            }

            if (this.HashPatterns != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.HashPatterns))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.HashPatterns] != null)
                    {
                        foreach (var y in this.HashPatterns)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.HashPatterns) && this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.HashPatterns] != null)
                    {
                        foreach (var y in this.HashPatterns)
                        {
                            if (y != null) y.Protect(dataProtector);
                        }
                    }
                }
            }

            // Unlike the lists, this block does not test the field for null first; the
            // null-conditional call covers a missing AllowedBytesPattern.
            if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.AllowedBytesPattern))
            {
                // Being the last step, this early return only ends the method. Any member added
                // after this block would be skipped whenever this entry is null.
                if (this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.AllowedBytesPattern] == null) return;
                this.AllowedBytesPattern?.Protect(dataProtector);
            }
            else
            {
                if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.AllowedBytesPattern) && this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.AllowedBytesPattern] != null)
                    this.AllowedBytesPattern?.Protect(dataProtector);
            }

        }
        /// <summary>
        /// Mirrors ProtectAutomatically with the same gates for each member, calling Unprotect.
        /// Both methods must keep identical conditions, or children protected on one path would be
        /// left unreversed on the other.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {

            // Same import-first, export-second gating as in ProtectAutomatically.
            if (this.Fingerprints != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.Fingerprints))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrintCategory.MemberSchema.Fingerprints] != null)
                    {
                        foreach (var y in this.Fingerprints)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.Fingerprints) && this.ExportReferenceHandling[TC.FingerPrintCategory.MemberSchema.Fingerprints] != null)
                    {
                        foreach (var y in this.Fingerprints)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
            }

            if (this.DLPCollectConfigs != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPCollectConfigs))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPCollectConfigs] != null)
                    {
                        foreach (var y in this.DLPCollectConfigs)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPCollectConfigs) && this.ExportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPCollectConfigs] != null)
                    {
                        foreach (var y in this.DLPCollectConfigs)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
            }

            if (this.DLPBLMeanAttaCrits != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPBLMeanAttaCrits))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPBLMeanAttaCrits] != null)
                    {
                        foreach (var y in this.DLPBLMeanAttaCrits)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPBLMeanAttaCrits) && this.ExportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPBLMeanAttaCrits] != null)
                    {
                        foreach (var y in this.DLPBLMeanAttaCrits)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
            }

            if (this.DLPBLPerDayAttaCrits != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPBLPerDayAttaCrits))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPBLPerDayAttaCrits] != null)
                    {
                        foreach (var y in this.DLPBLPerDayAttaCrits)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPBLPerDayAttaCrits) && this.ExportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPBLPerDayAttaCrits] != null)
                    {
                        foreach (var y in this.DLPBLPerDayAttaCrits)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
            }

            if (this.DLPLDPerDayAttaCrits != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPLDPerDayAttaCrits))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPLDPerDayAttaCrits] != null)
                    {
                        foreach (var y in this.DLPLDPerDayAttaCrits)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPLDPerDayAttaCrits) && this.ExportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPLDPerDayAttaCrits] != null)
                    {
                        foreach (var y in this.DLPLDPerDayAttaCrits)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
            }

            if (this.Patterns != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.Patterns))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.Patterns] != null)
                    {
                        foreach (var y in this.Patterns)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.Patterns) && this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.Patterns] != null)
                    {
                        foreach (var y in this.Patterns)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
            }

            if (this.DetectedTypeNum != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.DetectedTypeNum))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.DetectedTypeNum] != null)
                    {
                        foreach (var y in this.DetectedTypeNum)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.DetectedTypeNum) && this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.DetectedTypeNum] != null)
                    {
                        foreach (var y in this.DetectedTypeNum)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
            }

            // Categories are skipped by default here too, matching ProtectAutomatically.
            if (this.Categories != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.Categories))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.Categories] != null)
                    {
                        foreach (var y in this.Categories)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.Categories) && this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.Categories] != null)
                    {
                        foreach (var y in this.Categories)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
            }

            if (this.SlamasNeg != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.SlamasNeg))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.SlamasNeg] != null)
                    {
                        foreach (var y in this.SlamasNeg)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.SlamasNeg) && this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.SlamasNeg] != null)
                    {
                        foreach (var y in this.SlamasNeg)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
            }

            if (this.SlamasPos != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.SlamasPos))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.SlamasPos] != null)
                    {
                        foreach (var y in this.SlamasPos)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.SlamasPos) && this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.SlamasPos] != null)
                    {
                        foreach (var y in this.SlamasPos)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
            }

            if (this.NamePatterns != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.NamePatterns))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.NamePatterns] != null)
                    {
                        foreach (var y in this.NamePatterns)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.NamePatterns) && this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.NamePatterns] != null)
                    {
                        foreach (var y in this.NamePatterns)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
            }

            if (this.HashPatterns != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.HashPatterns))
                {
                    if (this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.HashPatterns] != null)
                    {
                        foreach (var y in this.HashPatterns)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.HashPatterns) && this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.HashPatterns] != null)
                    {
                        foreach (var y in this.HashPatterns)
                        {
                            if (y != null) y.Unprotect(dataProtector);
                        }
                    }
                }
            }

            if (this.ImportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.AllowedBytesPattern))
            {
                // As in ProtectAutomatically, this return ends the method and would also skip
                // anything placed after it.
                if (this.ImportReferenceHandling[TC.FingerPrint.MemberSchema.AllowedBytesPattern] == null) return;
                this.AllowedBytesPattern?.Unprotect(dataProtector);
            }
            else
            {
                if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.AllowedBytesPattern) && this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.AllowedBytesPattern] != null)
                    this.AllowedBytesPattern?.Unprotect(dataProtector);
            }

        }

        #region Import Ignoring Flags

        /// <summary>
        /// Import-direction flags: when one is true, FillAutomatically leaves the matching field
        /// unchanged. JsonIgnore keeps them out of the JSON, and all start false.
        /// </summary>
        [JsonIgnore]
        protected bool SpecialType_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Extension_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool MatchBoth_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// This flag does not stop FillManually from recomputing HasHashPattern; the same holds for
        /// HasBinaryPattern below.
        /// </summary>
        [JsonIgnore]
        protected bool HasHashPattern_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool HasBinaryPattern_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Turns off import for every scalar of this class at once. Relations are governed by
        /// ImportReferenceHandling and are not affected.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            this.SpecialType_Gemini2Poco_Ignore = true;
            this.DisplayName_Gemini2Poco_Ignore = true;
            this.Extension_Gemini2Poco_Ignore = true;
            this.Comment_Gemini2Poco_Ignore = true;
            this.MatchBoth_Gemini2Poco_Ignore = true;
            this.HasHashPattern_Gemini2Poco_Ignore = true;
            this.HasBinaryPattern_Gemini2Poco_Ignore = true;
        }
        #endregion

        #region Export Ignoring Flags

        /// <summary>
        /// Export-direction flags read by ExportToGeminiObject: when one is true, the entity keeps
        /// its current value for that field.
        /// </summary>
        [JsonIgnore]
        protected bool SpecialType_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Extension_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool MatchBoth_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool HasHashPattern_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// The public constructor sets this to true, so HasBinaryPattern is not written back by
        /// default.
        /// </summary>
        [JsonIgnore]
        protected bool HasBinaryPattern_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Turns off export of every scalar at once; relations are governed by
        /// ExportReferenceHandling and are not affected.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            this.SpecialType_Poco2Gemini_Ignore = true;
            this.DisplayName_Poco2Gemini_Ignore = true;
            this.Extension_Poco2Gemini_Ignore = true;
            this.Comment_Poco2Gemini_Ignore = true;
            this.MatchBoth_Poco2Gemini_Ignore = true;
            this.HasHashPattern_Poco2Gemini_Ignore = true;
            this.HasBinaryPattern_Poco2Gemini_Ignore = true;
        }
        #endregion  

        /// <summary>
        /// Writes this object's scalars onto the entity, which must be a TC.FingerPrint, after the
        /// base class writes its own. A field is written only when its export flag is clear and its
        /// value is non-null. A field missing from the JSON therefore keeps the entity's current
        /// value and cannot be cleared this way. Relations are handled by ExportReferencedObjects.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.FingerPrint x = (TC.FingerPrint)entity;
            base.ExportToGeminiObject(x);

            // SpecialType goes only to TC.FingerPrintSpecial entities; for other entities a set
            // value is dropped.
            if (x is TC.FingerPrintSpecial)
                if (!this.SpecialType_Poco2Gemini_Ignore && this.SpecialType != null)
                    ((TC.FingerPrintSpecial)x).SpecialType = this.SpecialType.Value;

            if (!this.DisplayName_Poco2Gemini_Ignore && this.DisplayName != null)
                x.DisplayName = this.DisplayName;

            if (!this.Extension_Poco2Gemini_Ignore && this.Extension != null)
                x.Extension = this.Extension;

            if (!this.Comment_Poco2Gemini_Ignore && this.Comment != null)
                x.Comment = this.Comment;

            // The preceding null test is what lets the casts from bool? succeed; the same holds
            // for the two flags below.
            if (!this.MatchBoth_Poco2Gemini_Ignore && this.MatchBoth != null)
                x.MatchBoth = (bool)this.MatchBoth;

            if (!this.HasHashPattern_Poco2Gemini_Ignore && this.HasHashPattern != null)
                x.HasHashPattern = (bool)this.HasHashPattern;

            // Not reached by default, since the public constructor sets the ignore flag.
            if (!this.HasBinaryPattern_Poco2Gemini_Ignore && this.HasBinaryPattern != null)
                x.HasBinaryPattern = (bool)this.HasBinaryPattern;
        }
        /// <summary>
        /// Sends each relation registered in ExportReferenceHandling into the entity through
        /// Services. A non-null ExportInfo sends the embedded list through SetMultiObject or
        /// SetSingleObject, passing IsCreating for the entity and the ExportInfo. A null entry
        /// sends the _Ref list through SetMultiReference or SetSingleReference. Either way a
        /// change-log entry is recorded before the relation is set. Unregistered members and null
        /// lists are not touched by this method.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.FingerPrint x = (TC.FingerPrint)entity;
            base.ExportReferencedObjects(ctx, x);

            // The five category members are written only to TC.FingerPrintCategory entities, with
            // mx as the target.
            if (x is TC.FingerPrintCategory mx)
            {

                // None of these category keys are registered by the public constructor, so by
                // default this block and the next four are skipped.
                if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.Fingerprints))
                {
                    var emh = this.ExportReferenceHandling[TC.FingerPrintCategory.MemberSchema.Fingerprints];
                    if (emh != null)
                    {
                        if (this.Fingerprints != null)
                        {
                            // emh.LogAsReference is taken from the same ExportInfo and handed to
                            // the change-log call for the embedded list.
                            Services.SetChangeLogObject(this, TC.FingerPrintCategory.MemberSchema.Fingerprints, this.Fingerprints, emh.LogAsReference);
                            // IsCreating(mx) and emh are passed along, so how items are created,
                            // updated or removed is left to Services.SetMultiObject.
                            Services.SetMultiObject<FingerPrint, TC.FingerPrint>(ctx, this.Fingerprints, mx, TC.FingerPrintCategory.MemberSchema.Fingerprints, this.IsCreating(mx), emh);
                        }
                    }
                    else
                    {
                        // On the null-entry path only the _Ref list is used; a filled embedded
                        // list is ignored here.
                        if (Fingerprints_Ref != null)
                        {
                            Services.SetChangeLogReference(this, TC.FingerPrintCategory.MemberSchema.Fingerprints, this.Fingerprints_Ref);
                            // ReferenceObject here is this class's nested
                            // FingerPrint.ReferenceObject.
                            Services.SetMultiReference<ReferenceObject, TC.FingerPrint>(ctx, this.Fingerprints_Ref, mx, TC.FingerPrintCategory.MemberSchema.Fingerprints);
                        }
                    }
                }

                if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPCollectConfigs))
                {
                    var emh = this.ExportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPCollectConfigs];
                    if (emh != null)
                    {
                        if (this.DLPCollectConfigs != null)
                        {
                            Services.SetChangeLogObject(this, TC.FingerPrintCategory.MemberSchema.DLPCollectConfigs, this.DLPCollectConfigs, emh.LogAsReference);
                            Services.SetMultiObject<DLPCollectConfig, TC.DLPCollectConfig>(ctx, this.DLPCollectConfigs, mx, TC.FingerPrintCategory.MemberSchema.DLPCollectConfigs, this.IsCreating(mx), emh);
                        }
                    }
                    else
                    {
                        if (DLPCollectConfigs_Ref != null)
                        {
                            Services.SetChangeLogReference(this, TC.FingerPrintCategory.MemberSchema.DLPCollectConfigs, this.DLPCollectConfigs_Ref);
                            Services.SetMultiReference<DLPCollectConfig.ReferenceObject, TC.DLPCollectConfig>(ctx, this.DLPCollectConfigs_Ref, mx, TC.FingerPrintCategory.MemberSchema.DLPCollectConfigs);
                        }
                    }
                }

                if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPBLMeanAttaCrits))
                {
                    var emh = this.ExportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPBLMeanAttaCrits];
                    if (emh != null)
                    {
                        if (this.DLPBLMeanAttaCrits != null)
                        {
                            Services.SetChangeLogObject(this, TC.FingerPrintCategory.MemberSchema.DLPBLMeanAttaCrits, this.DLPBLMeanAttaCrits, emh.LogAsReference);
                            Services.SetMultiObject<DLPCritBase, DLPCritBLMeanAtta>(ctx, this.DLPBLMeanAttaCrits, mx, TC.FingerPrintCategory.MemberSchema.DLPBLMeanAttaCrits, this.IsCreating(mx), emh);
                        }
                    }
                    else
                    {
                        if (DLPBLMeanAttaCrits_Ref != null)
                        {
                            Services.SetChangeLogReference(this, TC.FingerPrintCategory.MemberSchema.DLPBLMeanAttaCrits, this.DLPBLMeanAttaCrits_Ref);
                            Services.SetMultiReference<DLPCritBase.ReferenceObject, DLPCritBLMeanAtta>(ctx, this.DLPBLMeanAttaCrits_Ref, mx, TC.FingerPrintCategory.MemberSchema.DLPBLMeanAttaCrits);
                        }
                    }
                }

                if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPBLPerDayAttaCrits))
                {
                    var emh = this.ExportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPBLPerDayAttaCrits];
                    if (emh != null)
                    {
                        if (this.DLPBLPerDayAttaCrits != null)
                        {
                            Services.SetChangeLogObject(this, TC.FingerPrintCategory.MemberSchema.DLPBLPerDayAttaCrits, this.DLPBLPerDayAttaCrits, emh.LogAsReference);
                            Services.SetMultiObject<DLPCritBase, DLPCritBLPerDayAtta>(ctx, this.DLPBLPerDayAttaCrits, mx, TC.FingerPrintCategory.MemberSchema.DLPBLPerDayAttaCrits, this.IsCreating(mx), emh);
                        }
                    }
                    else
                    {
                        if (DLPBLPerDayAttaCrits_Ref != null)
                        {
                            Services.SetChangeLogReference(this, TC.FingerPrintCategory.MemberSchema.DLPBLPerDayAttaCrits, this.DLPBLPerDayAttaCrits_Ref);
                            Services.SetMultiReference<DLPCritBase.ReferenceObject, DLPCritBLPerDayAtta>(ctx, this.DLPBLPerDayAttaCrits_Ref, mx, TC.FingerPrintCategory.MemberSchema.DLPBLPerDayAttaCrits);
                        }
                    }
                }

                if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrintCategory.MemberSchema.DLPLDPerDayAttaCrits))
                {
                    var emh = this.ExportReferenceHandling[TC.FingerPrintCategory.MemberSchema.DLPLDPerDayAttaCrits];
                    if (emh != null)
                    {
                        if (this.DLPLDPerDayAttaCrits != null)
                        {
                            Services.SetChangeLogObject(this, TC.FingerPrintCategory.MemberSchema.DLPLDPerDayAttaCrits, this.DLPLDPerDayAttaCrits, emh.LogAsReference);
                            Services.SetMultiObject<DLPCritBase, DLPCritLDPerDayAtta>(ctx, this.DLPLDPerDayAttaCrits, mx, TC.FingerPrintCategory.MemberSchema.DLPLDPerDayAttaCrits, this.IsCreating(mx), emh);
                        }
                    }
                    else
                    {
                        if (DLPLDPerDayAttaCrits_Ref != null)
                        {
                            Services.SetChangeLogReference(this, TC.FingerPrintCategory.MemberSchema.DLPLDPerDayAttaCrits, this.DLPLDPerDayAttaCrits_Ref);
                            Services.SetMultiReference<DLPCritBase.ReferenceObject, DLPCritLDPerDayAtta>(ctx, this.DLPLDPerDayAttaCrits_Ref, mx, TC.FingerPrintCategory.MemberSchema.DLPLDPerDayAttaCrits);
                        }
                    }
                }
            }

            // By default Patterns take this embedded path with CreateMissing, DeleteUnused and
            // ExportData set, targeting the entity x.
            if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.Patterns))
            {
                var emh = this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.Patterns];
                if (emh != null)
                {
                    if (this.Patterns != null)
                    {
                        Services.SetChangeLogObject(this, TC.FingerPrint.MemberSchema.Patterns, this.Patterns, emh.LogAsReference);
                        Services.SetMultiObject<FingerPrintData, TC.FingerPrintData>(ctx, this.Patterns, x, TC.FingerPrint.MemberSchema.Patterns, this.IsCreating(x), emh);
                    }
                }
                else
                {
                    if (Patterns_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.FingerPrint.MemberSchema.Patterns, this.Patterns_Ref);
                        Services.SetMultiReference<FingerPrintData.ReferenceObject, TC.FingerPrintData>(ctx, this.Patterns_Ref, x, TC.FingerPrint.MemberSchema.Patterns);
                    }
                }
            }

            // DetectedTypeNum is not registered by default, so this block is normally skipped.
            if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.DetectedTypeNum))
            {
                var emh = this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.DetectedTypeNum];
                if (emh != null)
                {
                    if (this.DetectedTypeNum != null)
                    {
                        Services.SetChangeLogObject(this, TC.FingerPrint.MemberSchema.DetectedTypeNum, this.DetectedTypeNum, emh.LogAsReference);
                        Services.SetMultiObject<Poco.DetectedTypeNum, TC.DetectedTypeNum>(ctx, this.DetectedTypeNum, x, TC.FingerPrint.MemberSchema.DetectedTypeNum, this.IsCreating(x), emh);
                    }
                }
                else
                {
                    if (DetectedTypeNum_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.FingerPrint.MemberSchema.DetectedTypeNum, this.DetectedTypeNum_Ref);
                        Services.SetMultiReference<Poco.DetectedTypeNum.ReferenceObject, TC.DetectedTypeNum>(ctx, this.DetectedTypeNum_Ref, x, TC.FingerPrint.MemberSchema.DetectedTypeNum);
                    }
                }
            }

            // Registered as null by default, so Categories_Ref is linked through
            // SetMultiReference. The embedded path targets TC.FingerPrintCategory entities.
            if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.Categories))
            {
                var emh = this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.Categories];
                if (emh != null)
                {
                    if (this.Categories != null)
                    {
                        Services.SetChangeLogObject(this, TC.FingerPrint.MemberSchema.Categories, this.Categories, emh.LogAsReference);
                        Services.SetMultiObject<FingerPrint, TC.FingerPrintCategory>(ctx, this.Categories, x, TC.FingerPrint.MemberSchema.Categories, this.IsCreating(x), emh);
                    }
                }
                else
                {
                    if (Categories_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.FingerPrint.MemberSchema.Categories, this.Categories_Ref);
                        Services.SetMultiReference<ReferenceObject, TC.FingerPrintCategory>(ctx, this.Categories_Ref, x, TC.FingerPrint.MemberSchema.Categories);
                    }
                }
            }

            // The slama lists are unregistered by default, so neither slama block writes to the
            // entity unless other code adds the keys.
            if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.SlamasNeg))
            {
                var emh = this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.SlamasNeg];
                if (emh != null)
                {
                    if (this.SlamasNeg != null)
                    {
                        Services.SetChangeLogObject(this, TC.FingerPrint.MemberSchema.SlamasNeg, this.SlamasNeg, emh.LogAsReference);
                        Services.SetMultiObject<FPSlama, TC.FPSlama>(ctx, this.SlamasNeg, x, TC.FingerPrint.MemberSchema.SlamasNeg, this.IsCreating(x), emh);
                    }
                }
                else
                {
                    if (SlamasNeg_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.FingerPrint.MemberSchema.SlamasNeg, this.SlamasNeg_Ref);
                        Services.SetMultiReference<FPSlama.ReferenceObject, TC.FPSlama>(ctx, this.SlamasNeg_Ref, x, TC.FingerPrint.MemberSchema.SlamasNeg);
                    }
                }
            }

            if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.SlamasPos))
            {
                var emh = this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.SlamasPos];
                if (emh != null)
                {
                    if (this.SlamasPos != null)
                    {
                        Services.SetChangeLogObject(this, TC.FingerPrint.MemberSchema.SlamasPos, this.SlamasPos, emh.LogAsReference);
                        Services.SetMultiObject<FPSlama, TC.FPSlama>(ctx, this.SlamasPos, x, TC.FingerPrint.MemberSchema.SlamasPos, this.IsCreating(x), emh);
                    }
                }
                else
                {
                    if (SlamasPos_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.FingerPrint.MemberSchema.SlamasPos, this.SlamasPos_Ref);
                        Services.SetMultiReference<FPSlama.ReferenceObject, TC.FPSlama>(ctx, this.SlamasPos_Ref, x, TC.FingerPrint.MemberSchema.SlamasPos);
                    }
                }
            }

            // Embedded by default, the same as HashPatterns below.
            if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.NamePatterns))
            {
                var emh = this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.NamePatterns];
                if (emh != null)
                {
                    if (this.NamePatterns != null)
                    {
                        Services.SetChangeLogObject(this, TC.FingerPrint.MemberSchema.NamePatterns, this.NamePatterns, emh.LogAsReference);
                        Services.SetMultiObject<FileNamePattern, TC.FileNamePattern>(ctx, this.NamePatterns, x, TC.FingerPrint.MemberSchema.NamePatterns, this.IsCreating(x), emh);
                    }
                }
                else
                {
                    if (NamePatterns_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.FingerPrint.MemberSchema.NamePatterns, this.NamePatterns_Ref);
                        Services.SetMultiReference<FileNamePattern.ReferenceObject, TC.FileNamePattern>(ctx, this.NamePatterns_Ref, x, TC.FingerPrint.MemberSchema.NamePatterns);
                    }
                }
            }

            if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.HashPatterns))
            {
                var emh = this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.HashPatterns];
                if (emh != null)
                {
                    if (this.HashPatterns != null)
                    {
                        Services.SetChangeLogObject(this, TC.FingerPrint.MemberSchema.HashPatterns, this.HashPatterns, emh.LogAsReference);
                        Services.SetMultiObject<FileHashPattern, TC.FileHashPattern>(ctx, this.HashPatterns, x, TC.FingerPrint.MemberSchema.HashPatterns, this.IsCreating(x), emh);
                    }
                }
                else
                {
                    if (HashPatterns_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.FingerPrint.MemberSchema.HashPatterns, this.HashPatterns_Ref);
                        Services.SetMultiReference<FileHashPattern.ReferenceObject, TC.FileHashPattern>(ctx, this.HashPatterns_Ref, x, TC.FingerPrint.MemberSchema.HashPatterns);
                    }
                }
            }

            // The single-valued relation uses SetSingleObject or SetSingleReference. A null
            // AllowedBytesPattern or a null reference leaves the relation untouched here.
            if (this.ExportReferenceHandling.ContainsKey(TC.FingerPrint.MemberSchema.AllowedBytesPattern))
            {
                var emh = this.ExportReferenceHandling[TC.FingerPrint.MemberSchema.AllowedBytesPattern];
                if (emh != null)
                {
                    if (this.AllowedBytesPattern != null)
                    {
                        Services.SetChangeLogObject(this, TC.FingerPrint.MemberSchema.AllowedBytesPattern, this.AllowedBytesPattern, emh.LogAsReference);
                        Services.SetSingleObject<AllowedBytesPattern, TC.AllowedBytesPattern>(ctx, this.AllowedBytesPattern, x, TC.FingerPrint.MemberSchema.AllowedBytesPattern, this.IsCreating(x), emh);
                    }
                }
                else
                {
                    if (AllowedBytesPattern_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.FingerPrint.MemberSchema.AllowedBytesPattern, this.AllowedBytesPattern_Ref);
                        Services.SetSingleReference<AllowedBytesPattern.ReferenceObject, TC.AllowedBytesPattern>(ctx, this.AllowedBytesPattern_Ref, x, TC.FingerPrint.MemberSchema.AllowedBytesPattern);
                    }
                }
            }
        }

        #endregion

        #region ReferenceObject
        /// <summary>
        /// Reference to a non-copied FingerPrint.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Serialized under the key _SchemaName and omitted when null. The private setter is
            /// assigned only in the constructor that takes a FingerPrint, so references filled from
            /// an entity carry no schema name.
            /// </summary>
            [JsonProperty("_SchemaName", NullValueHandling = NullValueHandling.Ignore)]
            public string SchemaName { get; private set; }


            /// <summary>
            /// Empty form used when a reference is built from an entity and then filled, as in the
            /// outer class's reference lists.
            /// </summary>
            public ReferenceObject()
            {
            }

            /// <summary>
            /// Builds a reference from a poco instead of an entity, taking its ID as ObjectID plus
            /// its DisplayName and _SchemaName.
            /// </summary>
            public ReferenceObject (FingerPrint fingerPrint)
            {
                this.ObjectID = fingerPrint.ID;
                this.DisplayName = fingerPrint.DisplayName;
                this.SchemaName = fingerPrint._SchemaName;
            }

            /// <summary>
            /// Fills from an entity, which must be a TC.FingerPrint. The base class sets its common
            /// reference fields first, and then DisplayName is taken from the entity. SchemaName is
            /// not set on this path.
            /// </summary>
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                TC.FingerPrint x = (TC.FingerPrint)e;
                base.FillAutomatically(x);
                this.DisplayName = x.DisplayName;
            }
        }
        #endregion

    }
}
