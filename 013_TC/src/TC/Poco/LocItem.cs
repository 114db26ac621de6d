/*
 * Maps one Gemini LocItem entity to and from a JSON-serializable POCO in both directions.
 * FillAutomatically copies the scalar members from the Gemini object, then imports each related
 * member (Details, Location, Recipients, EwsInfo, Resend) as either a full embedded POCO or a
 * lightweight ReferenceObject, depending on ImportReferenceHandling. ExportToGeminiObject writes
 * the scalar members back, and ExportReferencedObjects pushes the related members through
 * Services, driven by ExportReferenceHandling. Two sets of per-member boolean flags can suppress
 * single scalar members in either direction. ProtectAutomatically and UnprotectAutomatically pass
 * a data protector down only to the embedded children that the handling dictionaries mark for
 * embedding.
 */
using System.Linq;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using TC;
using Newtonsoft.Json;
using MemberSchema = TC.LocItem.MemberSchema;

namespace TC.Poco {
    using OBDALIA.Poco;
    /// <summary>
    /// Poco class for Gemini class <see cref="global::TC.LocItem"/><br/>
    /// </summary>
    public class LocItem : SellenorDBEntityTC {
        // simple members:
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ItemKey;
        /// <summary>
        /// Every public member carries NullValueHandling.Ignore, so Newtonsoft.Json leaves it out
        /// of the serialized output while it is null. In JSON, a member that was never set looks
        /// the same as one the import skipped because of its ignore flag.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Subject;
        /// <summary>
        /// InsertDate and LastResentDate are nullable DateTime values on this side. Both pass
        /// through ConvertSellenorDateTime in each direction rather than being assigned directly,
        /// so a change to either type must keep that conversion in step.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? InsertDate;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Description;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Size;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Attachments;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string JobDisplayName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ReasonCode;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ServerName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string FamilyName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? InsertingClass;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SMTP_From;
        /// <summary>
        /// SMTP_To and AttachmentInfo are plain List&lt;string&gt; here. They go through
        /// PocoEntity.ConvertSellenorWStringArray both when filled from and when exported to the
        /// Gemini object.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<string> SMTP_To;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string MailFile;
        /// <summary>
        /// The scalar value types are nullable so that null can mean "not set". On export, null
        /// skips the member, while false or 0 is written to the Gemini object.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Deleted;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Flags;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? LastResentDate;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<string> AttachmentInfo;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Label;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Label2;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string MailFrom;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LocationKey;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ReviewStatus;

        // embedded members, child-objects or references
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocItemDetails Details;
        /// <summary>
        /// Each related member comes as a pair: the full embedded POCO and its ReferenceObject
        /// form. One import fills at most one member of the pair, chosen by whether the ImportInfo
        /// for that member is null, and the other keeps whatever value it had before.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocItemDetails.ReferenceObject Details_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocItemLocation Location;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocItemLocation.ReferenceObject Location_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<SummaryRecipient> Recipients;
        /// <summary>
        /// Recipients is the only collection-valued relation. Its pair is two lists, and the import
        /// and export paths use the multi-object and multi-reference variants instead of the
        /// single-object ones.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<SummaryRecipient.ReferenceObject> Recipients_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocItemEwsInfo EwsInfo;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocItemEwsInfo.ReferenceObject EwsInfo_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocItemResend Resend;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocItemResend.ReferenceObject Resend_Ref;

        /// <summary>
        ///     fill this POCO entity from a Gemini DBEntity object,
        ///     depending on <see cref="ReferenceMode"/>, foreign keys and referenced objects are resolved.
        /// </summary>
        /// <param name="e">entity</param>
        /// <param name="noid">if true, then no id shall be filled</param>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid) {
            // The cast throws InvalidCastException if anything other than a Gemini TC.LocItem is
            // passed. The qualified name TC.LocItem separates the Gemini entity from this POCO,
            // which has the same simple name inside TC.Poco.
            TC.LocItem src = (TC.LocItem)e;

            // The base class is filled first, before any member of this class. The noid argument
            // is passed unchanged to the base and to every FillEmbedded call below, so it applies
            // to the whole embedded tree built by this call.
            base.FillAutomatically(src, noid);

