/*
 * Maps a DLP criterion in both directions between the entity TC.DLPCritBase and a
 * JSON-serialisable transfer object. FillAutomatically copies scalar values from the entity. For
 * each reference member listed in ImportReferenceHandling, it stores either an embedded copy or a
 * lighter reference object. ExportToGeminiObject writes the scalars back, and
 * ExportReferencedObjects writes the references back under ExportReferenceHandling. Which members
 * apply is decided at run time by testing the entity against its live-data and baseline subtypes.
 * ProtectAutomatically and UnprotectAutomatically pass only embedded members through the data
 * protector, and per-field ignore flags let a subclass switch off single scalar mappings in either
 * direction.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{
    using OBDALIA.Poco;
/// <summary>
/// One flat shape covers every criterion subtype. Members that only some subtypes have, such as
/// CritType, Category, CombineAND and the two thresholds, stay null when the source entity is not
/// of such a subtype. Each reference member comes as a pair, an embedded object and a _Ref field.
/// The handling entry for its MemberSchema key decides which of the two is filled on import or read
/// on export.
/// </summary>
public class DLPCritBase : SellenorDBEntityTC
{
/// <summary>
/// Every member is nullable and a null one is left out of the JSON, so an unset value stays
/// distinct from 0 or false. ExportToGeminiObject also skips null scalars, so a value missing from
/// incoming JSON leaves the entity's value as it was.
/// </summary>
[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
public Int64? CritType;
/// <summary>
/// Filled from the Category of DLPCritLDPerDayAtta, DLPCritBLPerDayAtta or DLPCritBLMeanAtta
/// entities. The entity member is TC.FingerPrintCategory while this field is FingerPrint, and the
/// conversion runs through FillEmbedded on import and Services.SetSingleObject on export.
/// </summary>
[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
public FingerPrint Category;
/// <summary>
/// Filled instead of Category when the ImportInfo for the Category key is null, and read instead of
/// Category on export when the ExportInfo is null.
/// </summary>
[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
public FingerPrint.ReferenceObject Category_Ref;
/// <summary>
/// Shared by live-data and baseline criteria. Both subtype branches in FillAutomatically and
/// ExportReferencedObjects read or write this same field, each under its own MemberSchema key.
/// </summary>
[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
public DLPThresholdConfig AbsoluteThreshold;
[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
public DLPThresholdConfig.ReferenceObject AbsoluteThreshold_Ref;
/// <summary>
/// Mapped only for DLPCritBaseline entities, so it stays null for live-data criteria.
/// </summary>
[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
public Boolean? CombineAND;
/// <summary>
/// Only the baseline branch fills or exports this field and its _Ref partner.
/// </summary>
[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
public DLPThresholdConfig RelativeThreshold;
[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
public DLPThresholdConfig.ReferenceObject RelativeThreshold_Ref;
[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
public String DisplayName;
[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
public Boolean? Active;
[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
public Int64? CriteriaBaseType;
[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
public String Comment;
/// <summary>
/// Embedded copies of the entity's AnalyseJobs collection, whose items are JobDLPAnalyse and are
/// held here as JobBase. FillAutomatically leaves this null when the source collection is empty.
/// </summary>
[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
public List<JobBase> AnalyseJobs;
/// <summary>
/// Used in place of AnalyseJobs when the ImportInfo or ExportInfo for the AnalyseJobs key is null,
/// with the same empty-collection rule on import.
/// </summary>
[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
public List<JobBase.ReferenceObject> AnalyseJobs_Ref;

/// <summary>
/// The base part is filled first, then e is cast to TC.DLPCritBase, so any other entity type throws
/// InvalidCastException. Scalars are copied unless their Gemini2Poco ignore flag is set. A
/// reference member is copied only when its MemberSchema key is in ImportReferenceHandling and the
/// source value is not null. A null ImportInfo yields a reference object filled by Fill, while a
/// non-null one yields an embedded copy filled by FillEmbedded with noid and that ImportInfo.
/// </summary>
protected override void FillAutomatically (SellenorDBEntity e, Boolean noid)
    {
    base.FillAutomatically(e, noid);
    TC.DLPCritBase o = (TC.DLPCritBase) e;
    // The subtype tests are plain ifs, not else-if, so each test the object passes runs its block
    // in turn. Each group then ends with the members shared by the whole group.
    if (o is DLPCritLiveData)
        {
        if (o is DLPCritLDPerDayAtta)
            {
            DLPCritLDPerDayAtta o0 = (DLPCritLDPerDayAtta) o;
            if(!CritType_Gemini2Poco_Ignore)
                {
                CritType = o0.CritType;
                }
            // If the key is absent, Category is not imported at all. If the key is present with a
            // null value, only a reference is produced; with a value, a full embedded copy is
            // produced.
            if (ImportReferenceHandling.ContainsKey(DLPCritLDPerDayAtta.MemberSchema.Category))
                {
                TC.FingerPrintCategory eObj = o0.Category;
                // A null source Category sets neither Category nor Category_Ref, so both keep
                // their earlier contents.
                if (eObj != null)
                    {
                    ImportInfo ii = ImportReferenceHandling[DLPCritLDPerDayAtta.MemberSchema.Category];
                    if (ii == null)
                        {
                        Category_Ref = new FingerPrint.ReferenceObject();
                        Category_Ref.Fill(eObj);
                        }
                    else
                        {
                        Category = new FingerPrint();
                        // noid and ii are handed on, so the embedded FingerPrint is filled under
                        // this same import entry.
                        Category.FillEmbedded(eObj, noid, ii);
                        }
                    }
                }
            }
        if (o is DLPCritLDPerDay)
            {
            DLPCritLDPerDay o0 = (DLPCritLDPerDay) o;
            if(!CritType_Gemini2Poco_Ignore)
                {
                CritType = o0.CritType;
                }
            }
        // Runs for every live-data criterion, whatever the subtype tests above matched.
        if (ImportReferenceHandling.ContainsKey(DLPCritLiveData.MemberSchema.AbsoluteThreshold))
            {
            TC.DLPThresholdConfig eObj = ((DLPCritLiveData) o).AbsoluteThreshold;
            if (eObj != null)
                {
                ImportInfo ii = ImportReferenceHandling[DLPCritLiveData.MemberSchema.AbsoluteThreshold];
                if (ii == null)
                    {
                    AbsoluteThreshold_Ref = new DLPThresholdConfig.ReferenceObject();
                    AbsoluteThreshold_Ref.Fill(eObj);
                    }
                else
                    {
                    AbsoluteThreshold = new DLPThresholdConfig();
                    AbsoluteThreshold.FillEmbedded(eObj, noid, ii);
                    }
                }
            }

        }
    // Baseline criteria carry CombineAND and RelativeThreshold in addition to CritType, Category
    // and AbsoluteThreshold.
    if (o is DLPCritBaseline)
        {
        if (o is DLPCritBLPerDayAtta)
            {
            DLPCritBLPerDayAtta o0 = (DLPCritBLPerDayAtta) o;
            if(!CritType_Gemini2Poco_Ignore)
                {
                CritType = o0.CritType;
                }
            if (ImportReferenceHandling.ContainsKey(DLPCritBLPerDayAtta.MemberSchema.Category))
                {
                TC.FingerPrintCategory eObj = o0.Category;
                if (eObj != null)
                    {
                    ImportInfo ii = ImportReferenceHandling[DLPCritBLPerDayAtta.MemberSchema.Category];
                    if (ii == null)
                        {
                        Category_Ref = new FingerPrint.ReferenceObject();
                        Category_Ref.Fill(eObj);
                        }
                    else
                        {
                        Category = new FingerPrint();
                        Category.FillEmbedded(eObj, noid, ii);
                        }
                    }
                }
            }
        if (o is DLPCritBLPerDay)
            {
            DLPCritBLPerDay o0 = (DLPCritBLPerDay) o;
            if(!CritType_Gemini2Poco_Ignore)
                {
                CritType = o0.CritType;
                }
            }
        if (o is DLPCritBLMeanAtta)
            {
            DLPCritBLMeanAtta o0 = (DLPCritBLMeanAtta) o;
            if(!CritType_Gemini2Poco_Ignore)
                {
                CritType = o0.CritType;
                }
            if (ImportReferenceHandling.ContainsKey(DLPCritBLMeanAtta.MemberSchema.Category))
                {
                TC.FingerPrintCategory eObj = o0.Category;
                if (eObj != null)
                    {
                    ImportInfo ii = ImportReferenceHandling[DLPCritBLMeanAtta.MemberSchema.Category];
                    if (ii == null)
                        {
                        Category_Ref = new FingerPrint.ReferenceObject();
                        Category_Ref.Fill(eObj);
                        }
                    else
                        {
                        Category = new FingerPrint();
                        Category.FillEmbedded(eObj, noid, ii);
                        }
                    }
                }
            }
        if (o is DLPCritBLMean)
            {
            DLPCritBLMean o0 = (DLPCritBLMean) o;
            if(!CritType_Gemini2Poco_Ignore)
                {
                CritType = o0.CritType;
                }
            }
        // The cast is safe here because the enclosing test already proved o is a DLPCritBaseline.
        if(!CombineAND_Gemini2Poco_Ignore)
            {
            CombineAND = ((DLPCritBaseline) o).CombineAND;
            }
        if (ImportReferenceHandling.ContainsKey(DLPCritBaseline.MemberSchema.RelativeThreshold))
            {
            TC.DLPThresholdConfig eObj = ((DLPCritBaseline) o).RelativeThreshold;
            if (eObj != null)
                {
                ImportInfo ii = ImportReferenceHandling[DLPCritBaseline.MemberSchema.RelativeThreshold];
                if (ii == null)
                    {
                    RelativeThreshold_Ref = new DLPThresholdConfig.ReferenceObject();
                    RelativeThreshold_Ref.Fill(eObj);
                    }
                else
                    {
                    RelativeThreshold = new DLPThresholdConfig();
                    RelativeThreshold.FillEmbedded(eObj, noid, ii);
                    }
                }
            }
        // Writes the same AbsoluteThreshold fields as the live-data branch, but the lookup uses
        // the DLPCritBaseline key, so each group can be configured on its own.
        if (ImportReferenceHandling.ContainsKey(DLPCritBaseline.MemberSchema.AbsoluteThreshold))
            {
            TC.DLPThresholdConfig eObj = ((DLPCritBaseline) o).AbsoluteThreshold;
            if (eObj != null)
                {
                ImportInfo ii = ImportReferenceHandling[DLPCritBaseline.MemberSchema.AbsoluteThreshold];
                if (ii == null)
                    {
                    AbsoluteThreshold_Ref = new DLPThresholdConfig.ReferenceObject();
                    AbsoluteThreshold_Ref.Fill(eObj);
                    }
                else
                    {
                    AbsoluteThreshold = new DLPThresholdConfig();
                    AbsoluteThreshold.FillEmbedded(eObj, noid, ii);
                    }
                }
            }

        }
    // These four scalars are on every criterion and are copied whatever the subtype, each under
    // its own ignore flag.
    if(!DisplayName_Gemini2Poco_Ignore)
        {
        DisplayName = o.DisplayName;
        }
    if(!Active_Gemini2Poco_Ignore)
        {
        Active = o.Active;
        }
    if(!CriteriaBaseType_Gemini2Poco_Ignore)
        {
        CriteriaBaseType = o.CriteriaBaseType;
        }
    if(!Comment_Gemini2Poco_Ignore)
        {
        Comment = o.Comment;
        }
    // Here there is no null test on the value, only on Count, so an empty collection sets neither
    // AnalyseJobs nor AnalyseJobs_Ref. For example, three jobs with a null ImportInfo give
    // AnalyseJobs_Ref three reference objects in source order.
    if (ImportReferenceHandling.ContainsKey(TC.DLPCritBase.MemberSchema.AnalyseJobs))
        {
        SellenorDBCollection<JobDLPAnalyse> eCol = o.AnalyseJobs;
        if (eCol.Count > 0)
            {
            ImportInfo ii = ImportReferenceHandling[TC.DLPCritBase.MemberSchema.AnalyseJobs];
            if (ii == null)
                {
                AnalyseJobs_Ref = new List<JobBase.ReferenceObject>();
                foreach (var eObj in eCol)
                    {
                    var o0 = new JobBase.ReferenceObject();
                    o0.Fill(eObj);
                    AnalyseJobs_Ref.Add(o0);
                    }
                }
            else
                {
                // Each JobDLPAnalyse becomes a new JobBase filled with the same noid and
                // ImportInfo, keeping the source order.
                AnalyseJobs = new List<JobBase>();
                foreach (var eObj in eCol)
                    {
                    var o0 = new JobBase();
                    o0.FillEmbedded(eObj, noid, ii);
                    AnalyseJobs.Add(o0);
                    }
                }
            }
        }

    }

/// <summary>
/// Only embedded member objects are protected; _Ref fields are never touched. For each key, the
/// import entry decides when the key exists, and the export entry is consulted only when the key is
/// absent from ImportReferenceHandling. Either way, Protect runs only for a non-null entry, which
/// is the embedded case. For example, if import maps the RelativeThreshold key to null and export
/// maps it to an ExportInfo, nothing is protected, because the import entry wins.
/// </summary>
protected override void ProtectAutomatically (IDataProtector dataProtector)
    {
    // Category is checked under each subtype's own key, matching the three places
    // FillAutomatically may embed it.
    if (ImportReferenceHandling.ContainsKey(DLPCritLDPerDayAtta.MemberSchema.Category))
        {
        if (ImportReferenceHandling[DLPCritLDPerDayAtta.MemberSchema.Category] != null)
            {
            Category?.Protect(dataProtector);
            }
        }
    else if (ExportReferenceHandling.ContainsKey(DLPCritLDPerDayAtta.MemberSchema.Category))
        {
        if (ExportReferenceHandling[DLPCritLDPerDayAtta.MemberSchema.Category] != null)
            {
            Category?.Protect(dataProtector);
            }
        }
    // AbsoluteThreshold is checked under the live-data key here and again under the baseline key
    // further down.
    if (ImportReferenceHandling.ContainsKey(DLPCritLiveData.MemberSchema.AbsoluteThreshold))
        {
        if (ImportReferenceHandling[DLPCritLiveData.MemberSchema.AbsoluteThreshold] != null)
            {
            AbsoluteThreshold?.Protect(dataProtector);
            }
        }
    else if (ExportReferenceHandling.ContainsKey(DLPCritLiveData.MemberSchema.AbsoluteThreshold))
        {
        if (ExportReferenceHandling[DLPCritLiveData.MemberSchema.AbsoluteThreshold] != null)
            {
            AbsoluteThreshold?.Protect(dataProtector);
            }
        }
    if (ImportReferenceHandling.ContainsKey(DLPCritBLPerDayAtta.MemberSchema.Category))
        {
        if (ImportReferenceHandling[DLPCritBLPerDayAtta.MemberSchema.Category] != null)
            {
            Category?.Protect(dataProtector);
            }
        }
    else if (ExportReferenceHandling.ContainsKey(DLPCritBLPerDayAtta.MemberSchema.Category))
        {
        if (ExportReferenceHandling[DLPCritBLPerDayAtta.MemberSchema.Category] != null)
            {
            Category?.Protect(dataProtector);
            }
        }
    if (ImportReferenceHandling.ContainsKey(DLPCritBLMeanAtta.MemberSchema.Category))
        {
        if (ImportReferenceHandling[DLPCritBLMeanAtta.MemberSchema.Category] != null)
            {
            Category?.Protect(dataProtector);
            }
        }
    else if (ExportReferenceHandling.ContainsKey(DLPCritBLMeanAtta.MemberSchema.Category))
        {
        if (ExportReferenceHandling[DLPCritBLMeanAtta.MemberSchema.Category] != null)
            {
            Category?.Protect(dataProtector);
            }
        }
    if (ImportReferenceHandling.ContainsKey(DLPCritBaseline.MemberSchema.RelativeThreshold))
        {
        if (ImportReferenceHandling[DLPCritBaseline.MemberSchema.RelativeThreshold] != null)
            {
            RelativeThreshold?.Protect(dataProtector);
            }
        }
    else if (ExportReferenceHandling.ContainsKey(DLPCritBaseline.MemberSchema.RelativeThreshold))
        {
        if (ExportReferenceHandling[DLPCritBaseline.MemberSchema.RelativeThreshold] != null)
            {
            RelativeThreshold?.Protect(dataProtector);
            }
        }
    if (ImportReferenceHandling.ContainsKey(DLPCritBaseline.MemberSchema.AbsoluteThreshold))
        {
        if (ImportReferenceHandling[DLPCritBaseline.MemberSchema.AbsoluteThreshold] != null)
            {
            AbsoluteThreshold?.Protect(dataProtector);
            }
        }
    else if (ExportReferenceHandling.ContainsKey(DLPCritBaseline.MemberSchema.AbsoluteThreshold))
        {
        if (ExportReferenceHandling[DLPCritBaseline.MemberSchema.AbsoluteThreshold] != null)
            {
            AbsoluteThreshold?.Protect(dataProtector);
            }
        }
    // A null list is skipped as a whole, and null items inside it are skipped one by one by the ?.
    // call.
    if (AnalyseJobs != null)
        {
        // The same import-before-export choice applies as for the single members: the export entry
        // is only looked at when the import key is missing.
        if (ImportReferenceHandling.ContainsKey(TC.DLPCritBase.MemberSchema.AnalyseJobs))
            {
            if (ImportReferenceHandling[TC.DLPCritBase.MemberSchema.AnalyseJobs] != null)
                {
                foreach (JobBase eObj in AnalyseJobs)
                    {
                    eObj?.Protect(dataProtector);
                    }
                }
            }
        else
            {
            if (ExportReferenceHandling.ContainsKey(TC.DLPCritBase.MemberSchema.AnalyseJobs))
                {
                if (ExportReferenceHandling[TC.DLPCritBase.MemberSchema.AnalyseJobs] != null)
                    {
                    foreach (JobBase eObj in AnalyseJobs)
                        {
                        eObj?.Protect(dataProtector);
                        }
                    }
                }
            }
        }

    }

/// <summary>
/// Mirrors ProtectAutomatically key for key, with the same import-before-export choice and the same
/// null skipping, so Unprotect reaches exactly the members that Protect would reach under the same
/// handling tables.
/// </summary>
protected override void UnprotectAutomatically (IDataProtector dataProtector)
    {
    if (ImportReferenceHandling.ContainsKey(DLPCritLDPerDayAtta.MemberSchema.Category))
        {
        if (ImportReferenceHandling[DLPCritLDPerDayAtta.MemberSchema.Category] != null)
            {
            Category?.Unprotect(dataProtector);
            }
        }
    else if (ExportReferenceHandling.ContainsKey(DLPCritLDPerDayAtta.MemberSchema.Category))
        {
        if (ExportReferenceHandling[DLPCritLDPerDayAtta.MemberSchema.Category] != null)
            {
            Category?.Unprotect(dataProtector);
            }
        }
    if (ImportReferenceHandling.ContainsKey(DLPCritLiveData.MemberSchema.AbsoluteThreshold))
        {
        if (ImportReferenceHandling[DLPCritLiveData.MemberSchema.AbsoluteThreshold] != null)
            {
            AbsoluteThreshold?.Unprotect(dataProtector);
            }
        }
    else if (ExportReferenceHandling.ContainsKey(DLPCritLiveData.MemberSchema.AbsoluteThreshold))
        {
        if (ExportReferenceHandling[DLPCritLiveData.MemberSchema.AbsoluteThreshold] != null)
            {
            AbsoluteThreshold?.Unprotect(dataProtector);
            }
        }
    if (ImportReferenceHandling.ContainsKey(DLPCritBLPerDayAtta.MemberSchema.Category))
        {
        if (ImportReferenceHandling[DLPCritBLPerDayAtta.MemberSchema.Category] != null)
            {
            Category?.Unprotect(dataProtector);
            }
        }
    else if (ExportReferenceHandling.ContainsKey(DLPCritBLPerDayAtta.MemberSchema.Category))
        {
        if (ExportReferenceHandling[DLPCritBLPerDayAtta.MemberSchema.Category] != null)
            {
            Category?.Unprotect(dataProtector);
            }
        }
    if (ImportReferenceHandling.ContainsKey(DLPCritBLMeanAtta.MemberSchema.Category))
        {
        if (ImportReferenceHandling[DLPCritBLMeanAtta.MemberSchema.Category] != null)
            {
            Category?.Unprotect(dataProtector);
            }
        }
    else if (ExportReferenceHandling.ContainsKey(DLPCritBLMeanAtta.MemberSchema.Category))
        {
        if (ExportReferenceHandling[DLPCritBLMeanAtta.MemberSchema.Category] != null)
            {
            Category?.Unprotect(dataProtector);
            }
        }
    if (ImportReferenceHandling.ContainsKey(DLPCritBaseline.MemberSchema.RelativeThreshold))
        {
        if (ImportReferenceHandling[DLPCritBaseline.MemberSchema.RelativeThreshold] != null)
            {
            RelativeThreshold?.Unprotect(dataProtector);
            }
        }
    else if (ExportReferenceHandling.ContainsKey(DLPCritBaseline.MemberSchema.RelativeThreshold))
        {
        if (ExportReferenceHandling[DLPCritBaseline.MemberSchema.RelativeThreshold] != null)
            {
            RelativeThreshold?.Unprotect(dataProtector);
            }
        }
    if (ImportReferenceHandling.ContainsKey(DLPCritBaseline.MemberSchema.AbsoluteThreshold))
        {
        if (ImportReferenceHandling[DLPCritBaseline.MemberSchema.AbsoluteThreshold] != null)
            {
            AbsoluteThreshold?.Unprotect(dataProtector);
            }
        }
    else if (ExportReferenceHandling.ContainsKey(DLPCritBaseline.MemberSchema.AbsoluteThreshold))
        {
        if (ExportReferenceHandling[DLPCritBaseline.MemberSchema.AbsoluteThreshold] != null)
            {
            AbsoluteThreshold?.Unprotect(dataProtector);
            }
        }
    if (AnalyseJobs != null)
        {
        if (ImportReferenceHandling.ContainsKey(TC.DLPCritBase.MemberSchema.AnalyseJobs))
            {
            if (ImportReferenceHandling[TC.DLPCritBase.MemberSchema.AnalyseJobs] != null)
                {
                foreach (JobBase eObj in AnalyseJobs)
                    {
                    eObj?.Unprotect(dataProtector);
                    }
                }
            }
        else
            {
            if (ExportReferenceHandling.ContainsKey(TC.DLPCritBase.MemberSchema.AnalyseJobs))
                {
                if (ExportReferenceHandling[TC.DLPCritBase.MemberSchema.AnalyseJobs] != null)
                    {
                    foreach (JobBase eObj in AnalyseJobs)
                        {
                        eObj?.Unprotect(dataProtector);
                        }
                    }
                }
            }
        }

    }


// Designed for Gemini to Poco mapping

#region Designed for Gemini to Poco mapping


[JsonIgnore]
protected Boolean CritType_Gemini2Poco_Ignore { get; set; }
/// <summary>
/// Each flag defaults to false, so every scalar mapping is on until a subclass sets one. JsonIgnore
/// keeps the flags out of the serialised form. Only the scalar copies in FillAutomatically read
/// them; reference members are governed by ImportReferenceHandling instead.
/// </summary>
[JsonIgnore]
protected Boolean CombineAND_Gemini2Poco_Ignore { get; set; }
[JsonIgnore]
protected Boolean DisplayName_Gemini2Poco_Ignore { get; set; }
[JsonIgnore]
protected Boolean Active_Gemini2Poco_Ignore { get; set; }
[JsonIgnore]
protected Boolean CriteriaBaseType_Gemini2Poco_Ignore { get; set; }
[JsonIgnore]
protected Boolean Comment_Gemini2Poco_Ignore { get; set; }
/// <summary>
/// Deactivate all of this entity's automatic gemini to poco data mappings.
/// </summary>
protected void DeactivateAllGemini2Poco()
    {
    // Sets all six Gemini2Poco flags, so FillAutomatically copies no scalars. A subclass can then
    // clear single flags to keep just those mappings.
    CritType_Gemini2Poco_Ignore = true;
    CombineAND_Gemini2Poco_Ignore = true;
    DisplayName_Gemini2Poco_Ignore = true;
    Active_Gemini2Poco_Ignore = true;
    CriteriaBaseType_Gemini2Poco_Ignore = true;
    Comment_Gemini2Poco_Ignore = true;
    }
#endregion


// Designed for Poco to Gemini mapping

#region Designed for Poco to Gemini mapping

[JsonIgnore]
protected Boolean CritType_Poco2Gemini_Ignore { get; set; }
/// <summary>
/// Read only by ExportToGeminiObject. A set flag leaves that entity value unchanged even when this
/// object holds a value.
/// </summary>
[JsonIgnore]
protected Boolean CombineAND_Poco2Gemini_Ignore { get; set; }
[JsonIgnore]
protected Boolean DisplayName_Poco2Gemini_Ignore { get; set; }
[JsonIgnore]
protected Boolean Active_Poco2Gemini_Ignore { get; set; }
[JsonIgnore]
protected Boolean CriteriaBaseType_Poco2Gemini_Ignore { get; set; }
[JsonIgnore]
protected Boolean Comment_Poco2Gemini_Ignore { get; set; }
/// <summary>
/// Deactivate all of this entity's automatic poco to gemini data mappings.
/// </summary>
protected void DeactivateAllPoco2Gemini()
    {
    // Sets all six Poco2Gemini flags, which makes ExportToGeminiObject write no scalars of this
    // class.
    CritType_Poco2Gemini_Ignore = true;
    CombineAND_Poco2Gemini_Ignore = true;
    DisplayName_Poco2Gemini_Ignore = true;
    Active_Poco2Gemini_Ignore = true;
    CriteriaBaseType_Poco2Gemini_Ignore = true;
    Comment_Poco2Gemini_Ignore = true;
    }

/// <summary>
/// Export the following instance to the corresponding Gemini object. All supported fields are mapped to the corresponding Gemini fields.
/// </summary>
/// <param name="entity">Must be typeof(DLPCritBase) or typeof(DLPCritBase).</param>
public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
    // The cast comes before base.ExportToGeminiObject, so a wrong entity type fails before
    // anything is written. A scalar is written only when its flag is clear and the field is not
    // null, and Value unwraps the nullable. For example, Active null leaves o.Active unchanged,
    // while Active false writes false, because only null is skipped.
    TC.DLPCritBase o = (TC.DLPCritBase) entity;
    base.ExportToGeminiObject(o);
    // Only scalars are written here; reference members are left to ExportReferencedObjects.
    if (o is DLPCritLiveData)
        {
        if (o is DLPCritLDPerDayAtta)
            {
            DLPCritLDPerDayAtta o0 = (DLPCritLDPerDayAtta) o;
            if(!CritType_Poco2Gemini_Ignore && CritType != null)
                {
                o0.CritType = CritType.Value;
                }
            }
        if (o is DLPCritLDPerDay)
            {
            DLPCritLDPerDay o0 = (DLPCritLDPerDay) o;
            if(!CritType_Poco2Gemini_Ignore && CritType != null)
                {
                o0.CritType = CritType.Value;
                }
            }
        }
    if (o is DLPCritBaseline)
        {
        if (o is DLPCritBLPerDayAtta)
            {
            DLPCritBLPerDayAtta o0 = (DLPCritBLPerDayAtta) o;
            if(!CritType_Poco2Gemini_Ignore && CritType != null)
                {
                o0.CritType = CritType.Value;
                }
            }
        if (o is DLPCritBLPerDay)
            {
            DLPCritBLPerDay o0 = (DLPCritBLPerDay) o;
            if(!CritType_Poco2Gemini_Ignore && CritType != null)
                {
                o0.CritType = CritType.Value;
                }
            }
        if (o is DLPCritBLMeanAtta)
            {
            DLPCritBLMeanAtta o0 = (DLPCritBLMeanAtta) o;
            if(!CritType_Poco2Gemini_Ignore && CritType != null)
                {
                o0.CritType = CritType.Value;
                }
            }
        if (o is DLPCritBLMean)
            {
            DLPCritBLMean o0 = (DLPCritBLMean) o;
            if(!CritType_Poco2Gemini_Ignore && CritType != null)
                {
                o0.CritType = CritType.Value;
                }
            }
        // CombineAND exists only on baseline criteria, so it is written only inside this branch.
        if(!CombineAND_Poco2Gemini_Ignore && CombineAND != null)
            {
            ((DLPCritBaseline) o).CombineAND = CombineAND.Value;
            }
        }
    // DisplayName and Comment are reference types, so their null test is direct, without Value.
    if(!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
        {
        o.DisplayName = DisplayName;
        }
    if(!Active_Poco2Gemini_Ignore && Active != null)
        {
        o.Active = Active.Value;
        }
    if(!CriteriaBaseType_Poco2Gemini_Ignore && CriteriaBaseType != null)
        {
        o.CriteriaBaseType = CriteriaBaseType.Value;
        }
    if(!Comment_Poco2Gemini_Ignore && Comment != null)
        {
        o.Comment = Comment;
        }
    }

/// <summary>
/// Export the referenced objects of the following instance to the corresponding subordinated (referenced) objects.
/// </summary>
/// <param name="entity">Must be typeof(DLPCritBase) or typeof(DLPCritBase).</param>
public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
    // Mirrors the import side under ExportReferenceHandling. A non-null ExportInfo exports the
    // embedded object through SetSingleObject or SetMultiObject, passing IsCreating for the
    // target. A null ExportInfo links by reference through SetSingleReference or
    // SetMultiReference. The change log entry is recorded before the value is set. A member whose
    // key is absent, or whose chosen field is null, stays unchanged on the entity.
    TC.DLPCritBase o = (TC.DLPCritBase) entity;
    base.ExportReferencedObjects(ctx, o);
    if (o is DLPCritLiveData)
        {
        if (o is DLPCritLDPerDayAtta)
            {
            DLPCritLDPerDayAtta o0 = (DLPCritLDPerDayAtta) o;
            // o0 is the DLPCritLDPerDayAtta view of the entity, and the Category reference is set
            // on it under that subtype's key.
            if (ExportReferenceHandling.ContainsKey(DLPCritLDPerDayAtta.MemberSchema.Category))
                {
                ExportInfo exi = ExportReferenceHandling[DLPCritLDPerDayAtta.MemberSchema.Category];
                if (exi != null)
                    {
                    if (Category != null)
                        {
                        Services.SetChangeLogObject(this, DLPCritLDPerDayAtta.MemberSchema.Category, Category, exi.LogAsReference);
                        Services.SetSingleObject<FingerPrint, TC.FingerPrintCategory>(ctx, Category, o0, DLPCritLDPerDayAtta.MemberSchema.Category, IsCreating(o0), exi);
                        }
                    }
                else
                    {
                    if (Category_Ref != null)
                        {
                        Services.SetChangeLogReference(this, DLPCritLDPerDayAtta.MemberSchema.Category, Category_Ref);
                        Services.SetSingleReference<FingerPrint.ReferenceObject, TC.FingerPrintCategory>(ctx, Category_Ref, o0, DLPCritLDPerDayAtta.MemberSchema.Category);
                        }
                    }
                }
            }
        // o is already known to be a live-data criterion here, so this block runs for each one and
        // sets AbsoluteThreshold on the DLPCritLiveData view.
        if(o is DLPCritLiveData)
            {
            DLPCritLiveData o0 = (DLPCritLiveData) o;
            if (ExportReferenceHandling.ContainsKey(DLPCritLiveData.MemberSchema.AbsoluteThreshold))
                {
                ExportInfo exi = ExportReferenceHandling[DLPCritLiveData.MemberSchema.AbsoluteThreshold];
                if (exi != null)
                    {
                    if (AbsoluteThreshold != null)
                        {
                        Services.SetChangeLogObject(this, DLPCritLiveData.MemberSchema.AbsoluteThreshold, AbsoluteThreshold, exi.LogAsReference);
                        Services.SetSingleObject<DLPThresholdConfig, TC.DLPThresholdConfig>(ctx, AbsoluteThreshold, o0, DLPCritLiveData.MemberSchema.AbsoluteThreshold, IsCreating(o0), exi);
                        }
                    }
                else
                    {
                    if (AbsoluteThreshold_Ref != null)
                        {
                        Services.SetChangeLogReference(this, DLPCritLiveData.MemberSchema.AbsoluteThreshold, AbsoluteThreshold_Ref);
                        Services.SetSingleReference<DLPThresholdConfig.ReferenceObject, TC.DLPThresholdConfig>(ctx, AbsoluteThreshold_Ref, o0, DLPCritLiveData.MemberSchema.AbsoluteThreshold);
                        }
                    }
                }
            }
        }
    if (o is DLPCritBaseline)
        {
        if (o is DLPCritBLPerDayAtta)
            {
            DLPCritBLPerDayAtta o0 = (DLPCritBLPerDayAtta) o;
            if (ExportReferenceHandling.ContainsKey(DLPCritBLPerDayAtta.MemberSchema.Category))
                {
                ExportInfo exi = ExportReferenceHandling[DLPCritBLPerDayAtta.MemberSchema.Category];
                if (exi != null)
                    {
                    if (Category != null)
                        {
                        Services.SetChangeLogObject(this, DLPCritBLPerDayAtta.MemberSchema.Category, Category, exi.LogAsReference);
                        Services.SetSingleObject<FingerPrint, TC.FingerPrintCategory>(ctx, Category, o0, DLPCritBLPerDayAtta.MemberSchema.Category, IsCreating(o0), exi);
                        }
                    }
                else
                    {
                    if (Category_Ref != null)
                        {
                        Services.SetChangeLogReference(this, DLPCritBLPerDayAtta.MemberSchema.Category, Category_Ref);
                        Services.SetSingleReference<FingerPrint.ReferenceObject, TC.FingerPrintCategory>(ctx, Category_Ref, o0, DLPCritBLPerDayAtta.MemberSchema.Category);
                        }
                    }
                }
            }
        if (o is DLPCritBLMeanAtta)
            {
            DLPCritBLMeanAtta o0 = (DLPCritBLMeanAtta) o;
            if (ExportReferenceHandling.ContainsKey(DLPCritBLMeanAtta.MemberSchema.Category))
                {
                ExportInfo exi = ExportReferenceHandling[DLPCritBLMeanAtta.MemberSchema.Category];
                if (exi != null)
                    {
                    if (Category != null)
                        {
                        Services.SetChangeLogObject(this, DLPCritBLMeanAtta.MemberSchema.Category, Category, exi.LogAsReference);
                        Services.SetSingleObject<FingerPrint, TC.FingerPrintCategory>(ctx, Category, o0, DLPCritBLMeanAtta.MemberSchema.Category, IsCreating(o0), exi);
                        }
                    }
                else
                    {
                    if (Category_Ref != null)
                        {
                        Services.SetChangeLogReference(this, DLPCritBLMeanAtta.MemberSchema.Category, Category_Ref);
                        Services.SetSingleReference<FingerPrint.ReferenceObject, TC.FingerPrintCategory>(ctx, Category_Ref, o0, DLPCritBLMeanAtta.MemberSchema.Category);
                        }
                    }
                }
            }
        // Runs for each baseline criterion and handles both thresholds on the DLPCritBaseline
        // view.
        if(o is DLPCritBaseline)
            {
            DLPCritBaseline o0 = (DLPCritBaseline) o;
            if (ExportReferenceHandling.ContainsKey(DLPCritBaseline.MemberSchema.RelativeThreshold))
                {
                ExportInfo exi = ExportReferenceHandling[DLPCritBaseline.MemberSchema.RelativeThreshold];
                if (exi != null)
                    {
                    if (RelativeThreshold != null)
                        {
                        Services.SetChangeLogObject(this, DLPCritBaseline.MemberSchema.RelativeThreshold, RelativeThreshold, exi.LogAsReference);
                        Services.SetSingleObject<DLPThresholdConfig, TC.DLPThresholdConfig>(ctx, RelativeThreshold, o0, DLPCritBaseline.MemberSchema.RelativeThreshold, IsCreating(o0), exi);
                        }
                    }
                else
                    {
                    if (RelativeThreshold_Ref != null)
                        {
                        Services.SetChangeLogReference(this, DLPCritBaseline.MemberSchema.RelativeThreshold, RelativeThreshold_Ref);
                        Services.SetSingleReference<DLPThresholdConfig.ReferenceObject, TC.DLPThresholdConfig>(ctx, RelativeThreshold_Ref, o0, DLPCritBaseline.MemberSchema.RelativeThreshold);
                        }
                    }
                }
            // Reads the same AbsoluteThreshold fields as the live-data block, looked up under the
            // baseline key.
            if (ExportReferenceHandling.ContainsKey(DLPCritBaseline.MemberSchema.AbsoluteThreshold))
                {
                ExportInfo exi = ExportReferenceHandling[DLPCritBaseline.MemberSchema.AbsoluteThreshold];
                if (exi != null)
                    {
                    if (AbsoluteThreshold != null)
                        {
                        Services.SetChangeLogObject(this, DLPCritBaseline.MemberSchema.AbsoluteThreshold, AbsoluteThreshold, exi.LogAsReference);
                        Services.SetSingleObject<DLPThresholdConfig, TC.DLPThresholdConfig>(ctx, AbsoluteThreshold, o0, DLPCritBaseline.MemberSchema.AbsoluteThreshold, IsCreating(o0), exi);
                        }
                    }
                else
                    {
                    if (AbsoluteThreshold_Ref != null)
                        {
                        Services.SetChangeLogReference(this, DLPCritBaseline.MemberSchema.AbsoluteThreshold, AbsoluteThreshold_Ref);
                        Services.SetSingleReference<DLPThresholdConfig.ReferenceObject, TC.DLPThresholdConfig>(ctx, AbsoluteThreshold_Ref, o0, DLPCritBaseline.MemberSchema.AbsoluteThreshold);
                        }
                    }
                }
            }
        }
    // Applies to every criterion. Unlike FillAutomatically, an empty but non-null list is still
    // passed on to SetMultiObject or SetMultiReference.
    if (ExportReferenceHandling.ContainsKey(TC.DLPCritBase.MemberSchema.AnalyseJobs))
        {
        ExportInfo exi = ExportReferenceHandling[TC.DLPCritBase.MemberSchema.AnalyseJobs];
        if (exi != null)
            {
            if (AnalyseJobs != null)
                {
                Services.SetChangeLogObject(this, TC.DLPCritBase.MemberSchema.AnalyseJobs, AnalyseJobs, exi.LogAsReference);
                Services.SetMultiObject<JobBase, JobDLPAnalyse>(ctx, AnalyseJobs, o, TC.DLPCritBase.MemberSchema.AnalyseJobs, IsCreating(o), exi);
                }
            }
        else
            {
            if (AnalyseJobs_Ref != null)
                {
                Services.SetChangeLogReference(this, TC.DLPCritBase.MemberSchema.AnalyseJobs, AnalyseJobs_Ref);
                Services.SetMultiReference<JobBase.ReferenceObject, JobDLPAnalyse>(ctx, AnalyseJobs_Ref, o, TC.DLPCritBase.MemberSchema.AnalyseJobs);
                }
            }
        }
    }
#endregion


// Designed for the client application

#region Embedded ReferenceObjects

public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
{
/// <summary>
/// Lightweight form for pointing at a criterion from other objects. After the base reference data
/// is filled from the cast entity, only DisplayName is added, so a reader sees the criterion's name
/// without the rest of its members.
/// </summary>
protected override void FillAutomatically (SellenorDBEntity e)
    {
    TC.DLPCritBase o = (TC.DLPCritBase) e;
    base.FillAutomatically(o);
    DisplayName = o.DisplayName;
    }
}

#endregion
}
} // End of namespace
