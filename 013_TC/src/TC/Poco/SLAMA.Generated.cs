/*
 * Maps between a TC.SLAMA entity and a JSON-serializable form that holds four linked members: two
 * address lists (PList, EList) and two jobs (JobSen, JobRec). FillAutomatically reads the entity
 * and uses ImportReferenceHandling to choose an embedded copy or a reference object for each
 * member. ProtectAutomatically and UnprotectAutomatically then apply the data protector to the
 * embedded copies only. ExportReferencedObjects writes the members back onto a TC.SLAMA through
 * Services, steered by ExportReferenceHandling. In both maps a missing key leaves the member out,
 * a null value selects the reference form, and a non-null value selects the embedded form and is
 * passed on as the import info.
 */
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace TC.Poco
{
    /// <summary>
    /// Every override below casts its SellenorDBEntity argument to TC.SLAMA, so passing any other
    /// entity type throws InvalidCastException before anything is read or written.
    /// </summary>
    public class SLAMA : SellenorDBEntityTC
    {
        /// <summary>
        /// Embedded copy of the entity's PList, set only when the import map has a non-null entry
        /// for it. NullValueHandling.Ignore leaves it out of the JSON while it is null, so a member
        /// filled in reference form shows only PList_Ref.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AddressListBase PList;

        /// <summary>
        /// Reference form of PList, filled when the import map entry is null.
        /// ExportReferencedObjects reads it only when the export entry for PList is null as well.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AddressListBase.ReferenceObject PList_Ref;

        /// <summary>
        /// Follows the same embedded/reference pairing as PList, for the JobSen job, with
        /// JobSen_Ref holding the reference form.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase JobSen;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase.ReferenceObject JobSen_Ref;

        /// <summary>
        /// EList pairs with EList_Ref in the same way PList pairs with PList_Ref.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AddressListBase EList;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AddressListBase.ReferenceObject EList_Ref;

        /// <summary>
        /// JobRec pairs with JobRec_Ref in the same way. All four pairs go through identical key,
        /// null and embed checks in every method below.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase JobRec;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase.ReferenceObject JobRec_Ref;

        /// <summary>
        /// A job's sender and recipient lists are created with the job, so creation is never
        /// refused, and msg stays null.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            msg = null;
            return true;
        }

        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.SLAMA entity = (TC.SLAMA)e;
            // Base members are filled first. The four linked members follow, and each is decided
            // on its own.
            base.FillAutomatically(entity, noid);
            // A missing key leaves both PList and PList_Ref as they were, even when entity.PList
            // is set. A null entity.PList is skipped too, so neither field is cleared.
            if (ImportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.PList))
            {
                var saplaList = entity.PList;
                if (saplaList != null)
                {
                    var importInfo = ImportReferenceHandling[TC.SLAMA.MemberSchema.PList];
                    // Example: with ImportReferenceHandling = {PList: null, JobSen: info} and both
                    // members set on the entity, this branch fills PList_Ref from the list. The
                    // JobSen block builds a new JobBase through FillEmbedded(job, noid, info).
                    // EList and JobRec stay untouched because their keys are absent.
                    if (importInfo == null)
                    {
                        this.PList_Ref = new AddressListBase.ReferenceObject();
                        this.PList_Ref.Fill(saplaList);
                    }
                    else
                    {
                        // A fresh AddressListBase is assigned, so any earlier PList value is
                        // replaced rather than merged.
                        this.PList = new AddressListBase();
                        this.PList.FillEmbedded(saplaList, noid, importInfo);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.JobSen))
            {
                var tCJob = entity.JobSen;
                if (tCJob != null)
                {
                    var importInfo = ImportReferenceHandling[TC.SLAMA.MemberSchema.JobSen];
                    if (importInfo == null)
                    {
                        this.JobSen_Ref = new JobBase.ReferenceObject();
                        this.JobSen_Ref.Fill(tCJob);
                    }
                    else
                    {
                        this.JobSen = new JobBase();
                        this.JobSen.FillEmbedded(tCJob, noid, importInfo);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.EList))
            {
                var saplaList = entity.EList;
                if (saplaList != null)
                {
                    var importInfo = ImportReferenceHandling[TC.SLAMA.MemberSchema.EList];
                    if (importInfo == null)
                    {
                        this.EList_Ref = new AddressListBase.ReferenceObject();
                        this.EList_Ref.Fill(saplaList);
                    }
                    else
                    {
                        this.EList = new AddressListBase();
                        this.EList.FillEmbedded(saplaList, noid, importInfo);
                    }
                }
            }
            // Uses the same key, null and embed rules as the PList block. JobRec_Ref and JobRec
            // are filled from entity.JobRec.
            if (ImportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.JobRec))
            {
                var tCJob = entity.JobRec;
                if (tCJob != null)
                {
                    var importInfo = ImportReferenceHandling[TC.SLAMA.MemberSchema.JobRec];
                    if (importInfo == null)
                    {
                        this.JobRec_Ref = new JobBase.ReferenceObject();
                        this.JobRec_Ref.Fill(tCJob);
                    }
                    else
                    {
                        this.JobRec = new JobBase();
                        this.JobRec.FillEmbedded(tCJob, noid, importInfo);
                    }
                }
            }
        }

        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // Only embedded copies are protected. A key whose value is null selects the reference
            // form, and reference objects are left as they are.
            if (ImportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.PList))
            {
                if (ImportReferenceHandling[TC.SLAMA.MemberSchema.PList] != null)
                {
                    // The null-conditional call covers an embedded entry whose field was never
                    // filled, for example when entity.PList was null during FillAutomatically.
                    PList?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.PList))
            {
                // The export map is consulted only when the import map lacks the key. An import
                // entry of null therefore blocks protection even if the export entry is non-null.
                if (ExportReferenceHandling[TC.SLAMA.MemberSchema.PList] != null)
                {
                    PList?.Protect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.JobSen))
            {
                if (ImportReferenceHandling[TC.SLAMA.MemberSchema.JobSen] != null)
                {
                    JobSen?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.JobSen))
            {
                if (ExportReferenceHandling[TC.SLAMA.MemberSchema.JobSen] != null)
                {
                    JobSen?.Protect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.EList))
            {
                if (ImportReferenceHandling[TC.SLAMA.MemberSchema.EList] != null)
                {
                    EList?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.EList))
            {
                if (ExportReferenceHandling[TC.SLAMA.MemberSchema.EList] != null)
                {
                    EList?.Protect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.JobRec))
            {
                if (ImportReferenceHandling[TC.SLAMA.MemberSchema.JobRec] != null)
                {
                    JobRec?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.JobRec))
            {
                if (ExportReferenceHandling[TC.SLAMA.MemberSchema.JobRec] != null)
                {
                    JobRec?.Protect(dataProtector);
                }
            }
        }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // Mirrors ProtectAutomatically member by member, with the same import-before-export
            // precedence. The same members are therefore processed as long as both maps are
            // unchanged between the two calls.
            if (ImportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.PList))
            {
                if (ImportReferenceHandling[TC.SLAMA.MemberSchema.PList] != null)
                {
                    PList?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.PList))
            {
                if (ExportReferenceHandling[TC.SLAMA.MemberSchema.PList] != null)
                {
                    PList?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.JobSen))
            {
                if (ImportReferenceHandling[TC.SLAMA.MemberSchema.JobSen] != null)
                {
                    JobSen?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.JobSen))
            {
                if (ExportReferenceHandling[TC.SLAMA.MemberSchema.JobSen] != null)
                {
                    JobSen?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.EList))
            {
                if (ImportReferenceHandling[TC.SLAMA.MemberSchema.EList] != null)
                {
                    EList?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.EList))
            {
                if (ExportReferenceHandling[TC.SLAMA.MemberSchema.EList] != null)
                {
                    EList?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.JobRec))
            {
                if (ImportReferenceHandling[TC.SLAMA.MemberSchema.JobRec] != null)
                {
                    JobRec?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.JobRec))
            {
                if (ExportReferenceHandling[TC.SLAMA.MemberSchema.JobRec] != null)
                {
                    JobRec?.Unprotect(dataProtector);
                }
            }
        }

        protected void DeactivateAllGemini2Poco()
        {
        }

        protected void DeactivateAllPoco2Gemini()
        {
        }

        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.SLAMA geminiEntity = (TC.SLAMA)entity;
            // Only base members are copied here. The four linked members are written by
            // ExportReferencedObjects, which has the context needed for them.
            base.ExportToGeminiObject(geminiEntity);
        }

        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.SLAMA geminiEntity = (TC.SLAMA)entity;
            base.ExportReferencedObjects(ctx, geminiEntity);
            // Export is driven by ExportReferenceHandling alone; ImportReferenceHandling plays no
            // part here.
            if (ExportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.PList))
            {
                var importInfo = ExportReferenceHandling[TC.SLAMA.MemberSchema.PList];
                // A non-null entry exports the embedded PList. If PList is null nothing is
                // written, and PList_Ref is not consulted even when it is set.
                if (importInfo != null)
                {
                    if (this.PList != null)
                    {
                        // For every member the change-log call comes before the write to
                        // geminiEntity. SetSingleObject is told through IsCreating(geminiEntity)
                        // whether the target is being created, and it receives the entry itself.
                        Services.SetChangeLogObject<SLAMA, AddressListBase>(this, TC.SLAMA.MemberSchema.PList, this.PList, importInfo.LogAsReference);
                        Services.SetSingleObject<AddressListBase, TC.AddressList>(ctx, this.PList, geminiEntity, TC.SLAMA.MemberSchema.PList, this.IsCreating(geminiEntity), importInfo);
                    }
                }
                else if (this.PList_Ref != null)
                {
                    // In the reference form, a null entry with PList_Ref set logs and writes the
                    // reference. If PList_Ref is null, no call is made and the member is not
                    // touched on geminiEntity.
                    Services.SetChangeLogReference<SLAMA, AddressListBase.ReferenceObject>(this, TC.SLAMA.MemberSchema.PList, this.PList_Ref);
                    Services.SetSingleReference<AddressListBase.ReferenceObject, TC.AddressList>(ctx, this.PList_Ref, geminiEntity, TC.SLAMA.MemberSchema.PList);
                }
            }
            // JobSen, EList and JobRec go through the same three cases (embedded, reference,
            // nothing) with their own fields and schema keys.
            if (ExportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.JobSen))
            {
                var importInfo = ExportReferenceHandling[TC.SLAMA.MemberSchema.JobSen];
                if (importInfo != null)
                {
                    if (this.JobSen != null)
                    {
                        Services.SetChangeLogObject<SLAMA, TC.Poco.JobBase>(this, TC.SLAMA.MemberSchema.JobSen, this.JobSen, importInfo.LogAsReference);
                        Services.SetSingleObject<TC.Poco.JobBase, TC.JobBase>(ctx, this.JobSen, geminiEntity, TC.SLAMA.MemberSchema.JobSen, this.IsCreating(geminiEntity), importInfo);
                    }
                }
                else if (this.JobSen_Ref != null)
                {
                    Services.SetChangeLogReference<SLAMA, TC.Poco.JobBase.ReferenceObject>(this, TC.SLAMA.MemberSchema.JobSen, this.JobSen_Ref);
                    Services.SetSingleReference<TC.Poco.JobBase.ReferenceObject, TC.JobBase>(ctx, this.JobSen_Ref, geminiEntity, TC.SLAMA.MemberSchema.JobSen);
                }
            }
            if (ExportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.EList))
            {
                var importInfo = ExportReferenceHandling[TC.SLAMA.MemberSchema.EList];
                if (importInfo != null)
                {
                    if (this.EList != null)
                    {
                        Services.SetChangeLogObject<SLAMA, AddressListBase>(this, TC.SLAMA.MemberSchema.EList, this.EList, importInfo.LogAsReference);
                        Services.SetSingleObject<AddressListBase, TC.AddressList>(ctx, this.EList, geminiEntity, TC.SLAMA.MemberSchema.EList, this.IsCreating(geminiEntity), importInfo);
                    }
                }
                else if (this.EList_Ref != null)
                {
                    Services.SetChangeLogReference<SLAMA, AddressListBase.ReferenceObject>(this, TC.SLAMA.MemberSchema.EList, this.EList_Ref);
                    Services.SetSingleReference<AddressListBase.ReferenceObject, TC.AddressList>(ctx, this.EList_Ref, geminiEntity, TC.SLAMA.MemberSchema.EList);
                }
            }
            if (ExportReferenceHandling.ContainsKey(TC.SLAMA.MemberSchema.JobRec))
            {
                var importInfo = ExportReferenceHandling[TC.SLAMA.MemberSchema.JobRec];
                if (importInfo != null)
                {
                    if (this.JobRec != null)
                    {
                        Services.SetChangeLogObject<SLAMA, TC.Poco.JobBase>(this, TC.SLAMA.MemberSchema.JobRec, this.JobRec, importInfo.LogAsReference);
                        Services.SetSingleObject<TC.Poco.JobBase, TC.JobBase>(ctx, this.JobRec, geminiEntity, TC.SLAMA.MemberSchema.JobRec, this.IsCreating(geminiEntity), importInfo);
                    }
                }
                else if (this.JobRec_Ref != null)
                {
                    Services.SetChangeLogReference<SLAMA, TC.Poco.JobBase.ReferenceObject>(this, TC.SLAMA.MemberSchema.JobRec, this.JobRec_Ref);
                    Services.SetSingleReference<TC.Poco.JobBase.ReferenceObject, TC.JobBase>(ctx, this.JobRec_Ref, geminiEntity, TC.SLAMA.MemberSchema.JobRec);
                }
            }
        }

        /// <summary>
        /// The reference form of this entity adds nothing to the base fill, so none of the four
        /// linked members is carried when a TC.SLAMA is referenced rather than embedded.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.SLAMA entity = (TC.SLAMA)e;
                base.FillAutomatically(entity);
            }
        }
    }
}
