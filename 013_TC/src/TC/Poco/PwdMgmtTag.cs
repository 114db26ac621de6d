/*
 * Maps a record of a key number, two longs and two strings between the TC entity and a
 * JSON-serializable object. FillAutomatically copies all five fields in, and ExportToGeminiObject
 * copies the non-null ones back. Per-field Gemini2Poco and Poco2Gemini flags, cleared by default,
 * suppress single fields, and the DeactivateAll methods suppress every field in one direction.
 * Since no referenced objects are held, the protection hooks and ExportReferencedObjects add
 * nothing.
 */
namespace TC.Poco
{
  using MelvoRa.Gemini;
  using MelvoRa.Gemini.Poco;
  using TC.Poco;

  public class PwdMgmtTag
                     :
                     SellenorDBEntityTC
  {

    /// <summary>
    /// All fields are nullable, so the JSON omits unset values and the export can tell unset apart
    /// from a real value such as 0.
    /// </summary>
    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public long?  KeyId;

    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public long?  DataLng1;

    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public long?  DataLng2;

    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public string DataStr1;

    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public string DataStr2;

    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      // The cast throws for any other entity type, and the base fill runs before the five field
      // copies.
      TC.PwdMgmtTag s = (TC.PwdMgmtTag) e;

      base.FillAutomatically(s, noid);

      // Each unflagged copy replaces the current value with the entity's value; set the matching
      // flag to keep a field untouched.
      if (!KeyId_Gemini2Poco_Ignore)
      {
        KeyId                            = s.KeyId;
      }

      if (!DataLng1_Gemini2Poco_Ignore)
      {
        DataLng1                         = s.DataLng1;
      }

      if (!DataLng2_Gemini2Poco_Ignore)
      {
        DataLng2                         = s.DataLng2;
      }

      if (!DataStr1_Gemini2Poco_Ignore)
      {
        DataStr1                         = s.DataStr1;
      }

      if (!DataStr2_Gemini2Poco_Ignore)
      {
        DataStr2                         = s.DataStr2;
      }
    }

    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
    }

    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
    }

    /// <summary>
    /// These flags are excluded from JSON, and since they are protected only a subclass can set
    /// them.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore()]
    protected bool KeyId_Gemini2Poco_Ignore                           { get; set; }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool DataLng1_Gemini2Poco_Ignore                        { get; set; }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool DataLng2_Gemini2Poco_Ignore                        { get; set; }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool DataStr1_Gemini2Poco_Ignore                        { get; set; }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool DataStr2_Gemini2Poco_Ignore                        { get; set; }

    /// <summary>
    /// Nothing here resets these flags, so once this runs, later fills on this instance copy none
    /// of the five fields.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      KeyId_Gemini2Poco_Ignore                          = true;
      DataLng1_Gemini2Poco_Ignore                       = true;
      DataLng2_Gemini2Poco_Ignore                       = true;
      DataStr1_Gemini2Poco_Ignore                       = true;
      DataStr2_Gemini2Poco_Ignore                       = true;
    }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool KeyId_Poco2Gemini_Ignore                           { get; set; }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool DataLng1_Poco2Gemini_Ignore                        { get; set; }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool DataLng2_Poco2Gemini_Ignore                        { get; set; }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool DataStr1_Poco2Gemini_Ignore                        { get; set; }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool DataStr2_Poco2Gemini_Ignore                        { get; set; }

    protected void DeactivateAllPoco2Gemini()
    {
      KeyId_Poco2Gemini_Ignore                          = true;
      DataLng1_Poco2Gemini_Ignore                       = true;
      DataLng2_Poco2Gemini_Ignore                       = true;
      DataStr1_Poco2Gemini_Ignore                       = true;
      DataStr2_Poco2Gemini_Ignore                       = true;
    }

    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      TC.PwdMgmtTag s = (TC.PwdMgmtTag) entity;

      // Numbers are tested with HasValue and strings with a null check. DataLng1 = 0 is written to
      // the entity, while DataLng1 = null leaves the entity's value as it was.
      base.ExportToGeminiObject(s);

      //  KeyId                     -> KeyId

      if (!KeyId_Poco2Gemini_Ignore && KeyId.HasValue)
      {
        s.KeyId                                   = KeyId.Value;
      }

      //  DataLng1                  -> DataLng1

      if (!DataLng1_Poco2Gemini_Ignore && DataLng1.HasValue)
      {
        s.DataLng1                                = DataLng1.Value;
      }

      //  DataLng2                  -> DataLng2

      if (!DataLng2_Poco2Gemini_Ignore && DataLng2.HasValue)
      {
        s.DataLng2                                = DataLng2.Value;
      }

      //  DataStr1                  -> DataStr1

      if (!DataStr1_Poco2Gemini_Ignore && DataStr1 != null)
      {
        s.DataStr1               = DataStr1;
      }

      //  DataStr2                  -> DataStr2

      if (!DataStr2_Poco2Gemini_Ignore && DataStr2 != null)
      {
        s.DataStr2               = DataStr2;
      }
    }

    /// <summary>
    /// Has no referenced members, so only the base export runs.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      TC.PwdMgmtTag s = (TC.PwdMgmtTag) entity;

      base.ExportReferencedObjects(ctx, s);
    }

    #region Reference class

    /// <summary>
    /// Has no fields beyond the base reference; its fill only casts and delegates.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
    {
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        TC.PwdMgmtTag s = (TC.PwdMgmtTag) e;

        base.FillAutomatically(s);
      }
    }

    #endregion
  }
}
