/*
 * Converts TC.TrailerPreview_Email entities to and from a JSON-serializable object, including its
 * Attachments collection and its single Response link. FillAutomatically reads scalars, converts
 * the two string lists with PocoEntity.ConvertSellenorWStringArray, and, for each link key present
 * in ImportReferenceHandling, builds either full objects or ReferenceObjects. ExportToGeminiObject
 * writes non-null scalars back and ExportReferencedObjects writes the links through Services,
 * steered by ExportReferenceHandling. Each full TrailerPreview_Attachment built here is filled
 * with the same info, so its Email link follows the nested handling. Protect/Unprotect walk the
 * embedded attachments and response using the same import-before-export precedence.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Collections.Generic;

namespace TC.Poco
{
  public class TrailerPreview_Email : SellenorDBEntityTC
  {
    /// <summary>
    /// Null members are dropped on serialization, so for example an email with no Response carries
    /// neither Response nor Response_Ref in its JSON.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    
    public string Sender;  
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    
    public List<string> Recipients;  
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    
    public string Subject;  
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    
    public string TextBody;  
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    
    public string HtmlBody;  
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    
    public string Report;  
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    
    public List<string> JobNames;  
  
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public List<TrailerPreview_Attachment> Attachments;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public List<TrailerPreview_Attachment.ReferenceObject> Attachments_Ref;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public TrailerPreview_Response Response;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public TrailerPreview_Response.ReferenceObject Response_Ref;
    /// <summary>
    /// The cast rejects any other entity type with InvalidCastException; base members are filled
    /// first, then scalars, then the two links.
    /// </summary>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      TC.TrailerPreview_Email email = (TC.TrailerPreview_Email)e;
      base.FillAutomatically(email, noid);
      if (!this.Sender_Gemini2Poco_Ignore)
      {
        this.Sender = email.Sender;
      }
      if (!this.Recipients_Gemini2Poco_Ignore)
      {
        // Recipients and JobNames pass through PocoEntity.ConvertSellenorWStringArray to become
        // List<string>; the other scalars are copied as they are.
        this.Recipients = PocoEntity.ConvertSellenorWStringArray(email.Recipients);
      }
      if (!this.Subject_Gemini2Poco_Ignore)
      {
        this.Subject = email.Subject;
      }
      if (!this.TextBody_Gemini2Poco_Ignore)
      {
        this.TextBody = email.TextBody;
      }
      if (!this.HtmlBody_Gemini2Poco_Ignore)
      {
        this.HtmlBody = email.HtmlBody;
      }
      if (!this.Report_Gemini2Poco_Ignore)
      {
        this.Report = email.Report;
      }
      if (!this.JobNames_Gemini2Poco_Ignore)
      {
        this.JobNames = PocoEntity.ConvertSellenorWStringArray(email.JobNames);
      }
  
      // Attachments are read only when the key is present, and an empty collection (Count 0)
      // leaves both Attachments and Attachments_Ref null. With three attachments and null info,
      // Attachments_Ref gets three ReferenceObjects in collection order.
      if (this.ImportReferenceHandling.ContainsKey(TC.TrailerPreview_Email.MemberSchema.Attachments))
      {
        SellenorDBCollection<TC.TrailerPreview_Attachment> attachments = email.Attachments;
        if (attachments.Count > 0)
        {
          // The info is read once and reused for every item, so all attachments in one email are
          // embedded with identical handling.
          var info = this.ImportReferenceHandling[TC.TrailerPreview_Email.MemberSchema.Attachments];
          // check if full reference is requested (else only ref without members)
          if (info == null)
          {
            this.Attachments_Ref = new List<TrailerPreview_Attachment.ReferenceObject>();
            foreach (var item in attachments)
            {
              TrailerPreview_Attachment.ReferenceObject obj = new TrailerPreview_Attachment.ReferenceObject();
              obj.Fill(item);
              this.Attachments_Ref.Add(obj);
            }
          }
          else
          {
            this.Attachments = new List<TrailerPreview_Attachment>();
            foreach (var item in attachments)
            {
              TrailerPreview_Attachment obj = new TrailerPreview_Attachment();
              obj.FillEmbedded(item, noid, info);
              this.Attachments.Add(obj);
            }
          }
        }
      }
      // Response is handled like a single link: an absent key or a null Response leaves both
      // Response and Response_Ref null.
      if (this.ImportReferenceHandling.ContainsKey(TC.TrailerPreview_Email.MemberSchema.Response))
      {
        TC.TrailerPreview_Response response = email.Response;
        if (response != null)
        {
          var info = this.ImportReferenceHandling[TC.TrailerPreview_Email.MemberSchema.Response];
          // check if full reference is requested (else only ref without members)
          if (info == null)
          {
            this.Response_Ref = new TrailerPreview_Response.ReferenceObject();
            this.Response_Ref.Fill(response);
          }
          else
          {
            this.Response = new TrailerPreview_Response();
            this.Response.FillEmbedded(response, noid, info);
          }
        }
      }
    }
    /// <summary>
    /// The Attachments null check comes first, so an email imported with only Attachments_Ref skips
    /// this part; null items inside the list are skipped one by one. Response is handled
    /// independently afterwards.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
      if (this.Attachments != null)
      {
        // As with Response, a present import key decides alone; export handling counts only when
        // the import key is absent.
        if (this.ImportReferenceHandling.ContainsKey(TC.TrailerPreview_Email.MemberSchema.Attachments))
        {
          if (this.ImportReferenceHandling[TC.TrailerPreview_Email.MemberSchema.Attachments] != null)
          {
            foreach (var item in this.Attachments)
            {
              item?.Protect(dataProtector);
            }
          }
        }
        else if (this.ExportReferenceHandling.ContainsKey(TC.TrailerPreview_Email.MemberSchema.Attachments) && this.ExportReferenceHandling[TC.TrailerPreview_Email.MemberSchema.Attachments] != null)
        {
          foreach (var item in this.Attachments)
          {
            item?.Protect(dataProtector);
          }
        }
      }
      // Import key present with a null value means Response_Ref was built instead, so nothing is
      // protected even if export handling asks for the full object.
      if (this.ImportReferenceHandling.ContainsKey(TC.TrailerPreview_Email.MemberSchema.Response))
      {
        if (this.ImportReferenceHandling[TC.TrailerPreview_Email.MemberSchema.Response] != null)
        {
          this.Response?.Protect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.TrailerPreview_Email.MemberSchema.Response) && this.ExportReferenceHandling[TC.TrailerPreview_Email.MemberSchema.Response] != null)
      {
        this.Response?.Protect(dataProtector);
      }  
    }
    /// <summary>
    /// Mirrors ProtectAutomatically exactly, so data protected under one handling setup is
    /// unprotected under the same setup.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      if (this.Attachments != null)
      {
        if (this.ImportReferenceHandling.ContainsKey(TC.TrailerPreview_Email.MemberSchema.Attachments))
        {
          if (this.ImportReferenceHandling[TC.TrailerPreview_Email.MemberSchema.Attachments] != null)
          {
            foreach (var item in this.Attachments)
            {
              item?.Unprotect(dataProtector);
            }
          }
        }
        else if (this.ExportReferenceHandling.ContainsKey(TC.TrailerPreview_Email.MemberSchema.Attachments) && this.ExportReferenceHandling[TC.TrailerPreview_Email.MemberSchema.Attachments] != null)
        {
          foreach (var item in this.Attachments)
          {
            item?.Unprotect(dataProtector);
          }
        }
      }
      if (this.ImportReferenceHandling.ContainsKey(TC.TrailerPreview_Email.MemberSchema.Response))
      {
        if (this.ImportReferenceHandling[TC.TrailerPreview_Email.MemberSchema.Response] != null)
        {
          this.Response?.Unprotect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.TrailerPreview_Email.MemberSchema.Response) && this.ExportReferenceHandling[TC.TrailerPreview_Email.MemberSchema.Response] != null)
      {
        this.Response?.Unprotect(dataProtector);
      }  
    }

    /// <summary>
    /// Protected, JSON-ignored switches read by FillAutomatically; all start false, so every scalar
    /// is copied unless derived code sets one.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    protected bool Sender_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool Recipients_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool Subject_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool TextBody_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool HtmlBody_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool Report_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool JobNames_Gemini2Poco_Ignore { get; set; }
    /// <summary>
    /// Sets all seven scalar flags; the links are unaffected because they are governed by
    /// ImportReferenceHandling instead.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      this.Sender_Gemini2Poco_Ignore = true;
      this.Recipients_Gemini2Poco_Ignore = true;
      this.Subject_Gemini2Poco_Ignore = true;
      this.TextBody_Gemini2Poco_Ignore = true;
      this.HtmlBody_Gemini2Poco_Ignore = true;
      this.Report_Gemini2Poco_Ignore = true;
      this.JobNames_Gemini2Poco_Ignore = true;
    }
    
    /// <summary>
    /// Switches for the opposite direction, read only by ExportToGeminiObject.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    protected bool Sender_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool Recipients_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool Subject_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool TextBody_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool HtmlBody_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool Report_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool JobNames_Poco2Gemini_Ignore { get; set; }
    /// <summary>
    /// After this, ExportToGeminiObject writes none of the seven scalars, but
    /// ExportReferencedObjects still writes the links.
    /// </summary>
    protected void DeactivateAllPoco2Gemini()
    {
      this.Sender_Poco2Gemini_Ignore = true;
      this.Recipients_Poco2Gemini_Ignore = true;
      this.Subject_Poco2Gemini_Ignore = true;
      this.TextBody_Poco2Gemini_Ignore = true;
      this.HtmlBody_Poco2Gemini_Ignore = true;
      this.Report_Poco2Gemini_Ignore = true;
      this.JobNames_Poco2Gemini_Ignore = true;
    }
    /// <summary>
    /// Null members are skipped and never clear the entity, but an empty list is not null:
    /// Recipients = [] is still converted and assigned, while Recipients = null leaves
    /// tmp.Recipients unchanged.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      TC.TrailerPreview_Email tmp = (TC.TrailerPreview_Email)entity;
  
      base.ExportToGeminiObject(entity);
      if (!this.Sender_Poco2Gemini_Ignore && this.Sender != null)
      {
        tmp.Sender = this.Sender;
      }
      if (!this.Recipients_Poco2Gemini_Ignore && this.Recipients != null)
      {
        tmp.Recipients = PocoEntity.ConvertSellenorWStringArray(this.Recipients);
      }
      if (!this.Subject_Poco2Gemini_Ignore && this.Subject != null)
      {
        tmp.Subject = this.Subject;
      }
      if (!this.TextBody_Poco2Gemini_Ignore && this.TextBody != null)
      {
        tmp.TextBody = this.TextBody;
      }
      if (!this.HtmlBody_Poco2Gemini_Ignore && this.HtmlBody != null)
      {
        tmp.HtmlBody = this.HtmlBody;
      }
      if (!this.Report_Poco2Gemini_Ignore && this.Report != null)
      {
        tmp.Report = this.Report;
      }
      if (!this.JobNames_Poco2Gemini_Ignore && this.JobNames != null)
      {
        tmp.JobNames = PocoEntity.ConvertSellenorWStringArray(this.JobNames);
      }
    }
    
    /// <summary>
    /// Attachments are exported before Response, and each is skipped entirely when its key is
    /// missing from ExportReferenceHandling.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      var concreteEntity = (TC.TrailerPreview_Email)entity;
      base.ExportReferencedObjects(ctx, concreteEntity);
      ////////////////////////////////////////////
      // export references
      if (this.ExportReferenceHandling.ContainsKey(TC.TrailerPreview_Email.MemberSchema.Attachments))
      {
        var info = this.ExportReferenceHandling[TC.TrailerPreview_Email.MemberSchema.Attachments];
        if (info != null)
        {
          if (this.Attachments != null)
          {
            // For each link the change log is set before the store call; info.LogAsReference and
            // IsCreating(concreteEntity) are passed on as they are.
            Services.SetChangeLogObject<TrailerPreview_Email, TrailerPreview_Attachment>(this, TC.TrailerPreview_Email.MemberSchema.Attachments, (IEnumerable<TrailerPreview_Attachment>)this.Attachments, info.LogAsReference);
            Services.SetMultiObject<TrailerPreview_Attachment, TC.TrailerPreview_Attachment>(ctx, this.Attachments, concreteEntity, TC.TrailerPreview_Email.MemberSchema.Attachments, this.IsCreating(concreteEntity), info);
          }
        }
        else if (this.Attachments_Ref != null)
        {
          Services.SetChangeLogReference<TrailerPreview_Email, TrailerPreview_Attachment.ReferenceObject>(this, TC.TrailerPreview_Email.MemberSchema.Attachments, (IEnumerable<TrailerPreview_Attachment.ReferenceObject>)this.Attachments_Ref);
          Services.SetMultiReference<TrailerPreview_Attachment.ReferenceObject, TC.TrailerPreview_Attachment>(ctx, this.Attachments_Ref, concreteEntity, TC.TrailerPreview_Email.MemberSchema.Attachments);
        }
      }
      if (this.ExportReferenceHandling.ContainsKey(TC.TrailerPreview_Email.MemberSchema.Response))
      {
        var info = this.ExportReferenceHandling[TC.TrailerPreview_Email.MemberSchema.Response];
        if (info != null)
        {
          if (this.Response != null)
          {
            Services.SetChangeLogObject<TrailerPreview_Email, TrailerPreview_Response>(this, TC.TrailerPreview_Email.MemberSchema.Response, this.Response, info.LogAsReference);
            Services.SetSingleObject<TrailerPreview_Response, TC.TrailerPreview_Response>(ctx, this.Response, concreteEntity, TC.TrailerPreview_Email.MemberSchema.Response, this.IsCreating(concreteEntity), info);
          }
        }
        else if (this.Response_Ref != null)
        {
          // Reference route for Response: only the ReferenceObject is logged and stored, and a
          // populated Response is not used here.
          Services.SetChangeLogReference<TrailerPreview_Email, TrailerPreview_Response.ReferenceObject>(this, TC.TrailerPreview_Email.MemberSchema.Response, this.Response_Ref);
          Services.SetSingleReference<TrailerPreview_Response.ReferenceObject, TC.TrailerPreview_Response>(ctx, this.Response_Ref, concreteEntity, TC.TrailerPreview_Email.MemberSchema.Response);
        }
      }
    }
    public TrailerPreview_Email(){}
    /// <summary>
    /// Reference form of an email; its own fill only checks the type through the cast and leaves
    /// all members to the base reference fill.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
    {
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        TC.TrailerPreview_Email email = (TC.TrailerPreview_Email)e;
        base.FillAutomatically(email);
      }
      public ReferenceObject(){}
    }
  }
}
