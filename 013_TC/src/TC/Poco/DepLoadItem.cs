/*
 * Mirrors the TC.DepLoadItem entity as a JSON-serializable object with two string members,
 * SchemaClassName and Selector, and two reference members, SpecialDependencies and Request. Each
 * reference member is held either embedded or as a ReferenceObject. FillAutomatically copies from
 * an entity: the strings unless their Gemini2Poco flags are set, and the references by whether
 * their ImportReferenceHandling value is null. ExportToGeminiObject writes the non-null strings
 * back. ExportReferencedObjects, which needs a context, writes the references by
 * ExportReferenceHandling. The protect and unprotect passes reach the embedded members only.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;



using Newtonsoft.Json;

using TC;

namespace TC.Poco
{
  using OBDALIA.Poco;
  /// <summary>
  /// Each reference member is a pair of fields, and a fill sets at most one field of each pair.
  /// </summary>
  public class DepLoadItem : SellenorDBEntityTC
  {
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string SchemaClassName;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string Selector;

    /// <summary>
    /// Embedded copy of the member, set when its import handling is non-null;
    /// SpecialDependencies_Ref holds the reference-only form.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DepObject SpecialDependencies;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DepObject.ReferenceObject SpecialDependencies_Ref;

    /// <summary>
    /// Request uses the same pairing as SpecialDependencies, with DepLoadRequest as the embedded
    /// type.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DepLoadRequest Request;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DepLoadRequest.ReferenceObject Request_Ref;


    /// <summary>
    /// Copies the strings first, then the two reference members in declaration order. Members
    /// without a key in ImportReferenceHandling keep their current values.
    /// </summary>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      var obj = e as TC.DepLoadItem;
      base.FillAutomatically((SellenorDBEntity)obj, noid);
      // Setting the Gemini2Poco flag keeps the current value of the field, whatever the entity
      // holds.
      if (!this.SchemaClassName_Gemini2Poco_Ignore)
      {
        SchemaClassName = obj.SchemaClassName;
      }
      if (!this.Selector_Gemini2Poco_Ignore)
      {
        Selector = obj.Selector;
      }
      // A null target is skipped, so neither SpecialDependencies nor SpecialDependencies_Ref is
      // set for it.
      if (this.ImportReferenceHandling.ContainsKey(TC.DepLoadItem.MemberSchema.SpecialDependencies))
      {
        var target = obj.SpecialDependencies;
        if (target != null)
        {
          var referenceHandling = this.ImportReferenceHandling[TC.DepLoadItem.MemberSchema.SpecialDependencies];
          // Null handling copies only the reference data. For example, when
          // ImportReferenceHandling maps this member to null, SpecialDependencies_Ref is set and
          // SpecialDependencies stays null.
          if (referenceHandling == null)
          {
            this.SpecialDependencies_Ref = new DepObject.ReferenceObject();
            this.SpecialDependencies_Ref.Fill(target);
          }
          else
          {
            this.SpecialDependencies = new DepObject();
            // Passing the handling down lets the DepObject decide how its own members are filled.
            this.SpecialDependencies.FillEmbedded(target, noid, referenceHandling);
          }
        }
      }
      if (this.ImportReferenceHandling.ContainsKey(TC.DepLoadItem.MemberSchema.Request))
      {
        var target = obj.Request;
        if (target != null)
        {
          var referenceHandling = this.ImportReferenceHandling[TC.DepLoadItem.MemberSchema.Request];
          if (referenceHandling == null)
          {
            this.Request_Ref = new DepLoadRequest.ReferenceObject();
            this.Request_Ref.Fill(target);
          }
          else
          {
            this.Request = new DepLoadRequest();
            this.Request.FillEmbedded(target, noid, referenceHandling);
          }
        }
      }
    }


    /// <summary>
    /// Import handling is checked first and export handling only as a fallback. Only members with
    /// non-null handling and a filled embedded field are protected.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
      if (this.ImportReferenceHandling.ContainsKey(TC.DepLoadItem.MemberSchema.SpecialDependencies))
      {
        var mustSetProtect = this.ImportReferenceHandling[TC.DepLoadItem.MemberSchema.SpecialDependencies];
        if (mustSetProtect != null)  
          this.SpecialDependencies?.Protect(dataProtector);
      }  
      else if (this.ExportReferenceHandling.ContainsKey(TC.DepLoadItem.MemberSchema.SpecialDependencies))
      {
        var mustSetProtect = this.ExportReferenceHandling[TC.DepLoadItem.MemberSchema.SpecialDependencies];
        if (mustSetProtect != null)  
          this.SpecialDependencies?.Protect(dataProtector);
      }
      if (this.ImportReferenceHandling.ContainsKey(TC.DepLoadItem.MemberSchema.Request))
      {
        var mustSetProtect = this.ImportReferenceHandling[TC.DepLoadItem.MemberSchema.Request];
        if (mustSetProtect != null)  
          this.Request?.Protect(dataProtector);
      }  
      else if (this.ExportReferenceHandling.ContainsKey(TC.DepLoadItem.MemberSchema.Request))
      {
        var mustSetProtect = this.ExportReferenceHandling[TC.DepLoadItem.MemberSchema.Request];
        if (mustSetProtect != null)  
          this.Request?.Protect(dataProtector);
      }
    }


    /// <summary>
    /// Undoes ProtectAutomatically for the same members under the same conditions.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      if (this.ImportReferenceHandling.ContainsKey(TC.DepLoadItem.MemberSchema.SpecialDependencies))
      {
        var mustSetProtect = this.ImportReferenceHandling[TC.DepLoadItem.MemberSchema.SpecialDependencies];
        if (mustSetProtect != null)  
          this.SpecialDependencies?.Unprotect(dataProtector);
      }  
      else if (this.ExportReferenceHandling.ContainsKey(TC.DepLoadItem.MemberSchema.SpecialDependencies))
      {
        var mustSetProtect = this.ExportReferenceHandling[TC.DepLoadItem.MemberSchema.SpecialDependencies];
        if (mustSetProtect != null)  
          this.SpecialDependencies?.Unprotect(dataProtector);
      }
      if (this.ImportReferenceHandling.ContainsKey(TC.DepLoadItem.MemberSchema.Request))
      {
        var mustSetProtect = this.ImportReferenceHandling[TC.DepLoadItem.MemberSchema.Request];
        if (mustSetProtect != null)  
          this.Request?.Unprotect(dataProtector);
      }  
      else if (this.ExportReferenceHandling.ContainsKey(TC.DepLoadItem.MemberSchema.Request))
      {
        var mustSetProtect = this.ExportReferenceHandling[TC.DepLoadItem.MemberSchema.Request];
        if (mustSetProtect != null)  
          this.Request?.Unprotect(dataProtector);
      }
    }

    /// <summary>
    /// Not serialized; these flags default to false, so by default every string is copied from the
    /// entity.
    /// </summary>
    [JsonIgnore]
    protected bool SchemaClassName_Gemini2Poco_Ignore { get; set; } = false;

    [JsonIgnore]
    protected bool Selector_Gemini2Poco_Ignore { get; set; } = false;

    /// <summary>
    /// Switches off copying of both strings in FillAutomatically; the reference members are not
    /// affected.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      SchemaClassName_Gemini2Poco_Ignore = true;
      Selector_Gemini2Poco_Ignore = true;
    }

    /// <summary>
    /// These flags gate only ExportToGeminiObject and are independent of the Gemini2Poco flags.
    /// </summary>
    [JsonIgnore]
    protected bool SchemaClassName_Poco2Gemini_Ignore { get; set; } = false;

    [JsonIgnore]
    protected bool Selector_Poco2Gemini_Ignore { get; set; } = false;

    protected void DeactivateAllPoco2Gemini()
    {
      SchemaClassName_Poco2Gemini_Ignore = true;
      Selector_Poco2Gemini_Ignore = true;
    }

    /// <summary>
    /// The base export runs first, then each string that is not flagged and not null is copied.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      var obj = entity as TC.DepLoadItem;
      base.ExportToGeminiObject(obj);
      // Both conditions must hold, so a null SchemaClassName keeps the entity's existing value.
      if (!this.SchemaClassName_Poco2Gemini_Ignore && this.SchemaClassName != null)
      {
        obj.SchemaClassName = this.SchemaClassName;
      }
      if (!this.Selector_Poco2Gemini_Ignore && this.Selector != null)
      {
        obj.Selector = this.Selector;
      }
    }

    /// <summary>
    /// Links or writes SpecialDependencies and then Request. The reference path reads only the _Ref
    /// field, and the embedded path reads only the embedded field.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      var obj = entity as TC.DepLoadItem;
      base.ExportReferencedObjects(ctx, obj);
      if (ExportReferenceHandling.ContainsKey(TC.DepLoadItem.MemberSchema.SpecialDependencies))
      {
        var exportMode = ExportReferenceHandling[TC.DepLoadItem.MemberSchema.SpecialDependencies];
        // A null mode means the member is exported as a reference to an existing DepObject.
        if (exportMode == null)
        {
          if (this.SpecialDependencies_Ref != null)
          {
            Services.SetChangeLogReference(this, TC.DepLoadItem.MemberSchema.SpecialDependencies, this.SpecialDependencies_Ref);
            Services.SetSingleReference<DepObject.ReferenceObject, TC.DepObject>(ctx, this.SpecialDependencies_Ref, obj, TC.DepLoadItem.MemberSchema.SpecialDependencies);
          }

        }
        else
        {
          // The embedded path records the change log with exportMode.LogAsReference, then writes
          // the object under IsCreating(obj).
          if (this.SpecialDependencies != null)
          {
            Services.SetChangeLogObject(this, TC.DepLoadItem.MemberSchema.SpecialDependencies, this.SpecialDependencies, exportMode.LogAsReference);
            Services.SetSingleObject<DepObject, TC.DepObject>(ctx, this.SpecialDependencies, obj, TC.DepLoadItem.MemberSchema.SpecialDependencies, this.IsCreating(obj), exportMode);
          }

        }

      }
      if (ExportReferenceHandling.ContainsKey(TC.DepLoadItem.MemberSchema.Request))
      {
        var exportMode = ExportReferenceHandling[TC.DepLoadItem.MemberSchema.Request];
        if (exportMode == null)
        {
          if (this.Request_Ref != null)
          {
            Services.SetChangeLogReference(this, TC.DepLoadItem.MemberSchema.Request, this.Request_Ref);
            // Here the reference and entity types match the member's own type, unlike the job
            // members in the other entities.
            Services.SetSingleReference<DepLoadRequest.ReferenceObject, TC.DepLoadRequest>(ctx, this.Request_Ref, obj, TC.DepLoadItem.MemberSchema.Request);
          }

        }
        else
        {
          if (this.Request != null)
          {
            Services.SetChangeLogObject(this, TC.DepLoadItem.MemberSchema.Request, this.Request, exportMode.LogAsReference);
            Services.SetSingleObject<DepLoadRequest, TC.DepLoadRequest>(ctx, this.Request, obj, TC.DepLoadItem.MemberSchema.Request, this.IsCreating(obj), exportMode);
          }

        }

      }
    }

    /// <summary>
    /// Carries only the base reference data.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
    {
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        var obj = e as TC.DepLoadItem;
        base.FillAutomatically((SellenorDBEntity)obj);
      }
    }

  }

}
