/*
 * Mirrors the TC.CustomProperty entity as a JSON-serializable object with two scalar members, Tag
 * and TagArray, and one job member, BridgeJob. The job is held in embedded or reference form.
 * FillAutomatically copies the scalars from an entity unless their Gemini2Poco flag is set. It
 * then fills BridgeJob by the null-or-not rule of ImportReferenceHandling. ExportToGeminiObject
 * copies the scalars back unless their Poco2Gemini flag is set or they are null.
 * ExportReferencedObjects writes BridgeJob by the rule of ExportReferenceHandling.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;



using Newtonsoft.Json;

using TC;

namespace TC.Poco
{
  public class CustomProperty : SellenorDBEntityTC
  {
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string Tag;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<string> TagArray;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public JobBase BridgeJob;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public JobBase.ReferenceObject BridgeJob_Ref;


    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      var obj = e as TC.CustomProperty;
      base.FillAutomatically((SellenorDBEntity)obj, noid);
      // The copy runs even when obj.Tag is null, so a fill can clear a Tag set earlier.
      if (!this.Tag_Gemini2Poco_Ignore)
      {
        Tag = obj.Tag;
      }
      if (!this.TagArray_Gemini2Poco_Ignore)
      {
        // The string list is converted through PocoEntity in both directions rather than assigned
        // directly.
        TagArray = PocoEntity.ConvertSellenorWStringArray(obj.TagArray);
      }
      // BridgeJob follows the same rule as the other reference members: a null handling value
      // fills BridgeJob_Ref, and a non-null value fills an embedded JobBase.
      if (this.ImportReferenceHandling.ContainsKey(TC.CustomProperty.MemberSchema.BridgeJob))
      {
        var target = obj.BridgeJob;
        if (target != null)
        {
          var referenceHandling = this.ImportReferenceHandling[TC.CustomProperty.MemberSchema.BridgeJob];
          if (referenceHandling == null)
          {
            this.BridgeJob_Ref = new JobBase.ReferenceObject();
            this.BridgeJob_Ref.Fill(target);
          }
          else
          {
            this.BridgeJob = new JobBase();
            this.BridgeJob.FillEmbedded(target, noid, referenceHandling);
          }
        }
      }
    }


    /// <summary>
    /// Only an embedded BridgeJob is protected. Import handling is checked before export handling.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
      if (this.ImportReferenceHandling.ContainsKey(TC.CustomProperty.MemberSchema.BridgeJob))
      {
        var mustSetProtect = this.ImportReferenceHandling[TC.CustomProperty.MemberSchema.BridgeJob];
        if (mustSetProtect != null)  
          this.BridgeJob?.Protect(dataProtector);
      }  
      else if (this.ExportReferenceHandling.ContainsKey(TC.CustomProperty.MemberSchema.BridgeJob))
      {
        var mustSetProtect = this.ExportReferenceHandling[TC.CustomProperty.MemberSchema.BridgeJob];
        if (mustSetProtect != null)  
          this.BridgeJob?.Protect(dataProtector);
      }
    }


    /// <summary>
    /// Same checks as ProtectAutomatically, calling Unprotect.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      if (this.ImportReferenceHandling.ContainsKey(TC.CustomProperty.MemberSchema.BridgeJob))
      {
        var mustSetProtect = this.ImportReferenceHandling[TC.CustomProperty.MemberSchema.BridgeJob];
        if (mustSetProtect != null)  
          this.BridgeJob?.Unprotect(dataProtector);
      }  
      else if (this.ExportReferenceHandling.ContainsKey(TC.CustomProperty.MemberSchema.BridgeJob))
      {
        var mustSetProtect = this.ExportReferenceHandling[TC.CustomProperty.MemberSchema.BridgeJob];
        if (mustSetProtect != null)  
          this.BridgeJob?.Unprotect(dataProtector);
      }
    }

    /// <summary>
    /// JsonIgnore keeps these flags out of the JSON, so a deserialized instance starts with every
    /// flag false.
    /// </summary>
    [JsonIgnore]
    protected bool Tag_Gemini2Poco_Ignore { get; set; } = false;

    [JsonIgnore]
    protected bool TagArray_Gemini2Poco_Ignore { get; set; } = false;

    /// <summary>
    /// Sets both fill flags; nothing shown here sets them back to false.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      Tag_Gemini2Poco_Ignore = true;
      TagArray_Gemini2Poco_Ignore = true;
    }

    [JsonIgnore]
    protected bool Tag_Poco2Gemini_Ignore { get; set; } = false;

    [JsonIgnore]
    protected bool TagArray_Poco2Gemini_Ignore { get; set; } = false;

    protected void DeactivateAllPoco2Gemini()
    {
      Tag_Poco2Gemini_Ignore = true;
      TagArray_Poco2Gemini_Ignore = true;
    }

    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      var obj = entity as TC.CustomProperty;
      base.ExportToGeminiObject(obj);
      // A null Tag leaves the entity's Tag unchanged, so export never clears a value that fill can
      // clear.
      if (!this.Tag_Poco2Gemini_Ignore && this.Tag != null)
      {
        obj.Tag = this.Tag;
      }
      if (!this.TagArray_Poco2Gemini_Ignore && this.TagArray != null)
      {
        obj.TagArray = PocoEntity.ConvertSellenorWStringArray(this.TagArray);
      }
    }

    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      var obj = entity as TC.CustomProperty;
      base.ExportReferencedObjects(ctx, obj);
      if (ExportReferenceHandling.ContainsKey(TC.CustomProperty.MemberSchema.BridgeJob))
      {
        var exportMode = ExportReferenceHandling[TC.CustomProperty.MemberSchema.BridgeJob];
        if (exportMode == null)
        {
          if (this.BridgeJob_Ref != null)
          {
            Services.SetChangeLogReference(this, TC.CustomProperty.MemberSchema.BridgeJob, this.BridgeJob_Ref);
            // References resolve to JobBridgeGenericEP entities, although the field type is
            // JobBase.
            Services.SetSingleReference<JobBase.ReferenceObject, JobBridgeGenericEP>(ctx, this.BridgeJob_Ref, obj, TC.CustomProperty.MemberSchema.BridgeJob);
          }

        }
        else
        {
          if (this.BridgeJob != null)
          {
            Services.SetChangeLogObject(this, TC.CustomProperty.MemberSchema.BridgeJob, this.BridgeJob, exportMode.LogAsReference);
            Services.SetSingleObject<JobBase, JobBridgeGenericEP>(ctx, this.BridgeJob, obj, TC.CustomProperty.MemberSchema.BridgeJob, this.IsCreating(obj), exportMode);
          }

        }

      }
    }

    /// <summary>
    /// Adds nothing to the base reference data.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
    {
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        var obj = e as TC.CustomProperty;
        base.FillAutomatically((SellenorDBEntity)obj);
      }
    }

  }

}
