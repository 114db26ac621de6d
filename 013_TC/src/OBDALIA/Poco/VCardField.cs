/*
 * Copies VCardField data in both directions between the Gemini entity TC.VCardField and this POCO,
 * whose members Newtonsoft.Json serializes. FillAutomatically reads scalar members from the entity
 * unless a per-member Gemini2Poco flag is set. For the VCard member, it fills either a reference
 * object or an embedded copy, depending on the entry in ImportReferenceHandling.
 * ExportToGeminiObject writes non-null members back unless a Poco2Gemini flag is set, and
 * ExportReferencedObjects writes the VCard link through Services using the same map-entry rule.
 * Protect and Unprotect reach only the embedded VCard, and CanCreate validates the mandatory
 * member names.
 */
using TC;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace OBDALIA.Poco
{
    using TC.Poco;
  /// <summary>
  /// Auto generated POCO class for Gemini model class VCardField.
  /// </summary>
  public class VCardField : SellenorDBEntityTC
  {
    public VCardField() { }

    /// <summary>
    /// These names match the POCO field names and are passed to CheckMandatoryMembers. IsActive,
    /// Charset and the VCard members are not listed, so creation does not depend on them.
    /// </summary>
    private static readonly string[] MANDATORY_MEMBERS =(new string[] {
      "DefaultText", 
      "DisplayName", 
      "FieldName", 
      "OrderNumber", 
      "SpecType", 
      "Text", 
      "UseDefault"
    });

    /// <summary>
    /// The result and msg come entirely from CheckMandatoryMembers applied to MANDATORY_MEMBERS.
    /// </summary>
    public override bool CanCreate(out string msg)
    {
      return CheckMandatoryMembers(MANDATORY_MEMBERS, out msg);
    }

    /// <summary>
    /// With NullValueHandling.Ignore, null members are left out of the JSON. The nullable bool? and
    /// long? members can therefore stay unset rather than default to false or 0, and
    /// ExportToGeminiObject relies on that to skip them.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
    public string FieldName;

    [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
    public string DefaultText;

    [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
    public bool? UseDefault;

    [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
    public bool? IsActive;

    [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
    public string Text;

    [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
    public string DisplayName;

    [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
    public string Charset;

    [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
    public string SpecType;

    [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
    public long? OrderNumber;

    /// <summary>
    /// VCard holds an embedded copy and VCard_Ref holds only a reference. A single call to
    /// FillAutomatically sets at most one of them.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
    public TrailerAtta VCard;

    [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
    public TrailerAtta.ReferenceObject VCard_Ref;

    #region Gemini to Poco
    /// <summary>
    /// Calls the base fill before the members. The cast throws if e is not a TC.VCardField.
    /// </summary>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      TC.VCardField poco = (TC.VCardField)e;
      base.FillAutomatically(poco, noid);
      if (!FieldName_Gemini2Poco_Ignore)
        this.FieldName = poco.FieldName;
      if (!DefaultText_Gemini2Poco_Ignore)
        this.DefaultText = poco.DefaultText;
      if (!UseDefault_Gemini2Poco_Ignore)
        this.UseDefault = poco.UseDefault;
      if (!IsActive_Gemini2Poco_Ignore)
        this.IsActive = poco.IsActive;
      if (!Text_Gemini2Poco_Ignore)
        this.Text = poco.Text;
      if (!DisplayName_Gemini2Poco_Ignore)
        this.DisplayName = poco.DisplayName;
      if (!Charset_Gemini2Poco_Ignore)
        this.Charset = poco.Charset;
      if (!SpecType_Gemini2Poco_Ignore)
        this.SpecType = poco.SpecType;
      if (!OrderNumber_Gemini2Poco_Ignore)
        this.OrderNumber = poco.OrderNumber;
      // If the map has no VCard key, or the entity's VCard is null, both VCard and VCard_Ref keep
      // whatever values they already had.
      if (ImportReferenceHandling.ContainsKey(TC.VCardField.MemberSchema.VCard))
      {
        TrailerAttaVCard referencedObject = poco.VCard;
        if (referencedObject != null)
        {
          ImportInfo info = ImportReferenceHandling[TC.VCardField.MemberSchema.VCard];
          // A null ImportInfo selects reference mode. A non-null one selects an embedded copy,
          // filled with the same noid flag and that info.
          if (info == null)
          {
            this.VCard_Ref = new TrailerAtta.ReferenceObject();
            this.VCard_Ref.Fill(referencedObject);
          }
          else
          {
            this.VCard = new TrailerAtta();
            this.VCard.FillEmbedded(referencedObject, noid, info);
          }
        }
      }
    }

    /// <summary>
    /// Only the embedded VCard is protected, and only when the map entry is non-null; scalar
    /// members are not touched here. The import map takes precedence: if it has the key with a null
    /// value, the export map is not consulted at all.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
      if (ImportReferenceHandling.ContainsKey(TC.VCardField.MemberSchema.VCard))
      {
        if (ImportReferenceHandling[TC.VCardField.MemberSchema.VCard] != null)
        {
          if (this.VCard != null) this.VCard.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.VCardField.MemberSchema.VCard))
      {
        if (ExportReferenceHandling[TC.VCardField.MemberSchema.VCard] != null)
        {
          if (this.VCard != null) this.VCard.Protect(dataProtector);
        }
      }
    }

    /// <summary>
    /// Mirrors ProtectAutomatically, so the same map entries decide whether the embedded VCard is
    /// unprotected.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      if (ImportReferenceHandling.ContainsKey(TC.VCardField.MemberSchema.VCard))
      {
        if (ImportReferenceHandling[TC.VCardField.MemberSchema.VCard] != null)
        {
          if (this.VCard != null) this.VCard.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.VCardField.MemberSchema.VCard))
      {
        if (ExportReferenceHandling[TC.VCardField.MemberSchema.VCard] != null)
        {
          if (this.VCard != null) this.VCard.Unprotect(dataProtector);
        }
      }
    }

    /// <summary>
    /// The flags default to false, so every scalar member is copied unless a flag is set. They are
    /// protected, which leaves the setting to derived code, and JsonIgnore keeps them out of the
    /// JSON.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore] protected bool FieldName_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool DefaultText_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool UseDefault_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool IsActive_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool Text_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool Charset_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool SpecType_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool OrderNumber_Gemini2Poco_Ignore { get; set; }

    /// <summary>
    /// Sets all nine scalar flags. Derived code can then clear selected flags so that only those
    /// members are copied; VCard is not governed by these flags.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      FieldName_Gemini2Poco_Ignore = true;
      DefaultText_Gemini2Poco_Ignore = true;
      UseDefault_Gemini2Poco_Ignore = true;
      IsActive_Gemini2Poco_Ignore = true;
      Text_Gemini2Poco_Ignore = true;
      DisplayName_Gemini2Poco_Ignore = true;
      Charset_Gemini2Poco_Ignore = true;
      SpecType_Gemini2Poco_Ignore = true;
      OrderNumber_Gemini2Poco_Ignore = true;
    }
    #endregion

    #region Poco to Gemini
    /// <summary>
    /// These flags have the same effect as the Gemini2Poco ones, but for the export direction.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore] protected bool FieldName_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool DefaultText_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool UseDefault_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool IsActive_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool Text_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool Charset_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool SpecType_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool OrderNumber_Poco2Gemini_Ignore { get; set; }

    protected void DeactivateAllPoco2Gemini()
    {
      FieldName_Poco2Gemini_Ignore = true;
      DefaultText_Poco2Gemini_Ignore = true;
      UseDefault_Poco2Gemini_Ignore = true;
      IsActive_Poco2Gemini_Ignore = true;
      Text_Poco2Gemini_Ignore = true;
      DisplayName_Poco2Gemini_Ignore = true;
      Charset_Poco2Gemini_Ignore = true;
      SpecType_Poco2Gemini_Ignore = true;
      OrderNumber_Poco2Gemini_Ignore = true;
    }

    /// <summary>
    /// A null POCO member means "leave the entity unchanged", so this path cannot clear an entity
    /// value. For example, UseDefault null keeps the entity's current value, while UseDefault false
    /// writes false.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      TC.VCardField gemObj = (TC.VCardField)entity;
      // The base export runs before this class's own members are written.
      base.ExportToGeminiObject(gemObj);
      if (!FieldName_Poco2Gemini_Ignore && this.FieldName != null)
        gemObj.FieldName = this.FieldName;
      if (!DefaultText_Poco2Gemini_Ignore && this.DefaultText != null)
        gemObj.DefaultText = this.DefaultText;
      if (!UseDefault_Poco2Gemini_Ignore && this.UseDefault != null)
        gemObj.UseDefault = this.UseDefault.Value;
      if (!IsActive_Poco2Gemini_Ignore && this.IsActive != null)
        gemObj.IsActive = this.IsActive.Value;
      if (!Text_Poco2Gemini_Ignore && this.Text != null)
        gemObj.Text = this.Text;
      if (!DisplayName_Poco2Gemini_Ignore && this.DisplayName != null)
        gemObj.DisplayName = this.DisplayName;
      if (!Charset_Poco2Gemini_Ignore && this.Charset != null)
        gemObj.Charset = this.Charset;
      if (!SpecType_Poco2Gemini_Ignore && this.SpecType != null)
        gemObj.SpecType = this.SpecType;
      if (!OrderNumber_Poco2Gemini_Ignore && this.OrderNumber != null)
        gemObj.OrderNumber = this.OrderNumber.Value;
    }

    /// <summary>
    /// Uses the same rule as the import side. A non-null ExportInfo writes the embedded VCard as an
    /// object, and a null ExportInfo writes VCard_Ref as a reference. With no map key, nothing is
    /// written for VCard.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      TC.VCardField gemObj = (TC.VCardField)entity;
      base.ExportReferencedObjects(ctx, gemObj);
      if (ExportReferenceHandling.ContainsKey(TC.VCardField.MemberSchema.VCard))
      {
        ExportInfo info = ExportReferenceHandling[TC.VCardField.MemberSchema.VCard];
        if (info != null)
        {
          if (this.VCard != null)
          {
            // The change log entry is set before the object. info.LogAsReference decides how it is
            // logged, and IsCreating(gemObj) tells SetSingleObject whether the owner is being
            // created.
            Services.SetChangeLogObject<VCardField, TrailerAtta>(this, TC.VCardField.MemberSchema.VCard, this.VCard, info.LogAsReference);
            Services.SetSingleObject<TrailerAtta, TrailerAttaVCard>(ctx, this.VCard, gemObj, TC.VCardField.MemberSchema.VCard, IsCreating(gemObj), info);
          }
        }
        else if (this.VCard_Ref != null)
        {
          // Reference mode also records a change-log entry first, then links the referenced VCard
          // to gemObj.
          Services.SetChangeLogReference<VCardField, TrailerAtta.ReferenceObject>(this, TC.VCardField.MemberSchema.VCard, this.VCard_Ref);
          Services.SetSingleReference<TrailerAtta.ReferenceObject, TrailerAttaVCard>(ctx, this.VCard_Ref, gemObj, TC.VCardField.MemberSchema.VCard);
        }
      }
    }
    #endregion

    /// <summary>
    /// Auto generated POCO reference class for Gemini model class VCardField.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
    {
      public ReferenceObject() { }

      /// <summary>
      /// Beyond what the base class fills, only DisplayName is copied into the reference.
      /// </summary>
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        TC.VCardField entity = (TC.VCardField)e;
        base.FillAutomatically(entity);
        this.DisplayName = entity.DisplayName;
      }
    }
  }
}
