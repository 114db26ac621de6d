/*
 * Maps the single nullable EMailType between the TC entity and a JSON-serializable object.
 * FillAutomatically copies it in and ExportToGeminiObject copies it back, and an ignore flag for
 * each direction can switch that copy off.
 */
namespace TC.Poco
{
  using MelvoRa.Gemini;
  using MelvoRa.Gemini.Poco;
  using TC.Poco;

  public class ProcessedEMailOptions
                     :
                     SellenorDBEntityTC
  {

    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public long?  EMailType;

    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      TC.ProcessedEMailOptions s = (TC.ProcessedEMailOptions) e;

      base.FillAutomatically(s, noid);

      // Copies whatever the entity holds, replacing any value already in this object.
      if (!EMailType_Gemini2Poco_Ignore)
      {
        EMailType                        = s.EMailType;
      }
    }

    /// <summary>
    /// Both protection hooks are empty because this class holds no embedded referenced objects.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
    }

    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
    }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool EMailType_Gemini2Poco_Ignore                       { get; set; }

    protected void DeactivateAllGemini2Poco()
    {
      EMailType_Gemini2Poco_Ignore                      = true;
    }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool EMailType_Poco2Gemini_Ignore                       { get; set; }

    protected void DeactivateAllPoco2Gemini()
    {
      EMailType_Poco2Gemini_Ignore                      = true;
    }

    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      TC.ProcessedEMailOptions s = (TC.ProcessedEMailOptions) entity;

      // EMailType is written only if it has a value: null leaves the entity's EMailType as it was,
      // while 0 is written.
      base.ExportToGeminiObject(s);

      //  EMailType                 -> EMailType

      if (!EMailType_Poco2Gemini_Ignore && EMailType.HasValue)
      {
        s.EMailType                               = EMailType.Value;
      }
    }

    /// <summary>
    /// Has no referenced members of its own, so only the base export runs.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      TC.ProcessedEMailOptions s = (TC.ProcessedEMailOptions) entity;

      base.ExportReferencedObjects(ctx, s);
    }

    #region Reference class

    public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
    {
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        TC.ProcessedEMailOptions s = (TC.ProcessedEMailOptions) e;

        base.FillAutomatically(s);
      }
    }

    #endregion
  }
}
