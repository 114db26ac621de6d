/*
 * Maps one scan configuration between the database entity TC.EWSScanConfiguration and an object
 * that Newtonsoft.Json can serialize, with null fields left out. FillAutomatically copies the
 * entity's scalars in. It turns each linked member into either a full embedded object or a light
 * reference object, chosen per member by ImportReferenceHandling. ExportToGeminiObject writes the
 * scalars back onto an entity, and ExportReferencedObjects writes the links through a context,
 * chosen per member by ExportReferenceHandling. ProtectAutomatically and UnprotectAutomatically
 * pass a data protector down to embedded children only. Two sets of per-member flags let a
 * subclass stop single scalars from being read in or written back.
 */
#pragma warning disable 108

namespace TC.Poco
{
    using OBDALIA.Poco;
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
	using System.Collections.Generic;

    
    
    /// <summary>
    /// EWS scan configuration
    /// </summary>
    public class EWSScanConfiguration: SellenorDBEntityTC
    {
        
        /// <summary>
        /// Nullable so that "not set" differs from false. With NullValueHandling.Ignore a null is
        /// dropped when serializing and not applied when deserializing. ExportToGeminiObject skips
        /// null members, so the entity keeps its own value. The same holds for every scalar field
        /// below, since each export line tests for null first.
        /// </summary>
        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> Active;

        /// <summary>
        /// Copied unchanged in both directions, like ScanMode, MbxScanExcludes,
        /// MbxArchiveScanExcludes, ItemScanExcludes and StoresToScan. No range or combination is
        /// checked in this class, so any Int64 value passes through as it is.
        /// </summary>
        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> ScanType;

        /// <summary>
        /// Carried as a string. FillAutomatically fills it through
        /// PocoEntity.ConvertSellenorDuration, and ExportToGeminiObject turns it back with
        /// ConvertSellenorDuration. The accepted string form is therefore whatever that pair of
        /// helpers produces and reads. MaxScanRuntime uses the same pair.
        /// </summary>
        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.String ScanSincePast;

        /// <summary>
        /// Filled through PocoEntity.ConvertSellenorDateTime on import. On export the same helper
        /// is applied to .Value. ScanToDate follows exactly the same path. This class does not
        /// check that the from date lies before the to date.
        /// </summary>
        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> ScanFromDate;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> ScanToDate;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> ScanMode;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.String MaxScanRuntime;

        /// <summary>
        /// Copied independently of MaxScanRuntime. Nothing here checks one against the other, so a
        /// runtime can be present while this flag is false, or the reverse.
        /// </summary>
        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> UseMaxScanRuntime;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.String Comment;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.String UniqueID;

        /// <summary>
        /// Plain string copied as it is in both directions. It is also the one field that the
        /// nested ReferenceObject copies in addition to what its base fills.
        /// </summary>
        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.String DisplayName;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> IsTemplate;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> MbxScanExcludes;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> MbxArchiveScanExcludes;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> ItemScanExcludes;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> StoresToScan;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.String RescanStartTimes;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> UseScheduledMode;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> OverrideGenChains;

        /// <summary>
        /// Each linked member comes as a pair: the full embedded object, here AVAPIJob, and a
        /// lighter reference object, here AVAPIJob_Ref. FillAutomatically sets at most one of the
        /// two, depending on whether the member's entry in ImportReferenceHandling is null.
        /// ExportReferencedObjects reads the one picked by ExportReferenceHandling.
        /// </summary>
        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase AVAPIJob;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase.ReferenceObject AVAPIJob_Ref;

        /// <summary>
        /// Chain, ChainAfter and ChainBefore all hold the object type ChainBase. On export they are
        /// mapped to three different entity types: ChainServerJob, ChainMasterSrvAft and
        /// ChainMasterSrvBef respectively.
        /// </summary>
        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public ChainBase Chain;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public ChainBase.ReferenceObject Chain_Ref;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public ChainBase ChainAfter;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public ChainBase.ReferenceObject ChainAfter_Ref;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public ChainBase ChainBefore;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public ChainBase.ReferenceObject ChainBefore_Ref;

        /// <summary>
        /// Collection links follow the same embedded-or-reference pairing, with one list per form.
        /// A source collection with no elements leaves both lists null after FillAutomatically, so
        /// neither appears in JSON.
        /// </summary>
        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public List<TC.Poco.ToolServer> ExcludedServers;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public List<ToolServer.ReferenceObject> ExcludedServers_Ref;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public List<EWSScanItemFilter> Filters;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public List<EWSScanItemFilter.ReferenceObject> Filters_Ref;

        /// <summary>
        /// Single-valued link using the same pairing as AVAPIJob. On export it is mapped to the
        /// entity type TC.EWSScanResult.
        /// </summary>
        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public EWSScanResult EWSScanResult;

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
        public EWSScanResult.ReferenceObject EWSScanResult_Ref;