            // The ignore flags default to false, so every scalar member is copied unless its flag
            // was set beforehand. When a flag is true, the POCO member keeps its previous value,
            // which is null on a freshly created object.
            if (!ItemKey_Gemini2Poco_Ignore) {
                ItemKey = src.ItemKey;
            }
            if (!Subject_Gemini2Poco_Ignore) {
                Subject = src.Subject;
            }
            if (!InsertDate_Gemini2Poco_Ignore) {
                // Dates are converted rather than copied, unlike the plain string and numeric
                // members around them.
                InsertDate = ConvertSellenorDateTime(src.InsertDate);
            }
            if (!Description_Gemini2Poco_Ignore) {
                Description = src.Description;
            }
            if (!Size_Gemini2Poco_Ignore) {
                Size = src.Size;
            }
            if (!Attachments_Gemini2Poco_Ignore) {
                Attachments = src.Attachments;
            }
            if (!JobDisplayName_Gemini2Poco_Ignore) {
                JobDisplayName = src.JobDisplayName;
            }
            if (!ReasonCode_Gemini2Poco_Ignore) {
                ReasonCode = src.ReasonCode;
            }
            if (!ServerName_Gemini2Poco_Ignore) {
                ServerName = src.ServerName;
            }
            if (!FamilyName_Gemini2Poco_Ignore) {
                FamilyName = src.FamilyName;
            }
            if (!InsertingClass_Gemini2Poco_Ignore) {
                InsertingClass = src.InsertingClass;
            }
            if (!SMTP_From_Gemini2Poco_Ignore) {
                SMTP_From = src.SMTP_From;
            }
            if (!SMTP_To_Gemini2Poco_Ignore) {
                // The Gemini string array is converted into a List<string> for the POCO side.
                SMTP_To = PocoEntity.ConvertSellenorWStringArray(src.SMTP_To);
            }
            if (!MailFile_Gemini2Poco_Ignore) {
                MailFile = src.MailFile;
            }
            if (!Deleted_Gemini2Poco_Ignore) {
                Deleted = src.Deleted;
            }
            if (!Flags_Gemini2Poco_Ignore) {
                Flags = src.Flags;
            }
            if (!LastResentDate_Gemini2Poco_Ignore) {
                LastResentDate = ConvertSellenorDateTime(src.LastResentDate);
            }
            if (!AttachmentInfo_Gemini2Poco_Ignore) {
                AttachmentInfo = PocoEntity.ConvertSellenorWStringArray(src.AttachmentInfo);
            }
            if (!Label_Gemini2Poco_Ignore) {
                Label = src.Label;
            }
            if (!Label2_Gemini2Poco_Ignore) {
                Label2 = src.Label2;
            }
            if (!MailFrom_Gemini2Poco_Ignore) {
                MailFrom = src.MailFrom;
            }
            if (!LocationKey_Gemini2Poco_Ignore) {
                LocationKey = src.LocationKey;
            }
            if (!ReviewStatus_Gemini2Poco_Ignore) {
                ReviewStatus = src.ReviewStatus;
            }

            // A related member is only imported when ImportReferenceHandling contains its key;
            // without the key, both Details and Details_Ref stay as they were. The stored value
            // then picks the form. For example, with key Details mapped to null, only Details_Ref
            // is created, and with Details mapped to an ImportInfo, only the embedded Details is
            // created.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Details)) {
                TC.LocItemDetails refObj = src.Details;
                // A null Gemini reference leaves both fields of the pair untouched, even when the
                // key is present.
                if (refObj != null) {
                    ImportInfo importInfo = ImportReferenceHandling[MemberSchema.Details];
                    // A null ImportInfo is the signal for reference mode, so an entry whose value
                    // is null is not the same as a missing entry.
                    if (importInfo == null)
                    {
                        // we use the referenced object here...
                        Details_Ref = new LocItemDetails.ReferenceObject();
                        Details_Ref.Fill(refObj);
                    }
                    else
                    {
                        // generate an embedded object of the Gemini-object
                        Details = new LocItemDetails();
                        // The same ImportInfo is handed to the child, which then decides how to
                        // treat its own nested members. The embedded tree is shaped entirely by
                        // this object.
                        Details.FillEmbedded(refObj, noid, importInfo);
                    }
                }
            }

