/*
 * Converts TC.TrailerPreview_Attachment entities to and from a JSON-serializable object.
 * FillAutomatically copies the four scalar members and the Email link in, ExportToGeminiObject
 * copies the scalars back onto an entity, and ExportReferencedObjects writes the Email link back
 * through Services. ImportReferenceHandling and ExportReferenceHandling, looked up by MemberSchema
 * entries, decide whether Email is carried at all and, if so, as a full Email object (non-null
 * value) or a bare Email_Ref (null value). Per-member Ignore flags skip scalars in one direction,
 * and Protect/Unprotect reach the embedded Email under the same handling rules.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{
  public class TrailerPreview_Attachment : SellenorDBEntityTC
  {
    /// <summary>
    /// Every serialized member drops null values, so an unset member is left out of the JSON
    /// instead of being written as null.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    
    public string ContentType;  
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    
    public string ContentId;  
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    
    public string Name;  
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    
    public byte[] Data;  
  
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public TrailerPreview_Email Email;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public TrailerPreview_Email.ReferenceObject Email_Ref;
    /// <summary>
    /// The cast means any entity that is not a TC.TrailerPreview_Attachment throws
    /// InvalidCastException; base members are filled before this type's own.
    /// </summary>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      TC.TrailerPreview_Attachment attachment = (TC.TrailerPreview_Attachment)e;
      base.FillAutomatically(attachment, noid);
      // Each scalar is copied unless its Gemini2Poco flag is set; the flags start false, so by
      // default all four are copied, including nulls.
      if (!this.ContentType_Gemini2Poco_Ignore)
      {
        this.ContentType = attachment.ContentType;
      }
      if (!this.ContentId_Gemini2Poco_Ignore)
      {
        this.ContentId = attachment.ContentId;
      }
      if (!this.Name_Gemini2Poco_Ignore)
      {
        this.Name = attachment.Name;
      }
      if (!this.Data_Gemini2Poco_Ignore)
      {
        this.Data = attachment.Data;
      }
  
      // If the Email key is absent, or the entity has no Email, both Email and Email_Ref stay null
      // and the link is omitted from the JSON.
      if (this.ImportReferenceHandling.ContainsKey(TC.TrailerPreview_Attachment.MemberSchema.Email))
      {
        TC.TrailerPreview_Email email = attachment.Email;
        if (email != null)
        {
          // A null info yields a ReferenceObject only; a non-null info builds a full
          // TrailerPreview_Email and passes noid and info on, so nested links follow that info.
          var info = this.ImportReferenceHandling[TC.TrailerPreview_Attachment.MemberSchema.Email];
          // check if full reference is requested (else only ref without members)
          if (info == null)
          {
            this.Email_Ref = new TrailerPreview_Email.ReferenceObject();
            this.Email_Ref.Fill(email);
          }
          else
          {
            this.Email = new TrailerPreview_Email();
            this.Email.FillEmbedded(email, noid, info);
          }
        }
      }
    }
    /// <summary>
    /// Import handling takes precedence: when the Email key is in ImportReferenceHandling,
    /// ExportReferenceHandling is not consulted. For example, import key present with a null value
    /// and export key present with a non-null value protects nothing.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
      if (this.ImportReferenceHandling.ContainsKey(TC.TrailerPreview_Attachment.MemberSchema.Email))
      {
        if (this.ImportReferenceHandling[TC.TrailerPreview_Attachment.MemberSchema.Email] != null)
        {
          // The null-conditional call skips a missing Email, e.g. when the entity had no Email to
          // embed.
          this.Email?.Protect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.TrailerPreview_Attachment.MemberSchema.Email) && this.ExportReferenceHandling[TC.TrailerPreview_Attachment.MemberSchema.Email] != null)
      {
        this.Email?.Protect(dataProtector);
      }  
    }
    /// <summary>
    /// Mirrors ProtectAutomatically branch for branch, so an Email protected under one handling
    /// setup is unprotected under the same setup.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      if (this.ImportReferenceHandling.ContainsKey(TC.TrailerPreview_Attachment.MemberSchema.Email))
      {
        if (this.ImportReferenceHandling[TC.TrailerPreview_Attachment.MemberSchema.Email] != null)
        {
          this.Email?.Unprotect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.TrailerPreview_Attachment.MemberSchema.Email) && this.ExportReferenceHandling[TC.TrailerPreview_Attachment.MemberSchema.Email] != null)
      {
        this.Email?.Unprotect(dataProtector);
      }  
    }

    /// <summary>
    /// These flags are excluded from JSON and are protected, so only derived code can set them to
    /// keep FillAutomatically from overwriting a member.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    protected bool ContentType_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool ContentId_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool Name_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool Data_Gemini2Poco_Ignore { get; set; }
    /// <summary>
    /// After this call FillAutomatically copies none of the four scalars until individual flags are
    /// cleared again.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      this.ContentType_Gemini2Poco_Ignore = true;
      this.ContentId_Gemini2Poco_Ignore = true;
      this.Name_Gemini2Poco_Ignore = true;
      this.Data_Gemini2Poco_Ignore = true;
    }
    
    /// <summary>
    /// Counterpart flags for the opposite direction, read only by ExportToGeminiObject.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    protected bool ContentType_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool ContentId_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool Name_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool Data_Poco2Gemini_Ignore { get; set; }
    /// <summary>
    /// After this call ExportToGeminiObject writes no scalar onto the entity.
    /// </summary>
    protected void DeactivateAllPoco2Gemini()
    {
      this.ContentType_Poco2Gemini_Ignore = true;
      this.ContentId_Poco2Gemini_Ignore = true;
      this.Name_Poco2Gemini_Ignore = true;
      this.Data_Poco2Gemini_Ignore = true;
    }
    /// <summary>
    /// A member is written only when its flag is clear and its value is non-null, so null here can
    /// never clear a value on the entity: with ContentType null, tmp keeps its existing
    /// ContentType.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      TC.TrailerPreview_Attachment tmp = (TC.TrailerPreview_Attachment)entity;
  
      base.ExportToGeminiObject(entity);
      if (!this.ContentType_Poco2Gemini_Ignore && this.ContentType != null)
      {
        tmp.ContentType = this.ContentType;
      }
      if (!this.ContentId_Poco2Gemini_Ignore && this.ContentId != null)
      {
        tmp.ContentId = this.ContentId;
      }
      if (!this.Name_Poco2Gemini_Ignore && this.Name != null)
      {
        tmp.Name = this.Name;
      }
      if (!this.Data_Poco2Gemini_Ignore && this.Data != null)
      {
        tmp.Data = this.Data;
      }
    }
    
    /// <summary>
    /// Nothing is written for Email unless its key is in ExportReferenceHandling; the key's value
    /// then picks the route: non-null info uses the full Email object, null info uses Email_Ref.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      var concreteEntity = (TC.TrailerPreview_Attachment)entity;
      base.ExportReferencedObjects(ctx, concreteEntity);
      ////////////////////////////////////////////
      // export references
      if (this.ExportReferenceHandling.ContainsKey(TC.TrailerPreview_Attachment.MemberSchema.Email))
      {
        var info = this.ExportReferenceHandling[TC.TrailerPreview_Attachment.MemberSchema.Email];
        if (info != null)
        {
          if (this.Email != null)
          {
            // The change log is set before the object is stored into ctx, and info.LogAsReference
            // is passed to the log call.
            Services.SetChangeLogObject<TrailerPreview_Attachment, TrailerPreview_Email>(this, TC.TrailerPreview_Attachment.MemberSchema.Email, this.Email, info.LogAsReference);
            Services.SetSingleObject<TrailerPreview_Email, TC.TrailerPreview_Email>(ctx, this.Email, concreteEntity, TC.TrailerPreview_Attachment.MemberSchema.Email, this.IsCreating(concreteEntity), info);
          }
        }
        else if (this.Email_Ref != null)
        {
          // Reached only when the export info is null; a populated Email is ignored on this route,
          // and only Email_Ref is logged and then stored.
          Services.SetChangeLogReference<TrailerPreview_Attachment, TrailerPreview_Email.ReferenceObject>(this, TC.TrailerPreview_Attachment.MemberSchema.Email, this.Email_Ref);
          Services.SetSingleReference<TrailerPreview_Email.ReferenceObject, TC.TrailerPreview_Email>(ctx, this.Email_Ref, concreteEntity, TC.TrailerPreview_Attachment.MemberSchema.Email);
        }
      }
    }
    public TrailerPreview_Attachment(){}
    /// <summary>
    /// Reference form of an attachment; its own fill only casts the entity and defers all members
    /// to the base reference fill.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
    {
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        TC.TrailerPreview_Attachment attachment = (TC.TrailerPreview_Attachment)e;
        base.FillAutomatically(attachment);
      }
      public ReferenceObject(){}
    }
  }
}
