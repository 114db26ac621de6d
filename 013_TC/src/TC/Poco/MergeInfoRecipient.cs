/*
 * Maps a recipient record between the TC entity type and a JSON-serializable object in both
 * directions. FillAutomatically copies four string fields into this object, and also the MergeInfo
 * link if ImportReferenceHandling has an entry for it. ExportToGeminiObject writes the strings
 * back, while ExportReferencedObjects writes the link according to ExportReferenceHandling. The
 * link is held either as an embedded MergeInfo or as a MergeInfo_Ref, and the same map entries
 * decide which form Protect and Unprotect act on.
 */
namespace TC.Poco
{
  using MelvoRa.Gemini;
  using MelvoRa.Gemini.Poco;
  using TC.Poco;

  public class MergeInfoRecipient
                     :
                     SellenorDBEntityTC
  {

    /// <summary>
    /// Null strings are left out of the JSON, and the export skips them, so on export a null means
    /// no change rather than clear.
    /// </summary>
    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public string Address;

    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public string X400Address;

    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public string X500Address;

    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public string LegacyExDN;

    /// <summary>
    /// Filled only when the import map entry is non-null; a null entry fills MergeInfo_Ref instead,
    /// so one fill call sets at most one of the two.
    /// </summary>
    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public TC.Poco.MergeInfo MergeInfo;

    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public TC.Poco.MergeInfo.ReferenceObject MergeInfo_Ref;

    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      // The cast throws InvalidCastException for any other entity type, and the base fill runs
      // before these fields are copied.
      TC.MergeInfoRecipient s = (TC.MergeInfoRecipient) e;

      base.FillAutomatically(s, noid);

      if (!Address_Gemini2Poco_Ignore)
      {
        Address                          = s.Address;
      }

      if (!X400Address_Gemini2Poco_Ignore)
      {
        X400Address                      = s.X400Address;
      }

      if (!X500Address_Gemini2Poco_Ignore)
      {
        X500Address                      = s.X500Address;
      }

      if (!LegacyExDN_Gemini2Poco_Ignore)
      {
        LegacyExDN                       = s.LegacyExDN;
      }

      // With no map entry, or with s.MergeInfo null, the link is not imported and both MergeInfo
      // fields keep what they held.
      if (ImportReferenceHandling.ContainsKey(TC.MergeInfoRecipient.MemberSchema.MergeInfo))
      {
        TC.MergeInfo t = s.MergeInfo;

        if (t != null)
        {
          ImportInfo ii = ImportReferenceHandling[TC.MergeInfoRecipient.MemberSchema.MergeInfo];

          // A null ImportInfo selects the reference form; a non-null one builds an embedded copy
          // and passes noid and ii on to its fill.
          if (ii == null)
          {
            MergeInfo_Ref         =   new TC.Poco.MergeInfo.ReferenceObject();

            MergeInfo_Ref.Fill(t);
          }
          else
          {
            MergeInfo             =   new TC.Poco.MergeInfo();
            MergeInfo.FillEmbedded(t, noid, ii);
          }
        }
      }
    }

    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
      // Only the embedded MergeInfo is protected, never MergeInfo_Ref. If the import map has the
      // key, its value alone decides and the export map is not checked, so a null import entry
      // skips protection even when the export entry is non-null.
      if (ImportReferenceHandling.ContainsKey(TC.MergeInfoRecipient.MemberSchema.MergeInfo))
      {
        if (ImportReferenceHandling[TC.MergeInfoRecipient.MemberSchema.MergeInfo] != null)
        {
          this.MergeInfo?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.MergeInfoRecipient.MemberSchema.MergeInfo) && ExportReferenceHandling[TC.MergeInfoRecipient.MemberSchema.MergeInfo] != null)
      {
        this.MergeInfo?.Protect(dataProtector);
      }
    }

    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      // Uses the same branch order as ProtectAutomatically; keep the two identical so whatever is
      // protected is also unprotected.
      if (ImportReferenceHandling.ContainsKey(TC.MergeInfoRecipient.MemberSchema.MergeInfo))
      {
        if (ImportReferenceHandling[TC.MergeInfoRecipient.MemberSchema.MergeInfo] != null)
        {
          this.MergeInfo?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.MergeInfoRecipient.MemberSchema.MergeInfo) && ExportReferenceHandling[TC.MergeInfoRecipient.MemberSchema.MergeInfo] != null)
      {
        this.MergeInfo?.Unprotect(dataProtector);
      }
    }

    /// <summary>
    /// Excluded from JSON and false by default, so every string is copied until a subclass sets a
    /// flag; no flag covers MergeInfo.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore()]
    protected bool Address_Gemini2Poco_Ignore                         { get; set; }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool X400Address_Gemini2Poco_Ignore                     { get; set; }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool X500Address_Gemini2Poco_Ignore                     { get; set; }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool LegacyExDN_Gemini2Poco_Ignore                      { get; set; }

    /// <summary>
    /// Nothing here clears the flags again, so later fills on this instance skip all four strings.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      Address_Gemini2Poco_Ignore                        = true;
      X400Address_Gemini2Poco_Ignore                    = true;
      X500Address_Gemini2Poco_Ignore                    = true;
      LegacyExDN_Gemini2Poco_Ignore                     = true;
    }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool Address_Poco2Gemini_Ignore                         { get; set; }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool X400Address_Poco2Gemini_Ignore                     { get; set; }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool X500Address_Poco2Gemini_Ignore                     { get; set; }

    [Newtonsoft.Json.JsonIgnore()]
    protected bool LegacyExDN_Poco2Gemini_Ignore                      { get; set; }

    protected void DeactivateAllPoco2Gemini()
    {
      Address_Poco2Gemini_Ignore                        = true;
      X400Address_Poco2Gemini_Ignore                    = true;
      X500Address_Poco2Gemini_Ignore                    = true;
      LegacyExDN_Poco2Gemini_Ignore                     = true;
    }

    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      TC.MergeInfoRecipient s = (TC.MergeInfoRecipient) entity;

      // A string is written only when it is non-null and not flagged: with Address null, the
      // target keeps its existing Address.
      base.ExportToGeminiObject(s);

      //  Address                   -> Address

      if (!Address_Poco2Gemini_Ignore && Address != null)
      {
        s.Address                = Address;
      }

      //  X400Address               -> X400Address

      if (!X400Address_Poco2Gemini_Ignore && X400Address != null)
      {
        s.X400Address            = X400Address;
      }

      //  X500Address               -> X500Address

      if (!X500Address_Poco2Gemini_Ignore && X500Address != null)
      {
        s.X500Address            = X500Address;
      }

      //  LegacyExDN                -> LegacyExDN

      if (!LegacyExDN_Poco2Gemini_Ignore && LegacyExDN != null)
      {
        s.LegacyExDN             = LegacyExDN;
      }
    }

    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      TC.MergeInfoRecipient s = (TC.MergeInfoRecipient) entity;

      base.ExportReferencedObjects(ctx, s);
      
      //  MergeInfo                   -> MergeInfo

      if (ExportReferenceHandling.ContainsKey(TC.MergeInfoRecipient.MemberSchema.MergeInfo))
      {
        // A non-null ExportInfo writes the embedded MergeInfo, passing ei.LogAsReference to the
        // change log and IsCreating(s) and ei to the set. A null ExportInfo writes MergeInfo_Ref
        // instead. Nothing is written without a map entry or when the chosen field is null.
        ExportInfo ei = ExportReferenceHandling[TC.MergeInfoRecipient.MemberSchema.MergeInfo];

        if (ei != null)
        {
          if (MergeInfo != null)
          {
            // The change log entry is recorded before the object is set on s, and the reference
            // branch keeps the same order.
            Services.SetChangeLogObject <TC.Poco.MergeInfoRecipient, TC.Poco.MergeInfo> (this, TC.MergeInfoRecipient.MemberSchema.MergeInfo, MergeInfo, ei.LogAsReference);
            Services.SetSingleObject    <TC.Poco.MergeInfo, TC.MergeInfo>                (ctx, MergeInfo, s, TC.MergeInfoRecipient.MemberSchema.MergeInfo, IsCreating(s), ei);
          }
        }
        else
        {
          if (MergeInfo_Ref != null)
          {
            Services.SetChangeLogReference <TC.Poco.MergeInfoRecipient, TC.Poco.MergeInfo.ReferenceObject> (this, TC.MergeInfoRecipient.MemberSchema.MergeInfo, MergeInfo_Ref);
            Services.SetSingleReference    <TC.Poco.MergeInfo.ReferenceObject, TC.MergeInfo>               (ctx, MergeInfo_Ref, s, TC.MergeInfoRecipient.MemberSchema.MergeInfo);
          }
        }
      }
    }

    #region Reference class

    /// <summary>
    /// Adds no fields; its fill only casts, so a wrong entity type fails there, and then delegates
    /// to the base.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
    {
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        TC.MergeInfoRecipient s = (TC.MergeInfoRecipient) e;

        base.FillAutomatically(s);
      }
    }

    #endregion
  }
}
