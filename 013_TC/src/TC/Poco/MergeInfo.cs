/*
 * Maps a merge record between its Gemini entity form (TC.MergeInfo, via the Shared alias) and this
 * JSON-serializable POCO. The POCO holds nullable validity flags, the sender ID, SCL, sender,
 * retry count and last retry date. FillAutomatically copies each scalar inward unless its
 * Gemini2Poco switch is set, and ExportToGeminiObject writes each non-null value back unless its
 * Poco2Gemini switch is set. The Recipients member is chosen per member key from
 * ImportReferenceHandling and ExportReferenceHandling: a null handling value selects the reference
 * list Recipients_Ref, and a non-null value selects the embedded list Recipients. Protect and
 * Unprotect only reach embedded recipients.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using MelvoRa.Gemini;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MelvoRa.Gemini.Poco;
using TC.Poco;
using Shared = TC;

namespace TC.Poco
{
    //#MarkerStartCodeSection - DerclarationsOfClass    
    public class MergeInfo: SellenorDBEntityTC
    {
        /// <summary>
        /// Nullable types let a value be absent. NullValueHandling.Ignore drops a null field from
        /// JSON, and export skips a null field instead of writing a default such as false or zero.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? SenderIDValid;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? SCLValid;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? SenderID;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? SCL;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Sender;
        /// <summary>
        /// Stored as long? here; export casts it to long only after the null check has passed.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? RetryCount;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastRetryDate;
        /// <summary>
        /// Embedded recipients, each a full MergeInfoRecipient. They are filled and exported only
        /// when the handling entry for Recipients holds a non-null value.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<MergeInfoRecipient> Recipients;
        /// <summary>
        /// Reference form of the recipients, used when the handling entry exists with a null value.
        /// A single import call assigns at most one of the two lists.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<MergeInfoRecipient.ReferenceObject> Recipients_Ref;
        ///MarkerMergePocoClassLocalElements
        /// <summary>
        /// This function fills all aspects of POCO entity from an aspect of a Gemini Object.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException when e is not a TC.MergeInfo, and the base fill
            // runs before the fields below.
            Shared.MergeInfo a = (Shared.MergeInfo)e; base.FillAutomatically(a, noid);
            // Switches default to false, so every field is copied until a subclass sets its switch
            // or calls DeactivateAllGemini2Poco.
            if (!this.SenderIDValid_Gemini2Poco_Ignore)
            {
                SenderIDValid = a.SenderIDValid;
            }
            if (!this.SCLValid_Gemini2Poco_Ignore)
            {
                SCLValid = a.SCLValid;
            }
            if (!this.SenderID_Gemini2Poco_Ignore)
            {
                SenderID = a.SenderID;
            }
            if (!this.SCL_Gemini2Poco_Ignore)
            {
                SCL = a.SCL;
            }
            if (!this.Sender_Gemini2Poco_Ignore)
            {
                Sender = a.Sender;
            }
            if (!this.RetryCount_Gemini2Poco_Ignore)
            {
                RetryCount = a.RetryCount;
            }
            if (!this.LastRetryDate_Gemini2Poco_Ignore)
            {
                // Only the date passes through ConvertSellenorDateTime; the other fields are
                // assigned as they are.
                LastRetryDate = PocoEntity.ConvertSellenorDateTime(a.LastRetryDate);
            }
                        
            // With no Recipients key in ImportReferenceHandling, both recipient lists keep their
            // previous values.
            if (ImportReferenceHandling.ContainsKey(Shared.MergeInfo.MemberSchema.Recipients))
            {
                var _subobj = ImportReferenceHandling[Shared.MergeInfo.MemberSchema.Recipients];
                // An empty source list assigns neither list, so on a fresh object both stay null
                // instead of becoming empty lists.
                if (a.Recipients.Count > 0)
                {
                    // Example: two source recipients and a null handling value give Recipients_Ref
                    // two ReferenceObject entries, each filled by Fill, and leave Recipients
                    // untouched.
                    if (_subobj == null)
                    {
                        this.Recipients_Ref = new List<MergeInfoRecipient.ReferenceObject>();
                        foreach (var _mobj in a.Recipients)
                        {
                            var pocoObj = new MergeInfoRecipient.ReferenceObject();
                            pocoObj.Fill(_mobj);
                            this.Recipients_Ref.Add((MergeInfoRecipient.ReferenceObject)pocoObj);
                        }                            
                    }
                    else
                    {
                        this.Recipients = new List<MergeInfoRecipient>();
                        foreach (var _mobj in a.Recipients) 
                        {
                            var pocoObj = new MergeInfoRecipient();
                            // FillEmbedded gets noid and the handling value, so each nested
                            // recipient is filled as an embedded object under that value.
                            pocoObj.FillEmbedded(_mobj, noid, _subobj);
                            this.Recipients.Add((MergeInfoRecipient)pocoObj);
                        }                         
                    }
                }
            }
            
        }

        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // Protection touches only the embedded Recipients list; Recipients_Ref is never passed
            // to the protector.
            if (Recipients != null)
            {
                // The import map takes precedence. When it holds the key, the export map is not
                // consulted, and a null import value means nothing is protected.
                if (ImportReferenceHandling.ContainsKey(Shared.MergeInfo.MemberSchema.Recipients))
                {
                    if (ImportReferenceHandling[Shared.MergeInfo.MemberSchema.Recipients] != null)
                    {
                        foreach (var i in Recipients)
                        {
                            // Null entries are skipped, so the rest of the list is still
                            // processed.
                            if (i == null)
                                continue;
                            i.Protect( dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(Shared.MergeInfo.MemberSchema.Recipients))
                {
                    if (ExportReferenceHandling[Shared.MergeInfo.MemberSchema.Recipients] != null)
                    {
                        foreach (var i in Recipients)
                        {
                            if (i == null)
                                continue;
                            i.Protect( dataProtector);
                        }
                    }
                }
            }
        }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (Recipients != null)
            {
                // Uses the same lookup order and skips as ProtectAutomatically, calling Unprotect
                // on each non-null embedded recipient.
                if (ImportReferenceHandling.ContainsKey(Shared.MergeInfo.MemberSchema.Recipients))
                {
                    if (ImportReferenceHandling[Shared.MergeInfo.MemberSchema.Recipients] != null)
                    {
                        foreach (var i in Recipients)
                        {
                            if (i == null)
                                continue;
                            i.Unprotect( dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(Shared.MergeInfo.MemberSchema.Recipients))
                {
                    if (ExportReferenceHandling[Shared.MergeInfo.MemberSchema.Recipients] != null)
                    {
                        foreach (var i in Recipients)
                        {
                            if (i == null)
                                continue;
                            i.Unprotect( dataProtector);
                        }
                    }
                }
            }
        }

        //#MarkerEndCodeSection - DerclarationsOfClass

        //#MarkerStartCodeSection - DeclarationsOfImportSwitches
        
        [JsonIgnore()]
        protected bool SenderIDValid_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Like the other switches, this one is marked JsonIgnore, so it never appears in JSON and
        /// only steers FillAutomatically.
        /// </summary>
        [JsonIgnore()]
        protected bool SCLValid_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore()]
        protected bool SenderID_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore()]
        protected bool SCL_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore()]
        protected bool Sender_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore()]
        protected bool RetryCount_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore()]
        protected bool LastRetryDate_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets all seven import switches. Recipients is not among them and stays governed by
        /// ImportReferenceHandling.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            this.SenderIDValid_Gemini2Poco_Ignore = true;
            this.SCLValid_Gemini2Poco_Ignore = true;
            this.SenderID_Gemini2Poco_Ignore = true;
            this.SCL_Gemini2Poco_Ignore = true;
            this.Sender_Gemini2Poco_Ignore = true;
            this.RetryCount_Gemini2Poco_Ignore = true;
            this.LastRetryDate_Gemini2Poco_Ignore = true;
        }

        //#MarkerEndCodeSection - DeclarationsOfImportSwitches

        //#MarkerStartCodeSection - DeclarationsOfExportSwitches

        [JsonIgnore()]
        protected bool SenderIDValid_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore()]
        protected bool SCLValid_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore()]
        protected bool SenderID_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore()]
        protected bool SCL_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore()]
        protected bool Sender_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore()]
        protected bool RetryCount_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore()]
        protected bool LastRetryDate_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Sets all seven export switches, after which ExportToGeminiObject writes no scalar field.
        /// A subclass can clear single switches afterwards to export only those fields.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            this.SenderIDValid_Poco2Gemini_Ignore = true;
            this.SCLValid_Poco2Gemini_Ignore = true;
            this.SenderID_Poco2Gemini_Ignore = true;
            this.SCL_Poco2Gemini_Ignore = true;
            this.Sender_Poco2Gemini_Ignore = true;
            this.RetryCount_Poco2Gemini_Ignore = true;
            this.LastRetryDate_Poco2Gemini_Ignore = true;
        }

        //#MarkerEndCodeSection - DeclarationsOfExportSwitches
        /// <summary>
        /// This function fills the Gemini Object with the data of this POCO entity.
        /// If needed this function can be overridden to customize the export of the Gemini object.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // The base export runs first, and the cast throws if entity is not a TC.MergeInfo.
            Shared.MergeInfo a = (Shared.MergeInfo)entity; base.ExportToGeminiObject(a);
            if (!this.SenderIDValid_Poco2Gemini_Ignore)
            {
                // The explicit cast to bool happens only after the null check, so a null flag
                // leaves the Gemini value unchanged rather than writing false.
                if (this.SenderIDValid != null)
                {
                    a.SenderIDValid = (bool)SenderIDValid;
                }
            }
            if (!this.SCLValid_Poco2Gemini_Ignore)
            {
                if (this.SCLValid != null)
                {
                    a.SCLValid = (bool)SCLValid;
                }
            }
            if (!this.SenderID_Poco2Gemini_Ignore)
            {
                if (this.SenderID != null)
                {
                    // Example: a SenderID of 42 is written as 42, while a null SenderID leaves the
                    // Gemini SenderID as it was, so export cannot clear it.
                    a.SenderID = (long)SenderID;
                }
            }
            if (!this.SCL_Poco2Gemini_Ignore)
            {
                if (this.SCL != null)
                {
                    a.SCL = (long)SCL;
                }
            }
            if (!this.Sender_Poco2Gemini_Ignore)
            {
                if (this.Sender != null)
                {
                    a.Sender = Sender;
                }
            }
            if (!this.RetryCount_Poco2Gemini_Ignore)
            {
                if (this.RetryCount != null)
                {
                    // A null RetryCount is not turned into zero; the existing Gemini value is
                    // kept.
                    a.RetryCount = (long)RetryCount;
                }
            }
            if (!this.LastRetryDate_Poco2Gemini_Ignore)
            {
                if (this.LastRetryDate != null)
                {
                    // The date is converted back with the same helper used on import, and the cast
                    // cannot fail after the null check.
                    a.LastRetryDate = PocoEntity.ConvertSellenorDateTime((System.DateTime)LastRetryDate);
                }
            }
            
        }

        public override void ExportReferencedObjects( SellenorDBContext ctx, SellenorDBEntity entity)
        {
            // Recipients are exported here, using the context ctx, rather than in
            // ExportToGeminiObject.
            Shared.MergeInfo a = (Shared.MergeInfo)entity; base.ExportReferencedObjects(ctx, a);
            if (ExportReferenceHandling.ContainsKey(Shared.MergeInfo.MemberSchema.Recipients))
            {
                // A non-null handling value exports the embedded Recipients list, and a null value
                // exports Recipients_Ref. A missing key exports neither list.
                var _subobj = ExportReferenceHandling[Shared.MergeInfo.MemberSchema.Recipients];                
                if (_subobj != null)
                {
                    if (this.Recipients != null)
                    {
                        // The change log call comes before SetMultiObject and receives the
                        // handling value's LogAsReference flag. SetMultiObject also gets
                        // IsCreating(a) and the handling value.
                        Services.SetChangeLogObject<MergeInfo, MergeInfoRecipient>(this, Shared.MergeInfo.MemberSchema.Recipients, this.Recipients, _subobj.LogAsReference);
                        Services.SetMultiObject<MergeInfoRecipient, Shared.MergeInfoRecipient>(ctx, this.Recipients, a, Shared.MergeInfo.MemberSchema.Recipients, IsCreating(a), _subobj);
                    }
                }
                else
                {
                    // A null Recipients_Ref skips this branch, so an import that found no
                    // recipients leads to no reference export for this member.
                    if (this.Recipients_Ref != null)
                    {
                        Services.SetChangeLogReference<MergeInfo, MergeInfoRecipient.ReferenceObject>(this, Shared.MergeInfo.MemberSchema.Recipients, this.Recipients_Ref);
                        Services.SetMultiReference< MergeInfoRecipient.ReferenceObject, Shared.MergeInfoRecipient>(ctx, this.Recipients_Ref, a, Shared.MergeInfo.MemberSchema.Recipients);
                    }
                }
            }
        }


        ///MarkerMergePocoClassLocalOperations
        //#MarkerStartCodeSection - DefinitionsOfClassReferenceObject
        ///<Summary>
        /// The ReferenceObject is generated for cases where the GEMINI classes are accessed through references.
        ///</Summary>
        public new class ReferenceObject: SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Hides the base ReferenceObject with new. Its FillAutomatically only casts and calls
            /// the base fill, so the reference form adds no merge fields, and the cast throws if e
            /// is not a TC.MergeInfo.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                Shared.MergeInfo a = (Shared.MergeInfo)e;
                base.FillAutomatically(a);
                ///MarkerMergePocoRefObjLocalElements
            }
            ///MarkerMergePocoRefObjLocalOperations
        }
        //#MarkerEndCodeSection - DefinitionsOfClassReferenceObject
    }
}
