/*
 * Copies update-configuration records in both directions between the stored entity
 * TNT.UpdatedConfiguration and this JSON-serializable object. UpdateDate exists only on the
 * subtype TNT.UpdatedConfigurationSuccess and ErrorMessage only on TNT.UpdatedConfigurationFailed,
 * so both directions test the runtime type before touching them. Every field can be skipped with a
 * Gemini2Poco or Poco2Gemini flag. The type has no links and nothing to protect, so the protect
 * hooks are empty and ExportReferencedObjects only calls its base.
 */
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini;
using System;
using Newtonsoft.Json;

namespace TNT.Poco
{
  public class UpdatedConfiguration : SellenorDBEntityTenant
  {
    /// <summary>
    /// Update Date
    /// </summary>
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public DateTime?  UpdateDate;
    /// <summary>
    /// Failed Messages
    /// </summary>
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public string  ErrorMessage;
    /// <summary>
    /// DisplayName
    /// </summary>
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public string  DisplayName;
    /// <summary>
    /// Identifier
    /// </summary>
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public string  Identifier;
    /// <summary>
    /// Type
    /// </summary>
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public string  Type;

    public class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
    {
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        TNT.UpdatedConfiguration o = (TNT.UpdatedConfiguration)e;

        base.FillAutomatically(o);
      // The reference form carries DisplayName and copies it whatever the ignore flags say.
      DisplayName = o.DisplayName;

      }

    }

    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      TNT.UpdatedConfiguration o = (TNT.UpdatedConfiguration)e;

      base.FillAutomatically(o, noid);

        {
          // For any other runtime type the as-cast gives null, so a failed record leaves
          // UpdateDate null here.
          var dto = o as TNT.UpdatedConfigurationSuccess;
          if (dto != null)
          {
          if (!UpdateDate_Gemini2Poco_Ignore) UpdateDate = PocoEntity.ConvertSellenorDateTime(dto.UpdateDate);
          }
        }
        {
          // Likewise ErrorMessage is filled only from a failed record; a success record leaves it
          // null.
          var dto = o as TNT.UpdatedConfigurationFailed;
          if (dto != null)
          {
          if (!ErrorMessage_Gemini2Poco_Ignore) ErrorMessage = dto.ErrorMessage;
          }
        }
      if (!DisplayName_Gemini2Poco_Ignore) DisplayName = o.DisplayName;
     if (!Identifier_Gemini2Poco_Ignore) Identifier = o.Identifier;
     if (!Type_Gemini2Poco_Ignore) Type = o.Type;

    }

    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
    }

    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
    }

    [JsonIgnore]
    protected bool UpdateDate_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool ErrorMessage_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool Identifier_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool Type_Gemini2Poco_Ignore { get; set; }
    /// <summary>
    /// After this call, FillAutomatically copies no own field until a flag is cleared; the base
    /// fill still runs.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      UpdateDate_Gemini2Poco_Ignore = true;
      ErrorMessage_Gemini2Poco_Ignore = true;
      DisplayName_Gemini2Poco_Ignore = true;
      Identifier_Gemini2Poco_Ignore = true;
      Type_Gemini2Poco_Ignore = true;
    }

    [JsonIgnore]
    protected bool UpdateDate_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool ErrorMessage_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool Identifier_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool Type_Poco2Gemini_Ignore { get; set; }
    protected void DeactivateAllPoco2Gemini()
    {
      UpdateDate_Poco2Gemini_Ignore = true;
      ErrorMessage_Poco2Gemini_Ignore = true;
      DisplayName_Poco2Gemini_Ignore = true;
      Identifier_Poco2Gemini_Ignore = true;
      Type_Poco2Gemini_Ignore = true;
    }

    /// <summary>
    /// A null field never overwrites the entity, and each subtype-only field is written only when
    /// the target entity has that subtype.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      TNT.UpdatedConfiguration o = (TNT.UpdatedConfiguration)entity;

      base.ExportToGeminiObject(o);

        {
          var dto = o as TNT.UpdatedConfigurationSuccess;
          if (dto != null)
          {
            // If the target is not a success record, UpdateDate is dropped without error.
            if (!UpdateDate_Poco2Gemini_Ignore && UpdateDate != null) dto.UpdateDate = PocoEntity.ConvertSellenorDateTime(UpdateDate.Value);
          }
        }
        {
          var dto = o as TNT.UpdatedConfigurationFailed;
          if (dto != null)
          {
            if (!ErrorMessage_Poco2Gemini_Ignore && ErrorMessage != null) dto.ErrorMessage = ErrorMessage;
          }
        }
      if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null) o.DisplayName = DisplayName;
      if (!Identifier_Poco2Gemini_Ignore && Identifier != null) o.Identifier = Identifier;
      if (!Type_Poco2Gemini_Ignore && Type != null) o.Type = Type;

    }

    /// <summary>
    /// Nothing is added beyond the base, because this type declares no linked objects.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      TNT.UpdatedConfiguration o = (TNT.UpdatedConfiguration)entity;

      base.ExportReferencedObjects(ctx, o);

    }

  }
} 
