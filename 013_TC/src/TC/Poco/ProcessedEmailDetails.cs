/*
 * Maps a stored TC.ProcessedEmailDetails entity into a JSON-serializable object and back, using
 * the same scheme as ProcessedEmail. Per-field ignore flags govern the scalar copies in
 * FillAutomatically and ExportToGeminiObject, and FillManually turns the recipients string into a
 * list. The handling tables decide whether the parent email travels as an embedded ProcessedEmail
 * or as a reference object. The constructor registers no Email entry in either table, so the
 * parent is neither imported nor exported until a caller adds one.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TC;

namespace TC.Poco
{
    public class ProcessedEmailDetails : SellenorDBEntityTC
    {
        #region Data
        /// <summary>
        /// Set only by FillManually, and only when the entity's recipients string has
        /// non-whitespace content. Export does not read it.
        /// </summary>
        public List<string> Recipients;

	    #region ProcessingLog

	    [JsonIgnore]
	    protected bool ProcessingLog_Gemini2Poco_Ignore { get; set; }

	    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
	    public string ProcessingLog;

	    #endregion

	    #region Size

	    [JsonIgnore]
	    protected bool Size_Gemini2Poco_Ignore { get; set; }

	    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
	    public long? Size;

	    #endregion

	    #region Sender

	    [JsonIgnore]
	    protected bool Sender_Gemini2Poco_Ignore { get; set; }

	    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
	    public string Sender;

	    #endregion

	    #region RecipientList

	    [JsonIgnore]
	    protected bool RecipientList_Gemini2Poco_Ignore { get; set; }

	    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
	    public string RecipientList;

	    #endregion

	    #region Email

	    /// <summary>
	    /// Filled when the Email import entry is a non-null ImportInfo. Email_Ref is filled instead
	    /// when the entry is null.
	    /// </summary>
	    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
	    public ProcessedEmail Email;

	    #endregion

	    #region Email_Ref

	    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
	    public ProcessedEmail.ReferenceObject Email_Ref;

	    #endregion

	    #endregion

	    public ProcessedEmailDetails() : base()
	    {
		    // Keeps the raw recipients string out of default imports, so RecipientList stays null
		    // unless it is assigned by hand.
		    RecipientList_Gemini2Poco_Ignore = true;
	    }

        protected override void FillManually(SellenorDBEntity e, bool noid)
        {
            TC.ProcessedEmailDetails _Entity = (TC.ProcessedEmailDetails)e;
            base.FillManually(e, noid);
            if (!string.IsNullOrWhiteSpace(_Entity.Recipients))
            {
                this.Recipients = _Entity.Recipients.MakeList();
            }
        }

        /// <summary>
        /// Copies each scalar whose flag is clear, then fills the parent email. A missing Email
        /// key, or a null Email on the entity, leaves both Email and Email_Ref unset.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid) {
	    TC.ProcessedEmailDetails _Entity = (TC.ProcessedEmailDetails)e;
	    base.FillAutomatically(_Entity, noid);
	    if (!this.ProcessingLog_Gemini2Poco_Ignore) this.ProcessingLog = _Entity.ProcessingLog;
	    if (!this.Size_Gemini2Poco_Ignore) this.Size = ((long?)_Entity.Size);
	    if (!this.Sender_Gemini2Poco_Ignore) this.Sender = _Entity.Sender;
	    if (!this.RecipientList_Gemini2Poco_Ignore) this.RecipientList = _Entity.Recipients;

#region Email

	    if (this.ImportReferenceHandling.ContainsKey(TC.ProcessedEmailDetails.MemberSchema.Email))
	    {
		    TC.ProcessedEmail subEntity = _Entity.Email;
		    if (subEntity != null)
		    {
			    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.ProcessedEmailDetails.MemberSchema.Email];
			    if (importInfo == null)
			    {
				    this.Email_Ref = new ProcessedEmail.ReferenceObject();
				    this.Email_Ref.Fill(subEntity);
			    }
			    else
			    {
				    this.Email = new ProcessedEmail();
				    // The new ProcessedEmail's constructor has already registered its own Details
				    // import entry before FillEmbedded runs.
				    this.Email.FillEmbedded(subEntity, noid, importInfo);
			    }
		    }
	    }

#endregion

        }

        /// <summary>
        /// Protects the embedded parent only when the governing entry is non-null. The import table
        /// takes precedence whenever it has an Email key, and the null-conditional call skips a
        /// null Email.
        /// </summary>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {

#region Email

	    if (this.ImportReferenceHandling.ContainsKey(TC.ProcessedEmailDetails.MemberSchema.Email))
	    {
		    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.ProcessedEmailDetails.MemberSchema.Email];
		    if (importInfo != null)
		    {
			    Email?.Protect(dataProtector);
		    }
	    }
	    else if (this.ExportReferenceHandling.ContainsKey(TC.ProcessedEmailDetails.MemberSchema.Email))
	    {
		    MelvoRa.Gemini.Poco.ExportInfo exportInfo = this.ExportReferenceHandling[TC.ProcessedEmailDetails.MemberSchema.Email];
		    if (exportInfo != null)
		    {
			    Email?.Protect(dataProtector);
		    }
	    }

#endregion
        }
        /// <summary>
        /// Follows the same branch order as ProtectAutomatically, but calls Unprotect.
        /// </summary>
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {

#region Email

	    if (this.ImportReferenceHandling.ContainsKey(TC.ProcessedEmailDetails.MemberSchema.Email))
	    {
		    MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.ProcessedEmailDetails.MemberSchema.Email];
		    if (importInfo != null)
		    {
			    Email?.Unprotect(dataProtector);
		    }
	    }
	    else if (this.ExportReferenceHandling.ContainsKey(TC.ProcessedEmailDetails.MemberSchema.Email))
	    {
		    MelvoRa.Gemini.Poco.ExportInfo exportInfo = this.ExportReferenceHandling[TC.ProcessedEmailDetails.MemberSchema.Email];
		    if (exportInfo != null)
		    {
			    Email?.Unprotect(dataProtector);
		    }
	    }

#endregion
        }

	    /// <summary>
	    /// Stops FillAutomatically from copying any scalar. The Email relation and the Recipients
	    /// list from FillManually are not affected.
	    /// </summary>
	    protected void DeactivateAllGemini2Poco() {
		    ProcessingLog_Gemini2Poco_Ignore = true;
		    Size_Gemini2Poco_Ignore = true;
		    Sender_Gemini2Poco_Ignore = true;
		    RecipientList_Gemini2Poco_Ignore = true;
	    }

	    #region Poco2Gemini

	    #region ProcessingLog

	    /// <summary>
	    /// When true, ExportToGeminiObject leaves the matching entity field untouched, and the same
	    /// holds for each Poco2Gemini flag below.
	    /// </summary>
	    [JsonIgnore]
	    protected bool ProcessingLog_Poco2Gemini_Ignore { get; set; }

	    #endregion

	    #region Size

	    [JsonIgnore]
	    protected bool Size_Poco2Gemini_Ignore { get; set; }

	    #endregion

	    #region Sender

	    [JsonIgnore]
	    protected bool Sender_Poco2Gemini_Ignore { get; set; }

	    #endregion

	    #region RecipientList

	    [JsonIgnore]
	    protected bool RecipientList_Poco2Gemini_Ignore { get; set; }

	    #endregion

	    /// <summary>
	    /// Disables all scalar exports, and clearing chosen flags afterwards writes only those
	    /// fields.
	    /// </summary>
	    protected void DeactivateAllPoco2Gemini() {
		    ProcessingLog_Poco2Gemini_Ignore = true;
		    Size_Poco2Gemini_Ignore = true;
		    Sender_Poco2Gemini_Ignore = true;
		    RecipientList_Poco2Gemini_Ignore = true;
	    }

        /// <summary>
        /// This method never writes a null field: Size = null keeps the stored size, while Size =
        /// 512 overwrites it with 512. The Recipients list plays no part here.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity) {
	    TC.ProcessedEmailDetails _Entity = (TC.ProcessedEmailDetails)entity;
	    base.ExportToGeminiObject(_Entity);
	    if (!this.ProcessingLog_Poco2Gemini_Ignore && this.ProcessingLog != null) _Entity.ProcessingLog = this.ProcessingLog;
	    if (!this.Size_Poco2Gemini_Ignore && this.Size != null) _Entity.Size = ((long)this.Size);
	    if (!this.Sender_Poco2Gemini_Ignore && this.Sender != null) _Entity.Sender = this.Sender;
	    if (!this.RecipientList_Poco2Gemini_Ignore && this.RecipientList != null) _Entity.Recipients = this.RecipientList;
        }

        /// <summary>
        /// Writes the parent link only when an Email export entry exists. A null entry attaches the
        /// existing email through Email_Ref. A non-null entry writes the full Email and passes
        /// along whether this entity is being created.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity) {
	    TC.ProcessedEmailDetails _Entity = (TC.ProcessedEmailDetails)entity;
	    base.ExportReferencedObjects(ctx, _Entity);
	    if (this.ExportReferenceHandling.ContainsKey(TC.ProcessedEmailDetails.MemberSchema.Email))
	    {
		    MelvoRa.Gemini.Poco.ExportInfo exportInfo = this.ExportReferenceHandling[TC.ProcessedEmailDetails.MemberSchema.Email];
		    if (exportInfo == null)
		    {
			    if (this.Email_Ref != null)
			    {
				    Services.SetChangeLogReference<ProcessedEmailDetails, ProcessedEmail.ReferenceObject>(this, TC.ProcessedEmailDetails.MemberSchema.Email, Email_Ref);
				    Services.SetSingleReference<ProcessedEmail.ReferenceObject, TC.ProcessedEmail>(ctx, Email_Ref, _Entity, TC.ProcessedEmailDetails.MemberSchema.Email);
			    }
		    }
		    else
		    {
			    if (this.Email != null)
			    {
				    Services.SetChangeLogObject<ProcessedEmailDetails, ProcessedEmail>(this, TC.ProcessedEmailDetails.MemberSchema.Email, Email, exportInfo.LogAsReference);
				    Services.SetSingleObject<ProcessedEmail, TC.ProcessedEmail>(ctx, Email, _Entity, TC.ProcessedEmailDetails.MemberSchema.Email, this.IsCreating(_Entity), exportInfo);
			    }
		    }
	    }
        }

	    #endregion

        #region ReferenceObject class
        /// <summary>
        /// Handle used when a ProcessedEmail imports or exports its details by reference. Its fill
        /// only checks the entity type before delegating to the base.
        /// </summary>
        public class ReferenceObject:SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
	            TC.ProcessedEmailDetails _Entity = (TC.ProcessedEmailDetails)e;
	            base.FillAutomatically(_Entity);
            }

            public ReferenceObject () : base()
            {
            }
        }
        #endregion
    }
}