            // Location follows the same three-step rule as Details: key present, Gemini reference
            // non-null, then null ImportInfo for reference mode or non-null for embedded mode.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Location)) {
                TC.LocItemLocation refObj = src.Location;
                if (refObj != null) {
                    ImportInfo importInfo = ImportReferenceHandling[MemberSchema.Location];
                    if (importInfo == null)
                    {
                        // we use the referenced object here...
                        Location_Ref = new LocItemLocation.ReferenceObject();
                        Location_Ref.Fill(refObj);
                    }
                    else
                    {
                        // generate an embedded object of the Gemini-object
                        Location = new LocItemLocation();
                        Location.FillEmbedded(refObj, noid, importInfo);
                    }
                }
            }

            // Recipients uses the same key check but works on a collection instead of a single
            // reference.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Recipients)) {
                SellenorDBCollection<TC.SummaryRecipient> foreignObjColl = src.Recipients;
                // Only a non-empty collection creates a list. With zero Gemini recipients,
                // Recipients and Recipients_Ref both keep their prior values (null on a new
                // object), so an empty relation and an absent one import the same way.
                if (foreignObjColl.Count > 0) {
                    ImportInfo importInfo = ImportReferenceHandling[MemberSchema.Recipients];
                    if (importInfo == null) {
                        // directly read the referenced POCO objects
                        Recipients_Ref = new List<SummaryRecipient.ReferenceObject>();
                        // Reference objects are appended in the collection's enumeration order,
                        // one per Gemini recipient, so the list length equals
                        // foreignObjColl.Count.
                        foreach (TC.SummaryRecipient obj in foreignObjColl) {
                            SummaryRecipient.ReferenceObject p = new SummaryRecipient.ReferenceObject();
                            p.Fill(obj);
                            Recipients_Ref.Add(p);
                        }
                    }
                    else {
                        // read embedded POCO objects from Gemini-objects
                        Recipients = new List<SummaryRecipient>();
                        // Each embedded recipient gets the same noid and importInfo, so all
                        // children of the list are filled under identical rules.
                        foreach (TC.SummaryRecipient obj in foreignObjColl) {
                            SummaryRecipient p = new SummaryRecipient();
                            p.FillEmbedded(obj, noid, importInfo);
                            Recipients.Add(p);
                        }
                    }
                }
            }

            // EwsInfo is imported with the same pattern as Details and Location.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.EwsInfo)) {
                TC.LocItemEwsInfo refObj = src.EwsInfo;
                if (refObj != null) {
                    ImportInfo importInfo = ImportReferenceHandling[MemberSchema.EwsInfo];
                    if (importInfo == null)
                    {
                        // we use the referenced object here...
                        EwsInfo_Ref = new LocItemEwsInfo.ReferenceObject();
                        EwsInfo_Ref.Fill(refObj);
                    }
                    else
                    {
                        // generate an embedded object of the Gemini-object
                        EwsInfo = new LocItemEwsInfo();
                        EwsInfo.FillEmbedded(refObj, noid, importInfo);
                    }
                }
            }

            // Resend is imported with the same pattern. Its Poco types are reached through the
            // OBDALIA.Poco using directive inside the namespace.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Resend)) {
                TC.LocItemResend refObj = src.Resend;
                if (refObj != null) {
                    ImportInfo importInfo = ImportReferenceHandling[MemberSchema.Resend];
                    if (importInfo == null)
                    {
                        // we use the referenced object here...
                        Resend_Ref = new LocItemResend.ReferenceObject();
                        Resend_Ref.Fill(refObj);
                    }
                    else
                    {
                        // generate an embedded object of the Gemini-object
                        Resend = new LocItemResend();
                        Resend.FillEmbedded(refObj, noid, importInfo);
                    }
                }
            }
        }

        /// <summary>
        /// encrypt the contents of properties which are private or confidential, it depends on the ReferenceHanding / ChildHandling (a.k.a. ReferenceDependingProperties)
        /// what property is to protect.
        /// </summary>
        /// <param name="dataProtector">the instance to actually encrypt or decrypt values</param>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // ImportReferenceHandling takes precedence: ExportReferenceHandling is only consulted
            // when the import dictionary has no key for the member. For example, if Import maps
            // Details to null and Export maps it to an ExportInfo, the import key is found and its
            // null value stops the call, so Details is not protected.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Details))
            {
                if (ImportReferenceHandling[MemberSchema.Details] != null)
                {
                    // Only embedded objects, meaning a non-null handling value, are protected.
                    // ReferenceObject members are never passed to the protector here, and a null
                    // embedded member is skipped by the null-conditional call.
                    Details?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(MemberSchema.Details))
            {
                if (ExportReferenceHandling[MemberSchema.Details] != null)
                {
                    Details?.Protect(dataProtector);
                }
            }
            // Location follows the same precedence: the import entry if one exists, otherwise the
            // export entry.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Location))
            {
                if (ImportReferenceHandling[MemberSchema.Location] != null)
                {
                    Location?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(MemberSchema.Location))
            {
                if (ExportReferenceHandling[MemberSchema.Location] != null)
                {
                    Location?.Protect(dataProtector);
                }
            }
            // The outer null check lets a missing Recipients list skip both dictionary lookups.
            if (Recipients != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.Recipients))
                {
                    if (ImportReferenceHandling[MemberSchema.Recipients] != null)
                    {
                        foreach (TC.Poco.SummaryRecipient child in Recipients)
                        {
                            // A null entry inside the list is skipped rather than causing an
                            // exception. The remaining children are protected in list order.
                            child?.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.Recipients))
                {
                    if (ExportReferenceHandling[MemberSchema.Recipients] != null)
                    {
                        foreach (TC.Poco.SummaryRecipient child in Recipients)
                        {
                            child?.Protect(dataProtector);
                        }
                    }
                }
            }
            // EwsInfo uses the same import-before-export precedence as the members above.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.EwsInfo))
            {
                if (ImportReferenceHandling[MemberSchema.EwsInfo] != null)
                {
                    EwsInfo?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(MemberSchema.EwsInfo))
            {
                if (ExportReferenceHandling[MemberSchema.EwsInfo] != null)
                {
                    EwsInfo?.Protect(dataProtector);
                }
            }
            // Resend also follows the import-before-export precedence.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Resend))
            {
                if (ImportReferenceHandling[MemberSchema.Resend] != null)
                {
                    Resend?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(MemberSchema.Resend))
            {
                if (ExportReferenceHandling[MemberSchema.Resend] != null)
                {
                    Resend?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// decrypt the contents of properties which are private or confidential, it depends on the ReferenceHanding / ChildHandling (a.k.a. ReferenceDependingProperties)
        /// what property is to unprotect.
        /// </summary>
        /// <param name="dataProtector">the instance to actually encrypt or decrypt values</param>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // Unprotect mirrors ProtectAutomatically exactly, with the same precedence and the
            // same null handling. If the handling dictionaries do not change between the two
            // calls, the same set of embedded objects is unprotected as was protected.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Details))
            {
                if (ImportReferenceHandling[MemberSchema.Details] != null)
                {
                    Details?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(MemberSchema.Details))
            {
                if (ExportReferenceHandling[MemberSchema.Details] != null)
                {
                    Details?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Location))
            {
                if (ImportReferenceHandling[MemberSchema.Location] != null)
                {
                    Location?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(MemberSchema.Location))
            {
                if (ExportReferenceHandling[MemberSchema.Location] != null)
                {
                    Location?.Unprotect(dataProtector);
                }
            }
            // As in ProtectAutomatically, a null Recipients list skips the whole block, and null
            // children inside it are skipped one by one.
            if (Recipients != null)
            {
                if (ImportReferenceHandling.ContainsKey(MemberSchema.Recipients))
                {
                    if (ImportReferenceHandling[MemberSchema.Recipients] != null)
                    {
                        foreach (TC.Poco.SummaryRecipient child in Recipients)
                        {
                            child?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(MemberSchema.Recipients))
                {
                    if (ExportReferenceHandling[MemberSchema.Recipients] != null)
                    {
                        foreach (TC.Poco.SummaryRecipient child in Recipients)
                        {
                            child?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // EwsInfo is unprotected under the same conditions under which it was protected.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.EwsInfo))
            {
                if (ImportReferenceHandling[MemberSchema.EwsInfo] != null)
                {
                    EwsInfo?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(MemberSchema.EwsInfo))
            {
                if (ExportReferenceHandling[MemberSchema.EwsInfo] != null)
                {
                    EwsInfo?.Unprotect(dataProtector);
                }
            }
            // Resend is unprotected under the same conditions as in the protect pass.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Resend))
            {
                if (ImportReferenceHandling[MemberSchema.Resend] != null)
                {
                    Resend?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(MemberSchema.Resend))
            {
                if (ExportReferenceHandling[MemberSchema.Resend] != null)
                {
                    Resend?.Unprotect(dataProtector);
                }
            }
        }

        /// <summary>
        /// fields to control wether a field shall be filled into a POCO entity object when performing a Fill() operation
        /// from Gemini-object. This is necessary since Gemini members may have default values that gets filled into POCO entity objects
        /// where undefined field values are unwanted.
        /// </summary>
        [JsonIgnore]
        protected bool ItemKey_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// JsonIgnore keeps these control flags out of serialized output. They never travel with
        /// the JSON, so a deserialized instance starts with all of them false and they must be set
        /// again on each instance.
        /// </summary>
        [JsonIgnore]
        protected bool Subject_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool InsertDate_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Description_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Size_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Attachments_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool JobDisplayName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ReasonCode_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ServerName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool FamilyName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool InsertingClass_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool SMTP_From_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool SMTP_To_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool MailFile_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Deleted_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Flags_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool LastResentDate_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool AttachmentInfo_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Label_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Label2_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool MailFrom_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool LocationKey_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ReviewStatus_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// used in <see cref="DetailsAttribute"/> attributes, when all members of the object is to ignore
        /// </summary>
        protected void DeactivateAllGemini2Poco() {
            // Sets all 23 import flags to true, one for each scalar member. After this call,
            // FillAutomatically copies no scalar member, although the base fill and the
            // related-member import still run. Nothing in this class sets the flags back to false.
            this.ItemKey_Gemini2Poco_Ignore = true;
            this.Subject_Gemini2Poco_Ignore = true;
            this.InsertDate_Gemini2Poco_Ignore = true;
            this.Description_Gemini2Poco_Ignore = true;
            this.Size_Gemini2Poco_Ignore = true;
            this.Attachments_Gemini2Poco_Ignore = true;
            this.JobDisplayName_Gemini2Poco_Ignore = true;
            this.ReasonCode_Gemini2Poco_Ignore = true;
            this.ServerName_Gemini2Poco_Ignore = true;
            this.FamilyName_Gemini2Poco_Ignore = true;
            this.InsertingClass_Gemini2Poco_Ignore = true;
            this.SMTP_From_Gemini2Poco_Ignore = true;
            this.SMTP_To_Gemini2Poco_Ignore = true;
            this.MailFile_Gemini2Poco_Ignore = true;
            this.Deleted_Gemini2Poco_Ignore = true;
            this.Flags_Gemini2Poco_Ignore = true;
            this.LastResentDate_Gemini2Poco_Ignore = true;
            this.AttachmentInfo_Gemini2Poco_Ignore = true;
            this.Label_Gemini2Poco_Ignore = true;
            this.Label2_Gemini2Poco_Ignore = true;
            this.MailFrom_Gemini2Poco_Ignore = true;
            this.LocationKey_Gemini2Poco_Ignore = true;
            this.ReviewStatus_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// fields to control wether a field shall be filled into a Gemini-object when performing a ExportTo() operation
        /// from POCO entity object. This is necessary since Gemini members may have default values that gets filled into POCO entity objects
        /// where undefined field values are unwanted.
        /// </summary>
        [JsonIgnore]
        protected bool ItemKey_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// These flags are checked only in ExportToGeminiObject and are independent of the
        /// Gemini2Poco set. A member can therefore be imported but never written back, or the
        /// reverse.
        /// </summary>
        [JsonIgnore]
        protected bool Subject_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool InsertDate_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Description_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Size_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Attachments_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool JobDisplayName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ReasonCode_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ServerName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool FamilyName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool InsertingClass_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool SMTP_From_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool SMTP_To_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool MailFile_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Deleted_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Flags_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool LastResentDate_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool AttachmentInfo_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Label_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Label2_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool MailFrom_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool LocationKey_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ReviewStatus_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// used in <see cref="DetailsAttribute"/> attributes, when all members of the object is to ignore
        /// </summary>
        protected void DeactivateAllPoco2Gemini() {
            // Sets all 23 export flags, so ExportToGeminiObject writes none of this class's scalar
            // members to the Gemini object. The base export and ExportReferencedObjects are not
            // affected.
            this.ItemKey_Poco2Gemini_Ignore = true;
            this.Subject_Poco2Gemini_Ignore = true;
            this.InsertDate_Poco2Gemini_Ignore = true;
            this.Description_Poco2Gemini_Ignore = true;
            this.Size_Poco2Gemini_Ignore = true;
            this.Attachments_Poco2Gemini_Ignore = true;
            this.JobDisplayName_Poco2Gemini_Ignore = true;
            this.ReasonCode_Poco2Gemini_Ignore = true;
            this.ServerName_Poco2Gemini_Ignore = true;
            this.FamilyName_Poco2Gemini_Ignore = true;
            this.InsertingClass_Poco2Gemini_Ignore = true;
            this.SMTP_From_Poco2Gemini_Ignore = true;
            this.SMTP_To_Poco2Gemini_Ignore = true;
            this.MailFile_Poco2Gemini_Ignore = true;
            this.Deleted_Poco2Gemini_Ignore = true;
            this.Flags_Poco2Gemini_Ignore = true;
            this.LastResentDate_Poco2Gemini_Ignore = true;
            this.AttachmentInfo_Poco2Gemini_Ignore = true;
            this.Label_Poco2Gemini_Ignore = true;
            this.Label2_Poco2Gemini_Ignore = true;
            this.MailFrom_Poco2Gemini_Ignore = true;
            this.LocationKey_Poco2Gemini_Ignore = true;
            this.ReviewStatus_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Writes the scalar members into an existing Gemini LocItem. The cast throws if the entity
        /// is of another type. The related members are left to ExportReferencedObjects.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity) {
            global::TC.LocItem dest = (global::TC.LocItem)entity;
            // The base class is exported first, then each member of this class in declaration
            // order.
            base.ExportToGeminiObject(dest);

            // A member is written only when its flag is false and its value is non-null, so a null
            // POCO member leaves the Gemini value as it is. This path cannot clear a Gemini field.
            if (!ItemKey_Poco2Gemini_Ignore && ItemKey != null) {
                dest.ItemKey = ItemKey;
            }
            if (!Subject_Poco2Gemini_Ignore && Subject != null) {
                dest.Subject = Subject;
            }
            if (!InsertDate_Poco2Gemini_Ignore && InsertDate != null) {
                // Calling .Value is safe here because the null check in the same condition has
                // already passed.
                dest.InsertDate = ConvertSellenorDateTime(InsertDate.Value);
            }
            if (!Description_Poco2Gemini_Ignore && Description != null) {
                dest.Description = Description;
            }
            if (!Size_Poco2Gemini_Ignore && Size != null) {
                // Nullable numbers are unwrapped before assignment. For example, Size = 0 writes 0
                // to dest.Size, while Size = null leaves dest.Size unchanged.
                dest.Size = Size.Value;
            }
            if (!Attachments_Poco2Gemini_Ignore && Attachments != null) {
                dest.Attachments = Attachments.Value;
            }
            if (!JobDisplayName_Poco2Gemini_Ignore && JobDisplayName != null) {
                dest.JobDisplayName = JobDisplayName;
            }
            if (!ReasonCode_Poco2Gemini_Ignore && ReasonCode != null) {
                dest.ReasonCode = ReasonCode.Value;
            }
            if (!ServerName_Poco2Gemini_Ignore && ServerName != null) {
                dest.ServerName = ServerName;
            }
            if (!FamilyName_Poco2Gemini_Ignore && FamilyName != null) {
                dest.FamilyName = FamilyName;
            }
            if (!InsertingClass_Poco2Gemini_Ignore && InsertingClass != null) {
                dest.InsertingClass = InsertingClass.Value;
            }
            if (!SMTP_From_Poco2Gemini_Ignore && SMTP_From != null) {
                dest.SMTP_From = SMTP_From;
            }
            if (!SMTP_To_Poco2Gemini_Ignore && SMTP_To != null) {
                // The list is converted back into the Gemini string-array form. An empty but
                // non-null list still passes the null check and is written.
                dest.SMTP_To = PocoEntity.ConvertSellenorWStringArray(SMTP_To);
            }
            if (!MailFile_Poco2Gemini_Ignore && MailFile != null) {
                dest.MailFile = MailFile;
            }
            if (!Deleted_Poco2Gemini_Ignore && Deleted != null) {
                // Deleted = false counts as a value and is written; only null leaves the Gemini
                // flag unchanged.
                dest.Deleted = Deleted.Value;
            }
            if (!Flags_Poco2Gemini_Ignore && Flags != null) {
                dest.Flags = Flags.Value;
            }
            if (!LastResentDate_Poco2Gemini_Ignore && LastResentDate != null) {
                dest.LastResentDate = ConvertSellenorDateTime(LastResentDate.Value);
            }
            if (!AttachmentInfo_Poco2Gemini_Ignore && AttachmentInfo != null) {
                dest.AttachmentInfo = PocoEntity.ConvertSellenorWStringArray(AttachmentInfo);
            }
            if (!Label_Poco2Gemini_Ignore && Label != null) {
                dest.Label = Label;
            }
            if (!Label2_Poco2Gemini_Ignore && Label2 != null) {
                dest.Label2 = Label2;
            }
            if (!MailFrom_Poco2Gemini_Ignore && MailFrom != null) {
                dest.MailFrom = MailFrom;
            }
            if (!LocationKey_Poco2Gemini_Ignore && LocationKey != null) {
                dest.LocationKey = LocationKey;
            }
            if (!ReviewStatus_Poco2Gemini_Ignore && ReviewStatus != null) {
                dest.ReviewStatus = ReviewStatus.Value;
            }
        }

        /// <summary>
        /// Only ExportReferenceHandling is consulted here; ImportReferenceHandling has no effect on
        /// export. A member without a key in the export dictionary is not pushed to the Gemini
        /// object in either form.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity) {
            global::TC.LocItem dest = (global::TC.LocItem)entity;
            // The base class exports its references first, before the five relations of this class
            // are handled in declaration order.
            base.ExportReferencedObjects(ctx, dest);

            if (ExportReferenceHandling.ContainsKey(MemberSchema.Details)) {
                ExportInfo exportInfo = ExportReferenceHandling[MemberSchema.Details];
                // A non-null ExportInfo selects export of the full embedded object, and a null one
                // selects export of the reference only. This is the same null-means-reference rule
                // used on import.
                if (exportInfo != null) {
                    // export referenced objects to gemini
                    if (Details != null) {
                        // The change-log entry is recorded before the object is set on dest. The
                        // ExportInfo's LogAsReference value is passed to the logging call, and
                        // IsCreating(dest) is passed with the ExportInfo to SetSingleObject.
                        Services.SetChangeLogObject<TC.Poco.LocItem, TC.Poco.LocItemDetails>(this, MemberSchema.Details, this.Details, exportInfo.LogAsReference);
                        /* SETSINGLEOBJECT */
                        Services.SetSingleObject<TC.Poco.LocItemDetails, global::TC.LocItemDetails>(ctx, Details, dest, MemberSchema.Details, IsCreating(dest), exportInfo);
                    }
                }
                else {
                    // export just the references
                    if (Details_Ref != null) {
                        // In reference mode, only Details_Ref is used. An embedded Details object
                        // present at the same time is ignored, and nothing is done when
                        // Details_Ref is null.
                        Services.SetChangeLogReference<TC.Poco.LocItem, TC.Poco.LocItemDetails.ReferenceObject>(this, MemberSchema.Details, Details_Ref);
                        /* SETSINGLEREFERENCE */
                        Services.SetSingleReference<TC.Poco.LocItemDetails.ReferenceObject, global::TC.LocItemDetails>(ctx, Details_Ref, dest, MemberSchema.Details);
                    }
                }
            }

            // Location is exported with the same object-or-reference choice as Details.
            if (ExportReferenceHandling.ContainsKey(MemberSchema.Location)) {
                ExportInfo exportInfo = ExportReferenceHandling[MemberSchema.Location];
                if (exportInfo != null) {
                    // export referenced objects to gemini
                    if (Location != null) {
                        Services.SetChangeLogObject<TC.Poco.LocItem, TC.Poco.LocItemLocation>(this, MemberSchema.Location, this.Location, exportInfo.LogAsReference);
                        /* SETSINGLEOBJECT */
                        Services.SetSingleObject<TC.Poco.LocItemLocation, global::TC.LocItemLocation>(ctx, Location, dest, MemberSchema.Location, IsCreating(dest), exportInfo);
                    }
                }
                else {
                    // export just the references
                    if (Location_Ref != null) {
                        Services.SetChangeLogReference<TC.Poco.LocItem, TC.Poco.LocItemLocation.ReferenceObject>(this, MemberSchema.Location, Location_Ref);
                        /* SETSINGLEREFERENCE */
                        Services.SetSingleReference<TC.Poco.LocItemLocation.ReferenceObject, global::TC.LocItemLocation>(ctx, Location_Ref, dest, MemberSchema.Location);
                    }
                }
            }

            // Recipients uses the multi variants of the same two paths. A null list skips the
            // member, while an empty non-null list is still passed on to Services.
            if (ExportReferenceHandling.ContainsKey(MemberSchema.Recipients)) {
                ExportInfo exportInfo = ExportReferenceHandling[MemberSchema.Recipients];
                if (exportInfo != null) {
                    // export referenced objects to gemini
                    if (Recipients != null) {
                        // The whole Recipients list is logged and exported as one call rather than
                        // one call per element.
                        Services.SetChangeLogObject<TC.Poco.LocItem, TC.Poco.SummaryRecipient>(this, MemberSchema.Recipients, this.Recipients, exportInfo.LogAsReference);
                        /* SETMULTIOBJECT */
                        Services.SetMultiObject<TC.Poco.SummaryRecipient, global::TC.SummaryRecipient>(ctx, Recipients, dest, MemberSchema.Recipients, IsCreating(dest), exportInfo);
                    }
                }
                else {
                    // In reference mode, the list of recipient reference objects is logged and
                    // then linked through SetMultiReference.
                    if (Recipients_Ref != null) {
                        Services.SetChangeLogReference<TC.Poco.LocItem, TC.Poco.SummaryRecipient.ReferenceObject>(this, MemberSchema.Recipients, Recipients_Ref);
                        /* SETMULTIREFERENCE */
                        Services.SetMultiReference<TC.Poco.SummaryRecipient.ReferenceObject, global::TC.SummaryRecipient>(ctx, Recipients_Ref, dest, MemberSchema.Recipients);
                    }
                }
            }

            // EwsInfo is exported with the single-object or single-reference path, chosen by its
            // ExportInfo.
            if (ExportReferenceHandling.ContainsKey(MemberSchema.EwsInfo)) {
                ExportInfo exportInfo = ExportReferenceHandling[MemberSchema.EwsInfo];
                if (exportInfo != null) {
                    // export referenced objects to gemini
                    if (EwsInfo != null) {
                        Services.SetChangeLogObject<TC.Poco.LocItem, TC.Poco.LocItemEwsInfo>(this, MemberSchema.EwsInfo, this.EwsInfo, exportInfo.LogAsReference);
                        /* SETSINGLEOBJECT */
                        Services.SetSingleObject<TC.Poco.LocItemEwsInfo, global::TC.LocItemEwsInfo>(ctx, EwsInfo, dest, MemberSchema.EwsInfo, IsCreating(dest), exportInfo);
                    }
                }
                else {
                    // export just the references
                    if (EwsInfo_Ref != null) {
                        Services.SetChangeLogReference<TC.Poco.LocItem, TC.Poco.LocItemEwsInfo.ReferenceObject>(this, MemberSchema.EwsInfo, EwsInfo_Ref);
                        /* SETSINGLEREFERENCE */
                        Services.SetSingleReference<TC.Poco.LocItemEwsInfo.ReferenceObject, global::TC.LocItemEwsInfo>(ctx, EwsInfo_Ref, dest, MemberSchema.EwsInfo);
                    }
                }
            }

            // Resend is exported with the single-object or single-reference path, chosen the same
            // way.
            if (ExportReferenceHandling.ContainsKey(MemberSchema.Resend)) {
                ExportInfo exportInfo = ExportReferenceHandling[MemberSchema.Resend];
                if (exportInfo != null) {
                    // export referenced objects to gemini
                    if (Resend != null) {
                        // The generic arguments for Resend name OBDALIA.Poco types. If the type of
                        // the Resend field changes, these arguments must change with it.
                        Services.SetChangeLogObject<TC.Poco.LocItem, OBDALIA.Poco.LocItemResend>(this, MemberSchema.Resend, this.Resend, exportInfo.LogAsReference);
                        /* SETSINGLEOBJECT */
                        Services.SetSingleObject<OBDALIA.Poco.LocItemResend, global::TC.LocItemResend>(ctx, Resend, dest, MemberSchema.Resend, IsCreating(dest), exportInfo);
                    }
                }
                else {
                    // export just the references
                    if (Resend_Ref != null) {
                        Services.SetChangeLogReference<TC.Poco.LocItem, OBDALIA.Poco.LocItemResend.ReferenceObject>(this, MemberSchema.Resend, Resend_Ref);
                        /* SETSINGLEREFERENCE */
                        Services.SetSingleReference<OBDALIA.Poco.LocItemResend.ReferenceObject, global::TC.LocItemResend>(ctx, Resend_Ref, dest, MemberSchema.Resend);
                    }
                }
            }
        }

        /// <summary>
        ///     Poco class to serve for use in <code>QueryRelationship()</code> and <code>OutputReferenceFormat.Poco</code>
        ///     when handling references to this Gemini class.<br/>
        ///     Only the non-empty properties from the Poco-class object are used to address referenced Gemini-objects
        ///     to query it or to link it in relationships.
        /// </summary>
        new public class ReferenceObject : SellenorDBEntityTC.ReferenceObject {
            /// <summary>
            /// The cast rejects any entity that is not a Gemini LocItem. Apart from that, filling
            /// is left to the base class, so this reference form adds no members of its own.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e) {
                TC.LocItem entity = (TC.LocItem)e;
                base.FillAutomatically(entity);
            }
        }
    }
}