        /// <summary>
        /// Copies one entity into this object. Scalars come first, each guarded by its Gemini2Poco
        /// flag, so a flag set before this runs keeps whatever value the field already holds. Links
        /// are then handled only for members whose key is present in ImportReferenceHandling. A
        /// member without a key is neither embedded nor referenced, and its fields stay as they
        /// were.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException for any other entity type, so callers must pass
            // a TC.EWSScanConfiguration.
            var entity = (TC.EWSScanConfiguration) e;
            // The base fill runs first, so inherited members are in place before this class's own
            // fields. noid is passed on unchanged here and to every FillEmbedded call below.
            base.FillAutomatically(entity, noid);
            // A true flag skips the copy rather than clearing the field. For example, with
            // Active_Gemini2Poco_Ignore set and the entity's Active true, Active keeps its prior
            // value, which is null on a fresh object.
            if (!Active_Gemini2Poco_Ignore) { Active=entity.Active; } 
            if (!ScanType_Gemini2Poco_Ignore) { ScanType=entity.ScanType; } 
            if (!ScanSincePast_Gemini2Poco_Ignore) { ScanSincePast=PocoEntity.ConvertSellenorDuration(entity.ScanSincePast); } 
            if (!ScanFromDate_Gemini2Poco_Ignore) { ScanFromDate=PocoEntity.ConvertSellenorDateTime(entity.ScanFromDate); } 
            if (!ScanToDate_Gemini2Poco_Ignore) { ScanToDate=PocoEntity.ConvertSellenorDateTime(entity.ScanToDate); } 
            if (!ScanMode_Gemini2Poco_Ignore) { ScanMode=entity.ScanMode; } 
            if (!MaxScanRuntime_Gemini2Poco_Ignore) { MaxScanRuntime=PocoEntity.ConvertSellenorDuration(entity.MaxScanRuntime); } 
            if (!UseMaxScanRuntime_Gemini2Poco_Ignore) { UseMaxScanRuntime=entity.UseMaxScanRuntime; } 
            if (!Comment_Gemini2Poco_Ignore) { Comment=entity.Comment; } 
            if (!UniqueID_Gemini2Poco_Ignore) { UniqueID=entity.UniqueID; } 
            if (!DisplayName_Gemini2Poco_Ignore) { DisplayName=entity.DisplayName; } 
            if (!IsTemplate_Gemini2Poco_Ignore) { IsTemplate=entity.IsTemplate; } 
            if (!MbxScanExcludes_Gemini2Poco_Ignore) { MbxScanExcludes=entity.MbxScanExcludes; } 
            if (!MbxArchiveScanExcludes_Gemini2Poco_Ignore) { MbxArchiveScanExcludes=entity.MbxArchiveScanExcludes; } 
            if (!ItemScanExcludes_Gemini2Poco_Ignore) { ItemScanExcludes=entity.ItemScanExcludes; } 
            if (!StoresToScan_Gemini2Poco_Ignore) { StoresToScan=entity.StoresToScan; } 
            // The timer value is carried as a string and converted back with ConvertSellenorTimer on
            // export.
            if (!RescanStartTimes_Gemini2Poco_Ignore) { RescanStartTimes=PocoEntity.ConvertSellenorTimer(entity.RescanStartTimes); } 
            if (!UseScheduledMode_Gemini2Poco_Ignore) { UseScheduledMode=entity.UseScheduledMode; } 
            if (!OverrideGenChains_Gemini2Poco_Ignore) { OverrideGenChains=entity.OverrideGenChains; } 
            // For each single-valued link there are three outcomes. With no key in
            // ImportReferenceHandling, nothing happens. With a key but a null link on the entity,
            // nothing happens either. With a key and a linked entity, the dictionary entry decides
            // the form.
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.AVAPIJob))
            {
                var importReference = entity.AVAPIJob;
                // A null link leaves both AVAPIJob and AVAPIJob_Ref untouched; on a fresh object
                // both stay null and are dropped from JSON.
                if (importReference != null)
                {
                    var info = ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.AVAPIJob];
                    // A null entry selects reference form: a new ReferenceObject is filled from
                    // the linked entity and only AVAPIJob_Ref is set. A non-null entry is handed,
                    // together with noid, to FillEmbedded on a new JobBase, and only AVAPIJob is
                    // set.
                    if (info == null)
                    {
                        AVAPIJob_Ref=new JobBase.ReferenceObject();
                        AVAPIJob_Ref.Fill(importReference);
                    }
                    else
                    {
                        AVAPIJob=new JobBase();
                        AVAPIJob.FillEmbedded(importReference, noid, info);
                    }
                }
            }
            // Chain repeats the AVAPIJob steps with its own key. So do ChainAfter and ChainBefore
            // below, which means one chain can be embedded while another is only referenced.
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.Chain))
            {
                var importReference = entity.Chain;
                if (importReference != null)
                {
                    var info = ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.Chain];
                    if (info == null)
                    {
                        Chain_Ref=new ChainBase.ReferenceObject();
                        Chain_Ref.Fill(importReference);
                    }
                    else
                    {
                        Chain=new ChainBase();
                        Chain.FillEmbedded(importReference, noid, info);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ChainAfter))
            {
                var importReference = entity.ChainAfter;
                if (importReference != null)
                {
                    var info = ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ChainAfter];
                    if (info == null)
                    {
                        ChainAfter_Ref=new ChainBase.ReferenceObject();
                        ChainAfter_Ref.Fill(importReference);
                    }
                    else
                    {
                        ChainAfter=new ChainBase();
                        ChainAfter.FillEmbedded(importReference, noid, info);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ChainBefore))
            {
                var importReference = entity.ChainBefore;
                if (importReference != null)
                {
                    var info = ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ChainBefore];
                    if (info == null)
                    {
                        ChainBefore_Ref=new ChainBase.ReferenceObject();
                        ChainBefore_Ref.Fill(importReference);
                    }
                    else
                    {
                        ChainBefore=new ChainBase();
                        ChainBefore.FillEmbedded(importReference, noid, info);
                    }
                }
            }
            // For collections the guard is Count > 0 rather than a null test. With zero elements
            // neither ExcludedServers nor ExcludedServers_Ref is created.
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ExcludedServers))
            {
                var importReference = entity.ExcludedServers;
                if (importReference.Count > 0)
                {
                    var info = ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ExcludedServers];
                    if (info == null)
                    {
                        // Reference form builds one ReferenceObject per element, in the entity's
                        // enumeration order. For example, three servers on the entity give a list
                        // of three references, and ExcludedServers stays null.
                        ExcludedServers_Ref=new List<ToolServer.ReferenceObject>();
                        foreach (var obj in importReference)
                        {
                            var refObj=new ToolServer.ReferenceObject();
                            refObj.Fill(obj);
                            ExcludedServers_Ref.Add(refObj);
                        }
                    }
                    else
                    {
                        // Embedded form builds every element with the same info entry and noid, so
                        // all elements of one collection share one handling choice. A fresh list
                        // replaces any earlier one rather than being appended to.
                        ExcludedServers=new List<TC.Poco.ToolServer>();
                        foreach (var obj in importReference)
                        {
                            var embedded=new ToolServer();
                            embedded.FillEmbedded(obj, noid, info);
                            ExcludedServers.Add(embedded);
                        }
                    }
                }
            }
            // Filters follow the ExcludedServers pattern, with EWSScanItemFilter elements and the
            // same Count > 0 guard.
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.Filters))
            {
                var importReference = entity.Filters;
                if (importReference.Count > 0)
                {
                    var info = ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.Filters];
                    if (info == null)
                    {
                        Filters_Ref=new List<EWSScanItemFilter.ReferenceObject>();
                        foreach (var obj in importReference)
                        {
                            var refObj=new EWSScanItemFilter.ReferenceObject();
                            refObj.Fill(obj);
                            Filters_Ref.Add(refObj);
                        }
                    }
                    else
                    {
                        Filters=new List<EWSScanItemFilter>();
                        foreach (var obj in importReference)
                        {
                            var embedded=new EWSScanItemFilter();
                            embedded.FillEmbedded(obj, noid, info);
                            Filters.Add(embedded);
                        }
                    }
                }
            }
            // The last link, EWSScanResult, uses the single-valued pattern: a null link on the
            // entity leaves both of its fields untouched.
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.EWSScanResult))
            {
                var importReference = entity.EWSScanResult;
                if (importReference != null)
                {
                    var info = ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.EWSScanResult];
                    if (info == null)
                    {
                        EWSScanResult_Ref=new EWSScanResult.ReferenceObject();
                        EWSScanResult_Ref.Fill(importReference);
                    }
                    else
                    {
                        EWSScanResult=new EWSScanResult();
                        EWSScanResult.FillEmbedded(importReference, noid, info);
                    }
                }
            }
        }
        
        /// <summary>
        /// Calls Protect on embedded children only. Reference objects and this class's scalars are
        /// never passed to the protector here. For each member the import entry takes precedence.
        /// If its key is present, the child is protected only when that entry is non-null, and
        /// ExportReferenceHandling is not consulted even when the import entry is null. Only when
        /// the key is absent from ImportReferenceHandling does the export entry decide.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.AVAPIJob))
            {
                // A null entry means the member was read in as a reference, so there is no
                // embedded object to protect. The null-conditional call also skips an embedded
                // field that was never filled.
                if (ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.AVAPIJob]!=null)
                {
                    AVAPIJob?.Protect(dataProtector);
                }
            }
            else
            {
                // For example, with no AVAPIJob key on import and a non-null export entry, an
                // AVAPIJob set by the caller is protected. With a null export entry it is left
                // alone.
                if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.AVAPIJob))
                {
                    if (ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.AVAPIJob]!=null)
                    {
                        AVAPIJob?.Protect(dataProtector);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.Chain))
            {
                if (ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.Chain]!=null)
                {
                    Chain?.Protect(dataProtector);
                }
            }
            else
            {
                if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.Chain))
                {
                    if (ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.Chain]!=null)
                    {
                        Chain?.Protect(dataProtector);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ChainAfter))
            {
                if (ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ChainAfter]!=null)
                {
                    ChainAfter?.Protect(dataProtector);
                }
            }
            else
            {
                if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ChainAfter))
                {
                    if (ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ChainAfter]!=null)
                    {
                        ChainAfter?.Protect(dataProtector);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ChainBefore))
            {
                if (ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ChainBefore]!=null)
                {
                    ChainBefore?.Protect(dataProtector);
                }
            }
            else
            {
                if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ChainBefore))
                {
                    if (ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ChainBefore]!=null)
                    {
                        ChainBefore?.Protect(dataProtector);
                    }
                }
            }
            // The list itself is tested for null because foreach would throw on a null list. Null
            // elements inside it are skipped by the ?. call.
            if (ExcludedServers!=null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ExcludedServers))
                {
                    if (ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ExcludedServers]!=null)
                    {
                        foreach (var exp in ExcludedServers)
                        {
                            exp?.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ExcludedServers))
                    {
                        if (ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ExcludedServers]!=null)
                        {
                            foreach (var exp in ExcludedServers)
                            {
                                exp?.Protect(dataProtector);
                            }
                        }
                    }
                }
            }
            // Filters are protected element by element, under the same import-then-export
            // precedence as ExcludedServers.
            if (Filters!=null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.Filters))
                {
                    if (ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.Filters]!=null)
                    {
                        foreach (var exp in Filters)
                        {
                            exp?.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.Filters))
                    {
                        if (ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.Filters]!=null)
                        {
                            foreach (var exp in Filters)
                            {
                                exp?.Protect(dataProtector);
                            }
                        }
                    }
                }
            }
            // EWSScanResult is protected under the same precedence as the single-valued links
            // above.
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.EWSScanResult))
            {
                if (ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.EWSScanResult]!=null)
                {
                    EWSScanResult?.Protect(dataProtector);
                }
            }
            else
            {
                if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.EWSScanResult))
                {
                    if (ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.EWSScanResult]!=null)
                    {
                        EWSScanResult?.Protect(dataProtector);
                    }
                }
            }
        }


        /// <summary>
        /// Mirror of ProtectAutomatically using Unprotect. It covers the same members, with the
        /// same precedence of import over export handling and the same null checks. A child
        /// protected by one pass is reached by the other as long as both handling dictionaries are
        /// unchanged between the calls.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.AVAPIJob))
            {
                if (ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.AVAPIJob]!=null)
                {
                    AVAPIJob?.Unprotect(dataProtector);
                }
            }
            else
            {
                if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.AVAPIJob))
                {
                    if (ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.AVAPIJob]!=null)
                    {
                        AVAPIJob?.Unprotect(dataProtector);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.Chain))
            {
                if (ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.Chain]!=null)
                {
                    Chain?.Unprotect(dataProtector);
                }
            }
            else
            {
                if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.Chain))
                {
                    if (ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.Chain]!=null)
                    {
                        Chain?.Unprotect(dataProtector);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ChainAfter))
            {
                if (ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ChainAfter]!=null)
                {
                    ChainAfter?.Unprotect(dataProtector);
                }
            }
            else
            {
                if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ChainAfter))
                {
                    if (ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ChainAfter]!=null)
                    {
                        ChainAfter?.Unprotect(dataProtector);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ChainBefore))
            {
                if (ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ChainBefore]!=null)
                {
                    ChainBefore?.Unprotect(dataProtector);
                }
            }
            else
            {
                if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ChainBefore))
                {
                    if (ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ChainBefore]!=null)
                    {
                        ChainBefore?.Unprotect(dataProtector);
                    }
                }
            }
            // As in the protect pass, the list is null-checked before iterating and each element
            // is tested with ?.
            if (ExcludedServers!=null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ExcludedServers))
                {
                    if (ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ExcludedServers]!=null)
                    {
                        foreach (var exp in ExcludedServers)
                        {
                            exp?.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ExcludedServers))
                    {
                        if (ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ExcludedServers]!=null)
                        {
                            foreach (var exp in ExcludedServers)
                            {
                                exp?.Unprotect(dataProtector);
                            }
                        }
                    }
                }
            }
            // Filters are unprotected element by element, mirroring the Filters block in
            // ProtectAutomatically.
            if (Filters!=null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.Filters))
                {
                    if (ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.Filters]!=null)
                    {
                        foreach (var exp in Filters)
                        {
                            exp?.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.Filters))
                    {
                        if (ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.Filters]!=null)
                        {
                            foreach (var exp in Filters)
                            {
                                exp?.Unprotect(dataProtector);
                            }
                        }
                    }
                }
            }
            // EWSScanResult closes the unprotect pass, matching the last block of
            // ProtectAutomatically.
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.EWSScanResult))
            {
                if (ImportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.EWSScanResult]!=null)
                {
                    EWSScanResult?.Unprotect(dataProtector);
                }
            }
            else
            {
                if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.EWSScanResult))
                {
                    if (ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.EWSScanResult]!=null)
                    {
                        EWSScanResult?.Unprotect(dataProtector);
                    }
                }
            }
        }

        /// <summary>
        /// Per-member switches for the entity-to-object direction, read only by FillAutomatically.
        /// They are protected, left out of JSON, and default to false. They exist only for scalar
        /// members; links are controlled solely through ImportReferenceHandling.
        /// </summary>
        [JsonIgnore] protected Boolean Active_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean ScanType_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean ScanSincePast_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean ScanFromDate_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean ScanToDate_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean ScanMode_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean MaxScanRuntime_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean UseMaxScanRuntime_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean Comment_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean UniqueID_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean DisplayName_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean IsTemplate_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean MbxScanExcludes_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean MbxArchiveScanExcludes_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean ItemScanExcludes_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean StoresToScan_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean RescanStartTimes_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean UseScheduledMode_Gemini2Poco_Ignore{get; set;}
        [JsonIgnore] protected Boolean OverrideGenChains_Gemini2Poco_Ignore{get; set;}
        /// <summary>
        /// Sets every Gemini2Poco flag, after which FillAutomatically copies no scalar of this
        /// class. Clearing single flags afterwards reads back just those members. Links and the
        /// base fill are not affected.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            Active_Gemini2Poco_Ignore = true;
            ScanType_Gemini2Poco_Ignore = true;
            ScanSincePast_Gemini2Poco_Ignore = true;
            ScanFromDate_Gemini2Poco_Ignore = true;
            ScanToDate_Gemini2Poco_Ignore = true;
            ScanMode_Gemini2Poco_Ignore = true;
            MaxScanRuntime_Gemini2Poco_Ignore = true;
            UseMaxScanRuntime_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            UniqueID_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            IsTemplate_Gemini2Poco_Ignore = true;
            MbxScanExcludes_Gemini2Poco_Ignore = true;
            MbxArchiveScanExcludes_Gemini2Poco_Ignore = true;
            ItemScanExcludes_Gemini2Poco_Ignore = true;
            StoresToScan_Gemini2Poco_Ignore = true;
            RescanStartTimes_Gemini2Poco_Ignore = true;
            UseScheduledMode_Gemini2Poco_Ignore = true;
            OverrideGenChains_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// Switches for the opposite direction, read only by ExportToGeminiObject. Like the flags
        /// above they are left out of JSON and default to false.
        /// </summary>
        [JsonIgnore] protected Boolean Active_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean ScanType_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean ScanSincePast_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean ScanFromDate_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean ScanToDate_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean ScanMode_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean MaxScanRuntime_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean UseMaxScanRuntime_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean Comment_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean UniqueID_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean DisplayName_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean IsTemplate_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean MbxScanExcludes_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean MbxArchiveScanExcludes_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean ItemScanExcludes_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean StoresToScan_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean RescanStartTimes_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean UseScheduledMode_Poco2Gemini_Ignore{get; set;}
        [JsonIgnore] protected Boolean OverrideGenChains_Poco2Gemini_Ignore{get; set;}
        /// <summary>
        /// Sets every Poco2Gemini flag, after which ExportToGeminiObject writes no scalar of this
        /// class to the entity, though base.ExportToGeminiObject still runs.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            Active_Poco2Gemini_Ignore = true;
            ScanType_Poco2Gemini_Ignore = true;
            ScanSincePast_Poco2Gemini_Ignore = true;
            ScanFromDate_Poco2Gemini_Ignore = true;
            ScanToDate_Poco2Gemini_Ignore = true;
            ScanMode_Poco2Gemini_Ignore = true;
            MaxScanRuntime_Poco2Gemini_Ignore = true;
            UseMaxScanRuntime_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
            UniqueID_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            IsTemplate_Poco2Gemini_Ignore = true;
            MbxScanExcludes_Poco2Gemini_Ignore = true;
            MbxArchiveScanExcludes_Poco2Gemini_Ignore = true;
            ItemScanExcludes_Poco2Gemini_Ignore = true;
            StoresToScan_Poco2Gemini_Ignore = true;
            RescanStartTimes_Poco2Gemini_Ignore = true;
            UseScheduledMode_Poco2Gemini_Ignore = true;
            OverrideGenChains_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Writes scalars onto an existing entity. A member is written only when its Poco2Gemini
        /// flag is false and its value is non-null, so this is a partial update. For example, an
        /// object whose only set field is Comment, with the value x, changes Comment and leaves the
        /// other eighteen scalars of this class on the entity as they were. A null can therefore
        /// never clear an entity value through this path. Links are left to
        /// ExportReferencedObjects.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var gemObj = (TC.EWSScanConfiguration) entity;
            // The base class writes its members before this class's own, the same order as in
            // FillAutomatically.
            base.ExportToGeminiObject(gemObj);
            // .Value is read only after the null test, so a nullable field without a value never
            // throws here.
            if (!Active_Poco2Gemini_Ignore && Active!=null) { gemObj.Active=Active.Value; }
            if (!ScanType_Poco2Gemini_Ignore && ScanType!=null) { gemObj.ScanType=ScanType.Value; }
            // Duration and timer members travel as strings. ConvertSellenorDuration and ConvertSellenorTimer
            // turn them back into the entity's form, matching the conversions used in
            // FillAutomatically.
            if (!ScanSincePast_Poco2Gemini_Ignore && ScanSincePast!=null) { gemObj.ScanSincePast=ConvertSellenorDuration(ScanSincePast); }
            if (!ScanFromDate_Poco2Gemini_Ignore && ScanFromDate!=null) { gemObj.ScanFromDate=PocoEntity.ConvertSellenorDateTime(ScanFromDate.Value); }
            if (!ScanToDate_Poco2Gemini_Ignore && ScanToDate!=null) { gemObj.ScanToDate=PocoEntity.ConvertSellenorDateTime(ScanToDate.Value); }
            if (!ScanMode_Poco2Gemini_Ignore && ScanMode!=null) { gemObj.ScanMode=ScanMode.Value; }
            if (!MaxScanRuntime_Poco2Gemini_Ignore && MaxScanRuntime!=null) { gemObj.MaxScanRuntime=ConvertSellenorDuration(MaxScanRuntime); }
            if (!UseMaxScanRuntime_Poco2Gemini_Ignore && UseMaxScanRuntime!=null) { gemObj.UseMaxScanRuntime=UseMaxScanRuntime.Value; }
            // Strings need no .Value. An empty string is non-null and is written, unlike null,
            // which is skipped.
            if (!Comment_Poco2Gemini_Ignore && Comment!=null) { gemObj.Comment=Comment; }
            if (!UniqueID_Poco2Gemini_Ignore && UniqueID!=null) { gemObj.UniqueID=UniqueID; }
            if (!DisplayName_Poco2Gemini_Ignore && DisplayName!=null) { gemObj.DisplayName=DisplayName; }
            if (!IsTemplate_Poco2Gemini_Ignore && IsTemplate!=null) { gemObj.IsTemplate=IsTemplate.Value; }
            if (!MbxScanExcludes_Poco2Gemini_Ignore && MbxScanExcludes!=null) { gemObj.MbxScanExcludes=MbxScanExcludes.Value; }
            if (!MbxArchiveScanExcludes_Poco2Gemini_Ignore && MbxArchiveScanExcludes!=null) { gemObj.MbxArchiveScanExcludes=MbxArchiveScanExcludes.Value; }
            if (!ItemScanExcludes_Poco2Gemini_Ignore && ItemScanExcludes!=null) { gemObj.ItemScanExcludes=ItemScanExcludes.Value; }
            if (!StoresToScan_Poco2Gemini_Ignore && StoresToScan!=null) { gemObj.StoresToScan=StoresToScan.Value; }
            if (!RescanStartTimes_Poco2Gemini_Ignore && RescanStartTimes!=null) { gemObj.RescanStartTimes=PocoEntity.ConvertSellenorTimer(RescanStartTimes); }
            if (!UseScheduledMode_Poco2Gemini_Ignore && UseScheduledMode!=null) { gemObj.UseScheduledMode=UseScheduledMode.Value; }
            if (!OverrideGenChains_Poco2Gemini_Ignore && OverrideGenChains!=null) { gemObj.OverrideGenChains=OverrideGenChains.Value; }
        }
        
        /// <summary>
        /// Writes each linked member to the entity through the context, driven only by
        /// ExportReferenceHandling; ImportReferenceHandling plays no part here. For a member with a
        /// key, a non-null entry exports the embedded object and a null entry exports the reference
        /// object. A member without a key, or whose chosen field is null, is skipped and gets no
        /// change-log entry.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var gemObj = (TC.EWSScanConfiguration) entity;
            // base.ExportReferencedObjects runs first with the same context and entity.
            base.ExportReferencedObjects(ctx, gemObj);
            if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.AVAPIJob))
            {
                var info = ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.AVAPIJob];
                if (info != null)
                {
                    if (AVAPIJob!=null)
                    {
                        // The change-log entry is recorded before the object is set on the entity.
                        // The log call gets info.LogAsReference, while the set call gets the whole
                        // info together with IsCreating(gemObj).
                        Services.SetChangeLogObject<EWSScanConfiguration, JobBase>(this, TC.EWSScanConfiguration.MemberSchema.AVAPIJob, AVAPIJob, info.LogAsReference);
                        // The two type arguments pair the type held here, JobBase, with JobAVAPI
                        // on the entity side.
                        Services.SetSingleObject<JobBase, JobAVAPI>(ctx, AVAPIJob, gemObj, TC.EWSScanConfiguration.MemberSchema.AVAPIJob, IsCreating(gemObj), info);
                    }
                }
                else
                {
                    // Reference form uses only AVAPIJob_Ref and passes neither info nor
                    // IsCreating. An AVAPIJob field that happens to be set is ignored in this
                    // branch.
                    if (AVAPIJob_Ref!=null)
                    {
                        Services.SetChangeLogReference<EWSScanConfiguration, JobBase.ReferenceObject>(this, TC.EWSScanConfiguration.MemberSchema.AVAPIJob, AVAPIJob_Ref);
                        Services.SetSingleReference<JobBase.ReferenceObject, JobAVAPI>(ctx, AVAPIJob_Ref, gemObj, TC.EWSScanConfiguration.MemberSchema.AVAPIJob);
                    }
                }
            }
            // Each chain member has its own key in ExportReferenceHandling, so one call may export
            // Chain embedded and ChainAfter as a reference.
            if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.Chain))
            {
                var info = ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.Chain];
                if (info != null)
                {
                    if (Chain!=null)
                    {
                        Services.SetChangeLogObject<EWSScanConfiguration, ChainBase>(this, TC.EWSScanConfiguration.MemberSchema.Chain, Chain, info.LogAsReference);
                        Services.SetSingleObject<ChainBase, ChainServerJob>(ctx, Chain, gemObj, TC.EWSScanConfiguration.MemberSchema.Chain, IsCreating(gemObj), info);
                    }
                }
                else
                {
                    if (Chain_Ref!=null)
                    {
                        Services.SetChangeLogReference<EWSScanConfiguration, ChainBase.ReferenceObject>(this, TC.EWSScanConfiguration.MemberSchema.Chain, Chain_Ref);
                        Services.SetSingleReference<ChainBase.ReferenceObject, ChainServerJob>(ctx, Chain_Ref, gemObj, TC.EWSScanConfiguration.MemberSchema.Chain);
                    }
                }
            }
            if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ChainAfter))
            {
                var info = ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ChainAfter];
                if (info != null)
                {
                    if (ChainAfter!=null)
                    {
                        Services.SetChangeLogObject<EWSScanConfiguration, ChainBase>(this, TC.EWSScanConfiguration.MemberSchema.ChainAfter, ChainAfter, info.LogAsReference);
                        Services.SetSingleObject<ChainBase, ChainMasterSrvAft>(ctx, ChainAfter, gemObj, TC.EWSScanConfiguration.MemberSchema.ChainAfter, IsCreating(gemObj), info);
                    }
                }
                else
                {
                    if (ChainAfter_Ref!=null)
                    {
                        Services.SetChangeLogReference<EWSScanConfiguration, ChainBase.ReferenceObject>(this, TC.EWSScanConfiguration.MemberSchema.ChainAfter, ChainAfter_Ref);
                        Services.SetSingleReference<ChainBase.ReferenceObject, ChainMasterSrvAft>(ctx, ChainAfter_Ref, gemObj, TC.EWSScanConfiguration.MemberSchema.ChainAfter);
                    }
                }
            }
            if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ChainBefore))
            {
                var info = ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ChainBefore];
                if (info != null)
                {
                    if (ChainBefore!=null)
                    {
                        Services.SetChangeLogObject<EWSScanConfiguration, ChainBase>(this, TC.EWSScanConfiguration.MemberSchema.ChainBefore, ChainBefore, info.LogAsReference);
                        Services.SetSingleObject<ChainBase, ChainMasterSrvBef>(ctx, ChainBefore, gemObj, TC.EWSScanConfiguration.MemberSchema.ChainBefore, IsCreating(gemObj), info);
                    }
                }
                else
                {
                    if (ChainBefore_Ref!=null)
                    {
                        Services.SetChangeLogReference<EWSScanConfiguration, ChainBase.ReferenceObject>(this, TC.EWSScanConfiguration.MemberSchema.ChainBefore, ChainBefore_Ref);
                        Services.SetSingleReference<ChainBase.ReferenceObject, ChainMasterSrvBef>(ctx, ChainBefore_Ref, gemObj, TC.EWSScanConfiguration.MemberSchema.ChainBefore);
                    }
                }
            }
            // Collection links pass the whole list to SetMultiObject or SetMultiReference. Unlike
            // the Count > 0 guard in FillAutomatically, an empty but non-null list is still passed
            // on here.
            if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.ExcludedServers))
            {
                var info = ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.ExcludedServers];
                if (info != null)
                {
                    if (ExcludedServers!=null)
                    {
                        Services.SetChangeLogObject<EWSScanConfiguration, ToolServer>(this, TC.EWSScanConfiguration.MemberSchema.ExcludedServers, (IEnumerable<ToolServer>)ExcludedServers, info.LogAsReference);
                        Services.SetMultiObject<ToolServer, TC.ToolServer>(ctx, ExcludedServers, gemObj, TC.EWSScanConfiguration.MemberSchema.ExcludedServers, IsCreating(gemObj), info);
                    }
                }
                else
                {
                    if (ExcludedServers_Ref!=null)
                    {
                        Services.SetChangeLogReference<EWSScanConfiguration, ToolServer.ReferenceObject>(this, TC.EWSScanConfiguration.MemberSchema.ExcludedServers, (IEnumerable<ToolServer.ReferenceObject>)ExcludedServers_Ref);
                        // SetMultiReference receives only the reference list; ExcludedServers
                        // itself is not read in this branch.
                        Services.SetMultiReference<ToolServer.ReferenceObject, TC.ToolServer>(ctx, ExcludedServers_Ref, gemObj, TC.EWSScanConfiguration.MemberSchema.ExcludedServers);
                    }
                }
            }
            // Filters use the same collection steps as ExcludedServers, paired with the entity
            // type TC.EWSScanItemFilter.
            if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.Filters))
            {
                var info = ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.Filters];
                if (info != null)
                {
                    if (Filters!=null)
                    {
                        Services.SetChangeLogObject<EWSScanConfiguration, EWSScanItemFilter>(this, TC.EWSScanConfiguration.MemberSchema.Filters, (IEnumerable<EWSScanItemFilter>)Filters, info.LogAsReference);
                        Services.SetMultiObject<EWSScanItemFilter, TC.EWSScanItemFilter>(ctx, Filters, gemObj, TC.EWSScanConfiguration.MemberSchema.Filters, IsCreating(gemObj), info);
                    }
                }
                else
                {
                    if (Filters_Ref!=null)
                    {
                        Services.SetChangeLogReference<EWSScanConfiguration, EWSScanItemFilter.ReferenceObject>(this, TC.EWSScanConfiguration.MemberSchema.Filters, (IEnumerable<EWSScanItemFilter.ReferenceObject>)Filters_Ref);
                        Services.SetMultiReference<EWSScanItemFilter.ReferenceObject, TC.EWSScanItemFilter>(ctx, Filters_Ref, gemObj, TC.EWSScanConfiguration.MemberSchema.Filters);
                    }
                }
            }
            // EWSScanResult closes the sequence with the single-valued steps.
            if (ExportReferenceHandling.ContainsKey(TC.EWSScanConfiguration.MemberSchema.EWSScanResult))
            {
                var info = ExportReferenceHandling[TC.EWSScanConfiguration.MemberSchema.EWSScanResult];
                if (info != null)
                {
                    if (EWSScanResult!=null)
                    {
                        Services.SetChangeLogObject<EWSScanConfiguration, EWSScanResult>(this, TC.EWSScanConfiguration.MemberSchema.EWSScanResult, EWSScanResult, info.LogAsReference);
                        Services.SetSingleObject<EWSScanResult, TC.EWSScanResult>(ctx, EWSScanResult, gemObj, TC.EWSScanConfiguration.MemberSchema.EWSScanResult, IsCreating(gemObj), info);
                    }
                }
                else
                {
                    if (EWSScanResult_Ref!=null)
                    {
                        Services.SetChangeLogReference<EWSScanConfiguration, EWSScanResult.ReferenceObject>(this, TC.EWSScanConfiguration.MemberSchema.EWSScanResult, EWSScanResult_Ref);
                        Services.SetSingleReference<EWSScanResult.ReferenceObject, TC.EWSScanResult>(ctx, EWSScanResult_Ref, gemObj, TC.EWSScanConfiguration.MemberSchema.EWSScanResult);
                    }
                }
            }
        }

        /// <summary>
        /// The light form used wherever a link is kept as a reference. It hides the base
        /// ReferenceObject through new, so code naming EWSScanConfiguration.ReferenceObject gets
        /// this type.
        /// </summary>
        new public class ReferenceObject: SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Casts the entity like the outer FillAutomatically and lets the base fill its
            /// members. It then copies DisplayName with no ignore flag, so a reference built here
            /// always carries the entity's display name.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var entity = (TC.EWSScanConfiguration) e;
                base.FillAutomatically(entity);
                DisplayName=entity.DisplayName;
            }
        }
    }
}
#pragma warning restore 108
