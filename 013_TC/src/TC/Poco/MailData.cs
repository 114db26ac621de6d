/*
 * Maps mail entities to a JSON-serializable object and back. It handles mailbox-specific fields,
 * an attached action, and file name and data. FillAutomatically reads from an entity,
 * ExportToGeminiObject writes scalar fields back, and ExportReferencedObjects writes the action
 * back through a context. The mailbox fields and the action are handled only when the entity is a
 * TC.MailboxData; Filename and Data are handled for any TC.MailData. Whether the action travels as
 * a full embedded object or as a reference follows the entry stored under MemberSchema.Action in
 * ImportReferenceHandling or ExportReferenceHandling.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using MelvoRa.Gemini;

namespace TC.Poco
{
    public class MailData : SellenorDBEntityTC
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UserId;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Recipients;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string MessageId;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ThreadTopic;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ThreadIndex;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SubjectHint;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string MessageClassHint;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? PostedDate;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? RetryCount;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string EwsInfo;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ForceInbox;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CurrentSendToSubject;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string NextSendToSubject;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReplaceSubjectJobID;

        /// <summary>
        /// Only one of Action and Action_Ref is filled on import. Action holds an embedded copy,
        /// and Action_Ref holds only a reference.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ActionBase Action;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ActionBase.ReferenceObject Action_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Filename;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public byte[] Data;

        /// <summary>
        /// Runs the base fill first, then the mailbox fields, then Filename and Data. The cast
        /// throws InvalidCastException for an entity that is not TC.MailData.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.MailData convtarget = (TC.MailData)e;
            base.FillAutomatically(convtarget, noid);

            // The as cast yields null for a plain MailData, which skips the whole mailbox block
            // and leaves those fields and Action untouched.
            TC.MailboxData convtarget2 = convtarget as TC.MailboxData;
            if (convtarget2 != null) {

                if (!this.UserId_Gemini2Poco_Ignore) this.UserId = convtarget2.UserId;
                // Recipients goes through ConvertSellenorWStringArray in both directions rather
                // than being assigned directly.
                if (!this.Recipients_Gemini2Poco_Ignore) this.Recipients = PocoEntity.ConvertSellenorWStringArray(convtarget2.Recipients);
                if (!this.MessageId_Gemini2Poco_Ignore) this.MessageId = convtarget2.MessageId;
                if (!this.ThreadTopic_Gemini2Poco_Ignore) this.ThreadTopic = convtarget2.ThreadTopic;
                if (!this.ThreadIndex_Gemini2Poco_Ignore) this.ThreadIndex = convtarget2.ThreadIndex;
                if (!this.SubjectHint_Gemini2Poco_Ignore) this.SubjectHint = convtarget2.SubjectHint;
                if (!this.MessageClassHint_Gemini2Poco_Ignore) this.MessageClassHint = convtarget2.MessageClassHint;
                if (!this.PostedDate_Gemini2Poco_Ignore) this.PostedDate = PocoEntity.ConvertSellenorDateTime(convtarget2.PostedDate);
                if (!this.RetryCount_Gemini2Poco_Ignore) this.RetryCount = convtarget2.RetryCount;
                if (!this.EwsInfo_Gemini2Poco_Ignore) this.EwsInfo = convtarget2.EwsInfo;
                if (!this.ForceInbox_Gemini2Poco_Ignore) this.ForceInbox = convtarget2.ForceInbox;
                if (!this.CurrentSendToSubject_Gemini2Poco_Ignore) this.CurrentSendToSubject = convtarget2.CurrentSendToSubject;
                if (!this.NextSendToSubject_Gemini2Poco_Ignore) this.NextSendToSubject = convtarget2.NextSendToSubject;
                if (!this.ReplaceSubjectJobID_Gemini2Poco_Ignore) this.ReplaceSubjectJobID = convtarget2.ReplaceSubjectJobID;
                // The action is imported only if the Action key is present in
                // ImportReferenceHandling. If the key is missing or the entity's action is null,
                // both Action and Action_Ref stay as they were.
                if (ImportReferenceHandling.ContainsKey(TC.MailboxData.MemberSchema.Action) == true) {
                    TC.ActionCopyToMailbox relmod = convtarget2.Action;
                    if (relmod != null) {
                        ImportInfo li = ImportReferenceHandling[TC.MailboxData.MemberSchema.Action];
                        // A null ImportInfo under the key selects reference import. A non-null one
                        // builds a new embedded ActionBase and passes noid and that ImportInfo to
                        // FillEmbedded.
                        if (li == null) {
                            Action_Ref = new ActionBase.ReferenceObject();
                            Action_Ref.Fill(relmod);
                        } else {
                            Action = new ActionBase();
                            Action.FillEmbedded(relmod, noid, li);
                        }
                    }


                }
            }

            // These two copies sit outside the mailbox block, so they run for every MailData.
            if (!this.Filename_Gemini2Poco_Ignore) this.Filename = convtarget.Filename;
            if (!this.Data_Gemini2Poco_Ignore) this.Data = convtarget.Data;
        }

        /// <summary>
        /// Protects Action only when it is held embedded, meaning a non-null handling entry. If the
        /// Action key is present in ImportReferenceHandling, the export dictionary is not checked
        /// at all. A reference entry (null) or a null Action does nothing.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.MailboxData.MemberSchema.Action)) {
                if (ImportReferenceHandling[TC.MailboxData.MemberSchema.Action] != null) Action?.Protect(dataProtector);
            } else if (ExportReferenceHandling.ContainsKey(TC.MailboxData.MemberSchema.Action)) {
                if (ExportReferenceHandling[TC.MailboxData.MemberSchema.Action] != null) Action?.Protect(dataProtector);
            }
        }

        /// <summary>
        /// Mirrors ProtectAutomatically with the same precedence: the import entry decides whenever
        /// its key exists.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.MailboxData.MemberSchema.Action)) {
                if (ImportReferenceHandling[TC.MailboxData.MemberSchema.Action] != null) Action?.Unprotect(dataProtector);
            } else if (ExportReferenceHandling.ContainsKey(TC.MailboxData.MemberSchema.Action)) {
                if (ExportReferenceHandling[TC.MailboxData.MemberSchema.Action] != null) Action?.Unprotect(dataProtector);
            }
        }

        /// <summary>
        /// Flags for the entity-to-object direction. They default to false and are JsonIgnore, so
        /// they are not serialized.
        /// </summary>
        [JsonIgnore]
        protected bool UserId_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Recipients_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool MessageId_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ThreadTopic_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ThreadIndex_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SubjectHint_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool MessageClassHint_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool PostedDate_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool RetryCount_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool EwsInfo_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ForceInbox_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool CurrentSendToSubject_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool NextSendToSubject_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ReplaceSubjectJobID_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Filename_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Data_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets every inbound flag in one call. Action has no flag here; its import is governed
        /// only by ImportReferenceHandling.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            UserId_Gemini2Poco_Ignore = true;
            Recipients_Gemini2Poco_Ignore = true;
            MessageId_Gemini2Poco_Ignore = true;
            ThreadTopic_Gemini2Poco_Ignore = true;
            ThreadIndex_Gemini2Poco_Ignore = true;
            SubjectHint_Gemini2Poco_Ignore = true;
            MessageClassHint_Gemini2Poco_Ignore = true;
            PostedDate_Gemini2Poco_Ignore = true;
            RetryCount_Gemini2Poco_Ignore = true;
            EwsInfo_Gemini2Poco_Ignore = true;
            ForceInbox_Gemini2Poco_Ignore = true;
            CurrentSendToSubject_Gemini2Poco_Ignore = true;
            NextSendToSubject_Gemini2Poco_Ignore = true;
            ReplaceSubjectJobID_Gemini2Poco_Ignore = true;
            Filename_Gemini2Poco_Ignore = true;
            Data_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// Flags for the object-to-entity direction, checked in ExportToGeminiObject.
        /// </summary>
        [JsonIgnore]
        protected bool UserId_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Recipients_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool MessageId_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ThreadTopic_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ThreadIndex_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SubjectHint_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool MessageClassHint_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool PostedDate_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool RetryCount_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool EwsInfo_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ForceInbox_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool CurrentSendToSubject_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool NextSendToSubject_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ReplaceSubjectJobID_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Filename_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Data_Poco2Gemini_Ignore { get; set; }

        protected void DeactivateAllPoco2Gemini()
        {
            UserId_Poco2Gemini_Ignore = true;
            Recipients_Poco2Gemini_Ignore = true;
            MessageId_Poco2Gemini_Ignore = true;
            ThreadTopic_Poco2Gemini_Ignore = true;
            ThreadIndex_Poco2Gemini_Ignore = true;
            SubjectHint_Poco2Gemini_Ignore = true;
            MessageClassHint_Poco2Gemini_Ignore = true;
            PostedDate_Poco2Gemini_Ignore = true;
            RetryCount_Poco2Gemini_Ignore = true;
            EwsInfo_Poco2Gemini_Ignore = true;
            ForceInbox_Poco2Gemini_Ignore = true;
            CurrentSendToSubject_Poco2Gemini_Ignore = true;
            NextSendToSubject_Poco2Gemini_Ignore = true;
            ReplaceSubjectJobID_Poco2Gemini_Ignore = true;
            Filename_Poco2Gemini_Ignore = true;
            Data_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Writes scalar fields only. Action is left to ExportReferencedObjects, which needs a
        /// context. A null field or a set flag leaves the entity's value in place.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.MailData convtarget = (TC.MailData)entity;
            base.ExportToGeminiObject(convtarget);

            // For a plain MailData target, only Filename and Data below can be written.
            TC.MailboxData convtarget2 = convtarget as TC.MailboxData;
            if (convtarget2 != null) {

                if (!this.UserId_Poco2Gemini_Ignore && this.UserId != null) convtarget2.UserId = this.UserId;
                if (!this.Recipients_Poco2Gemini_Ignore && this.Recipients != null) convtarget2.Recipients = PocoEntity.ConvertSellenorWStringArray(this.Recipients);
                if (!this.MessageId_Poco2Gemini_Ignore && this.MessageId != null) convtarget2.MessageId = this.MessageId;
                if (!this.ThreadTopic_Poco2Gemini_Ignore && this.ThreadTopic != null) convtarget2.ThreadTopic = this.ThreadTopic;
                if (!this.ThreadIndex_Poco2Gemini_Ignore && this.ThreadIndex != null) convtarget2.ThreadIndex = this.ThreadIndex;
                if (!this.SubjectHint_Poco2Gemini_Ignore && this.SubjectHint != null) convtarget2.SubjectHint = this.SubjectHint;
                if (!this.MessageClassHint_Poco2Gemini_Ignore && this.MessageClassHint != null) convtarget2.MessageClassHint = this.MessageClassHint;
                // For example, with PostedDate null, the entity keeps its current date. With a
                // value present, it is converted through ConvertSellenorDateTime before
                // assignment.
                if (!this.PostedDate_Poco2Gemini_Ignore && this.PostedDate.HasValue) convtarget2.PostedDate = PocoEntity.ConvertSellenorDateTime(this.PostedDate.Value);
                if (!this.RetryCount_Poco2Gemini_Ignore && this.RetryCount.HasValue) convtarget2.RetryCount = this.RetryCount.Value;
                if (!this.EwsInfo_Poco2Gemini_Ignore && this.EwsInfo != null) convtarget2.EwsInfo = this.EwsInfo;
                if (!this.ForceInbox_Poco2Gemini_Ignore && this.ForceInbox.HasValue) convtarget2.ForceInbox = this.ForceInbox.Value;
                if (!this.CurrentSendToSubject_Poco2Gemini_Ignore && this.CurrentSendToSubject != null) convtarget2.CurrentSendToSubject = this.CurrentSendToSubject;
                if (!this.NextSendToSubject_Poco2Gemini_Ignore && this.NextSendToSubject != null) convtarget2.NextSendToSubject = this.NextSendToSubject;
                if (!this.ReplaceSubjectJobID_Poco2Gemini_Ignore && this.ReplaceSubjectJobID != null) convtarget2.ReplaceSubjectJobID = this.ReplaceSubjectJobID;
            }

            if (!this.Filename_Poco2Gemini_Ignore && this.Filename != null) convtarget.Filename = this.Filename;

            if (!this.Data_Poco2Gemini_Ignore && this.Data != null) convtarget.Data = this.Data;
        }

        /// <summary>
        /// Writes the action back only for a MailboxData target, and only if the Action key is
        /// present in ExportReferenceHandling. Without that key the action is not exported even
        /// when Action or Action_Ref is set.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.MailData convtarget = (TC.MailData)entity;
            base.ExportReferencedObjects(ctx, convtarget);

            TC.MailboxData convtarget2 = convtarget as TC.MailboxData;
            if (convtarget2 != null) {

                if (this.ExportReferenceHandling.ContainsKey(TC.MailboxData.MemberSchema.Action) == true) {
                    ExportInfo li = this.ExportReferenceHandling[TC.MailboxData.MemberSchema.Action];
                    // A non-null ExportInfo selects the embedded path. SetChangeLogObject gets
                    // li.LogAsReference, and then SetSingleObject gets the context, IsCreating for
                    // the target, and li.
                    if (li != null) {
                        if (Action != null) {
                            Services.SetChangeLogObject<MailData, ActionBase>(this, TC.MailboxData.MemberSchema.Action, Action, li.LogAsReference);
                            Services.SetSingleObject<ActionBase, TC.ActionCopyToMailbox>(ctx, Action, convtarget2, TC.MailboxData.MemberSchema.Action, this.IsCreating(convtarget2), li);
                        }
                    } else {
                        // With a null entry, only Action_Ref is used: Action is ignored even if
                        // set, and nothing is written when Action_Ref is null.
                        if (Action_Ref != null) {
                            Services.SetChangeLogReference<MailData, ActionBase.ReferenceObject>(this, TC.MailboxData.MemberSchema.Action, Action_Ref);
                            Services.SetSingleReference<ActionBase.ReferenceObject, TC.ActionCopyToMailbox>(ctx, Action_Ref, convtarget2, TC.MailboxData.MemberSchema.Action);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reference form of MailData. It adds nothing beyond the base reference fill, but still
        /// casts, so a non-MailData entity throws.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.MailData convtarget = (TC.MailData)e;
                base.FillAutomatically(convtarget);
            }
        }
    }
}
